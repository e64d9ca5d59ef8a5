/*
 * Declares the kernel32 entry points and the OVERLAPPED layout needed to open a device with
 * CreateFile. Reads and writes then complete later, are signalled through an event handle, and are
 * collected with GetOverlappedResult or the wait functions.
 */
using System;
using System.Runtime.InteropServices;

namespace ELDALIA.K700.Core.Meter
{
    /// <summary>
    /// kernel32 calls UsbSniffer makes on the meter's USB device: overlapped file I/O and events.
    /// SetLastError is on for each, because the callers read Marshal.GetLastWin32Error (997 =
    /// ERROR_IO_PENDING).
    /// </summary>
    internal static unsafe class PInvoke
    {
        /// <summary>
        /// Sequential layout keeps the order Windows expects: two pointer-sized status words, the
        /// 64-bit offset split into low and high halves, then the event handle. Its size therefore
        /// differs between 32-bit and 64-bit processes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct OVERLAPPED
        {
            public IntPtr Internal;
            public IntPtr InternalHigh;
            public uint offset;
            public uint offsetHigh;
            public IntPtr hEvent;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
            IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetEvent(IntPtr hEvent);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool ResetEvent(IntPtr hEvent);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CancelIo(IntPtr hFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool WriteFile(IntPtr hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite,
            out uint lpNumberOfBytesWritten, IntPtr lpOverlapped);

        /// <summary>
        /// ReadFile takes a raw pointer, which is why the class is unsafe. For an overlapped read,
        /// the buffer must stay pinned and valid until the operation completes, not just until this
        /// call returns.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool ReadFile(IntPtr hFile, void* lpBuffer, uint nNumberOfBytesToRead,
            out uint lpNumberOfBytesRead, IntPtr lpOverlapped);

        /// <summary>
        /// With bWait true, this blocks until the operation ends. With bWait false, it returns
        /// false with ERROR_IO_INCOMPLETE while the operation is still pending.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool GetOverlappedResult(IntPtr hFile, IntPtr lpOverlapped,
            out uint lpNumberOfBytesTransferred, bool bWait);

        /// <summary>
        /// Returns 0 when the handle is signalled and 0x102 (WAIT_TIMEOUT) once dwMilliseconds
        /// elapse; -1 waits without limit.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint WaitForSingleObject(IntPtr hHandle, int dwMilliseconds);

        /// <summary>
        /// With bWaitAll false, the result is 0 plus the index in lpHandles of the first signalled
        /// handle, so the caller learns which event fired.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint WaitForMultipleObjects(int nCount, IntPtr[] lpHandles, bool bWaitAll, int dwMilliseconds);
    }
}
