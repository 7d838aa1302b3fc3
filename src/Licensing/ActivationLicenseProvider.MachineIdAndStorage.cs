/*
 * Builds the machine identifiers that licence checks compare against, and moves licence data
 * between files, the registry and cipher streams. BuildFingerprint and BuildHardwareId each turn a
 * source string into a code of fixed shape. They upper-case it, take the first 16 bytes of its
 * UTF-16 form, format each byte and splice in separators. BuildHardwareId takes its source from
 * the first of the motherboard, disk and processor readers that does not throw. Each reader
 * queries WMI once and keeps its answer in static fields behind a load-once flag, so later calls
 * get the cached text even when the first query failed. File, registry, encoding and cipher work
 * goes through small object-typed wrappers, and failed file reads and writes become an empty
 * string or 0.
 */
namespace Licensing
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Management;
    using System.Runtime.InteropServices;
    using System.IO;

    partial class ActivationLicenseProvider : System.ComponentModel.LicenseProvider
    {
        /// <summary>
        /// Does no setup. The cached identifiers used below are static, so every instance shares
        /// them.
        /// </summary>
        public ActivationLicenseProvider()
        {
        }

        /// <summary>
        /// Each wrapper from here on takes its arguments as object and casts them to the concrete
        /// type before one call. An argument of the wrong runtime type throws InvalidCastException
        /// at the cast, before the wrapped member runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAssemblyFullName(object @as) => ((System.Reflection.Assembly) @as).FullName;

        /// <summary>
        /// The non-generic SortedList indexer returns null for a key that is not present rather
        /// than throwing, so callers must treat null as "not found".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSortedListItem(object @as, object by) => ((System.Collections.SortedList) @as)[by];

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle @as)
        {
            return System.Type.GetTypeFromHandle(@as);
        }

        /// <summary>
        /// Returns the AssemblyName array boxed as object; callers cast it back before indexing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReferencedAssemblies2(object @as) => ((System.Reflection.Assembly) @as).GetReferencedAssemblies();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAssemblyName(object @as) => ((System.Reflection.Assembly) @as).GetName();

        /// <summary>
        /// AssemblyName.FullName carries the version, culture and public key token along with the
        /// simple name, so two names match only when all of these agree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAssemblyNameText(object @as) => ((System.Reflection.AssemblyName) @as).FullName;

        /// <summary>
        /// String equality on == is ordinal and case-sensitive. Two nulls compare equal, and null
        /// never equals an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object @as, object by)
        {
            return (((string) @as) == ((string) by));
        }

        /// <summary>
        /// GetManifestResourceStream matches the resource name case-sensitively and returns null
        /// when no resource has that name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetManifestResourceStream2(object @as, object by) => ((System.Reflection.Assembly) @as).GetManifestResourceStream((string) by);

        /// <summary>
        /// The returned stream is the one the reader uses, so moving its Position also moves where
        /// the next read starts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBinaryReaderStream(object @as) => ((System.IO.BinaryReader) @as).BaseStream;

        /// <summary>
        /// On a seekable stream the position may be set past the end. A stream that cannot seek
        /// throws NotSupportedException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object @as, long by) => ((System.IO.Stream) @as).Position = by;

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object @as) => ((System.IO.Stream) @as).Length;

        /// <summary>
        /// At the end of the stream ReadBytes returns a shorter array instead of throwing, so
        /// callers that need an exact count must check the length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadBinaryBytes(object @as, int by) => ((System.IO.BinaryReader) @as).ReadBytes(by);

        /// <summary>
        /// Rebuilds the fingerprint on every call and also overwrites the static Fingerprint and
        /// CachedHardwareId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FingerprintValue()
        {
            return BuildFingerprint();
        }

        /// <summary>
        /// String concatenation treats a null operand as empty, so ConcatStrings(null, "x") yields
        /// "x".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object @as, object by)
        {
            return ((string)(@as) + (string)(by));
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool CheckEnvironment()
        {
            return IsLegacyWindows();
        }

        /// <summary>
        /// OpenSubKey returns null when the subkey does not exist. The bool asks for write access;
        /// without it, SetValue on the result throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object OpenRegistrySubKey(object @as, object by, bool @do) => ((Microsoft.Win32.RegistryKey) @as).OpenSubKey((string) by, @do);

        /// <summary>
        /// Returns null when the named value is absent, which callers have to tell apart from an
        /// empty string value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRegistryValue(object @as, object by) => ((Microsoft.Win32.RegistryKey) @as).GetValue((string) by);

        /// <summary>
        /// Forwards the string and both byte arrays to LicenseData.TryLoadEncrypted in the same
        /// order and returns its bool unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool VerifySignature(object @as, object by, object @do, object ei) => ((LicenseData) @as).TryLoadEncrypted((string) by, (byte[]) @do, (byte[]) ei);

        /// <summary>
        /// Hands the argument to StringResources.StringLookup.Resolve and returns whatever that
        /// gives back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object PassThrough(object @as)
        {
            return StringResources.StringLookup.Resolve(@as);
        }

        /// <summary>
        /// A null argument throws NullReferenceException here instead of reporting 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object @as) => ((string) @as).Length;

        /// <summary>
        /// File.Exists returns false, rather than throwing, for null, malformed or inaccessible
        /// paths as well as missing ones.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool FileExists(object @as)
        {
            return System.IO.File.Exists((string)(@as));
        }

        /// <summary>
        /// Drops the last path component, so a path of "C:\a\b.lic" yields "C:\a". A root path
        /// yields null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDirectoryName(object @as)
        {
            return System.IO.Path.GetDirectoryName((string)(@as));
        }

        /// <summary>
        /// Never throws: every read failure comes back as an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TryReadFileTextObject(object @as, object by)
        {
            return TryReadFileText((string)(@as),(string)(by));
        }

        /// <summary>
        /// Returns an empty string when the special folder does not exist on this machine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSpecialFolderPath(System.Environment.SpecialFolder @as)
        {
            return System.Environment.GetFolderPath(@as);
        }

        /// <summary>
        /// Joins left to right. With "dir", "\\" and "f.lic" the result is "dir\\f.lic". Null parts
        /// count as empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object @as, object by, object @do)
        {
            return ((string)(((string)(@as) + (string)(by))) + (string)(@do));
        }

        /// <summary>
        /// UTF-16 little-endian, two bytes per character for text in the basic plane.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding()
        {
            return System.Text.Encoding.Unicode;
        }

        /// <summary>
        /// Unlike TryReadFileTextObject, this passes any I/O exception on to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ReadFileBytes(object @as)
        {
            return ReadAllBytes((string)(@as));
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DecodeBytes(object @as, object by) => ((System.Text.Encoding) @as).GetString((byte[]) by);

        /// <summary>
        /// Milliseconds since system start held in an int. It wraps to negative after about 24.9
        /// days, so differences are safer than direct comparisons.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetTickCount()
        {
            return System.Environment.TickCount;
        }

        /// <summary>
        /// CreateSubKey opens the subkey for writing if it already exists and creates it otherwise.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateRegistrySubKey(object @as, object by) => ((Microsoft.Win32.RegistryKey) @as).CreateSubKey((string) by);

        /// <summary>
        /// Forwards both byte arrays to LicenseData.SerializeEncrypted and returns its result as
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EncryptBytes(object @as, object by, object @do) => ((LicenseData) @as).SerializeEncrypted((byte[]) by, (byte[]) @do);

        /// <summary>
        /// SetValue picks the registry value kind from the runtime type. A string is stored as a
        /// string value, an int as a DWORD and a byte array as binary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRegistryValue(object @as, object by, object @do) => ((Microsoft.Win32.RegistryKey) @as).SetValue((string) by, @do);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseRegistryKey(object @as) => ((Microsoft.Win32.RegistryKey) @as).Close();

        /// <summary>
        /// Returns 0 both for a failed write and for writing empty content.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint WriteAsciiFileResult(object @as, object by, object @do)
        {
            return WriteAsciiFile((string)(@as),(string)(by),(string)(@do));
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBytesFromString(object @as, object by) => ((System.Text.Encoding) @as).GetBytes((string) by);

        /// <summary>
        /// Writes the bytes from the given offset and count; offset plus count must not exceed the
        /// array length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteStreamBytes2(object @as, object by, int @do, int ei) => ((System.IO.Stream) @as).Write((byte[]) by, @do, ei);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseStream2(object @as) => ((System.IO.Stream) @as).Close();

        /// <summary>
        /// The mode must be set before CreateEncryptor or CreateDecryptor, because each transform
        /// keeps the settings it was created with.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCipherMode(object @as, System.Security.Cryptography.CipherMode by) => ((System.Security.Cryptography.SymmetricAlgorithm) @as).Mode = by;

        /// <summary>
        /// The key and IV lengths must suit the algorithm, or the call throws
        /// CryptographicException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateEncryptor2(object @as, object by, object @do) => ((System.Security.Cryptography.SymmetricAlgorithm) @as).CreateEncryptor((byte[]) by, (byte[]) @do);

        /// <summary>
        /// ASCII encoding turns every character above 127 into '?', so text that passes through it
        /// can lose information.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAsciiEncoding()
        {
            return System.Text.Encoding.ASCII;
        }

        /// <summary>
        /// Forwards the six flags to ComputeMachineKey in the order received; swapping arguments
        /// changes the key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object BuildSecurityFlags(bool @as, bool by, bool @do, bool ei, bool ej, bool ek)
        {
            return ComputeMachineKey(@as,by,@do,ei,ej,ek);
        }

        /// <summary>
        /// FlushFinalBlock writes the last, padded block. It must run before the underlying
        /// MemoryStream is read, or that block is missing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FlushCryptoStream(object @as) => ((System.Security.Cryptography.CryptoStream) @as).FlushFinalBlock();

        /// <summary>
        /// ToArray copies the whole stream content whatever the current Position is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMemoryStreamBytes(object @as) => ((System.IO.MemoryStream) @as).ToArray();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToBase64String(object @as)
        {
            return System.Convert.ToBase64String((byte[]) @as);
        }

        /// <summary>
        /// Input that is not valid Base64 throws FormatException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FromBase64String(object @as)
        {
            return System.Convert.FromBase64String((string)@as);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateDecryptor2(object @as, object by, object @do) => ((System.Security.Cryptography.SymmetricAlgorithm) @as).CreateDecryptor((byte[]) by, (byte[]) @do);

        /// <summary>
        /// Decodes only the count bytes starting at the given index of the array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DecodeBytesRange(object @as, object by, int @do, int ei) => ((System.Text.Encoding) @as).GetString((byte[]) by, @do, ei);

        /// <summary>
        /// IndexOf(string) compares culture-sensitively and returns -1 when the value is absent, or
        /// 0 for an empty search string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int IndexOfString(object @as, object by) => ((string) @as).IndexOf((string) by);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseBinaryReader(object @as) => ((System.IO.BinaryReader) @as).Close();

        /// <summary>
        /// Forwards the byte array to LicenseSettings.VerifySignature and returns its bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool VerifyHashValue(object @as, object by) => ((LicenseSettings) @as).VerifySignature((byte[]) by);

        /// <summary>
        /// Forwards the byte array to LicenseSettings.TryLoadSettings and returns its bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool VerifyHashSignature(object @as, object by) => ((LicenseSettings) @as).TryLoadSettings((byte[]) by);

        /// <summary>
        /// Reads four bytes as a little-endian int and throws EndOfStreamException if fewer remain.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadInt322(object @as) => ((System.IO.BinaryReader) @as).ReadInt32();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSystemInfo()
        {
            return ProtectionHost.SystemInfoProvider.GetInfo();
        }

        /// <summary>
        /// Passes the callback unchanged to ControlHost.Submit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SubmitRequest(object @as, ProtectionState.RequestCallback by) => ((RequestModels.ControlHost) @as).Submit(by);

        private uint formatVersion = 1u;

        /// <summary>
        /// Produces the fingerprint code and leaves it in the static Fingerprint. It uses the same
        /// shaping steps as BuildHardwareId but with its own lookup entries.
        /// </summary>
        internal static string BuildFingerprint()
        {
            // Refreshes CachedHardwareId before the fingerprint is built.
            BuildHardwareId();
            Fingerprint = StringResources.StringLookup.GetString(8006);
            // A non-empty DataPath is put in front, so the same machine gives different codes for
            // different data paths.
            if (DataPath.Length > 0) Fingerprint = DataPath + Fingerprint;
            Fingerprint = StringUpper(Fingerprint);
            // Only the first 16 bytes are used, so the string needs at least 8 characters or the
            // loop throws IndexOutOfRangeException. For "AB" the bytes are 0x41, 0x00, 0x42, 0x00,
            // so ASCII text leaves every second byte zero.
            Byte[] temp2 = Encoding.Unicode.GetBytes(Fingerprint);
            Fingerprint = "";
            // Each byte is formatted with a lookup format string and the pieces are joined in byte
            // order.
            for (Int32 i = 0; i < 16; i++) Fingerprint += temp2[i].ToString(StringResources.StringLookup.GetString(8090));
            Fingerprint = StringResources.StringLookup.GetString(8098) + Fingerprint + StringResources.StringLookup.GetString(8104);
            // Each Insert shifts the text after it, so the later positions count the pieces
            // already inserted. If each piece were one character, the separators would sit after
            // original characters 9, 13, 17 and 21.
            Fingerprint = Fingerprint.Insert(9, StringResources.StringLookup.GetString(8110));
            Fingerprint = Fingerprint.Insert(14, StringResources.StringLookup.GetString(8116));
            Fingerprint = Fingerprint.Insert(19, StringResources.StringLookup.GetString(8122));
            Fingerprint = Fingerprint.Insert(24, StringResources.StringLookup.GetString(8128));
            return Fingerprint;
        }

        /// <summary>
        /// Produces the hardware code and caches it in the static CachedHardwareId, which is
        /// cleared first and overwritten on every call.
        /// </summary>
        internal static string BuildHardwareId()
        {
            CachedHardwareId = "";
            // Fallback is driven only by exceptions. An empty string from GetMotherboardInfo is
            // kept, and the disk and processor readers are tried only when the previous one
            // throws.
            try
            {
                CachedHardwareId = GetMotherboardInfo();
            }
            catch
            {
                try
                {
                    CachedHardwareId = GetDiskId();
                }
                catch
                {
                    try
                    {
                        CachedHardwareId = GetProcessorId();
                    }
                    catch
                    {
                        CachedHardwareId = "";
                    }
                }
            }

            // A fixed suffix is added even when every source gave an empty string, so the 16-byte
            // step below still has text to work on.
            CachedHardwareId += StringResources.StringLookup.GetString(8134);
            if (DataPath.Length > 0) CachedHardwareId = DataPath + CachedHardwareId;
            CachedHardwareId = StringUpper(CachedHardwareId);
            // Same shaping as in BuildFingerprint: the string is upper-cased, the first 16 UTF-16
            // bytes are formatted, wrapped, and separators are inserted at 9, 14, 19 and 24.
            Byte[] temp2 = Encoding.Unicode.GetBytes(CachedHardwareId);
            CachedHardwareId = "";
            for (Int32 i = 0; i < 16; i++) CachedHardwareId += temp2[i].ToString(StringResources.StringLookup.GetString(8218));
            CachedHardwareId = StringResources.StringLookup.GetString(8226) + CachedHardwareId + StringResources.StringLookup.GetString(8232);
            CachedHardwareId = CachedHardwareId.Insert(9, StringResources.StringLookup.GetString(8238));
            CachedHardwareId = CachedHardwareId.Insert(14, StringResources.StringLookup.GetString(8244));
            CachedHardwareId = CachedHardwareId.Insert(19, StringResources.StringLookup.GetString(8250));
            CachedHardwareId = CachedHardwareId.Insert(24, StringResources.StringLookup.GetString(8256));
            return CachedHardwareId;
        }

        /// <summary>
        /// Returns the number of bytes written, or 0 when anything throws, including a failed
        /// WriteFile.
        /// </summary>
        internal static uint WriteAsciiFile(string directory, string fileName, String content)
        {
            try
            {
                return WriteFileText(content, directory, fileName);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the file text, or an empty string when the open or read throws. An empty file
        /// also gives an empty string.
        /// </summary>
        internal static string TryReadFileText(string directory, string fileName)
        {
            try
            {
                return ReadFileText(directory, fileName);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Builds a key object from its XML form. Malformed XML throws out of FromXmlString to the
        /// caller.
        /// </summary>
        internal static ActivationLicenseProvider.RsaKeyProvider LoadRsaKey(String keyXml)
        {
            ActivationLicenseProvider.RsaKeyProvider key = new ActivationLicenseProvider.RsaKeyProvider();
            key.FromXmlString(keyXml);
            return key;
        }
        /// <summary>
        /// The data is hashed with the algorithm named by lookup 8262. The signature must have been
        /// made over the same bytes with that same algorithm to verify.
        /// </summary>
        internal static bool VerifyRsaSignature(ActivationLicenseProvider.RsaKeyProvider key, byte[] data, byte[] signature)
        {
            return key.VerifyData(data, System.Security.Cryptography.HashAlgorithm.Create(StringResources.StringLookup.GetString(8262)), signature);
        }

        /// <summary>
        /// Reads a whole file into memory and throws if the file cannot be opened.
        /// </summary>
        internal static Byte[] ReadAllBytes(String app_path)
        {
            Byte[] content;
            // FileShare.Read lets other readers open the file at the same time but blocks writers
            // until the stream is disposed.
            using (FileStream files = new FileStream(app_path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Int32 read_pos = 0,
                read_length = (Int32)files.Length;
                content = new Byte[read_length];
                Int32 readed;
                // Read may return fewer bytes than asked for, so the loop advances by what was
                // read. A 10-byte file read as 6 then 4 ends with read_pos 10 and read_length 0.
                while (read_length > 0)
                {
                    readed = files.Read(content, read_pos, read_length);
                    read_pos += readed;
                    read_length -= readed;
                }
            }
            return content;
        }

        static string ReadFileText(String directory, String fileName)
        {
            // The path is directory, a lookup separator and fileName joined with no check for a
            // separator already at the end of directory.
            UInt32 nHdlIni = (UInt32)CreateFile(directory + StringResources.StringLookup.GetString(8272) + fileName,
			GenericReadAccess,
			1,
			IntPtr.Zero,
			3,
			0,
			IntPtr.Zero);

            // Any handle value other than 0xFFFFFFFF is taken as a successful open.
            if( nHdlIni != 0xFFFFFFFF)
            {
                UInt32 IniSize = GetFileSize(nHdlIni, IntPtr.Zero);
                // The buffer is sized from GetFileSize before reading, so it covers the whole file
                // as it stood at open time.
                Byte[] returnedBuffer = new Byte[IniSize];
                UInt32 numberOfBytesRead = 0;
                ReadFile(nHdlIni, returnedBuffer, IniSize, ref numberOfBytesRead, IntPtr.Zero);
                // The handle is closed before decoding, so decoding errors cannot leave it open.
                CloseHandle(nHdlIni);
                return Encoding.ASCII.GetString(returnedBuffer, 0, returnedBuffer.Length);
            }
            else
                throw new Exception(directory);
        }

        /// <summary>
        /// Writes content as ASCII to directory plus separator plus fileName and returns the byte
        /// count that WriteFile reports.
        /// </summary>
        static UInt32 WriteFileText( String content, String directory, String fileName)
        {
            Byte[] Buffer = Encoding.ASCII.GetBytes(content);
            UInt32 NumOfBytesTransferred = 0;
            UInt32 nHdlIni = (UInt32)CreateFile(directory + StringResources.StringLookup.GetString(8278) + fileName,
						0x40000000,
						2,
						IntPtr.Zero,
						2,
						0,
						IntPtr.Zero);
            // The result of WriteFile is kept and only checked after the handle is closed, so the
            // handle is released whether the write worked or not.
            Boolean b = WriteFile(nHdlIni, Buffer, (UInt32)Buffer.Length, ref NumOfBytesTransferred, IntPtr.Zero);
            CloseHandle(nHdlIni);
            if( ! b )
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            else
                return NumOfBytesTransferred;
        }

        /// <summary>
        /// Reads one WMI property from the first instance that has a non-empty value and caches it
        /// in machineId.
        /// </summary>
        static String GetProcessorId()
        {
            // processorIdLoaded makes this a load-once read, so WMI is queried at most once per
            // process.
            if (processorIdLoaded == false)
            {
                try
                {
                    String identifier = string.Empty;
                    ManagementClass mc = new ManagementClass(StringResources.StringLookup.GetString(8284));
                    ManagementObjectCollection moc = mc.GetInstances();
                    foreach (ManagementObject mo in moc)
                    {
                        // Once an instance gives a non-empty value the loop breaks, so later
                        // instances are never read.
                        if (identifier == string.Empty)
                        {
                            try
                            {
                                // A null property value throws on ToString and is swallowed by the
                                // inner catch, which moves on to the next instance.
                                identifier = mo.Properties[StringResources.StringLookup.GetString(8318)].Value.ToString();
                                if (identifier.Length == 0)
                                    identifier = string.Empty;
                                else
                                    break;
                            }
                            catch
                            {
                            }
                        }
                    }
                    machineId = identifier;
                }
                catch
                {
                }
                // The flag is set even when the query threw, so a failed first read is never
                // retried and machineId keeps its earlier value.
                processorIdLoaded = true;
            }

            if (machineId == string.Empty) machineId = "";
            return machineId;
        }


        /// <summary>
        /// Joins three WMI properties from the same query into one string, caches it in licenseText
        /// and returns it.
        /// </summary>
        static String GetMotherboardInfo()
        {
            if (!licenseValid)
            {
                // The flag is set before querying, so an exception during the query still marks
                // the value as loaded.
                licenseValid = true;
                try
                {
                    ManagementObjectCollection moc = QueryWmiInstances(StringResources.StringLookup.GetString(8344));

                    // Each ReadWmiValue enumerates the collection on its own, so the three values
                    // may come from different instances. A missing one adds nothing to the string.
                    licenseText = ReadWmiValue(moc, StringResources.StringLookup.GetString(8378)) + ReadWmiValue(moc, StringResources.StringLookup.GetString(8396)) + ReadWmiValue(moc, StringResources.StringLookup.GetString(8424));
                }
                catch
                {
                }
                if (licenseText == string.Empty) licenseText = "";
            }

            return licenseText;
        }

        /// <summary>
        /// Takes the adapter-derived string first and falls back to scanning WMI instances only
        /// when that is empty. The result is cached in expiryDate behind the expired flag.
        /// </summary>
        static string GetUuid()
        {
            if (!expired)
            {
                try
                {
                    String identifier = GetSmbiosUuid();
                    if (identifier.Length == 0)
                    {
                        identifier = string.Empty;
                        ManagementClass mc = new ManagementClass(StringResources.StringLookup.GetString(8452));
                        ManagementObjectCollection moc = mc.GetInstances();
                        foreach (ManagementObject mo in moc)
                        {
                            if (identifier != string.Empty)
                                break;
                            try
                            {
                                // The checks short-circuit in order: a property must be non-null,
                                // another must cast to true, and the value read must be non-null
                                // and non-empty. Any throw skips the instance.
                                if (mo[StringResources.StringLookup.GetString(8522)] != null)
                                    if ((Boolean)mo[StringResources.StringLookup.GetString(8544)])
                                        if (mo[StringResources.StringLookup.GetString(8566)] != null)
                                            if (mo[StringResources.StringLookup.GetString(8590)].ToString().Length > 0)
                                            {
                                                // The accepted value is upper-cased and every
                                                // occurrence of a lookup substring is removed, so
                                                // formatting differences between sources do not
                                                // change the result.
                                                identifier = mo[StringResources.StringLookup.GetString(8614)].ToString().ToUpper();
                                                identifier = identifier.Replace(StringResources.StringLookup.GetString(8638), "");
                                            }
                            }
                            catch
                            {
                            }
                        }
                    }
                    expiryDate = identifier;
                }
                catch
                {
                }
                // Set after the try, so whatever happened, later calls return the cached
                // expiryDate.
                expired = true;
            }

            if (expiryDate == string.Empty) expiryDate = "";
            return expiryDate;
        }

        /// <summary>
        /// Returns the named property of the first instance of a WMI class whose property reads
        /// without throwing, or an empty string.
        /// </summary>
        internal static String QueryWmiProperty(String idClassName, String str_key)
        {
            String result = "";
            try
            {
                ManagementClass mc = new ManagementClass(idClassName);
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if (result == "")
                    {
                        try
                        {
                            // A null value throws on ToString and the next instance is tried. A
                            // non-null value that is empty still ends the loop.
                            result = mo[str_key].ToString();
                            break;
                        }
                        catch
                        {
                            result = "";
                        }
                    }
                }
            }
            catch
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Does the same first-readable-instance scan as QueryWmiProperty, but over a collection
        /// the caller already holds, so one query can serve several keys.
        /// </summary>
        internal static String ReadWmiValue(ManagementObjectCollection HDCollection, string strKey)
        {
            String result = "";
            try
            {
                foreach (ManagementObject disk in HDCollection)
                {
                    if (result == "")
                    {
                        try
                        {
                            result = disk[strKey].ToString();
                            break;
                        }
                        catch
                        {
                            result = "";
                        }
                    }
                }
            }
            catch
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Has no catch of its own: callers must handle failures from the query.
        /// </summary>
        internal static ManagementObjectCollection QueryWmiInstances(String queryName)
        {
            ManagementClass queryObj = new ManagementClass(queryName);
            return queryObj.GetInstances();
        }

        /// <summary>
        /// Joins four properties of one WMI query into diskSerialCache, once per process.
        /// </summary>
        static String GetDiskSerial()
        {
            if (!diskSerialLoaded)
            {
                try
                {
                    // The flag is set first inside the try, so even a failing query is not
                    // repeated.
                    diskSerialLoaded = true;
                    ManagementObjectCollection HDCollection = QueryWmiInstances(StringResources.StringLookup.GetString(8644));
                    diskSerialCache = ReadWmiValue(HDCollection, StringResources.StringLookup.GetString(8668)) + ReadWmiValue(HDCollection, StringResources.StringLookup.GetString(8696)) + ReadWmiValue(HDCollection, StringResources.StringLookup.GetString(8734)) + ReadWmiValue(HDCollection, StringResources.StringLookup.GetString(8760));
                }
                catch
                {
                    diskSerialCache = "";
                }
            }
            return diskSerialCache;
        }

        /// <summary>
        /// Reads a single WMI property once and caches it in activationCode. Failures give an empty
        /// string.
        /// </summary>
        static String GetBiosInfo()
        {
            if (!activationDone)
            {
                try
                {
                    activationDone = true;
                    activationCode = QueryWmiProperty(StringResources.StringLookup.GetString(8778), StringResources.StringLookup.GetString(8824));
                }
                catch
                {
                    activationCode = "";
                }
            }
            return activationCode;
        }

        /// <summary>
        /// Picks a disk identifier from WMI, rejecting values that match certain markers. It then
        /// keeps only the text after the last backslash and caches the result in diskIdCache once.
        /// </summary>
        static String GetDiskId()
        {
            if (!diskIdLoaded)
            {
                diskIdLoaded = true;
                try
                {
                    String identifier = string.Empty;
                    ManagementClass mc = new ManagementClass(StringResources.StringLookup.GetString(8852));
                    ManagementObjectCollection moc = mc.GetInstances();
                    foreach (ManagementObject mo in moc)
                    {
                        try
                        {
                            // Only instances whose property entry and value are both present are
                            // looked at, and only while no identifier has been accepted yet.
                            if (identifier == string.Empty &&
                            mo.Properties[StringResources.StringLookup.GetString(8886)] != null &&
                            mo.Properties[StringResources.StringLookup.GetString(8912)].Value != null)
                            {
                                identifier = mo.Properties[StringResources.StringLookup.GetString(8938)].Value.ToString();
                                // A value containing the lookup marker substring is discarded, but
                                // the loop goes on to the next instance.
                                if (identifier.Length > 0 &&
                                identifier.IndexOf(StringResources.StringLookup.GetString(8964)) >= 0)
                                    identifier = "";
                                if (mo.Properties[StringResources.StringLookup.GetString(8982)] != null && mo.Properties[StringResources.StringLookup.GetString(9012)].Value != null)
                                {
                                    // If either of two other properties equals its lookup value,
                                    // the candidate is cleared, even if it passed the marker test.
                                    if (mo.Properties[StringResources.StringLookup.GetString(9042)].Value.ToString() == StringResources.StringLookup.GetString(9072)) identifier = "";
                                    if (mo.Properties[StringResources.StringLookup.GetString(9082)].Value.ToString() == StringResources.StringLookup.GetString(9112)) identifier = "";
                                }
                                // The first candidate that survives every rejection ends the scan.
                                if (identifier.Length == 0)
                                    identifier = string.Empty;
                                else
                                    break;
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (identifier == string.Empty) identifier = "";
                    diskIdCache = identifier;
                    if (diskIdCache.Length > 0)
                    {
                        // Keeps the last backslash-separated part: "A\\B\\C" becomes "C", and a
                        // value with no backslash is kept whole.
                        string[] array = diskIdCache.Split('\\');
                        diskIdCache = array[array.Length - 1];
                    }
                }
                catch
                {
                    diskIdCache = "";
                }
            }
            return diskIdCache;
        }

        /// <summary>
        /// Builds a string from the bytes of the first adapter record that GetAdaptersInfo returns.
        /// An empty string means the call failed or the record held no bytes.
        /// </summary>
        internal static String GetSmbiosUuid()
        {
            String result = string.Empty;
            try
            {
                // The first buffer holds exactly one FileFindData record, and the call is allowed
                // to report that it needs more.
                long structSize = Marshal.SizeOf(typeof(FileFindData));
                IntPtr buffer = Marshal.AllocHGlobal(new System.IntPtr(structSize));
                int tErrorCode = GetAdaptersInfo(buffer, ref structSize);
                // When the call returns 111, the buffer is grown to the size now in structSize and
                // the call is made once more.
                if (tErrorCode == 111)
                {
                    buffer = Marshal.ReAllocHGlobal(buffer, new System.IntPtr(structSize));
                    tErrorCode = GetAdaptersInfo(buffer, ref structSize);
                }
                if (tErrorCode == 0)
                {
                    // Only the record at the start of the buffer is marshalled, so later records
                    // are ignored.
                    FileFindData info = (FileFindData)Marshal.PtrToStructure(buffer, typeof(FileFindData));
                    // Attributes gives how many Payload bytes are used. Each byte is formatted
                    // with a lookup format string and appended in order.
                    for (int i = 0; i < info.Attributes; i++)
                        result += info.Payload[i].ToString(StringResources.StringLookup.GetString(9124));
                    // The unmanaged buffer is freed on both the success and the error path.
                    Marshal.FreeHGlobal(buffer);
                }
                else
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
            catch
            {
            }

            if (result == string.Empty) result = "";
            return result;
        }

    }
}
