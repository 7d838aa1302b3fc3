/*
 * Displays one transactions report inside a WinForms user control, with a header of filter labels,
 * a list with one row per transaction, and a period balance underneath. Build it with the
 * constructor that takes AppGlobals, then call SetInfo, which fills the header labels, wires the
 * column getters once and passes the transactions to SetResults. Column widths come from the user
 * settings' ColumnSizes dictionary and are written back there when the user resizes a column. The
 * context menu copies the shown cell texts of one row or of all rows to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using BRIRETO.BLL;
using GF.Common.Objects;
using BRIRETO.Localization;

namespace BRIRETO.Presentation.Controls
{
    public class TransactionsReportResults : ControlBase
    {
        /// <summary>
        /// Created only by the AppGlobals constructor; the Type column getter calls it, so a
        /// control built with the parameterless constructor cannot render that column.
        /// </summary>
        TransactionBLL _transactionBLL;

        /// <summary>
        /// Starts true so that width changes made while the columns are being set up are not saved;
        /// SetResults clears it after ResizeColumns has applied the stored widths.
        /// </summary>
        private bool _loading;

        private System.ComponentModel.IContainer components = null;
        private Label lblTransactionTypes;
        private Label lblAccounts;
        private Label lblCategories;
        private Label lblReportPeriod;
        private Label lblTransactionTypesCaption;
        private Label lblAccountsCaption;
        private Label lblCategoriesCaption;
        private Label lblReportPeriodCaption;
        private Label lblPeriodBalance;
        private BrightIdeasSoftware.ObjectListView olvItems;
        private BrightIdeasSoftware.OLVColumn colDate;
        private BrightIdeasSoftware.OLVColumn colTime;
        private BrightIdeasSoftware.OLVColumn colTransactionType;
        private BrightIdeasSoftware.OLVColumn colAccount;
        private BrightIdeasSoftware.OLVColumn colCategory;
        private BrightIdeasSoftware.OLVColumn colComments;
        private BrightIdeasSoftware.OLVColumn colValue;
        private ContextMenuStrip cmsItems;
        private ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private ToolStripMenuItem copySelectedRowToClipboardToolStripMenuItem;
        private ToolStripMenuItem copyToClipboardToolStripMenuItem1;

        /// <summary>
        /// Leaves AppGlobals and _transactionBLL unset, so SetInfo cannot fill the list on an
        /// instance built this way.
        /// </summary>
        public TransactionsReportResults()
            : base()
        {
            _loading = true;
            InitializeComponent();
        }

        public TransactionsReportResults(AppGlobals appGlobals): base()
        {
            _loading = true;
            InitializeComponent();
            AppGlobals = appGlobals;
            _transactionBLL = new TransactionBLL(AppGlobals);
        }

        /// <summary>
        /// These properties read the label texts, so they reflect the last SetInfo call; before
        /// that they return the designer placeholder texts.
        /// </summary>
        public string Period
        { get { return lblReportPeriod.Text; } }
        public string Categories
        { get { return lblCategories.Text; } }
        public string Accounts
        { get { return lblAccounts.Text; } }
        public string TransactionTypes
        { get { return lblTransactionTypes.Text; } }
        public string PeriodBalance
        { get { return lblPeriodBalance.Text; } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// The dates are printed in short date form, and each filter list is joined with "; " by
        /// GetFormatedString. Only the category and account labels get tooltips, which show their
        /// full text.
        /// </summary>
        public void SetInfo(List<Transaction> transactions, DateTime startDate, DateTime endDate, List<Category> categories, List<Account> accounts, List<TransactionType> transactionTypes)
        {
            if (DesignMode == true)
                return;

            ToolTip _tt = new ToolTip();
            lblReportPeriod.Text = Res.reportPeriodFormat(startDate.ToShortDateString(), endDate.ToShortDateString());

            lblCategories.Text = GetFormatedString(categories);
            _tt.SetToolTip(this.lblCategories, lblCategories.Text);
            
            lblAccounts.Text = GetFormatedString(accounts);
            _tt.SetToolTip(this.lblAccounts, lblAccounts.Text);

            lblTransactionTypes.Text = GetFormatedString(transactionTypes);

            // A null getter means this is the first call, so the sort handler and getters are
            // attached only once; later calls skip this block and do not subscribe BeforeSorting
            // again.
            if (colDate.AspectGetter == null)
            {
                olvItems.BeforeSorting +=new EventHandler<BrightIdeasSoftware.BeforeSortingEventArgs>(olvItems_BeforeSorting);
                
                colDate.AspectGetter = colDate_AspectGetter;
                colDate.AspectToStringConverter = colDate_AspectToStringConveter;
                colTime.AspectGetter = colTime_AspectGetter;
                colTransactionType.AspectGetter = colTransactionType_AspectGetter;
                colAccount.AspectGetter = colAccount_AspectGetter;
                colCategory.AspectGetter = colCategory_AspectGetter;
                colComments.AspectGetter = colComments_AspectGetter;
                colValue.AspectGetter = colValue_AspectGetter;
                colValue.AspectToStringConverter = colValue_AspectToStringConverter;
                colValue.TextAlign = HorizontalAlignment.Right;
            }

            SetResults(transactions);
        }

        /// <summary>
        /// Blocks sorting on the Time column, whose aspect is an "HH:mm" string. The Date column
        /// sorts on the full DateTime timestamp, so it already orders rows by time within a day.
        /// </summary>
        private void olvItems_BeforeSorting(object sender, BrightIdeasSoftware.BeforeSortingEventArgs e)
        {
            if(e.ColumnToSort != null && e.ColumnToSort.Equals(colTime))
                e.Canceled = true;
        }

        /// <summary>
        /// Appends each item plus "; " and then cuts the last two characters: A and B give "A; B; "
        /// and then "A; B". An empty list gives "", which is returned as it is by the length check.
        /// </summary>
        private string GetFormatedString<T>(List<T> list)
        {
            StringBuilder _sb = new StringBuilder();
            foreach (T _item in list)
                _sb.AppendFormat("{0}; ", _item.ToString());

            string _temp = _sb.ToString();
            if (_temp.Length < 2)
                return _temp;
            return _temp.Substring(0, _temp.Length - 2);
        }

        /// <summary>
        /// Overload used for transaction types, because it maps each enum value to localized text
        /// instead of calling ToString; it trims the result in the same way.
        /// </summary>
        private string GetFormatedString(List<TransactionType> list)
        {
            StringBuilder _sb = new StringBuilder();
            foreach (TransactionType _item in list)
                _sb.AppendFormat("{0}; ", GetLocalizedText(_item));

            string _temp = _sb.ToString();
            if (_temp.Length < 2)
                return _temp;
            return _temp.Substring(0, _temp.Length - 2);
        }

        /// <summary>
        /// Any value not listed here becomes an empty string, which still adds a "; " separator in
        /// the joined text.
        /// </summary>
        private string GetLocalizedText(TransactionType transactionType)
        {
            switch (transactionType)
            {
                case TransactionType.Credit:
                    return Res.credit;
                case TransactionType.Debit:
                    return Res.debit;
                case TransactionType.TransferIn:
                    return Res.transferInType;
                case TransactionType.TransferOut:
                    return Res.transferOutType;
                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// The order matters here: ResizeColumns runs while _loading is still true, so its width
        /// changes are not written back. Objects are then loaded and the last row, in the order
        /// given, is scrolled into view.
        /// </summary>
        private void SetResults(List<Transaction> transactions)
        {
            ResizeColumns();
            _loading = false;
            olvItems.SetObjects(transactions);

            if (transactions.Count > 0)
                olvItems.EnsureVisible(transactions.Count - 1);

            ShowPeriodBalance(transactions);
        }

        /// <summary>
        /// Credits and transfers in add to the balance, and every other type subtracts. For
        /// example, credit 100, debit 30 and transfer in 20 give 90. The currency symbol is taken
        /// from the first transaction's account only. An empty list hides the label instead of
        /// showing zero.
        /// </summary>
        private void ShowPeriodBalance(List<Transaction> transactions)
        {
            if (DesignMode == false)
            {
                if (transactions.Count > 0)
                { 
                    decimal _periodBalance = 0;
                    foreach (Transaction _t in transactions)
                        if (_t.TransactionType == TransactionType.Credit || _t.TransactionType == TransactionType.TransferIn)
                            _periodBalance += _t.Value;
                        else
                            _periodBalance -= _t.Value;

                    lblPeriodBalance.Text = Res.periodBalanceFormat(string.Format("{0} {1}", transactions[0].Account.Currency.Symbol, _periodBalance));
                    lblPeriodBalance.Visible = true;
                }
                else
                    lblPeriodBalance.Visible = false;
            }
        }

        /// <summary>
        /// The keys here must match those used in olvItems_ColumnWidthChanged, or saved widths
        /// would never be read back.
        /// </summary>
        private void ResizeColumns()
        {
            colDate.Width = GetColumnSize("TransactionsReportResults.colDate");
            colTime.Width = GetColumnSize("TransactionsReportResults.colTime");
            colTransactionType.Width = GetColumnSize("TransactionsReportResults.colTransactionType");
            colAccount.Width = GetColumnSize("TransactionsReportResults.colAccount");
            colCategory.Width = GetColumnSize("TransactionsReportResults.colCategory");
            colComments.Width = GetColumnSize("TransactionsReportResults.colComments");
            colValue.Width = GetColumnSize("TransactionsReportResults.colValue");
        }

        /// <summary>
        /// A width saved by the user wins; otherwise the hard-coded default is used.
        /// </summary>
        private int GetColumnSize(string key)
        {
            if (AppGlobals.UserSettings.ColumnSizes.ContainsKey(key))
                return AppGlobals.UserSettings.ColumnSizes[key];
            else
                return GetColumnDefaultSize(key);
        }

        /// <summary>
        /// Any unknown key falls through to the same 100 used by most columns.
        /// </summary>
        private int GetColumnDefaultSize(string key)
        {
            if (key.Equals("TransactionsReportResults.colDate"))
                return 75;
            else if (key.Equals("TransactionsReportResults.colTime"))
                return 50;
            else if (key.Equals("TransactionsReportResults.colTransactionType"))
                return 100;
            else if (key.Equals("TransactionsReportResults.colAccount"))
                return 100;
            else if (key.Equals("TransactionsReportResults.colCategory"))
                return 100;
            else if (key.Equals("TransactionsReportResults.colComments"))
                return 100;
            else if (key.Equals("TransactionsReportResults.colValue"))
                return 100;
            return 100;
        }

        /// <summary>
        /// Returns the raw DateTime so sorting is chronological; only the display text goes through
        /// the converter below.
        /// </summary>
        public object colDate_AspectGetter(object obj)
        {
            Transaction _item = (Transaction)obj;
            return _item.TransactionTimeStamp;
        }

        /// <summary>
        /// Receives the value returned by colDate_AspectGetter, so the cast to DateTime depends on
        /// that getter.
        /// </summary>
        public string colDate_AspectToStringConveter(object obj)
        {
            return ((DateTime)obj).ToString(Res.dateFormat);
        }

        public object colTime_AspectGetter(object obj)
        {
            Transaction _item = (Transaction)obj;
            return _item.TransactionTimeStamp.ToString("HH:mm");
        }

        /// <summary>
        /// Delegates the wording to TransactionBLL, so the column text may differ from
        /// GetLocalizedText used for the header.
        /// </summary>
        public object colTransactionType_AspectGetter(object obj)
        {
            Transaction _item = (Transaction)obj;
            return _transactionBLL.GetTransactionTypeText(_item);
        }

        public object colAccount_AspectGetter(object obj)
        {
            Transaction _item = (Transaction)obj;
            return _item.Account.Name;
        }

        public object colCategory_AspectGetter(object obj)
        {
            Transaction _item = (Transaction)obj;
            return _item.Category;
        }

        /// <summary>
        /// Replacing newlines with spaces keeps each comment on a single line in the cell and in
        /// the copied clipboard text.
        /// </summary>
        public object colComments_AspectGetter(object obj)
        {
            Transaction _item = (Transaction)obj;
            return _item.Comments.Replace(Environment.NewLine, " ");
        }

        /// <summary>
        /// Debits and transfers out are negated, so a debit of 30 shows as -30 and the column
        /// matches the sign rule in ShowPeriodBalance.
        /// </summary>
        public object colValue_AspectGetter(object obj)
        {
            Transaction _item = (Transaction)obj;
            if( _item.IsDebitOrTransferOut() )
                return _item.Value * -1;
            return _item.Value;
        }

        /// <summary>
        /// Adds group separators and two decimals: 1234.5 becomes "1,234.50", and -30 becomes
        /// "-30.00".
        /// </summary>
        public string colValue_AspectToStringConverter(object obj)
        {
            return ((decimal)obj).ToString("#,##0.00");
        }

        public object colBalance_AspectGetter(object obj)
        {
            Transaction _item = (Transaction)obj;
            return _item.BalanceAfterThis;
        }

        /// <summary>
        /// Column indexes follow the order in the designer's Columns.AddRange call, from 0 for Date
        /// up to 6 for Value; reordering those columns changes which key gets saved.
        /// </summary>
        private void olvItems_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (DesignMode == false && _loading == false)
            {
                string _key = null;
                int _size = 0;

                switch (e.ColumnIndex)
                { 
                    case 0:
                        _key = "TransactionsReportResults.colDate";
                        _size = colDate.Width;
                        break;
                    case 1:
                        _key = "TransactionsReportResults.colTime";
                        _size = colTime.Width;
                        break;
                    case 2:
                        _key = "TransactionsReportResults.colTransactionType";
                        _size = colTransactionType.Width;
                        break;
                    case 3:
                        _key = "TransactionsReportResults.colAccount";
                        _size = colAccount.Width;
                        break;
                    case 4:
                        _key = "TransactionsReportResults.colCategory";
                        _size = colCategory.Width;
                        break;
                    case 5:
                        _key = "TransactionsReportResults.colComments";
                        _size = colComments.Width;
                        break;
                    case 6:
                        _key = "TransactionsReportResults.colValue";
                        _size = colValue.Width;
                        break;
                    default: break;
                }

                // This writes to the in-memory settings dictionary; keeping the value is left to
                // whatever persists UserSettings.
                AppGlobals.UserSettings.ColumnSizes[_key] = _size;
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, and then nothing is copied. The cell texts
        /// are joined with "; ", and Trim removes only the trailing space, so the copied text ends
        /// with ";".
        /// </summary>
        private void copySelectedRowToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DesignMode == false)
            {
                int _index = olvItems.SelectedIndex;
                if (_index != -1)
                {
                    BrightIdeasSoftware.OLVListItem _item = olvItems.GetItem(_index);
                    StringBuilder _sb = new StringBuilder();

                    foreach (ListViewItem.ListViewSubItem _subitem in _item.SubItems)
                        _sb.AppendFormat("{0}; ", _subitem.Text);

                    string _text = _sb.ToString().Trim();
                    if (_text.Length > 0)
                        Clipboard.SetText(_text, TextDataFormat.UnicodeText);
                }
            }
        }

        /// <summary>
        /// Each row is built in _wordBuilder, which is reset by setting its Length to 0, and is
        /// then added as one line. Rows are taken from olvItems.Items, so they follow the list's
        /// current display order.
        /// </summary>
        private void copyToClipboardToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (DesignMode == false)
            {
                StringBuilder _temp = new StringBuilder();
                StringBuilder _wordBuilder = new StringBuilder();
                foreach (BrightIdeasSoftware.OLVListItem _item in olvItems.Items)
                {
                    foreach (ListViewItem.ListViewSubItem _subitem in _item.SubItems)
                        _wordBuilder.AppendFormat("{0}; ", _subitem.Text);
                    
                    _temp.AppendFormat("{0}{1}", _wordBuilder.ToString().Trim(), Environment.NewLine);
                    _wordBuilder.Length = 0;
                }

                // The final Trim drops the last newline. Calling Clipboard.SetText with empty text
                // would throw, so an empty result is never passed to it.
                string _text = _temp.ToString().Trim();
                if (_text.Length > 0)
                    Clipboard.SetText(_text, TextDataFormat.UnicodeText);
            }
        }

        /// <summary>
        /// components owns the context menu, so disposing it also releases cmsItems.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header caption texts are fixed here, while the value labels keep placeholder text
        /// until SetInfo replaces it. colDate's MinimumWidth of 75 and colTime's of 50 limit how
        /// narrow the user can drag those columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTransactionTypes = new Label();
            this.lblAccounts = new Label();
            this.lblCategories = new Label();
            this.lblReportPeriod = new Label();
            this.lblTransactionTypesCaption = new Label();
            this.lblAccountsCaption = new Label();
            this.lblCategoriesCaption = new Label();
            this.lblReportPeriodCaption = new Label();
            this.lblPeriodBalance = new Label();
            this.olvItems = new BrightIdeasSoftware.ObjectListView();
            this.colDate = new BrightIdeasSoftware.OLVColumn();
            this.colTime = new BrightIdeasSoftware.OLVColumn();
            this.colTransactionType = new BrightIdeasSoftware.OLVColumn();
            this.colAccount = new BrightIdeasSoftware.OLVColumn();
            this.colCategory = new BrightIdeasSoftware.OLVColumn();
            this.colComments = new BrightIdeasSoftware.OLVColumn();
            this.colValue = new BrightIdeasSoftware.OLVColumn();
            this.cmsItems = new ContextMenuStrip(this.components);
            this.copyToClipboardToolStripMenuItem = new ToolStripMenuItem();
            this.copySelectedRowToClipboardToolStripMenuItem = new ToolStripMenuItem();
            this.copyToClipboardToolStripMenuItem1 = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.olvItems)).BeginInit();
            this.cmsItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTransactionTypes
            // 
            this.lblTransactionTypes.AutoSize = true;
            this.lblTransactionTypes.Location = new System.Drawing.Point(111, 71);
            this.lblTransactionTypes.Name = "lblTransactionTypes";
            this.lblTransactionTypes.Size = new System.Drawing.Size(129, 13);
            this.lblTransactionTypes.TabIndex = 20;
            this.lblTransactionTypes.Text = "lblTransactionTypes";
            // 
            // lblAccounts
            // 
            this.lblAccounts.AutoSize = true;
            this.lblAccounts.Location = new System.Drawing.Point(111, 48);
            this.lblAccounts.Name = "lblAccounts";
            this.lblAccounts.Size = new System.Drawing.Size(89, 13);
            this.lblAccounts.TabIndex = 19;
            this.lblAccounts.Text = "lblAccounts";
            // 
            // lblCategories
            // 
            this.lblCategories.AutoSize = true;
            this.lblCategories.Location = new System.Drawing.Point(111, 25);
            this.lblCategories.Name = "lblCategories";
            this.lblCategories.Size = new System.Drawing.Size(94, 13);
            this.lblCategories.TabIndex = 18;
            this.lblCategories.Text = "lblCategories";
            // 
            // lblReportPeriod
            // 
            this.lblReportPeriod.AutoSize = true;
            this.lblReportPeriod.Location = new System.Drawing.Point(111, 2);
            this.lblReportPeriod.Name = "lblReportPeriod";
            this.lblReportPeriod.Size = new System.Drawing.Size(74, 13);
            this.lblReportPeriod.TabIndex = 17;
            this.lblReportPeriod.Text = "lblReportPeriod";
            // 
            // lblTransactionTypesCaption
            // 
            this.lblTransactionTypesCaption.AutoSize = true;
            this.lblTransactionTypesCaption.Location = new System.Drawing.Point(3, 71);
            this.lblTransactionTypesCaption.Name = "lblTransactionTypesCaption";
            this.lblTransactionTypesCaption.Size = new System.Drawing.Size(101, 13);
            this.lblTransactionTypesCaption.TabIndex = 16;
            this.lblTransactionTypesCaption.Text = "Transaction types:";
            // 
            // lblAccountsCaption
            // 
            this.lblAccountsCaption.AutoSize = true;
            this.lblAccountsCaption.Location = new System.Drawing.Point(55, 48);
            this.lblAccountsCaption.Name = "lblAccountsCaption";
            this.lblAccountsCaption.Size = new System.Drawing.Size(49, 13);
            this.lblAccountsCaption.TabIndex = 15;
            this.lblAccountsCaption.Text = "Accounts:";
            // 
            // lblCategoriesCaption
            // 
            this.lblCategoriesCaption.AutoSize = true;
            this.lblCategoriesCaption.Location = new System.Drawing.Point(38, 25);
            this.lblCategoriesCaption.Name = "lblCategoriesCaption";
            this.lblCategoriesCaption.Size = new System.Drawing.Size(66, 13);
            this.lblCategoriesCaption.TabIndex = 14;
            this.lblCategoriesCaption.Text = "Categories:";
            // 
            // lblReportPeriodCaption
            // 
            this.lblReportPeriodCaption.AutoSize = true;
            this.lblReportPeriodCaption.Location = new System.Drawing.Point(56, 2);
            this.lblReportPeriodCaption.Name = "lblReportPeriodCaption";
            this.lblReportPeriodCaption.Size = new System.Drawing.Size(48, 13);
            this.lblReportPeriodCaption.TabIndex = 13;
            this.lblReportPeriodCaption.Text = "Period:";
            // 
            // lblPeriodBalance
            // 
            this.lblPeriodBalance.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.lblPeriodBalance.Location = new System.Drawing.Point(381, 405);
            this.lblPeriodBalance.Name = "lblPeriodBalance";
            this.lblPeriodBalance.Size = new System.Drawing.Size(180, 13);
            this.lblPeriodBalance.TabIndex = 12;
            this.lblPeriodBalance.Text = "lblPeriodBalance";
            this.lblPeriodBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // olvItems
            // 
            this.olvItems.AllColumns.Add(this.colDate);
            this.olvItems.AllColumns.Add(this.colTime);
            this.olvItems.AllColumns.Add(this.colTransactionType);
            this.olvItems.AllColumns.Add(this.colAccount);
            this.olvItems.AllColumns.Add(this.colCategory);
            this.olvItems.AllColumns.Add(this.colComments);
            this.olvItems.AllColumns.Add(this.colValue);
            this.olvItems.AlternateRowBackColor = System.Drawing.Color.Empty;
            this.olvItems.AlwaysGroupByColumn = null;
            this.olvItems.AlwaysGroupBySortOrder = SortOrder.None;
            this.olvItems.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.olvItems.Columns.AddRange(new ColumnHeader[] {
            this.colDate,
            this.colTime,
            this.colTransactionType,
            this.colAccount,
            this.colCategory,
            this.colComments,
            this.colValue});
            this.olvItems.ContextMenuStrip = this.cmsItems;
            this.olvItems.EmptyListMsg = "No transactions found";
            this.olvItems.FullRowSelect = true;
            this.olvItems.GridLines = true;
            this.olvItems.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.olvItems.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.olvItems.LastSortColumn = null;
            this.olvItems.LastSortOrder = SortOrder.None;
            this.olvItems.Location = new System.Drawing.Point(3, 95);
            this.olvItems.MultiSelect = false;
            this.olvItems.Name = "olvItems";
            this.olvItems.ShowGroups = false;
            this.olvItems.ShowItemToolTips = true;
            this.olvItems.Size = new System.Drawing.Size(558, 305);
            this.olvItems.TabIndex = 11;
            this.olvItems.UseAlternatingBackColors = true;
            this.olvItems.UseCompatibleStateImageBehavior = false;
            this.olvItems.View = View.Details;
            this.olvItems.ColumnWidthChanged += new ColumnWidthChangedEventHandler(this.olvItems_ColumnWidthChanged);
            // 
            // colDate
            // 
            this.colDate.AspectName = "TransactionTimeStamp";
            this.colDate.MinimumWidth = 75;
            this.colDate.Text = "Date";
            this.colDate.Width = 75;
            // 
            // colTime
            // 
            this.colTime.AspectName = null;
            this.colTime.MinimumWidth = 50;
            this.colTime.Text = "Time";
            // 
            // colTransactionType
            // 
            this.colTransactionType.AspectName = null;
            this.colTransactionType.MinimumWidth = 20;
            this.colTransactionType.Text = "Type";
            // 
            // colAccount
            // 
            this.colAccount.AspectName = null;
            this.colAccount.MinimumWidth = 20;
            this.colAccount.Text = "Account";
            // 
            // colCategory
            // 
            this.colCategory.AspectName = null;
            this.colCategory.MinimumWidth = 20;
            this.colCategory.Text = "Category";
            // 
            // colComments
            // 
            this.colComments.AspectName = null;
            this.colComments.MinimumWidth = 20;
            this.colComments.Text = "Comments";
            // 
            // colValue
            // 
            this.colValue.AspectName = null;
            this.colValue.MinimumWidth = 20;
            this.colValue.Text = "Value";
            // 
            // cmsItems
            // 
            this.cmsItems.Items.AddRange(new ToolStripItem[] {
            this.copyToClipboardToolStripMenuItem});
            this.cmsItems.Name = "cmsItems";
            this.cmsItems.Size = new System.Drawing.Size(153, 48);
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.copySelectedRowToClipboardToolStripMenuItem,
            this.copyToClipboardToolStripMenuItem1});
            this.copyToClipboardToolStripMenuItem.Image = BRIRETO.Presentation.Properties.Resources.copy;
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy";
            // 
            // copySelectedRowToClipboardToolStripMenuItem
            // 
            this.copySelectedRowToClipboardToolStripMenuItem.Name = "copySelectedRowToClipboardToolStripMenuItem";
            this.copySelectedRowToClipboardToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.copySelectedRowToClipboardToolStripMenuItem.Text = "Selected row";
            this.copySelectedRowToClipboardToolStripMenuItem.Click += new EventHandler(this.copySelectedRowToClipboardToolStripMenuItem_Click);
            // 
            // copyToClipboardToolStripMenuItem1
            // 
            this.copyToClipboardToolStripMenuItem1.Name = "copyToClipboardToolStripMenuItem1";
            this.copyToClipboardToolStripMenuItem1.Size = new System.Drawing.Size(158, 22);
            this.copyToClipboardToolStripMenuItem1.Text = "All rows";
            this.copyToClipboardToolStripMenuItem1.Click += new EventHandler(this.copyToClipboardToolStripMenuItem1_Click);
            // 
            // TransactionsReportResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblTransactionTypes);
            this.Controls.Add(this.lblAccounts);
            this.Controls.Add(this.lblCategories);
            this.Controls.Add(this.lblReportPeriod);
            this.Controls.Add(this.lblTransactionTypesCaption);
            this.Controls.Add(this.lblAccountsCaption);
            this.Controls.Add(this.lblCategoriesCaption);
            this.Controls.Add(this.lblReportPeriodCaption);
            this.Controls.Add(this.lblPeriodBalance);
            this.Controls.Add(this.olvItems);
            this.Name = "TransactionsReportResults";
            this.Size = new System.Drawing.Size(564, 426);
            ((System.ComponentModel.ISupportInitialize)(this.olvItems)).EndInit();
            this.cmsItems.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
