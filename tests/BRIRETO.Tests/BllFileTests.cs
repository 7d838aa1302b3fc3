/*
 * Covers MainBLL's file-level work and CategoryBLL's saving: category edits, a save and reopen
 * round trip, passwords, undo and redo through the history, and the recent-files list. Files go to
 * the per-test folder from BllTestBase. The Open helper reads a file with OpenFile, then installs
 * the result with ProcessFileOpened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIRETO.BLL;
using BRIRETO.Localization;
using GF.Common.Objects;
using Xunit;

namespace BRIRETO.Tests
{
	public class BllFileTests : BllTestBase
	{
		private void Open(string path, string password)
		{
			main.ProcessFileOpened(path, password, main.OpenFile(path, password));
		}

		[Fact]
		public void CategoriesAreSavedAndDeletedOnesLeaveTheirTransactionsNotSpecified()
		{
			Transaction fuel = Add(TransactionType.Debit, "40", 2, "Fuel");
			List<Category> existing = categories.GetCategories();
			Assert.Throws<GFException>(() => categories.CheckCategoryAddEdit(existing, " ", null));
			// An accented, upper-case form of Salary is refused as a duplicate, so names compare
			// without case or accents.
			GFException twin = Assert.Throws<GFException>(() => categories.CheckCategoryAddEdit(existing, "SALÁRY", null));
			Assert.Equal(Res.errCategoryAlreadyExists, twin.Message);
			// The same name with a different-case third argument is accepted.
			categories.CheckCategoryAddEdit(existing, "Salary", "salary");

			// The saved list drops Fuel, renames Salary to Wages under its old Id and adds Pets
			// without an Id, so the count stays at 21: one removed, one added.
			List<Category> edited = existing.Where(c => c.Name != "Fuel").Select(c => new Category { Id = c.Id, Name = c.Name == "Salary" ? "Wages" : c.Name }).ToList();
			edited.Add(new Category { Name = "Pets" });
			categories.SaveCategories(edited);

			Assert.Equal(21, app.DataFile.Categories.Count);
			Assert.Null(FindCategory("Fuel"));
			Assert.NotNull(FindCategory("Wages"));
			Assert.NotNull(FindCategory("Pets"));
			// Fuel's transaction moved to the not-specified category, and its CategoryId is
			// Guid.Empty.
			Category notSpecified = categories.GetNotSpecifiedCategory();
			Assert.Same(notSpecified, fuel.Category);
			Assert.Equal(Guid.Empty, fuel.CategoryId);
			Assert.Contains(fuel, notSpecified.Transactions);
			Assert.True(transactions.IsNotSpecifiedCategory(fuel.Category));

			main.SetNewFile();
			Assert.Empty(categories.GetNotSpecifiedCategory().Transactions);
		}

		[Fact]
		public void SavedFileOpensWithAllItsData()
		{
			Account bank = AddAccount("Bank");
			accounts.UpdateAccount(bank.Id, "Bank", "EUR");
			Transaction salary = Add(TransactionType.Credit, "1234.56", 5);
			// The comment mixes a line break with markup characters and quotes, so the round trip
			// must keep them as typed.
			transactions.UpdateCreditOrDebit(salary, TransactionType.Credit, FindCategory("Salary"), "1234.56", "line 1\r\nline <2> & \"3\"", salary.TransactionTimeStamp, "9:00 AM");
			Transaction fuel = Add(TransactionType.Debit, "40", 2, "Fuel");
			salary.ImportId = "FITID-1";
			Transaction transferOut = transactions.AddTranfer(Cash, bank, FindCategory("Cash"), new DateTime(2024, 3, 7), "1:00 PM", "100", "90", "");
			categories.SaveCategories(categories.GetCategories().Where(c => c.Name != "Fuel").ToList());
			string path = Path.Combine(dir, "data.gfd");
			main.SaveAs(path);
			Assert.False(app.DataFile.IsDirty);
			Assert.False(main.IsPasswordProtected(path));

			main.SetNewFile();
			Assert.Single(app.DataFile.Accounts);
			Open(path, "");

			Assert.Equal(path, app.FileName);
			Assert.False(app.DataFile.IsDirty);
			Assert.False(app.History.CanUndo);
			Assert.Equal(new[] { Res.defaultAccountName, "Bank" }, app.DataFile.Accounts.Select(a => a.Name));
			Account cash = Cash, bank2 = app.DataFile.Accounts[1];
			Assert.Same(app.DataFile.Currencies.Find(c => c.CurrencyCode == "EUR"), bank2.Currency);
			// Reloaded transactions come back in time order with running balances. Fuel on day 2
			// gives -40, salary on day 5 gives 1194.56, and the 100 transferred out on day 7 gives
			// 1094.56.
			Assert.Equal(new[] { -40m, 1194.56m, 1094.56m }, cash.Transactions.Select(t => t.BalanceAfterThis));

			Transaction salary2 = cash.Transactions[1];
			Assert.Equal(salary.Id, salary2.Id);
			Assert.Equal(salary.UpdateDate, salary2.UpdateDate);
			Assert.Equal(salary.Comments, salary2.Comments);
			Assert.Equal("FITID-1", salary2.ImportId);
			Assert.Same(cash, salary2.Account);
			Assert.Contains(salary2, FindCategory("Salary").Transactions);
			Assert.Same(app.DataFile.NotSpecifiedCategory, cash.Transactions[0].Category);
			Assert.Single(app.DataFile.NotSpecifiedCategory.Transactions);

			Transaction in2 = Assert.Single(bank2.Transactions);
			Assert.Equal(90m, in2.Value);
			// The two transfer sides point to each other again as objects, not only by id.
			Assert.Same(cash.Transactions[2], in2.RelatedTransferTransaction);
			Assert.Same(in2, cash.Transactions[2].RelatedTransferTransaction);
			Assert.Equal(TransactionType.TransferOut, cash.Transactions[2].TransactionType);
		}

		[Fact]
		public void PasswordFileOpensOnlyWithItsPassword()
		{
			Add(TransactionType.Credit, "5", 1);
			main.SetPassword("s3cret");
			string path = Path.Combine(dir, "secret.gfd");
			main.SaveAs(path);
			Assert.True(main.IsPasswordProtected(path));

			// The password in a different case is refused, so the check is case-sensitive.
			GFException wrong = Assert.Throws<GFException>(() => main.OpenFile(path, "S3cret"));
			Assert.Equal(Res.errInvalidPassword, wrong.Message);

			main.SetNewFile();
			Open(path, "s3cret");
			Assert.Equal("s3cret", app.DataFile.Password);
			Assert.Equal(5m, Assert.Single(Cash.Transactions).Value);
		}

		[Fact]
		public void PasswordIsSetChangedAndRemoved()
		{
			// The third argument decides whether two empty entries are accepted.
			main.CheckIfPasswordsMatch("", "", true);
			Assert.Throws<GFException>(() => main.CheckIfPasswordsMatch("a", "b", true));
			GFException none = Assert.Throws<GFException>(() => main.CheckIfPasswordsMatch("", "", false));
			Assert.Equal(Res.errEnterPassword, none.Message);
			main.CheckIfPasswordsMatch("a", "a", false);

			main.SetPassword("a");
			Assert.True(app.DataFile.IsDirty);
			// Once a password is set, the current one must be given exactly, and an empty answer
			// fails too.
			Assert.Throws<GFException>(() => main.CheckIfCurrentPasswordIsCorrect(""));
			GFException wrong = Assert.Throws<GFException>(() => main.CheckIfCurrentPasswordIsCorrect("b"));
			Assert.Equal(Res.errInvalidCurrentPassword, wrong.Message);
			main.CheckIfCurrentPasswordIsCorrect("a");

			main.SetPassword("b");
			main.CheckIfCurrentPasswordIsCorrect("b");
			main.RemovePassword();
			string path = Path.Combine(dir, "open.gfd");
			main.SaveAs(path);
			Assert.False(main.IsPasswordProtected(path));
		}

		[Fact]
		public void UndoAndRedoSwapTheDataFile()
		{
			int changes = 0;
			app.History.HistoryChanged += delegate { changes++; };
			Transaction salary = Add(TransactionType.Credit, "100", 5);
			Add(TransactionType.Debit, "30", 6, "Fuel");
			transactions.DeleteCreditOrDebit(salary);
			main.SetPassword("pw");
			// Four changes give four history events: two adds, one delete and the password.
			Assert.Equal(4, changes);
			Assert.Equal(Res.undoText_SetPassword, main.GetNextUndoAction());
			Assert.Null(main.GetNextRedoAction());

			DataFile before = app.DataFile;
			app.History.Undo();
			// Undo puts a different DataFile object in place; Cash reads through app.DataFile each
			// time, so it sees the restored data.
			Assert.NotSame(before, app.DataFile);
			Assert.Equal("", app.DataFile.Password);
			Assert.True(app.DataFile.IsDirty);
			app.History.Undo();
			// The second undo brings back the salary: 100 on day 5, then 70 after the debit of 30
			// on day 6.
			Assert.Equal(new[] { 100m, 70m }, Cash.Transactions.Select(t => t.BalanceAfterThis));
			Assert.Same(Cash, FindCategory("Salary").Transactions.Single().Account);
			Assert.Equal(Res.undoText_DeleteCreditOrDebit, main.GetNextRedoAction());
			Assert.Equal(Res.undoText_AddCreditOrDebit, main.GetNextUndoAction());

			app.History.Redo();
			app.History.Redo();
			Assert.Equal("pw", app.DataFile.Password);
			// Redoing both leaves only the fuel debit, at -30. There are now eight events, one for
			// each undo and redo on top of the first four.
			Assert.Equal(new[] { -30m }, Cash.Transactions.Select(t => t.BalanceAfterThis));
			Assert.False(app.History.CanRedo);
			Assert.Equal(8, changes);

			main.SetNewFile();
			Assert.False(app.History.CanUndo);
		}

		[Fact]
		public void RecentFilesKeepTheLastFour()
		{
			string[] files = Enumerable.Range(1, 5).Select(i => Path.Combine(dir, i + ".gfd")).ToArray();
			foreach (string f in files)
				main.SaveAs(f);
			main.SaveAs(files[2]);
			// Five saves leave files[4], [3], [2], [1], newest first. Saving files[2] again moves
			// it to the front without making a duplicate, and files[0] has dropped out.
			Assert.Equal(new[] { files[2], files[4], files[3], files[1] }, app.UserSettings.MostRecentlyUsedFiles);

			main.RemoveFileFromMRU(files[4]);
			// A fresh AppGlobals loads the settings from disk, so the removal showing there proves
			// it was saved.
			AppGlobals later = new AppGlobals();
			new MainBLL(later).LoadUserSettings();
			Assert.Equal(new[] { files[2], files[3], files[1] }, later.UserSettings.MostRecentlyUsedFiles);
			// The settings file lands in the test folder because of the XDG_DATA_HOME that
			// BllTestBase sets.
			Assert.StartsWith(dir, main.GetUserSettingsFileName());
		}
	}
}
