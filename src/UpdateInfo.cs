/*
 * Holds the settings and changing progress of one firmware update. The constructor takes the
 * identity strings, the target firmware version, the packet and page sizes, and two option flags.
 * Later steps fill in device details and record progress through the Set methods, and read them
 * back through the Get and Is methods. Every accessor reads or writes exactly one field, with no
 * checks or conversion. Finished, failed and bootloader-mode start false, and the device type
 * starts as Mouse until SetDevType is called.
 */
using DeviceUpdater.DeviceDLL;

namespace DeviceUpdater
{
    public class UpdateInfo
    {
        // VID, PID, device name, product name, firmware version, page size and whether the user manually entered bootloader mode
        public UpdateInfo(string strVID, string strPIDs, string strBLVID, string strBLPID, string strDeviceName, string strProductName, string fFirmwareVersion, ushort uDataPacketSize, ushort uPageSize, bool fManual, bool fNoVerify)
        {
            this.strVID = strVID;
            this.strPIDs = strPIDs;
            this.strBLVID = strBLVID;
            this.strBLPID = strBLPID;
            this.strDeviceName = strDeviceName;
            this.strProductName = strProductName;
            this.fFirmwareVersion = fFirmwareVersion;
            this.uDataPacketSize = uDataPacketSize;
            this.uPageSize = uPageSize;
            this.fManual = fManual;
            this.fNoVerify = fNoVerify;
            // The three progress flags are reset here explicitly, so a new instance always starts
            // as not finished, not failed and not in bootloader mode.
            this.fFinished = false;
            this.fFailed = false;
            this.fInBootloaderMode = false;
        }

        public DLL_Device.DeviceType GetDevType() { return devtype; }
        public void SetDevType(DLL_Device.DeviceType devicetype) { devtype = devicetype; }
        public string GetVID() { return strVID; }
        /// <summary>
        /// This returns strPID, which only SetDevPID fills, not the strPIDs string passed to the
        /// constructor; it stays null until SetDevPID runs.
        /// </summary>
        public string GetPID() { return strPID; }
        public string GetPIDs()
        { return strPIDs; }
        public string GetBLVID() { return strBLVID; }
        public string GetBLPID() { return strBLPID; }
        public string GetDeviceName() { return strDeviceName; }
        public string GetProductName() { return strProductName; }
        public byte[] GetSerialNumber() { return rbSerialNumber; }
        public string GetFirmwareVersion() { return fFirmwareVersion; }
        public string GetOldFirmwareVersion() { return fOldFirmwareVersion; }
        public string GetDeviceFirmwareVersion() { return fFirmwareVersionDevice; }
        public float GetBootloaderVersion() { return fBootloaderVersion; }
        public ushort GetDataPacketSize() { return uDataPacketSize; }
        public ushort GetPageSize() { return uPageSize; }
        public bool IsManualBL() { return fManual; }
        public bool IsNoVerify() { return fNoVerify; }
        public bool IsUpdateFinished() { return fFinished; }
        public bool IsUpdateFailed() { return fFailed; }
        public bool IsInBootloaderMode() { return fInBootloaderMode; }
        public bool IsSameVersion() { return bSameVersion; }

        public void SetSerialNumber(byte[] rbSerialNumber) { this.rbSerialNumber = rbSerialNumber; }
        public void SetDeviceFirmwareVersion(string fVer) { fFirmwareVersionDevice = fVer; }
        /// <summary>
        /// This overwrites the target version given to the constructor. The device's own version is
        /// stored separately through SetDeviceFirmwareVersion.
        /// </summary>
        public void SetUpdateFirmwareVersion(string fVer) { fFirmwareVersion = fVer; }
        public void SetOldFirmwareVersion(string fVer) { fOldFirmwareVersion = fVer; }
        /// <summary>
        /// The bootloader version is a float, unlike the firmware versions, which are strings. It
        /// reads 0 until this is called.
        /// </summary>
        public void SetBootloaderVersion(float fVer) { fBootloaderVersion = fVer; }
        public void SetUpdateFinished(bool fFinished) { this.fFinished = fFinished; }
        public void SetUpdateFailed(bool fFailed) { this.fFailed = fFailed; }
        public void SetSameVersion(bool bSame) { bSameVersion = bSame; }
        public void SetInBootloaderMode(bool fBootloaderMode) { fInBootloaderMode = fBootloaderMode; }
        public void SetDevPID(string pid) { strPID = pid; }
        public void SetProductName(string productname) { strProductName = productname; }
        public void SetProductNames(string productnames) { strProductNames =productnames; }
        public string GetProductNames() { return strProductNames; }
        public string GetDevPIDBL() { return strDevPIDBL; }
        public void SetDevPIDBL(string devpid) {  strDevPIDBL = devpid; }

        /// <summary>
        /// This default holds for any update where SetDevType is never called.
        /// </summary>
        private DLL_Device.DeviceType devtype = DLL_Device.DeviceType.Mouse;

        private string strVID;
        private string strPIDs;
        private string strPID;
        private string strBLVID;
        private string strBLPID;
        private string strDeviceName;
        private string strProductName;
        private string strProductNames;
        /// <summary>
        /// This is null until SetSerialNumber runs. The array reference is stored as given, so
        /// changes the caller makes to the array show through here.
        /// </summary>
        private byte[] rbSerialNumber;
        private string fFirmwareVersion;
        private string fOldFirmwareVersion;
        private string fFirmwareVersionDevice;
        private float fBootloaderVersion;
        private ushort uDataPacketSize;
        private ushort uPageSize;
        private bool fManual;
        private bool fNoVerify;
        private bool fFinished;
        private bool fFailed;
        private bool fInBootloaderMode;
        private string strDevPIDBL;

       public DLL_Interface device;
        /// <summary>
        /// This is false until SetSameVersion(true) is called.
        /// </summary>
        private bool bSameVersion;
    }
}
