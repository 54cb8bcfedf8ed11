/*
 * Creates the native HTTP request object through COM and exposes its methods, properties and
 * events as extern members, so every call is forwarded to that object and no request logic runs in
 * managed code. Strings cross as BSTRs, and optional arguments and untyped results cross as
 * VARIANTs that surface here as object. The class implements IWinHttpRequest with the same
 * DispIds, and IWinHttpRequestEvents_Event for the four events. The event provider in this
 * document implements that same event interface by advising one sink helper per handler on the
 * object's connection point.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WinHttp
{
    /// <summary>
    /// ComImport class, so constructing it creates the COM object with this class ID. The extern
    /// members forward to that object and have no managed bodies.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("2087C2F4-2CEF-4953-A8AB-66779B670495")]
    [ComSourceInterfaces("WinHttp.IWinHttpRequestEvents\0\0")]
    public class WinHttpRequestClass : IWinHttpRequest, WinHttpRequest, IWinHttpRequestEvents_Event
    {
        /// <summary>
        /// DispIds and signatures mirror IWinHttpRequest, so the two must be changed together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        public virtual extern void SetProxy(
            [In, ComAliasName("WinHttp.HTTPREQUEST_PROXY_SETTING")] int ProxySetting, 
            [In, MarshalAs(UnmanagedType.Struct), Optional] object ProxyServer, 
            [In, MarshalAs(UnmanagedType.Struct), Optional] object BypassList
        );

        /// <summary>
        /// All three arguments are required. Flags is sent as a plain int under a COM alias, so
        /// callers pass the numeric flag value and the compiler does not check it against any enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(14)]
        public virtual extern void SetCredentials(
            [In, MarshalAs(UnmanagedType.BStr)] string UserName, 
            [In, MarshalAs(UnmanagedType.BStr)] string Password, 
            [In, ComAliasName("WinHttp.HTTPREQUEST_SETCREDENTIALS_FLAGS")] int Flags
        );

        /// <summary>
        /// Async is an optional VARIANT, as on the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        public virtual extern void Open(
            [In, MarshalAs(UnmanagedType.BStr)] string Method, 
            [In, MarshalAs(UnmanagedType.BStr)] string Url, 
            [In, MarshalAs(UnmanagedType.Struct), Optional] object Async
        );

        /// <summary>
        /// Header and value are both required BSTRs, and neither is optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern void SetRequestHeader([In, MarshalAs(UnmanagedType.BStr)] string Header, [In, MarshalAs(UnmanagedType.BStr)] string Value);

        /// <summary>
        /// The header name goes out as a BSTR and the value comes back as a BSTR, converted to a
        /// managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetResponseHeader([In, MarshalAs(UnmanagedType.BStr)] string Header);
        
        /// <summary>
        /// Takes no arguments and returns all response headers as a single string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetAllResponseHeaders();

        /// <summary>
        /// Body is an optional VARIANT, as on the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void Send([In, MarshalAs(UnmanagedType.Struct), Optional] object Body);

        /// <summary>
        /// Read-only, because only a getter is declared. The DispId on the property and on its
        /// getter must match.
        /// </summary>
        [DispId(7)]
        public virtual extern int Status
        {
            // Returns a plain int, so it needs no MarshalAs.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// Read-only string property, returned as a BSTR.
        /// </summary>
        [DispId(8)]
        public virtual extern string StatusText
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-only string property, returned as a BSTR.
        /// </summary>
        [DispId(9)]
        public virtual extern string ResponseText
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Returned as a VARIANT, so its managed type depends on what the native object puts in it,
        /// and callers must cast it themselves.
        /// </summary>
        [DispId(10)]
        public virtual extern object ResponseBody
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Also returned as a VARIANT typed object, so callers must cast it to use it.
        /// </summary>
        [DispId(11)]
        public virtual extern object ResponseStream
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// The Option property, read and written by option; its value is a VARIANT.
        /// </summary>
        [DispId(6)]
        [IndexerName("Option")]
        public virtual extern object this[[In] WinHttpRequestOption Option]
        {
            // The getter takes the option key and returns the VARIANT held for it.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // The setter uses the same DispId and key as the getter, and the assigned object is
            // marshaled as a VARIANT.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(6)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// The COM boolean result is marshaled to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(15)]
        public virtual extern bool WaitForResponse([In, MarshalAs(UnmanagedType.Struct), Optional] object Timeout);

        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        public virtual extern void Abort();

        /// <summary>
        /// All four timeouts are required ints and are sent in this fixed order: resolve, connect,
        /// send, receive.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16)]
        public virtual extern void SetTimeouts(
            [In] int ResolveTimeout, 
            [In] int ConnectTimeout, 
            [In] int SendTimeout, 
            [In] int ReceiveTimeout
        );

        /// <summary>
        /// The certificate is passed as a single BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(17)]
        public virtual extern void SetClientCertificate([In, MarshalAs(UnmanagedType.BStr)] string ClientCertificate);

        /// <summary>
        /// Sends the enum as its int value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(18)]
        public virtual extern void SetAutoLogonPolicy([In] WinHttpRequestAutoLogonPolicy AutoLogonPolicy);

        /// <summary>
        /// The event is extern, so adding or removing a handler runs no managed body in this class.
        /// </summary>
        public virtual extern event IWinHttpRequestEvents_OnResponseStartEventHandler OnResponseStart;

        /// <summary>
        /// Its handler delegate type matches the sink method that receives the data as a byte
        /// SAFEARRAY.
        /// </summary>
        public virtual extern event IWinHttpRequestEvents_OnResponseDataAvailableEventHandler OnResponseDataAvailable;

        /// <summary>
        /// This event carries no arguments.
        /// </summary>
        public virtual extern event IWinHttpRequestEvents_OnResponseFinishedEventHandler OnResponseFinished;

        /// <summary>
        /// Delivers an error number together with its description string.
        /// </summary>
        public virtual extern event IWinHttpRequestEvents_OnErrorEventHandler OnError;
    }
}
