/*
 * Holds process-wide state in static fields, plus small helpers. The bootloader reads updateInfo's
 * IDs, page size and packet size, and sets updateInfo's finished and failed flags.
 * UseVerifyChecksum, together with updateInfo's no-verify flag, decides whether the bootloader
 * compares checksums. VidPid gives VID/PID pairs value equality for device matching.
 */
using System;
using System.Diagnostics;

namespace DeviceUpdater
{
    /// <summary>
    /// Values and helpers shared by the whole application.
    /// </summary>
    public static class Common
    {
        public static UpdateInfo updateInfo;
        public static bool IsExiting;
        public static bool FailPopUpEnabled;
        public static bool UseVerifyChecksum;

        /// <summary>
        /// A VID/PID pair. Two pairs are equal when both strings match, ignoring case.
        /// </summary>
        public class VidPid
        {
            private string vid;
            private string pid;

            public VidPid(string vid, string pid)
            {
                this.vid = vid;
                this.pid = pid;
            }

            public string GetVID()
            {
                return vid;
            }

            public string GetPID()
            {
                return pid;
            }

            /// <summary>
            /// ReferenceEquals is used instead of == so this operator does not call itself; two
            /// nulls are equal, and one null against a pair is not.
            /// </summary>
            public static bool operator ==(VidPid a, VidPid b)
            {
                if (ReferenceEquals(a, b))
                {
                    return true;
                }
                if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                {
                    return false;
                }
                return string.Equals(a.vid, b.vid, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(a.pid, b.pid, StringComparison.OrdinalIgnoreCase);
            }

            public static bool operator !=(VidPid a, VidPid b)
            {
                return !(a == b);
            }

            public override bool Equals(object obj)
            {
                // The as cast turns an object of any other type into null, and this is never null,
                // so such a comparison is false.
                return this == (obj as VidPid);
            }

            public override int GetHashCode()
            {
                int h1 = (vid == null) ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(vid);
                int h2 = (pid == null) ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(pid);
                // Hashing ignores case like the operator, so "0f02" and "0F02" hash alike; the
                // multiplication wraps on overflow unless checked arithmetic is enabled.
                return h1 * 31 + h2;
            }
        }

        public static void SetProgressBar(ref SmoothProgressBar.SmoothProgressBar bar, int value)
        {
            // The value is stored as given; the bar does not clamp it to Minimum..Maximum.
            bar.Value = value;
        }

        public static void ResetProgressBar(ref SmoothProgressBar.SmoothProgressBar bar)
        {
            bar.Value = bar.Minimum;
        }

        // Ends the systray process, if one runs
        public static void KnockOutSysTray()
        {
            // Matches by process name without extension; Kill throws when access is denied, which
            // ends the loop early.
            foreach (Process p in Process.GetProcessesByName("systray"))
            {
                p.Kill();
            }
        }
    }
}
