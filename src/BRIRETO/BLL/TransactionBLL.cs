/*
 * Keeps each account's transaction list sorted and its running balances correct as credits, debits
 * and paired transfers are added, changed and deleted, and answers date-range, balance and export
 * queries over those lists. Every change follows the same path: check the input, parse the time,
 * save an undo snapshot through AppGlobals, find the entry's index with getIndexIncrementalInsert,
 * remove or insert it in the account list, recompute balances from the first affected index with
 * CalculateBalances, keep the category lists in step, and mark the data file dirty. All lookups
 * rely on each account list staying sorted by the shared TransactionComparer, so an entry must be
 * found before its sort fields change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GF.Common.Objects;
using BRIRETO.Localization;
using GF.Common.Utils;
using System.IO;
using System.Xml;
using System.Threading;

namespace BRIRETO.BLL
{
    public class TransactionBLL : BLLBase
    {
        /// <summary>
        /// One comparer shared by every instance and used for sorting, binary search and insert
        /// positions. Every account list must stay ordered by this same comparer, or the searches
        /// below return wrong indexes.
        /// </summary>
        public static TransactionComparer TransactionComparer;

        // STATIC constructor
        static TransactionBLL()
        {
            TransactionComparer = new TransactionComparer();
        }
        /// <summary>
        /// Every other method reads the data file, its accounts and the undo history through the
        /// AppGlobals given here, so it must not be null.
        /// </summary>
        public TransactionBLL(AppGlobals appGlobals)
        {
            GFAssert.NotNull(appGlobals);
            this.AppGlobals = appGlobals;
        }

        /// <summary>
        /// Fixed limit for the caller to apply; the methods below store comments as given, after
        /// trimming, and do not check their length.
        /// </summary>
        public int GetCommentsMaximumLength()
        {
            return 3000;
        }

        /// <summary>
        /// Sorts in place with the shared comparer, which puts a list into the order that the
        /// binary searches below expect.
        /// </summary>
        public void SortTransactions(List<Transaction> transactions)
        {
            transactions.Sort(TransactionComparer);
        }

        /// <summary>
        /// Only the hour and minute of the result are used later; callers combine them with a
        /// separate date. The initial DateTime.Now is always replaced by TryParseExact, which sets
        /// the out value even when it fails.
        /// </summary>
        private DateTime convertTime(string timeStr)
        {
            DateTime time = DateTime.Now;
            // The format needs a 12-hour clock with AM/PM designators from GFAppInfo.GFCulture,
            // for example "9:05 PM" gives 21:05. Text without a designator, or with a 24-hour
            // value such as "21:05", fails and raises the localized GFException.
            if (!DateTime.TryParseExact(timeStr, "h:mm tt", GFAppInfo.GFCulture,
                    DateTimeStyles.None, out time))
            {
                GFException gfe = new GFException(Res.exception_invalidTimeEntered_message);
                gfe.AddParameter(Res.exception_invalidTimeEntered_button);
                throw gfe;
            }                

            return time;
        }

        /// <summary>
        /// Returns where the transaction belongs in a list sorted by the comparer, or, for a
        /// transaction already in the list, the index BinarySearch reports for an entry that
        /// compares equal. An empty list gives 0. For entries A &lt; B &lt; C, a new X above C
        /// gives 3 without searching, X between B and C gets ~(-3) = 2 from BinarySearch, and X at
        /// or below A gives 0.
        /// </summary>
        private int getIndexIncrementalInsert(List<Transaction> sortedTransactions, Transaction transaction)
        {
            int insertPosition = 0;

            int count = sortedTransactions.Count;
            if (count > 0)
            {
                // The cheap checks against the last and first entries handle appends and fronts
                // without a search, and also keep BinarySearch away from the edge cases.
                if (TransactionComparer.Compare(transaction, sortedTransactions[count - 1]) > 0)
                {
                    // easy one - put at end
                    insertPosition = count;
                }
                else if (TransactionComparer.Compare(transaction, sortedTransactions[0]) > 0)
                {
                    //normal situation, can use BinarySearch
                    insertPosition = sortedTransactions.BinarySearch(transaction, TransactionComparer);
                }
            }

            // BinarySearch returns the bitwise complement of the insertion point when no equal
            // entry exists; complementing it again gives the real index. A found match or an edge
            // case is already non-negative and is left as it is.
            if (insertPosition < 0)
                insertPosition = ~insertPosition;

            return insertPosition; 
        }

        /// <summary>
        /// Same as the full overload, but always saves an undo snapshot.
        /// </summary>
        public Transaction AddCreditOrDebit(TransactionType transactionType, Account account,
            Category category, string valueString, string comments,
            DateTime date, string time)
        {
            return AddCreditOrDebit(transactionType, account,
                category, valueString, comments,
                date, time, true);
        }

        /// <summary>
        /// Builds a credit or debit, places it at its sorted position in the account, recomputes
        /// balances from that position onward and adds it to the category. When saveHistory is
        /// false no undo entry is written, so the caller owns the undo step.
        /// </summary>
        public Transaction AddCreditOrDebit(TransactionType transactionType, Account account,
            Category category, string valueString, string comments,
            DateTime date, string time, bool saveHistory)
        {
            Transaction transaction = null;
            decimal value = 0;

            if (transactionType != TransactionType.Credit && transactionType != TransactionType.Debit)
            {
                throw new ArgumentException();
            }

            GFAssert.NotNull(account);
            GFAssert.NotNull(category);
            GFAssert.NotNullOrEmpty(valueString);
            GFAssert.NotNull(comments);
            GFAssert.NotNullOrEmpty(time);

            transaction = new Transaction();
            transaction.TransactionType = transactionType;
            transaction.AccountId = account.Id;
            transaction.Account = account;
            transaction.CategoryId = category.Id;
            transaction.Category = category;
            // Parsing uses the thread's current culture, so "1,50" reads as 1.50 only where the
            // comma is the decimal separator. Text that does not parse throws before any history
            // is saved or any list changes.
            value = decimal.Parse(valueString, Thread.CurrentThread.CurrentCulture);
            transaction.Value = value;
            transaction.Comments = comments.Trim();

            // An invalid time throws here, before the undo snapshot and before any list changes.
            DateTime timeAsDateTime = convertTime(time);
            // Seconds are always zero; the date comes from the date argument and only the hour and
            // minute come from the parsed time.
            transaction.TransactionTimeStamp = new DateTime(date.Year, date.Month, date.Day,
                timeAsDateTime.Hour, timeAsDateTime.Minute, 0);


            transaction.UpdateDate = DateTime.Now;

            // The snapshot is taken just before the lists change, so undoing returns to the state
            // before this insert.
            if (saveHistory)
                AppGlobals.SaveHistory(Res.undoText_AddCreditOrDebit);

            // The position must be found before inserting, because CalculateBalances needs the new
            // entry's index to start from the balance just before it.
            int insertPosition = getIndexIncrementalInsert(account.Transactions, transaction);
            account.Transactions.Insert(insertPosition, transaction);
            // Only entries from the insert position onward can change. For example, if the
            // previous balance is 100 and a credit of 50 goes in, it gets 150 and every later
            // entry moves up by 50.
            CalculateBalances(account.Transactions, insertPosition);
            category.Transactions.Add(transaction);

            AppGlobals.DataFile.IsDirty = true;
            return transaction;
        }

        /// <summary>
        /// Changes an existing credit or debit in place. It may move the transaction between
        /// categories and to a new sorted position in its account; the account itself never
        /// changes.
        /// </summary>
        public Transaction UpdateCreditOrDebit(Transaction transaction,
            TransactionType transactionType, Category category, string valueString,
            string comments, DateTime date, string time)
        {
            DateTime timeVal = DateTime.Now;

            if (transactionType != TransactionType.Credit && transactionType != TransactionType.Debit)
            {
                throw new ArgumentException();
            }

            GFAssert.NotNull(transaction);
            GFAssert.NotNull(category);
            GFAssert.NotNullOrEmpty(valueString);
            GFAssert.NotNull(comments);
            GFAssert.NotNullOrEmpty(time);

            // The time is parsed before the undo snapshot, so a bad time leaves both the history
            // and the data unchanged.
            timeVal = convertTime(time);
            AppGlobals.SaveHistory(Res.undoText_UpdateCreditOrDebit);

            transaction.TransactionType = transactionType;
            // The transaction moves between category lists only when the category really changes,
            // so it is never added twice to the same list.
            if (!category.Id.Equals(transaction.CategoryId))
            {
                //remove from old category and update transaction
                transaction.Category.Transactions.Remove(transaction);
                transaction.CategoryId = category.Id;
                transaction.Category = category;
                category.Transactions.Add(transaction);
            }

            decimal value = decimal.Parse(valueString, Thread.CurrentThread.CurrentCulture);
            transaction.Value = value;
            transaction.Comments = comments.Trim();

            Account account = transaction.Account;

            //Remove Transaction in oldPosition
            int oldPosition = getIndexIncrementalInsert(account.Transactions, transaction);
            // The old index must be found while the transaction still holds its old timestamp;
            // once the timestamp is changed, the binary search would look in the wrong place.
            account.Transactions.RemoveAt(oldPosition);

            //change time stamp
            transaction.TransactionTimeStamp = new DateTime(date.Year, date.Month, date.Day, timeVal.Hour, timeVal.Minute, 0);
            transaction.UpdateDate = DateTime.Now;

            //Add tranaction in new position
            int newPosition = getIndexIncrementalInsert(account.Transactions, transaction);
            // The new index is searched with the transaction already removed, so it counts only
            // the other entries.
            account.Transactions.Insert(newPosition, transaction);
            // Balances are recomputed from the lower of the two indexes, because every entry
            // between them shifted. For example, moving from 5 to 2 or from 2 to 5 both recompute
            // from 2.
            CalculateBalances(account.Transactions, (oldPosition < newPosition ? oldPosition : newPosition));

            AppGlobals.DataFile.IsDirty = true;
            return transaction;
        }

        /// <summary>
        /// Removes a credit or debit from its account and category and recomputes the later
        /// balances; transfers are rejected and go through DeleteTransfer.
        /// </summary>
        public void DeleteCreditOrDebit(Transaction transaction)
        {
            GFAssert.NotNull(transaction);
            if (transaction.TransactionType != TransactionType.Credit && transaction.TransactionType != TransactionType.Debit)
            {
                throw new ArgumentException();
            }

            AppGlobals.SaveHistory(Res.undoText_DeleteCreditOrDebit);

            Account account = transaction.Account;

            //Remove Transaction
            int oldPosition = getIndexIncrementalInsert(account.Transactions, transaction);
            // After removal the next entry takes the old index, so recomputing from there starts
            // from the balance just before the deleted one.
            account.Transactions.RemoveAt(oldPosition);
            CalculateBalances(account.Transactions, oldPosition);

            transaction.Category.Transactions.Remove(transaction);
            
            AppGlobals.DataFile.IsDirty = true;
        }

        /// <summary>
        /// Creates a transfer as two linked transactions, TransferOut in the source account and
        /// TransferIn in the destination, with the same timestamp, category and comments. It
        /// returns the TransferOut half.
        /// </summary>
        public Transaction AddTranfer(Account sourceAccount, Account destAccount,
            Category category, DateTime date, string time, string sourceValueString,
            string destValueString, string comments)
        {
            GFAssert.NotNull(sourceAccount);
            GFAssert.NotNull(destAccount);
            GFAssert.NotNull(category);
            GFAssert.NotNullOrEmpty(time);
            GFAssert.NotNullOrEmpty(sourceValueString);
            GFAssert.NotNullOrEmpty(destValueString);
            GFAssert.NotNull(comments);

            // Both halves would end up in the same account list, so the same account is refused.
            if (sourceAccount.Id.Equals(destAccount.Id))
                throw new ArgumentException(Res.exception_sourceAndDestAreTheSameAccount);

            DateTime timeVal = convertTime(time);

            // With equal currency codes the destination string is replaced by the source string,
            // so both halves carry the same amount and destValueString is ignored.
            if (sourceAccount.Currency.CurrencyCode.Equals(destAccount.Currency.CurrencyCode))
                destValueString = sourceValueString;

            //Create tranfer out
            Transaction transferOut = new Transaction();
            Transaction transferIn = new Transaction();

            // Each half points to the other both by reference and by Id, which is how the update,
            // delete and display code finds the partner.
            transferOut.RelatedTransferTransaction = transferIn;
            transferOut.RelatedTransferTransactionId = transferIn.Id;
            transferIn.RelatedTransferTransaction = transferOut;
            transferIn.RelatedTransferTransactionId = transferOut.Id;

            transferOut.TransactionType = TransactionType.TransferOut;
            transferIn.TransactionType = TransactionType.TransferIn;

            transferOut.Account = sourceAccount;
            transferOut.AccountId = sourceAccount.Id;
            transferOut.Category = category;
            transferOut.CategoryId = category.Id;
            transferIn.Account = destAccount;
            transferIn.AccountId = destAccount.Id;
            transferIn.Category = category;
            transferIn.CategoryId = category.Id;

            // Both strings are parsed with the current culture before the snapshot, so a bad
            // amount throws with nothing changed.
            decimal sourceValue = decimal.Parse(sourceValueString, Thread.CurrentThread.CurrentCulture);
            decimal destValue = decimal.Parse(destValueString, Thread.CurrentThread.CurrentCulture);
            transferOut.Value = sourceValue;
            transferOut.Comments = comments;
            transferIn.Value = destValue;
            transferIn.Comments = comments;

            transferOut.TransactionTimeStamp = new DateTime(date.Year, date.Month, date.Day, timeVal.Hour, timeVal.Minute, 0);
            transferIn.TransactionTimeStamp = transferOut.TransactionTimeStamp;
            transferOut.UpdateDate = DateTime.Now;
            transferIn.UpdateDate = transferOut.UpdateDate;

            // The snapshot comes after all the objects are built but before either account list
            // changes, so a single undo removes both halves.
            AppGlobals.SaveHistory(Res.undoText_AddTranfer);

            //Add tranaction in new position
            int position = getIndexIncrementalInsert(sourceAccount.Transactions, transferOut);
            // The source and destination lists are separate, so each half gets its own insert
            // position and its own balance recompute.
            sourceAccount.Transactions.Insert(position, transferOut);
            CalculateBalances(sourceAccount.Transactions, position);

            position = getIndexIncrementalInsert(destAccount.Transactions, transferIn);
            destAccount.Transactions.Insert(position, transferIn);
            CalculateBalances(destAccount.Transactions, position);

            // Both halves go into the same category list, so a category holds two entries for one
            // transfer.
            category.Transactions.Add(transferOut);
            category.Transactions.Add(transferIn);

            AppGlobals.DataFile.IsDirty = true;
            return transferOut;
        }

        /// <summary>
        /// Updates both halves of a transfer from the TransferOut half: the category, the amounts,
        /// the comments and the timestamp. The two accounts stay the same, and each half is moved
        /// to its new sorted position in its own account.
        /// </summary>
        public Transaction UpdateTranfer(Transaction transferOut,
            Category category, DateTime date, string time, string sourceValueString,
            string destValueString, string comments)
        {
            GFAssert.NotNull(transferOut);
            GFAssert.NotNull(category);
            GFAssert.NotNullOrEmpty(time);
            GFAssert.NotNullOrEmpty(sourceValueString);
            GFAssert.NotNullOrEmpty(destValueString);
            GFAssert.NotNull(comments);

            DateTime timeVal = convertTime(time);
            AppGlobals.SaveHistory(Res.undoText_UpdateTranfer);

            // The destination account is read from the partner half, so the pair links must
            // already be in place.
            Transaction transferIn = transferOut.RelatedTransferTransaction;
            Account sourceAccount = transferOut.Account;
            Account destAccount = transferIn.Account;

            //Update categories
            if (!category.Id.Equals(transferOut.CategoryId))
            {
                //remove from old category and update transaction
                transferOut.Category.Transactions.Remove(transferOut);
                transferIn.Category.Transactions.Remove(transferIn);

                transferOut.CategoryId = category.Id;
                transferOut.Category = category;
                category.Transactions.Add(transferOut);
                transferIn.CategoryId = category.Id;
                transferIn.Category = category;
                category.Transactions.Add(transferIn);
            }

            // As when adding, equal currency codes make the destination amount copy the source
            // amount.
            if (transferOut.Account.Currency.CurrencyCode.Equals(transferIn.Account.Currency.CurrencyCode))
                destValueString = sourceValueString;

            //Update values
            decimal sourceValue = decimal.Parse(sourceValueString, Thread.CurrentThread.CurrentCulture);
            decimal destValue = decimal.Parse(destValueString, Thread.CurrentThread.CurrentCulture);
            transferOut.Value = sourceValue;
            transferOut.Comments = comments;
            transferIn.Value = destValue;
            transferIn.Comments = comments;

            //Remove and replace tranaction in same accounts
            int fromPosition = getIndexIncrementalInsert(sourceAccount.Transactions, transferOut);
            // Both halves are removed while they still hold the old timestamp, since the search
            // depends on it.
            sourceAccount.Transactions.RemoveAt(fromPosition);

            // Both halves are removed before either is reinserted, so each new position is
            // searched in a list without its old entry.
            int toPosition = getIndexIncrementalInsert(destAccount.Transactions, transferIn);
            destAccount.Transactions.RemoveAt(toPosition);

            //change time stamp
            transferOut.TransactionTimeStamp = new DateTime(date.Year, date.Month, date.Day, timeVal.Hour, timeVal.Minute, 0);
            transferOut.UpdateDate = DateTime.Now;
            transferIn.TransactionTimeStamp = transferOut.TransactionTimeStamp;
            transferIn.UpdateDate = transferOut.UpdateDate;

            //Add tranaction in new positions
            int newFromPosition = getIndexIncrementalInsert(sourceAccount.Transactions, transferOut);
            // The updated timestamp and UpdateDate are in place before these searches, so the new
            // positions reflect them.
            sourceAccount.Transactions.Insert(newFromPosition, transferOut);

            int newToPosition = getIndexIncrementalInsert(destAccount.Transactions, transferIn);
            destAccount.Transactions.Insert(newToPosition, transferIn);

            // Each account is recomputed from the lower of its old and new index, because every
            // entry between them shifted.
            CalculateBalances(sourceAccount.Transactions, (fromPosition < newFromPosition ? fromPosition : newFromPosition));
            CalculateBalances(destAccount.Transactions, (toPosition < newToPosition ? toPosition : newToPosition));

            AppGlobals.DataFile.IsDirty = true;
            return transferOut;
        }

        /// <summary>
        /// Either half of a transfer may be passed; here "source" simply means the passed half's
        /// account and "dest" its partner's account. Both halves are removed from their accounts
        /// and categories under one undo entry.
        /// </summary>
        public void DeleteTransfer(Transaction transaction)
         {         
            GFAssert.NotNull(transaction);
            if (!transaction.IsTransfer())
            {
                throw new ArgumentException();
            }

            AppGlobals.SaveHistory(Res.undoText_DeleteTransfer);

            // The partner must still be linked, since its account and its category are both
            // reached through RelatedTransferTransaction.
            Account sourceAccount = transaction.Account;
            Account destAccount = transaction.RelatedTransferTransaction.Account;

            //Remove transfer transactions
            int oldPosition = getIndexIncrementalInsert(sourceAccount.Transactions, transaction);
            sourceAccount.Transactions.RemoveAt(oldPosition);
            CalculateBalances(sourceAccount.Transactions, oldPosition);

            // The partner is found with the same comparer search; removing the first half from a
            // different account does not affect this index.
            oldPosition = getIndexIncrementalInsert(destAccount.Transactions, transaction.RelatedTransferTransaction);
            destAccount.Transactions.RemoveAt(oldPosition);
            CalculateBalances(destAccount.Transactions, oldPosition);

            transaction.Category.Transactions.Remove(transaction);
            transaction.RelatedTransferTransaction.Category.Transactions.Remove(transaction.RelatedTransferTransaction);

            AppGlobals.DataFile.IsDirty = true;
        }

        /// <summary>
        /// Returns the account's entries from the start of startDate's day to the end of endDate's
        /// day as a new list copied from the sorted account list. The two positions come from
        /// searching with dummy transactions that are never stored.
        /// </summary>
        public List<Transaction> GetTransactionsByAccountIdAndDates(Guid accountId,
            DateTime startDate, DateTime endDate)
        {
            List<Transaction> transactions = null;

            Account account = this.getAccount(accountId);

            //create dummies with times set to min and max in day
            //add check on UpdateDate before calling index Of (binary Search)
            Transaction transactionStart = new Transaction();
            // Time 00:00:00.000 on the start day. With equal timestamps, the extreme UpdateDate
            // values decide where the dummies fall next to real entries, as far as the comparer
            // uses UpdateDate.
            transactionStart.TransactionTimeStamp = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0, 0);
            transactionStart.UpdateDate = DateTime.MinValue;
            Transaction transactionEnd = new Transaction();
            transactionEnd.TransactionTimeStamp = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59, 999);
            transactionEnd.UpdateDate = DateTime.MaxValue;

            // Both positions are insertion points, so the range includes whatever lies between
            // them. When endDate is before startDate, the count can go negative and GetRange
            // throws.
            int startPosition = getIndexIncrementalInsert(account.Transactions, transactionStart);

            //look for end date greater than end date dummy transaction
            int endPosition = getIndexIncrementalInsert(account.Transactions, transactionEnd);

            // With start index 3 and end index 7, GetRange copies the four entries at 3 to 6.
            transactions = account.Transactions.GetRange(startPosition, endPosition - startPosition);

            return transactions;
        }

        /// <summary>
        /// Returns the entries of the calendar month that holds the account's last transaction,
        /// using the same dummy-transaction search as the date-range query. The dummy bounds come
        /// from DateUtils.
        /// </summary>
        public List<Transaction> GetLastTransactionSet(Guid accountId)
        {
            Account account = this.getAccount(accountId);

            Transaction transaction = null;
            if (account.Transactions.Count > 0) {

                transaction = account.Transactions[account.Transactions.Count - 1];

                // The last entry in sorted order fixes the month, which may be a future month.
                DateTime firstDayThisMonth = DateUtils.GetFirstDayOfMonth(transaction.TransactionTimeStamp);
                DateTime lastDayThisMonth = DateUtils.GetLastDayOfMonth(transaction.TransactionTimeStamp);

                Transaction transactionStart = new Transaction();
                transactionStart.TransactionTimeStamp = firstDayThisMonth;
                Transaction transactionEnd = new Transaction();
                transactionEnd.TransactionTimeStamp = lastDayThisMonth;

                // These dummies leave UpdateDate at the Transaction default, unlike the date-range
                // query, so entries with equal timestamps may fall on either side of them.
                int startPosition = getIndexIncrementalInsert(account.Transactions, transactionStart);

                //look for end date greater than end date dummy transaction
                int endPosition = getIndexIncrementalInsert(account.Transactions, transactionEnd);

                
                // Copies the part of the list between the two insertion points.
                List<Transaction> transactions = account.Transactions.GetRange(startPosition, endPosition - startPosition);


                return transactions;
            }

            // An account with no transactions gives an empty list, not null.
            return new List<Transaction>();

        }

        private Account getAccount(Guid id)
        {
            return AppGlobals.DataFile.Accounts.Find(
                delegate(Account account) { return account.Id.Equals(id); }
                );
        }

        /// <summary>
        /// Parses with the current culture, so "0", "0.00" and "-0" all count as zero. Text that
        /// does not parse throws a FormatException.
        /// </summary>
        public bool IsValueZero(string valueString)
        {
            decimal value = decimal.Parse(valueString, Thread.CurrentThread.CurrentCulture);
            if (value == 0) return true;

            return false;
        }

        /// <summary>
        /// Compares by Id with the category that CategoryBLL reports as "not specified".
        /// </summary>
        public bool IsNotSpecifiedCategory(Category category)
        {
            CategoryBLL blCat = new CategoryBLL(AppGlobals);
            Category notSpecfiedCategory = blCat.GetNotSpecifiedCategory();

            if (category.Id.Equals(notSpecfiedCategory.Id))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A transfer needs two different accounts, so it is offered only when at least two exist.
        /// </summary>
        public bool EnableTransfer()
        {
            if (AppGlobals.DataFile.Accounts.Count > 1)
                return true;

            return false;
        }

        /// <summary>
        /// The earliest entry in sorted order, or null for an empty account.
        /// </summary>
        public Transaction GetFirstTransaction(Account account)
        {
            if (account.Transactions.Count > 0)
                return account.Transactions[0];

            return null;
        }

        /// <summary>
        /// The latest entry in sorted order, or null for an empty account.
        /// </summary>
        public Transaction GetLastTransaction(Account account)
        {
            if (account.Transactions.Count > 0)
                return account.Transactions[account.Transactions.Count - 1];

            return null;
        }

        /// <summary>
        /// Rewrites BalanceAfterThis from the given index to the end of the list, starting from the
        /// previous entry's stored balance, or from 0 at index 0. It trusts every entry before the
        /// index to be up to date.
        /// </summary>
        public void CalculateBalances(List<Transaction> sortedTransactions, int position)
        {
            decimal balance = 0;

            //Get balance at first transaction
            if (position > 0)
                balance = sortedTransactions[position - 1].BalanceAfterThis;

            Transaction transaction = null;
            // An index equal to the list count, after removing the last entry, runs no loop and
            // changes nothing.
            for (int i = position; i < sortedTransactions.Count; i++)
            {
                transaction = sortedTransactions[i];

                // Credits and incoming transfers add to the balance and debits and outgoing
                // transfers subtract from it. For example, 100, then a debit of 30, then a
                // TransferIn of 20 gives 70 and 90.
                if (transaction.TransactionType == TransactionType.Credit || transaction.TransactionType == TransactionType.TransferIn)
                {
                    balance += transaction.Value;
                }
                else if (transaction.TransactionType == TransactionType.Debit || transaction.TransactionType == TransactionType.TransferOut)
                {
                    balance -= transaction.Value;
                }

                // Any other type leaves the balance unchanged but still gets the running total
                // stored.
                transaction.BalanceAfterThis = balance;
            }
        }

        /// <summary>
        /// The last entry's stored balance, which includes future-dated entries; 0 when the account
        /// is empty.
        /// </summary>
        public decimal GetFinalBalance(Account account)
        {
            if (account.Transactions.Count > 0)
                return account.Transactions[account.Transactions.Count - 1].BalanceAfterThis;

            return 0;
        }

        /// <summary>
        /// Balance as of the end of today: the stored balance of the last entry whose timestamp is
        /// not later than today at 23:59:59.999, ignoring future entries.
        /// </summary>
        public decimal GetCurrentBalance(Account account)
        {
            Transaction transaction = null;

            DateTime timeVal = DateTime.Now;
            // The cut-off includes every entry of today, whatever its time.
            DateTime endOfDay = new DateTime(timeVal.Year, timeVal.Month, timeVal.Day,
                23, 59, 59, 999);
            foreach (Transaction t in account.Transactions)
            {
                // Because the list is sorted, the first entry past the cut-off ends the scan;
                // every later entry is also past it.
                if (t.TransactionTimeStamp > endOfDay)
                {
                    break;
                }

                transaction = t;
            }

            if (transaction == null)
                return 0;

            return transaction.BalanceAfterThis;
        }

        /// <summary>
        /// Collects the entries from the given accounts whose timestamp lies within dateFrom and
        /// dateTo, both bounds included, and whose category and type are in the given lists. The
        /// result is a new list sorted by the shared comparer.
        /// </summary>
        public List<Transaction> GetTransactions(DateTime dateFrom, DateTime dateTo,
            List<Category> categories, List<Account> accounts, List<TransactionType> transactionTypes)
        {
            GFAssert.NotNull(categories);
            GFAssert.NotNull(accounts);
            // An empty category or account list would always give nothing, so it is refused with a
            // localized error.
            if (categories.Count == 0)
                throw new GFException(Res.exception_at_least_one_category);
            if (accounts.Count == 0)
                throw new GFException(Res.exception_at_least_one_account);

            List<Transaction> transactions = new List<Transaction>();
            foreach (Account account in accounts)
            {
                foreach (Transaction transaction in account.Transactions)
                {
                    // The date bounds are compared exactly, with their time parts, so a dateTo at
                    // midnight leaves out the rest of that day.
                    if (transaction.TransactionTimeStamp >= dateFrom &&
                        transaction.TransactionTimeStamp <= dateTo &&
                        categories.Contains(transaction.Category) &&
                        transactionTypes.Contains(transaction.TransactionType))
                    {
                        transactions.Add(transaction);
                    }
                }
            }

            // Entries from several accounts come in one account after another, so sorting merges
            // them into a single order.
            transactions.Sort(TransactionComparer);

            return transactions;
        }

        /// <summary>
        /// Localized type label; for transfers it includes the partner's account name, so the pair
        /// link must be set.
        /// </summary>
        public string GetTransactionTypeText(Transaction transaction)
        {
            switch (transaction.TransactionType)
            {
                case TransactionType.Credit:
                    return Res.credit;
                case TransactionType.Debit:
                    return Res.debit;
                case TransactionType.TransferIn:
                    return Res.transferInFormat(transaction.RelatedTransferTransaction.Account.Name);
                case TransactionType.TransferOut:
                    return Res.transferOutFormat(transaction.RelatedTransferTransaction.Account.Name);
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Writes each transaction as one element holding child elements for type, category,
        /// account, timestamp, value and comments. The elements are then wrapped in a single root
        /// whose name is "export" followed by the sanitized application name.
        /// </summary>
        public string GetXmlForExport(List<Transaction> transactions)
        {
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);

            // The writer gets no root of its own, so it produces a sequence of sibling elements;
            // the string format at the end supplies the enclosing element.
            XmlTextWriter xw = new XmlTextWriter(sw);
            xw.Formatting = System.Xml.Formatting.Indented;

            foreach (Transaction transaction in transactions)
            {
                xw.WriteStartElement(Res.export_Transaction);

                xw.WriteElementString(Res.export_TransactionType, GetTransactionTypeText(transaction));

                xw.WriteStartElement(Res.export_Category);
                // Names and comments are written as CDATA, so characters such as < and & reach the
                // output without escaping.
                xw.WriteCData(transaction.Category.Name);
                xw.WriteEndElement();

                xw.WriteStartElement(Res.export_Account);
                xw.WriteCData(transaction.Account.Name);
                xw.WriteEndElement();

                xw.WriteStartElement(Res.export_TransactionTimeStamp);
                xw.WriteValue(string.Format("{0} {1}",
                    transaction.TransactionTimeStamp.ToShortDateString(),
                    transaction.TransactionTimeStamp.ToShortTimeString()));
                xw.WriteEndElement();

                xw.WriteStartElement(Res.export_Value);
                decimal value = transaction.Value;
                // Outgoing amounts are stored as positive numbers and written negated, so the sign
                // shows the direction: a debit of 30 exports as -30.
                if (transaction.IsDebitOrTransferOut()) value = value * (-1);
                xw.WriteValue(value);
                xw.WriteEndElement();

                xw.WriteStartElement(Res.export_Comments);
                xw.WriteCData(transaction.Comments);
                xw.WriteEndElement();

                xw.WriteEndElement();
            }

            // Flushing and closing make sure everything written reaches the StringBuilder before
            // it is read below.
            xw.Flush();
            xw.Close();
            sw.Close();
            sw.Dispose();

            string tag = "export";
            string application = StringLib.SanitizeString(Res.appName);
            // For an application name sanitized to "X", the result is <exportX>...</exportX>.
            return String.Format("<{0}{1}>{2}</{0}{1}>", tag, application, sb.ToString());
        }

        /// <summary>
        /// Builds a CSV with a localized header row and one line for each transaction. Text fields
        /// have commas and line breaks replaced, so no quoting is needed.
        /// </summary>
        public string GetCsvForExport(List<Transaction> transactions)
        {
            StringBuilder sb = new StringBuilder();

            // The header columns are in the same order as the data columns written in the loop.
            sb.AppendFormat("{0},{1},{2},{3},{4},{5}{6}", 
                Res.export_TransactionTimeStamp,
                Res.export_TransactionType,
                Res.export_Account,
                Res.export_Category,
                Res.export_Comments,
                Res.export_Value,
                Environment.NewLine);

            decimal value = 0;
            foreach (Transaction transaction in transactions)
            {
                value = transaction.Value;
                if (transaction.IsDebitOrTransferOut()) value = value * (-1);
                // The timestamp uses the current culture's short date and time, while the value
                // uses the invariant culture, so its decimal separator is always a point and never
                // adds a column.
                sb.AppendFormat("{0},{1},{2},{3},{4},{5}{6}",
                    String.Format("{0} {1}",
                        transaction.TransactionTimeStamp.ToShortDateString(),
                        transaction.TransactionTimeStamp.ToShortTimeString()),
                    sanitize(GetTransactionTypeText(transaction)),
                    sanitize(transaction.Account.Name),
                    sanitize(transaction.Category.Name),
                    sanitize(transaction.Comments),
                    value.ToString(CultureInfo.InvariantCulture),
                    Environment.NewLine);
            }

            // Trim removes the newline after the last row, as well as any whitespace at the start
            // or end of the whole text.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Turns commas, carriage returns and line feeds into spaces, so "Rent, May" becomes "Rent
        /// May" and stays in one column on one line.
        /// </summary>
        private string sanitize(string s)
        {
            return s.Replace(",", " ").Replace("\r", " ").Replace("\n", " ");
        }
    }
}
