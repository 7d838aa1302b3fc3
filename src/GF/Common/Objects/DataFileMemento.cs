using System.Xml;

namespace GF.Common.Objects
{
	/// <summary>
	/// A snapshot of a DataFile (its XML, password and "not specified" category) taken before an action.
	/// </summary>
	public class DataFileMemento
	{
		private readonly string xml;
		private readonly string password;
		private readonly Category notSpecifiedCategory;

		public DataFileMemento(string actionName, DataFile dataFile)
		{
			ActionName = actionName;
			xml = dataFile.GetXmlString();
			password = dataFile.Password;
			notSpecifiedCategory = dataFile.NotSpecifiedCategory;
		}

		public string ActionName { get; private set; }

		/// <summary>A new DataFile, a deep copy of the one the snapshot was taken of.</summary>
		public DataFile Restore()
		{
			Category notSpecified = null;
			if (notSpecifiedCategory != null)
			{
				notSpecified = new Category();
				notSpecified.Id = notSpecifiedCategory.Id;
				notSpecified.Name = notSpecifiedCategory.Name;
				notSpecified.LastUpdate = notSpecifiedCategory.LastUpdate;
			}

			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<root><body>" + xml + "</body></root>");
			DataFile dataFile = new DataFile();
			dataFile.SetXml(doc, notSpecified);
			dataFile.Password = password;
			return dataFile;
		}
	}
}
