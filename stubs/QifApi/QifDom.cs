// Stand-in for the QifApi library: reads the bank, cash, credit card, asset and liability records of a QIF file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using QifApi.Transactions;

namespace QifApi
{
	public class QifDom
	{
		public QifDom()
		{
			AssetTransactions = new List<BasicTransaction>();
			BankTransactions = new List<BasicTransaction>();
			CashTransactions = new List<BasicTransaction>();
			CreditCardTransactions = new List<BasicTransaction>();
			LiabilityTransactions = new List<BasicTransaction>();
		}

		public List<BasicTransaction> AssetTransactions { get; private set; }
		public List<BasicTransaction> BankTransactions { get; private set; }
		public List<BasicTransaction> CashTransactions { get; private set; }
		public List<BasicTransaction> CreditCardTransactions { get; private set; }
		public List<BasicTransaction> LiabilityTransactions { get; private set; }

		public void Import(string fileName)
		{
			List<BasicTransaction> target = null;
			BasicTransaction current = null;
			foreach (string rawLine in File.ReadAllLines(fileName))
			{
				string line = rawLine.Trim();
				if (line.Length == 0)
					continue;
				if (line[0] == '!')
				{
					// Only the bank, cash, card, asset and liability headers select a list; QifApi
					// itself also reads investment, memorized, category, class and account list
					// records, which this stub drops.
					target = ListForHeader(line);
					current = null;
					continue;
				}
				if (target == null)
					continue;
				if (line[0] == '^')
				{
					if (current != null)
						target.Add(current);
					current = null;
					continue;
				}
				if (current == null)
					current = new BasicTransaction();
				string value = line.Substring(1).Trim();
				// Only D, T or U, P and M are kept; unlike QifApi, the other field letters, such
				// as number, category, cleared status and splits, are skipped.
				switch (line[0])
				{
					case 'D': current.Date = ParseDate(value); break;
					case 'T':
					case 'U': current.Amount = ParseAmount(value); break;
					case 'P': current.Payee = value; break;
					case 'M': current.Memo = value; break;
				}
			}
			if (current != null && target != null)
				target.Add(current);
		}

		private List<BasicTransaction> ListForHeader(string header)
		{
			switch (header.Replace(" ", string.Empty).ToLowerInvariant())
			{
				case "!type:bank": return BankTransactions;
				case "!type:cash": return CashTransactions;
				case "!type:ccard": return CreditCardTransactions;
				case "!type:otha": return AssetTransactions;
				case "!type:othl": return LiabilityTransactions;
				default: return null;
			}
		}

		// "1,234.56", "1.234,56", "-12,50": the last of '.' and ',' is the decimal point unless a lone ',' has three digits after it.
		private static decimal ParseAmount(string text)
		{
			text = text.Replace(" ", string.Empty);
			int dot = text.LastIndexOf('.'), comma = text.LastIndexOf(',');
			if (comma > dot && (dot >= 0 || text.Length - comma - 1 != 3))
				text = text.Replace(".", string.Empty).Replace(',', '.');
			else
				text = text.Replace(",", string.Empty);
			return decimal.Parse(text, NumberStyles.Number, CultureInfo.InvariantCulture);
		}

		// Month first as QIF writes it ("12/31/2004", "1/ 5'04"), day first when the first number cannot be a month, or year first ("2004-12-31").
		private static DateTime ParseDate(string text)
		{
			bool apostrophe = text.Contains("'");
			string[] parts = text.Replace(" ", string.Empty).Split(new[] { '/', '\'', '-', '.' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length != 3)
				throw new FormatException("Bad QIF date: " + text);
			int a = int.Parse(parts[0], CultureInfo.InvariantCulture);
			int b = int.Parse(parts[1], CultureInfo.InvariantCulture);
			int c = int.Parse(parts[2], CultureInfo.InvariantCulture);
			if (parts[0].Length == 4)
				return new DateTime(a, b, c);
			if (c < 100)
				c += apostrophe || c < 50 ? 2000 : 1900;
			return a > 12 ? new DateTime(c, b, a) : new DateTime(c, a, b);
		}
	}
}
