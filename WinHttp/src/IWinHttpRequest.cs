/*
 * Declares the managed view of a dual COM interface that sends one HTTP request and reads its
 * response. .NET code calls it through the vtable, while each member also keeps a DispId for
 * IDispatch callers. The runtime supplies every body (InternalCall with the Runtime code type),
 * marshalling strings as BSTRs and untyped or optional values as VARIANTs. A caller configures the
 * request, calls Open, adds headers and calls Send, then reads Status, the headers and the body
 * members; WaitForResponse and Abort serve the asynchronous case.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WinHttp
{
    /// <summary>
    /// Members of a ComImport interface take vtable slots in declaration order, so reordering them
    /// breaks vtable calls even though every DispId would still match.
    /// </summary>
    [ComImport]
    [Guid("016FE2EC-B2C8-45F8-B23B-39E53A75396B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IWinHttpRequest
    {
        /// <summary>
        /// ProxySetting is a plain int carrying values of the aliased type; ProxyServer and
        /// BypassList cross as VARIANTs and may be left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        void SetProxy(
            [In, ComAliasName("WinHttp.HTTPREQUEST_PROXY_SETTING")] int ProxySetting, 
            [In, MarshalAs(UnmanagedType.Struct), Optional] object ProxyServer, 
            [In, MarshalAs(UnmanagedType.Struct), Optional] object BypassList
        );
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(14)]
        void SetCredentials(
            [In, MarshalAs(UnmanagedType.BStr)] string UserName, 
            [In, MarshalAs(UnmanagedType.BStr)] string Password, 
            [In, ComAliasName("WinHttp.HTTPREQUEST_SETCREDENTIALS_FLAGS")] int Flags
        );
        
        /// <summary>
        /// Async is an optional VARIANT; leaving it out leaves the choice of mode to the COM
        /// object's default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Open(
            [In, MarshalAs(UnmanagedType.BStr)] string Method, 
            [In, MarshalAs(UnmanagedType.BStr)] string Url, 
            [In, MarshalAs(UnmanagedType.Struct), Optional] object Async
        );
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void SetRequestHeader([In, MarshalAs(UnmanagedType.BStr)] string Header, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetResponseHeader([In, MarshalAs(UnmanagedType.BStr)] string Header);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAllResponseHeaders();
        
        /// <summary>
        /// Body travels as a VARIANT, so one signature serves any body type the COM object accepts,
        /// or none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        void Send([In, MarshalAs(UnmanagedType.Struct), Optional] object Body);
        
        // The properties take their vtable slots here, between Send and WaitForResponse.
        [DispId(7)]
        int Status
        {
            // Only a getter is declared, so Status has no setter slot in the vtable.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(7)]
            get;
        }

        [DispId(8)]
        string StatusText
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(9)]
        string ResponseText
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(10)]
        object ResponseBody
        {
            // The VARIANT comes back boxed as object; callers must check its runtime type before
            // use.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        [DispId(11)]
        object ResponseStream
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
        object this[[In] WinHttpRequestOption Option]
        {
            // The getter and setter share DispId 6 and take the option as the index; for example,
            // request[WinHttpRequestOption.WinHttpRequestOption_EnableRedirects] reads option
            // number 6.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // The new value crosses as a VARIANT, so its type must be one the COM side accepts for
            // that option.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(6)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Timeout is an optional VARIANT; the bool reports whether the response arrived before the
        /// wait ended.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(15)]
        bool WaitForResponse([In, MarshalAs(UnmanagedType.Struct), Optional] object Timeout);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        void Abort();
        
        /// <summary>
        /// All four arguments are ints, so swapping two of them still compiles; keep this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16)]
        void SetTimeouts(
            [In] int ResolveTimeout, 
            [In] int ConnectTimeout, 
            [In] int SendTimeout, 
            [In] int ReceiveTimeout
        );
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(17)]
        void SetClientCertificate([In, MarshalAs(UnmanagedType.BStr)] string ClientCertificate);
        
        /// <summary>
        /// The enum's underlying int value is what crosses to COM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(18)]
        void SetAutoLogonPolicy([In] WinHttpRequestAutoLogonPolicy AutoLogonPolicy);
    }
}
