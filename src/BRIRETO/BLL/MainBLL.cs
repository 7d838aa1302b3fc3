/*
 * Drives the data file lifecycle and the per-user settings. Saving builds an XML document whose
 * header holds version, save time and a password flag and whose body holds DataFile's XML,
 * encrypted when a password is set, then gzips it to disk. Opening reverses this in OpenFile,
 * after which ProcessFileOpened loads the result into DataFile; IsPasswordProtected lets a caller
 * decide beforehand whether to ask for a password. Settings live in a per-build XML file, and the
 * recent-files list is saved whenever it changes. Network pings run without waiting and ignore
 * connection failures.
 */
using GF.Common.Objects;
using GF.Common.Encryption;
using GF.Common.Utils;
using BRIRETO.Localization;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Net;
using System.IO;
using System.IO.Compression;
using System.Web;
using System.Configuration;

namespace BRIRETO.BLL
{
	public class MainBLL : BLLBase
	{
		private AccountBLL accountBLL;
		private CategoryBLL categoryBLL;
		private TransactionBLL transactionBLL;
		private CurrencyBLL currencyBLL;
		
		
		public MainBLL(AppGlobals appGlobals)
		{
			GFAssert.NotNull(appGlobals);
			this.AppGlobals = appGlobals;
			
			this.accountBLL = new AccountBLL(appGlobals);
			this.categoryBLL = new CategoryBLL(appGlobals);
			this.transactionBLL = new TransactionBLL(appGlobals);
			this.currencyBLL = new CurrencyBLL(appGlobals);
		}
		
		/// <summary>
		/// Currencies are not cleared here, which is why InitializeDataFileState adds them only
		/// when the list is empty.
		/// </summary>
		private void ClearAppGlobals()
		{
			this.AppGlobals.DataFile.Password = String.Empty;
			this.AppGlobals.DataFile.Accounts.Clear();
			this.AppGlobals.DataFile.Categories.Clear();
			this.AppGlobals.DataFile.NotSpecifiedCategory = null;
		}
		
		public void InitializeDataFileState()
		{
			//add default categories
			//add default currencies
			//add default account (including a default currency)
			this.categoryBLL.AddDefaultCategories();
			if (this.AppGlobals.DataFile.Currencies.Count == 0)
				this.currencyBLL.AddCurrencies();
			
			string accName = Res.defaultAccountName;
			Account newAcc = new Account();
			newAcc.Name = accName;
			
			this.accountBLL.AddAccount(
				accName,
				this.currencyBLL.GetDefaultCurrencyCode(),
				false);
			
			// The defaults just added don't count as unsaved changes, and an empty FileName marks
			// the file as never saved.
			this.AppGlobals.DataFile.IsDirty = false;
			this.AppGlobals.FileName = String.Empty;
		}
		
		private string CreateFileXmlString()
		{
			StringBuilder sb = null;

			sb = new StringBuilder();
			sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
			sb.Append("<root xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\n");
			sb.Append("<header>\n");
			sb.AppendFormat("<version>{0}</version>\n", new object[] { AppGlobals.DataFile.Version.ToString() });
			sb.AppendFormat("<lastSaved>{0}</lastSaved>\n", new object[] { XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local) });
			// The flag comes from the same password test that decides below whether the body is
			// encrypted, so header and body agree.
			if (AppGlobals.DataFile.Password.Length > 0)
				sb.Append("<passwordProtected>true</passwordProtected>\n");
			else
				sb.Append("<passwordProtected>false</passwordProtected>\n");
			sb.Append("</header>\n");
			sb.Append("<body>\n");
			string bodyXml = AppGlobals.DataFile.GetXmlString();
			// With a password the body XML is encrypted and stored as text inside an encrypted
			// element; without one it is inserted as child markup. OpenFile reads exactly these
			// paths.
			if (AppGlobals.DataFile.Password.Length > 0)
			{
				EncryptionTool et = new EncryptionTool();
				bodyXml = et.Encrypt(bodyXml, this.AppGlobals.DataFile.Password);
				sb.AppendFormat("<encrypted>{0}</encrypted>\n", new object[] { bodyXml });
			}
			else
			{
				sb.Append(bodyXml);
			}
			sb.Append("</body>\n");
			sb.Append("</root>");
			
			return sb.ToString();
		}
		
		/// <summary>
		/// The file is written before any state changes, so if writing throws, IsDirty and FileName
		/// keep their earlier values.
		/// </summary>
		public void SaveAs(string fileName)
		{
			string toSave = this.CreateFileXmlString();
			this.WriteToFile(toSave, fileName);	
			
			this.AppGlobals.DataFile.IsDirty = false;
			this.AppGlobals.FileName = fileName;
			this.AddMostRecentlyUsedFile(fileName);
		}
		
		private void WriteToFile(string toSave, string fileName)
		{
			byte[] toBytes = Encoding.UTF8.GetBytes(toSave);
				
			// FileMode.Create overwrites an existing file. The gzip stream is disposed before the
			// file stream, which flushes the compressed data into the file.
			using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			using (GZipStream gzip = new GZipStream(fs, CompressionMode.Compress))
			{
				gzip.Write(toBytes, 0, toBytes.Length);
			}
		}
		
		/// <summary>
		/// Reads and decompresses the whole file just for the header flag; Boolean.Parse throws
		/// unless the text is "true" or "false", and a missing node throws a null reference
		/// exception.
		/// </summary>
		public bool IsPasswordProtected(string fileName)
		{
			
			string xmlString = this.ReadFile(fileName);
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(xmlString);
			
			return Boolean.Parse(xmlDoc.SelectSingleNode(@"/root/header/passwordProtected").InnerXml);
		}

		/// <summary>
		/// With a non-empty password the encrypted text is decrypted and put back as the body's
		/// markup, giving the same shape as an unprotected file; any failure in decrypting or
		/// parsing it is reported as an invalid password with the cause kept as inner exception. An
		/// empty password returns the document as read.
		/// </summary>
		public XmlDocument OpenFile(string fileName, string password)
		{
			string xmlString = this.ReadFile(fileName);
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(xmlString);
			
			if (password.Length > 0)
			{
				EncryptionTool et = new EncryptionTool();
				string encryptedData = xmlDoc.SelectSingleNode(@"/root/body/encrypted").InnerText;
				try
				{
					encryptedData = et.Decrypt(encryptedData, password);
					xmlDoc.SelectSingleNode(@"/root/body").InnerXml = encryptedData;
				}
				catch( Exception ex ) 
				{
					throw new GFException(Res.errInvalidPassword, ex);
				}
			}

			return xmlDoc;
		}
		
		public void ProcessFileOpened(string fileName, string password, XmlDocument fileXml)
		{
			// Clearing first also nulls the placeholder category, so the call below builds a new
			// one to hand to SetXml.
			this.ClearAppGlobals();
			
			Category notSpecC = this.categoryBLL.GetNotSpecifiedCategory();
			
			this.AppGlobals.DataFile.SetXml(fileXml, notSpecC);
			
			// sort the transactions
			// calculate balances
			foreach( Account acc in AppGlobals.DataFile.Accounts )
			{
				// Each account's transactions are sorted before CalculateBalances runs on them,
				// with 0 passed for every account.
				transactionBLL.SortTransactions(acc.Transactions);
				transactionBLL.CalculateBalances(acc.Transactions, 0);
			}
			
			this.AppGlobals.DataFile.IsDirty = false;
			this.AppGlobals.FileName = fileName;
			// A null password is stored as empty, which CreateFileXmlString treats as not
			// protected.
			if( String.IsNullOrEmpty(password) )
				this.AppGlobals.DataFile.Password = String.Empty;
			else
				this.AppGlobals.DataFile.Password = password;
			
			this.AddMostRecentlyUsedFile(fileName);
			
			// Undo history is cleared last so no step can restore the previously open file.
			this.AppGlobals.History.Clear();
		}
		
		/// <summary>
		/// Moves fileName to the front, keeps at most 4 entries and saves settings. Example: from
		/// [a, b, c, d], opening c gives [c, a, b, d]; opening e gives [e, a, b, c, d], trimmed to
		/// [e, a, b, c]. Matching is exact string equality, so two spellings of one path count as
		/// separate entries.
		/// </summary>
		private void AddMostRecentlyUsedFile(string fileName)
		{
			//if the file is already added, remove it
			//because it will be added again at index 0
			if( AppGlobals.UserSettings.MostRecentlyUsedFiles.Contains(fileName) )
				AppGlobals.UserSettings.MostRecentlyUsedFiles.Remove(fileName);
			
			//insert it at index 0
			AppGlobals.UserSettings.MostRecentlyUsedFiles.Insert(0, fileName);
			
			int mruCount = AppGlobals.UserSettings.MostRecentlyUsedFiles.Count;
			if( mruCount > 4 )
			{
				AppGlobals.UserSettings.MostRecentlyUsedFiles.RemoveRange(4, mruCount - 4);
			}
			
			this.SaveUserSettings();
		}
		
		private string ReadFile(string fileName)
		{	
			using (Stream fs = File.OpenRead( fileName ))
			{
				// The whole compressed file is held in memory; Convert.ToInt32 throws for lengths
				// beyond int range.
				byte[] fileBytes = new byte[fs.Length];
				fs.Read(fileBytes, 0, Convert.ToInt32(fs.Length));
				MemoryStream inMem = new MemoryStream(fileBytes);
				
				GZipStream gzip = new GZipStream(inMem, CompressionMode.Decompress);
				List<byte> list = new List<byte>();
				// Reads one byte at a time until ReadByte returns -1 at end of stream, then
				// decodes as UTF-8, the encoding WriteToFile used.
				for (int p = gzip.ReadByte(); p != -1; p = gzip.ReadByte())
					list.Add(Convert.ToByte(p)); 
				
				gzip.Close();
				
				return Encoding.UTF8.GetString(list.ToArray());
			}
		}
		
		public void SetNewFile()
		{
			this.ClearAppGlobals();
			this.InitializeDataFileState();
			this.AppGlobals.History.Clear();
		}
		
		private string ApplicationDataFolder
		{
			get
			{
				// The UserSettingsFolder app setting is used only when it names an existing
				// directory; otherwise the local application data folder is used. Either way a
				// subfolder named from the sanitized app name is appended.
				string fp = null;
				
				//look into the .config file for the user settings folder
				if( 
				   ConfigurationManager.AppSettings["UserSettingsFolder"] != null &&
				   Directory.Exists(ConfigurationManager.AppSettings["UserSettingsFolder"])
				  )
				{
					fp = ConfigurationManager.AppSettings["UserSettingsFolder"];
				} 
				
				if( fp == null )
					fp = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				
				string folderName = Res.appName;
				folderName = StringLib.SanitizeString(folderName);
				
				return Path.Combine(fp, folderName);
			}
		}
		
		public string GetUserSettingsFileName()
		{
			string settingsFolder = this.ApplicationDataFolder;
			string configName = Res.appName;
			configName = StringLib.SanitizeString(configName);
			
			// Version and build number are part of the name, as in
			// "{app}.{Version}.{Build}.configuration", so each build reads and writes its own file
			// and starts with defaults when none exists for it.
			string configFileName = String.Format("{0}." + AppGlobals.Version + "." + AppGlobals.BuildNumber + ".configuration", configName);
			
			return Path.Combine(settingsFolder, configFileName);
		}
		
		public void SaveUserSettings()
		{
			string settingsXmlString = AppGlobals.UserSettings.GetXmlString();
			
			//this line is necessary in order to get parsed by .NET if we want to save it in a file...
			XmlDocument xmlDoc = new XmlDocument();
			// This parse runs outside the try, so malformed settings XML throws to the caller
			// before any folder or file is touched.
			xmlDoc.LoadXml(settingsXmlString);
			
			string settingsFolder = this.ApplicationDataFolder;
			string settingsFileName = this.GetUserSettingsFileName();
			
			if (!Directory.Exists(settingsFolder))
				Directory.CreateDirectory(settingsFolder);
			
			StreamWriter sw = null;
			try
			{
				sw = new StreamWriter(settingsFileName);
				xmlDoc.Save(sw);
			}
			catch (Exception ex)
			{
				// Write failures are sent as a bug report and not rethrown, so callers such as
				// AddMostRecentlyUsedFile never see them.
				this.PingABugReport(ex.ToString());
			}
			finally
			{
				if (sw != null)
				{
					sw.Close();
					sw.Dispose();
				}
			}
		}
		
		public void LoadUserSettings()
		{
			string settingsFileName = this.GetUserSettingsFileName();
			GFUserSettings mySet = null;
			
			if (File.Exists(settingsFileName))
			{
				XmlDocument xmlDoc = new XmlDocument();
				StreamReader sr = null;
				try
				{
					sr = new StreamReader(settingsFileName);
					xmlDoc.Load(sr);
					mySet = GFUserSettings.CreateFromXml(xmlDoc);
				}
				catch (Exception ex)
				{
					// A read or parse failure falls back to default settings, just as a missing
					// file does.
					this.PingABugReport(ex.ToString());
					mySet = new GFUserSettings();
				}
				finally
				{
					if (sr != null)
					{
						sr.Close();
						sr.Dispose();
					}
				}
			}
			else
			{
			    mySet = new GFUserSettings();
			}
			
			this.AppGlobals.UserSettings = mySet;
		}

		/// <summary>
		/// With newPassword true, two empty strings are accepted as removing the password, and
		/// otherwise both must be equal. With newPassword false both must be non-empty and equal,
		/// each missing value getting its own message. GFAssert rejects nulls first.
		/// </summary>
		public void CheckIfPasswordsMatch(string password, string repeatPassword, bool newPassword)
		{
			GFAssert.NotNull(password);
			GFAssert.NotNull(repeatPassword);
			
			if (newPassword)
			{
				//if 2 empty passwords are submited, that's going to be 
				//assumed as "remove password"
				if (password.Length == 0)
				{
					if (repeatPassword.Length == 0)
						return; //ok
					else
						throw new GFException(Res.errRepeatedPasswordDoesNotMatch);
				}
				else
				{
					if (password.Equals(repeatPassword))
						return; //ok
					else
						throw new GFException(Res.errRepeatedPasswordDoesNotMatch);
				}
			}
			else
			{
				if (String.IsNullOrEmpty(password))
					throw new GFException(Res.errEnterPassword);
				if (String.IsNullOrEmpty(repeatPassword))
					throw new GFException(Res.errEnterRepeatPassword);
				if (!password.Equals(repeatPassword))
					throw new GFException(Res.errRepeatedPasswordDoesNotMatch);
			}
		}
		
		public void CheckIfCurrentPasswordIsCorrect(string password)
		{
			if (String.IsNullOrEmpty(password))
				throw new GFException(Res.errEnterCurrentPassword);
			// Exact, case-sensitive comparison with the password held in memory.
			if (!password.Equals(this.AppGlobals.DataFile.Password))
				throw new GFException(Res.errInvalidCurrentPassword);
		}
		
		public void SetPassword(string password)
		{
			// The snapshot comes before the change so undo restores the old password; the file on
			// disk changes only at the next save.
			this.AppGlobals.SaveHistory(Res.undoText_SetPassword);
			
			this.AppGlobals.DataFile.Password = password;
			this.AppGlobals.DataFile.IsDirty = true;
		}
		
		public void RemovePassword()
		{
			this.AppGlobals.SaveHistory(Res.undoText_RemovePassword);
			
			this.AppGlobals.DataFile.Password = string.Empty;
			this.AppGlobals.DataFile.IsDirty = true;
		}
		
		public void RemoveFileFromMRU(string fileName)
		{
			this.AppGlobals.UserSettings.MostRecentlyUsedFiles.Remove(fileName);
			this.SaveUserSettings();
		}

		public string GetNextUndoAction()
		{
			DataFileMemento undoInfo = this.AppGlobals.History.PeekUndo();
			if (undoInfo != null)
				return undoInfo.ActionName;
			
			return null;
		}
		
		public string GetNextRedoAction()
		{
			DataFileMemento redoInfo = this.AppGlobals.History.PeekRedo();
			if (redoInfo != null)
				return redoInfo.ActionName;
			
			return null;
		}
		
		public void InstallationPing(string installationType, string oldVersion)
		{
			// Sends a GET with installation type, platform and, when given, the old version as
			// query parameters; the response body is never read.
			string pingURL = "http://stats.example/cgi-bin/stats.py?typ=" + installationType + "&os=" + HttpUtility.UrlEncode(AppGlobals.Platform);

			if (oldVersion != null)
				pingURL = pingURL + "&oldver=" + HttpUtility.UrlEncode(oldVersion);

			HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(pingURL);
			request.UserAgent = "Mozilla 4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.0.3705; .NET CLR 1.1.4322)";
					
			// create required object and put the HttpWebRequest object in it (first elem)
			object[] paramObj = new object[1];
			// The request travels as the async state in a one-element array so the callback can
			// end it.
			paramObj[0] = request;
			try
			{
				request.BeginGetResponse(new AsyncCallback(this.InstallationPingCallback), paramObj);
			}
			catch { /* no internet connection */ }
		}

		private void InstallationPingCallback(IAsyncResult ar)
		{
			// retrieve the HttpWebRequest object that was transferred when the async request was generated
			object[] paramObj = ar.AsyncState as object[];
			// Runs when the request completes; closing the response frees the connection, and any
			// error here is ignored.
			HttpWebRequest request = paramObj[0] as HttpWebRequest;

			// close connection
			try
			{
				request.EndGetResponse(ar).Close();
			}
			catch { /* no internet connection */ }
		}
		
		public void LicenseImportPing(string name, string email, string id, string version, string hid)
		{
			// Sends the license details and platform as URL-encoded query parameters and reuses
			// InstallationPingCallback, which only closes the response.
			string url = "http://stats.example/cgi-bin/license.py?" +
				"name=" + HttpUtility.UrlEncode(name) + 
				"&email=" + HttpUtility.UrlEncode(email) + 
				"&id=" + HttpUtility.UrlEncode(id) + 
				"&ver=" + HttpUtility.UrlEncode(version) + 
				"&os=" + HttpUtility.UrlEncode(AppGlobals.Platform) + 
				"&hid=" + HttpUtility.UrlEncode(hid);

			HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
			request.UserAgent = "Mozilla 4.0 (compatible; MSIE 6.0; LicenseKeyImport)";
					
			// create required object and put the HttpWebRequest object in it (first elem)
			object[] paramObj = new object[1];
			paramObj[0] = request;
			try
			{
				request.BeginGetResponse(new AsyncCallback(this.InstallationPingCallback), paramObj);
			}
			catch { /* no internet connection */ }
		}

		private void PingABugReport(string reportStr)
		{
			// The report is cut before URL encoding, which can lengthen it; a 2000-character stack
			// trace sends only its first 1400 characters.
			if( reportStr.Length > 1400 )
				reportStr = reportStr.Substring(0, 1400);
			
			string pingURL = "http://stats.example/cgi-bin/bugreport.py?app=" + HttpUtility.UrlEncode(AppGlobals.Platform) + "&report=" + HttpUtility.UrlEncode(reportStr);

			HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(pingURL);
			request.Timeout = 15000;
			request.UserAgent = "Mozilla 4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.0.3705; .NET CLR 1.1.4322)";
					
			// create required object and put the HttpWebRequest object in it (first elem)
			object[] paramObj = new object[1];
			paramObj[0] = request;
			try
			{
				// Errors starting the request are ignored, so a failed report never interrupts the
				// settings code that called it.
				request.BeginGetResponse(new AsyncCallback(this.PingABugReportCallback), paramObj);
			}
			catch { /* no internet connection */ }
		}

		private void PingABugReportCallback(IAsyncResult ar)
		{
			// retrieve the HttpWebRequest object that was transferred when the async request was generated
			object[] paramObj = ar.AsyncState as object[];
			HttpWebRequest request = paramObj[0] as HttpWebRequest;

			// close connection
			try
			{
				request.EndGetResponse(ar).Close();
			}
			catch { /* no internet connection */ }
		}
	}
}
