using System;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;


namespace Licensing
{
	internal partial class ActivationLicenseProvider : LicenseProvider
	{
		internal partial class LicenseData
		{
			internal bool TryLoadEncrypted(string encoded, byte[] key, byte[] iv)
			{
				byte[] array = Convert.FromBase64String(encoded);
				RijndaelManaged rijndael = new RijndaelManaged();
				rijndael.Mode = CipherMode.CBC;
				ICryptoTransform cryptoTransform = rijndael.CreateDecryptor(key, iv);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
				cryptoStream.Write(array, 0, array.Length);
				cryptoStream.FlushFinalBlock();
				byte[] array2 = memoryStream.ToArray();
				memoryStream.Close();
				cryptoStream.Close();
				encoded = Encoding.Unicode.GetString(array2, 0, array2.Length);
				try
				{
					string[] array3 = encoded.Split('|');
					for (int i = 0; i < array3.Length / 2; i++)
					{
						if (array3[i * 2] == LicenseConstants.LookupText25)
						{
							LicenseId = ParseInt(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == LicenseConstants.LookupText26)
						{
							EditionCode = ParseInt(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == LicenseConstants.LookupText27)
						{
							ProductCode = ParseInt(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == LicenseConstants.LookupText28)
						{
							Revision = ParseInt(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == LicenseConstants.LookupText29)
						{
							ByteTotal = ParseULong(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == LicenseConstants.LookupText30)
						{
							CreatedOn = ParseDate(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == LicenseConstants.LookupText31)
						{
							LastUsageDate = ParseDate(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == LicenseConstants.LookupText32)
						{
							CustomerName = array3[i * 2 + 1];
						}
					}
				}
				catch
				{
					return false;
				}
				return true;
			}

			internal bool IsAffirmative(string value)
			{
				if (value == StringResources.StringLookup.mZNbKsKje(10066))
				{
					return true;
				}
				return false;
			}

			internal int ParseInt(string value)
			{
				return Convert.ToInt32(value);
			}

			internal ulong ParseULong(string value)
			{
				return Convert.ToUInt64(value);
			}

			internal DateTime ParseDate(string value)
			{
				string year = value.Substring(0, 4);
				string month = value.Substring(4, 2);
				string day = value.Substring(6, 2);
				return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
			}

			internal string SerializeEncrypted(byte[] key, byte[] iv)
			{
				payloadBuffer = "";
				AppendField(LicenseConstants.LookupText25);
				AppendValue(LicenseId);
				AppendField(LicenseConstants.LookupText26);
				AppendValue(EditionCode);
				AppendField(LicenseConstants.LookupText27);
				AppendValue(ProductCode);
				AppendField(LicenseConstants.LookupText28);
				AppendValue(Revision);
				AppendField(LicenseConstants.LookupText29);
				AppendValue(ByteTotal);
				AppendField(LicenseConstants.LookupText30);
				AppendValue(CreatedOn);
				AppendField(LicenseConstants.LookupText31);
				AppendValue(LastUsageDate);
				AppendField(LicenseConstants.LookupText32);
				AppendValue(CustomerName);
				byte[] bytes = Encoding.Unicode.GetBytes(payloadBuffer);
				RijndaelManaged rijndael = new RijndaelManaged();
				rijndael.Mode = CipherMode.CBC;
				ICryptoTransform cryptoTransform = rijndael.CreateEncryptor(key, iv);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
				cryptoStream.Write(bytes, 0, bytes.Length);
				cryptoStream.FlushFinalBlock();
				byte[] array = memoryStream.ToArray();
				memoryStream.Close();
				cryptoStream.Close();
				payloadBuffer = Convert.ToBase64String(array);
				return payloadBuffer;
			}

			internal void AppendField(string name)
			{
				if (payloadBuffer.Length > 0)
				{
					payloadBuffer += StringResources.StringLookup.mZNbKsKje(10072);
				}
				payloadBuffer += name;
			}

			internal void AppendValue(object value)
			{
				payloadBuffer += StringResources.StringLookup.mZNbKsKje(10078);
				if (value is int)
				{
					payloadBuffer += ((int)value).ToString();
					return;
				}
				if (value is DateTime)
				{
					payloadBuffer = payloadBuffer + ((DateTime)value).Year.ToString(StringResources.StringLookup.mZNbKsKje(10084)) + ((DateTime)value).Month.ToString(StringResources.StringLookup.mZNbKsKje(10092)) + ((DateTime)value).Day.ToString(StringResources.StringLookup.mZNbKsKje(10100));
					return;
				}
				if (value is ulong)
				{
					payloadBuffer += ((ulong)value).ToString();
					return;
				}
				if (value is string)
				{
					payloadBuffer += value.ToString();
					return;
				}
				throw new Exception(StringResources.StringLookup.mZNbKsKje(10108));
			}
		}

		private partial class LicenseSettings
		{
			private static Dictionary<string, int> fieldIndex;

			internal string ProductKey;

			internal ArrayList ModuleList;

			internal bool ShowReminder;

			internal bool CheckEnabled;

			internal bool EnableLogging;

			internal bool EnableTelemetry;

			internal bool AllowTrial;

			internal bool ShowBanner;

			internal bool StrictMode;

			internal bool AllowExport;

			internal bool CheckOnStart;

			internal bool SendUsageStats;

			internal bool AutoUpdate;

			internal string SupportEmail;

			internal bool ShowNagDialog;

			internal bool RequireSignature;

			internal bool LogErrors;

			internal string ReminderText;

			internal string ProfileKey;

			internal int RetryCount;

			internal int TimeoutSeconds;

			internal bool AllowRemoteCheck;

			internal bool ShowSplash;

			internal int TrialLengthDays;

			internal bool LockOnExpiry;

			internal DateTime NextCheckDate;

			internal bool AllowDemoMode;

			internal int MaxSeats;

			internal bool WarnBeforeExpiry;

			internal int WarningDays;

			internal bool LogToFile;

			internal int CacheMinutes;

			internal bool UseProxy;

			internal int ReleaseChannel;

			internal bool ShowAbout;

			internal bool EnableCrashReport;

			internal bool ValidateChecksum;

			internal bool AllowReactivation;

			internal bool ShowProgress;

			internal bool AllowHardwareChange;

			internal bool AllowDowngrade;

			internal bool AllowTransfer;

			internal bool ShowTrayIcon;

			internal bool ShowHelpLink;

			internal bool AllowPortable;

			internal bool AllowAnonymous;

			internal bool ShowLicenseInfo;

			internal bool ForceRefresh;

			internal string PurchaseUrl;

			internal string SupportUrl;

			internal string UpdateUrl;

			internal string ActivationUrl;

			internal string DeactivationUrl;

			internal string ProductPageUrl;

			internal string HomepageUrl;

			internal string PrivacyUrl;

			internal string CustomMessage;

			internal string ContactUrl;

			internal Hashtable ExtraSettings;

			public LicenseSettings()
			{
				ProductKey = "";
				ModuleList = new ArrayList();
				ShowReminder = true;
				CheckEnabled = true;
				ShowBanner = true;
				CheckOnStart = true;
				SupportEmail = "";
				ShowNagDialog = true;
				ReminderText = StringResources.StringLookup.mZNbKsKje(10144);
				ProfileKey = LicenseConstants.LookupText12;
				RetryCount = 5;
				TrialLengthDays = 31;
				NextCheckDate = DateTime.Now.AddDays(1.0);
				MaxSeats = 20;
				WarningDays = 10;
				CacheMinutes = 60;
				ReleaseChannel = 1;
				EnableCrashReport = true;
				ValidateChecksum = true;
				AllowReactivation = true;
				ShowProgress = true;
				AllowHardwareChange = true;
				AllowDowngrade = true;
				AllowTransfer = true;
				ShowTrayIcon = true;
				ShowHelpLink = true;
				AllowPortable = true;
				AllowAnonymous = true;
				ShowLicenseInfo = true;
				PurchaseUrl = StringResources.StringLookup.mZNbKsKje(10162);
				SupportUrl = StringResources.StringLookup.mZNbKsKje(10474);
				UpdateUrl = StringResources.StringLookup.mZNbKsKje(10696);
				ActivationUrl = StringResources.StringLookup.mZNbKsKje(11124);
				DeactivationUrl = StringResources.StringLookup.mZNbKsKje(11394);
				ProductPageUrl = StringResources.StringLookup.mZNbKsKje(11568);
				HomepageUrl = StringResources.StringLookup.mZNbKsKje(11902);
				PrivacyUrl = StringResources.StringLookup.mZNbKsKje(11956);
				CustomMessage = "";
				ContactUrl = StringResources.StringLookup.mZNbKsKje(12118);
				ExtraSettings = new Hashtable();
			}

			internal bool VerifySignature(byte[] data)
			{
				try
				{
					MemoryStream input = new MemoryStream(data);
					BinaryReader binaryReader = new BinaryReader(input);
					input.Position = 0L;
					int count = binaryReader.ReadInt32();
					byte[] key = binaryReader.ReadBytes(count);
					int count2 = (int)(input.Length - 4 - key.Length);
					byte[] array = binaryReader.ReadBytes(count2);
					binaryReader.Close();
					if (VerifyRsaSignature(LoadRsaKey(StringResources.StringLookup.mZNbKsKje(12140)), array, key))
					{
						return true;
					}
					return false;
				}
				catch
				{
					return false;
				}
			}

			internal bool TryLoadSettings(byte[] data)
			{
				try
				{
					MemoryStream memoryStream = new MemoryStream(data);
					BinaryReader binaryReader = new BinaryReader(memoryStream);
					memoryStream.Position = 0L;
					int count = binaryReader.ReadInt32();
					byte[] key = binaryReader.ReadBytes(count);
					int count2 = (int)(memoryStream.Length - 4 - key.Length);
					byte[] array = binaryReader.ReadBytes(count2);
					binaryReader.Close();
					string text = Encoding.Unicode.GetString(array, 0, array.Length);
					ModuleList.Clear();
					ExtraSettings.Clear();
					string[] array2 = text.Split('|');
					for (int i = 0; i < array2.Length / 2; i++)
					{
						string fieldName = array2[i * 2];
						if (fieldName == null)
						{
							continue;
						}
						if (fieldIndex == null)
						{
							Dictionary<string, int> index = new Dictionary<string, int>(57);
							index.Add(StringResources.StringLookup.mZNbKsKje(12974), 0);
							index.Add(StringResources.StringLookup.mZNbKsKje(13018), 1);
							index.Add(StringResources.StringLookup.mZNbKsKje(13052), 2);
							index.Add(StringResources.StringLookup.mZNbKsKje(13074), 3);
							index.Add(StringResources.StringLookup.mZNbKsKje(13096), 4);
							index.Add(StringResources.StringLookup.mZNbKsKje(13124), 5);
							index.Add(StringResources.StringLookup.mZNbKsKje(13134), 6);
							index.Add(StringResources.StringLookup.mZNbKsKje(13144), 7);
							index.Add(StringResources.StringLookup.mZNbKsKje(13156), 8);
							index.Add(StringResources.StringLookup.mZNbKsKje(13164), 9);
							index.Add(StringResources.StringLookup.mZNbKsKje(13188), 10);
							index.Add(StringResources.StringLookup.mZNbKsKje(13214), 11);
							index.Add(StringResources.StringLookup.mZNbKsKje(13224), 12);
							index.Add(StringResources.StringLookup.mZNbKsKje(13246), 13);
							index.Add(StringResources.StringLookup.mZNbKsKje(13274), 14);
							index.Add(StringResources.StringLookup.mZNbKsKje(13294), 15);
							index.Add(StringResources.StringLookup.mZNbKsKje(13324), 16);
							index.Add(StringResources.StringLookup.mZNbKsKje(13348), 17);
							index.Add(StringResources.StringLookup.mZNbKsKje(13392), 18);
							index.Add(StringResources.StringLookup.mZNbKsKje(13424), 19);
							index.Add(StringResources.StringLookup.mZNbKsKje(13462), 20);
							index.Add(StringResources.StringLookup.mZNbKsKje(13494), 21);
							index.Add(StringResources.StringLookup.mZNbKsKje(13538), 22);
							index.Add(StringResources.StringLookup.mZNbKsKje(13570), 23);
							index.Add(StringResources.StringLookup.mZNbKsKje(13614), 24);
							index.Add(StringResources.StringLookup.mZNbKsKje(13638), 25);
							index.Add(StringResources.StringLookup.mZNbKsKje(13674), 26);
							index.Add(StringResources.StringLookup.mZNbKsKje(13692), 27);
							index.Add(StringResources.StringLookup.mZNbKsKje(13722), 28);
							index.Add(StringResources.StringLookup.mZNbKsKje(13746), 29);
							index.Add(StringResources.StringLookup.mZNbKsKje(13782), 30);
							index.Add(StringResources.StringLookup.mZNbKsKje(13804), 31);
							index.Add(StringResources.StringLookup.mZNbKsKje(13838), 32);
							index.Add(StringResources.StringLookup.mZNbKsKje(13854), 33);
							index.Add(StringResources.StringLookup.mZNbKsKje(13902), 34);
							index.Add(StringResources.StringLookup.mZNbKsKje(13956), 35);
							index.Add(StringResources.StringLookup.mZNbKsKje(13982), 36);
							index.Add(StringResources.StringLookup.mZNbKsKje(14016), 37);
							index.Add(StringResources.StringLookup.mZNbKsKje(14064), 38);
							index.Add(StringResources.StringLookup.mZNbKsKje(14090), 39);
							index.Add(StringResources.StringLookup.mZNbKsKje(14116), 40);
							index.Add(StringResources.StringLookup.mZNbKsKje(14154), 41);
							index.Add(StringResources.StringLookup.mZNbKsKje(14200), 42);
							index.Add(StringResources.StringLookup.mZNbKsKje(14236), 43);
							index.Add(StringResources.StringLookup.mZNbKsKje(14266), 44);
							index.Add(StringResources.StringLookup.mZNbKsKje(14290), 45);
							index.Add(StringResources.StringLookup.mZNbKsKje(14322), 46);
							index.Add(StringResources.StringLookup.mZNbKsKje(14360), 47);
							index.Add(StringResources.StringLookup.mZNbKsKje(14398), 48);
							index.Add(StringResources.StringLookup.mZNbKsKje(14448), 49);
							index.Add(StringResources.StringLookup.mZNbKsKje(14506), 50);
							index.Add(StringResources.StringLookup.mZNbKsKje(14554), 51);
							index.Add(StringResources.StringLookup.mZNbKsKje(14596), 52);
							index.Add(StringResources.StringLookup.mZNbKsKje(14632), 53);
							index.Add(StringResources.StringLookup.mZNbKsKje(14676), 54);
							index.Add(StringResources.StringLookup.mZNbKsKje(14720), 55);
							index.Add(StringResources.StringLookup.mZNbKsKje(14746), 56);
							fieldIndex = index;
						}
						int field;
						if (!fieldIndex.TryGetValue(fieldName, out field))
						{
							continue;
						}
						switch (field)
						{
						case 0:
							EnableLogging = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 1:
							EnableTelemetry = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 2:
							ShowReminder = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 3:
							CheckEnabled = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 4:
							AllowTrial = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 5:
							ShowBanner = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 6:
							StrictMode = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 7:
							CheckOnStart = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 8:
							SendUsageStats = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 9:
							AutoUpdate = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 10:
							SupportEmail = DecodeString(array2[i * 2 + 1]);
							continue;
						case 11:
							AllowExport = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 12:
							ShowNagDialog = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 13:
							RequireSignature = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 14:
							LogErrors = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 15:
							ReminderText = DecodeString(array2[i * 2 + 1]);
							continue;
						case 16:
							ProfileKey = DecodeString(array2[i * 2 + 1]);
							continue;
						case 17:
							RetryCount = ParseInt(array2[i * 2 + 1]);
							continue;
						case 18:
							TimeoutSeconds = ParseInt(array2[i * 2 + 1]);
							continue;
						case 19:
							AllowRemoteCheck = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 20:
							ShowSplash = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 21:
							TrialLengthDays = ParseInt(array2[i * 2 + 1]);
							continue;
						case 22:
							LockOnExpiry = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 23:
							NextCheckDate = ParseDate(array2[i * 2 + 1]);
							continue;
						case 24:
							AllowDemoMode = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 25:
							MaxSeats = ParseInt(array2[i * 2 + 1]);
							continue;
						case 26:
							WarnBeforeExpiry = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 27:
							WarningDays = ParseInt(array2[i * 2 + 1]);
							continue;
						case 28:
							LogToFile = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 29:
							CacheMinutes = ParseInt(array2[i * 2 + 1]);
							continue;
						case 30:
							UseProxy = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 31:
							ReleaseChannel = ParseInt(array2[i * 2 + 1]);
							continue;
						case 32:
							ShowAbout = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 33:
							EnableCrashReport = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 34:
							ValidateChecksum = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 35:
							AllowReactivation = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 36:
							ShowProgress = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 37:
							AllowHardwareChange = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 38:
							AllowDowngrade = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 39:
							AllowTransfer = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 40:
							ShowTrayIcon = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 41:
							AllowPortable = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 42:
							AllowAnonymous = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 43:
							ShowLicenseInfo = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 44:
							ForceRefresh = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 45:
							ShowHelpLink = ParseFlag(array2[i * 2 + 1]);
							continue;
						case 46:
							PurchaseUrl = DecodeString(array2[i * 2 + 1]);
							continue;
						case 47:
							SupportUrl = DecodeString(array2[i * 2 + 1]);
							continue;
						case 48:
							UpdateUrl = DecodeString(array2[i * 2 + 1]);
							continue;
						case 49:
							ActivationUrl = DecodeString(array2[i * 2 + 1]);
							continue;
						case 50:
							DeactivationUrl = DecodeString(array2[i * 2 + 1]);
							continue;
						case 51:
							ProductPageUrl = DecodeString(array2[i * 2 + 1]);
							continue;
						case 52:
							PrivacyUrl = DecodeString(array2[i * 2 + 1]);
							continue;
						case 53:
							HomepageUrl = DecodeString(array2[i * 2 + 1]);
							continue;
						case 54:
							CustomMessage = DecodeString(array2[i * 2 + 1]);
							continue;
						case 55:
							ContactUrl = DecodeString(array2[i * 2 + 1]);
							continue;
						case 56:
							break;
						default:
							continue;
						}
						string extra = DecodeString(array2[i * 2 + 1]);
						string[] array3 = extra.Split('|');
						for (int j = 0; j < array3.Length / 2; j++)
						{
							ExtraSettings.Add(array3[j * 2], array3[j * 2 + 1]);
						}
					}
				}
				catch
				{
					return false;
				}
				return true;
			}

			internal bool ParseFlag(string value)
			{
				if (value == StringResources.StringLookup.mZNbKsKje(14776))
				{
					return true;
				}
				return false;
			}

			internal int ParseInt(string value)
			{
				return Convert.ToInt32(value);
			}

			internal string DecodeString(string value)
			{
				if (value.Length != 0)
				{
					byte[] bytes = Convert.FromBase64String(value);
					return Encoding.Unicode.GetString(bytes, 0, bytes.Length).Trim();
				}
				return "";
			}

			internal DateTime ParseDate(string value)
			{
				string year = value.Substring(0, 4);
				string month = value.Substring(4, 2);
				string day = value.Substring(6, 2);
				return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
			}
		}

		[DebuggerStepThrough]
		[DesignerCategory("code")]
		[GeneratedCode("wsdl", "2.0.50727.42")]
		[WebServiceBinding(Name = "ActivationServiceSoap", Namespace = "http://tempuri.org/")]
		internal partial class ActivationService : SoapHttpClientProtocol
		{
			private SendOrPostCallback activateCompletedCallback;

			private ActivateCompletedHandler activateCompletedHandler;

			public ActivationService(string url)
			{
				base.Url = url;
			}

			public event ActivateCompletedHandler ActivateCompleted
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{
					activateCompletedHandler = (ActivateCompletedHandler)System.Delegate.Combine(activateCompletedHandler, value);
				}
				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{
					activateCompletedHandler = (ActivateCompletedHandler)System.Delegate.Remove(activateCompletedHandler, value);
				}
			}
		}
	}
}
