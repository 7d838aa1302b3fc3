/*
 * LicenseDecryptor is the licence provider under another name: its lock, its core licence call, its
 * machine identifiers, its RSA check, its key names and its big-number arithmetic hand on to
 * ActivationLicenseProvider; its generator state and its cached path are its own.
 */
using System;
using System.ComponentModel;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Text;
using Licensing;

namespace LicenseCrypto
{
	internal partial class LicenseDecryptor
	{
		internal static object LicenseLock
		{
			get { return ActivationLicenseProvider.LicenseLock; }
		}

		private License LEmJhpgSy(LicenseContext context, Type type, object instance, bool allowExceptions, bool flagA, bool flagB, bool flagC, string textA, string textB, object state, bool flagD, bool flagE, bool flagF)
		{
			return new ActivationLicenseProvider().GetLicense(context, type, instance, allowExceptions);
		}

		private const uint SeedA = 842502087u;

		private const uint SeedB = 273326509u;

		/// <summary>The xorshift128 state, oldest word first.</summary>
		private uint aEwIAMU42c;

		private uint stateB;

		private uint stateC;

		private uint stateD;

		/// <summary>The bit NextBool read last; 1 means the word is used up.</summary>
		private uint bitsLeft = 1u;

		private uint cachedBits;

		private static string cachedLocation;

		internal static readonly object HashLock = new object();

		[DllImport("kernel32.dll", EntryPoint = "GetModuleFileName", CharSet = CharSet.Auto)]
		private static extern int GetModuleFileName(HandleRef hModule, StringBuilder lpFilename, int nSize);

		private static string GetBiosAndBoardIdentity() { return ActivationLicenseProvider.ReadIdentity(0); }

		private static string GetCachedSerialNumber() { return ActivationLicenseProvider.ReadIdentity(1); }

		private static string GetMacAddress() { return ActivationLicenseProvider.ReadIdentity(2); }

		private static string GetProcessorIdentity() { return ActivationLicenseProvider.ReadIdentity(3); }

		private static string GetPhysicalDiskId() { return ActivationLicenseProvider.ReadIdentity(4); }

		private static string GetSystemUuid() { return ActivationLicenseProvider.ReadIdentity(5); }

		private static ActivationLicenseProvider.RsaKeyProvider LoadRsaPublicKey(string keyXml)
		{
			return ActivationLicenseProvider.LoadRsaKey(keyXml);
		}

		private static bool VerifyRsaSignature(ActivationLicenseProvider.RsaKeyProvider key, byte[] data, byte[] signature)
		{
			return ActivationLicenseProvider.VerifyRsaSignature(key, data, signature);
		}

		/// <summary>The names of the licence data's fields and of the start-date key: ActivationLicenseProvider's.</summary>
		private static class ConfigKeys
		{
			internal static string KeyTrialDays { get { return ActivationLicenseProvider.LicenseConstants.LookupText25; } }
			internal static string KeyMaxUsers { get { return ActivationLicenseProvider.LicenseConstants.LookupText26; } }
			internal static string KeyEditionCode { get { return ActivationLicenseProvider.LicenseConstants.LookupText27; } }
			internal static string KeyTypeCode { get { return ActivationLicenseProvider.LicenseConstants.LookupText28; } }
			internal static string KeyTicks { get { return ActivationLicenseProvider.LicenseConstants.LookupText29; } }
			internal static string KeyIssueDate { get { return ActivationLicenseProvider.LicenseConstants.LookupText30; } }
			internal static string KeyRenewDate { get { return ActivationLicenseProvider.LicenseConstants.LookupText31; } }
			internal static string KeyOwner { get { return ActivationLicenseProvider.LicenseConstants.LookupText32; } }
			internal static string FtfNEnd4G { get { return ActivationLicenseProvider.LicenseConstants.LookupText12; } }
		}

		/// <summary>The licence data Encrypt writes, in the order it writes them.</summary>
		internal partial class KeyedHasher
		{
			internal string Signature = "";
			internal int MajorVersion;
			internal int FtfNEnd4G;
			internal int Edition = 1;
			internal int LicenseType;
			internal ulong ExpiryTicks;
			internal DateTime ExpiryDate2 = DateTime.Today;
			internal DateTime ExpiryDate = DateTime.Today;
			internal string CustomerName = "";
		}

		/// <summary>
		/// The unsigned big number that ModularArithmetic works on: 32-bit digits, lowest first, of
		/// which length are in use. The operators hand on to ActivationLicenseProvider's digits.
		/// </summary>
		private partial class BigNumber
		{
			internal uint[] data;

			internal uint length;

			private BigNumber(BigInteger value)
			{
				data = ActivationLicenseProvider.ToDigits(value);
				length = (uint)data.Length;
				while (length > 1 && data[length - 1] == 0)
				{
					length--;
				}
			}

			private BigInteger Value
			{
				get { return ActivationLicenseProvider.ToBigInteger(data, length); }
			}

			/// <summary>Quotient and remainder.</summary>
			internal static BigNumber[] DivideAndRemainder(BigNumber dividend, BigNumber divisor)
			{
				BigInteger remainder;
				BigInteger quotient = BigInteger.DivRem(dividend.Value, divisor.Value, out remainder);
				return new BigNumber[] { new BigNumber(quotient), new BigNumber(remainder) };
			}

			public static explicit operator BigNumber(uint value) { return new BigNumber(value); }

			public static explicit operator BigNumber(int value) { return new BigNumber(value); }

			public static BigNumber operator *(BigNumber left, BigNumber right) { return new BigNumber(left.Value * right.Value); }

			public static BigNumber operator %(BigNumber left, BigNumber right) { return new BigNumber(left.Value % right.Value); }

			public static uint operator %(BigNumber left, uint right) { return (uint)(left.Value % right); }

			public static bool operator ==(BigNumber left, uint right) { return left.Value == right; }

			public static bool operator !=(BigNumber left, uint right) { return left.Value != right; }

			public override bool Equals(object other) { return other is BigNumber && ((BigNumber)other).Value == Value; }

			public override int GetHashCode() { return Value.GetHashCode(); }

			/// <summary>Arithmetic modulo a fixed modulus.</summary>
			internal class ModularReducer
			{
				private readonly BigInteger modulus;

				internal ModularReducer(BigNumber modulus)
				{
					this.modulus = modulus.Value;
				}

				/// <summary>left minus right, brought into 0 to modulus - 1.</summary>
				internal BigNumber Difference(BigNumber left, BigNumber right)
				{
					return new BigNumber(((left.Value - right.Value) % modulus + modulus) % modulus);
				}
			}
		}
	}
}
