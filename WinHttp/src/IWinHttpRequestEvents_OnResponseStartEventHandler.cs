/*
 * Handler type for response start, receiving status code and content type.
 */
using System.Runtime.InteropServices;

namespace WinHttp
{
    [ComVisible(false)]
    public delegate void IWinHttpRequestEvents_OnResponseStartEventHandler([In] int Status, [In, MarshalAs(UnmanagedType.BStr)] string ContentType);
}
