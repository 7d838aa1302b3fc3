/*
 * Declares the Win32 entry points and the shared state of a LicenseProvider subclass. The imports
 * cover disabling windows, ending the current process, reading the module path, raw file reads and
 * writes, and network adapter queries. Static fields hold two sorted lists, byte arrays, key text
 * and cached strings shared by every instance. Five uint fields give each instance its own
 * generator state, alongside fixed seed and scaling constants.
 */
namespace Licensing
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Text;

	[DesignTimeVisible(false)]
	internal partial class LicenseKeyProvider : LicenseProvider
	{
		/// <summary>
		/// Passing false as the second argument disables mouse and keyboard input to the given
		/// window.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="EnableWindow")]
		internal static extern bool EnableWindow(IntPtr p0, bool p1);

		[DllImport("kernel32.dll", EntryPoint="GetModuleFileName", CharSet=CharSet.Auto)]
		internal static extern int GetModuleFileName(ModuleHandle p0, StringBuilder p1, int p2);

		/// <summary>
		/// Given the pseudo-handle from GetCurrentProcess, this ends the program at once, without
		/// running finally blocks or form closing events.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint="TerminateProcess", CharSet=CharSet.Auto, SetLastError=true)]
		internal static extern bool TerminateProcess(IntPtr p0, int p1);

		[DllImport("kernel32.dll", EntryPoint="GetCurrentProcess", CharSet=CharSet.Ansi, SetLastError=true)]
		internal static extern IntPtr GetCurrentProcess();

		[DllImport("kernel32", EntryPoint="GetFileSize", SetLastError=true)]
		private static extern uint GetFileSize(uint p0, IntPtr p1);

		/// <summary>
		/// The ref argument receives the number of bytes actually read, which can be fewer than
		/// requested at end of file.
		/// </summary>
		[DllImport("kernel32", EntryPoint="ReadFile", SetLastError=true)]
		private static extern uint ReadFile(uint p0, byte[] p1, uint p2, ref uint p3, IntPtr p4);

		[DllImport("kernel32", EntryPoint="CreateFile", SetLastError=true)]
		private static extern uint CreateFile(string p0, uint p1, uint p2, IntPtr p3, uint p4, uint p5, IntPtr p6);

		[DllImport("Kernel32.dll", EntryPoint="CreateFile")]
		private static extern IntPtr CreateFileNint(string p0, uint p1, int p2, IntPtr p3, int p4, int p5, IntPtr p6);

		[DllImport("kernel32.dll", EntryPoint="WriteFile", SetLastError=true)]
		private static extern bool WriteFile(uint p0, byte[] p1, uint p2, ref uint p3, IntPtr p4);

		[DllImport("kernel32.dll", EntryPoint="CloseHandle", SetLastError=true)]
		private static extern bool CloseHandle(uint p0);

		[DllImport("iphlpapi.dll", EntryPoint="GetAdaptersInfo", CharSet=CharSet.Ansi)]
		internal static extern int GetAdaptersInfo(IntPtr p0, ref long p1);

		internal static object SyncRoot;

		/// <summary>
		/// Unlike the static fields, the five RngState fields belong to each instance, so two
		/// instances keep separate sequences.
		/// </summary>
		private uint RngStateA;

		internal static object LockObject;

		private uint RngStateB;

		private uint RngStateC;

		private static SortedList ValueStore;

		private uint RngStateD;

		private uint RngStateE;

		/// <summary>
		/// Multiplying a 31-bit value by this scales it into [0, 1). For example, 0x40000000 times
		/// 2^-31 gives 0.5.
		/// </summary>
		private const double Reciprocal2Pow31 = 4.656612873077393e-10;

		/// <summary>
		/// This scales a full 32-bit value the same way, so 0x80000000 maps to 0.5.
		/// </summary>
		private const double Reciprocal2Pow32 = 2.3283064365386963e-10;

		private const uint RngSeedA = 842502087u;

		private const uint RngSeedB = 3579807591u;

		private const uint RngSeedC = 273326509u;

		/// <summary>
		/// Only bit 30 is set here, while SignBitMask below sets only bit 31.
		/// </summary>
		private const uint Bit30Mask = 0x40000000u;

		private const uint SignBitMask = 0x80000000u;

		private const uint ShiftOne = 1u;

		private const uint ShiftTwo = 2u;

		private const uint ModeOne = 1u;

		private const uint ModeTwo = 2u;

		private const uint ModeThree = 3u;

		private const uint ModeFour = 4u;

		private static SortedList ConfigStore;

		internal static byte[] KeyMaterial;

		internal static byte[] PayloadBytes;

		internal static byte[] SignatureBytes;

		internal static string ProductKey;

		private static string CachedPath;

		internal static string SourceText;

		internal static string TargetText;

		private static string ModuleFilePath;

		private static bool CachedFlagA;

		private static string CachedValueA;

		private static bool CachedFlagB;

		private static string CachedValueB;

		private static bool CachedFlagC;

		private static string CachedValueC;

		private static bool CachedFlagD;

		private static string CachedValueD;

		private static bool CachedFlagE;

		private static string CachedValueE;

		/// <summary>
		/// CachedFlagF has no matching CachedValue field in this class, unlike flags A to E.
		/// </summary>
		private static bool CachedFlagF;
	}
}
