/*
 * Builds a query panel for a pie or summary report where the user picks a date range, a report
 * mode, transaction types, and which categories and accounts to include. Each category or account
 * pair has a left "available" list and a right "included" list. The included list is the real
 * selection, and the available list is rebuilt from the BLL data as whatever is not yet included.
 * SetInfo must run after AppGlobals is set and before the user works with the panel, because it
 * creates the BLL objects that every list rebuild uses. Callers then read the public properties to
 * get the query values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GF.Common;
using GF.Common.Objects;
using BRIRETO.BLL;
using ProcessMemoryAccess;

namespace BRIRETO.Presentation.Controls
{
    public class PieReportQuery : ControlBase
    {
        /// <summary>
        /// These three BLL fields stay null until SetInfo creates them, so any list rebuild that
        /// runs earlier would fail.
        /// </summary>
        private CategoryBLL _categoryBll;
        private CurrencyBLL _currencyBll;
        private AccountBLL _accountBll;
        #region Form elements
        private IContainer components;
        private GroupBox groupBoxCategories;
        private Label label1;
        private ListBox listBoxCategories;
        private Label label2;
        /// <summary>
        /// Right-hand list of categories to include; SelectedCategories reads from it, and
        /// listBoxCategories shows everything else.
        /// </summary>
        private ListBox lbCategoriesIncluded;
        private GroupBox groupBoxDates;
        private DateTimePicker dtFrom;
        private DateTimePicker dtTo;
        private Label label8;
        private Label label9;
        private Label label10;
        /// <summary>
        /// Despite its name, this is the left-hand list of available accounts; lboxAccountsIncluded
        /// is the right-hand list of accounts that are included.
        /// </summary>
        private ListBox lbAccountsIncluded;
        private Label label3;
        private ListBox lboxAccountsIncluded;
        private GroupBox groupBoxDisplayFilters;
        private ComboBox cbCurrency;
        private Label label11;
        private GroupBox groupBoxCurrencyAndAccounts;
        private GFPictureBox pictureBox2;
        private GFPictureBox pictureBox3;
        private GFPictureBox pictureBox4;
        private GFPictureBox pictureBox6;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private GFPictureBox pictureBox1;
        private GFPictureBox pictureBox5;
        private GFPictureBox pictureBox8;
        private GFPictureBox pictureBox7;
        private RadioButton rbExpensesOnly;
        private RadioButton rbIncomeOnly;
        private RadioButton rbIncomeExpenses;
        private RadioButton rbIncomeAndExpenseBySplit;
        private RadioButton rbIncomeExpenses1;
        private RadioButton rbIncomeBySplit;
        private PictureBox pictureBox9;
        private PictureBox pictureBox10;
        #endregion

        public PieReportQuery()
        {
            InitializeComponent();
        }
        public PieReportQuery(GF.Common.Objects.AppGlobals appGlobals)
        {
            InitializeComponent();
            this.AppGlobals = appGlobals;
        }
        public DateTime DateFrom
        {
            get
            {
                // Truncates the picked value to midnight, so the range starts at the beginning of
                // the chosen day whatever time the picker holds.
                return (new DateTime(dtFrom.Value.Year, dtFrom.Value.Month, dtFrom.Value.Day, 0, 0, 0, 0));
            }
        }
        public DateTime DateTo
        {
            get
            {
                // Extends the picked day to its last millisecond (23:59:59.999), so transactions
                // at any time on the "to" day fall inside the range.
                return (new DateTime(dtTo.Value.Year, dtTo.Value.Month, dtTo.Value.Day, 23, 59, 59, 999));
            }
        }
        public List<GF.Common.Objects.Category> SelectedCategories
        {
            get
            {
                List<GF.Common.Objects.Category> outList = new List<GF.Common.Objects.Category>();

                // Returns a new list on each call, so callers can change it without touching the
                // list box.
                foreach (GF.Common.Objects.Category category in lbCategoriesIncluded.Items)
                    outList.Add(category);
                return outList;
            }
        }
        public List<GF.Common.Objects.Account> SelectedAccounts
        {
            get
            {
                List<GF.Common.Objects.Account> outList = new List<GF.Common.Objects.Account>();

                foreach (GF.Common.Objects.Account account in lboxAccountsIncluded.Items)
                    outList.Add(account);
                return outList;
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The stored mode is compared case-insensitively with FormText.pieMode. Any other
            // value, including an unrecognised one, falls through to summary mode.
            if (string.Compare(AppGlobals.UserSettings.LastSelectedPieOrSummaryMode, FormText.pieMode, true) == 0)
            {
                rbIncomeBySplit.Checked = true;
            }
            else
            {
                rbIncomeAndExpenseBySplit.Checked = true;
                // Setting Checked in code does not raise the Click handlers that save the mode, so
                // the fallback is written back here to keep the setting in step with the radio
                // button.
                AppGlobals.UserSettings.LastSelectedPieOrSummaryMode = FormText.summaryMode;
            }
             
        }
        public bool PieMode
        {
            get
            {
                // rbIncomeBySplit and rbIncomeAndExpenseBySplit share groupBoxDates, so only one
                // of them can be checked, and false here means summary mode.
                return (rbIncomeBySplit.Checked);
            }
        }
        public List<TransactionType> TransactionTypes
        {
            get
            {
                // Maps the checked filter button to transaction types. The left column
                // (rbIncomeOnly, rbIncomeExpenses, rbIncomeExpenses1) gives Credit, Debit or both.
                // The right column (rbExpensesOnly, radioButton3, radioButton4) gives TransferIn,
                // TransferOut or both. If no button is checked, the list is empty.
                List<TransactionType> TransTypes = new List<TransactionType>();
                if (rbIncomeOnly.Checked)
                {
                    TransTypes.Add(TransactionType.Credit);
                }
                else if (rbIncomeExpenses.Checked)
                {
                    TransTypes.Add(TransactionType.Debit);
                }
                else if (rbIncomeExpenses1.Checked)
                {
                    TransTypes.Add(TransactionType.Credit);
                    TransTypes.Add(TransactionType.Debit);
                }
                else
                {
                    if (rbExpensesOnly.Checked)
                    {
                        TransTypes.Add(TransactionType.TransferIn);
                    }
                    else if (radioButton3.Checked)
                    {
                        TransTypes.Add(TransactionType.TransferOut);
                    }
                    else if (radioButton4.Checked)
                    {
                        TransTypes.Add(TransactionType.TransferIn);
                        TransTypes.Add(TransactionType.TransferOut);
                    }
                }

                return TransTypes;
            }
        }
        public string CurrencySymbol
        {
            get
            {
                // This requires a Currency to be selected in cbCurrency.
                return (cbCurrency.SelectedItem as Currency).Symbol;
            }
        }
        public void SetInfo(DateTime startDate, DateTime endDate)
        {
            _categoryBll = new CategoryBLL(AppGlobals);
            _currencyBll = new CurrencyBLL(AppGlobals);
            _accountBll = new AccountBLL(AppGlobals);

            // Setting dtFrom raises dtFrom_ValueChanged, which already moves dtTo.MinDate; the
            // next line sets it again explicitly.
            dtFrom.Value = startDate;
            dtTo.Value = endDate;
            dtTo.MinDate = dtFrom.Value;

            // The accounts are loaded after the currency because InitializeAccounts filters by the
            // currency that InitializeCurrency selects.
            InitializeCategories(true);
            // Selecting index 0 inside InitializeCurrency fires cbCurrency_SelectedIndexChanged,
            // which fills the available account list. InitializeAccounts(true) then moves every
            // account to the included list, so the panel starts with all accounts included.
            InitializeCurrency();
            InitializeAccounts(true);
        }
        private void dtFrom_ValueChanged(object sender, EventArgs e)
        {
            // This keeps the "to" date from being set earlier than the "from" date.
            dtTo.MinDate = dtFrom.Value;
        }
        /// <summary>
        /// When initializeIncluded is true, every category plus the not-specified category goes
        /// into the included list. In every case, the available list is then rebuilt as the
        /// categories that are not in the included list. Membership uses the list's Contains, which
        /// relies on the item's Equals.
        /// </summary>
        private void InitializeCategories(bool initializeIncluded)
        {
            listBoxCategories.Items.Clear();

            List<GF.Common.Objects.Category> categories = _categoryBll.GetCategories();
            GF.Common.Objects.Category spCategory = _categoryBll.GetNotSpecifiedCategory();

            if (initializeIncluded)
            {
                foreach (GF.Common.Objects.Category category in categories)
                    lbCategoriesIncluded.Items.Add(category);

                // The not-specified category is added separately because GetCategories is not
                // relied on to return it.
                lbCategoriesIncluded.Items.Add(spCategory);
            }

            foreach (GF.Common.Objects.Category category in categories)
                if (!lbCategoriesIncluded.Items.Contains(category))
                    listBoxCategories.Items.Add(category);

            if (!lbCategoriesIncluded.Items.Contains(spCategory))
                listBoxCategories.Items.Add(spCategory);
        }
        /// <summary>
        /// Selected categories are copied to the included list, skipping any already there. The
        /// rebuild then removes them from the available list.
        /// </summary>
        private void btnAddCategory_Click(object sender, EventArgs e)
        {
            foreach (GF.Common.Objects.Category category in listBoxCategories.SelectedItems)
                if (!lbCategoriesIncluded.Items.Contains(category))
                    lbCategoriesIncluded.Items.Add(category);

            InitializeCategories(false);
        }
        private void btnRemoveCategory_Click(object sender, EventArgs e)
        {
            // The selected items are copied first because removing items while enumerating
            // SelectedItems would change that collection mid-loop and throw.
            List<GF.Common.Objects.Category> CatsToBeRemoved = new List<GF.Common.Objects.Category>();
            foreach (GF.Common.Objects.Category category in lbCategoriesIncluded.SelectedItems)
                CatsToBeRemoved.Add(category);

            foreach (GF.Common.Objects.Category category in CatsToBeRemoved)
                lbCategoriesIncluded.Items.Remove(category);

            InitializeCategories(false);
        }
        private void btnAddAllCategory_Click(object sender, EventArgs e)
        {
            foreach (GF.Common.Objects.Category category in listBoxCategories.Items)
                if (!lbCategoriesIncluded.Items.Contains(category))
                    lbCategoriesIncluded.Items.Add(category);

            InitializeCategories(false);
        }
        private void btnRemoveAllCategory_Click(object sender, EventArgs e)
        {
            // Once the included list is empty, the rebuild puts every category back into the
            // available list.
            lbCategoriesIncluded.Items.Clear();
            InitializeCategories(false);
        }
        private void InitializeCurrency()
        {
            List<Currency> currencies = _currencyBll.GetAssignedCurrencies();

            foreach (Currency currency in currencies)
                cbCurrency.Items.Add(currency);

            // If no currencies are assigned, nothing is selected and CurrencySymbol cannot be
            // read.
            if (cbCurrency.Items.Count > 0)
                cbCurrency.SelectedIndex = 0;
        }
        /// <summary>
        /// Loads the accounts for the selected currency. The included list is only filled when
        /// initializeIncluded is true, and the available list is always rebuilt as the complement
        /// of the included list.
        /// </summary>
        private void InitializeAccounts(bool initializeIncluded)
        {
            Currency currency = cbCurrency.SelectedItem as Currency;

            List<GF.Common.Objects.Account> accounts = _accountBll.GetAccountsByCurrency(currency);

            if (initializeIncluded)
            {
                foreach (GF.Common.Objects.Account account in accounts)
                    lboxAccountsIncluded.Items.Add(account);
            }
            lbAccountsIncluded.Items.Clear();

            foreach (GF.Common.Objects.Account account in accounts)
                if (!lboxAccountsIncluded.Items.Contains(account))
                    lbAccountsIncluded.Items.Add(account);
        }
        private void cbCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Included accounts are cleared on every currency change, so accounts of the old
            // currency never stay selected. After a user switch, every account of the new currency
            // starts out available and none are included.
            lboxAccountsIncluded.Items.Clear();
            InitializeAccounts(false);
        }
        private void btnAddAccount_Click(object sender, EventArgs e)
        {
            foreach (GF.Common.Objects.Account account in lbAccountsIncluded.SelectedItems)
                if (!lboxAccountsIncluded.Items.Contains(account))
                    lboxAccountsIncluded.Items.Add(account);
            InitializeAccounts(false);
        }
        private void btnRemoveAccount_Click(object sender, EventArgs e)
        {
            List<GF.Common.Objects.Account> AccsToBeRemoved = new List<GF.Common.Objects.Account>();
            foreach (GF.Common.Objects.Account account in lboxAccountsIncluded.SelectedItems)
                AccsToBeRemoved.Add(account);

            foreach (GF.Common.Objects.Account account in AccsToBeRemoved)
                lboxAccountsIncluded.Items.Remove(account);

            InitializeAccounts(false);
        }
        private void btnAddAllAccount_Click(object sender, EventArgs e)
        {
            foreach (GF.Common.Objects.Account account in lbAccountsIncluded.Items)
                if (!lboxAccountsIncluded.Items.Contains(account))
                    lboxAccountsIncluded.Items.Add(account);
            InitializeAccounts(false);
        }
        private void btnRemoveAllAccount_Click(object sender, EventArgs e)
        {
            lboxAccountsIncluded.Items.Clear();
            InitializeAccounts(false);
        }
        /// <summary>
        /// A double-click routes to the same handler as the matching arrow button, acting on the
        /// current selection.
        /// </summary>
        private void listBoxCategories_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnAddCategory_Click(sender, new EventArgs());
        }
        private void lbCategoriesIncluded_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnRemoveCategory_Click(sender, new EventArgs());
        }
        private void lbAccountsIncluded_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnAddAccount_Click(sender, new EventArgs());
        }
        /// <summary>
        /// This handler is wired to lboxAccountsIncluded, so double-clicking an included account
        /// removes it.
        /// </summary>
        private void listBoxAccounts_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnRemoveAccount_Click(sender, new EventArgs());
        }
        /// <summary>
        /// Repaints the eight arrow-button images in the category and account groups; the two mode
        /// icons are not included.
        /// </summary>
        public void RefreshImages()
        {
            this.pictureBox7.Refresh();
            this.pictureBox8.Refresh();
            this.pictureBox5.Refresh();
            this.pictureBox1.Refresh();
            this.pictureBox6.Refresh();
            this.pictureBox4.Refresh();
            this.pictureBox3.Refresh();
            this.pictureBox2.Refresh();
        }
        /// <summary>
        /// The handlers are attached to Click, so they only run on a user click, and they store the
        /// chosen mode for the next OnLoad.
        /// </summary>
        private void rbPieMode_CheckedChanged(object sender, EventArgs e)
        {
            AppGlobals.UserSettings.LastSelectedPieOrSummaryMode = FormText.pieMode;
        }
        private void rbSummaryMode_CheckedChanged(object sender, EventArgs e)
        {
            AppGlobals.UserSettings.LastSelectedPieOrSummaryMode = FormText.summaryMode;

        }
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and disposal is explicit, not from a
            // finalizer.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the four group boxes stacked top to bottom: dates with mode, categories,
        /// transaction filters, and currency with accounts. The GFPictureBox arrows act as buttons
        /// through their Click handlers. rbIncomeBySplit and rbIncomeOnly start checked, and layout
        /// is suspended until every child is placed.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxCategories = new GroupBox();
            this.pictureBox1 = new GFPictureBox();
            this.label1 = new Label();
            this.pictureBox7 = new GFPictureBox();
            this.pictureBox5 = new GFPictureBox();
            this.lbCategoriesIncluded = new ListBox();
            this.pictureBox8 = new GFPictureBox();
            this.label2 = new Label();
            this.listBoxCategories = new ListBox();
            this.groupBoxDates = new GroupBox();
            this.pictureBox9 = new PictureBox();
            this.pictureBox10 = new PictureBox();
            this.rbIncomeBySplit = new RadioButton();
            this.dtTo = new DateTimePicker();
            this.rbIncomeAndExpenseBySplit = new RadioButton();
            this.dtFrom = new DateTimePicker();
            this.label8 = new Label();
            this.label9 = new Label();
            this.groupBoxCurrencyAndAccounts = new GroupBox();
            this.pictureBox2 = new GFPictureBox();
            this.pictureBox3 = new GFPictureBox();
            this.pictureBox4 = new GFPictureBox();
            this.pictureBox6 = new GFPictureBox();
            this.cbCurrency = new ComboBox();
            this.label11 = new Label();
            this.label10 = new Label();
            this.lboxAccountsIncluded = new ListBox();
            this.label3 = new Label();
            this.lbAccountsIncluded = new ListBox();
            this.groupBoxDisplayFilters = new GroupBox();
            this.radioButton3 = new RadioButton();
            this.rbIncomeExpenses = new RadioButton();
            this.rbExpensesOnly = new RadioButton();
            this.rbIncomeOnly = new RadioButton();
            this.radioButton4 = new RadioButton();
            this.rbIncomeExpenses1 = new RadioButton();
            this.groupBoxCategories.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.groupBoxDates.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.groupBoxCurrencyAndAccounts.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.groupBoxDisplayFilters.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCategories
            // 
            this.groupBoxCategories.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxCategories.Controls.Add(this.pictureBox1);
            this.groupBoxCategories.Controls.Add(this.label1);
            this.groupBoxCategories.Controls.Add(this.pictureBox7);
            this.groupBoxCategories.Controls.Add(this.pictureBox5);
            this.groupBoxCategories.Controls.Add(this.lbCategoriesIncluded);
            this.groupBoxCategories.Controls.Add(this.pictureBox8);
            this.groupBoxCategories.Controls.Add(this.label2);
            this.groupBoxCategories.Controls.Add(this.listBoxCategories);
            this.groupBoxCategories.Location = new Point(3, 74);
            this.groupBoxCategories.Name = ProcessMemoryAccessor.ReadEmbeddedString(10026);
            this.groupBoxCategories.Size = new Size(575, 156);
            this.groupBoxCategories.TabIndex = 1;
            this.groupBoxCategories.TabStop = false;
            this.groupBoxCategories.Text = ProcessMemoryAccessor.ReadEmbeddedString(10056);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = BRIRETO.Presentation.Properties.Resources.arrow_remove_all;
            this.pictureBox1.Location = new Point(271, 117);
            this.pictureBox1.Name = ProcessMemoryAccessor.ReadEmbeddedString(10146);
            this.pictureBox1.Size = new Size(40, 20);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.TooltipText = ProcessMemoryAccessor.ReadEmbeddedString(10194);
            this.pictureBox1.Click += new EventHandler(this.btnRemoveAllCategory_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(326, 26);
            this.label1.Name = ProcessMemoryAccessor.ReadEmbeddedString(10244);
            this.label1.Size = new Size(125, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = ProcessMemoryAccessor.ReadEmbeddedString(10290);
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = BRIRETO.Presentation.Properties.Resources.arrow_add_all;
            this.pictureBox7.Location = new Point(271, 42);
            this.pictureBox7.Name = ProcessMemoryAccessor.ReadEmbeddedString(10342);
            this.pictureBox7.Size = new Size(40, 20);
            this.pictureBox7.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox7.TabIndex = 13;
            this.pictureBox7.TabStop = false;
            this.pictureBox7.TooltipText = ProcessMemoryAccessor.ReadEmbeddedString(10384);
            this.pictureBox7.Click += new EventHandler(this.btnAddAllCategory_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = BRIRETO.Presentation.Properties.Resources.arrow_remove;
            this.pictureBox5.Location = new Point(271, 92);
            this.pictureBox5.Name = ProcessMemoryAccessor.ReadEmbeddedString(10440);
            this.pictureBox5.Size = new Size(40, 20);
            this.pictureBox5.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox5.TabIndex = 12;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.TooltipText = ProcessMemoryAccessor.ReadEmbeddedString(10478);
            this.pictureBox5.Click += new EventHandler(this.btnRemoveCategory_Click);
            // 
            // lbCategoriesIncluded
            // 
            this.lbCategoriesIncluded.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbCategoriesIncluded.FormattingEnabled = true;
            this.lbCategoriesIncluded.Location = new Point(329, 42);
            this.lbCategoriesIncluded.Name = ProcessMemoryAccessor.ReadEmbeddedString(10514);
            this.lbCategoriesIncluded.SelectionMode = SelectionMode.MultiExtended;
            this.lbCategoriesIncluded.Size = new Size(237, 95);
            this.lbCategoriesIncluded.TabIndex = 3;
            this.lbCategoriesIncluded.MouseDoubleClick += new MouseEventHandler(this.lbCategoriesIncluded_MouseDoubleClick);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = BRIRETO.Presentation.Properties.Resources.arrow_add;
            this.pictureBox8.Location = new Point(271, 67);
            this.pictureBox8.Name = ProcessMemoryAccessor.ReadEmbeddedString(10560);
            this.pictureBox8.Size = new Size(40, 20);
            this.pictureBox8.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox8.TabIndex = 11;
            this.pictureBox8.TabStop = false;
            this.pictureBox8.TooltipText = ProcessMemoryAccessor.ReadEmbeddedString(10592);
            this.pictureBox8.Click += new EventHandler(this.btnAddCategory_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 26);
            this.label2.Name = ProcessMemoryAccessor.ReadEmbeddedString(10634);
            this.label2.Size = new Size(117, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = ProcessMemoryAccessor.ReadEmbeddedString(10682);
            // 
            // listBoxCategories
            // 
            this.listBoxCategories.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listBoxCategories.FormattingEnabled = true;
            this.listBoxCategories.Location = new Point(15, 42);
            this.listBoxCategories.Name = ProcessMemoryAccessor.ReadEmbeddedString(10732);
            this.listBoxCategories.SelectionMode = SelectionMode.MultiExtended;
            this.listBoxCategories.Size = new Size(237, 95);
            this.listBoxCategories.TabIndex = 1;
            this.listBoxCategories.MouseDoubleClick += new MouseEventHandler(this.listBoxCategories_MouseDoubleClick);
            // 
            // groupBoxDates
            // 
            this.groupBoxDates.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxDates.Controls.Add(this.pictureBox9);
            this.groupBoxDates.Controls.Add(this.pictureBox10);
            this.groupBoxDates.Controls.Add(this.rbIncomeBySplit);
            this.groupBoxDates.Controls.Add(this.dtTo);
            this.groupBoxDates.Controls.Add(this.rbIncomeAndExpenseBySplit);
            this.groupBoxDates.Controls.Add(this.dtFrom);
            this.groupBoxDates.Controls.Add(this.label8);
            this.groupBoxDates.Controls.Add(this.label9);
            this.groupBoxDates.Location = new Point(3, 3);
            this.groupBoxDates.Name = ProcessMemoryAccessor.ReadEmbeddedString(10780);
            this.groupBoxDates.Size = new Size(575, 58);
            this.groupBoxDates.TabIndex = 0;
            this.groupBoxDates.TabStop = false;
            this.groupBoxDates.Text = ProcessMemoryAccessor.ReadEmbeddedString(10802);
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = BRIRETO.Presentation.Properties.Resources.chart_pie;
            this.pictureBox9.Location = new Point(515, 11);
            this.pictureBox9.Name = ProcessMemoryAccessor.ReadEmbeddedString(10820);
            this.pictureBox9.Size = new Size(16, 16);
            this.pictureBox9.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox9.TabIndex = 7;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = BRIRETO.Presentation.Properties.Resources.summary;
            this.pictureBox10.Location = new Point(515, 34);
            this.pictureBox10.Name = ProcessMemoryAccessor.ReadEmbeddedString(10846);
            this.pictureBox10.Size = new Size(16, 16);
            this.pictureBox10.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox10.TabIndex = 6;
            this.pictureBox10.TabStop = false;
            // 
            // rbIncomeBySplit
            // 
            this.rbIncomeBySplit.AutoSize = true;
            this.rbIncomeBySplit.Checked = true;
            this.rbIncomeBySplit.Location = new Point(425, 12);
            this.rbIncomeBySplit.Name = ProcessMemoryAccessor.ReadEmbeddedString(10872);
            this.rbIncomeBySplit.Size = new Size(87, 17);
            this.rbIncomeBySplit.TabIndex = 5;
            this.rbIncomeBySplit.TabStop = true;
            this.rbIncomeBySplit.Text = ProcessMemoryAccessor.ReadEmbeddedString(10886);
            this.rbIncomeBySplit.UseVisualStyleBackColor = true;
            this.rbIncomeBySplit.Click += new EventHandler(this.rbPieMode_CheckedChanged);
            // 
            // dtTo
            // 
            this.dtTo.Format = DateTimePickerFormat.Short;
            this.dtTo.Location = new Point(244, 22);
            this.dtTo.Name = ProcessMemoryAccessor.ReadEmbeddedString(10916);
            this.dtTo.Size = new Size(156, 20);
            this.dtTo.TabIndex = 3;
            // 
            // rbIncomeAndExpenseBySplit
            // 
            this.rbIncomeAndExpenseBySplit.AutoSize = true;
            this.rbIncomeAndExpenseBySplit.Location = new Point(425, 34);
            this.rbIncomeAndExpenseBySplit.Name = ProcessMemoryAccessor.ReadEmbeddedString(10940);
            this.rbIncomeAndExpenseBySplit.Size = new Size(78, 17);
            this.rbIncomeAndExpenseBySplit.TabIndex = 4;
            this.rbIncomeAndExpenseBySplit.Text = ProcessMemoryAccessor.ReadEmbeddedString(10956);
            this.rbIncomeAndExpenseBySplit.UseVisualStyleBackColor = true;
            this.rbIncomeAndExpenseBySplit.Click += new EventHandler(this.rbSummaryMode_CheckedChanged);
            // 
            // dtFrom
            // 
            this.dtFrom.Format = DateTimePickerFormat.Short;
            this.dtFrom.Location = new Point(43, 22);
            this.dtFrom.Name = ProcessMemoryAccessor.ReadEmbeddedString(10982);
            this.dtFrom.Size = new Size(156, 20);
            this.dtFrom.TabIndex = 1;
            this.dtFrom.ValueChanged += new EventHandler(this.dtFrom_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(217, 26);
            this.label8.Name = ProcessMemoryAccessor.ReadEmbeddedString(11010);
            this.label8.Size = new Size(26, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = ProcessMemoryAccessor.ReadEmbeddedString(11032);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(17, 26);
            this.label9.Name = ProcessMemoryAccessor.ReadEmbeddedString(11044);
            this.label9.Size = new Size(24, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = ProcessMemoryAccessor.ReadEmbeddedString(11070);
            // 
            // groupBoxCurrencyAndAccounts
            // 
            this.groupBoxCurrencyAndAccounts.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxCurrencyAndAccounts.Controls.Add(this.pictureBox2);
            this.groupBoxCurrencyAndAccounts.Controls.Add(this.pictureBox3);
            this.groupBoxCurrencyAndAccounts.Controls.Add(this.pictureBox4);
            this.groupBoxCurrencyAndAccounts.Controls.Add(this.pictureBox6);
            this.groupBoxCurrencyAndAccounts.Controls.Add(this.cbCurrency);
            this.groupBoxCurrencyAndAccounts.Controls.Add(this.label11);
            this.groupBoxCurrencyAndAccounts.Controls.Add(this.label10);
            this.groupBoxCurrencyAndAccounts.Controls.Add(this.lboxAccountsIncluded);
            this.groupBoxCurrencyAndAccounts.Controls.Add(this.label3);
            this.groupBoxCurrencyAndAccounts.Controls.Add(this.lbAccountsIncluded);
            this.groupBoxCurrencyAndAccounts.Location = new Point(3, 325);
            this.groupBoxCurrencyAndAccounts.Name = ProcessMemoryAccessor.ReadEmbeddedString(11080);
            this.groupBoxCurrencyAndAccounts.Size = new Size(575, 184);
            this.groupBoxCurrencyAndAccounts.TabIndex = 3;
            this.groupBoxCurrencyAndAccounts.TabStop = false;
            this.groupBoxCurrencyAndAccounts.Text = ProcessMemoryAccessor.ReadEmbeddedString(11106);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = BRIRETO.Presentation.Properties.Resources.arrow_remove_all;
            this.pictureBox2.Location = new Point(271, 152);
            this.pictureBox2.Name = ProcessMemoryAccessor.ReadEmbeddedString(11188);
            this.pictureBox2.Size = new Size(40, 20);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.TooltipText = ProcessMemoryAccessor.ReadEmbeddedString(11232);
            this.pictureBox2.Click += new EventHandler(this.btnRemoveAllAccount_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = BRIRETO.Presentation.Properties.Resources.arrow_add_all;
            this.pictureBox3.Location = new Point(271, 77);
            this.pictureBox3.Name = ProcessMemoryAccessor.ReadEmbeddedString(11282);
            this.pictureBox3.Size = new Size(40, 20);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 9;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.TooltipText = ProcessMemoryAccessor.ReadEmbeddedString(11320);
            this.pictureBox3.Click += new EventHandler(this.btnAddAllAccount_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = BRIRETO.Presentation.Properties.Resources.arrow_remove;
            this.pictureBox4.Location = new Point(271, 127);
            this.pictureBox4.Name = ProcessMemoryAccessor.ReadEmbeddedString(11376);
            this.pictureBox4.Size = new Size(40, 20);
            this.pictureBox4.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabIndex = 8;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.TooltipText = ProcessMemoryAccessor.ReadEmbeddedString(11412);
            this.pictureBox4.Click += new EventHandler(this.btnRemoveAccount_Click);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = BRIRETO.Presentation.Properties.Resources.arrow_add;
            this.pictureBox6.Location = new Point(271, 102);
            this.pictureBox6.Name = ProcessMemoryAccessor.ReadEmbeddedString(11448);
            this.pictureBox6.Size = new Size(40, 20);
            this.pictureBox6.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox6.TabIndex = 7;
            this.pictureBox6.TabStop = false;
            this.pictureBox6.TooltipText = ProcessMemoryAccessor.ReadEmbeddedString(11478);
            this.pictureBox6.Click += new EventHandler(this.btnAddAccount_Click);
            // 
            // cbCurrency
            // 
            this.cbCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCurrency.FormattingEnabled = true;
            this.cbCurrency.Location = new Point(61, 25);
            this.cbCurrency.Name = ProcessMemoryAccessor.ReadEmbeddedString(11520);
            this.cbCurrency.Size = new Size(191, 21);
            this.cbCurrency.TabIndex = 1;
            this.cbCurrency.SelectedIndexChanged += new EventHandler(this.cbCurrency_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(12, 29);
            this.label11.Name = ProcessMemoryAccessor.ReadEmbeddedString(11546);
            this.label11.Size = new Size(43, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = ProcessMemoryAccessor.ReadEmbeddedString(11572);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(326, 61);
            this.label10.Name = ProcessMemoryAccessor.ReadEmbeddedString(11588);
            this.label10.Size = new Size(108, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = ProcessMemoryAccessor.ReadEmbeddedString(11630);
            // 
            // lboxAccountsIncluded
            // 
            this.lboxAccountsIncluded.FormattingEnabled = true;
            this.lboxAccountsIncluded.Location = new Point(329, 77);
            this.lboxAccountsIncluded.Name = ProcessMemoryAccessor.ReadEmbeddedString(11674);
            this.lboxAccountsIncluded.SelectionMode = SelectionMode.MultiExtended;
            this.lboxAccountsIncluded.Size = new Size(237, 95);
            this.lboxAccountsIncluded.TabIndex = 5;
            this.lboxAccountsIncluded.MouseDoubleClick += new MouseEventHandler(this.listBoxAccounts_MouseDoubleClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 61);
            this.label3.Name = ProcessMemoryAccessor.ReadEmbeddedString(11716);
            this.label3.Size = new Size(100, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = ProcessMemoryAccessor.ReadEmbeddedString(11760);
            // 
            // lbAccountsIncluded
            // 
            this.lbAccountsIncluded.FormattingEnabled = true;
            this.lbAccountsIncluded.Location = new Point(15, 77);
            this.lbAccountsIncluded.Name = ProcessMemoryAccessor.ReadEmbeddedString(11802);
            this.lbAccountsIncluded.SelectionMode = SelectionMode.MultiExtended;
            this.lbAccountsIncluded.Size = new Size(237, 95);
            this.lbAccountsIncluded.TabIndex = 3;
            this.lbAccountsIncluded.MouseDoubleClick += new MouseEventHandler(this.lbAccountsIncluded_MouseDoubleClick);
            // 
            // groupBoxDisplayFilters
            // 
            this.groupBoxDisplayFilters.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxDisplayFilters.Controls.Add(this.radioButton3);
            this.groupBoxDisplayFilters.Controls.Add(this.rbIncomeExpenses);
            this.groupBoxDisplayFilters.Controls.Add(this.rbExpensesOnly);
            this.groupBoxDisplayFilters.Controls.Add(this.rbIncomeOnly);
            this.groupBoxDisplayFilters.Controls.Add(this.radioButton4);
            this.groupBoxDisplayFilters.Controls.Add(this.rbIncomeExpenses1);
            this.groupBoxDisplayFilters.Location = new Point(3, 236);
            this.groupBoxDisplayFilters.Name = ProcessMemoryAccessor.ReadEmbeddedString(11846);
            this.groupBoxDisplayFilters.Size = new Size(575, 83);
            this.groupBoxDisplayFilters.TabIndex = 2;
            this.groupBoxDisplayFilters.TabStop = false;
            this.groupBoxDisplayFilters.Text = ProcessMemoryAccessor.ReadEmbeddedString(11866);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new Point(264, 37);
            this.radioButton3.Name = ProcessMemoryAccessor.ReadEmbeddedString(11906);
            this.radioButton3.Size = new Size(167, 17);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.Text = ProcessMemoryAccessor.ReadEmbeddedString(11934);
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // rbIncomeExpenses
            // 
            this.rbIncomeExpenses.AutoSize = true;
            this.rbIncomeExpenses.Location = new Point(20, 37);
            this.rbIncomeExpenses.Name = ProcessMemoryAccessor.ReadEmbeddedString(11996);
            this.rbIncomeExpenses.Size = new Size(131, 17);
            this.rbIncomeExpenses.TabIndex = 1;
            this.rbIncomeExpenses.Text = ProcessMemoryAccessor.ReadEmbeddedString(12026);
            this.rbIncomeExpenses.UseVisualStyleBackColor = true;
            // 
            // rbExpensesOnly
            // 
            this.rbExpensesOnly.AutoSize = true;
            this.rbExpensesOnly.Location = new Point(264, 17);
            this.rbExpensesOnly.Name = ProcessMemoryAccessor.ReadEmbeddedString(12076);
            this.rbExpensesOnly.Size = new Size(58, 17);
            this.rbExpensesOnly.TabIndex = 3;
            this.rbExpensesOnly.Text = ProcessMemoryAccessor.ReadEmbeddedString(12096);
            this.rbExpensesOnly.UseVisualStyleBackColor = true;
            // 
            // rbIncomeOnly
            // 
            this.rbIncomeOnly.AutoSize = true;
            this.rbIncomeOnly.Checked = true;
            this.rbIncomeOnly.Location = new Point(20, 17);
            this.rbIncomeOnly.Name = ProcessMemoryAccessor.ReadEmbeddedString(12116);
            this.rbIncomeOnly.Size = new Size(56, 17);
            this.rbIncomeOnly.TabIndex = 0;
            this.rbIncomeOnly.TabStop = true;
            this.rbIncomeOnly.Text = ProcessMemoryAccessor.ReadEmbeddedString(12134);
            this.rbIncomeOnly.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new Point(264, 57);
            this.radioButton4.Name = ProcessMemoryAccessor.ReadEmbeddedString(12152);
            this.radioButton4.Size = new Size(207, 17);
            this.radioButton4.TabIndex = 5;
            this.radioButton4.Text = ProcessMemoryAccessor.ReadEmbeddedString(12192);
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // rbIncomeExpenses1
            // 
            this.rbIncomeExpenses1.AutoSize = true;
            this.rbIncomeExpenses1.Location = new Point(20, 57);
            this.rbIncomeExpenses1.Name = ProcessMemoryAccessor.ReadEmbeddedString(12274);
            this.rbIncomeExpenses1.Size = new Size(173, 17);
            this.rbIncomeExpenses1.TabIndex = 2;
            this.rbIncomeExpenses1.Text = ProcessMemoryAccessor.ReadEmbeddedString(12314);
            this.rbIncomeExpenses1.UseVisualStyleBackColor = true;
            // 
            // PieReportQuery
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDisplayFilters);
            this.Controls.Add(this.groupBoxCurrencyAndAccounts);
            this.Controls.Add(this.groupBoxCategories);
            this.Controls.Add(this.groupBoxDates);
            this.Name = ProcessMemoryAccessor.ReadEmbeddedString(12382);
            this.Size = new Size(582, 512);
            this.groupBoxCategories.ResumeLayout(false);
            this.groupBoxCategories.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBox7)).EndInit();
            ((ISupportInitialize)(this.pictureBox5)).EndInit();
            ((ISupportInitialize)(this.pictureBox8)).EndInit();
            this.groupBoxDates.ResumeLayout(false);
            this.groupBoxDates.PerformLayout();
            ((ISupportInitialize)(this.pictureBox9)).EndInit();
            ((ISupportInitialize)(this.pictureBox10)).EndInit();
            this.groupBoxCurrencyAndAccounts.ResumeLayout(false);
            this.groupBoxCurrencyAndAccounts.PerformLayout();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            ((ISupportInitialize)(this.pictureBox4)).EndInit();
            ((ISupportInitialize)(this.pictureBox6)).EndInit();
            this.groupBoxDisplayFilters.ResumeLayout(false);
            this.groupBoxDisplayFilters.PerformLayout();
            this.ResumeLayout(false);
        }
   }
}
