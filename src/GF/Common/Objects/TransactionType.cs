namespace GF.Common.Objects
{
	/// <summary>
	/// Four kinds of transaction; the other names are aliases, so every spelling compares equal.
	/// Persist it by number: ToString() cannot tell the aliases apart.
	/// </summary>
	public enum TransactionType
	{
		credit = 0,
		debit = 1,
		transferIn = 2,
		transferOut = 3,

		Credit = credit,
		Deposit = credit,
		Income = credit,
		Receipt = credit,

		Debit = debit,
		Withdrawal = debit,
		Expense = debit,

		TransferIn = transferIn,
		TransferFromAccount = transferIn,
		Refund = transferIn,
		ReceivableDebt = transferIn,

		TransferOut = transferOut,
		TransferToAccount = transferOut,
		Transfer = transferOut,
		PayableDebt = transferOut
	}
}
