/*
 * Handler type, with no arguments, for the end of a response.
 */
using System.Runtime.InteropServices;

namespace WinHttp
{
    [ComVisible(false)]
    public delegate void IWinHttpRequestEvents_OnResponseFinishedEventHandler();
}
