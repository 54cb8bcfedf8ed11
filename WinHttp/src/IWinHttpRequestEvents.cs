/*
 * Declares the callback interface the COM request object calls while a response arrives: once at
 * the start with status and content type, for chunks of body data, on completion, and on error. It
 * is IUnknown-based, so calls go through the vtable in declaration order, and PreserveSig keeps
 * each signature as written with no HRESULT-to-exception mapping.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WinHttp
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FOleAutomation)]
    [Guid("F97F4E15-B787-4212-80D1-D380CBBF982E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWinHttpRequestEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig,
                    MethodCodeType = MethodCodeType.Runtime)]
        void OnResponseStart(
            [In] int Status, 
            [In, MarshalAs(UnmanagedType.BStr)] string ContentType
        );

        /// <summary>
        /// Data arrives as a SAFEARRAY of unsigned bytes, marshalled into a managed Array passed by
        /// ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig,
                    MethodCodeType = MethodCodeType.Runtime)]
        void OnResponseDataAvailable([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] ref Array Data);

        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig,
                    MethodCodeType = MethodCodeType.Runtime)]
        void OnResponseFinished();

        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig,
                    MethodCodeType = MethodCodeType.Runtime)]
        void OnError(
            [In] int ErrorNumber, 
            [In, MarshalAs(UnmanagedType.BStr)] string ErrorDescription
        );
    }
}
