/*
 * Imports QIF and OFX sample files from the Data folder next to this source into the first
 * account, using FrmImport as the main window builds it. The Import helper skips the file dialog
 * by writing the form's private _file field. It then calls the form's Import handler directly with
 * DoWorkEventArgs and returns e.Result, a string that starts with "ok|" or "error|". One test
 * instead presses the form's own buttons with a scripted file chooser. Afterwards the tests check
 * booked transactions, the final balance, duplicate counts and undo history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GF.Common.Objects;
using BRIRETO.BLL;
using BRIRETO.Localization;
using BRIRETO.Presentation;
using Xunit;

namespace BRIRETO.Tests
{
	/// <summary>
	/// Importing QIF and OFX files into an account, through FrmImport as the main window opens it.
	/// </summary>
	public class ImportTests
	{
		private static string Data(string name, [CallerFilePath] string source = "")
		{
			// The source path from CallerFilePath places the files in tests/BRIRETO.Tests/Data.
			return Path.Combine(Path.GetDirectoryName(source), "Data", name);
		}

		/// <summary>FrmImport as FrmMain opens it, on the selected account.</summary>
		private static FrmImport Open(FrmMain main)
		{
			return new FrmImport(Ui.Globals(main), Ui.Tabs(main).SelectedTab.Tag as Account);
		}

		/// <summary>Sets the form's file and runs its import handler with the argument its OK button passes; returns the result.</summary>
		private static string Import(FrmImport frm, string file)
		{
			// Stands in for choosing a file: the handler reads the path from this field.
			typeof(FrmImport).GetField("_file", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, file);
			// The handler's argument is an array holding the account selected in cbAccount, as the
			// OK button passes it.
			DoWorkEventArgs e = new DoWorkEventArgs(new object[] { Ui.Get<ComboBox>(frm, "cbAccount").SelectedItem });
			Ui.Call(frm, "Import", frm, e);
			return (string)e.Result;
		}

		private static string Import(FrmMain main, string file)
		{
			// The form is created per call and disposed afterwards.
			using (FrmImport frm = Open(main))
				return Import(frm, file);
		}

		private static Account Account(FrmMain main)
		{
			return Ui.Globals(main).DataFile.Accounts[0];
		}

		[Fact]
		public void ImportQifBooksItsTransactionsMoneyOutAsDebitWithTheBalance()
		{
			FrmMain frm = Ui.StartMain();
			Action<Form> chooseAndImport = f =>
			{
				Ui.Click(f, "btnOpen_Click");
				// OK pressed twice: the second press, while the first import runs, starts no other
				Ui.Get<Button>(f, "btnImport").PerformClick();
				Ui.Get<Button>(f, "btnImport").PerformClick();
			};
			using (DialogHelper dialogs = new DialogHelper(chooseAndImport, DialogHelper.ChooseFile(Data("bank.qif")), DialogHelper.Answer(DialogResult.OK)))
			{
				Ui.Click(frm, "btnImport_Click");
				// Three dialogs: the import form, the file chooser, and the closing OK message.
				Assert.Equal(3, dialogs.Texts.Count);
			}

			Account account = Account(frm);
			// Sample content: Salary is booked as a credit, and Rent and Grocer as debits, leaving
			// a final balance of 700.00.
			Assert.Equal(new[] { "Salary", "Rent", "Grocer" }, account.Transactions.Select(t => t.Comments));
			Assert.Equal(new List<TransactionType> { TransactionType.Credit, TransactionType.Debit, TransactionType.Debit }, account.Transactions.Select(t => t.TransactionType));
			Assert.Equal(new DateTime(2024, 1, 10), account.Transactions[1].TransactionTimeStamp);
			Assert.Equal(700.00m, new TransactionBLL(Ui.Globals(frm)).GetFinalBalance(account));
			Ui.Close(frm);
		}

		[Fact]
		public void ImportingTheSameFileAgainReportsDuplicatesAndAddsNothing()
		{
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			Import(frm, Data("bank.qif"));
			// The undo entry at the top of the history after the first import; a duplicate-only
			// import must leave it in place.
			DataFileMemento undo = g.History.PeekUndo();

			using (FrmImport again = Open(frm))
			{
				// The second import still succeeds but counts all 3 rows as duplicates and adds
				// none, so the account keeps 3 transactions and 700.00.
				Assert.StartsWith("ok|", Import(again, Data("bank.qif")));
				Assert.Equal(3, Ui.Get<int>(again, "nimportDuplicate"));
				Assert.Equal(0, Ui.Get<int>(again, "nimportAdded"));
			}

			Assert.Equal(3, Account(frm).Transactions.Count);
			Assert.Equal(700.00m, new TransactionBLL(g).GetFinalBalance(Account(frm)));
			Assert.Same(undo, g.History.PeekUndo());
			Ui.Close(frm);
		}

		[Fact]
		public void ImportOfxBooksTheStatementTransactions()
		{
			FrmMain frm = Ui.StartMain();

			Assert.StartsWith("ok|", Import(frm, Data("statement.ofx")));

			Account account = Account(frm);
			// The OFX memo and type are combined into Comments, and amounts are stored positive.
			// The 150.00 credit minus the 20.00 debit gives 130.00.
			Assert.Equal(new[] { "CREDIT Refund & rebate", "DEBIT Coffee shop Card 1234" }, account.Transactions.Select(t => t.Comments));
			Assert.Equal(new[] { 150.00m, 20.00m }, account.Transactions.Select(t => t.Value));
			Assert.Equal(130.00m, new TransactionBLL(Ui.Globals(frm)).GetFinalBalance(account));
			Ui.Close(frm);
		}

		[Fact]
		public void NoFileOrAnUnsupportedExtensionIsAnErrorAndBooksNothing()
		{
			FrmMain frm = Ui.StartMain();
			string text = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(text, "not a statement");

			// An empty path and a .txt file both return an error, book nothing, and add no undo
			// step.
			Assert.StartsWith("error|", Import(frm, string.Empty));
			Assert.StartsWith("error|", Import(frm, text));

			Assert.Empty(Account(frm).Transactions);
			Assert.False(Ui.Globals(frm).History.CanUndo);
			File.Delete(text);
			Ui.Close(frm);
		}

		[Fact]
		public void UndoTakesTheWholeImportBack()
		{
			FrmMain frm = Ui.StartMain();
			Import(frm, Data("bank.qif"));
			// The undo menu names the import.
			Assert.Equal(Res.undoFormat("QIF import into .QIF done"), Ui.Get<ToolStripMenuItem>(frm, "mnuUndo").Text);

			// One Undo removes every imported transaction.
			Ui.Click(frm, "mnuUndo_Click");

			Assert.Empty(Account(frm).Transactions);
			Assert.False(Ui.Globals(frm).History.CanUndo);
			Ui.Close(frm);
		}
	}
}
