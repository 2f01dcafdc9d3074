using System;
using System.Collections.Generic;
using System.Globalization;

namespace DeviceUpdater.Bootloader
{
    /// <summary>
    /// Updates the controller through its bootloader's control transfers. The image is built from
    /// the library's Intel HEX lines, then erased, written, verified and started.
    /// </summary>
    class BL_WinUSB : BL_Base
    {
        #region Protocol
        private const byte CMD_ENTER_BOOTLOADER = 0x01;
        private const byte CMD_ERASE_PAGE = 0x10;
        private const byte CMD_WRITE = 0x11;
        private const byte CMD_CHECKSUM = 0x12;
        private const byte CMD_RESET = 0x13;

        private const byte REC_DATA = 0x00;
        private const byte REC_EOF = 0x01;
        private const byte REC_EXT_LINEAR = 0x04;
        #endregion

        public BL_WinUSB(ref StateHandler stateHandler, ref DeviceDLL.DLL_Interface device)
            : base(ref stateHandler, ref device)
        {
        }

        public override void Free()
        {
            device.CloseDev();
        }

        public override bool IsConnected()
        {
            return appContextDevice.DevExist(Common.updateInfo.GetBLVID(), Common.updateInfo.GetBLPID());
        }

        protected override void HandleEvent(object sender, UpdaterEvent e)
        {
            if (e.Get() != eEvent.EVENT_UPDATE_START)
                return;

            if (IsConnected())
            {
                Update();
            }
            else if (appContextDevice.DevExist(Common.updateInfo.GetVID(), Common.updateInfo.GetPID()))
            {
                // The controller restarts into its bootloader; its arrival starts the update again.
                if (!device.ControlOut(CMD_ENTER_BOOTLOADER, 0, 0, 0, null))
                    stateHandler.DoState(eState.STATE_DETECTBL_FAIL);
            }
            else
            {
                stateHandler.DoState(eState.STATE_DETECTBL_FAIL);
            }
        }

        public override bool Update()
        {
            UpdateInfo info = Common.updateInfo;

            // 1. Build the image from the HEX lines
            stateHandler.DoState(eState.STATE_PROCESSING_DATA);
            byte[] image = BuildImage(info.GetPageSize());
            if (image == null)
                return Fail();

            // 2. Erase every page the image covers
            stateHandler.DoState(eState.STATE_ERASE_FLASH);
            for (uint addr = 0; addr < image.Length; addr += info.GetPageSize())
            {
                if (!device.ControlOut(CMD_ERASE_PAGE, 0, addr, 0, null))
                    return Fail();
            }

            // 3. Write the image packet by packet
            stateHandler.DoState(eState.STATE_DOWNLOADING_DATA);
            int packetSize = info.GetDataPacketSize();
            for (int addr = 0; addr < image.Length; addr += packetSize)
            {
                int len = Math.Min(packetSize, image.Length - addr);
                byte[] packet = new byte[len];
                Array.Copy(image, addr, packet, 0, len);
                if (!device.ControlOut(CMD_WRITE, 0, (uint)addr, (ushort)len, packet))
                    return Fail();
                stateHandler.DoProgress((int)((long)(addr + len) * 100 / image.Length));
            }

            // 4. Compare the device's checksum with the image's
            if (!info.IsNoVerify() && Common.UseVerifyChecksum)
            {
                stateHandler.DoState(eState.STATE_VERIFY_DATA);
                uint sum = 0;
                foreach (byte b in image)
                    sum += b;
                byte[] buf = new byte[4];
                if (!device.ControlIn(CMD_CHECKSUM, 0, (uint)image.Length, 4, buf)
                    || BitConverter.ToUInt32(buf, 0) != sum)
                    return Fail();
            }

            // 5. Done: the bootloader starts the new firmware and leaves
            info.SetUpdateFinished(true);
            stateHandler.DoState(eState.STATE_UPDATE_END);
            device.ControlOut(CMD_RESET, 0, 0, 0, null);
            return true;
        }

        private bool Fail()
        {
            Common.updateInfo.SetUpdateFailed(true);
            stateHandler.DoState(eState.STATE_FAILED);
            return false;
        }

        /// <summary>
        /// Reads the Intel HEX lines into an image from address 0, gaps 0xFF, padded to whole
        /// pages. Null on a bad line or when there is no data.
        /// </summary>
        private byte[] BuildImage(int pageSize)
        {
            List<byte> image = new List<byte>();
            uint upper = 0;
            uint numLines = device.GetFWNumLines(0);

            for (uint i = 0; i < numLines; i++)
            {
                byte[] rec = ParseRecord(device.GetFWLine(i, 0));
                if (rec == null)
                    return null;

                byte type = rec[3];
                if (type == REC_EOF)
                    break;

                if (type == REC_DATA)
                {
                    int addr = (int)(upper + (uint)((rec[1] << 8) | rec[2]));
                    int count = rec[0];
                    while (image.Count < addr + count)
                        image.Add(0xFF);
                    for (int j = 0; j < count; j++)
                        image[addr + j] = rec[4 + j];
                }
                else if (type == REC_EXT_LINEAR && rec[0] == 2)
                {
                    upper = (uint)((rec[4] << 24) | (rec[5] << 16));
                }
                // other record types carry nothing for the image
            }

            if (image.Count == 0)
                return null;

            while (image.Count % pageSize != 0)
                image.Add(0xFF);
            return image.ToArray();
        }

        /// <summary>
        /// Returns the record's bytes (count, address, type, data, checksum), or null when the
        /// line is no valid record.
        /// </summary>
        private static byte[] ParseRecord(string line)
        {
            if (line == null)
                return null;
            line = line.Trim();
            if (line.Length < 11 || line[0] != ':' || (line.Length - 1) % 2 != 0)
                return null;

            byte[] rec = new byte[(line.Length - 1) / 2];
            byte sum = 0;
            for (int i = 0; i < rec.Length; i++)
            {
                if (!byte.TryParse(line.Substring(1 + i * 2, 2), NumberStyles.AllowHexSpecifier,
                    CultureInfo.InvariantCulture, out rec[i]))
                    return null;
                sum += rec[i];
            }

            // count + address (2) + type + data + checksum, and all bytes sum to 0
            if (rec.Length != rec[0] + 5 || sum != 0)
                return null;
            return rec;
        }
    }
}
