/*
 * Drives the update screen. The constructor stores the shared updater, state handler and device
 * listener, reads the device and bootloader VID/PID pairs, and shapes the window to its background
 * image. Load subscribes to the state handler's updater, progress and state events, registers both
 * VID/PID pairs, and starts the listener on the window handle. WndProc then passes every window
 * message to the listener. Shown raises EVENT_UPDATE_START after Load has subscribed, state events
 * rewrite the status labels, and EVENT_UPDATE_END closes the form. FormClosing undoes everything
 * Load set up.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SmoothProgressBar;

namespace DeviceUpdater
{
    internal partial class frmDeviceUpdaterMain : Form
    {
        private DeviceUpdater mouseUpdater;
        private StateHandler stateHandler;
        private DeviceListener deviceListener;
        /// <summary>
        /// Both pairs are read once in the constructor and registered in Load, so the listener
        /// watches for the device in normal mode and in bootloader mode.
        /// </summary>
        private Common.VidPid DeviceVidPid;
        private Common.VidPid BLVidPid;
        /// <summary>
        /// 視窗的最後一個位置
        /// </summary>
        private Point lastPoint;        
        

        /// <summary>
        /// The arguments are passed by ref, but only the references are copied into fields, so
        /// reassigning the caller's variables later does not reach this form.
        /// </summary>
        public frmDeviceUpdaterMain(ref DeviceUpdater rMouseUpdater, ref StateHandler rStateHandler, ref DeviceListener rDeviceListener)
        {


            // Sets the current thread's UI culture from the localization settings.
             Thread.CurrentThread.CurrentUICulture =
                CLocalization.getInstance().getCulture();
            


             mouseUpdater = rMouseUpdater;
             InitializeComponent();
             stateHandler = rStateHandler;
             // mouseUpdater must be assigned before these calls. The culture must be set before
             // InitializeComponent so resources load in the chosen language.
             DeviceVidPid = mouseUpdater.GetDeviceVidPid();
             BLVidPid = mouseUpdater.GetBLVidPid();
             deviceListener = rDeviceListener;

             Graphics graphics = Graphics.FromHwnd(Handle);
             Size newSize = CustomShapedFormRegion.BitmapToRegion.GetNewSize((int)graphics.DpiX);
             graphics.Dispose();

             Bitmap ShapedMainBitmap = new Bitmap(BackgroundImage, newSize);

             FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
             Width = ShapedMainBitmap.Width;
             Height = ShapedMainBitmap.Height;
                         
             // Same shaping as the finish form: the DPI-scaled background bitmap sets the form
             // size and the window Region, and the bitmap is then disposed.
             Region = CustomShapedFormRegion.BitmapToRegion.getRegionFast(ShapedMainBitmap, System.Drawing.Color.White, 100);
             ShapedMainBitmap.Dispose();
         


        }

        ~frmDeviceUpdaterMain()
        {
    

        }


        private void HandleUpdaterEvent(object sender, UpdaterEvent e)
        {
            // EVENT_UPDATE_START resets the bar to 0 and the state to STATE_NULL before showing
            // the detecting text. EVENT_UPDATE_END closes the form, which runs FormClosing and
            // then the context's OnFormClosed. That handler shows the finish form unless
            // Common.IsExiting is set.
            switch (e.Get())
            {
                case eEvent.EVENT_UPDATE_START:
                    stateHandler.DoProgress(0);
                    stateHandler.DoState(eState.STATE_NULL);
                    labelMouseUpdateStatus.Text = "Detecting Wildcat...";
                    break;

                case eEvent.EVENT_UPDATE_END:
                   
                    this.Close();
                    break;

                default:


                    break;

                       
            }


        }

        protected override void WndProc(ref Message m)
        {
             // The listener sees each message before default processing, which is how it receives
             // notifications for the handle passed to Start in Load.
             deviceListener.Process(ref m); 
            
            base.WndProc(ref m);
        }

        private void HandleProgressEvent(object sender, ProgressEvent e)
        {
            Common.SetProgressBar(ref progressBar, e.Get());
            // DoEvents processes queued window messages, so the new bar value is painted before
            // the handler returns.
            Application.DoEvents();
        }


        private void ButtonUpdate_Click(object sender, EventArgs e)
        {
            // This handler only hides the button, clears the bar, repaints and logs. The update
            // itself is triggered from Shown through EVENT_UPDATE_START.
            ButtonUpdate_Show(false);
            Common.ResetProgressBar(ref progressBar);
            Refresh();
            Logger.getInstance().writeLog("ButtonUpdate() start", (int)eLogLevel.LOG_MESSAGE);
        }

        private void ButtonCLOSEBTN_Click(object sender, EventArgs e)
        {
            // ButtonCLOSEBTN is shown only by the failure states.
            // IsExiting is set before Close so the context's OnFormClosed ends the thread instead
            // of showing the finish form.
            Common.IsExiting = true;
            this.Close();
            
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            // Application.Exit closes all forms at once, so the finish form is never shown.
            Application.Exit();
        }

        private void ButtonUpdate_Show(bool show)
        {
            // Enabled and Visible are switched together, so a hidden button cannot be activated
            // from the keyboard.
            if (show == true)
            {
                ButtonUpdate.Enabled = true;
                ButtonUpdate.Visible = true;
            }
            else
            {
                ButtonUpdate.Enabled = false;
                ButtonUpdate.Visible = false;
            }
        }

        private void ButtonClose_Show(bool show)
        {
            if (show == true)
            {
                ButtonClose.Enabled = true;
                ButtonClose.Visible = true;
            }
            else
            {
                ButtonClose.Enabled = false;
                ButtonClose.Visible = false;
            }
        }

        private void HandleStateEvent(object sender, StateEvent e)
        {
            // The two failure states, STATE_DETECTBL_FAIL and STATE_FAILED, turn the status red
            // and reveal ButtonCLOSEBTN. The erase, processing, download and verify states show
            // white progress text with the unplug warning. STATE_UPDATE_END and unlisted states
            // leave the labels as they are.
            switch (e.Get())
            {
                case eState.STATE_DETECTBL_FAIL:
                    labelMouseUpdateStatus.ForeColor = Color.Red;
                    labelMouseUpdateStatus.Text = "No Wildcat Detect...";
                    lblDeviceInfo.Text = "Please follow the instructions carefully and try again.";
                    ButtonCLOSEBTN.Visible = true;
                    
                    break;

                case eState.STATE_PROCESSING_DATA:
                    labelMouseUpdateStatus.ForeColor = Color.White;
                    labelMouseUpdateStatus.Text = "Processing FW File...";
                    lblDeviceInfo.Text = "Update in progress - DO NOT unplug the device";
                    break;

                case eState.STATE_DOWNLOADING_DATA:
                    labelMouseUpdateStatus.ForeColor = Color.White;
                    labelMouseUpdateStatus.Text =  "Program FW ...";
                    lblDeviceInfo.Text = "Update in progress - DO NOT unplug the device";
                    break;

                case eState.STATE_VERIFY_DATA:
                    labelMouseUpdateStatus.ForeColor = Color.White;
                    labelMouseUpdateStatus.Text = "Verify FW ...";
                    lblDeviceInfo.Text = "Update in progress - DO NOT unplug the device";
                    break;

                case eState.STATE_UPDATE_END:
                    break;

                case eState.STATE_ERASE_FLASH:
                    labelMouseUpdateStatus.ForeColor = Color.White;
                    labelMouseUpdateStatus.Text = "Erase Flash ...";
                    lblDeviceInfo.Text = "Update in progress - DO NOT unplug the device";
                    break;

                case eState.STATE_FAILED:
                    labelMouseUpdateStatus.ForeColor = Color.Red;
                    labelMouseUpdateStatus.Text = "Update Fail...";
                    lblDeviceInfo.Text = "Please follow the instructions carefully and try again.";
                    ButtonCLOSEBTN.Visible = true;
   
                    break;

                default:
                    break;
            }
        }

        #region Event Handlers
        //****************************************************************************************
        // Event Handlers
        //****************************************************************************************
        private void frmDeviceUpdaterMain_Load(object sender, EventArgs e)
        {
            // add event handler for the form
            stateHandler.RaiseUpdaterEvent += HandleUpdaterEvent;
            // These subscriptions are made in Load and removed again in FormClosing.
            stateHandler.RaiseProgressEvent += HandleProgressEvent;
            stateHandler.RaiseStateEvent += HandleStateEvent;

            // listen for known device
            deviceListener.AddDevice(DeviceVidPid);
            // Devices are registered and the updater subscribed before Start, so the listener
            // knows both pairs from its first message.
            deviceListener.AddDevice(BLVidPid);
            mouseUpdater.SubscribeEvents(ref deviceListener);

          


            //display target firmware version
            String FW_Version = Common.updateInfo.GetFirmwareVersion();

            deviceListener.Start(Handle);          

            labelNewVersion.Text = "New Version: " + string.Format("{0:0.00}", FW_Version);

           
            
          
            
        }

        /// <summary>
        /// Undoes Load in reverse. Devices are removed and the updater unsubscribed, then the
        /// listener is stopped while the handle still exists. Finally the handlers are detached, so
        /// this closed form receives no further state events.
        /// </summary>
        private void frmDeviceUpdaterMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            deviceListener.RemoveAll();
            mouseUpdater.UnsubscribeEvents(ref deviceListener);
            deviceListener.Stop(Handle);
            stateHandler.RaiseUpdaterEvent -= HandleUpdaterEvent;
            stateHandler.RaiseProgressEvent -= HandleProgressEvent;
            stateHandler.RaiseStateEvent -= HandleStateEvent;
        }

        private void frmDeviceUpdaterMain_Paint(object sender, PaintEventArgs e)
        {
 
 
        }
        private void frmDeviceUpdaterMain_MouseDown(object sender, MouseEventArgs e)
        {
            lastPoint = new Point(e.X, e.Y);
        }

        private void frmDeviceUpdaterMain_MouseMove(object sender, MouseEventArgs e)
        {
            // Same drag logic as the finish form: the window moves by the pointer's offset from
            // the grab point while the left button is held.
            if (e.Button == MouseButtons.Left)
            {
                this.Left += e.X - lastPoint.X;
                this.Top += e.Y - lastPoint.Y;
            }
        }
        private void labelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterMain_MouseDown(sender, e);
        }

        private void labelHeader_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterMain_MouseMove(sender, e);
        }

        private void progressBar_MouseDown(object sender, MouseEventArgs e)
        {
            // The progress bar sits over the form and would swallow mouse input, so it forwards
            // its events to let the window be dragged from it too.
            frmDeviceUpdaterMain_MouseDown(sender, e);
        }

        private void progressBar_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterMain_MouseMove(sender, e);
        }

        private void frmDeviceUpdaterMain_Shown(object sender, EventArgs e)
        {
             // Shown fires after Load, so the handlers are already subscribed when this start
             // event is raised.
             stateHandler.DoEvent(eEvent.EVENT_UPDATE_START);
        }

        #endregion

 
                  

        
    }
}
