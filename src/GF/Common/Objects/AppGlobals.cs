using System;
using BRIRETO.Localization;

namespace GF.Common.Objects
{
	/// <summary>
	/// What the whole program shares: the open data file, its name, the undo history and the user settings.
	/// </summary>
	public class AppGlobals
	{
		public static readonly Version VERSION = new Version(GFAppInfo.GFVersion);

		private string fileName = String.Empty;

		public AppGlobals()
		{
			DataFile = new DataFile();
			History = new DataFileHistory(this);
		}

		/// <summary>Raised when FileName is set; may come on a worker thread.</summary>
		public event EventHandler<GenericEventArgs<string>> FileNameChanged;

		/// <summary>Replaced by History.Undo/Redo.</summary>
		public DataFile DataFile { get; set; }
		public DataFileHistory History { get; private set; }
		public GFUserSettings UserSettings { get; set; }

		public string FileName
		{
			get { return fileName; }
			set
			{
				fileName = value;
				if (FileNameChanged != null)
					FileNameChanged(this, new GenericEventArgs<string>(value));
			}
		}

		public string Platform
		{
			get { return Environment.OSVersion.Platform.ToString(); }
		}

		public string Version
		{
			get { return VERSION.ToString(); }
		}

		public string BuildNumber
		{
			get { return Res.appVersionBuild; }
		}

		/// <summary>Snapshots the data file for undo; call it before changing the data.</summary>
		public void SaveHistory(string actionName)
		{
			History.Save(actionName);
		}
	}
}
