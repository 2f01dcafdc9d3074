/*
 * Declares what a device module must supply: vendor and product IDs and names for the device and
 * its bootloader, the device type, firmware read line by line for a device index, control
 * transfers in each direction, and closing.
 */
namespace DeviceUpdater.DeviceDLL
{
    public interface DLL_Interface
    {
        string GetVID();
        string GetPID();
        string GetBLVID();
        string GetBLPID();
        string GetProductName();
        string GetDeviceName();
        string GetDevPIDBL();
        DLL_Device.DeviceType GetDeviceType();
        /// <summary>
        /// Together with GetFWLine, this lets a caller count the firmware lines for one device
        /// index and then fetch each one by number.
        /// </summary>
        uint GetFWNumLines(uint devindex);
        string GetFWLine(uint uLineNumber, uint devindex);
        bool ControlIn(byte cCommand, ushort uValue, uint uIndex,
            ushort uLength, byte[] rcBuffer);
        bool ControlOut(byte cCommand, ushort uValue, uint uIndex,
            ushort uLength, byte[] rcBuffer);
        bool CloseDev();
    }
}
