/*
 * Checks VidPid equality, the registry-driven UI culture, log appending and the device listener's
 * change events. The listener test drives every check through Process, because no message loop
 * runs for the listener's timer. It uses Controller.Plug and the mode file to change which devices
 * the library reports as present.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DeviceUpdater.Tests
{
    public class CommonTests
    {
        [Fact]
        public void VidPidComparesByValueIgnoringCase()
        {
            Assert.True(new Common.VidPid("1532", "0f02") == new Common.VidPid("1532", "0F02"));
            // Equal pairs must also hash alike, or lookups keyed by VidPid would miss.
            Assert.Equal(new Common.VidPid("1532", "0f02").GetHashCode(), new Common.VidPid("1532", "0F02").GetHashCode());
            Assert.True(new Common.VidPid("1532", "0F02") != new Common.VidPid("1532", "0F10"));
        }

        [Fact]
        public void LanguageComesFromTheRegistryElseTheCurrentCulture()
        {
            const string product = "DeviceUpdater Test Product";
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\" + product))
                key.SetValue("Language", "de-DE");
            try
            {
                CLocalization.getInstance().retrieveRegistry(product);
                // CLocalization is a singleton, so the language read here stays until the next
                // retrieveRegistry call.
                Assert.Equal("de-DE", CLocalization.getInstance().getCulture().Name);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + product);
            }
            // With the key deleted, retrieveRegistry resets the language to null, and getCulture
            // falls back to the thread's UI culture.
            CLocalization.getInstance().retrieveRegistry(product);
            Assert.Equal(Thread.CurrentThread.CurrentUICulture, CLocalization.getInstance().getCulture());
        }

        [Fact]
        public void LogAppendsALine()
        {
            // A fresh GUID makes the text findable only if this call wrote it.
            string marker = Guid.NewGuid().ToString();
            Logger.getInstance().writeLog(marker, (int)eLogLevel.LOG_MESSAGE);
            Assert.Contains(marker, File.ReadAllText(Path.Combine(Path.GetTempPath(), "DeviceUpdater.log")));
        }

        [Fact]
        public void ListenerRaisesEachChangeOnceAndNothingAtStart()
        {
            string home = Controller.Plug("app");
            var controller = new Common.VidPid("1532", "0F02");
            var bootloader = new Common.VidPid("1532", "0F10");
            var listener = new DeviceListener();
            listener.AddDevice(controller);
            listener.AddDevice(bootloader);
            var seen = new System.Collections.Generic.List<string>();
            Message change = Message.Create(IntPtr.Zero, 0x0219, IntPtr.Zero, IntPtr.Zero);
            // A handler that pumps messages re-enters the check, which must not raise it again.
            listener.RaiseDeviceEvent += (s, e) =>
            {
                seen.Add(e.GetVidPid().GetPID() + (e.IsConnected() ? "+" : "-"));
                listener.Process(ref change);
            };

            // In app mode Start records the controller as present and the bootloader as absent, so
            // the first Process raises nothing; Start must come first because Process ignores
            // messages while the timer is stopped.
            listener.Start(IntPtr.Zero);
            listener.Process(ref change);
            Assert.Empty(seen);

            // The outer Process records and raises 0F02-, and its handler's nested Process records
            // and raises 0F10+. The outer loop then finds the bootloader already recorded, and the
            // second Process sees no change.
            File.WriteAllText(Path.Combine(home, "mode"), "bootloader");
            listener.Process(ref change);
            listener.Process(ref change);
            Assert.Equal(new[] { "0F02-", "0F10+" }, seen);
            listener.Stop(IntPtr.Zero);
        }
    }
}
