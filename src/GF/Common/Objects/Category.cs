/*
 * A transaction category with its own list of transactions. A new one gets a fresh Guid, which is
 * replaced by the stored id on load.
 */
using System;
using System.Collections.Generic;

namespace GF.Common.Objects
{
	public class Category
	{
		public Category()
		{
			Id = Guid.NewGuid();
			Transactions = new List<Transaction>();
		}

		public Guid Id { get; set; }
		public string Name { get; set; }
		public DateTime LastUpdate { get; set; }
		public List<Transaction> Transactions { get; private set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
