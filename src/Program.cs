/*
 * Runs the Windows Forms message loop on an STA thread with appContextWildcat.
 */
using System;
using System.Windows.Forms;

namespace DeviceUpdater
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new appContextWildcat());
        }
    }
}
