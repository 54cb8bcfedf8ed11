/*
 * Handler type for data chunks; the byte array is passed by ref.
 */
using System;
using System.Runtime.InteropServices;

namespace WinHttp
{
    [ComVisible(false)]
    public delegate void IWinHttpRequestEvents_OnResponseDataAvailableEventHandler([In] ref Array Data);
}
