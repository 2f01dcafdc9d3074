/*
 * Wraps the DeviceDLL.dll exports behind DLL_Interface by forwarding each public member's
 * arguments to the matching P/Invoke in Native. String results come back as ANSI pointers and are
 * turned into managed strings with Marshal.PtrToStringAnsi. The bootloader reads the firmware's
 * Intel HEX lines through GetFWNumLines and GetFWLine. It sends commands through ControlOut and
 * ControlIn, with a flash address in uIndex, and calls CloseDev when it is freed. The class holds
 * no fields, so whatever state the calls share is kept by the library.
 */
using System;
using System.Runtime.InteropServices;

namespace DeviceUpdater.DeviceDLL
{
    /// <summary>
    /// The device as the vendor library (DeviceDLL.dll) reports it. Every member calls the
    /// library function of the same name; strings come back as pointers the library keeps.
    /// </summary>
    public class DLL_Device : DLL_Interface
    {
        /// <summary>
        /// GetDeviceType casts the library's int without a range check, so any value other than 0
        /// gives an unnamed DeviceType rather than an exception.
        /// </summary>
        public enum DeviceType
        {
            Mouse = 0
        }

        // The library's exports, kept under their own names
        private static class Native
        {
            /// <summary>
            /// Strings are returned as IntPtr so the marshaller does not try to free the library's
            /// memory; bool returns are marshalled as a 4-byte Win32 BOOL by default.
            /// </summary>
            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetVID();

            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetPID();

            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetBLVID();

            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetBLPID();

            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetProductName();

            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetDeviceName();

            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetDevPIDBL();

            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern int GetDeviceType();

            /// <summary>
            /// devindex selects the device; BL_WinUSB passes 0 to both firmware calls.
            /// </summary>
            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern uint GetFWNumLines(uint devindex);

            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern IntPtr GetFWLine(uint uLineNumber, uint devindex);

            /// <summary>
            /// [In, Out] makes the library's writes into rcBuffer reach the caller, which is how
            /// the checksum read gets its 4 bytes.
            /// </summary>
            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern bool ControlIn(byte cCommand, ushort uValue, uint uIndex,
                ushort uLength, [In, Out] byte[] rcBuffer);

            /// <summary>
            /// uIndex carries the flash address for erase and write and uLength the data length;
            /// callers pass null with length 0 for commands that carry no data.
            /// </summary>
            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern bool ControlOut(byte cCommand, ushort uValue, uint uIndex,
                ushort uLength, byte[] rcBuffer);

            [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
            internal static extern bool CloseDev();
        }

        /// <summary>
        /// PtrToStringAnsi returns null for a zero pointer, so a missing value reaches callers as
        /// null.
        /// </summary>
        public string GetVID() { return Marshal.PtrToStringAnsi(Native.GetVID()); }
        public string GetPID() { return Marshal.PtrToStringAnsi(Native.GetPID()); }
        public string GetBLVID() { return Marshal.PtrToStringAnsi(Native.GetBLVID()); }
        public string GetBLPID() { return Marshal.PtrToStringAnsi(Native.GetBLPID()); }
        public string GetProductName() { return Marshal.PtrToStringAnsi(Native.GetProductName()); }
        public string GetDeviceName() { return Marshal.PtrToStringAnsi(Native.GetDeviceName()); }
        public string GetDevPIDBL() { return Marshal.PtrToStringAnsi(Native.GetDevPIDBL()); }

        public DeviceType GetDeviceType()
        {
            return (DeviceType)Native.GetDeviceType();
        }

        public uint GetFWNumLines(uint devindex)
        {
            return Native.GetFWNumLines(devindex);
        }

        public string GetFWLine(uint uLineNumber, uint devindex)
        {
            // A null line makes ParseRecord return null, so BuildImage returns null and the update
            // fails.
            return Marshal.PtrToStringAnsi(Native.GetFWLine(uLineNumber, devindex));
        }

        public bool ControlIn(byte cCommand, ushort uValue, uint uIndex,
            ushort uLength, byte[] rcBuffer)
        {
            return Native.ControlIn(cCommand, uValue, uIndex, uLength, rcBuffer);
        }

        public bool ControlOut(byte cCommand, ushort uValue, uint uIndex,
            ushort uLength, byte[] rcBuffer)
        {
            return Native.ControlOut(cCommand, uValue, uIndex, uLength, rcBuffer);
        }

        public bool CloseDev()
        {
            return Native.CloseDev();
        }
    }
}
