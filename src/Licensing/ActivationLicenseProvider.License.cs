/*
 * The provider's licence decision and the pieces the other parts call but none declares: the
 * shared locks and caches, the activation completion delegate, the RSA key parts, the machine
 * key, and the message and Windows-version helpers the checkers call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Licensing
{
	internal partial class ActivationLicenseProvider
	{
		static ActivationLicenseProvider()
		{
			LicenseLock = new object();
			FingerprintLock = new object();
			CachedLicenses = new SortedList();
			PendingRequests = new SortedList();
			DataPath = "";
		}

		/// <summary>Hours between two runs of the day and usage checkers.</summary>
		private const int CheckPeriodMs = 3600000;

		/// <summary>The trial state of this machine and user, as last read or counted.</summary>
		internal static LicenseData State;

		/// <summary>The data of a licence file that verified, or null.</summary>
		internal static LicenseData Licensee;

		/// <summary>Whether a licence file is present that does not verify.</summary>
		internal static bool LicenseFileInvalid;

		internal static int TrialLengthDays;

		internal static int WarningDays;

		private static DayLimitChecker dayChecker;

		/// <summary>
		/// The licence file of this machine: beside the stored state, named by the fingerprint.
		/// </summary>
		internal static string LicenseFileName
		{
			get { return Path.Combine(DataPath, Fingerprint + ".license"); }
		}

		/// <summary>Whether the trial has gone past its length, the rule DayLimitChecker ends it by.</summary>
		internal static bool TrialOver
		{
			get { return State.ProductCode > TrialLengthDays; }
		}

		/// <summary>
		/// Grants the licence: a licence file that verifies registers the program; without one, an
		/// evaluation licence runs while the trial lasts, with the day and usage checkers armed to
		/// end it. Once the trial is over the licence is refused.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			lock (LicenseLock)
			{
				if (GetLicenseUsageMode(context) == LicenseUsageMode.Designtime)
				{
					return new ProviderLicense(this, type.FullName);
				}
				License cached = (License)CachedLicenses[type.FullName];
				if (cached != null)
				{
					return cached;
				}
				LicenseSettings settings = LoadState(type.Assembly);
				License license = null;
				if (Licensee != null)
				{
					license = new ProviderLicense(this, Licensee.CustomerName);
					CachedLicenses[type.FullName] = license;
				}
				else if (!TrialOver)
				{
					license = new ProviderLicense(this, "");
					ArmCheckers(settings, type);
				}
				else
				{
					TrialNotifier notifier = new TrialNotifier(settings, type.Assembly);
					notifier.checkTimer = new Timer(new TimerCallback(notifier.CheckAndNotify), null, Timeout.Infinite, Timeout.Infinite);
					notifier.checkTimer.Change(0, Timeout.Infinite);
					if (allowExceptions)
					{
						throw new LicenseException(type);
					}
					return null;
				}
				return license;
			}
		}

		/// <summary>
		/// Reads the settings blob, the stored trial state and the licence file, and counts the
		/// days gone by since the last use into the state.
		/// </summary>
		internal static void Refresh()
		{
			lock (LicenseLock)
			{
				LoadState(typeof(ActivationLicenseProvider).Assembly);
			}
		}

		private static LicenseSettings LoadState(System.Reflection.Assembly assembly)
		{
			LicenseSettings settings = new LicenseSettings();
			string blobName = StringResources.StringLookup.GetString(8000);
			Stream blob = blobName.Length == 0 ? null : assembly.GetManifestResourceStream(blobName);
			if (blob != null)
			{
				byte[] data = new BinaryReader(blob).ReadBytes((int)blob.Length);
				if (!settings.VerifySignature(data) || !settings.TryLoadSettings(data))
				{
					settings = new LicenseSettings();
				}
			}
			TrialLengthDays = settings.TrialLengthDays;
			WarningDays = settings.WarningDays;
			if (DataPath.Length == 0)
			{
				DataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			}
			lock (FingerprintLock)
			{
				BuildFingerprint();
			}
			KeyBlob = SHA256.Create().ComputeHash(Encoding.Unicode.GetBytes(CachedHardwareId));
			PayloadBytes = MD5.Create().ComputeHash(Encoding.Unicode.GetBytes(Fingerprint));

			State = ReadState();
			int days = Math.Abs(DateTime.Now.Subtract(State.LastUsageDate).Days);
			if (days > 0)
			{
				State.ProductCode += days;
				State.LastUsageDate = DateTime.Today;
			}
			WriteState(State);

			Licensee = null;
			LicenseFileInvalid = false;
			if (File.Exists(LicenseFileName))
			{
				byte[] file = File.ReadAllBytes(LicenseFileName);
				LicenseData licensee = new LicenseData();
				if (new LicenseSettings().VerifySignature(file) && TryReadSigned(file, licensee))
				{
					Licensee = licensee;
				}
				else
				{
					LicenseFileInvalid = true;
				}
			}
			return settings;
		}

		/// <summary>The signed part of a licence file, after the length and the signature, holds the encrypted data.</summary>
		private static bool TryReadSigned(byte[] file, LicenseData licensee)
		{
			try
			{
				int count = BitConverter.ToInt32(file, 0);
				string encoded = Encoding.Unicode.GetString(file, 4 + count, file.Length - 4 - count);
				return licensee.TryLoadEncrypted(encoded, KeyBlob, PayloadBytes);
			}
			catch
			{
				return false;
			}
		}

		private static string StateFileName
		{
			get { return Path.Combine(DataPath, Fingerprint); }
		}

		/// <summary>
		/// The trial state is kept encrypted with the machine's key: first day, days used, launches
		/// and the day of the last use. A state that is missing starts a new trial; one that cannot be
		/// read counts as an ended trial.
		/// </summary>
		private static LicenseData ReadState()
		{
			LicenseData state = new LicenseData();
			state.LastUsageDate = DateTime.Today;
			if (!File.Exists(StateFileName))
			{
				return state;
			}
			try
			{
				RijndaelManaged rijndael = new RijndaelManaged();
				byte[] cipher = Convert.FromBase64String(File.ReadAllText(StateFileName));
				byte[] plain = rijndael.CreateDecryptor(KeyBlob, PayloadBytes).TransformFinalBlock(cipher, 0, cipher.Length);
				string[] fields = Encoding.Unicode.GetString(plain).Split('|');
				state.CreatedOn = new DateTime(long.Parse(fields[0]));
				state.ProductCode = int.Parse(fields[1]);
				state.EditionCode = int.Parse(fields[2]);
				state.LastUsageDate = new DateTime(long.Parse(fields[3]));
			}
			catch
			{
				state.ProductCode = int.MaxValue;
			}
			return state;
		}

		internal static void WriteState(LicenseData state)
		{
			string text = state.CreatedOn.Ticks + "|" + state.ProductCode + "|" + state.EditionCode + "|" + state.LastUsageDate.Ticks;
			byte[] plain = Encoding.Unicode.GetBytes(text);
			RijndaelManaged rijndael = new RijndaelManaged();
			byte[] cipher = rijndael.CreateEncryptor(KeyBlob, PayloadBytes).TransformFinalBlock(plain, 0, plain.Length);
			Directory.CreateDirectory(DataPath);
			File.WriteAllText(StateFileName, Convert.ToBase64String(cipher));
		}

		/// <summary>
		/// Starts the day and usage checkers once per process; each ends the trial when its limit is
		/// reached on one of its runs.
		/// </summary>
		private static void ArmCheckers(LicenseSettings settings, Type type)
		{
			if (dayChecker != null)
			{
				return;
			}
			dayChecker = new DayLimitChecker(settings, State, type, KeyBlob, PayloadBytes);
			UsageLimitChecker usageChecker = new UsageLimitChecker(settings, State, type, KeyBlob, PayloadBytes);
			dayChecker.usageChecker = usageChecker;
			usageChecker.dayChecker = dayChecker;
			dayChecker.targetDays = 1;
			usageChecker.targetCount = 1;
			dayChecker.timer = new Timer(new TimerCallback(dayChecker.CheckDays), null, CheckPeriodMs, CheckPeriodMs);
			usageChecker.timer = new Timer(new TimerCallback(usageChecker.CheckUsage), null, CheckPeriodMs, CheckPeriodMs);
		}

		internal delegate void ActivateCompletedHandler(object sender, ActivateCompletedEventArgs e);

		/// <summary>
		/// Windows 9x and XP (NT 5.1) keep their state in the machine hive.
		/// </summary>
		internal static bool IsLegacyWindows()
		{
			return LicenseCrypto.LicenseDecryptor.IsLegacyWindows();
		}

		internal static void ShowMessage(string message)
		{
			LicenseCrypto.LicenseDecryptor.ShowMessage(message);
		}

		private static string StringUpper(string text)
		{
			return text.ToUpperInvariant();
		}

		private static object GetEntryPath()
		{
			System.Reflection.Assembly entry = System.Reflection.Assembly.GetEntryAssembly();
			return entry == null ? "" : entry.Location;
		}

		/// <summary>
		/// The machine code of six segments, one for each identifier the flags select; the same
		/// code as LicenseDecryptor.ComputeFingerprint, which reads the identifiers below.
		/// </summary>
		internal static string ComputeMachineKey(bool useSerial, bool useMac, bool useProcessor, bool useDisk, bool useBios, bool useUuid)
		{
			return LicenseCrypto.LicenseDecryptor.ComputeFingerprint(useSerial, useMac, useProcessor, useDisk, useBios, useUuid);
		}

		/// <summary>
		/// One machine identifier, by ComputeFingerprint's order: BIOS, serial, MAC, processor,
		/// disk, UUID. A reader that throws gives an empty identifier.
		/// </summary>
		internal static string ReadIdentity(int source)
		{
			Func<string>[] sources = { GetBiosInfo, GetDiskSerial, GetUuid, GetProcessorId, GetDiskId, GetSmbiosUuid };
			try
			{
				return sources[source]() ?? "";
			}
			catch
			{
				return "";
			}
		}

		internal partial class LicenseData
		{
			/// <summary>The day the trial was last counted.</summary>
			internal DateTime LastUsageDate;
		}

		private partial class LicenseSettings
		{
			/// <summary>The notice shown when the trial is over.</summary>
			internal string ExpirationMessage
			{
				get { return ReminderText; }
			}
		}

		/// <summary>
		/// One number of an RSA key, held as an unsigned big-endian value.
		/// </summary>
		internal class RsaKeyPart
		{
			internal readonly BigInteger Value;

			internal readonly byte[] Bytes;

			internal RsaKeyPart(byte[] bigEndian)
			{
				Bytes = (byte[])bigEndian.Clone();
				byte[] littleEndian = new byte[bigEndian.Length + 1];
				for (int i = 0; i < bigEndian.Length; i++)
				{
					littleEndian[i] = bigEndian[bigEndian.Length - 1 - i];
				}
				Value = new BigInteger(littleEndian);
			}
		}

		internal partial class RsaKeyProvider
		{
			public override string SignatureAlgorithm
			{
				get { return "http://www.w3.org/2000/09/xmldsig#rsa-sha1"; }
			}

			public override string KeyExchangeAlgorithm
			{
				get { return "RSA-PKCS1-KeyEx"; }
			}

			public override void ImportParameters(RSAParameters parameters)
			{
				Modulus = new RsaKeyPart(parameters.Modulus);
				PublicExponent = new RsaKeyPart(parameters.Exponent);
				keySize = parameters.Modulus.Length;
				if (parameters.D != null)
				{
					PrivateExponent = new RsaKeyPart(parameters.D);
					PrimeP = new RsaKeyPart(parameters.P);
					PrimeQ = new RsaKeyPart(parameters.Q);
					ExponentP = new RsaKeyPart(parameters.DP);
					ExponentQ = new RsaKeyPart(parameters.DQ);
					Coefficient = new RsaKeyPart(parameters.InverseQ);
				}
			}

			public override RSAParameters ExportParameters(bool includePrivateParameters)
			{
				if (Modulus == null)
				{
					throw new CryptographicException("No key");
				}
				RSAParameters parameters = new RSAParameters();
				parameters.Modulus = Modulus.Bytes;
				parameters.Exponent = PublicExponent.Bytes;
				if (includePrivateParameters)
				{
					if (PrivateExponent == null)
					{
						throw new CryptographicException("No private key");
					}
					parameters.D = PrivateExponent.Bytes;
					parameters.P = PrimeP.Bytes;
					parameters.Q = PrimeQ.Bytes;
					parameters.DP = ExponentP.Bytes;
					parameters.DQ = ExponentQ.Bytes;
					parameters.InverseQ = Coefficient.Bytes;
				}
				return parameters;
			}

			/// <summary>
			/// PKCS #1 v1.5 check of a signature over the hash of the data: the signature raised to
			/// the public exponent must give 00 01 FF..FF 00, then the digest info ending in the hash.
			/// </summary>
			public bool VerifyData(byte[] data, HashAlgorithm hash, byte[] signature)
			{
				byte[] digest = hash.ComputeHash(data);
				byte[] em = new RsaKeyPart(signature).Value.Equals(BigInteger.Zero) ? new byte[0] :
					BigInteger.ModPow(new RsaKeyPart(signature).Value, PublicExponent.Value, Modulus.Value).ToByteArray();
				Array.Reverse(em);
				byte[] block = new byte[keySize];
				int start = 0;
				while (start < em.Length && em[start] == 0)
				{
					start++;
				}
				if (em.Length - start > keySize)
				{
					return false;
				}
				Array.Copy(em, start, block, keySize - (em.Length - start), em.Length - start);
				if (block.Length < digest.Length + 11 || block[0] != 0 || block[1] != 1)
				{
					return false;
				}
				int i = 2;
				while (i < block.Length && block[i] == 0xFF)
				{
					i++;
				}
				if (i < 10 || i >= block.Length || block[i] != 0)
				{
					return false;
				}
				for (int j = 0; j < digest.Length; j++)
				{
					if (block[block.Length - digest.Length + j] != digest[j])
					{
						return false;
					}
				}
				return true;
			}
		}
	}
}

namespace Licensing
{
	internal partial class ActivationLicenseProvider
	{
		/// <summary>The value of the first length 32-bit digits, lowest first.</summary>
		internal static BigInteger ToBigInteger(uint[] digits, uint length)
		{
			byte[] bytes = new byte[length * 4 + 1];
			for (int i = 0; i < length; i++)
			{
				BitConverter.GetBytes(digits[i]).CopyTo(bytes, i * 4);
			}
			return new BigInteger(bytes);
		}

		/// <summary>The 32-bit digits of a value that is not negative, lowest first; at least one.</summary>
		internal static uint[] ToDigits(BigInteger value)
		{
			byte[] bytes = value.ToByteArray();
			uint[] digits = new uint[Math.Max(1, (bytes.Length + 3) / 4)];
			for (int i = 0; i < bytes.Length; i++)
			{
				digits[i / 4] |= (uint)bytes[i] << (8 * (i % 4));
			}
			return digits;
		}
	}
}
