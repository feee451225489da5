/*
 * Declares three entry points in the native library libnserial.so.1: a version query returning a
 * pointer, and two functions taking an errno value, one returning an int and one a pointer.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace obmeno.ConnectionVS.Bluetooth.Native.Unix
{
    /// <summary>
    /// Contains P/Invoke method declarations for libnserial.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static class SafeNativeMethods
    {
        [DllImport("libnserial.so.1")]
        internal static extern IntPtr serial_version();

        [DllImport("libnserial.so.1")]
        internal static extern int netfx_errno(int errno);

        [DllImport("libnserial.so.1")]
        internal static extern IntPtr netfx_errstring(int errno);
    }
}
