/*
 * Exercises the main window's everyday work: new, open, save, recent files, command-line start,
 * period views, undo and redo, copy, title and status, closing, and the calculator button. Each
 * test starts its own FrmMain through Ui.StartMain and closes it at the end. Handlers are called
 * by name, and dialogs are answered in order by a DialogHelper whose recorded Texts are counted.
 * Data is changed through the business classes on the window's AppGlobals, and the window is then
 * checked for how it follows those changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GF.Common.Objects;
using BRIRETO.BLL;
using BRIRETO.Localization;
using BRIRETO.Presentation;
using BRIRETO.Presentation.Controls;
using Xunit;

namespace BRIRETO.Tests
{
	/// <summary>
	/// The main window's everyday jobs, through its own handlers as the program joins them.
	/// </summary>
	public class MainWindowTests
	{
		[Fact]
		public void StartShowsTheNewFileWithItsDefaultAccountCategoriesAndCurrencies()
		{
			// the splash as Program shows it and FrmMain.OnShown hides it; a second Hide finds none left to close
			Startup.SplashForm.ShowInstantly();
			Startup.SplashForm.Hide();
			// After the first Hide no splash is current, and the second Hide must not throw.
			Assert.Null(Startup.SplashForm.Current);
			Startup.SplashForm.Hide();

			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);

			// A new file opens with one tab, named after the default account.
			Assert.Equal(new[] { Res.defaultAccountName }, Ui.Tabs(frm).TabPages.Cast<TabPage>().Select(p => p.Text));
			Assert.NotEmpty(g.DataFile.Categories);
			Assert.NotEmpty(g.DataFile.Currencies);
			Assert.Equal(Res.appName, frm.Text);
			Ui.Close(frm);
		}

		[Fact]
		public void NewAsksToSaveAChangedFileAndStartsAgain()
		{
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			// Adding an account leaves the file unsaved, so New asks exactly once. The answer No
			// discards the change, leaving one tab and a clean file.
			new AccountBLL(g).AddAccount("Savings", g.DataFile.Accounts[0].CurrencyCode);

			using (DialogHelper d = new DialogHelper(DialogHelper.Answer(DialogResult.No)))
			{
				Ui.Click(frm, "btnNew_Click");
				Assert.Single(d.Texts);
			}

			Assert.Single(Ui.Tabs(frm).TabPages);
			Assert.False(g.DataFile.IsDirty);
			Ui.Close(frm);
		}

		[Fact]
		public void OpenReadsASavedFileBack()
		{
			string path = Ui.TempFile();
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			new AccountBLL(g).AddAccount("Savings", g.DataFile.Accounts[0].CurrencyCode);
			// Saved, then replaced by a new file, so the open below must read the account back
			// from disk.
			new MainBLL(g).SaveAs(path);
			Ui.Click(frm, "btnNew_Click");

			using (new DialogHelper(DialogHelper.ChooseFile(path)))
			{
				Ui.Click(frm, "btnOpen_Click");
				// The open finishes after the chooser returns, so the test pumps until the second
				// tab appears.
				Ui.Pump(() => Ui.Tabs(frm).TabPages.Count == 2);
			}

			Assert.Equal("Savings", Ui.Tabs(frm).TabPages[1].Text);
			// The title is the file path, " - ", and the application name.
			Assert.Equal(path + " - " + Res.appName, frm.Text);

			// a file that is no data file: an error, and the open file stays
			string text = Ui.TempFile();
			File.WriteAllText(text, "not a data file");
			using (DialogHelper d = new DialogHelper(DialogHelper.ChooseFile(text)))
			{
				Ui.Click(frm, "btnOpen_Click");
				// Two dialogs: the file chooser and the error message. The title still names the
				// file opened before.
				Assert.Equal(2, d.Texts.Count);
			}
			Assert.Equal(path + " - " + Res.appName, frm.Text);
			File.Delete(text);
			Ui.Close(frm);
		}

		[Fact]
		public void OpenAsksThePasswordOfAProtectedFileAndRefusesAWrongOne()
		{
			string path = Ui.TempFile();
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			new AccountBLL(g).AddAccount("Secret", g.DataFile.Accounts[0].CurrencyCode);
			new MainBLL(g).SetPassword("pw");
			new MainBLL(g).SaveAs(path);
			Ui.Click(frm, "btnNew_Click");

			// The password prompt is first answered "wrong". The error (Texts[1]) is acknowledged,
			// and the second prompt gets "pw", for three dialogs in all.
			using (DialogHelper d = new DialogHelper(Ui.Fill("btnOk", "txtPassword", "wrong"), DialogHelper.Answer(DialogResult.OK),
				Ui.Fill("btnOk", "txtPassword", "pw")))
			{
				Ui.Call(frm, "OpenFile", path);
				Ui.Pump(() => Ui.Tabs(frm).TabPages.Count == 2);
				Assert.Equal(Res.errInvalidPassword, d.Texts[1]);
				Assert.Equal(3, d.Texts.Count);
			}

			Assert.Equal("Secret", Ui.Tabs(frm).TabPages[1].Text);
			Assert.Equal("pw", g.DataFile.Password);
			Ui.Close(frm);
		}

		[Fact]
		public void SaveAsAsksTheNameAndSaveWritesToIt()
		{
			string path = Ui.TempFile();
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);

			// Save As writes to the chosen path. The file is then deleted so the later Save must
			// write it again.
			using (new DialogHelper(DialogHelper.ChooseFile(path)))
				Ui.Click(frm, "btnSaveAs_Click");
			Assert.True(File.Exists(path));
			File.Delete(path);
			new AccountBLL(g).AddAccount("Savings", g.DataFile.Accounts[0].CurrencyCode);
			// Save asks nothing and writes to the name Save As gave. That path also heads the
			// recent-files list.
			Ui.Click(frm, "btnSave_Click");

			Assert.True(File.Exists(path));
			Assert.False(g.DataFile.IsDirty);
			Assert.Equal(path, g.UserSettings.MostRecentlyUsedFiles.First());
			Ui.Close(frm);
		}

		[Fact]
		public void RecentFilesMenuReportsAndDropsAMissingFile()
		{
			string path = Ui.TempFile();
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			// A path that was never written goes into the recent list; RefreshMRU then builds a
			// menu item tagged "MRU:" plus the path.
			g.UserSettings.MostRecentlyUsedFiles.Add(path);
			Ui.Call(frm, "RefreshMRU");
			ToolStripMenuItem mnuFile = Ui.Get<ToolStripMenuItem>(frm, "mnuFile");
			ToolStripItem recent = mnuFile.DropDownItems.Cast<ToolStripItem>().Single(i => ("MRU:" + path).Equals(i.Tag));

			using (DialogHelper d = new DialogHelper(DialogHelper.Answer(DialogResult.OK)))
			{
				// Clicking the missing file shows the mruFileDoesntExistFormat message and removes
				// the path from both the settings and the menu.
				Ui.Call(frm, "mnuFileRecent_Click", recent, EventArgs.Empty);
				Assert.Equal(Res.mruFileDoesntExistFormat(path), d.Texts.Single());
			}

			Assert.DoesNotContain(path, g.UserSettings.MostRecentlyUsedFiles);
			Assert.DoesNotContain(mnuFile.DropDownItems.Cast<ToolStripItem>(), i => ("MRU:" + path).Equals(i.Tag));
			Ui.Close(frm);
		}

		[Fact]
		public void FileNamedOnTheCommandLineOpensAtStart()
		{
			string path = Ui.TempFile();
			AppGlobals g = new AppGlobals();
			MainBLL mainBLL = new MainBLL(g);
			mainBLL.LoadUserSettings();
			mainBLL.SetNewFile();
			new AccountBLL(g).AddAccount("Savings", g.DataFile.Accounts[0].CurrencyCode);
			mainBLL.SaveAs(path);
			// The data file is saved, then reset to a new file, so only the path given at start
			// can bring "Savings" back.
			mainBLL.SetNewFile();

			FrmMain frm = Ui.StartMain(g, path);
			Ui.Pump(() => Ui.Tabs(frm).TabPages.Count == 2);

			Assert.Equal(path, g.FileName);
			Assert.Equal("Savings", Ui.Tabs(frm).TabPages[1].Text);
			Ui.Close(frm);
		}

		[Fact]
		public void ViewsAndNavigationMoveThePeriodAndRefreshTheList()
		{
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			NavigationPanel nav = Ui.Get<NavigationPanel>(frm, "navigationPanel");
			Account account = g.DataFile.Accounts[0];
			Category category = g.DataFile.Categories[0];
			TransactionBLL tbll = new TransactionBLL(g);
			DateTime lastYear = DateTime.Now.AddYears(-1);
			// A transaction from a year ago gives the navigation an earliest period other than the
			// current one.
			tbll.AddCreditOrDebit(TransactionType.Credit, account, category, "5", "", lastYear, "9:00 AM");

			Ui.Click(frm, "btnViewWeekly_Click");
			// A week spans 7 days, so its end date is 6 days after its start. A quarter starts in
			// months 1, 4, 7 or 10, a half year ends the day before start+6 months, and a month
			// starts on day 1.
			Assert.Equal(6, (nav.EndDate.Date - nav.StartDate.Date).Days);
			Ui.Click(frm, "btnViewQuarterly_Click");
			Assert.Equal(0, (nav.StartDate.Month - 1) % 3);
			Ui.Click(frm, "btnViewHalfYearly_Click");
			Assert.Equal(nav.StartDate.AddMonths(6).AddDays(-1).Date, nav.EndDate.Date);
			Ui.Click(frm, "btnViewMonthly_Click");
			Assert.Equal(1, nav.StartDate.Day);

			// Jumping to the first period lands on the month of last year's transaction, which is
			// listed, and the current-period button is enabled. One step forward shows nothing,
			// and one step back shows it again.
			Ui.Click(nav, "previousAllButtomButton_Click");
			Assert.Equal(new DateTime(lastYear.Year, lastYear.Month, 1), nav.StartDate.Date);
			Assert.Single(Ui.List(frm).Items);
			Assert.True(Ui.Get<Control>(frm, "btnCurrent").Enabled);
			Ui.Click(nav, "nextOneButton_Click");
			Assert.Empty(Ui.List(frm).Items);
			Ui.Click(nav, "previousOneButton_Click");
			Assert.Single(Ui.List(frm).Items);
			// Returning to the current month disables the current-period button.
			Ui.Click(frm, "btnCurrent_Click");
			Assert.Equal(DateTime.Now.Month, nav.StartDate.Month);
			Assert.False(Ui.Get<Control>(frm, "btnCurrent").Enabled);
			// With a single transaction, the last period also lists that one transaction.
			Ui.Click(nav, "nextAllButtomButton_Click");
			Assert.Single(Ui.List(frm).Items);
			Ui.Close(frm);
		}

		[Fact]
		public void UndoAndRedoFollowTheLastChangeWithTheirMenuTexts()
		{
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			ToolStripMenuItem mnuUndo = Ui.Get<ToolStripMenuItem>(frm, "mnuUndo");
			ToolStripMenuItem mnuRedo = Ui.Get<ToolStripMenuItem>(frm, "mnuRedo");
			Assert.False(mnuUndo.Enabled);

			new AccountBLL(g).AddAccount("Savings", g.DataFile.Accounts[0].CurrencyCode);
			// The undo menu text names the last change; after undo, the redo menu names it too.
			Assert.Equal(Res.undoFormat(Res.undoText_AddAccount), mnuUndo.Text);
			Ui.Click(frm, "mnuUndo_Click");
			Assert.Single(Ui.Globals(frm).DataFile.Accounts);
			Assert.Equal(Res.redoFormat(Res.undoText_AddAccount), mnuRedo.Text);
			Ui.Click(frm, "mnuRedo_Click");

			// Redo brings back the second account's tab, leaving undo enabled and nothing left to
			// redo.
			Assert.Equal(2, Ui.Tabs(frm).TabPages.Count);
			Assert.True(mnuUndo.Enabled);
			Assert.False(mnuRedo.Enabled);
			Ui.Close(frm);
		}

		[Fact]
		public void CopyPutsOneOrAllTransactionLinesOnTheClipboard()
		{
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			TransactionBLL tbll = new TransactionBLL(g);
			tbll.AddCreditOrDebit(TransactionType.Credit, g.DataFile.Accounts[0], g.DataFile.Categories[0], "5", "first", DateTime.Now, "9:00 AM");
			tbll.AddCreditOrDebit(TransactionType.Debit, g.DataFile.Accounts[0], g.DataFile.Categories[0], "2", "second", DateTime.Now, "9:05 AM");
			// Transactions added through the business layer appear in the list only after this
			// refresh.
			Ui.Call(frm, "RefreshTransactions");

			// Only the "second" row is selected, so copying one line must leave out "first".
			Ui.List(frm).Items.Cast<BrightIdeasSoftware.OLVListItem>().First(i => ((Transaction)i.RowObject).Comments == "second").Selected = true;
			Ui.Click(frm, "btnCopytransactionLine_Click");
			Assert.Contains("second", Clipboard.GetText());
			Assert.DoesNotContain("first", Clipboard.GetText());
			Ui.Click(frm, "btnCopydataAll_Click");
			// Splitting gives 2 pieces, so the copied text for the two transactions holds exactly
			// one '\n'.
			Assert.Equal(2, Clipboard.GetText().Split('\n').Length);
			Ui.Close(frm);
		}

		[Fact]
		public void TitleShowsTheFileAndTheStatusTheModifiedMarker()
		{
			string path = Ui.TempFile();
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			ToolStripStatusLabel status = Ui.Get<ToolStripStatusLabel>(frm, "lblStatus");

			new AccountBLL(g).AddAccount("Savings", g.DataFile.Accounts[0].CurrencyCode);
			// The status shows the modified marker once the file changes, and saving clears it and
			// puts the path in the title.
			Assert.Equal(Res.isDirty, status.Text);
			new MainBLL(g).SaveAs(path);

			Assert.Equal(string.Empty, status.Text);
			Assert.Equal(path + " - " + Res.appName, frm.Text);
			Ui.Close(frm);
		}

		[Fact]
		public void ClosingAsksToSaveChanges()
		{
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			new AccountBLL(g).AddAccount("Savings", g.DataFile.Accounts[0].CurrencyCode);

			using (DialogHelper d = new DialogHelper(DialogHelper.Answer(DialogResult.Cancel), DialogHelper.Answer(DialogResult.No)))
			{
				// The save prompt answered Cancel keeps the window open. The second Close,
				// answered No, closes it without saving, after two prompts in all.
				frm.Close();
				Assert.True(frm.Visible);
				frm.Close();
				Assert.Equal(2, d.Texts.Count);
			}

			// A closed window counts whether it was disposed or only hidden.
			Assert.True(frm.IsDisposed || !frm.Visible);
		}

		[Fact]
		public void CalculatorStartsTheCalculatorAndTheProgramGoesOn()
		{
			// Windows' calculator stands in as Debian's xcalc: Mono starts "\calc.exe" from a folder on PATH (README)
			string bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
			// Mono splits the arguments as a shell does: the quotes keep the backslash
			foreach (string link in new[] { "calc.exe", "\\calc.exe" })
				System.Diagnostics.Process.Start("ln", "-s /usr/bin/xcalc '" + bin + "/" + link + "'").WaitForExit();
			// The folder with the links goes first on PATH; PATH is restored in the finally.
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
			// Process ids from before the click, so exactly one new xcalc process must appear, and
			// it is killed once checked.
			int[] before = System.Diagnostics.Process.GetProcesses().Select(p => p.Id).ToArray();
			FrmMain frm = Ui.StartMain();
			try
			{
				Ui.Click(frm, "btnCalculator_Click");

				System.Diagnostics.Process calc = System.Diagnostics.Process.GetProcessesByName("xcalc").Single(p => !before.Contains(p.Id));
				Assert.False(calc.HasExited);
				Assert.True(frm.Visible && !frm.IsDisposed);
				calc.Kill();
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
				Directory.Delete(bin, true);
				Ui.Close(frm);
			}
		}
	}
}
