using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Licensing
{
	internal partial class LicenseKeyProvider : LicenseProvider
	{
		internal struct NativeExportEntry
		{
			public IntPtr Address;
			public NativeNameBuffer Primary;
			public NativeNameBuffer Secondary;
			public int Width;
		}

		internal struct NativeNameBuffer
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
			public string Text;
		}

		internal struct NativeContext
		{
			public IntPtr ContextHandle;
			public int Status;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string FileName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
			public string Label;
			public uint Flags;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] Token;
			public int Index;
			public uint Mode;
			public uint Length;
			public IntPtr Buffer;
			public NativeExportEntry ShiftLeftSlot;
			public NativeExportEntry ShiftRightSlot;
			public NativeExportEntry MultiplySlot;
			public bool MultiplyAddSupported;
			public NativeExportEntry MultiplyAddSignedSlot;
			public NativeExportEntry SquareSlot;
			public int GcdStatus;
			public int ModInverseStatus;
		}

		[System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
		internal delegate void CompletionCallback(object sender, LicenseKeyProvider.CompletionEventArgs e);

		private partial class BigNumber
		{
			private sealed partial class BigNumberMath
			{
				public static BigNumber[] DivRemByDigit(BigNumber number, uint divisor)
				{
					BigNumber quotient = new BigNumber(BigNumber.Sign.Positive, number.length);
					ulong remainder = 0ul;
					uint index = number.length;
					while (index-- > 0u)
					{
						remainder <<= 32;
						remainder |= number.data[index];
						quotient.data[index] = (uint)(remainder / divisor);
						remainder %= divisor;
					}
					quotient.Normalize();
					BigNumber rest = (BigNumber)(uint)remainder;
					return new BigNumber[]
					{
						quotient,
						rest
					};
				}

				public static BigNumber[] DivRem(BigNumber dividend, BigNumber divisor)
				{
					if (Compare(dividend, divisor) == BigNumber.Sign.Negative)
					{
						return new BigNumber[]
						{
							(BigNumber)0,
							new BigNumber(dividend)
						};
					}
					dividend.Normalize();
					divisor.Normalize();
					if (divisor.length == 1u)
					{
						return DivRemByDigit(dividend, divisor.data[0]);
					}
					uint remainderLength = dividend.length + 1u;
					int divisorLength = (int)divisor.length + 1;
					uint mask = SignBitMask;
					uint topWord = divisor.data[divisor.length - 1u];
					int shift = 0;
					int quotientPos = (int)(dividend.length - divisor.length);
					while (mask != 0u && (topWord & mask) == 0u)
					{
						shift++;
						mask >>= 1;
					}
					BigNumber quotient = new BigNumber(BigNumber.Sign.Positive, dividend.length - divisor.length + 1u);
					BigNumber remainder = dividend << shift;
					uint[] remainderData = remainder.data;
					divisor <<= shift;
					int steps = (int)(remainderLength - divisor.length);
					int pos = (int)remainderLength - 1;
					uint firstDivisorWord = divisor.data[divisor.length - 1u];
					ulong secondDivisorWord = divisor.data[divisor.length - 2u];
					while (steps > 0)
					{
						ulong current = ((ulong)remainderData[pos] << 32) + remainderData[pos - 1];
						ulong quotientEstimate = current / firstDivisorWord;
						ulong remainderEstimate = current % firstDivisorWord;
						do
						{
							if (quotientEstimate != 4294967296uL && quotientEstimate * secondDivisorWord <= (remainderEstimate << 32) + remainderData[pos - 2])
							{
								break;
							}
							quotientEstimate--;
							remainderEstimate += firstDivisorWord;
						}
						while (remainderEstimate < 4294967296uL);

						uint divisorPos = 0u;
						int numberPos = pos - divisorLength + 1;
						ulong borrow = 0ul;
						uint quotientDigit = (uint)quotientEstimate;
						do
						{
							borrow += (ulong)divisor.data[divisorPos] * (ulong)quotientDigit;
							uint previous = remainderData[numberPos];
							remainderData[numberPos] -= (uint)borrow;
							borrow >>= 32;
							if (remainderData[numberPos] > previous)
							{
								borrow++;
							}
							divisorPos++;
							numberPos++;
						}
						while (divisorPos < divisorLength);

						numberPos = pos - divisorLength + 1;
						divisorPos = 0u;
						if (borrow != 0ul)
						{
							quotientDigit--;
							ulong sum = 0ul;
							do
							{
								sum = (ulong)remainderData[numberPos] + (ulong)divisor.data[divisorPos] + sum;
								remainderData[numberPos] = (uint)sum;
								sum >>= 32;
								divisorPos++;
								numberPos++;
							}
							while (divisorPos < divisorLength);
						}
						quotient.data[quotientPos--] = quotientDigit;
						pos--;
						steps--;
					}
					quotient.Normalize();
					remainder.Normalize();
					BigNumber[] result = new BigNumber[]
					{
						quotient,
						remainder
					};
					if (shift != 0)
					{
						result[1] = result[1] >> shift;
					}
					return result;
				}

				public static BigNumber ShiftLeft(BigNumber number, int bits)
				{
					if (bits == 0)
					{
						return new BigNumber(number, number.length + 1u);
					}
					int wordShift = bits >> 5;
					bits &= 31;
					BigNumber result = new BigNumber(BigNumber.Sign.Positive, number.length + 1u + (uint)wordShift);
					uint index = 0u;
					uint length = number.length;
					if (bits != 0)
					{
						uint carry = 0u;
						while (index < length)
						{
							uint value = number.data[index];
							result.data[index + wordShift] = value << bits | carry;
							carry = value >> 32 - bits;
							index++;
						}
						result.data[index + wordShift] = carry;
					}
					else
					{
						while (index < length)
						{
							result.data[index + wordShift] = number.data[index];
							index++;
						}
					}
					result.Normalize();
					return result;
				}

				public static BigNumber ShiftRight(BigNumber number, int bits)
				{
					if (bits == 0)
					{
						return new BigNumber(number);
					}
					int wordShift = bits >> 5;
					int bitShift = bits & 31;
					BigNumber result = new BigNumber(BigNumber.Sign.Positive, number.length - (uint)wordShift + 1u);
					uint index = (uint)(result.data.Length - 1);
					if (bitShift != 0)
					{
						uint carry = 0u;
						while (index-- > 0u)
						{
							uint value = number.data[index + wordShift];
							result.data[index] = value >> bits | carry;
							carry = value << 32 - bits;
						}
					}
					else
					{
						while (index-- > 0u)
						{
							result.data[index] = number.data[index + wordShift];
						}
					}
					result.Normalize();
					return result;
				}

				public static BigNumber MultiplyByDigit(BigNumber number, uint factor)
				{
					BigNumber result = new BigNumber(BigNumber.Sign.Positive, number.length + 1u);
					uint index = 0u;
					ulong carry = 0ul;
					do
					{
						carry += (ulong)number.data[index] * (ulong)factor;
						result.data[index] = (uint)carry;
						carry >>= 32;
					}
					while (++index < number.length);
					result.data[index] = (uint)carry;
					result.Normalize();
					return result;
				}

				public static unsafe void MultiplyAccumulate(uint[] left, uint leftOffset, uint leftLength, uint[] right, uint rightOffset, uint rightLength, uint[] destination, uint destinationOffset)
				{
					fixed (uint* leftPtr = left, rightPtr = right, destinationPtr = destination)
					{
						uint* leftCursor = leftPtr + leftOffset;
						uint* leftEnd = leftCursor + leftLength;
						uint* rightStart = rightPtr + rightOffset;
						uint* rightEnd = rightStart + rightLength;
						uint* destinationStart = destinationPtr + destinationOffset;
						for (; leftCursor < leftEnd; leftCursor++, destinationStart++)
						{
							if (*leftCursor != 0u)
							{
								ulong carry = 0ul;
								uint* destinationCursor = destinationStart;
								for (uint* rightCursor = rightStart; rightCursor < rightEnd; rightCursor++, destinationCursor++)
								{
									carry += (ulong)(*leftCursor) * (ulong)(*rightCursor) + (ulong)(*destinationCursor);
									*destinationCursor = (uint)carry;
									carry >>= 32;
								}
								if (carry != 0uL)
								{
									*destinationCursor = (uint)carry;
								}
							}
						}
					}
				}

				public static unsafe void MultiplyAddRange(uint[] left, int leftOffset, int leftLength, uint[] right, int rightOffset, int rightLength, uint[] destination, int destinationOffset, int destinationLimit)
				{
					fixed (uint* leftPtr = left, rightPtr = right, destinationPtr = destination)
					{
						uint* leftCursor = leftPtr + leftOffset;
						uint* leftEnd = leftCursor + leftLength;
						uint* rightStart = rightPtr + rightOffset;
						uint* rightEnd = rightStart + rightLength;
						uint* destinationStart = destinationPtr + destinationOffset;
						uint* destinationEnd = destinationStart + destinationLimit;
						for (; leftCursor < leftEnd; leftCursor++, destinationStart++)
						{
							if (*leftCursor != 0u)
							{
								ulong carry = 0ul;
								uint* destinationCursor = destinationStart;
								for (uint* rightCursor = rightStart; rightCursor < rightEnd && destinationCursor < destinationEnd; rightCursor++, destinationCursor++)
								{
									carry += (ulong)(*leftCursor) * (ulong)(*rightCursor) + (ulong)(*destinationCursor);
									*destinationCursor = (uint)carry;
									carry >>= 32;
								}
								if (carry != 0uL && destinationCursor < destinationEnd)
								{
									*destinationCursor = (uint)carry;
								}
							}
						}
					}
				}

				public static unsafe void Square(BigNumber number, ref uint[] workBuffer)
				{
					uint[] work = workBuffer;
					workBuffer = number.data;
					uint[] source = number.data;
					uint length = number.length;
					number.data = work;
					fixed (uint* sourcePtr = source, workPtr = work)
					{
						uint* workEnd = workPtr + work.Length;
						for (uint* clearCursor = workPtr; clearCursor < workEnd; clearCursor++)
						{
							*clearCursor = 0u;
						}
						uint* sourceCursor = sourcePtr;
						for (uint i = 0u; i < length; i++, sourceCursor++)
						{
							if (*sourceCursor != 0u)
							{
								ulong carry = 0ul;
								uint digit = *sourceCursor;
								uint* innerCursor = sourceCursor + 1;
								uint* destinationCursor = workPtr + 2u * i + 1;
								for (uint j = i + 1u; j < length; j++, destinationCursor++, innerCursor++)
								{
									carry += (ulong)digit * (ulong)(*innerCursor) + (ulong)(*destinationCursor);
									*destinationCursor = (uint)carry;
									carry >>= 32;
								}
								if (carry != 0uL)
								{
									*destinationCursor = (uint)carry;
								}
							}
						}
						uint* workCursor = workPtr;
						uint shiftCarry = 0u;
						for (; workCursor < workEnd; workCursor++)
						{
							uint value = *workCursor;
							*workCursor = value << 1 | shiftCarry;
							shiftCarry = value >> 31;
						}
						if (shiftCarry != 0u)
						{
							*workCursor = shiftCarry;
						}
						sourceCursor = sourcePtr;
						workCursor = workPtr;
						uint* sourceEnd = sourcePtr + length;
						while (sourceCursor < sourceEnd)
						{
							ulong square = (ulong)(*sourceCursor) * (ulong)(*sourceCursor) + (ulong)(*workCursor);
							*workCursor = (uint)square;
							square >>= 32;
							workCursor++;
							*workCursor += (uint)square;
							if (*workCursor < (uint)square)
							{
								uint* carryCursor = workCursor;
								carryCursor++;
								(*carryCursor)++;
								while (*carryCursor++ == 0u)
								{
									(*carryCursor)++;
								}
							}
							sourceCursor++;
							workCursor++;
						}
						number.length <<= 1;
						while (workPtr[number.length - 1u] == 0u && number.length > 1u)
						{
							number.length--;
						}
					}
				}

				public static BigNumber GreatestCommonDivisor(BigNumber a, BigNumber b)
				{
					BigNumber x = a;
					BigNumber y = b;
					BigNumber g = y;
					while (x.length > 1u)
					{
						g = x;
						x = y % x;
						y = g;
					}
					if (x == 0u)
					{
						return g;
					}
					uint u = x.data[0];
					uint v = y % u;
					int shift = 0;
					while (((v | u) & 1u) == 0u)
					{
						v >>= 1;
						u >>= 1;
						shift++;
					}
					while (v != 0u)
					{
						while ((v & 1u) == 0u)
						{
							v >>= 1;
						}
						while ((u & 1u) == 0u)
						{
							u >>= 1;
						}
						if (v >= u)
						{
							v = v - u >> 1;
						}
						else
						{
							u = u - v >> 1;
						}
					}
					return (BigNumber)(u << shift);
				}

				public static uint ModularInverseSmall(BigNumber number, uint modulus)
				{
					uint u = modulus;
					uint v = number % modulus;
					uint s = 0u;
					uint t = 1u;
					while (v != 0u)
					{
						if (v == 1u)
						{
							return t;
						}
						s += u / v * t;
						u %= v;
						if (u == 0u)
						{
							break;
						}
						if (u == 1u)
						{
							return modulus - s;
						}
						t += v / u * s;
						v %= u;
					}
					return 0u;
				}

				public static BigNumber ModInverse(BigNumber number, BigNumber modulus)
				{
					if (modulus.length == 1u)
					{
						return (BigNumber)ModularInverseSmall(number, modulus.data[0]);
					}
					BigNumber[] p = new BigNumber[]
					{
						(BigNumber)0,
						(BigNumber)1
					};
					BigNumber[] q = new BigNumber[2];
					BigNumber[] r = new BigNumber[]
					{
						(BigNumber)0,
						(BigNumber)0
					};
					int step = 0;
					BigNumber b = modulus;
					BigNumber n = number;
					BigNumber.ModulusRing ring = new BigNumber.ModulusRing(modulus);
					while (n != 0u)
					{
						if (step > 1)
						{
							BigNumber next = ring.Difference(p[0], p[1] * q[0]);
							p[0] = p[1];
							p[1] = next;
						}
						BigNumber[] division = DivRem(b, n);
						q[0] = q[1];
						q[1] = division[0];
						r[0] = r[1];
						r[1] = division[1];
						b = n;
						n = division[1];
						step++;
					}
					if (r[0] != 1u)
					{
						throw new ArithmeticException();
					}
					return ring.Difference(p[0], p[1] * q[0]);
				}
			}
		}
	}
}
