namespace GF.Common.Objects
{
	/// <summary>
	/// Four kinds of transaction. Persist it by number.
	/// </summary>
	public enum TransactionType
	{
		Credit = 0,
		Debit = 1,
		TransferIn = 2,
		TransferOut = 3
	}
}
