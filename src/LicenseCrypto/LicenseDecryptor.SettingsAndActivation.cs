/*
 * Keeps the license data for the LicenseDecryptor provider and moves it in and out of byte form.
 * LicenseSettings takes a blob made of a length-prefixed signature followed by a UTF-16 payload.
 * ValidateSignature checks that signature against a public key read from an embedded string, and
 * Load maps the payload's pipe-separated name/value pairs onto fields by their position in a fixed
 * key table. KeyHasher goes the other way: Encrypt joins a fixed sequence of name/value pairs into
 * its Signature string, encrypts that text with Rijndael in CBC mode and returns it as Base64.
 * ActivationClient sends license bytes to the activation web service over SOAP, either blocking,
 * through Begin/End calls, or through an event raised on completion. LicenseMonitor keeps the
 * settings object and assembly that the periodic check works from.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using ProcessMemoryAccess;

namespace LicenseCrypto
{
    internal partial class LicenseDecryptor : LicenseProvider
    {
        internal partial class KeyedHasher
        {
            /// <summary>
            /// Convert.ToInt32 throws FormatException for text that is not a number and
            /// OverflowException outside the Int32 range. A null string gives 0.
            /// </summary>
            internal int ParseInt(string text)
            {
                return Convert.ToInt32(text);
            }

            /// <summary>
            /// Throws as ParseInt does, and throws OverflowException for a negative number, since
            /// ulong has no sign.
            /// </summary>
            internal ulong ParseULong(string text)
            {
                return Convert.ToUInt64(text);
            }

            /// <summary>
            /// Reads only the first eight characters, as a four-digit year, a two-digit month and a
            /// two-digit day, and ignores any characters after them. Text shorter than eight
            /// characters, or a month outside 1–12, throws ArgumentOutOfRangeException. The result
            /// is midnight with an unspecified DateTimeKind.
            /// </summary>
            internal DateTime ParseDate(string text)
            {
                string year = text.Substring(0, 4);
                string month = text.Substring(4, 2);
                string day = text.Substring(6, 2);
                return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
            }

            /// <summary>
            /// The order of the AppendField/AppendValue pairs below fixes the plaintext layout, so
            /// anything that reads it back must expect the same order. With the default 128-bit
            /// block, iv must be 16 bytes and key 16, 24 or 32 bytes, or CreateEncryptor throws.
            /// With the default PKCS7 padding, a 40-character Signature gives 80 UTF-16 bytes,
            /// which pad to 96 encrypted bytes and 128 Base64 characters.
            /// </summary>
            internal string Encrypt(byte[] key, byte[] iv)
            {
                // Clearing first means AppendField's first call sees an empty string and writes no
                // leading separator. It also keeps a second Encrypt call from appending to the
                // previous Base64 result.
                Signature = "";
                AppendField(ConfigKeys.KeyTrialDays);
                AppendValue(MajorVersion);
                AppendField(ConfigKeys.KeyMaxUsers);
                AppendValue(FtfNEnd4G);
                AppendField(ConfigKeys.KeyEditionCode);
                AppendValue(Edition);
                AppendField(ConfigKeys.KeyTypeCode);
                AppendValue(LicenseType);
                AppendField(ConfigKeys.KeyTicks);
                AppendValue(ExpiryTicks);
                AppendField(ConfigKeys.KeyIssueDate);
                AppendValue(ExpiryDate2);
                AppendField(ConfigKeys.KeyRenewDate);
                AppendValue(ExpiryDate);
                AppendField(ConfigKeys.KeyOwner);
                AppendValue(CustomerName);

                // UTF-16 little-endian, so each character becomes two bytes before encryption.
                byte[] plainBytes = Encoding.Unicode.GetBytes(Signature);
                RijndaelManaged rijndael = new RijndaelManaged();
                rijndael.Mode = CipherMode.CBC;
                ICryptoTransform encryptor = rijndael.CreateEncryptor(key, iv);
                MemoryStream buffer = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(buffer, encryptor, CryptoStreamMode.Write);
                cryptoStream.Write(plainBytes, 0, plainBytes.Length);
                // Writes the padded final block. ToArray must come after this call, or the last
                // block would be missing from the output.
                cryptoStream.FlushFinalBlock();
                byte[] encrypted = buffer.ToArray();
                buffer.Close();
                cryptoStream.Close();
                // From here on Signature holds the Base64 ciphertext, so the plain pair text is
                // gone once this method returns.
                Signature = Convert.ToBase64String(encrypted);
                return Signature;
            }

            /// <summary>
            /// Writes the field separator only when something is already in Signature, so pairs
            /// come out as name, value separator, value, field separator, next name, and so on.
            /// </summary>
            internal void AppendField(string name)
            {
                if (Signature.Length > 0)
                {
                    Signature += ProcessMemoryAccessor.ReadEmbeddedString(42060);
                }
                Signature += name;
            }

            /// <summary>
            /// Always writes the value separator first, then formats the value by its runtime type.
            /// A value of any other type, or null, reaches the throw and leaves a dangling
            /// separator at the end of Signature.
            /// </summary>
            internal void AppendValue(object value)
            {
                Signature += ProcessMemoryAccessor.ReadEmbeddedString(42066);
                if (value is int)
                {
                    Signature += ((int)value).ToString();
                    return;
                }
                if (value is DateTime)
                {
                    DateTime date = (DateTime)value;
                    // Year, month and day are each formatted with their own embedded format string
                    // and joined with no separator between them.
                    Signature = Signature
                        + date.Year.ToString(ProcessMemoryAccessor.ReadEmbeddedString(42072))
                        + date.Month.ToString(ProcessMemoryAccessor.ReadEmbeddedString(42080))
                        + date.Day.ToString(ProcessMemoryAccessor.ReadEmbeddedString(42088));
                    return;
                }
                if (value is ulong)
                {
                    Signature += ((ulong)value).ToString();
                    return;
                }
                if (value is string)
                {
                    Signature += value.ToString();
                    return;
                }
                // This exception propagates out of Encrypt, so no ciphertext is produced.
                throw new Exception(ProcessMemoryAccessor.ReadEmbeddedString(42096));
            }
        }

        /// <summary>
        /// The constructor sets the defaults and each Load overwrites only the fields named in the
        /// payload. Fields absent from the payload keep whatever value they held before.
        /// </summary>
        private class LicenseSettings
        {
            /// <summary>
            /// Position k in this array is case k of Load's switch. The 57 entries match cases
            /// 0–56, so inserting or reordering an id shifts every field after it.
            /// </summary>
            private static readonly int[] KeyNameIds =
            {
                44962, 45006, 45040, 45062, 45084, 45112, 45122, 45132, 45144, 45152,
                45176, 45202, 45212, 45234, 45262, 45282, 45312, 45336, 45380, 45412,
                45450, 45482, 45526, 45558, 45602, 45626, 45662, 45680, 45710, 45734,
                45770, 45792, 45826, 45842, 45890, 45944, 45970, 46004, 46052, 46078,
                46104, 46142, 46188, 46224, 46254, 46278, 46310, 46348, 46386, 46436,
                46494, 46542, 46584, 46620, 46664, 46708, 46734
            };

            /// <summary>
            /// Static and built once on the first Load that has at least one pair, then shared by
            /// every instance. It maps a key name to its position in KeyNameIds.
            /// </summary>
            private static Dictionary<string, int> keyIndices;

            internal string Output;
            internal ArrayList Entries;
            internal bool CheckHardware;
            internal bool CheckNetwork;
            internal bool CheckVersion;
            internal bool CheckBuild;
            internal bool CheckEdition;
            internal bool CheckMachine;
            internal bool CheckType;
            internal bool CheckCustomer;
            internal bool CheckCount;
            internal bool CheckAddress;
            internal bool CheckOwner;
            internal string LicenseText;
            internal bool AllowOffline;
            internal bool AllowTrial;
            internal bool AllowDemo;
            internal string ActivationUrl;
            internal string StartDateKey;
            internal int RetryCount;
            internal int ProductKey;
            internal bool VerifySignature;
            internal bool EnableLogging;
            internal int ExpiryDays;
            internal bool AutoRenew;
            internal DateTime NextCheck;
            internal bool StrictMode;
            internal int ConnectTimeout;
            internal bool UseProxy;
            internal int ReadTimeout;
            internal bool ClockCheck;
            internal int CacheMinutes;
            internal bool LogErrors;
            internal int Attempts;
            internal bool ReportFailures;
            internal bool ShowMessages;
            internal bool ShowWarnings;
            internal bool ShowExpiry;
            internal bool AllowCopy;
            internal bool AllowMove;
            internal bool AllowRemote;
            internal bool CheckTime;
            internal bool CheckClock;
            internal bool CheckDisk;
            internal bool CheckMac;
            internal bool CheckCpu;
            internal bool CheckBios;
            internal bool CheckGpu;
            internal string ProductName;
            internal string ProductVersion;
            internal string CompanyName;
            internal string SupportEmail;
            internal string SupportUrl;
            internal string HelpText;
            internal string Caption;
            internal string Footer;
            internal string Theme;
            internal string Language;
            internal Hashtable Extras;

            /// <summary>
            /// Fields not set here keep the language defaults. CheckVersion, CheckBuild,
            /// CheckEdition, AllowTrial, VerifySignature, StrictMode, CheckGpu and the other unset
            /// flags start false, and ProductKey starts at 0.
            /// </summary>
            public LicenseSettings()
            {
                Output = "";
                Entries = new ArrayList();
                CheckHardware = true;
                CheckNetwork = true;
                CheckMachine = true;
                CheckCount = true;
                LicenseText = "";
                AllowOffline = true;
                ActivationUrl = ProcessMemoryAccessor.ReadEmbeddedString(42132);
                StartDateKey = ConfigKeys.FtfNEnd4G;
                RetryCount = 5;
                ExpiryDays = 31;
                // Uses the local time at construction plus one day. If the payload sets this key,
                // Load case 23 replaces it with a midnight date.
                NextCheck = DateTime.Now.AddDays(1d);
                ConnectTimeout = 20;
                ReadTimeout = 10;
                CacheMinutes = 60;
                Attempts = 1;
                ShowMessages = true;
                ShowWarnings = true;
                ShowExpiry = true;
                AllowCopy = true;
                AllowMove = true;
                AllowRemote = true;
                CheckTime = true;
                CheckClock = true;
                CheckDisk = true;
                CheckMac = true;
                CheckCpu = true;
                CheckBios = true;
                ProductName = ProcessMemoryAccessor.ReadEmbeddedString(42150);
                ProductVersion = ProcessMemoryAccessor.ReadEmbeddedString(42462);
                CompanyName = ProcessMemoryAccessor.ReadEmbeddedString(42684);
                SupportEmail = ProcessMemoryAccessor.ReadEmbeddedString(43112);
                SupportUrl = ProcessMemoryAccessor.ReadEmbeddedString(43382);
                HelpText = ProcessMemoryAccessor.ReadEmbeddedString(43556);
                Caption = ProcessMemoryAccessor.ReadEmbeddedString(43890);
                Footer = ProcessMemoryAccessor.ReadEmbeddedString(43944);
                Theme = "";
                Language = ProcessMemoryAccessor.ReadEmbeddedString(44106);
                Extras = new Hashtable();
            }

            /// <summary>
            /// The blob starts with a little-endian Int32 N, followed by N signature bytes, and
            /// everything after that is the payload. For a 300-byte blob with N = 256, the payload
            /// is 300 - 4 - 256 = 40 bytes. Any exception, such as a short blob, a negative N or a
            /// failure loading the key, makes the result false.
            /// </summary>
            internal bool ValidateSignature(byte[] data)
            {
                try
                {
                    MemoryStream stream = new MemoryStream(data);
                    BinaryReader reader = new BinaryReader(stream);
                    stream.Position = 0L;
                    // If N is larger than the bytes that remain, ReadBytes returns what is there,
                    // and the payload length worked out from signature.Length comes to zero. A
                    // negative N throws and ends in the catch.
                    byte[] signature = reader.ReadBytes(reader.ReadInt32());
                    byte[] payload = reader.ReadBytes((int)(stream.Length - 4L - signature.Length));
                    reader.Close();
                    // Returns whatever VerifyRsaSignature reports for the payload and signature,
                    // checked against the key built from the embedded string.
                    return VerifyRsaSignature(LoadRsaPublicKey(ProcessMemoryAccessor.ReadEmbeddedString(44128)), payload, signature);
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Uses the same layout as ValidateSignature but never checks the signature itself. If
            /// a later step throws, the result is false, yet Entries and Extras have already been
            /// cleared and every field assigned before the failing pair stays changed.
            /// </summary>
            internal bool Load(byte[] data)
            {
                try
                {
                    MemoryStream stream = new MemoryStream(data);
                    BinaryReader reader = new BinaryReader(stream);
                    stream.Position = 0L;
                    byte[] signature = reader.ReadBytes(reader.ReadInt32());
                    byte[] payload = reader.ReadBytes((int)(stream.Length - 4L - signature.Length));
                    reader.Close();
                    // The payload is UTF-16 text of alternating names and values separated by '|'.
                    // For "A|x|B|y|C", the pairs are (A,x) and (B,y), and the unpaired trailing C
                    // is ignored.
                    string text = Encoding.Unicode.GetString(payload, 0, payload.Length);
                    Entries.Clear();
                    Extras.Clear();
                    string[] parts = text.Split(new char[] { '|' });
                    for (int i = 0; i < parts.Length / 2; i++)
                    {
                        string name = parts[i * 2];
                        // The table is filled inside the loop, but only on the first pair ever
                        // seen, because keyIndices is static.
                        if (keyIndices == null)
                        {
                            Dictionary<string, int> indices = new Dictionary<string, int>(KeyNameIds.Length);
                            for (int k = 0; k < KeyNameIds.Length; k++)
                            {
                                indices.Add(ProcessMemoryAccessor.ReadEmbeddedString(KeyNameIds[k]), k);
                            }
                            keyIndices = indices;
                        }
                        int index;
                        // Unknown names are skipped without error. If a name appears twice, its
                        // later value wins, because the field is simply assigned again.
                        if (!keyIndices.TryGetValue(name, out index))
                        {
                            continue;
                        }
                        string value = parts[i * 2 + 1];
                        switch (index)
                        {
                            case 0: CheckVersion = ParseBool(value); break;
                            case 1: CheckBuild = ParseBool(value); break;
                            case 2: CheckHardware = ParseBool(value); break;
                            case 3: CheckNetwork = ParseBool(value); break;
                            case 4: CheckEdition = ParseBool(value); break;
                            case 5: CheckMachine = ParseBool(value); break;
                            case 6: CheckType = ParseBool(value); break;
                            case 7: CheckCount = ParseBool(value); break;
                            case 8: CheckAddress = ParseBool(value); break;
                            case 9: CheckOwner = ParseBool(value); break;
                            case 10: LicenseText = DecodeText(value); break;
                            case 11: CheckCustomer = ParseBool(value); break;
                            case 12: AllowOffline = ParseBool(value); break;
                            case 13: AllowTrial = ParseBool(value); break;
                            case 14: AllowDemo = ParseBool(value); break;
                            case 15: ActivationUrl = DecodeText(value); break;
                            case 16: StartDateKey = DecodeText(value); break;
                            case 17: RetryCount = ParseInt(value); break;
                            case 18: ProductKey = ParseInt(value); break;
                            case 19: VerifySignature = ParseBool(value); break;
                            case 20: EnableLogging = ParseBool(value); break;
                            case 21: ExpiryDays = ParseInt(value); break;
                            case 22: AutoRenew = ParseBool(value); break;
                            case 23: NextCheck = ParseDate(value); break;
                            case 24: StrictMode = ParseBool(value); break;
                            case 25: ConnectTimeout = ParseInt(value); break;
                            case 26: UseProxy = ParseBool(value); break;
                            case 27: ReadTimeout = ParseInt(value); break;
                            case 28: ClockCheck = ParseBool(value); break;
                            case 29: CacheMinutes = ParseInt(value); break;
                            case 30: LogErrors = ParseBool(value); break;
                            case 31: Attempts = ParseInt(value); break;
                            case 32: ReportFailures = ParseBool(value); break;
                            case 33: ShowMessages = ParseBool(value); break;
                            case 34: ShowWarnings = ParseBool(value); break;
                            case 35: ShowExpiry = ParseBool(value); break;
                            case 36: AllowCopy = ParseBool(value); break;
                            case 37: AllowMove = ParseBool(value); break;
                            case 38: AllowRemote = ParseBool(value); break;
                            case 39: CheckTime = ParseBool(value); break;
                            case 40: CheckClock = ParseBool(value); break;
                            case 41: CheckMac = ParseBool(value); break;
                            case 42: CheckCpu = ParseBool(value); break;
                            case 43: CheckBios = ParseBool(value); break;
                            case 44: CheckGpu = ParseBool(value); break;
                            case 45: CheckDisk = ParseBool(value); break;
                            case 46: ProductName = DecodeText(value); break;
                            case 47: ProductVersion = DecodeText(value); break;
                            case 48: CompanyName = DecodeText(value); break;
                            case 49: SupportEmail = DecodeText(value); break;
                            case 50: SupportUrl = DecodeText(value); break;
                            case 51: HelpText = DecodeText(value); break;
                            case 52: Footer = DecodeText(value); break;
                            case 53: Caption = DecodeText(value); break;
                            case 54: Theme = DecodeText(value); break;
                            case 55: Language = DecodeText(value); break;
                            // This value is itself Base64 of UTF-16 pipe-separated pairs. A
                            // repeated key makes Hashtable.Add throw ArgumentException, and Load
                            // then returns false.
                            case 56:
                                string extrasText = DecodeText(value);
                                string[] pairs = extrasText.Split(new char[] { '|' });
                                for (int j = 0; j < pairs.Length / 2; j++)
                                {
                                    Extras.Add(pairs[j * 2], pairs[j * 2 + 1]);
                                }
                                break;
                        }
                    }
                }
                catch
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// An exact, case-sensitive ordinal match with the embedded string gives true. Any
            /// other text, including null, gives false.
            /// </summary>
            internal bool ParseBool(string text)
            {
                if (text == ProcessMemoryAccessor.ReadEmbeddedString(46764))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Parses as KeyHasher.ParseInt does. Bad input throws, and Load's catch turns that
            /// into false.
            /// </summary>
            internal int ParseInt(string text)
            {
                return Convert.ToInt32(text);
            }

            /// <summary>
            /// An empty value gives "" without decoding. Other text is decoded from Base64 into
            /// UTF-16 with leading and trailing whitespace trimmed, and invalid Base64 throws
            /// FormatException.
            /// </summary>
            internal string DecodeText(string text)
            {
                if (text.Length != 0)
                {
                    byte[] bytes = Convert.FromBase64String(text);
                    return Encoding.Unicode.GetString(bytes, 0, bytes.Length).Trim();
                }
                return "";
            }

            /// <summary>
            /// Reads the same eight-character year, month and day layout as KeyHasher.ParseDate and
            /// throws in the same cases.
            /// </summary>
            internal DateTime ParseDate(string text)
            {
                string year = text.Substring(0, 4);
                string month = text.Substring(4, 2);
                string day = text.Substring(6, 2);
                return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
            }
        }

        /// <summary>
        /// SOAP client for the activation service. Every call goes to the Url given to the
        /// constructor.
        /// </summary>
        [WebServiceBinding(Name = "ActivationServiceSoap", Namespace = "http://tempuri.org/"),
        GeneratedCodeAttribute("wsdl", "2.0.50727.42"),
        DebuggerStepThroughAttribute(),
        DesignerCategoryAttribute("code")]
        internal class ActivationClient : SoapHttpClientProtocol
        {

            /// <summary>
            /// Created on the first asynchronous call and reused by every later call.
            /// </summary>
            private System.Threading.SendOrPostCallback activateCompletedCallback;

            /// <summary>
            /// Backing delegate for ActivateCompleted. OnActivateCompleted reads it when a call
            /// finishes.
            /// </summary>
            private LicenseChangedHandler activateCompletedHandler;

            public ActivationClient(string url)
                : base()
            {
                base.Url = url;
            }

            public event LicenseChangedHandler ActivateCompleted
            {
                add { activateCompletedHandler += value; }
                remove { activateCompletedHandler -= value; }
            }
            #region Подключение к сайту WEB-сервиса
            /// <summary>
            /// Blocking call that sends the bytes as a base64Binary element in a wrapped
            /// document-literal request. It casts the first response element back to byte[].
            /// Service faults surface as SoapException and transport failures as WebException.
            /// </summary>
            [SoapDocumentMethodAttribute("http://tempuri.org/Activate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
            [return: XmlElement(DataType = "base64Binary")]
            public byte[] Activate([XmlElement(DataType = "base64Binary")] byte[] license)
            {
                object[] results = this.Invoke("Activate", new[] { license });
                return ((byte[])(results[0]));
            }
            /// <summary>
            /// Start of the IAsyncResult pattern. The returned IAsyncResult must be passed to
            /// EndActivate to get the bytes.
            /// </summary>
            public System.IAsyncResult BeginActivate(byte[] license, System.AsyncCallback callback, object asyncState)
            {
                return this.BeginInvoke("Activate", new[] { license }, callback, asyncState);
            }
            /// <summary>
            /// Blocks until the call finishes and rethrows any exception the call raised.
            /// </summary>
            public byte[] EndActivate(System.IAsyncResult asyncResult)
            {
                object[] results = this.EndInvoke(asyncResult);
                return ((byte[])(results[0]));
            }

            /// <summary>
            /// Starts the call with null user state, so CancelActivate has no state object that
            /// identifies this particular call.
            /// </summary>
            public void ActivateAsync(byte[] license)
            {
                ActivateAsyncWithState(license, null);
            }
            /// <summary>
            /// InvokeAsync captures the caller's SynchronizationContext, so OnActivateCompleted
            /// runs on the thread that started the call. In Windows Forms that is the UI thread
            /// when the call starts there.
            /// </summary>
            public void ActivateAsyncWithState(byte[] license, object userState)
            {
                if ((this.activateCompletedCallback == null))
                {
                    this.activateCompletedCallback = new SendOrPostCallback(this.OnActivateCompleted);
                }

                this.InvokeAsync("Activate", new object[] {
                            license}, this.activateCompletedCallback, userState);
            }
            /// <summary>
            /// The base class passes an InvokeCompletedEventArgs here. With no subscriber the
            /// response bytes and any error are dropped silently.
            /// </summary>
            private void OnActivateCompleted(object arg)
            {
                if ((this.activateCompletedHandler != null))
                {
                    InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                    this.activateCompletedHandler(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
            /// <summary>
            /// Cancels the pending call started with this same userState. Its completion is still
            /// raised, with Cancelled set to true.
            /// </summary>
            public void CancelActivate(object userState)
            {
                this.CancelAsync(userState);
            }
            #endregion
        }

        [DesignerCategoryAttribute("code"),
        GeneratedCodeAttribute("wsdl", "2.0.50727.42"),
        DebuggerStepThroughAttribute()]
        internal class ActivateCompletedEventArgs : AsyncCompletedEventArgs
        {
            private object[] results;

            internal ActivateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
                : base(exception, cancelled, userState)
            {
                this.results = results;
            }

            /// <summary>
            /// RaiseExceptionIfNecessary throws TargetInvocationException when Error is set and
            /// InvalidOperationException when Cancelled is true. Handlers should check Error and
            /// Cancelled before reading Result.
            /// </summary>
            public byte[] Result
            {
                get
                {
                    this.RaiseExceptionIfNecessary();
                    return ((byte[])(this.results[0]));
                }
            }
        }

        private partial class LicenseMonitor
        {
            /// <summary>
            /// System.Threading.Timer. The constructor does not create or start it.
            /// </summary>
            internal Timer CheckTimer;
            private LicenseSettings settings;
            private Assembly assembly;

            /// <summary>
            /// Stores references without copying, so settings changed later by Load on the same
            /// LicenseSettings object are seen here.
            /// </summary>
            public LicenseMonitor(LicenseSettings settings, Assembly assembly)
            {
                this.assembly = assembly;
                this.settings = settings;
            }
        }
    }
}
