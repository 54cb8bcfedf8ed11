/*
 * Single-bit flags; Ignore_All is 0x3300, the OR of 0x100, 0x200, 0x1000 and 0x2000, so it sets
 * all four.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WinHttp
{
    [Guid("152A1CA2-55A9-43A3-B187-0605BB886349")]
    public enum WinHttpRequestSslErrorFlags
    {
        SslErrorFlag_UnknownCA = 0x100,
        SslErrorFlag_CertWrongUsage = 0x200,
        SslErrorFlag_CertCNInvalid = 0x1000,
        SslErrorFlag_CertDateInvalid = 0x2000,
        SslErrorFlag_Ignore_All = 0x3300
    }
}
