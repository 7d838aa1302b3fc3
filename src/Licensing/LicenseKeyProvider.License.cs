/*
 * LicenseKeyProvider is the licence provider under another name: its licence decision and its
 * completion arguments hand on to ActivationLicenseProvider.
 */
using System;
using System.ComponentModel;

namespace Licensing
{
	internal partial class LicenseKeyProvider
	{
		/// <summary>
		/// Each call makes a new ActivationLicenseProvider and returns its result for the same four
		/// arguments.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return new ActivationLicenseProvider().GetLicense(context, type, instance, allowExceptions);
		}

		internal class CompletionEventArgs : ActivationLicenseProvider.ActivateCompletedEventArgs
		{
			internal CompletionEventArgs(object[] results, Exception exception, bool cancelled, object userState)
				: base(results, exception, cancelled, userState)
			{
			}
		}
	}
}

namespace Licensing
{
	internal partial class LicenseKeyProvider
	{
		/// <summary>
		/// The unsigned big number that BigNumberMath works on: its digits are 32-bit words, lowest
		/// first, of which length are in use. The operators hand on to ActivationLicenseProvider's
		/// big-number arithmetic.
		/// </summary>
		private partial class BigNumber
		{
			internal enum Sign { Negative = -1, Zero = 0, Positive = 1 }

			/// <summary>
			/// Digit words, lowest first; the array can be longer than length, and only the first
			/// length words count.
			/// </summary>
			internal uint[] data;

			internal uint length;

			internal BigNumber(Sign sign, uint length)
			{
				data = new uint[length];
				this.length = length;
			}

			internal BigNumber(BigNumber number) : this(number, number.length)
			{
			}

			/// <summary>
			/// For a 3-word number and capacity 8, the array holds 8 words: the first 3 are copied,
			/// the rest are zero, and length is 3.
			/// </summary>
			internal BigNumber(BigNumber number, uint capacity)
			{
				data = new uint[Math.Max(capacity, number.length)];
				Array.Copy(number.data, data, number.length);
				length = number.length;
			}

			/// <summary>
			/// Normalize trims high zero words from length only; the array keeps its size.
			/// </summary>
			private BigNumber(System.Numerics.BigInteger value)
			{
				data = ActivationLicenseProvider.ToDigits(value);
				length = (uint)data.Length;
				Normalize();
			}

			/// <summary>
			/// Reads only the first length words, so zero words past length never change the value.
			/// </summary>
			private System.Numerics.BigInteger Value
			{
				get { return ActivationLicenseProvider.ToBigInteger(data, length); }
			}

			/// <summary>
			/// Keeps at least one word, so zero has length 1: data {5, 0, 0} with length 3 ends
			/// with length 1.
			/// </summary>
			internal void Normalize()
			{
				while (length > 1 && data[length - 1] == 0)
				{
					length--;
				}
			}

			internal static Sign Compare(BigNumber left, BigNumber right)
			{
				return (Sign)left.Value.CompareTo(right.Value);
			}

			/// <summary>
			/// Of the one-argument constructors, uint and int convert implicitly only to
			/// BigInteger, so both conversions use the private BigInteger constructor.
			/// </summary>
			public static explicit operator BigNumber(uint value) { return new BigNumber(value); }

			public static explicit operator BigNumber(int value) { return new BigNumber(value); }

			/// <summary>
			/// Each operator works on the BigInteger values and returns a new BigNumber; neither
			/// operand's data is changed.
			/// </summary>
			public static BigNumber operator <<(BigNumber number, int bits) { return new BigNumber(number.Value << bits); }

			public static BigNumber operator >>(BigNumber number, int bits) { return new BigNumber(number.Value >> bits); }

			public static BigNumber operator *(BigNumber left, BigNumber right) { return new BigNumber(left.Value * right.Value); }

			public static BigNumber operator %(BigNumber left, BigNumber right) { return new BigNumber(left.Value % right.Value); }

			public static uint operator %(BigNumber left, uint right) { return (uint)(left.Value % right); }

			public static bool operator ==(BigNumber left, uint right) { return left.Value == right; }

			public static bool operator !=(BigNumber left, uint right) { return left.Value != right; }

			/// <summary>
			/// Equality and hash go by value, so numbers that differ only in capacity or in high
			/// zero words are equal and hash alike.
			/// </summary>
			public override bool Equals(object other) { return other is BigNumber && ((BigNumber)other).Value == Value; }

			public override int GetHashCode() { return Value.GetHashCode(); }

			/// <summary>Arithmetic modulo a fixed modulus.</summary>
			internal class ModulusRing
			{
				private readonly BigNumber modulus;

				internal ModulusRing(BigNumber modulus)
				{
					this.modulus = modulus;
				}

				/// <summary>left minus right, brought into 0 to modulus - 1.</summary>
				internal BigNumber Difference(BigNumber left, BigNumber right)
				{
					System.Numerics.BigInteger m = modulus.Value;
					// C# % keeps the sign of the dividend, so m is added and % is taken again: 3 -
					// 5 modulo 7 gives -2, then 5, then 5.
					return new BigNumber(((left.Value - right.Value) % m + m) % m);
				}
			}
		}
	}
}
