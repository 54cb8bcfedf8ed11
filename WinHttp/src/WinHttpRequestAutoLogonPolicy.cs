/*
 * Auto-logon policy choices for SetAutoLogonPolicy, numbered 0, 1 and 2 in declaration order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WinHttp
{
    [Guid("9D8A6DF8-13DE-4B1F-A330-67C719D62514")]
    public enum WinHttpRequestAutoLogonPolicy
    {
        AutoLogonPolicy_Always,
        AutoLogonPolicy_OnlyIfBypassProxy,
        AutoLogonPolicy_Never
    }
}
