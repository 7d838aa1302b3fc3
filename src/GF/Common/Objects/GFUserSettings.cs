/*
 * Holds per-user settings and converts them to and from a settings XML element. The constructor
 * sets first-run defaults. CreateFromXml starts from those defaults and overwrites them with the
 * root element's attributes, its file list and its column sizes. GetXmlString writes the same
 * attributes and elements back, so its output can be read by CreateFromXml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace GF.Common.Objects
{
	/// <summary>
	/// Per-user settings, saved by MainBLL as
	/// &lt;settings firstTime version openMostRecentFileOnStartup lastDateUsed lastSelectedPieOrSummaryMode&gt;
	/// &lt;file&gt;…&lt;/file&gt;… &lt;column key size/&gt;…&lt;/settings&gt;.
	/// </summary>
	public class GFUserSettings
	{
		public GFUserSettings()
		{
			// A new user starts with the first-run flag set and today's date as the last date
			// used.
			FirstTime = true;
			Version = String.Empty;
			LastSelectedPieOrSummaryMode = String.Empty;
			LastDateUsed = DateTime.Now;
			MostRecentlyUsedFiles = new List<string>();
			ColumnSizes = new Dictionary<string, int>();
		}

		public bool FirstTime { get; set; }
		public string Version { get; set; }
		public bool OpenMostRecentFileOnStartup { get; set; }
		public DateTime LastDateUsed { get; set; }
		public string LastSelectedPieOrSummaryMode { get; set; }

		/// <summary>Most recent first.</summary>
		public List<string> MostRecentlyUsedFiles { get; private set; }
		public Dictionary<string, int> ColumnSizes { get; private set; }

		public static GFUserSettings CreateFromXml(XmlDocument doc)
		{
			XElement root = XElement.Parse(doc.DocumentElement.OuterXml);
			GFUserSettings settings = new GFUserSettings();
			// The bool and DateTime casts throw when their attribute is missing, while the string
			// casts give null instead.
			settings.FirstTime = (bool)root.Attribute("firstTime");
			settings.Version = (string)root.Attribute("version");
			settings.OpenMostRecentFileOnStartup = (bool)root.Attribute("openMostRecentFileOnStartup");
			settings.LastDateUsed = (DateTime)root.Attribute("lastDateUsed");
			settings.LastSelectedPieOrSummaryMode = (string)root.Attribute("lastSelectedPieOrSummaryMode");
			// File names are read in document order, so the most-recent-first order written by
			// GetXmlString survives a round trip.
			settings.MostRecentlyUsedFiles.AddRange(root.Elements("file").Select(x => x.Value));
			foreach (XElement x in root.Elements("column"))
				settings.ColumnSizes[(string)x.Attribute("key")] = (int)x.Attribute("size");
			return settings;
		}

		public string GetXmlString()
		{
			// The date goes into XAttribute in XML date format, which the DateTime cast in
			// CreateFromXml reads back.
			return new XElement("settings",
				new XAttribute("firstTime", FirstTime),
				new XAttribute("version", Version ?? String.Empty),
				new XAttribute("openMostRecentFileOnStartup", OpenMostRecentFileOnStartup),
				new XAttribute("lastDateUsed", LastDateUsed),
				new XAttribute("lastSelectedPieOrSummaryMode", LastSelectedPieOrSummaryMode ?? String.Empty),
				MostRecentlyUsedFiles.Select(f => new XElement("file", f)),
				ColumnSizes.Select(c => new XElement("column", new XAttribute("key", c.Key), new XAttribute("size", c.Value)))).ToString();
		}
	}
}
