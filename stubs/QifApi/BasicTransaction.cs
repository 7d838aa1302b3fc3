// Stand-in for the QifApi library: one transaction record of a QIF file.
using System;

namespace QifApi.Transactions
{
	public class BasicTransaction
	{
		public DateTime Date { get; set; }
		public decimal Amount { get; set; }
		public string Payee { get; set; }
		public string Memo { get; set; }
	}
}
