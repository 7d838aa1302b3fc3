/*
 * Declares part of a LicenseProvider subclass, hidden from designers, that holds mostly static
 * state shared across the process: lock objects, sorted caches, key, payload and signature bytes,
 * a data path, and string caches for hardware identifiers, each mostly paired with a bool.
 * Instance fields hold probe counters and the last output value. The native imports cover enabling
 * windows, reading the module path, ending this process, raw file reads and writes through Win32
 * handles, and listing network adapters.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace Licensing
{
	[DesignTimeVisible(false)]
	internal partial class ActivationLicenseProvider : LicenseProvider
	{
		private const double PositiveScale = 4.656612873077393E-10;

		private const double FullRangeScale = 2.3283064365386963E-10;

		private const uint DefaultSeedA = 842502087u;

		private const uint DefaultSeedB = 3579807591u;

		private const uint DefaultSeedC = 273326509u;

		private const uint Bit30 = 1073741824u;

		/// <summary>
		/// The Win32 GENERIC_READ access bit, passed as dwDesiredAccess to CreateFile to open a
		/// file for reading.
		/// </summary>
		private const uint GenericReadAccess = 2147483648u;

		private const uint ProbeFlagOne = 1u;

		private const uint ProbeFlagTwo = 2u;

		private const uint ReadModeOne = 1u;

		private const uint ReadModeTwo = 2u;

		private const uint ReadModeThree = 3u;

		private const uint ReadModeFour = 4u;

		internal static object LicenseLock;

		internal static object FingerprintLock;

		/// <summary>
		/// A non-generic SortedList keeps its keys ordered and is not thread-safe on its own, so
		/// concurrent access has to go through a lock.
		/// </summary>
		private static SortedList CachedLicenses;

		private static SortedList PendingRequests;

		internal static byte[] KeyBlob;

		private uint probeStart;

		private uint probeCount;

		private uint probeIndex;

		private uint probeTotal;

		private uint lastOutput;

		internal static byte[] PayloadBytes;

		internal static byte[] SignatureBytes;

		internal static string DataPath;

		private static string cachedEntryPath;

		internal static string Fingerprint;

		internal static string CachedHardwareId;

		private static string machineId;

		private static bool processorIdLoaded;

		private static string licenseText;

		private static bool licenseValid;

		private static string expiryDate;

		private static bool expired;

		private static string diskSerialCache;

		private static bool diskSerialLoaded;

		private static string activationCode;

		private static bool activationDone;

		private static string diskIdCache;

		private static bool diskIdLoaded;

		[DllImport("user32.dll", EntryPoint = "EnableWindow", PreserveSig = true)]
		internal static extern bool EnableWindow(IntPtr hWnd, bool enable);

		/// <summary>
		/// With CharSet.Auto this binds to the Unicode entry point. nSize counts characters, so the
		/// StringBuilder needs at least that capacity. The return value is the number of characters
		/// copied, or zero on failure.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetModuleFileName", CharSet = CharSet.Auto)]
		internal static extern int GetModuleFileName(ModuleHandle hModule, StringBuilder lpFilename, int nSize);

		[DllImport("kernel32.dll", EntryPoint = "TerminateProcess", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool TerminateProcess(IntPtr hProcess, int uExitCode);

		/// <summary>
		/// Returns a pseudo-handle for the calling process that does not need closing. Passing it
		/// to TerminateProcess ends the process at once, without managed cleanup or finalizers.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess", CharSet = CharSet.Ansi, SetLastError = true)]
		internal static extern IntPtr GetCurrentProcess2();

		/// <summary>
		/// Returns the low 32 bits of the size. The high part is written through lpFileSizeHigh
		/// unless IntPtr.Zero is passed.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GetFileSize", SetLastError = true)]
		private static extern uint GetFileSize(uint hFile, IntPtr lpFileSizeHigh);

		[DllImport("kernel32", EntryPoint = "ReadFile", SetLastError = true)]
		private static extern uint ReadFile(uint hFile, byte[] lpBuffer, uint nNumberOfBytesToRead, ref uint lpNumberOfBytesRead, IntPtr lpOverlapped);

		[DllImport("kernel32", EntryPoint = "CreateFile", SetLastError = true)]
		private static extern uint CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

		/// <summary>
		/// Differs from the uint overload only in parameter and return types, so the argument types
		/// pick the overload. SetLastError is off here, so Marshal.GetLastWin32Error does not
		/// report this call.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint = "CreateFile")]
		private static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, int dwShareMode, IntPtr lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, IntPtr hTemplateFile);

		[DllImport("kernel32.dll", EntryPoint = "WriteFile", SetLastError = true)]
		private static extern bool WriteFile(uint hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite, ref uint lpNumberOfBytesWritten, IntPtr lpOverlapped);

		[DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
		private static extern bool CloseHandle(uint hFile);

		/// <summary>
		/// Callers usually call this first with a zero buffer to learn the required size in
		/// pOutBufLen, then allocate that size and call again.
		/// </summary>
		[DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersInfo", CharSet = CharSet.Ansi)]
		internal static extern int GetAdaptersInfo(IntPtr pAdapterInfo, ref long pOutBufLen);
	}
}
