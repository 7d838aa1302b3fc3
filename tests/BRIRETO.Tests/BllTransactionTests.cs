/*
 * Exercises TransactionBLL on Cash and on added accounts. It covers how the running balance
 * follows time order, how the time text is parsed, and how transfers link and delete two
 * transactions. It also checks which transactions a date range or report filter picks, and what
 * the XML and CSV exports write.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml;
using BRIRETO.Localization;
using GF.Common.Objects;
using Xunit;

namespace BRIRETO.Tests
{
	public class BllTransactionTests : BllTestBase
	{
		/// <summary>
		/// Balance after each transaction, in list order, which the tests below show is time order.
		/// </summary>
		private static decimal[] Balances(Account account)
		{
			return account.Transactions.Select(t => t.BalanceAfterThis).ToArray();
		}

		[Fact]
		public void CreditsAndDebitsKeepTheRunningBalance()
		{
			Transaction salary = Add(TransactionType.Credit, "100", 5);
			Transaction rent = Add(TransactionType.Debit, "30.5", 3, "Home");
			// Rent on day 3 sorts ahead of salary on day 5 although it was added later, giving
			// -30.5, then 100 - 30.5 = 69.5.
			Assert.Equal(new[] { rent, salary }, Cash.Transactions);
			Assert.Equal(new[] { -30.5m, 69.5m }, Balances(Cash));

			// Moving rent to day 10 as a credit of 40 puts it after salary and moves it from Home
			// to Gifts: 100, then 140.
			transactions.UpdateCreditOrDebit(rent, TransactionType.Credit, FindCategory("Gifts"), "40", "gift", new DateTime(2024, 3, 10), "8:15 PM");
			Assert.Equal(new[] { salary, rent }, Cash.Transactions);
			Assert.Equal(new[] { 100m, 140m }, Balances(Cash));
			Assert.Equal(new DateTime(2024, 3, 10, 20, 15, 0), rent.TransactionTimeStamp);
			Assert.Empty(FindCategory("Home").Transactions);
			Assert.Same(rent, Assert.Single(FindCategory("Gifts").Transactions));

			transactions.DeleteCreditOrDebit(salary);
			Assert.Equal(new[] { 40m }, Balances(Cash));
			Assert.Empty(FindCategory("Salary").Transactions);
			Assert.Equal(40m, transactions.GetFinalBalance(Cash));
		}

		[Fact]
		public void TimeMustBeHoursMinutesAndAmPm()
		{
			// A 24-hour time is refused and nothing is added; a transfer type is refused by the
			// credit and debit path.
			Assert.Throws<GFException>(() => Add(TransactionType.Credit, "1", 1, time: "14:30"));
			Assert.Empty(Cash.Transactions);
			Assert.Throws<ArgumentException>(() => Add(TransactionType.TransferIn, "1", 1));
		}

		[Fact]
		public void TransfersMoveMoneyBetweenTwoAccounts()
		{
			Account bank = AddAccount("Bank");
			DateTime day = new DateTime(2024, 3, 2);
			// A transfer needs two different accounts.
			Assert.Throws<ArgumentException>(() => transactions.AddTranfer(Cash, Cash, FindCategory("Cash"), day, "9:00 AM", "1", "1", ""));

			// Bank receives the 50, not the 999 passed as the second value.
			Transaction transferOut = transactions.AddTranfer(Cash, bank, FindCategory("Cash"), day, "9:00 AM", "50", "999", "savings");
			Transaction transferIn = transferOut.RelatedTransferTransaction;
			Assert.Same(transferOut, transferIn.RelatedTransferTransaction);
			Assert.Equal(TransactionType.TransferIn, transferIn.TransactionType);
			Assert.Equal(-50m, transactions.GetFinalBalance(Cash));
			Assert.Equal(50m, transactions.GetFinalBalance(bank));

			// Updating from the outgoing side moves both transactions to Investing and sets the
			// new amount on each.
			transactions.UpdateTranfer(transferOut, FindCategory("Investing"), day.AddDays(1), "10:00 AM", "70", "70", "more");
			Assert.Equal(-70m, transactions.GetFinalBalance(Cash));
			Assert.Equal(70m, transactions.GetFinalBalance(bank));
			Assert.Equal(2, FindCategory("Investing").Transactions.Count);
			Assert.Empty(FindCategory("Cash").Transactions);

			// Deleting from the incoming side also removes the outgoing one.
			transactions.DeleteTransfer(transferIn);
			Assert.Empty(Cash.Transactions);
			Assert.Empty(bank.Transactions);
			Assert.Empty(FindCategory("Investing").Transactions);
		}

		[Fact]
		public void PeriodGivesTheTransactionsOfItsDays()
		{
			// Midnight on the 1st and 11:59 PM on the 31st both fall inside March 1 to 31, so the
			// end date counts as a whole day, while 12:00 AM on April 1 falls outside.
			Add(TransactionType.Credit, "1", 1, time: "12:00 AM");
			Add(TransactionType.Credit, "2", 15);
			Add(TransactionType.Debit, "3", 31, time: "11:59 PM");
			Transaction april = transactions.AddCreditOrDebit(TransactionType.Credit, Cash, FindCategory("Salary"), "4", "", new DateTime(2024, 4, 1), "12:00 AM");

			List<Transaction> march = transactions.GetTransactionsByAccountIdAndDates(Cash.Id, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
			Assert.Equal(new[] { 1m, 2m, 3m }, march.Select(t => t.Value));
			Assert.Equal(new[] { april }, transactions.GetLastTransactionSet(Cash.Id));
			// A one-day range gets that day's transaction.
			Assert.Single(transactions.GetTransactionsByAccountIdAndDates(Cash.Id, new DateTime(2024, 3, 15), new DateTime(2024, 3, 15)));
		}

		[Fact]
		public void ReportNeedsAnAccountAndACategoryAndFiltersByType()
		{
			Transaction salary = Add(TransactionType.Credit, "100", 5);
			Add(TransactionType.Debit, "30", 6);
			Add(TransactionType.Debit, "20", 7, "Home");
			List<Category> salaryOnly = new List<Category> { FindCategory("Salary") };
			List<Account> cashOnly = new List<Account> { Cash };
			List<TransactionType> all = new List<TransactionType> { TransactionType.Credit, TransactionType.Debit };
			DateTime from = new DateTime(2024, 3, 1), to = new DateTime(2024, 3, 31);

			// An empty category list or account list is refused with its own message.
			GFException noCategory = Assert.Throws<GFException>(() => transactions.GetTransactions(from, to, new List<Category>(), cashOnly, all));
			Assert.Equal(Res.exception_at_least_one_category, noCategory.Message);
			GFException noAccount = Assert.Throws<GFException>(() => transactions.GetTransactions(from, to, salaryOnly, new List<Account>(), all));
			Assert.Equal(Res.exception_at_least_one_account, noAccount.Message);

			// Salary and the day-6 debit share the Salary category, and the Home debit is left
			// out.
			Assert.Equal(2, transactions.GetTransactions(from, to, salaryOnly, cashOnly, all).Count);
			Assert.Equal(new[] { salary }, transactions.GetTransactions(from, to, salaryOnly, cashOnly, new List<TransactionType> { TransactionType.Credit }));
			// A range ending on March 4 finds nothing, as the earliest Salary entry is on day 5.
			Assert.Empty(transactions.GetTransactions(from, new DateTime(2024, 3, 4), salaryOnly, cashOnly, all));
		}

		[Fact]
		public void ExportWritesXmlAndCsv()
		{
			Add(TransactionType.Credit, "100", 5);
			Transaction rent = transactions.AddCreditOrDebit(TransactionType.Debit, Cash, FindCategory("Home"), "30.5", "rent, March", new DateTime(2024, 3, 6), "9:00 AM");
			List<Transaction> list = new List<Transaction>(Cash.Transactions);

			XmlDocument xml = new XmlDocument();
			xml.LoadXml(transactions.GetXmlForExport(list));
			XmlNodeList rows = xml.DocumentElement.SelectNodes(Res.export_Transaction);
			Assert.Equal(2, rows.Count);
			// The second row is rent, written as a negative value because it is a debit.
			Assert.Equal("-30.5", rows[1].SelectSingleNode(Res.export_Value).InnerText);
			Assert.Equal("rent, March", rows[1].SelectSingleNode(Res.export_Comments).InnerText);

			// a culture whose decimal separator is the CSV's comma
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			string[] lines = transactions.GetCsvForExport(list).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			// A header line and one line per transaction, with no empty line at the end.
			Assert.Equal(3, lines.Length);
			Assert.StartsWith(Res.export_TransactionTimeStamp + ",", lines[0]);
			string[] cells = lines[2].Split(',');
			Assert.Equal(6, cells.Length);
			// After the timestamp cell, the value keeps its point despite the German culture, and
			// the comma in the comment becomes a space, so the row still splits into six cells.
			Assert.Equal(new[] { Res.debit, Cash.Name, "Home", "rent  March", "-30.5" }, cells.Skip(1));
		}
	}
}
