/*
 * Holds one transaction with its account, category and linked transfer, and classifies it by its
 * type. Each new instance gets a fresh Guid and non-null, empty Comments and ImportId.
 */
using System;

namespace GF.Common.Objects
{
	public class Transaction
	{
		public Transaction()
		{
			Id = Guid.NewGuid();
			Comments = String.Empty;
			ImportId = String.Empty;
		}

		public Guid Id { get; set; }
		public TransactionType TransactionType { get; set; }
		public Guid AccountId { get; set; }
		public Account Account { get; set; }
		public Guid CategoryId { get; set; }
		public Category Category { get; set; }

		/// <summary>Never negative; the sign comes from the type.</summary>
		public decimal Value { get; set; }
		public string Comments { get; set; }
		public DateTime TransactionTimeStamp { get; set; }
		public DateTime UpdateDate { get; set; }
		public decimal BalanceAfterThis { get; set; }
		/// <summary>
		/// Stays Guid.Empty until set, since the constructor leaves it at its default.
		/// </summary>
		public Guid RelatedTransferTransactionId { get; set; }
		public Transaction RelatedTransferTransaction { get; set; }
		public string ImportId { get; set; }

		public bool IsTransfer()
		{
			// Either transfer direction counts here; Credit and Debit do not.
			return TransactionType == TransactionType.TransferIn || TransactionType == TransactionType.TransferOut;
		}

		/// <summary>
		/// Groups Debit with TransferOut, so Credit and TransferIn are the only types giving false.
		/// </summary>
		public bool IsDebitOrTransferOut()
		{
			return TransactionType == TransactionType.Debit || TransactionType == TransactionType.TransferOut;
		}
	}
}
