/*
 * Gives each test a fresh directory, named by DEVICEDLL_HOME, that holds the firmware and a mode
 * file. Also reads private fields by reflection and pumps messages until a condition holds. The
 * environment variable is process-wide, which is why the assembly runs its tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DeviceUpdater.Tests
{
    /// <summary>
    /// Plugs the stand-in controller: each test gets its own DEVICEDLL_HOME with the firmware.
    /// </summary>
    static class Controller
    {
        public static string Plug(string mode)
        {
            string home = Path.Combine(Path.GetTempPath(), "DeviceUpdater.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            // firmware.hex must sit in the test output directory, or File.Copy throws.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "firmware.hex"), Path.Combine(home, "firmware.hex"));
            File.WriteAllText(Path.Combine(home, "mode"), mode);
            Environment.SetEnvironmentVariable("DEVICEDLL_HOME", home);
            return home;
        }

        public static T Field<T>(object owner, string name)
        {
            // GetField does not return private fields declared on a base type, so each class up
            // the chain is searched.
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Pumps the window messages, as the program's message loop would, until done or 30 s.
        /// </summary>
        public static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                // DoEvents lets Windows Forms timers tick, which the device listener needs in
                // order to notice a device arriving.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(done(), "timed out");
        }

        public static void Dispose(appContextDevice context)
        {
            // The forms are copied into a list first, so disposing one does not disturb the
            // enumeration.
            foreach (Form form in Field<System.Collections.Generic.List<Form>>(context, "deviceForms").ToList())
                form.Dispose();
        }
    }
}
