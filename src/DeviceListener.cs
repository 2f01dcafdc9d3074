using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DeviceUpdater
{
    //A watched device came or went
    public class DeviceListenerEvent : EventArgs
    {
        private Common.VidPid vidPid;
        private bool connected;

        public DeviceListenerEvent(Common.VidPid vidPid, bool connected)
        {
            this.vidPid = vidPid;
            this.connected = connected;
        }

        public Common.VidPid GetVidPid()
        {
            return vidPid;
        }

        public bool IsConnected()
        {
            return connected;
        }
    }

    /// <summary>
    /// Raises RaiseDeviceEvent once for each change in a watched device's presence. It checks on
    /// WM_DEVICECHANGE and on a 500 ms timer, which sees the changes where no message comes.
    /// </summary>
    public class DeviceListener
    {
        private const int WM_DEVICECHANGE = 0x0219;

        private class Watched
        {
            public Common.VidPid vidPid;
            public bool present;
        }

        public event EventHandler<DeviceListenerEvent> RaiseDeviceEvent;

        private List<Watched> devices = new List<Watched>();
        private Timer timer = new Timer();

        public DeviceListener()
        {
            timer.Interval = 500;
            timer.Tick += delegate { Check(); };
        }

        public void AddDevice(Common.VidPid vidPid)
        {
            devices.Add(new Watched { vidPid = vidPid });
        }

        public void RemoveAll()
        {
            devices.Clear();
        }

        // The presence now is the starting point: a device already there raises nothing.
        // Top-level windows get WM_DEVICECHANGE without registering, so hwnd is not needed.
        public void Start(IntPtr hwnd)
        {
            foreach (Watched w in devices)
            {
                w.present = IsPresent(w.vidPid);
            }
            timer.Start();
        }

        public void Stop(IntPtr hwnd)
        {
            timer.Stop();
        }

        private static bool IsPresent(Common.VidPid vidPid)
        {
            return appContextDevice.DevExist(vidPid.GetVID(), vidPid.GetPID());
        }

        public void Process(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE && timer.Enabled)
            {
                Check();
            }
        }

        // A handler may pump messages and re-enter here, or close the window and empty the list:
        // each change is recorded before it is raised, and a device removed meanwhile is skipped.
        private void Check()
        {
            foreach (Watched w in devices.ToArray())
            {
                if (!devices.Contains(w) || IsPresent(w.vidPid) == w.present)
                {
                    continue;
                }
                w.present = !w.present;
                EventHandler<DeviceListenerEvent> handler = RaiseDeviceEvent;
                if (handler != null)
                {
                    handler(this, new DeviceListenerEvent(w.vidPid, w.present));
                }
            }
        }
    }
}
