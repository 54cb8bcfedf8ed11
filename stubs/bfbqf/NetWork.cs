/*
 * Stand-in for NetWork of the maker's shared library bfbqf (not available here).
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;

namespace bfbqf
{
    public static class NetWork
    {
        /// <summary>
        /// Opens the address in the browser; never throws.
        /// </summary>
        public static void OpenLink(object Url)
        {
            try
            {
                Process.Start(Url.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// The text an HTTP GET of Url returns, or null when the request fails.
        /// </summary>
        public static string GetUrlText(string Url, Encoding Encoding)
        {
            try
            {
                HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(Url);
                Request.Timeout = 5000;
                using (WebResponse Response = Request.GetResponse())
                using (StreamReader Reader = new StreamReader(Response.GetResponseStream(), Encoding))
                {
                    return Reader.ReadToEnd();
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
