/*
 * Declares the Win32 token calls and their types. OpenProcessToken hands back a SafeTokenHandle.
 * GetTokenInformation fills a caller-supplied buffer with the data for one TOKEN_INFORMATION_CLASS
 * value. When the handle is released, it is passed to CloseHandle.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace VelriNex.Helper
{
    internal enum TOKEN_INFORMATION_CLASS
    {
        /// <summary>
        /// Starting at 1 makes each later member one higher, up to TokenElevation at 20, matching
        /// the numbers GetTokenInformation expects; inserting or reordering members shifts every
        /// value after it.
        /// </summary>
        TokenUser = 1,
        TokenGroups,
        TokenPrivileges,
        TokenOwner,
        TokenPrimaryGroup,
        TokenDefaultDacl,
        TokenSource,
        TokenType,
        TokenImpersonationLevel,
        TokenStatistics,
        TokenRestrictedSids,
        TokenSessionId,
        TokenGroupsAndPrivileges,
        TokenSessionReference,
        TokenSandBoxInert,
        TokenAuditPolicy,
        TokenOrigin,
        TokenElevationType,
        TokenLinkedToken,
        TokenElevation
    }

    /// <summary>
    /// An access token handle, closed with CloseHandle.
    /// </summary>
    internal class SafeTokenHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// The interop marshaller creates instances for the out parameter through this
        /// parameterless constructor; base(true) makes the handle owned, so it is released.
        /// </summary>
        private SafeTokenHandle() : base(true)
        {
        }

        /// <summary>
        /// SafeHandle calls this once, and only for a handle that is neither 0 nor -1.
        /// </summary>
        protected override bool ReleaseHandle()
        {
            return NativeMethod.CloseHandle(handle);
        }
    }

    /// <summary>
    /// The Windows calls that tell whether the process runs elevated.
    /// </summary>
    internal static class NativeMethod
    {
        /// <summary>
        /// With SetLastError set, a false return's error code can be read with
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool OpenProcessToken(IntPtr ProcessHandle, uint DesiredAccess, out SafeTokenHandle TokenHandle);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool GetTokenInformation(SafeTokenHandle TokenHandle, TOKEN_INFORMATION_CLASS TokenInformationClass, IntPtr TokenInformation, int TokenInformationLength, out int ReturnLength);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr handle);
    }
}
