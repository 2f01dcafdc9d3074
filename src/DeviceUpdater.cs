using System;
using System.Collections.Generic;
using System.Diagnostics;
using DeviceUpdater.DeviceDLL;
using DeviceUpdater.Bootloader;
using System.Runtime.InteropServices;

namespace DeviceUpdater
{
    class DeviceUpdater
    {
        const int MAX_TRIES = 100;

        #region DLL imports
        [DllImport("DeviceDLL.dll", CharSet = CharSet.Ansi)]
        internal static extern void SetDevicePID(string pid);
        #endregion

        #region Class variables
        float MAX_SIM_COUNT = 1.1f;

        public static byte pollingrate = 0;
        public static byte activeprofile = 0;
        public static byte[] curdpi;
        public static byte[] profile;

        public static List<Profile> profilelist = new List<Profile>();


        private DLL_Interface device;
        private BL_Base deviceBL;
        private StateHandler stateHandler;
        private Common.VidPid deviceVidPid;
        private Common.VidPid blVidPid;
        public static bool IsUpdateConfirmed = false;
        #endregion

        #region Constructor

        /// <summary>
        /// The ref parameters are only read; this instance keeps its own references to the device,
        /// bootloader and state handler, and registers the device with the shared update info.
        /// </summary>
        public DeviceUpdater(ref StateHandler stateHandler,
            ref DLL_Interface rUpdateDevice, ref BL_Base rBLDevice)
        {
            device = rUpdateDevice;
            deviceBL = rBLDevice;
            // Both VID/PID pairs are read once here and again on every device event, so a later
            // change to the shared update info is picked up.
            deviceVidPid = new Common.VidPid
                (Common.updateInfo.GetVID(), Common.updateInfo.GetPID());
            blVidPid = new Common.VidPid
                (Common.updateInfo.GetBLVID(), Common.updateInfo.GetBLPID());
            Common.updateInfo.device = device;
            this.stateHandler = stateHandler;
        }
        #endregion

        #region Manage events

        //Subscribe the device updater events to state handler and device events
        public void SubscribeEvents(ref DeviceListener rDeviceListener)
        {
            // Unsubscribing works only because the handlers are instance methods, so a new
            // delegate to the same method compares equal to the one added here.
            stateHandler.RaiseUpdaterEvent += new EventHandler<UpdaterEvent>(HandleUpdaterEvent);
            rDeviceListener.RaiseDeviceEvent += new EventHandler<DeviceListenerEvent>(HandleDeviceListenerEvent);
            // Bootloader events are subscribed together with this class's events and dropped
            // together in UnsubscribeEvents, so the two stay paired.
            deviceBL.SubscribeEvents();
        }

        //Unsubscribe the device updater events to state handler and device events
        public void UnsubscribeEvents(ref DeviceListener rDeviceListener)
        {
            stateHandler.RaiseUpdaterEvent -= new EventHandler<UpdaterEvent>(HandleUpdaterEvent);
            rDeviceListener.RaiseDeviceEvent -= new EventHandler<DeviceListenerEvent>(HandleDeviceListenerEvent);
            deviceBL.UnsubscribeEvents();
        }
        #endregion

        #region Getters and Setters

        public Common.VidPid GetDeviceVidPid()
        {
            return deviceVidPid;
        }

        public Common.VidPid GetBLVidPid()
        {
            return blVidPid;
        }
        #endregion

        #region Event handlers
        //Handles device updater events from the state handler and displays them
        private void HandleUpdaterEvent(Object sender, UpdaterEvent evt)
        {
            eEvent e = evt.Get();
            Trace.WriteLine(string.Format("DeviceUpdater event: {0}.", e.ToString()));
        }

        //Handles device connection/disconnection events
        private void HandleDeviceListenerEvent(Object sender, DeviceListenerEvent e)
        {
            // The pairs are rebuilt before the comparison so the check uses whatever the shared
            // update info reports at the moment of the event.
            deviceVidPid = new Common.VidPid
                (Common.updateInfo.GetVID(), Common.updateInfo.GetPID());
            blVidPid = new Common.VidPid
                (Common.updateInfo.GetBLVID(), Common.updateInfo.GetBLPID());

            //If we see a new BL, do the updating
            //regardless of the firmware version
            if (e.GetVidPid() == blVidPid)
            {
                /* If new bootloader has been detected... 
                 * (it didn't detect before *and* now)
                 */
                if (e.IsConnected() == true)
                {
                    // A bootloader that appears after a detect failure or a failed update does not
                    // restart the update; the failed state is kept.
                    if (stateHandler.GetCurState() != eState.STATE_DETECTBL_FAIL 
                        && stateHandler.GetCurState() != eState.STATE_FAILED)
                    {
                        // Starting the update does not depend on the firmware version; seeing the
                        // bootloader connected is enough.
                        stateHandler.DoEvent(eEvent.EVENT_UPDATE_START);
                    }
                }
                else /* If bootloader has been removed... */
                {
                    /* See if update has failed (detect fail) and if not,
                       print success message */
                    if (stateHandler.GetCurState() == eState.STATE_UPDATE_END)
                    {
                        /* Return to END state and show successful update... */
                        stateHandler.DoEvent(eEvent.EVENT_UPDATE_END);
                    }
                }
            }
        }
        #endregion
    }
}
