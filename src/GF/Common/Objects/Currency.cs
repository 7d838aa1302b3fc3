/*
 * A currency identified by its code, shown as "Name (Symbol)".
 */
namespace GF.Common.Objects
{
	public class Currency
	{
		public string CurrencyCode { get; set; }
		public string Symbol { get; set; }
		public string Name { get; set; }

		public override string ToString()
		{
			return Name + " (" + Symbol + ")";
		}
	}
}
