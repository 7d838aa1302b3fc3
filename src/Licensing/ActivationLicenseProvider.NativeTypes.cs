/*
 * Declares native-layout structs for file and adapter data, a marker attribute with three switches
 * that start on, and a key helper that forwards six flags to ComputeMachineKey in a changed order.
 * The structs have no layout attribute, so C#'s default sequential layout applies and the field
 * order and sizes define the native layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Licensing
{
	internal partial class ActivationLicenseProvider
	{
		/// <summary>
		/// Field order is the marshalled layout, so moving or inserting a field shifts every later
		/// offset.
		/// </summary>
		internal struct LinkedEntry
		{
			public IntPtr Handle;
			public FixedName16 Previous;
			public FixedName16 Next;
			public int Index;
		}

		internal struct FileFindData
		{
			public IntPtr Handle;
			public int Length;
			/// <summary>
			/// ByValTStr embeds a fixed 260-character buffer inline, and longer strings are cut to
			/// 259 characters plus the terminator.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string FileName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
			public string ShortName;
			public UInt32 Attributes;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] Payload;
			public int Flags;
			public UInt32 CreatedTicks;
			public UInt32 ModifiedTicks;
			public IntPtr Reserved;
			public LinkedEntry PrimaryNode;
			public LinkedEntry SecondaryNode;
			public LinkedEntry ParentNode;
			/// <summary>
			/// A bool field marshals by default as a 4-byte Win32 BOOL, not as one byte.
			/// </summary>
			public bool IsValid;
			public LinkedEntry ChildNode;
			public LinkedEntry SiblingNode;
			public int VersionMajor;
			public int VersionMinor;
		}

		internal struct FixedName16
		{
			/// <summary>
			/// Holds at most 15 characters plus the null terminator.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string Label;
		}
	}
}

namespace Licensing.Markers
{
	[ComVisible(true)]
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class |
		AttributeTargets.Struct | AttributeTargets.Enum |
		AttributeTargets.Method | AttributeTargets.Property |
		AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface |
		AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
	internal sealed class TargetScopeAttribute : Attribute
	{
		private bool primaryEnabled;
		private bool secondaryEnabled;
		private bool tertiaryEnabled;
		public bool IsPrimaryEnabled() => primaryEnabled;
		public void SetPrimaryEnabled(bool value) => primaryEnabled = value;
		public bool IsSecondaryEnabled() => secondaryEnabled;
		public void SetSecondaryEnabled(bool value) => secondaryEnabled = value;
		public bool IsTertiaryEnabled() => tertiaryEnabled;
		public void SetTertiaryEnabled(bool value) => tertiaryEnabled = value;
		/// <summary>
		/// All three switches start true, so an applied attribute enables everything unless code
		/// calls a setter.
		/// </summary>
		public TargetScopeAttribute()
		{
			primaryEnabled = true;
			secondaryEnabled = true;
			tertiaryEnabled = true;
		}
	}
}

namespace Licensing.Keys
{
	internal class KeyBuilder
	{
		public static string BuildKey(bool first, bool second, bool third, bool fourth, bool fifth, bool sixth)
		{
			// The second flag moves to fourth place, so BuildKey(a, b, c, d, e, f) calls
			// ComputeMachineKey(a, c, d, b, e, f).
			return Licensing.ActivationLicenseProvider.ComputeMachineKey(first, third, fourth, second, fifth, sixth);
		}
	}
}
