/*
 * Handler type for OnError, carrying the error number and description.
 */
using System.Runtime.InteropServices;

namespace WinHttp
{
    [ComVisible(false)]
    public delegate void IWinHttpRequestEvents_OnErrorEventHandler([In] int ErrorNumber, [In, MarshalAs(UnmanagedType.BStr)] string ErrorDescription);
}
