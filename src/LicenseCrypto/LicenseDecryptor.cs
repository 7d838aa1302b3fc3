/*
 * Implements the licence provider and the helpers it relies on. A xorshift128 generator keeps four
 * words of state in instance fields; SeedState must run before any Next method, and every draw
 * advances that state. Other helpers read identity attributes from loaded assemblies, detect older
 * Windows versions, show messages to the user, and find the running executable's path.
 * ComputeFingerprint hashes up to six hardware identifiers into a six-segment machine code, under
 * a static lock. GetLicense takes a separate static lock, so licence checks never overlap each
 * other.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace LicenseCrypto
{
	/// <summary>
	/// Classe de LIC.
	/// </summary>
	internal partial class LicenseDecryptor : LicenseProvider
	{
		/// <summary>
		/// Retorna a licença do componente atual.
		/// </summary>
		/// <param name="context">Contexto atual.</param>
		/// <param name="type">Tipo atual.</param>
		/// <param name="instance">Instância atual.</param>
		/// <param name="allowExceptions">Defina para verdadeiro para permitir exceções.</param>
		/// <returns>Providencia informações de uma licença.</returns>		
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			// Taking the static lock means calls from any instance or thread run one at a time.
			lock(LicenseDecryptor.LicenseLock)
			{
				// The framework's four arguments are passed through, and every remaining parameter
				// gets a fixed false, empty-string or null default.
				return this.LEmJhpgSy(context, type, instance, allowExceptions, false, false, false, "", "", null, false, false, false);
			}
		}
		#region Gera números PseudoRandom
		/// <summary>
		/// Inicializa Seeds de geradores de números PseudoRandom
		/// </summary>
		/// <param name="seed">Semente.</param>
		internal void SeedState(int seed)
		{

			// Only the first state word comes from the seed; the other three are fixed, so equal
			// seeds always give the same sequence.
			this.aEwIAMU42c = (uint)seed;
			this.stateB = LicenseDecryptor.SeedA;
			this.stateC = 3579807591u;
			this.stateD = LicenseDecryptor.SeedB;
		}

		/// <summary>
		/// Retorna um valor inteiro aleatorio.
		/// </summary>
		/// <returns></returns>
		internal int NextInt()
		{
			// Each draw does one xorshift128 step: the oldest word is mixed with itself, the words
			// shift down one place, and the new last word becomes the output.
			uint mixed = this.aEwIAMU42c ^ this.aEwIAMU42c << 11;
			this.aEwIAMU42c = this.stateB;
			this.stateB = this.stateC;
			this.stateC = this.stateD;
			this.stateD = (this.stateD ^ this.stateD >> 19 ^ (mixed ^ mixed >> 8));
			// Masking keeps 31 bits, which gives a value from 0 to 2147483647.
			uint value = this.stateD & 2147483647u;
			bool isMax = value == 2147483647u;
			int result;
			// The value 2147483647 is thrown away and a fresh one is drawn, so the result always
			// lies in [0, 2147483646].
			if(isMax)
			{
				result = this.NextInt();
			}
			else
			{
				result = (int)value;
			}
			return result;
		}

		/// <summary>
		/// Retorna um valor inteiro aleatorio.
		/// </summary>
		/// <param name="range">Range.</param>
		/// <returns></returns>
		internal int NextScaledInt(int range)
		{
			bool isNegative = range < 0;
			if(isNegative)
			{
				// A negative range is rejected before the state moves, so the sequence is left as
				// it was.
				throw new Exception("Entrada do Generator.Next inválida (" + range.ToString() + ")");
			}
			uint mixed = this.aEwIAMU42c ^ this.aEwIAMU42c << 11;
			this.aEwIAMU42c = this.stateB;
			this.stateB = this.stateC;
			this.stateC = this.stateD;
			this.stateD = (this.stateD ^ this.stateD >> 19 ^ (mixed ^ mixed >> 8));
			// The factor maps the 31-bit value into [0, 1), so the result lies in [0, range); for
			// range 10 and the largest value the product is about 9.99, which truncates to 9. A
			// range of 0 always gives 0.
			return (int)(4.656612873077393E-10 * (double)(2147483647L & (long)((ulong)this.stateD)) * (double)range);
		}

		/// <summary>
		/// Retorna um valor inteiro aleatorio.
		/// </summary>
		/// <param name="From">Minimo.</param>
		/// <param name="To">Máximo.</param>
		/// <returns></returns>
		internal int NextIntRange(int From, int To)
		{
			// The result is limited to [From, To]; any value outside that span becomes To.
			int value = this.NextIntInRange(From, To);
			bool outOfRange = value < From || value > To;
			int result;
			if(outOfRange)
			{
				result = To;
			}
			else
			{
				result = value;
			}
			return result;
		}

		/// <summary>
		/// Retorna um valor inteiro aleatorio.
		/// </summary>
		/// <param name="From">Mínimo.</param>
		/// <param name="To">Máximo.</param>
		/// <returns></returns>
		private int NextIntInRange(int From, int To)
		{
			// From greater than To throws before the state moves; From equal to To always returns
			// From.
			bool isInverted = From > To;
			if(isInverted)
			{
				throw new Exception("Entrada do Generator.Next inválida");
			}

			uint mixed = this.aEwIAMU42c ^ this.aEwIAMU42c << 11;
			this.aEwIAMU42c = this.stateB;
			this.stateB = this.stateC;
			this.stateC = this.stateD;
			// When To - From passes int.MaxValue, for example -2000000000 to 2000000000, the int
			// subtraction wraps to a negative number.
			int span = To - From;
			bool overflowed = span < 0;
			int result;
			if(overflowed)
			{
				// In that wrapped case the full 32-bit word is scaled by a factor that maps it
				// into [0, 1), and the span is recomputed in double so it does not wrap.
				result = From + (int)(2.3283064365386963E-10 * (double)(this.stateD = (this.stateD ^ this.stateD >> 19 ^ (mixed ^ mixed >> 8))) * (unchecked((double)To - (double)From)));
			}
			else
			{
				// This is the usual case: the 31-bit value is scaled into [0, 1) and then by span,
				// so the result lies in [From, To).
				result = From + (int)(4.656612873077393E-10 * (double)(2147483647L & (long)((ulong)(this.stateD = (this.stateD ^ this.stateD >> 19 ^ (mixed ^ mixed >> 8))))) * (double)span);
			}
			return result;
		}

		/// <summary>
		/// Retorna um valor aleatório entre 0.0 e 1.0.
		/// </summary>
		/// <returns></returns>
		internal double NextDouble()
		{
			uint mixed = this.aEwIAMU42c ^ this.aEwIAMU42c << 11;
			this.aEwIAMU42c = this.stateB;
			this.stateB = this.stateC;
			this.stateC = this.stateD;
			// The result lies in [0, 1) and is never exactly 1.0.
			return 4.656612873077393E-10 * (double)(2147483647L & (long)((ulong)(this.stateD = (this.stateD ^ this.stateD >> 19 ^ (mixed ^ mixed >> 8)))));
		}

		/// <summary>
		/// Preenche array com bytes aleatorios.
		/// </summary>
		/// <param name="buffer">Buffer para gravar informações geradas aleatoriamente</param>
		internal void NextBytes2(byte[] buffer)
		{
			// The loop works on local copies of the state and writes them back at the end, so the
			// fields change once per call.
			uint a = this.aEwIAMU42c;
			uint b = this.stateB;
			uint c = this.stateC;
			uint d = this.stateD;
			int i = 0;
			// With limit set to Length - 3, the loop only runs while four whole bytes still fit.
			// Each step writes its word low byte first.
			int limit = buffer.Length - 3;
			while(i < limit)
			{
				uint mixed = a ^ a << 11;
				a = b;
				b = c;
				c = d;
				d = (d ^ d >> 19 ^ (mixed ^ mixed >> 8));
				buffer[i++] = (byte)d;
				buffer[i++] = (byte)(d >> 8);
				buffer[i++] = (byte)(d >> 16);
				buffer[i++] = (byte)(d >> 24);
			}
			// One or two or three leftover bytes use one more step and take its low bytes. For a
			// length of 6, the loop fills bytes 0 to 3 and this branch fills bytes 4 and 5. An
			// empty buffer leaves the state unchanged.
			bool hasRemainder = i < buffer.Length;
			if(hasRemainder)
			{
				uint mixedTail = a ^ a << 11;
				a = b;
				b = c;
				c = d;
				d = (d ^ d >> 19 ^ (mixedTail ^ mixedTail >> 8));
				buffer[i++] = (byte)d;
				bool hasSecond = i < buffer.Length;
				if(hasSecond)
				{
					buffer[i++] = (byte)(d >> 8);
					bool hasThird = i < buffer.Length;
					if(hasThird)
					{
						buffer[i++] = (byte)(d >> 16);
						bool hasFourth = i < buffer.Length;
						if(hasFourth)
						{
							buffer[i] = (byte)(d >> 24);
						}
					}
				}
			}
			this.aEwIAMU42c = a;
			this.stateB = b;
			this.stateC = c;
			this.stateD = d;
		}

		/// <summary>
		/// Obtém uma lista de 32 bits com valores aleatórios.
		/// </summary>
		/// <returns></returns>
		internal uint NextUInt()
		{
			uint mixed = this.aEwIAMU42c ^ this.aEwIAMU42c << 11;
			this.aEwIAMU42c = this.stateB;
			this.stateB = this.stateC;
			this.stateC = this.stateD;
			return this.stateD = (this.stateD ^ this.stateD >> 19 ^ (mixed ^ mixed >> 8));
		}

		/// <summary>
		/// Obtém valor inteiro aleatório.
		/// </summary>
		/// <returns></returns>
		internal int NextNonNegativeInt()
		{
			uint mixed = this.aEwIAMU42c ^ this.aEwIAMU42c << 11;
			this.aEwIAMU42c = this.stateB;
			this.stateB = this.stateC;
			this.stateC = this.stateD;
			return (int)(2147483647L & (long)((ulong)(this.stateD = (this.stateD ^ this.stateD >> 19 ^ (mixed ^ mixed >> 8)))));
		}

		/// <summary>
		/// Obtém valor booleano aleatório.
		/// </summary>
		internal bool NextBool()
		{
			// One generated word serves 32 calls; the mask walks from the top bit down, and a new
			// word is drawn once the mask reaches 1.
			bool needsRefill = this.bitsLeft == 1u;
			bool result;
			if(needsRefill)
			{
				uint mixed = this.aEwIAMU42c ^ this.aEwIAMU42c << 11;
				this.aEwIAMU42c = this.stateB;
				this.stateB = this.stateC;
				this.stateC = this.stateD;
				this.cachedBits = (this.stateD = (this.stateD ^ this.stateD >> 19 ^ (mixed ^ mixed >> 8)));
				// After a refill the mask starts at the top bit, so the first answer comes from
				// bit 31.
				this.bitsLeft = 2147483648u;
				result = ((this.cachedBits & this.bitsLeft) == 0u);
			}
			else
			{
				// The mask moves one bit lower each call. The result is true when the tested bit
				// is 0.
				result = ((this.cachedBits & (this.bitsLeft = this.bitsLeft >> 1)) == 0u);
			}
			return result;
		}
		#endregion

		#region GetPID
		private void EmptyPlaceholder()
		{
		}

		/// <summary>
		/// Get assembly info.
		/// </summary>
		/// <param name="assembly">Assembly to read.</param>
		/// <param name="attributeType">Type of attribute.</param>
		/// <returns>Attribute value.</returns>
		private string GetAssemblyAttributeValue(Assembly assembly, Type attributeType)
		{
			try
			{
				// Index [0] throws when the assembly does not carry the attribute; the catch turns
				// that into an empty string.
				if(attributeType == typeof(AssemblyCompanyAttribute))
				{
					AssemblyCompanyAttribute attribute = (AssemblyCompanyAttribute)assembly.GetCustomAttributes(attributeType, false)[0];

					return attribute.Company.ToString();
				}
				else
				{
					if(attributeType == typeof(AssemblyCopyrightAttribute))
					{
						AssemblyCopyrightAttribute attribute = (AssemblyCopyrightAttribute)assembly.GetCustomAttributes(attributeType, false)[0];

						return attribute.Copyright.ToString();
					}
					else
					{
						if(attributeType == typeof(AssemblyDescriptionAttribute))
						{
							AssemblyDescriptionAttribute attribute = (AssemblyDescriptionAttribute)assembly.GetCustomAttributes(attributeType, false)[0];

							return attribute.Description.ToString();
						}
						else
						{
							if(attributeType == typeof(AssemblyProductAttribute))
							{
								AssemblyProductAttribute attribute = (AssemblyProductAttribute)assembly.GetCustomAttributes(attributeType, false)[0];

								return attribute.Product.ToString();
							}
							else
							{
								if(attributeType == typeof(AssemblyTitleAttribute))
								{
									AssemblyTitleAttribute attribute = (AssemblyTitleAttribute)assembly.GetCustomAttributes(attributeType, false)[0];

									return attribute.Title.ToString();
								}
								else
								{
									if(attributeType == typeof(AssemblyTrademarkAttribute))
									{
										AssemblyTrademarkAttribute attribute = (AssemblyTrademarkAttribute)assembly.GetCustomAttributes(attributeType, false)[0];

										return attribute.Trademark.ToString();
									}
									else
									{
										if(attributeType == typeof(AssemblyVersionAttribute))
										{
											Version attribute = assembly.GetName().Version;

											return attribute.ToString().Replace(".*", "").Replace(".0", "");
										}
										else
										{
											// Passing typeof(AssemblyName) returns the simple
											// assembly name. Any other type reaches the
											// empty-string return at the end.
											if(attributeType == typeof(AssemblyName)) return assembly.GetName().Name;
										}
									}
								}
							}
						}
					}
				}
			}
			catch
			{
				return "";
			}

			return "";
		}

		private bool HasAssemblyAttributeValue(Type attributeType, string expected)
		{
			// Every assembly loaded in the current AppDomain is checked, and the method returns
			// true on the first match.
			foreach(Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				try
				{
					if(attributeType == typeof(AssemblyCompanyAttribute))
					{
						AssemblyCompanyAttribute attribute = (AssemblyCompanyAttribute)asm.GetCustomAttributes(attributeType, false)[0];
						if(attribute.Company.ToString() == expected) return true;
					}

					if(attributeType == typeof(AssemblyCopyrightAttribute))
					{
						AssemblyCopyrightAttribute attribute = (AssemblyCopyrightAttribute)asm.GetCustomAttributes(attributeType, false)[0];
						if(attribute.Copyright.ToString() == expected) return true;
					}

					if(attributeType == typeof(AssemblyDescriptionAttribute))
					{
						AssemblyDescriptionAttribute attribute = (AssemblyDescriptionAttribute)asm.GetCustomAttributes(attributeType, false)[0];
						if(attribute.Description.ToString() == expected) return true;
					}

					if(attributeType == typeof(AssemblyProductAttribute))
					{
						AssemblyProductAttribute attribute = (AssemblyProductAttribute)asm.GetCustomAttributes(attributeType, false)[0];
						if(attribute.Product.ToString() == expected) return true;
					}

					if(attributeType == typeof(AssemblyTitleAttribute))
					{
						AssemblyTitleAttribute attribute = (AssemblyTitleAttribute)asm.GetCustomAttributes(attributeType, false)[0];
						if(attribute.Title.ToString() == expected) return true;
					}

					if(attributeType == typeof(AssemblyTrademarkAttribute))
					{
						AssemblyTrademarkAttribute attribute = (AssemblyTrademarkAttribute)asm.GetCustomAttributes(attributeType, false)[0];
						if(attribute.Trademark.ToString() == expected) return true;
					}

					if(attributeType == typeof(AssemblyVersionAttribute))
					{
						Version attribute = asm.GetName().Version;
						// Both the actual and the expected version are normalised, so "1.2"
						// matches 1.2.0.0.
						if(attribute.ToString().Replace(".*", "").Replace(".0", "") == expected.Replace(".*", "").Replace(".0", "")) return true;
					}

					if(attributeType == typeof(AssemblyName))
					{
						if(asm.GetName().Name.ToString() == expected) return true;
					}
				}
				catch
				{
				}
			}

			return false;
		}

		/// <summary>
		/// Indica se o sistema operacional é Windows 9x ou Windows XP.
		/// </summary>
		/// <returns>Verdadeiro para sistemas antigos.</returns>
		internal static bool IsLegacyWindows()
		{
			OperatingSystem os = Environment.OSVersion;

			// Win32Windows always counts as legacy.
			if(os.Platform == PlatformID.Win32Windows) return true;

			if(os.Platform == PlatformID.Win32NT)
			{
				// For NT, major version 4 and every 5.x except 5.1 give false; only 5.1 gives
				// true.
				if(os.Version.Major == 4) return false;

				if(os.Version.Major == 5)
				{
					if(os.Version.Minor != 1) return false;

					return true;
				}
			}

			return false;
		}
		#endregion

		#region ShowMessage
		/// <summary>
		/// Exhibit pop up to user, using diferent approaches.
		/// </summary>
		/// <param name="message"></param>
		internal static void ShowMessage(string message)
		{
			try
			{
				try
				{
					// The code first looks in the executing assembly for a type marked with an
					// attribute of the given full name, and sends the message to that type's
					// static ShowMessage member.
					Type[] types = Assembly.GetExecutingAssembly().GetTypes();

					for(int i = 0; i < types.Length; i++)
					{
						object[] attr = types[i].GetCustomAttributes(false);
						for(int j = 0; j < attr.Length; j++) if(attr[j].GetType().FullName == "EoP1H46Z3vxNSW8AHe.46NYjgTtht1yOtgrMx")
						{
							types[i].InvokeMember("ShowMessage", BindingFlags.InvokeMethod, null, null, new Object[]{message});

							return;
						}
					}
				}
				catch {}

				// Only when no such type exists, or the lookup or call throws, is a plain
				// MessageBox shown.
				MessageBox.Show(message);
			}
			catch {}
		}
		#endregion

		#region Env
		/// <summary>
		/// Get fully qualified path.
		/// </summary>
		/// <returns>Path to get.</returns>
		private static string GetExecutablePath()
		{
			try
			{
				// A static field caches the path after the first successful lookup. A failure
				// returns an empty string, caches nothing, and is retried on the next call.
				if(cachedLocation == null)
				{
					Assembly entryAssembly = Assembly.GetEntryAssembly();

					// With no managed entry assembly, GetModuleFileName is called with a zero
					// module handle and a 260-character buffer, and the result is made absolute.
					if(entryAssembly == null)
					{
						StringBuilder Path = new StringBuilder(260);
						GetModuleFileName(new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero), Path, Path.Capacity);
						cachedLocation = System.IO.Path.GetFullPath(Path.ToString());
					}
					else
					{
						string codeBase = entryAssembly.EscapedCodeBase;
						Uri uri = new Uri(codeBase);

						// A file URI becomes a local path; any other scheme is kept as its URI
						// string.
						if (uri.Scheme == "file") cachedLocation = ToLocalPath(codeBase);
						else cachedLocation = uri.ToString();
					}
				}

				return cachedLocation;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// UpdatePath.
		/// </summary>
		/// <param name="Address">Address.</param>
		internal static string ToLocalPath(string Address)
		{
			Uri uri = new Uri(Address);
			// The fragment is added back because Uri takes any text after '#' out of LocalPath.
			return uri.LocalPath + uri.Fragment;
		}
		#endregion

		#region PID
		/// <summary>
		/// Get code.
		/// </summary>
		/// <param name="useSerial">Use cached serial number?</param>
		/// <param name="useMac">Use MAC address?</param>
		/// <param name="useProcessor">Use processor identity?</param>
		/// <param name="useDisk">Use physical disk id?</param>
		/// <param name="useBios">Use BIOS and board identity?</param>
		/// <param name="useUuid">Use system UUID?</param>
		/// <returns>PID.</returns>
		internal static string ComputeFingerprint(bool useSerial, bool useMac, bool useProcessor, bool useDisk, bool useBios, bool useUuid)
		{
			// The static lock makes concurrent callers compute fingerprints one after another.
			lock(LicenseDecryptor.HashLock)
			{
				string fingerprint = "";
				MD5 md5 = new MD5CryptoServiceProvider();

				// Six segments are built in a fixed order: BIOS/board, serial, MAC, processor,
				// disk and UUID. Each enabled segment takes bytes 3 and 11 of the MD5 of that
				// identifier, hashed as UTF-16.
				if(useBios)
				{
					byte[] hash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetBiosAndBoardIdentity()));
					// The "00" format pads to at least two decimal digits, so byte 7 gives "07"
					// and byte 200 gives "200"; segment lengths therefore vary.
					fingerprint = hash[3].ToString("00");
					fingerprint += hash[11].ToString("00") + "-";
				}
				else
				{
					// A disabled first segment is the constant "00", a single field.
					fingerprint = "00-";
				}

				if(useSerial)
				{
					byte[] hash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetCachedSerialNumber()));
					fingerprint += hash[3].ToString("00");
					fingerprint += hash[11].ToString("00") + "-";
				}
				else
				{
					// A disabled segment hashes the fingerprint built so far and takes other byte
					// positions, so the same flags on the same machine always give the same code.
					byte[] hash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(fingerprint));
					fingerprint += hash[6].ToString("00");
					fingerprint += hash[7].ToString("00") + "-";
				}
		
				if(useMac)
				{
					byte[] hash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetMacAddress()));
					fingerprint += hash[3].ToString("00");
					fingerprint += hash[11].ToString("00") + "-";
				}
				else
				{
					byte[] hash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(fingerprint));
					fingerprint += hash[15].ToString("00");
					fingerprint += hash[7].ToString("00") + "-";
				}

				if(useProcessor)
				{
					byte[] hash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetProcessorIdentity()));
					fingerprint += hash[3].ToString("00");
					fingerprint += hash[11].ToString("00") + "-";
				}
				else
				{
					byte[] hash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(fingerprint));
					fingerprint += hash[2].ToString("00");
					fingerprint += hash[14].ToString("00") + "-";
				}

				if(useDisk)
				{
					byte[] hash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetPhysicalDiskId()));
					fingerprint += hash[3].ToString("00");
					fingerprint += hash[11].ToString("00") + "-";
				}
				else
				{
					byte[] hash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(fingerprint));
					fingerprint += hash[1].ToString("00");
					fingerprint += hash[9].ToString("00") + "-";
				}
			
				if(useUuid)
				{
					byte[] hash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetSystemUuid()));
					fingerprint += hash[3].ToString("00");
					fingerprint += hash[11].ToString("00");
				}
				else
				{
					byte[] hash = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(fingerprint));
					fingerprint += hash[6].ToString("00");
					fingerprint += hash[8].ToString("00");
				}

				// The result has six dash-separated segments with no trailing dash, for example
				// "00-0712-…".
				return fingerprint;
			}
		}
		#endregion
	}
}
