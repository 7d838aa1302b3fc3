/*
 * Manages the account list held in the shared data file: adding, renaming, deleting, reordering
 * and filtering accounts by currency. Each changing method first checks its input, then records an
 * undo step through SaveHistory, then changes the list and sets IsDirty on the data file. Names
 * are compared ignoring case, so each account name must be unique regardless of case. Deleting an
 * account turns the counterpart of each of its transfers into a plain credit or debit.
 */
using System;
using System.Collections.Generic;
using GF.Common.Objects;
using GF.Common.Utils;
using BRIRETO.Localization;

namespace BRIRETO.BLL {
  public class AccountBLL : BLLBase {
    private CurrencyBLL currencyBLL;

    public AccountBLL(AppGlobals appGlobals) {
      GFAssert.NotNull(appGlobals);
      this.AppGlobals = appGlobals;
      this.currencyBLL = new CurrencyBLL(appGlobals);
    }

    /// <summary>
    /// Returns the constant 30 as the longest allowed account name.
    /// </summary>
    public int GetAccountNameMaximumLength() {
      return 30;
    }

    public List<Account> GetAccounts() {
      // Returns the data file's own list, not a copy, so changes made by the caller change the
      // stored accounts directly.
      return AppGlobals.DataFile.Accounts;
    }

    /// <summary>
    /// Matches ignoring case, so "Cash" and "CASH" find the same account; yields null when no
    /// account matches, as List.Find does.
    /// </summary>
    private Account FindAccountByName(string name) {
      return AppGlobals.DataFile.Accounts.Find(delegate (Account a) { return a.Name.ToLower().Equals(name.ToLower()); });
    }

    public Guid AddAccount(string accountName, string currencyCode) {
      return this.AddAccount(accountName, currencyCode, true);
    }

    /// <summary>
    /// Passing false adds the account without an undo step; the two-argument overload passes true.
    /// </summary>
    public Guid AddAccount(string accountName, string currencyCode, bool saveUndoHistory) {
      GFAssert.NotNull(accountName);
      GFAssert.NotNull(currencyCode);

      // Trimming happens before both checks, so "  Cash " is stored as "Cash" and clashes with an
      // existing "cash".
      accountName = accountName.Trim();
      if (accountName.Length == 0) {
        throw new GFException(GFErrors.AccountNameIsEmpty);
      }

      var existingAccount = this.FindAccountByName(accountName);
      if (existingAccount != null) {
        var ex = new GFException(GFErrors.AccountAlreadyExistsWithName);
        ex.AddParameter(accountName);
        throw ex;
      }

      // The undo step is recorded only after both checks pass, so a rejected name leaves no
      // history entry.
      if (saveUndoHistory) this.AppGlobals.SaveHistory(Res.undoText_AddAccount);

      // The currency is looked up by exact, case-sensitive code; the account keeps both the code
      // and the found object.
      Currency currency = this.AppGlobals.DataFile.Currencies.Find(delegate (Currency c) { return c.CurrencyCode.Equals(currencyCode); });
      Account newAccount = new Account();
      newAccount.Name = accountName;
      newAccount.CurrencyCode = currencyCode;
      newAccount.Currency = currency;
      newAccount.LastUpdate = DateTime.Now;

      this.AppGlobals.DataFile.Accounts.Add(newAccount);
      this.AppGlobals.DataFile.IsDirty = true;

      return newAccount.Id;
    }

    public void UpdateAccount(Guid accountId, string newName, string newCurrencyCode) {
      Account existingAccount = this.AppGlobals.DataFile.Accounts.Find(delegate (Account a) { return a.Id.Equals(accountId); });

      // check if the account name is changed and if the new name is uniqe
      newName = newName.Trim();
      // The duplicate search runs only when the trimmed name differs ignoring case, so an account
      // never clashes with itself; a case-only rename such as "cash" to "Cash" is allowed.
      if (!existingAccount.Name.ToLower().Equals(newName.ToLower())) {
        Account existingAccountWithNewName = this.FindAccountByName(newName);
        if (existingAccountWithNewName != null) {
          var ex = new GFException(GFErrors.AccountAlreadyExistsWithName);
          ex.AddParameter(newName);
          throw ex;
        }
      }

      // check if new account name is empty
      if (newName.Length == 0) {
        throw new GFException(GFErrors.AccountNameIsEmpty);
      }

      // The undo step is recorded after both checks, just before the fields change.
      this.AppGlobals.SaveHistory(Res.undoText_EditAccount);

      Currency currency = this.AppGlobals.DataFile.Currencies.Find(delegate (Currency c) { return c.CurrencyCode.Equals(newCurrencyCode); });
      existingAccount.Name = newName;
      existingAccount.CurrencyCode = newCurrencyCode;
      existingAccount.Currency = currency;
      existingAccount.LastUpdate = DateTime.Now;

      this.AppGlobals.DataFile.IsDirty = true;
    }

    /// <summary>
    /// Linear scan giving the position of the account with the given Id, or -1 when none matches.
    /// </summary>
    private int GetAccountIndexByAccountId(Guid accountId) {
      int index = -1;
      for (int i = 0; i < this.AppGlobals.DataFile.Accounts.Count; i++) {
        if (this.AppGlobals.DataFile.Accounts[i].Id.Equals(accountId)) {
          index = i;
          break;
        }
      }

      return index;
    }

    public void DeleteAccount(Account account) {
      GFAssert.NotNull(account);

      this.AppGlobals.SaveHistory(Res.undoText_DeleteAccount);

      int index = this.GetAccountIndexByAccountId(account.Id);

      // Each transfer's linked transaction on the other account is kept but made ordinary: a
      // TransferOut's counterpart becomes a Credit, a TransferIn's becomes a Debit, and its link
      // and link Id are cleared.
      foreach (var transaction in account.Transactions) {
        if (transaction.TransactionType == TransactionType.TransferOut) {
          transaction.RelatedTransferTransaction.TransactionType = TransactionType.Credit;
          transaction.RelatedTransferTransaction.RelatedTransferTransaction = null;
          transaction.RelatedTransferTransaction.RelatedTransferTransactionId = Guid.Empty;
        }
        else if (transaction.TransactionType == TransactionType.TransferIn) {
          transaction.RelatedTransferTransaction.TransactionType = TransactionType.Debit;
          transaction.RelatedTransferTransaction.RelatedTransferTransaction = null;
          transaction.RelatedTransferTransaction.RelatedTransferTransactionId = Guid.Empty;
        }
      }

      this.AppGlobals.DataFile.Accounts.RemoveAt(index);
      this.AppGlobals.DataFile.IsDirty = true;
    }

    /// <summary>
    /// True only with at least two accounts, so a deletion still leaves one account.
    /// </summary>
    public bool CanDeleteAccount() {
      int count = this.AppGlobals.DataFile.Accounts.Count;
      if (count > 1) return true;

      return false;
    }

    /// <summary>
    /// Rebuilds the list in the order of the given Ids; Ids with no matching account are skipped,
    /// and accounts whose Ids are absent drop out of the new list.
    /// </summary>
    public void SaveAccountsOrder(List<Guid> accountIds) {
      this.AppGlobals.SaveHistory(Res.undoText_AccountsReordering);

      List<Account> sortedAccounts = new List<Account>();
      Account tempAccount = null;
      foreach (Guid accountId in accountIds) {
        tempAccount = this.AppGlobals.DataFile.Accounts.Find(delegate (Account acc) { return acc.Id.Equals(accountId); });
        if (tempAccount != null) sortedAccounts.Add(tempAccount);
      }

      // Dirty is set only when some position now holds a different account; the same order leaves
      // it unchanged, though history was still saved.
      for (int i = 0; i < sortedAccounts.Count; i++) {
        if (!sortedAccounts[i].Id.Equals(this.AppGlobals.DataFile.Accounts[i].Id)) this.AppGlobals.DataFile.IsDirty = true;
      }

      // The list object is replaced, so a list obtained earlier from GetAccounts keeps the old
      // order.
      this.AppGlobals.DataFile.Accounts = sortedAccounts;
    }

    /// <summary>
    /// Retrieves the accounts assigned to a specific currency.
    /// </summary>
    /// <param name="currency"> the currency key obejct</param>
    /// <returns> a list of <see cref="Account"/> </returns>
    public List<Account> GetAccountsByCurrency(Currency currency) {
      // Matches by currency code rather than object identity, so a different Currency object with
      // the same code still counts.
      List<Account> accounts = new List<Account>();
      foreach (Account account in this.AppGlobals.DataFile.Accounts) {
        if (account.Currency.CurrencyCode.Equals(currency.CurrencyCode)) accounts.Add(account);
      }
      return accounts;
    }
  }
}
