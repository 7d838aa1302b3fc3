/*
 * Holds one file's currencies, categories and accounts with their transactions, and converts them
 * to and from XML. GetXmlString writes a dataFile fragment. SetXml reads that fragment from under
 * /root/body and rebuilds the objects together with their links to accounts, categories and
 * transfer partners. The not-specified category is never written. It is passed into SetXml and
 * collects every transaction whose category id is not among the written categories. IsDirty raises
 * IsDirtyChanged whenever it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace GF.Common.Objects
{
	/// <summary>
	/// The data of one file: currencies, categories, accounts and their transactions.
	/// In the file it is the content of /root/body (see GetXmlString).
	/// </summary>
	public class DataFile
	{
		private bool isDirty;
		private string password = String.Empty;

		public DataFile()
		{
			Accounts = new List<Account>();
			Categories = new List<Category>();
			Currencies = new List<Currency>();
		}

		public event EventHandler IsDirtyChanged;

		public List<Account> Accounts { get; set; }

		/// <summary>Every category but the "not specified" one.</summary>
		public List<Category> Categories { get; private set; }
		public List<Currency> Currencies { get; private set; }

		/// <summary>Id Guid.Empty; created by CategoryBLL when first needed.</summary>
		public Category NotSpecifiedCategory { get; set; }

		/// <summary>Empty when the file has no password; never null.</summary>
		public string Password
		{
			get { return password; }
			set { password = value ?? String.Empty; }
		}

		public bool IsDirty
		{
			get { return isDirty; }
			set
			{
				// The event fires on every set, even when the new value equals the old one.
				isDirty = value;
				if (IsDirtyChanged != null)
					IsDirtyChanged(this, EventArgs.Empty);
			}
		}

		public int Version
		{
			// A constant. GetXmlString and SetXml neither write nor check it.
			get { return 1; }
		}

		/// <summary>
		/// The body as an XML fragment:
		/// &lt;dataFile&gt;&lt;currencies&gt;&lt;currency/&gt;…&lt;/currencies&gt;&lt;categories&gt;&lt;category/&gt;…&lt;/categories&gt;
		/// &lt;accounts&gt;&lt;account&gt;&lt;transaction/&gt;…&lt;/account&gt;…&lt;/accounts&gt;&lt;/dataFile&gt;
		/// </summary>
		public string GetXmlString()
		{
			// Decimals and dates go through XmlConvert, so the text does not depend on the current
			// culture. Category and account names have no fallback, so a null name makes
			// XAttribute throw. A transaction in the not-specified category is written with
			// categoryId Guid.Empty.
			XElement root = new XElement("dataFile",
				new XElement("currencies", Currencies.Select(c => new XElement("currency",
					new XAttribute("code", c.CurrencyCode), new XAttribute("symbol", c.Symbol), new XAttribute("name", c.Name ?? String.Empty)))),
				new XElement("categories", Categories.Select(c => new XElement("category",
					new XAttribute("id", c.Id), new XAttribute("name", c.Name), new XAttribute("lastUpdate", Date(c.LastUpdate))))),
				new XElement("accounts", Accounts.Select(a => new XElement("account",
					new XAttribute("id", a.Id), new XAttribute("name", a.Name), new XAttribute("currencyCode", a.CurrencyCode),
					new XAttribute("lastUpdate", Date(a.LastUpdate)),
					a.Transactions.Select(t => new XElement("transaction",
						new XAttribute("id", t.Id),
						new XAttribute("type", (int)t.TransactionType),
						new XAttribute("categoryId", t.CategoryId),
						new XAttribute("value", XmlConvert.ToString(t.Value)),
						new XAttribute("balance", XmlConvert.ToString(t.BalanceAfterThis)),
						new XAttribute("timeStamp", Date(t.TransactionTimeStamp)),
						new XAttribute("updateDate", Date(t.UpdateDate)),
						new XAttribute("relatedId", t.RelatedTransferTransactionId),
						new XAttribute("importId", t.ImportId ?? String.Empty),
						new XAttribute("comments", t.Comments ?? String.Empty)))))));

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			// Newlines in attribute values, such as comments, are written as character references.
			// Raw newlines would turn into spaces when the XML is parsed again.
			settings.NewLineHandling = NewLineHandling.Entitize;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(sb, settings))
				root.WriteTo(writer);
			return sb.ToString();
		}

		/// <summary>
		/// Rebuilds the data from /root/body/dataFile of a file: categories, accounts, transactions and
		/// all their links. Category Guid.Empty (or an unknown one) becomes notSpecifiedCategory.
		/// Currencies already held are kept as they are, so accounts share those instances.
		/// </summary>
		public void SetXml(XmlDocument fileXml, Category notSpecifiedCategory)
		{
			XElement root = XElement.Parse(fileXml.SelectSingleNode("/root/body/dataFile").OuterXml);

			NotSpecifiedCategory = notSpecifiedCategory;
			// The same not-specified instance can be passed to many loads. Clearing it first stops
			// transactions from earlier data piling up in it.
			if (notSpecifiedCategory != null)
				notSpecifiedCategory.Transactions.Clear();

			// Only codes not already held are added. If EUR is held and the file lists EUR and
			// USD, only USD is added, and the existing EUR instance keeps its current symbol and
			// name.
			foreach (XElement x in root.Element("currencies").Elements())
			{
				string code = (string)x.Attribute("code");
				if (Currencies.Find(c => c.CurrencyCode == code) == null)
					Currencies.Add(new Currency { CurrencyCode = code, Symbol = (string)x.Attribute("symbol"), Name = (string)x.Attribute("name") });
			}

			// The dictionary lets transactions find their category by id. With a duplicate id, the
			// list keeps both entries but lookups find the last one.
			Categories.Clear();
			Dictionary<Guid, Category> categories = new Dictionary<Guid, Category>();
			foreach (XElement x in root.Element("categories").Elements())
			{
				Category category = new Category();
				category.Id = (Guid)x.Attribute("id");
				category.Name = (string)x.Attribute("name");
				category.LastUpdate = (DateTime)x.Attribute("lastUpdate");
				Categories.Add(category);
				categories[category.Id] = category;
			}

			Accounts.Clear();
			Dictionary<Guid, Transaction> transactions = new Dictionary<Guid, Transaction>();
			foreach (XElement x in root.Element("accounts").Elements())
			{
				Account account = new Account();
				account.Id = (Guid)x.Attribute("id");
				account.Name = (string)x.Attribute("name");
				account.CurrencyCode = (string)x.Attribute("currencyCode");
				// This stays null when the account's code is missing from Currencies.
				account.Currency = Currencies.Find(c => c.CurrencyCode == account.CurrencyCode);
				account.LastUpdate = (DateTime)x.Attribute("lastUpdate");
				Accounts.Add(account);

				foreach (XElement xt in x.Elements())
				{
					Transaction t = new Transaction();
					t.Id = (Guid)xt.Attribute("id");
					t.TransactionType = (TransactionType)(int)xt.Attribute("type");
					t.Account = account;
					t.AccountId = account.Id;
					Category category;
					// An id of Guid.Empty or any unknown id falls back to notSpecifiedCategory.
					// That category must then be non-null, or reading category.Id throws.
					if (!categories.TryGetValue((Guid)xt.Attribute("categoryId"), out category))
						category = notSpecifiedCategory;
					t.Category = category;
					t.CategoryId = category.Id;
					category.Transactions.Add(t);
					t.Value = (decimal)xt.Attribute("value");
					t.BalanceAfterThis = (decimal)xt.Attribute("balance");
					t.TransactionTimeStamp = (DateTime)xt.Attribute("timeStamp");
					t.UpdateDate = (DateTime)xt.Attribute("updateDate");
					t.RelatedTransferTransactionId = (Guid)xt.Attribute("relatedId");
					t.ImportId = (string)xt.Attribute("importId");
					t.Comments = (string)xt.Attribute("comments");
					// Transactions keep their file order; nothing here re-sorts them.
					account.Transactions.Add(t);
					transactions[t.Id] = t;
				}
			}

			// Transfer links are set in a second pass because a partner may sit in an account read
			// later. An empty or unknown related id leaves RelatedTransferTransaction unset.
			foreach (Transaction t in transactions.Values)
			{
				Transaction related;
				if (t.RelatedTransferTransactionId != Guid.Empty && transactions.TryGetValue(t.RelatedTransferTransactionId, out related))
					t.RelatedTransferTransaction = related;
			}
		}

		private static string Date(DateTime value)
		{
			// RoundtripKind keeps the DateTime kind, so a UTC time written with a trailing Z reads
			// back as UTC.
			return XmlConvert.ToString(value, XmlDateTimeSerializationMode.RoundtripKind);
		}
	}
}
