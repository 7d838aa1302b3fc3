/*
 * A money account with a name, a currency code and its currency, and a transaction list that
 * starts empty. Each new account gets a fresh Guid, which DataFile.SetXml overwrites with the
 * stored id.
 */
using System;
using System.Collections.Generic;

namespace GF.Common.Objects
{
	public class Account
	{
		public Account()
		{
			Id = Guid.NewGuid();
			Transactions = new List<Transaction>();
		}

		public Guid Id { get; set; }
		public string Name { get; set; }
		public string CurrencyCode { get; set; }
		public Currency Currency { get; set; }
		public DateTime LastUpdate { get; set; }

		/// <summary>Sorted by TransactionComparer.</summary>
		public List<Transaction> Transactions { get; private set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
