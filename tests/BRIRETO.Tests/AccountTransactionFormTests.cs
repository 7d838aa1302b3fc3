/*
 * Drives the main window as a user would, by calling its private click handlers through Ui.Click
 * while a DialogHelper answers each modal dialog those handlers open, in queue order, from a
 * timer. Each test starts its own FrmMain and reads the AppGlobals behind it. After each step it
 * checks both the data file and the controls. It ends with Ui.Close so that no save question
 * blocks the next test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using GF.Common.Objects;
using BRIRETO.BLL;
using BRIRETO.Localization;
using BRIRETO.Presentation;
using Xunit;

namespace BRIRETO.Tests
{
	/// <summary>
	/// Accounts, credits/debits and transfers through the main window's handlers and the dialogs they open.
	/// </summary>
	public class AccountTransactionFormTests
	{
		/// <summary>
		/// Marks the list row whose transaction matches, because the edit and delete handlers act
		/// on the selected row; First throws if no row matches.
		/// </summary>
		private static void Select(FrmMain frm, Func<Transaction, bool> which)
		{
			Ui.List(frm).Items.Cast<OLVListItem>().First(i => which((Transaction)i.RowObject)).Selected = true;
		}

		/// <summary>
		/// Returns a dialog step that puts the named combo box on its second entry, then fills the
		/// text boxes and clicks the button as Ui.Fill does.
		/// </summary>
		private static Action<Form> Category(string button, string name, params string[] nameThenText)
		{
			return f =>
			{
				ComboBox box = Ui.Get<ComboBox>(f, name);
				box.SelectedIndex = 1;
				Ui.Fill(button, nameThenText)(f);
			};
		}

		[Fact]
		public void AccountsAreAddedEditedAndDeletedAndAnEmptyNameIsRefused()
		{
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);

			// One step covers two windows. The first OK with an empty name opens a message, which
			// the timer records as Texts[1] and answers with the second step. The same step then
			// retries with Savings.
			using (DialogHelper d = new DialogHelper(f =>
			{
				Ui.Fill("bOK", "tbAccountName", "")(f);
				Ui.Fill("bOK", "tbAccountName", "Savings")(f);
			}, DialogHelper.Answer(DialogResult.OK)))
			{
				Ui.Click(frm, "btnAddAccount_Click");
				Assert.Equal(Res.accountNameCannotBeEmpty, d.Texts[1]);
			}
			// The new account gets its own tab and that tab is selected, so the edit and delete
			// handlers below act on it.
			Assert.Equal("Savings", Ui.Tabs(frm).SelectedTab.Text);

			using (new DialogHelper(Ui.Fill("bOK", "tbAccountName", "Holidays")))
				Ui.Click(frm, "btnEditAccount_Click");
			Assert.Equal("Holidays", Ui.Tabs(frm).SelectedTab.Text);
			Assert.Equal("Holidays", g.DataFile.Accounts[1].Name);

			using (new DialogHelper(DialogHelper.Answer(DialogResult.Yes)))
				Ui.Click(frm, "btnDeleteAccount_Click");
			Assert.Single(g.DataFile.Accounts);
			Assert.Single(Ui.Tabs(frm).TabPages);
			Ui.Close(frm);
		}

		[Fact]
		public void ReorderedTabsReorderTheAccounts()
		{
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			// The account is added through the BLL, so the tabs must be rebuilt by hand;
			// DisplayTransactions is found by name and argument count, with a null Guid? as its
			// argument.
			new AccountBLL(g).AddAccount("Savings", g.DataFile.Accounts[0].CurrencyCode);
			Ui.Call(frm, "DisplayTransactions", new Guid?());
			TabControl tabs = Ui.Tabs(frm);
			TabPage first = tabs.TabPages[0];

			// Moving the first tab to the end is what a drag would leave; OnTabsReordered then
			// copies the tab order into the account list.
			tabs.TabPages.Remove(first);
			tabs.TabPages.Add(first);
			Ui.Click(frm, "OnTabsReordered");

			Assert.Equal(new[] { "Savings", Res.defaultAccountName }, g.DataFile.Accounts.Select(a => a.Name));
			Ui.Close(frm);
		}

		[Fact]
		public void CreditsAndDebitsAreAddedEditedAndDeletedWithTheBalances()
		{
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			Account account = g.DataFile.Accounts[0];
			// The amount is typed in the current culture's format, and the edit dialog must show
			// it back in the same form.
			string value = 100.5m.ToString(System.Globalization.CultureInfo.CurrentCulture);

			using (new DialogHelper(Category("btnOk", "cmbCategory", "txtValue", value, "txtNotes", "pay")))
				Ui.Click(frm, "btnAddTransaction_Click");
			Transaction t = account.Transactions.Single();
			Assert.Equal(100.5m, t.Value);
			Assert.Equal(TransactionType.Debit, t.TransactionType);
			// Nothing set the type, so the dialog saved a debit, and the label puts the minus sign
			// after the currency symbol.
			Assert.Equal(account.Currency.Symbol + "-100.5", Ui.Get<Label>(frm, "lblCurrentBalance").Text);

			Select(frm, x => x == t);
			using (new DialogHelper(f =>
			{
				Assert.Equal(value, Ui.Get<Control>(f, "txtValue").Text);
				Assert.Equal(t.TransactionTimeStamp.ToString("h:mm tt", GFAppInfo.GFCulture), Ui.Get<Control>(f, "mtbTime").Text);
				Ui.Get<RadioButton>(f, "rbCredit").Checked = true;
				Ui.Fill("btnOk", "txtValue", "40")(f);
			}))
				Ui.Click(frm, "btnEdittransaction_Click");
			Assert.Equal(TransactionType.Credit, t.TransactionType);
			Assert.Equal(account.Currency.Symbol + "40", Ui.Get<Label>(frm, "lblCurrentBalance").Text);
			Assert.Equal(account.Currency.Symbol + "40", Ui.Get<Label>(frm, "lblEndOfPeriod").Text);

			Select(frm, x => x == t);
			using (new DialogHelper(DialogHelper.Answer(DialogResult.Yes)))
				Ui.Click(frm, "mnuDeleteTransaction_Click");
			Assert.Empty(account.Transactions);
			Assert.Empty(Ui.List(frm).Items);
			Ui.Close(frm);
		}

		[Fact]
		public void TransfersBetweenAccountsTakeASecondValueWhenCurrenciesDiffer()
		{
			FrmMain frm = Ui.StartMain();
			AppGlobals g = Ui.Globals(frm);
			Account from = g.DataFile.Accounts[0];
			// Any currency other than the source's makes the two accounts differ, and that
			// difference is what enables the received-value box.
			string otherCurrency = g.DataFile.Currencies.First(c => c.CurrencyCode != from.CurrencyCode).CurrencyCode;
			new AccountBLL(g).AddAccount("Abroad", otherCurrency);
			Ui.Call(frm, "DisplayTransactions", new Guid?());
			Account to = g.DataFile.Accounts[1];

			using (new DialogHelper(f =>
			{
				Assert.True(Ui.Get<Control>(f, "_rValueTextBox").Enabled);
				Category("_saveButton", "_categoryComboBox", "_valueTextBox", "10", "_rValueTextBox", "8")(f);
			}))
				Ui.Click(frm, "btnAddTransfer_Click");
			Transaction transferOut = from.Transactions.Single();
			Assert.Equal(10m, transferOut.Value);
			Assert.Equal(8m, to.Transactions.Single().Value);

			Select(frm, x => x == transferOut);
			using (new DialogHelper(f =>
			{
				// Editing a transfer keeps its destination: the account box is disabled and only
				// an amount changes, here the received one from 8 to 9.
				Assert.False(Ui.Get<Control>(f, "_outAccountComboBox").Enabled);
				Assert.Equal(to, Ui.Get<ComboBox>(f, "_outAccountComboBox").SelectedItem);
				Ui.Fill("_saveButton", "_rValueTextBox", "9")(f);
			}))
				Ui.Click(frm, "mnuEditTransfer_Click");
			Assert.Equal(9m, to.Transactions.Single().Value);

			Select(frm, x => x == transferOut);
			// Deleting one side of a transfer removes both transactions.
			using (new DialogHelper(DialogHelper.Answer(DialogResult.Yes)))
				Ui.Click(frm, "mnuDeleteTransfer_Click");
			Assert.Empty(from.Transactions);
			Assert.Empty(to.Transactions);
			Ui.Close(frm);
		}
	}
}
