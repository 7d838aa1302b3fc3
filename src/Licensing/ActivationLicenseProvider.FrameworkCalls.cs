/*
 * Wraps single framework and host calls in separately callable static helpers, so the licence code
 * reaches app domain, assembly, process, collection, stream, encoding and cryptography operations
 * through object-typed parameters. Each helper casts its object arguments to the expected type and
 * forwards to one member. A wrong runtime type therefore raises InvalidCastException at the cast,
 * and a null reference fails at the member call. The encryption helpers work as a sequence: set
 * the cipher mode, create an encryptor, write encoded bytes through a crypto stream, flush its
 * final block, then take the memory stream's bytes and Base64-encode them. LicenseConstants fills
 * its texts once before first use, and each new LicenseData record is dated today with product
 * code 1.
 */
using System;
using System.Management;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Web.Services;
using ProtectionState;
using RequestModels;
using CheckLevel;
using StringResources;
using System.Runtime.CompilerServices;

namespace Licensing
{
    internal partial class ActivationLicenseProvider : LicenseProvider
    {

        /// <summary>
        /// Passes the payload to the host's Submit, and the cast requires host to be a ControlHost
        /// at runtime. NoInlining, used on nearly every helper here, keeps each helper as its own
        /// call frame so the JIT does not fold it into the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SubmitRequest(object host, CheckLevel.RequestPayload request)
        {
            ((RequestModels.ControlHost)host).Submit(request);
        }
        /// <summary>
        /// Same cast-and-forward shape as SubmitRequest, calling Cancel on the host with the same
        /// payload type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CancelRequest(object host, CheckLevel.RequestPayload request)
        {
            ((RequestModels.ControlHost)host).Cancel(request);
        }
        /// <summary>
        /// Same shape again, calling Reply on the host with the payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReplyRequest(object host, CheckLevel.RequestPayload request)
        {
            ((RequestModels.ControlHost)host).Reply(request);
        }
        /// <summary>
        /// Indexer assignment adds the key when it is absent and replaces its value when it is
        /// present, so a repeated key never throws here, unlike AddSortedEntry. A null key throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSortedEntry(object list, object key, object value)
        {
            ((SortedList)list)[key] = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubstring(object text, int start, int length)
        {
            // Start is zero-based: for "ABCDEF", start 2 and length 3 give "CDE". Start plus
            // length past the end throws ArgumentOutOfRangeException.
            return ((String)text).Substring(start, length);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNotSameText(object left, object right)
        {
            // Casting to string selects the string operator, so the test compares ordinal values,
            // not references. Two nulls count as equal, and null versus "" counts as different.
            return (string)left != (string)right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseUsageMode GetLicenseUsageMode(object context)
        {
            // UsageMode tells whether the licence context is design time or runtime.
            return ((LicenseContext)context).UsageMode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppDomain()
        {
            return AppDomain.CurrentDomain;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoadedAssemblies(object domain)
        {
            // Returns a snapshot array of the assemblies loaded at the moment of the call, so
            // assemblies loaded later are not in it.
            return ((AppDomain)domain).GetAssemblies();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHashtableEnumerator(object table)
        {
            // The enumerator starts before the first entry, so MoveToNextEntry must return true
            // before GetEntryKey or GetEntryValue is read. Changing the table during enumeration
            // makes the next MoveNext throw InvalidOperationException.
            return ((Hashtable)table).GetEnumerator();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryKey(object enumerator)
        {
            return ((IDictionaryEnumerator)enumerator).Key;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryValue(object enumerator)
        {
            return ((IDictionaryEnumerator)enumerator).Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveToNextEntry(object enumerator)
        {
            // Returns false once the entries are exhausted, and after that the key and value can
            // no longer be read.
            return ((IEnumerator)enumerator).MoveNext();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillRandomBytes(object random, object buffer)
        {
            ((Random)random).NextBytes((byte[])buffer);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyArrayRange(object source, int sourceIndex, object destination, int destinationIndex, int length)
        {
            // Both arrays need compatible element types and enough room. For a 10-element source,
            // index 8 with length 3 throws ArgumentException because the range runs past the end.
            Array.Copy((Array)source, sourceIndex, (Array)destination, destinationIndex, length);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodeBase64Range(object bytes, int offset, int length)
        {
            // Every 3 bytes become 4 characters, with '=' padding for a partial group. Offset 1
            // and length 4 encode bytes 1 through 4 into 8 characters ending in "==".
            return System.Convert.ToBase64String((byte[])bytes, offset, length);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCallingAssembly()
        {
            // Reports the assembly of the method that called this helper, not the assembly of this
            // helper. That holds because NoInlining keeps this frame from being merged into its
            // caller.
            return Assembly.GetCallingAssembly();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToList(object list, object item)
        {
            // ArrayList.Add returns the zero-based index where the item was placed, which equals
            // the count before the add.
            return ((ArrayList)list).Add(item);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryAssembly()
        {
            // Gives the assembly of the process's startup executable. It can be null, for example
            // when managed code was started from unmanaged code.
            return Assembly.GetEntryAssembly();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutingAssembly()
        {
            // Gives the assembly that contains this helper, whoever calls it.
            return Assembly.GetExecutingAssembly();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object text, object oldValue, object newValue)
        {
            // Replaces every ordinal occurrence. A null or empty oldValue throws, and a null
            // newValue removes the occurrences. For "a-b-c" with "-" and "" the result is "abc".
            return ((String)text).Replace((string)oldValue, (string)newValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListItem(object list, int index)
        {
            // Index must be from 0 to count minus 1, otherwise ArgumentOutOfRangeException is
            // thrown.
            return ((ArrayList)list)[index];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceNames(object assembly)
        {
            // Names of the resources embedded in the assembly's manifest. An assembly without
            // resources yields an empty array.
            return ((Assembly)assembly).GetManifestResourceNames();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object text)
        {
            // Uses the current culture's casing rules, so the result can differ between machines
            // with different culture settings.
            return ((String)text).ToUpper();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadStreamBytes(object stream, object buffer, int offset, int count)
        {
            // Returns how many bytes were actually read, which can be fewer than count even before
            // the end. A result of 0 means the stream is exhausted, so callers that need a full
            // buffer must loop.
            return ((Stream)stream).Read((byte[])buffer, offset, count);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object list)
        {
            return ((ArrayList)list).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentSettings()
        {
            // Only forwards to GetEntryPath and returns its result unchanged.
            return GetEntryPath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaseDirectory(object domain)
        {
            // The directory the assembly resolver searches first for this domain.
            return ((AppDomain)domain).BaseDirectory;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            // Returns false rather than throwing for null, empty, malformed or inaccessible paths,
            // and also returns false for a path that names a file.
            return Directory.Exists((String)path);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListIndexOf(object list, object item)
        {
            // Matches with Equals and returns -1 when the item is absent.
            return ((ArrayList)list).IndexOf(item);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetupInformation(object domain)
        {
            return ((AppDomain)domain).SetupInformation;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrivateBinPath(object setup)
        {
            // Null when the domain was set up without a private bin path.
            return ((AppDomainSetup)setup).PrivateBinPath;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomainData(object domain, object name)
        {
            // Returns null when no data is stored under the name.
            return ((AppDomain)domain).GetData((string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFilesInDirectory(object path, object pattern)
        {
            // Returns full paths that match the wildcard pattern in the top directory only. A
            // missing directory throws DirectoryNotFoundException.
            return Directory.GetFiles((String)path, (String)pattern);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentProcess()
        {
            // Returns a new Process object for the running process on each call.
            return Process.GetCurrentProcess();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.IntPtr GetMainWindowHandle(object process)
        {
            // IntPtr.Zero when the process has no main window.
            return ((Process)process).MainWindowHandle;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisplayMessage(object message)
        {
            // Casts to string before handing the text to ShowMessage.
            ShowMessage((string)message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetCurrentTime()
        {
            // Local time including the time of day, unlike the midnight dates that LicenseData
            // builds from year, month and day.
            return DateTime.Now;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RequestCallback FetchCurrentState(object host)
        {
            // Returns the host's current state as a RequestCallback; this helper only does the
            // cast.
            return ((ControlHost)host).GetCurrentState();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RequestPayload FetchConfigEntry(object host)
        {
            return ((ControlHost)host).GetConfigEntry();
        }
        /// <summary>
        /// The host setters from here on share one shape: cast host to ControlHost and pass the
        /// value through unchanged. None checks ranges here, so any validation rests with
        /// ControlHost.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFlagOne(object host, bool value)
        {
            ((ControlHost)host).SetFlagOne(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFlagTwo(object host, bool value)
        {
            ((ControlHost)host).SetFlagTwo(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCountValue(object host, int value)
        {
            ((ControlHost)host).SetCount(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLimit(object host, int value)
        {
            ((ControlHost)host).SetLimit(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEnabledState(object host, bool value)
        {
            ((ControlHost)host).SetEnabled(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimestamp(object host, DateTime value)
        {
            ((ControlHost)host).SetTimestamp(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisibleFlag(object host, bool value)
        {
            ((ControlHost)host).SetVisible(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIndexValue(object host, int value)
        {
            ((ControlHost)host).SetIndex(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDelayMillis(object host, int value)
        {
            ((ControlHost)host).SetDelay(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoFlag(object host, bool value)
        {
            ((ControlHost)host).SetAuto(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaxSize(object host, int value)
        {
            ((ControlHost)host).SetMaxSize(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPriorityLevel(object host, int value)
        {
            ((ControlHost)host).SetPriority(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActiveFlag(object host, bool value)
        {
            ((ControlHost)host).SetActive(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRetryCount(object host, int value)
        {
            ((ControlHost)host).SetRetryCount(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLoggingEnabled(object host, bool value)
        {
            ((ControlHost)host).SetLogging(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBufferSize(object host, int value)
        {
            ((ControlHost)host).SetBufferSize(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusText(object host)
        {
            // Returns the host's status text typed as object, and callers cast it back.
            return ((ControlHost)host).GetStatusText();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearSortedList(object list)
        {
            ((SortedList)list).Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSortedEntry(object list, object key, object value)
        {
            ((SortedList)list).Add(key, value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRunningState(object host, bool value)
        {
            ((ControlHost)host).SetRunning(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetNameText(object host, object text)
        {
            ((ControlHost)host).SetName((string)text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTitleText(object host, object text)
        {
            ((ControlHost)host).SetTitle((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckedState(object host, bool value)
        {
            ((ControlHost)host).SetChecked(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReadOnlyFlag(object host, bool value)
        {
            ((ControlHost)host).SetReadOnly(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedFlag(object host, bool value)
        {
            ((ControlHost)host).SetSelected(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHiddenFlag(object host, bool value)
        {
            ((ControlHost)host).SetHidden(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowedFlag(object host, bool value)
        {
            ((ControlHost)host).SetAllowed(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSearchable(object host, bool value)
        {
            ((ControlHost)host).SetSearchable(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMarkedFlag(object host, bool value)
        {
            ((ControlHost)host).SetMarked(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeightValue(object host, int value)
        {
            ((ControlHost)host).SetHeight(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDirtyFlag(object host, bool value)
        {
            ((ControlHost)host).SetDirty(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessName(object process)
        {
            // The process name without the path or the .exe extension.
            return ((Process)process).ProcessName;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessesByName(object name)
        {
            // Returns an empty array, not null, when no process has the name. The name is matched
            // without its extension.
            return Process.GetProcessesByName((string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetAbsoluteValue(int value)
        {
            // Math.Abs throws OverflowException for int.MinValue, because 2147483648 does not fit
            // in an int. An input of -5 gives 5.
            return Math.Abs(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareDates(DateTime first, DateTime second)
        {
            // Negative when first is earlier, zero when the two are equal, and positive when first
            // is later. Only ticks are compared, so Kind is ignored.
            return DateTime.Compare(first, second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNotEarlierThan(DateTime first, DateTime second)
        {
            // True when first equals or follows second. With first at noon and second at midnight
            // of the same day, the result is true.
            return first >= second;
        }
        /// <summary>
        /// Returns a constant, so any branch on it always takes the true path.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }
        /// <summary>
        /// Returns a constant, so any branch on it always takes the false path.
        /// </summary>
        internal static bool AlwaysFalse()
        {
            return false;
        }
        /// <summary>
        /// Sets the chaining mode. Set it before CreateEncryptorFor, because the encryptor takes
        /// the algorithm's settings when it is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCipherMode2(object algorithm, System.Security.Cryptography.CipherMode mode)
        {
            ((SymmetricAlgorithm)algorithm).Mode = mode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateEncryptorFor(object algorithm, object key, object iv)
        {
            // Key and IV must have sizes the algorithm accepts, otherwise a CryptographicException
            // is thrown. The transform uses the arrays passed here, not the algorithm's Key and IV
            // properties.
            return ((SymmetricAlgorithm)algorithm).CreateEncryptor((byte[])key, (byte[])iv);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding2()
        {
            // UTF-16 little-endian, two bytes for each basic-plane character, so "AB" encodes to 4
            // bytes.
            return System.Text.Encoding.Unicode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEncodedBytes(object encoding, object text)
        {
            return ((System.Text.Encoding)encoding).GetBytes((string)text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStreamBytes(object stream, object buffer, int offset, int count)
        {
            ((Stream)stream).Write((byte[])buffer, offset, count);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushCryptoStream2(object stream)
        {
            ((CryptoStream)stream).FlushFinalBlock();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToByteArray(object stream)
        {
            // ToArray copies the written bytes and still works after the memory stream is closed,
            // so it can run after CloseStream.
            return ((MemoryStream)stream).ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream)
        {
            ((Stream)stream).Close();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodeBase64(object bytes)
        {
            // Encodes the whole array: 5 bytes give 8 characters, the last of which is '='.
            return System.Convert.ToBase64String((byte[])bytes);
        }
        /// <summary>
        /// Constant true, the same as AlwaysTrue.
        /// </summary>
        internal static bool IsAlwaysAvailable()
        {
            return true;
        }
        /// <summary>
        /// Constant false, the same as AlwaysFalse.
        /// </summary>
        internal static bool IsNeverAvailable()
        {
            return false;
        }

        /// <summary>
        /// Holds texts fetched from StringLookup by numeric id and cached in static fields.
        /// </summary>
        internal class LicenseConstants
        {
            /// <summary>
            /// Every field stays null only until the static constructor runs, and the runtime runs
            /// it before the first access to any field.
            /// </summary>
            internal static string LookupText01;
            internal static string LookupText02;
            internal static string LookupText03;
            internal static string LookupText04;
            internal static string LookupText05;
            internal static string LookupText06;
            internal static string LookupText07;
            internal static string LookupText08;
            internal static string LookupText09;
            internal static string LookupText10;
            internal static string LookupText11;
            internal static string LookupText12;
            internal static string LookupText13;
            internal static string LookupText14;
            internal static string LookupText15;
            internal static string LookupText16;
            internal static string LookupText17;
            internal static string LookupText18;
            internal static string LookupText19;
            internal static string LookupText20;
            internal static string LookupText21;
            internal static string LookupText22;
            internal static string LookupText23;
            internal static string LookupText24;
            internal static string LookupText25;

            internal static string LookupText26;
            internal static string LookupText27;
            internal static string LookupText28;
            internal static string LookupText29;
            internal static string LookupText30;
            internal static string LookupText31;
            internal static string LookupText32;

            internal static string LookupText33;

            internal static string LookupText34;

            /// <summary>
            /// Runs once per app domain. If any lookup throws, the type stays unusable and every
            /// later access throws TypeInitializationException.
            /// </summary>
            static LicenseConstants()
            {
                // Each field is paired with the id on its own line, so moving a line keeps the
                // pairing only if the whole line moves.
                LookupText01 = StringLookup.GetString(9132);
                LookupText02 = StringLookup.GetString(9182);
                LookupText03 = StringLookup.GetString(9198);
                LookupText04 = StringLookup.GetString(9236);
                LookupText05 = StringLookup.GetString(9268);
                LookupText06 = StringLookup.GetString(9306);
                LookupText07 = StringLookup.GetString(9348);
                LookupText08 = StringLookup.GetString(9390);
                LookupText09 = StringLookup.GetString(9428);
                LookupText10 = StringLookup.GetString(9466);
                LookupText11 = StringLookup.GetString(9512);
                LookupText12 = StringLookup.GetString(9546);
                LookupText13 = StringLookup.GetString(9608);
                LookupText14 = StringLookup.GetString(9640);
                LookupText15 = StringLookup.GetString(9666);
                LookupText16 = StringLookup.GetString(9696);
                LookupText17 = StringLookup.GetString(9720);
                LookupText18 = StringLookup.GetString(9758);
                LookupText19 = StringLookup.GetString(9790);
                LookupText20 = StringLookup.GetString(9832);
                LookupText21 = StringLookup.GetString(9868);
                LookupText22 = StringLookup.GetString(9906);
                LookupText23 = StringLookup.GetString(9940);
                LookupText24 = StringLookup.GetString(9976);
                LookupText25 = StringLookup.GetString(10004);
                LookupText26 = StringLookup.GetString(10010);
                LookupText27 = StringLookup.GetString(10016);
                LookupText28 = StringLookup.GetString(10022);
                LookupText29 = StringLookup.GetString(10028);
                LookupText30 = StringLookup.GetString(10034);
                LookupText31 = StringLookup.GetString(10040);
                LookupText32 = StringLookup.GetString(10046);
                LookupText33 = StringLookup.GetString(10052);
                LookupText34 = StringLookup.GetString(10060);
            }
        }
        internal partial class LicenseData
        {
            /// <summary>
            /// Holds the date part only, because the constructor sets it to today's local midnight.
            /// </summary>
            internal DateTime CreatedOn;
            internal DateTime UpdatedOn;
            internal int LicenseId;
            internal int EditionCode;
            internal int ProductCode;
            /// <summary>
            /// Unsigned 64-bit, so the value can never be negative.
            /// </summary>
            internal ulong ByteTotal;
            internal int Revision;
            internal string CustomerName;
            /// <summary>
            /// Private field that starts as an empty string.
            /// </summary>
            private string payloadBuffer;

            public LicenseData()
            {
                // Building from year, month and day drops the time of day and leaves Kind
                // unspecified. At 15:30 this gives 00:00 of the same day.
                CreatedOn = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
                UpdatedOn = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
                // The only numeric field given a non-zero start value, while LicenseId,
                // EditionCode, Revision and ByteTotal stay 0.
                ProductCode = 1;
                // Starts empty rather than null, so string operations on a new record do not fail.
                CustomerName = "";
                payloadBuffer = "";
            }
        }
    }
}
