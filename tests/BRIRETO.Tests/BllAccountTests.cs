/*
 * Checks the account rules of AccountBLL on the fresh data file that BllTestBase builds: the
 * contents of a new file, name validation, renaming and changing currency, reordering, deleting,
 * and what a deletion does to transfers.
 */
using System;
using System.Collections.Generic;
using BRIRETO.Localization;
using GF.Common.Objects;
using Xunit;

namespace BRIRETO.Tests
{
	public class BllAccountTests : BllTestBase
	{
		[Fact]
		public void NewFileHasDefaultCategoriesCurrenciesAndAccount()
		{
			// A new file is built with fixed defaults, and building it leaves nothing to save or
			// undo.
			Assert.Equal(21, app.DataFile.Categories.Count);
			Assert.NotNull(FindCategory("Groceries"));
			Assert.Equal(16, app.DataFile.Currencies.Count);
			Account cash = Assert.Single(app.DataFile.Accounts);
			Assert.Equal(Res.defaultAccountName, cash.Name);
			Assert.Same(app.DataFile.Currencies.Find(c => c.CurrencyCode == Res.defaultCurrencyCode), cash.Currency);
			Assert.False(app.DataFile.IsDirty);
			Assert.False(app.History.CanUndo);
		}

		[Fact]
		public void AccountNameMustBeGivenAndUnique()
		{
			GFException empty = Assert.Throws<GFException>(() => accounts.AddAccount("  ", "USD"));
			Assert.Equal(Res.accountNameCannotBeEmpty, empty.Message);

			// The default name, upper-cased and padded, still clashes. Names are therefore trimmed
			// and compared without case, and the message quotes the trimmed name.
			string twin = " " + Res.defaultAccountName.ToUpper() + " ";
			GFException duplicate = Assert.Throws<GFException>(() => accounts.AddAccount(twin, "USD"));
			Assert.Equal(String.Format(Res.accountAlreadyExists, twin.Trim()), duplicate.Message);

			Account bank = AddAccount("Bank");
			Assert.Throws<GFException>(() => accounts.UpdateAccount(bank.Id, Res.defaultAccountName, "USD"));
			Assert.Throws<GFException>(() => accounts.UpdateAccount(bank.Id, "", "USD"));
			// None of the four refused calls changed the list: only Cash and Bank remain.
			Assert.Equal(2, app.DataFile.Accounts.Count);
		}

		[Fact]
		public void AccountsAreEditedReorderedAndDeleted()
		{
			Account bank = AddAccount("Bank");
			Assert.True(app.DataFile.IsDirty);

			accounts.UpdateAccount(bank.Id, "Savings", "EUR");
			Assert.Equal("Savings", bank.Name);
			Assert.Same(app.DataFile.Currencies.Find(c => c.CurrencyCode == "EUR"), bank.Currency);
			// Cash keeps its own currency, so only the edited account is listed under EUR.
			Assert.Equal(new[] { bank }, accounts.GetAccountsByCurrency(bank.Currency));

			accounts.SaveAccountsOrder(new List<Guid> { bank.Id, Cash.Id });
			Assert.Equal("Savings", app.DataFile.Accounts[0].Name);

			// Deletion is allowed while more than one account exists, and the last account can't
			// be removed.
			Assert.True(accounts.CanDeleteAccount());
			accounts.DeleteAccount(bank);
			Assert.Equal(Res.defaultAccountName, Assert.Single(app.DataFile.Accounts).Name);
			Assert.False(accounts.CanDeleteAccount());
		}

		[Fact]
		public void DeletingAnAccountTurnsItsTransfersIntoPlainTransactions()
		{
			Account bank = AddAccount("Bank");
			Transaction transferOut = transactions.AddTranfer(Cash, bank, FindCategory("Cash"), new DateTime(2024, 3, 1), "9:00 AM", "10", "10", "");

			accounts.DeleteAccount(bank);

			// With its counterpart gone, the outgoing side stays in Cash as a debit of 10 with
			// both links cleared.
			Assert.Equal(TransactionType.Debit, transferOut.TransactionType);
			Assert.Null(transferOut.RelatedTransferTransaction);
			Assert.Equal(Guid.Empty, transferOut.RelatedTransferTransactionId);
			Assert.Equal(-10m, transactions.GetFinalBalance(Cash));
		}
	}
}
