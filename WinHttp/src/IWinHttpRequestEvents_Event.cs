using System.Runtime.InteropServices;

namespace WinHttp
{
    /// <summary>
    /// The events of IWinHttpRequestEvents as .NET events; the provider connects each handler to
    /// the COM object's connection point.
    /// </summary>
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(IWinHttpRequestEvents), typeof(IWinHttpRequestEvents_EventProvider))]
    public interface IWinHttpRequestEvents_Event
    {
        event IWinHttpRequestEvents_OnResponseStartEventHandler OnResponseStart;
        event IWinHttpRequestEvents_OnResponseDataAvailableEventHandler OnResponseDataAvailable;
        event IWinHttpRequestEvents_OnResponseFinishedEventHandler OnResponseFinished;
        event IWinHttpRequestEvents_OnErrorEventHandler OnError;
    }
}
