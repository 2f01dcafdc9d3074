/*
 * Drives the update through appContextWildcat as a user would, under different library modes.
 * Checks the windows, states, progress and the flash file left in the test directory. Several
 * tests pump messages, because device arrivals are noticed on the listener's timer.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DeviceUpdater.Tests
{
    public class UpdateTests
    {
        [Fact]
        public void StartFillsUpdateInfoAndShowsTheInstructionsFirst()
        {
            Controller.Plug("app");
            var context = new appContextWildcat();
            try
            {
                // The constructor alone fills Common.updateInfo from the library and shows the
                // first window, with no pumping needed.
                Assert.Equal("0F02", Common.updateInfo.GetPID());
                Assert.Equal("Game Controller", Common.updateInfo.GetProductName());
                Assert.Equal("1.01.11", Common.updateInfo.GetFirmwareVersion());
                Assert.Equal("1.00.00", Common.updateInfo.GetOldFirmwareVersion());
                Form first = Controller.Field<Form>(context, "currentForm");
                Assert.IsType<frmDeviceUpdaterStep1>(first);
                Assert.True(first.Visible);
            }
            finally
            {
                Controller.Dispose(context);
            }
        }

        /// <summary>
        /// Starts the program's context and presses Next, as a user does; returns the update window.
        /// </summary>
        static frmDeviceUpdaterMain ShowUpdateWindow(appContextWildcat context)
        {
            // Controls["Button1"] finds a direct child by its Name and gives null if there is
            // none, which makes PerformClick throw.
            Form step1 = Controller.Field<Form>(context, "currentForm");
            ((System.Windows.Forms.Button)step1.Controls["Button1"]).PerformClick();
            return Assert.IsType<frmDeviceUpdaterMain>(Controller.Field<Form>(context, "currentForm"));
        }

        static eState State(appContextWildcat context)
        {
            return Controller.Field<StateHandler>(context, "appStateHandler").GetCurState();
        }

        [Fact]
        public void UpdateWritesTheFirmwareAndShowsTheFinishWindow()
        {
            string home = Controller.Plug("app");
            var context = new appContextWildcat();
            try
            {
                frmDeviceUpdaterMain main = ShowUpdateWindow(context);
                var bar = Controller.Field<SmoothProgressBar.SmoothProgressBar>(main, "progressBar");
                // In app mode the update first sends the controller into its bootloader. The
                // bootloader's arrival, seen while pumping, starts the write that ends on the
                // finish window.
                Controller.PumpUntil(() => Controller.Field<Form>(context, "currentForm") is frmDeviceUpdaterFinish);

                Assert.True(Controller.Field<Form>(context, "currentForm").Visible);
                // For the last packet addr + len equals image.Length, so (addr + len) * 100 /
                // image.Length is exactly 100.
                Assert.Equal(100, bar.Value);
                Assert.Equal("app", File.ReadAllText(Path.Combine(home, "mode")).Trim());
                byte[] flash = File.ReadAllBytes(Path.Combine(home, "flash.bin"));
                int records = 0;
                // Characters 7-8 hold the record type, so only data records are compared, reading
                // the count from 1-2, the address from 3-6 and the data from 9. The 16-bit address
                // is used directly as the flash offset, which matches BuildImage only while the
                // upper address stays 0.
                foreach (string line in File.ReadAllLines(Path.Combine(home, "firmware.hex")).Where(l => l.Substring(7, 2) == "00"))
                {
                    int count = System.Convert.ToInt32(line.Substring(1, 2), 16);
                    int address = System.Convert.ToInt32(line.Substring(3, 4), 16);
                    for (int i = 0; i < count; i++)
                        Assert.Equal(System.Convert.ToByte(line.Substring(9 + 2 * i, 2), 16), flash[address + i]);
                    records++;
                }
                // Requiring more than 64 data records keeps the check from passing on a nearly
                // empty file.
                Assert.True(records > 64);
            }
            finally
            {
                Controller.Dispose(context);
            }
        }

        [Fact]
        public void NoControllerFailsDetectionAndCloseSkipsTheFinishWindow()
        {
            Controller.Plug("none");
            var context = new appContextWildcat();
            try
            {
                frmDeviceUpdaterMain main = ShowUpdateWindow(context);
                // With mode none neither the bootloader nor the controller exists, so HandleEvent
                // goes straight to STATE_DETECTBL_FAIL.
                Controller.PumpUntil(() => State(context) == eState.STATE_DETECTBL_FAIL);

                var closeButton = Controller.Field<System.Windows.Forms.Button>(main, "ButtonCLOSEBTN");
                Assert.True(closeButton.Visible);
                closeButton.PerformClick();
                Assert.IsType<frmDeviceUpdaterFinish>(Controller.Field<Form>(context, "currentForm"));
                Assert.False(Controller.Field<Form>(context, "currentForm").Visible);
            }
            finally
            {
                // Common.IsExiting is static and would otherwise carry over into later tests.
                Common.IsExiting = false;
                Controller.Dispose(context);
            }
        }

        [Fact]
        public void DamagedFirmwareLineFailsTheUpdateAndLeavesTheFlash()
        {
            string home = Controller.Plug("app");
            string hex = Path.Combine(home, "firmware.hex");
            string[] lines = File.ReadAllLines(hex);
            // The last two hex digits, the checksum, become 01 if they were 00 and 00 otherwise,
            // so they always change. The record then breaks ParseRecord's sum-to-zero rule, and
            // BuildImage returns null before any erase or write.
            lines[3] = lines[3].Substring(0, lines[3].Length - 2) + (lines[3].EndsWith("00") ? "01" : "00");
            File.WriteAllLines(hex, lines);
            var context = new appContextWildcat();
            try
            {
                ShowUpdateWindow(context);
                Controller.PumpUntil(() => State(context) == eState.STATE_FAILED);

                Assert.True(Common.updateInfo.IsUpdateFailed());
                // Since no erase or write was sent, the test expects no flash.bin to exist.
                Assert.False(File.Exists(Path.Combine(home, "flash.bin")));
            }
            finally
            {
                Controller.Dispose(context);
            }
        }
        [Fact]
        public void ImageFromHexFillsGapsWithErasedBytesAndNeedsData()
        {
            string home = Controller.Plug("bootloader");
            var context = new appContextWildcat();
            try
            {
                var bootloader = Controller.Field<Bootloader.BL_Base>(context, "bootloader");
                // The extended address record sets the upper address to 0, 01 02 03 04 go to
                // offsets 0-3, AA 55 go to 0x210, and EOF ends the file. Offsets 4 to 0x20F stay
                // 0xFF, and the rest is padded to whole pages.
                File.WriteAllLines(Path.Combine(home, "firmware.hex"), new[] {
                    ":020000040000FA", ":0400000001020304F2", ":02021000AA55ED", ":00000001FF" });
                // Update is called directly, skipping HandleEvent, because the bootloader is
                // already present.
                Assert.True(bootloader.Update());
                byte[] flash = File.ReadAllBytes(Path.Combine(home, "flash.bin"));
                Assert.Equal(new byte[] { 1, 2, 3, 4, 0xFF }, flash.Take(5));
                Assert.Equal(new byte[] { 0xFF, 0xAA, 0x55 }, flash.Skip(0x20F).Take(3));

                File.WriteAllLines(Path.Combine(home, "firmware.hex"), new[] { ":00000001FF" });
                // The first update ended with CMD_RESET, so the mode is set back to bootloader
                // before the second run.
                File.WriteAllText(Path.Combine(home, "mode"), "bootloader");
                // A file holding only EOF leaves the image empty, so BuildImage returns null and
                // Update fails.
                Assert.False(bootloader.Update());
                Assert.Equal(eState.STATE_FAILED, State(context));
            }
            finally
            {
                Controller.Dispose(context);
            }
        }
    }
}
