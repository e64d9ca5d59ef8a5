using System;

namespace ELDALIA.K700.Core.Meter
{
    /// <summary>
    /// Win32 handle values used by UsbSniffer.
    /// </summary>
    internal static class Constants
    {
        public static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
        public static readonly IntPtr NULL_SECURITY_ATTRIBUTES = IntPtr.Zero;
    }
}
