/*
 * Dialog for adding a credit or debit to an account, or for editing an existing one. The
 * three-argument constructor creates the business-logic objects from the shared app globals and
 * fills the account and category lists. It then seeds the controls either from the last date used
 * or from the transaction being edited. On OK, the raw text of the value, notes and time fields
 * goes to the transaction logic, which adds or updates the transaction. The result is exposed
 * through AddedOrUpdatedTransaction, and the dialog closes only when that call succeeds.
 */
using System.Windows.Forms;
using GF.Common.Objects;
using BRIRETO.Localization;
using BRIRETO.Presentation.Properties;
using System.Diagnostics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Sample;

namespace BRIRETO.Presentation
{
  public class FrmAddEditTransaction : FrmBase
  {
    private RadioButton rbCredit;
    private RadioButton rbDebit;
    private Label lblValue;
    private DecimalTextBox txtValue;
    private ComboBox cmbAccount;
    private Label lblAccount;
    private DateTimePicker dtpDate;
    private Label lblDate;
    private MaskedTextBox mtbTime;
    private Label lblTime;
    private Label lblNotes;
    private Button btnCancel;
    private Button btnOk;
    private Label lblCurrency;
    private Button btnCalculator;
    private ComboBox cmbCategory;
    private LinkLabel lnkManageCategories;
    private BRIRETO.BLL.CategoryBLL _categoryBLL;
    private BRIRETO.BLL.AccountBLL _accountBLL;
    private BRIRETO.BLL.TransactionBLL _transactionBLL;
    /// <summary>
    /// Starts as the account passed in and is then replaced by whatever cmbAccount selects.
    /// </summary>
    private Account _account;
    private GroupBox grpCategory;
    private GroupBox grpTypeAndAccount;
    private GroupBox grpDateTime;
    private GroupBox grpValue;
    private IContainer components;
    private PictureBox picCredit;
    private PictureBox picDebit;
    /// <summary>
    /// Null for a new entry. Otherwise it is the transaction being edited, and it decides the
    /// title, which controls are visible and whether OK adds or updates.
    /// </summary>
    private Transaction _transaction;
    private Label lblCategory;
    /// <summary>
    /// Set by btnOk_Click after a successful add or update; it stays null when the dialog is
    /// cancelled or saving throws.
    /// </summary>
    public Transaction AddedOrUpdatedTransaction
    {
        get { return _addedOrUpdatedTransaction; }
        set { _addedOrUpdatedTransaction = value; }
    }
    private Transaction _addedOrUpdatedTransaction;
    private TextBox txtNotes;
    private Label lblAccountName;

    public FrmAddEditTransaction()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Order matters here: the logic objects must exist before LoadAccounts and LoadCategories run,
    /// and _transaction must be set before LoadCategories so that the edited category can be
    /// preselected.
    /// </summary>
    public FrmAddEditTransaction(AppGlobals appGlobals, Account account, Transaction transaction) : this()
    {
      _appGlobals = appGlobals;
      _categoryBLL = new BRIRETO.BLL.CategoryBLL(appGlobals);
      _accountBLL = new BRIRETO.BLL.AccountBLL(appGlobals);
      _transactionBLL = new BRIRETO.BLL.TransactionBLL(appGlobals);
      _account = account;
      _transaction = transaction;
      txtNotes.MaxLength = _transactionBLL.GetCommentsMaximumLength();
      LoadAccounts();
      LoadCategories();
      // The currency symbol comes from the passed account only; choosing another entry in
      // cmbAccount does not change it.
      lblCurrency.Text = account.Currency.Symbol;

      // TransactionBLL reads the time as "h:mm tt" in the invariant culture
      DateTime when = (transaction == null) ? appGlobals.UserSettings.LastDateUsed : transaction.TransactionTimeStamp;
      dtpDate.Value = when;
      mtbTime.Text = when.ToString("h:mm tt", GFAppInfo.GFCulture);
      if (transaction == null)
      {
        Text = Res.newTransaction;
        rbDebit.Checked = true;
        lblAccountName.Visible = false;
      }
      else
      {
        // an edit keeps the account
        Text = Res.editTransaction;
        // Setting Checked from code does not raise Click, so the icon is synced by the explicit
        // call at the end of the constructor.
        rbCredit.Checked = transaction.TransactionType == TransactionType.Credit;
        rbDebit.Checked = !rbCredit.Checked;
        // Formatted in the current culture, so 12.5 appears as 12,5 under a comma-decimal culture.
        txtValue.Text = transaction.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
        txtNotes.Text = transaction.Comments;
        // Hiding the combo keeps its selection; btnOk_Click still reads it, but
        // UpdateCreditOrDebit is not given an account.
        cmbAccount.Visible = false;
        lblAccountName.Text = account.Name;
      }
      rbTransactionType_Click(this, EventArgs.Empty);
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e); 

      // Focus is set here because a control can only take focus once the form is visible.
      txtValue.Focus();
    }

    /// <summary>
    /// Shows exactly one of the two icons for a recognised type string; any other string leaves
    /// both icons as they were.
    /// </summary>
    private void ShowTransactionTypeImage(string transactionType)
    {
      if (transactionType == ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(4808))
      {
        // credit
        picCredit.Visible = true;
        picDebit.Visible = false;
      }
      else if (transactionType == ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(4824))
      {
        // debit
        picCredit.Visible = false;
        picDebit.Visible = true;
      }
    }

    /// <summary>
    /// Matches entries by Id, not by object identity. For example, with accounts A (Id 3) and B (Id
    /// 7) and a current account with Id 7, selectedIndex becomes 1. With no match or a null
    /// _account, nothing is selected.
    /// </summary>
    private void LoadAccounts()
    {
      List<Account> accounts = _accountBLL.GetAccounts();
      cmbAccount.Items.Clear();
      int index = -1;
      int selectedIndex = -1;
      foreach (Account account in accounts)
      {
        index++;
        cmbAccount.Items.Add(account);
        if (_account != null)
          if (account.Id.Equals(_account.Id)) selectedIndex = index;
      }

      if (selectedIndex != -1) cmbAccount.SelectedIndex = selectedIndex;
    }

    private void LoadCategories()
    {
      List<Category> categories = _categoryBLL.GetCategories();
      cmbCategory.Items.Clear();
      Category notSpecified = _categoryBLL.GetNotSpecifiedCategory();
      cmbCategory.Items.Add(notSpecified);
      foreach (Category category in categories)
        cmbCategory.Items.Add(category);
      // The not-specified category is always item 0 and is the default. For an edit, SelectedItem
      // then moves to the transaction's category if an equal item exists; otherwise item 0 stays
      // selected.
      cmbCategory.SelectedIndex = 0;
      if (_transaction != null)
        cmbCategory.SelectedItem = _transaction.Category;
    }

    /// <summary>
    /// Blocks until the started program is idle for input, then releases the Process object without
    /// ending the program.
    /// </summary>
    private void btnCalculator_Click(object sender, EventArgs e)
    {
      Process process = new Process();
      process.StartInfo.FileName = System.Environment.SystemDirectory + ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(4838);
      process.StartInfo.UseShellExecute = false;
      process.Start();
      process.WaitForInputIdle();
      process.Dispose();
    }

    private void cmbAccount_SelectedIndexChanged(object sender, EventArgs e)
    {
      _account = cmbAccount.SelectedItem as Account;
    }

    private void rbTransactionType_Click(object sender, EventArgs e)
    {
      if (rbCredit.Checked)
        ShowTransactionTypeImage(ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(4860));
      else if (rbDebit.Checked)
        ShowTransactionTypeImage(ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(4876));
    }

    private void btnOk_Click(object sender, EventArgs e)
    {      
			// At most one question is asked: a zero value is checked first, and the category check
			// runs only when the value is non-zero.
			Category category = cmbCategory.SelectedItem as Category;

			bool canSave = true;
			if (_transactionBLL.IsValueZero(txtValue.Text))
			{
				if (MessageBox.Show(Res.valueIsZero, Res.appName, MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					canSave = false;
					txtValue.Focus();
				}
			}
			else if (_transactionBLL.IsNotSpecifiedCategory(category))
			{
				if (MessageBox.Show(Res.categoryIsNotSpecified, Res.appName, MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					canSave = false;
					cmbCategory.Focus();
				}
			}

			if (canSave)
			{
				TransactionType transactionType = TransactionType.Debit;
				if (rbCredit.Checked) transactionType = TransactionType.Credit;

				Account account = cmbAccount.SelectedItem as Account;

				try
				{
					if (_transaction == null)
						_addedOrUpdatedTransaction = _transactionBLL.AddCreditOrDebit(transactionType, account, category, txtValue.Text, txtNotes.Text, dtpDate.Value, mtbTime.Text);
					else
						_addedOrUpdatedTransaction = _transactionBLL.UpdateCreditOrDebit(_transaction, transactionType, category, txtValue.Text, txtNotes.Text, dtpDate.Value, mtbTime.Text);

					// Reached only if the add or update returned; an exception skips closing so
					// the user can correct the input.
					DialogResult = DialogResult.OK;
          Close();
				}
				catch (GFException ex)
				{
					DisplayError(ex);

					// For this one error key, focus moves to the time box; other errors leave
					// focus where it was.
					if (ex.ErrorKey == ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(4890))
						mtbTime.Focus();
				}
			}
    }

    private void lnkManageCategories_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      FrmManageCategories frmManageCategories = new FrmManageCategories(_appGlobals);			
			frmManageCategories.ShowDialog();
			frmManageCategories.Dispose();

      // Captured before the reload because LoadCategories clears the items and resets the
      // selection.
      object previousCategory = cmbCategory.SelectedItem;

      LoadCategories();

			int index = -1;
			if (frmManageCategories.SelectedCategory != null)
			{
				index = cmbCategory.Items.IndexOf(frmManageCategories.SelectedCategory);
				if (index < 0)
				{
					// A chosen category missing from the reloaded list keeps the selection
					// LoadCategories made, not the previous one.
					return;
				}
				cmbCategory.SelectedIndex = index;
        return;
			}

			index = cmbCategory.Items.IndexOf(previousCategory);
			if (index >= 0)
				cmbCategory.SelectedIndex = index;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Event handlers are wired here. Cancel needs none, because its DialogResult together with
    /// CancelButton closes the form. Enter triggers btnOk through AcceptButton, but txtNotes
    /// accepts Return, so pressing Enter there adds a line instead.
    /// </summary>
    private void InitializeComponent()
    {
			rbCredit = new RadioButton();
			rbDebit = new RadioButton();
			lblValue = new Label();
			txtValue = new DecimalTextBox();
			cmbAccount = new ComboBox();
			lblAccount = new Label();
			dtpDate = new DateTimePicker();
			lblDate = new Label();
			mtbTime = new MaskedTextBox();
			lblTime = new Label();
			lblNotes = new Label();
			btnCancel = new Button();
			btnOk = new Button();
			lblCurrency = new Label();
			btnCalculator = new Button();
			cmbCategory = new ComboBox();
			lnkManageCategories = new LinkLabel();
			grpCategory = new GroupBox();
			lblCategory = new Label();
			grpTypeAndAccount = new GroupBox();
			lblAccountName = new Label();
			picDebit = new PictureBox();
			picCredit = new PictureBox();
			grpDateTime = new GroupBox();
			grpValue = new GroupBox();
			txtNotes = new TextBox();
			grpCategory.SuspendLayout();
			grpTypeAndAccount.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (picDebit)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (picCredit)).BeginInit();
			grpDateTime.SuspendLayout();
			grpValue.SuspendLayout();
			SuspendLayout();
			rbCredit.AutoSize = true;
			rbCredit.Location = new System.Drawing.Point(139, 47);
			rbCredit.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(4916);
			rbCredit.Size = new System.Drawing.Size(58, 17);
			rbCredit.TabIndex = 1;
			rbCredit.TabStop = true;
			rbCredit.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(4936);
			rbCredit.UseVisualStyleBackColor = true;
			rbCredit.Click += new System.EventHandler(rbTransactionType_Click);
			rbDebit.AutoSize = true;
			rbDebit.Location = new System.Drawing.Point(14, 47);
			rbDebit.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(4956);
			rbDebit.Size = new System.Drawing.Size(56, 17);
			rbDebit.TabIndex = 0;
			rbDebit.TabStop = true;
			rbDebit.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(4974);
			rbDebit.UseVisualStyleBackColor = true;
			rbDebit.Click += new System.EventHandler(rbTransactionType_Click);
			lblValue.AutoSize = true;
			lblValue.Location = new System.Drawing.Point(15, 34);
			lblValue.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(4992);
			lblValue.Size = new System.Drawing.Size(34, 13);
			lblValue.TabIndex = 0;
			lblValue.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5012);
			txtValue.Font = new Font(ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5028), 20F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point,
				0);
			txtValue.Location = new System.Drawing.Point(203, 22);
			txtValue.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5072);
			txtValue.Size = new System.Drawing.Size(168, 38);
			txtValue.TabIndex = 2;
			txtValue.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5092);
			cmbAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbAccount.FormattingEnabled = true;
			cmbAccount.Location = new System.Drawing.Point(139, 87);
			cmbAccount.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5104);
			cmbAccount.Size = new System.Drawing.Size(282, 21);
			cmbAccount.TabIndex = 3;
			cmbAccount.SelectedIndexChanged += new System.EventHandler(cmbAccount_SelectedIndexChanged);
			lblAccount.AutoSize = true;
			lblAccount.Location = new System.Drawing.Point(15, 91);
			lblAccount.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5128);
			lblAccount.Size = new System.Drawing.Size(38, 13);
			lblAccount.TabIndex = 2;
			lblAccount.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5152);
			dtpDate.Format = DateTimePickerFormat.Short;
			dtpDate.Location = new System.Drawing.Point(139, 24);
			dtpDate.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5168);
			dtpDate.Size = new System.Drawing.Size(108, 20);
			dtpDate.TabIndex = 1;
			lblDate.AutoSize = true;
			lblDate.Location = new System.Drawing.Point(15, 28);
			lblDate.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5202);
			lblDate.Size = new System.Drawing.Size(33, 13);
			lblDate.TabIndex = 0;
			lblDate.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5220);
			mtbTime.Culture = new System.Globalization.CultureInfo("");
			mtbTime.Location = new System.Drawing.Point(321, 25);
			mtbTime.Mask = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5234);
			mtbTime.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5248);
			mtbTime.Size = new System.Drawing.Size(37, 20);
			mtbTime.TabIndex = 3;
			lblTime.AutoSize = true;
			lblTime.Location = new System.Drawing.Point(278, 29);
			lblTime.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5288);
			lblTime.Size = new System.Drawing.Size(33, 13);
			lblTime.TabIndex = 2;
			lblTime.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5306);
			lblNotes.AutoSize = true;
			lblNotes.Location = new System.Drawing.Point(15, 102);
			lblNotes.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5320);
			lblNotes.Size = new System.Drawing.Size(68, 13);
			lblNotes.TabIndex = 4;
			lblNotes.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5346);
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Image = Resources.cancel;
			btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			btnCancel.Location = new System.Drawing.Point(372, 437);
			btnCancel.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5374);
			btnCancel.Size = new System.Drawing.Size(76, 23);
			btnCancel.TabIndex = 5;
			btnCancel.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5396);
			btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			btnCancel.UseVisualStyleBackColor = true;
			btnOk.Image = Resources.ok;
			btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			btnOk.Location = new System.Drawing.Point(291, 437);
			btnOk.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5418);
			btnOk.Size = new System.Drawing.Size(75, 23);
			btnOk.TabIndex = 4;
			btnOk.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5432);
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new System.EventHandler(btnOk_Click);
			lblCurrency.AutoSize = true;
			lblCurrency.Font = new Font(ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5442), 20F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point,
				0);
			lblCurrency.Location = new System.Drawing.Point(133, 25);
			lblCurrency.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5486);
			lblCurrency.Size = new System.Drawing.Size(131, 31);
			lblCurrency.TabIndex = 1;
			lblCurrency.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5508);
			btnCalculator.AutoSize = true;
			btnCalculator.Image = Resources.calculator;
			btnCalculator.Location = new System.Drawing.Point(391, 25);
			btnCalculator.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5530);
			btnCalculator.Size = new System.Drawing.Size(30, 30);
			btnCalculator.TabIndex = 3;
			btnCalculator.UseVisualStyleBackColor = true;
			btnCalculator.Click += new System.EventHandler(btnCalculator_Click);
			cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbCategory.FormattingEnabled = true;
			cmbCategory.Location = new System.Drawing.Point(139, 19);
			cmbCategory.MaxDropDownItems = 30;
			cmbCategory.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5548);
			cmbCategory.Size = new System.Drawing.Size(282, 21);
			cmbCategory.TabIndex = 1;
			lnkManageCategories.AutoSize = true;
			lnkManageCategories.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			lnkManageCategories.Location = new System.Drawing.Point(136, 43);
			lnkManageCategories.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5594);
			lnkManageCategories.Size = new System.Drawing.Size(154, 13);
			lnkManageCategories.TabIndex = 2;
			lnkManageCategories.TabStop = true;
			lnkManageCategories.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5636);
			lnkManageCategories.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkManageCategories_LinkClicked);
			grpCategory.Controls.Add(lblCategory);
			grpCategory.Controls.Add(lnkManageCategories);
			grpCategory.Controls.Add(cmbCategory);
			grpCategory.Location = new System.Drawing.Point(15, 201);
			grpCategory.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5700);
			grpCategory.Size = new System.Drawing.Size(433, 68);
			grpCategory.TabIndex = 2;
			grpCategory.TabStop = false;
			grpCategory.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5726);
			lblCategory.AutoSize = true;
			lblCategory.Location = new System.Drawing.Point(15, 27);
			lblCategory.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5748);
			lblCategory.Size = new System.Drawing.Size(55, 13);
			lblCategory.TabIndex = 0;
			lblCategory.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5774);
			grpTypeAndAccount.Controls.Add(lblAccountName);
			grpTypeAndAccount.Controls.Add(lblAccount);
			grpTypeAndAccount.Controls.Add(cmbAccount);
			grpTypeAndAccount.Controls.Add(picDebit);
			grpTypeAndAccount.Controls.Add(picCredit);
			grpTypeAndAccount.Controls.Add(rbCredit);
			grpTypeAndAccount.Controls.Add(rbDebit);
			grpTypeAndAccount.Location = new System.Drawing.Point(15, 8);
			grpTypeAndAccount.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5798);
			grpTypeAndAccount.Size = new System.Drawing.Size(433, 120);
			grpTypeAndAccount.TabIndex = 0;
			grpTypeAndAccount.TabStop = false;
			grpTypeAndAccount.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5838);
			lblAccountName.AutoSize = true;
			lblAccountName.Location = new System.Drawing.Point(136, 91);
			lblAccountName.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5876);
			lblAccountName.Size = new System.Drawing.Size(85, 13);
			lblAccountName.TabIndex = 4;
			lblAccountName.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5908);
			picDebit.Image = Resources.debit;
			picDebit.Location = new System.Drawing.Point(37, 29);
			picDebit.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5940);
			picDebit.Size = new System.Drawing.Size(16, 16);
			picDebit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			picDebit.TabIndex = 8;
			picDebit.TabStop = false;
			picCredit.Image = Resources.credit;
			picCredit.Location = new System.Drawing.Point(163, 29);
			picCredit.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5958);
			picCredit.Size = new System.Drawing.Size(16, 16);
			picCredit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			picCredit.TabIndex = 7;
			picCredit.TabStop = false;
			grpDateTime.Controls.Add(dtpDate);
			grpDateTime.Controls.Add(lblDate);
			grpDateTime.Controls.Add(mtbTime);
			grpDateTime.Controls.Add(lblTime);
			grpDateTime.Location = new System.Drawing.Point(15, 134);
			grpDateTime.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(5978);
			grpDateTime.Size = new System.Drawing.Size(433, 61);
			grpDateTime.TabIndex = 1;
			grpDateTime.TabStop = false;
			grpDateTime.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(6010);
			grpValue.Controls.Add(txtNotes);
			grpValue.Controls.Add(lblValue);
			grpValue.Controls.Add(txtValue);
			grpValue.Controls.Add(lblNotes);
			grpValue.Controls.Add(btnCalculator);
			grpValue.Controls.Add(lblCurrency);
			grpValue.Location = new System.Drawing.Point(15, 275);
			grpValue.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(6036);
			grpValue.Size = new System.Drawing.Size(433, 156);
			grpValue.TabIndex = 3;
			grpValue.TabStop = false;
			grpValue.Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(6078);
			txtNotes.AcceptsReturn = true;
			txtNotes.Location = new System.Drawing.Point(139, 71);
			txtNotes.Multiline = true;
			txtNotes.Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(6120);
			txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			txtNotes.Size = new System.Drawing.Size(282, 75);
			txtNotes.TabIndex = 5;
			AcceptButton = btnOk;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(460, 470);
			Controls.Add(grpValue);
			Controls.Add(grpDateTime);
			Controls.Add(grpTypeAndAccount);
			Controls.Add(grpCategory);
			Controls.Add(btnCancel);
			Controls.Add(btnOk);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			Name = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(6146);
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = ProcessMemoryAccess.ProcessMemoryAccessor.ReadEmbeddedString(6192);
			grpCategory.ResumeLayout(false);
			grpCategory.PerformLayout();
			grpTypeAndAccount.ResumeLayout(false);
			grpTypeAndAccount.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (picDebit)).EndInit();
			((System.ComponentModel.ISupportInitialize) (picCredit)).EndInit();
			grpDateTime.ResumeLayout(false);
			grpDateTime.PerformLayout();
			grpValue.ResumeLayout(false);
			grpValue.PerformLayout();
			ResumeLayout(false);
    }
  }
}
