using System.Runtime.InteropServices;

namespace WinHttp
{
    /// <summary>
    /// The coclass interface: creating it creates WinHttpRequestClass, with the request methods and
    /// its events.
    /// </summary>
    [ComImport]
    [Guid("016FE2EC-B2C8-45F8-B23B-39E53A75396B")]
    [CoClass(typeof(WinHttpRequestClass))]
    public interface WinHttpRequest : IWinHttpRequest, IWinHttpRequestEvents_Event
    {
    }
}
