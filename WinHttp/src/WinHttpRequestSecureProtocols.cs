/*
 * Powers of two that combine with bitwise OR; ALL is 168, which is 8 + 32 + 128, meaning SSL2,
 * SSL3 and TLS1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WinHttp
{
    [Guid("6B2C51C1-A8EA-46BD-B928-C9B76F9F14DD")]
    public enum WinHttpRequestSecureProtocols
    {
        SecureProtocol_SSL2 = 8,
        SecureProtocol_SSL3 = 32,
        SecureProtocol_TLS1 = 128,
        SecureProtocol_TLS1_1 = 512,
        SecureProtocol_TLS1_2 = 2048,
        SecureProtocol_ALL = 168
    }
}
