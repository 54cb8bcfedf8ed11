/*
 * Stand-in for Time of the maker's shared library bfbqf (not available here).
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace bfbqf
{
    public static class Time
    {
        /// <summary>
        /// Waits the given milliseconds; with DoEvents the UI keeps handling messages meanwhile.
        /// </summary>
        public static void Sleep(int Milliseconds, bool DoEvents)
        {
            DateTime Start = DateTime.Now;
            if (!DoEvents) { Thread.Sleep(Milliseconds); return; }
            while (TimeDiffMilli(Start) < Milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Whole seconds since Start.
        /// </summary>
        public static long TimeDiff(DateTime Start)
        {
            return (long)(DateTime.Now - Start).TotalSeconds;
        }

        /// <summary>
        /// Milliseconds since Start.
        /// </summary>
        public static long TimeDiffMilli(DateTime Start)
        {
            return (long)(DateTime.Now - Start).TotalMilliseconds;
        }

        /// <summary>
        /// Sets the system clock, as the library does on Windows; here through date(1).
        /// </summary>
        public static bool SetDate(DateTime Date)
        {
            try
            {
                long Seconds = (long)(Date.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds;
                using (Process P = Process.Start(new ProcessStartInfo("date", "-s @" + Seconds) { UseShellExecute = false }))
                {
                    P.WaitForExit();
                    return P.ExitCode == 0;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
