/*
 * A plain holder for a category name, a currency symbol, a transaction count and a decimal total,
 * with no logic of its own.
 */
namespace GF.Common.Objects
{
	public class SummaryInfo
	{
		public string CategoryName { get; set; }
		public string CurrencySymbol { get; set; }
		public int NumberOfTransactions { get; set; }
		public decimal Total { get; set; }
	}
}
