using BRIRETO.BLL;
using GF.Common.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Windows.Forms.Sample;
using BRIRETO.Localization;
using BRIRETO.Presentation.Properties;


namespace BRIRETO.Presentation
{
    /// <summary>
    /// Add or edit transfer. For internals, treat this as one transaction, but GUI-wise we edit
    /// it as it would have two sides.
    /// </summary>
    public partial class FrmAddEditTransfer : FrmBase
    {
        private AccountBLL _accountBLL;
        private CategoryBLL _categoryBLL;
        private TransactionBLL _transactionBLL;
        private Transaction _transferOutTran;
        private Transaction _transferInTran;
        private bool _valueChanged;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FrmAddEditTransfer()
        {
            _globalizationGF.CreateCultureInfo();
            InitializeComponent();
        }

        /// <summary>
        /// Constructor: a new transfer from the account, or an edit of the transfer either side is given of.
        /// </summary>
        public FrmAddEditTransfer(AppGlobals appGlobals, Account account, Transaction transfer) : this()
        {
            _appGlobals = appGlobals;
            _accountBLL = new AccountBLL(appGlobals);
            _categoryBLL = new CategoryBLL(appGlobals);
            _transactionBLL = new TransactionBLL(appGlobals);
            if (transfer != null)
            {
                _transferOutTran = transfer.TransactionType == TransactionType.TransferOut ? transfer : transfer.RelatedTransferTransaction;
                _transferInTran = _transferOutTran.RelatedTransferTransaction;
            }

            Text = (transfer == null) ? Res.newTransfer : Res.editTransfer;
            _inAccountLabel.Text = Res.transferOutType;
            _outAccountLabel.Text = Res.transferInType;
            _categoryLabel.Text = Res.category;
            _dateLabel.Text = Res.date;
            _timeLabel.Text = Res.time;
            _valueLabel.Text = Res.value;
            _rValueLabel.Text = Res.value;
            _noteLabel.Text = Res.comments;
            _noteTextBox.MaxLength = _transactionBLL.GetCommentsMaximumLength();

            LoadInAccounts(account);
            LoadCategories();
            DateTime when = (transfer == null) ? appGlobals.UserSettings.LastDateUsed : _transferOutTran.TransactionTimeStamp;
            _dateTimePicker.Value = when;
            // TransactionBLL reads the time as "h:mm tt" in the invariant culture
            _timeTextBox.Text = when.ToString("h:mm tt", GFAppInfo.GFCulture);
            if (transfer != null)
            {
                // an edit keeps both accounts
                _outAccountComboBox.SelectedItem = _transferInTran.Account;
                _inAccountComboBox.Enabled = false;
                _outAccountComboBox.Enabled = false;
                _valueTextBox.Text = _transferOutTran.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
                _rValueTextBox.Text = _transferInTran.Value.ToString(System.Globalization.CultureInfo.CurrentCulture);
                _noteTextBox.Text = _transferOutTran.Comments;
                BlockRValueTextbox(_transferOutTran.Account, _transferInTran.Account, true);
            }
        }
        #endregion

        #region Abstract implementations

        /// <summary>
        /// See base.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _valueTextBox.Focus();
        }
        #endregion

        /// <summary>
        /// Show currency symbols of both accounts and align value text boxes after them.
        /// </summary>
        /// <param name="account1"></param>
        /// <param name="account2"></param>
        private void SetCurrSymbols(Account account1, Account account2)
        {
            _valueCurrLabel.Text = account1.Currency.Symbol;
            _rValueCurrLabel.Text = account2.Currency.Symbol;
            Label lbl = _valueCurrLabel;
            //Find the longer (symbol length) value of the two. Put it to the lbl variable,
            //since both value text boxes are placed right after the longer currency symbol
            if (_rValueCurrLabel.Size.Width > _valueCurrLabel.Size.Width)
                lbl = _rValueCurrLabel;

            _valueTextBox.Location = new Point(lbl.Location.X + lbl.Size.Width + 5, _valueTextBox.Location.Y);
            _valueTextBox.Width = 385 - _valueTextBox.Location.X; 

            _rValueTextBox.Location = new Point(lbl.Location.X + lbl.Size.Width + 5, _rValueTextBox.Location.Y);
            _rValueTextBox.Width = 385 - _rValueTextBox.Location.X; 

            _calcButton.Location = new Point(_valueTextBox.Location.X + _valueTextBox.Size.Width + 7, _calcButton.Location.Y);
        }

        /// <summary>
        /// Load all accounts to "in" drop-down.
        /// </summary>
        /// <param name="selected"></param>
        private void LoadInAccounts(Account selected)
        {
            List<Account> accounts = _accountBLL.GetAccounts();
            _inAccountComboBox.Items.Clear();
            int index = -1;
            int selectedIndex = -1;
            foreach (Account a in accounts)
            {
                index++;
                _inAccountComboBox.Items.Add(a);
                if (selected != null)
                    if (a.Id.Equals(selected.Id))
                        selectedIndex = index;
            }
            if (selectedIndex != -1)
                _inAccountComboBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Load all account into transfer accounts drop-down. Only the
        /// account selected as "in" account has to be different.
        /// </summary>
        /// <param name="inAccount"></param>
        private void LoadOutAccounts(Account inAccount)
        {
            Account old = _outAccountComboBox.SelectedItem as Account;//previously selected
            List<Account> accounts = _accountBLL.GetAccounts();
            _outAccountComboBox.Items.Clear();
            foreach (Account a in accounts)
                if (!a.Id.Equals(inAccount.Id)) 
                    _outAccountComboBox.Items.Add(a);
            if (_outAccountComboBox.Items.Count > 0) //select the first item from the list
            {
                if (old != null && old != inAccount)//previosly selected
                    _outAccountComboBox.SelectedItem = old;
                else
                    _outAccountComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Load all categories into category drop-down.
        /// </summary>
        private void LoadCategories()
        {
            if (IsInDesignMode == false)
            {
                List<Category> list = _categoryBLL.GetCategories();
                _categoryComboBox.Items.Clear();
                Category notSpec = _categoryBLL.GetNotSpecifiedCategory();
                _categoryComboBox.Items.Add(notSpec);
                foreach (Category c in list)
                    _categoryComboBox.Items.Add(c);
                _categoryComboBox.SelectedIndex = 0;
                if (TransferOut != null)
                    _categoryComboBox.SelectedItem = TransferOut.Category;
            }
        }
    
        /// <summary>
        /// Start system calc.exe program.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _calcButton_Click(object sender, EventArgs e)
        {
            Process calc = new Process();
            calc.StartInfo.FileName = Environment.SystemDirectory + "\\calc.exe";
            calc.StartInfo.UseShellExecute = false;
            calc.Start();
            calc.WaitForInputIdle();
            calc.Dispose();
        }
        
        #region Events

        /// <summary>
        /// Reload transfer accounts for the selected "in" account.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _inAccountComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Account account = _inAccountComboBox.SelectedItem as Account;
            LoadOutAccounts(account);
        }

        /// <summary>
        /// Different currency 2nd value calculation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _outAccountComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string oldSymb = _rValueCurrLabel.Text;
            string oldrValue = _rValueTextBox.Text;
            Account inAccount = _inAccountComboBox.SelectedItem as Account;
            Account outAccount = _outAccountComboBox.SelectedItem as Account;
            SetCurrSymbols(inAccount, outAccount);
            BlockRValueTextbox(inAccount, outAccount, false);
            if (!inAccount.Currency.CurrencyCode.Equals(outAccount.Currency.CurrencyCode))
            {
                if (_rValueCurrLabel.Text == oldSymb)
                    _rValueTextBox.Text = oldrValue;
            }
        }

        /// <summary>
        /// Depending if there is a need of converting values - block the converted value text box.
        /// </summary>
        /// <param name="account1"></param>
        /// <param name="account2"></param>
        /// <param name="skipRValueInit"></param>
        private void BlockRValueTextbox(Account account1, Account account2, bool skipRValueInit)
        {
            if (IsInDesignMode == false)
            {
                if (account1.Currency.CurrencyCode.Equals(account2.Currency.CurrencyCode))
                {
                    _rValueLabel.Enabled = false;
                    _rValueCurrLabel.Enabled = false;
                    _rValueTextBox.Enabled = false;
                    if (skipRValueInit == false)
                        _rValueTextBox.Text = _valueTextBox.Text;
                    _valueChanged = true;
                }
                else
                {
                    _rValueLabel.Enabled = true;
                    _rValueCurrLabel.Enabled = true;
                    _rValueTextBox.Enabled = true;
                    if (skipRValueInit == false)
                        _rValueTextBox.Text = "0.00";
                    _valueChanged = false;
                }
            }
        }

        /// <summary>
        /// Handle the save button. Accepted form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _saveButton_Click(object sender, EventArgs e)
        {
            Category category = _categoryComboBox.SelectedItem as Category;
            bool saveOk = true;
            //approval messagebox for cat/value
            if (_transactionBLL.IsValueZero(_valueTextBox.Text))
            {
                if (MessageBox.Show(Res.valueIsZero, Res.appName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                    DialogResult.No)
                {
                    saveOk = false;
                    _valueTextBox.Focus();
                }
            }
            else 
                if (_transactionBLL.IsNotSpecifiedCategory(category))
                {
                if (MessageBox.Show(Res.categoryIsNotSpecified, Res.appName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    saveOk = false;
                    _categoryComboBox.Focus();
                }
            }

            if (saveOk)
            {
                try
                {
                    if (TransferOut == null)
                    {
                        Account inAccount = _inAccountComboBox.SelectedItem as Account;
                        Account outAccount = _outAccountComboBox.SelectedItem as Account;
                        if (inAccount == null)
                        {
                            MessageBox.Show(Res.ErrCantSaveInAccountNull, Res.appName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
                            return;
                        }
                        if (outAccount == null)
                        {
                            MessageBox.Show(Res.ErrCantSaveOutAccountNull, Res.appName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
                            return;
                        }
                        _transferOutTran = _transactionBLL.AddTranfer(inAccount, outAccount, category, _dateTimePicker.Value, _timeTextBox.Text, _valueTextBox.Text, _rValueTextBox.Text, _noteTextBox.Text);
                    }
                    else
                        _transferOutTran = _transactionBLL.UpdateTranfer(TransferOut, category, _dateTimePicker.Value, _timeTextBox.Text, _valueTextBox.Text, _rValueTextBox.Text, _noteTextBox.Text);
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (GFException ex)
                {
                    DisplayError(ex);
                    if (ex.ErrorKey == "valueInvalid")
                        _valueTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// Open, close manage categories form. Refresh categories.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _categoryLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FrmManageCategories form = new FrmManageCategories(_appGlobals);
            form.ShowDialog();
            form.Dispose();

            object currSelectedCategory = _categoryComboBox.SelectedItem;
            LoadCategories();
            //select the new category
            int newSelectedCategoryIndex = -1;
            //select recently changed category
            if (form.SelectedCategory != null)
            {
                newSelectedCategoryIndex = _categoryComboBox.Items.IndexOf(form.SelectedCategory);
                if (newSelectedCategoryIndex < 0)
                {
                    //category was removed, so nothing to select
                    return;
                }
                _categoryComboBox.SelectedIndex = newSelectedCategoryIndex;                
            }
            else //select one previously selected
            {
                newSelectedCategoryIndex = _categoryComboBox.Items.IndexOf(currSelectedCategory);
                if (newSelectedCategoryIndex >= 0)
                    _categoryComboBox.SelectedIndex = newSelectedCategoryIndex;
            }            
        }

        /// <summary>
        /// Same currency - converted value is disabled, only copy value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _valueTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_valueChanged)
                _rValueTextBox.Text = _valueTextBox.Text;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get transaction.
        /// </summary>
        public Transaction TransferOut
        {
            get { return _transferOutTran; }
        }

        /// <summary>
        /// Get transaction.
        /// </summary>
        public Transaction TransferIn
        {
            get { return _transferInTran; }
        }
        #endregion
    }
}
