using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DeviceUpdater.DeviceDLL;
using DeviceUpdater.Bootloader;

#region ElsieContext

namespace DeviceUpdater
{

    /// <summary>
    /// This application context owns a list of forms and shows them one at a time in list order.
    /// The thread ends after the last one closes or when Common.IsExiting is set.
    /// </summary>
    internal class appContextDevice:ApplicationContext
    {

       
       
        protected DLL_Interface device;
        protected BL_Base bootloader;
        protected DeviceUpdater deviceUpdater;

        protected StateHandler appStateHandler;
        protected DeviceListener appDeviceListener;
        protected List<Form> deviceForms;
        protected Form currentForm;
        protected int currentFormIndex;

        string[] strdevpidarray;
        string strVID;
        string strPIDs;
        string strPID;
        string strBLVID;
        string strBLPID;
        string strDevPIDBL;
        string strProduct;
        string strProducts;
        string strUserDataBackup;
        DLL_Device.DeviceType devtype;

        public static Boolean RunSilent = true;
        
        [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
        internal static extern Boolean DevExist(String vid,String pid);


        [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
        internal static extern void SetDeviceAndFirmwareInfo(string strVID,string strPID,string strBLVID,string strBLPID, string strVer, string strDeviceName, string strFirmwareFile, float fFirmwareVersion, float fProtocolVersion);


     

        #region ElsieSpecificMemberVariables

        private Image m_Product_Image;
        protected Image PRODUCT_IMAGE
        {
            get { return m_Product_Image; }
            set { m_Product_Image = value; }
        }

                  
        private String m_Firmware_Version;
        protected String FIRMWARE_VERSION
        {
            get { return m_Firmware_Version; }
            set { m_Firmware_Version = value; }
        }

        private String m_Firmware_Version_Old;
        protected String FIRMWARE_VERSION_OLD
        {
            get { return m_Firmware_Version_Old; }
            set { m_Firmware_Version_Old = value; }
        }
    
        #endregion



    #region User Settings

    /// <summary>
    /// These values are handed to UpdateInfo and the device DLL during InitializeDevice.
    /// </summary>
    private ushort uDataPacketSize = 8;
    private ushort uPageSize = 512;
    private float fProtocolVer = 2.5f;
    
        /// <summary>
    /// Constructor. Initialize the device.
    /// </summary>
    public appContextDevice()
    {
        InitializeDevice();

    }

 /// <summary>
 /// It is called from the base constructor, so an override runs before any derived constructor
 /// body. The device must exist before UpdateInfo, the bootloader and the updater are built from
 /// it.
 /// </summary>
 public virtual void InitializeDevice()
    {
        // helpers
        appStateHandler = new StateHandler();
        appDeviceListener = new DeviceListener();

        // create form pool
        deviceForms = new List<Form>();

        //init device info (VID, PID, BLVID,BLPID and others)
        device = GetDevice();

        strVID = device.GetVID();
        strPIDs = device.GetPID();
        strBLVID = device.GetBLVID();
        strBLPID = device.GetBLPID();
        strDevPIDBL = device.GetDevPIDBL();
        strProducts = device.GetProductName();

        devtype = device.GetDeviceType();

        //Get PID from PIDs
        strdevpidarray = strPIDs.Split(new Char[] { ',' });

        strPID = "";

        int iPoint = -1, iPointEnd=-1;
        

        //Device Product name may not include devcie PID, so need to check which pid is correct.      
        for (int i = 0; i < strdevpidarray.Length && strdevpidarray.Length >1; i++)
        {

            if (DevExist("1532", strdevpidarray[i].ToUpper()) == true)
            {
                strPID = strdevpidarray[i];
                break;
            }

        }

        //get PID if devcie product name include device PID. 
        if (strPID == "")
        {
            // With a single PID, or none found present, the first four characters are used. That
            // requires strPIDs to be at least four characters long.
            strPID = strPIDs.Substring(0, 4);
        }

        

        //get product name from procduct name which include Product name & Device PIDs.
        //Product name is between strPID+':' and ':your firmware version'

        iPoint = strProducts.IndexOf(strPID);
        

        
        //Device product name may not include device PID
        if (iPoint == -1 && strdevpidarray.Length > 1)
        {
            // Nothing can be set up without the product name, so the program ends here.
            MessageBox.Show("Product Name information wrong!");
            Environment.Exit(1);

        }
        else
        {
            if (iPoint == -1 && strdevpidarray.Length==1)
            {
                
                // A single PID that is absent from the product text means the name starts at the
                // beginning.
                iPoint = 0;
            }
            else
                iPoint = iPoint + 5;


            iPointEnd = strProducts.IndexOf(":",iPoint);
      
     
            if (iPointEnd == -1)
            {
                // Without a later ':', the rest of the string is the name.
                strProduct = strProducts.Substring(iPoint);
            }
            else
            {
                strProduct = strProducts.Substring(iPoint, iPointEnd - 4 - iPoint);

            }
            //Add VID,PID and other common info into Common Class
            Common.updateInfo = new UpdateInfo(strVID, strPIDs, strBLVID, strBLPID, "", strProduct, "0", uDataPacketSize,
                                            uPageSize, false, false);
            Common.updateInfo.SetProductNames(strProducts);
            Common.updateInfo.SetDevPIDBL(strDevPIDBL);
            Common.updateInfo.SetDevPID(strPID);
            Common.updateInfo.SetDevType(devtype);
           



            // The DLL receives the full PID list, not the chosen strPID.
            SetDeviceAndFirmwareInfo(strVID, strPIDs, strBLVID, strBLPID, "","", "", 0,fProtocolVer);          

        
        
       // add others service 

        //bootloader 
        InitializeBootloader(ref appStateHandler, ref device);

        //firmware updater 
        deviceUpdater = new DeviceUpdater(ref appStateHandler, ref device, ref bootloader);
        
        }
    }      


 // instantiate device
 protected virtual DLL_Interface GetDevice()
 {
     return new DLL_Device();
 }

 // instantiate bootloader
 protected virtual void InitializeBootloader(ref StateHandler stateHandler, ref DLL_Interface device)
 {
   
   bootloader = new BL_WinUSB(ref stateHandler, ref device);
   
 }
 
        protected virtual void InitializeUI()
        {
            // The localization settings are read for this product before the culture is applied.
            // Each form constructor reads that culture, so the forms are created afterwards.
            String ProductName = Common.updateInfo.GetProductName();
            CLocalization.getInstance().retrieveRegistry(ProductName);

            // Sets the current thread's UI culture from the localization settings.
            Thread.CurrentThread.CurrentUICulture = CLocalization.getInstance().getCulture();



        // instantiate forms
         Common.updateInfo.SetUpdateFirmwareVersion(FIRMWARE_VERSION);
         Common.updateInfo.SetOldFirmwareVersion(FIRMWARE_VERSION_OLD);
            

        Common.KnockOutSysTray();
        // The order of the list is the display order: instructions, update, finish.
        deviceForms.Add(new frmDeviceUpdaterStep1());
        deviceForms.Add(new frmDeviceUpdaterMain(ref deviceUpdater, ref appStateHandler, ref appDeviceListener));
        deviceForms.Add(new frmDeviceUpdaterFinish());

        // show the first form
        currentForm = deviceForms.First();
        currentFormIndex = deviceForms.IndexOf(currentForm);
        // Only the current form is subscribed; each following form is subscribed when it is shown.
        currentForm.Closed += OnFormClosed;

        currentForm.Show();           
      
 }


    // set theme
    protected virtual Theme SetTheme()
    { 
        return new Theme();
    
    }
    /// <summary>
    /// Process UI close event control for the forms.
    /// </summary>
        protected void OnFormClosed(object sender, EventArgs e)
    {
        // current form is the calling form
        Point p = currentForm.Location;
        currentForm.Dispose();

        // The index is incremented here. Once it passes the last form, ExitThread ends the message
        // loop.
        if (++currentFormIndex < deviceForms.Count)
        {
            // next form exist. show next form
            currentForm = deviceForms.ElementAt(currentFormIndex);

            if (null == currentForm)
            {
                ExitThread();
                return;
            }          

            // This skips every remaining form, such as the finish screen after a failure.
            if (Common.IsExiting == true)
            {                                      
                ExitThread();
                return;
            }

            currentForm.Closed += OnFormClosed;
            currentForm.Location = p;
            currentForm.Show();
        }
        else
        {
            // shutdown the application
            ExitThread();
        }
    }



    #endregion



    }

    /// <summary>
    /// The base constructor has already run InitializeDevice. The flags and versions set here must
    /// come before InitializeUI, which copies the versions into Common.updateInfo.
    /// </summary>
    internal class appContextWildcat : appContextDevice
    {

        #region Version
        public const double dbCheckVersion = 1.0;
        #endregion

       
        #region Global Variables
        //Device
        StateHandler stateHandler;
        DeviceListener deviceListener;

        DLL_Interface mouseDevice;
        BL_Base fsBootloader;
        DeviceUpdater mouseUpdater;

        // collection of FORM instances
        List<Form> EliseForms;
        Form currForm;
        int currIdx;

        #endregion
       


        

    
        /// <summary>
        /// Constructor. Call base constructor.
        /// </summary>
        public appContextWildcat()
        {
         
           //when the last round of firmware upgrade is failure which has detected HID device,do do not switch to BootLoader.
            Common.FailPopUpEnabled = true;

            //verify use checksum
            Common.UseVerifyChecksum = true;


            //Firmware Version
            FIRMWARE_VERSION_OLD = "1.00.00";
            FIRMWARE_VERSION = "1.01.11";
            //UI and context
            base.InitializeUI();


          

        
        } 

      

       



    }

}

#endregion
