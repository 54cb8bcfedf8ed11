/*
 * Stand-in for the class bfbqf of the maker's shared library (not available here). The server's
 * clock is this machine's clock, so the program never sets the system time.
 */
using System;

namespace bfbqf
{
    public class bfbqf
    {
        /// <summary>
        /// The server's clock; DateTime.MinValue on failure.
        /// </summary>
        public static DateTime GetServerTime()
        {
            return DateTime.Now;
        }
    }
}
