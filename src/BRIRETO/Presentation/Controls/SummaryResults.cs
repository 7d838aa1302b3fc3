/*
 * A WinForms user control that summarises transactions per category for a period. SetInfo fills
 * the caption labels from the filter lists. It then fetches each account's transactions through
 * TransactionBLL, keeps those whose type and category are in the filters, and adds them into one
 * SummaryInfo per category id, with zero rows for filter categories that had no matches. The
 * resulting list is stored in summaryArr and bound to the ObjectListView, and SummaryCollection
 * later re-sorts that same list to follow the view's last sort. Column widths are read from
 * AppGlobals.UserSettings.ColumnSizes and written back there when the user resizes a column.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using GF.Common.Objects;
using BRIRETO.BLL;
using BRIRETO.Localization;
using BRIRETO.Presentation.Forms;
using BRIRETO.Presentation.Properties;
using System.Drawing;
using BrightIdeasSoftware;

namespace BRIRETO.Presentation.Controls
{
    public class SummaryResults : ControlBase
    {
        /// <summary>
        /// Stays true until the first SetSummaryList call, and olv_ColumnWidthChanged ignores width
        /// changes while it is true. Widths that SetColumnSizes applies during that first load are
        /// therefore not written back to the user settings.
        /// </summary>
        private bool firstLoad;
        private TransactionBLL transactionBll;
        /// <summary>
        /// Currency symbol of the first account passed to SetInfo. It is used for every row, for
        /// the Total column text and for the period balance, and it keeps its previous value
        /// (initially empty) when SetInfo gets no accounts.
        /// </summary>
        private string symbol;
        /// <summary>
        /// The list last bound to olv; SummaryCollection sorts this same instance in place.
        /// </summary>
        private List<SummaryInfo> summaryArr;

        private System.ComponentModel.IContainer components;
        private Label labelTransactionTypes;
        private Label labelAccounts;
        private Label labelCategories;
        private Label labelPeriod;
        private Label labelTransactionTypesCaption;
        private Label labelAccountsCaption;
        private Label labelCategoriesCaption;
        private Label labelPeriodCaption;
        private ObjectListView olv;
        private OLVColumn olvColumnCategory;
        private OLVColumn olvColumnNumberOfTransactions;
        private OLVColumn olvColumnTotal;
        private Label labelPeriodBalance;

        /// <summary>
        /// This constructor does not create transactionBll, which SetInfo dereferences for every
        /// account.
        /// </summary>
        public SummaryResults()
        {
            InitializeComponent();

            firstLoad = true;
            symbol = "";
        }

        #region Constructors
        public SummaryResults(AppGlobals appGlobals)
        {
            InitializeComponent();

            firstLoad = true;
            symbol = "";

            AppGlobals = appGlobals;

            // Created after AppGlobals is assigned because it is built from that property.
            transactionBll = new TransactionBLL(AppGlobals);
        }
        #endregion

        #region Accessors
        public String Period
        {
            get { return labelPeriod.Text; }
        }

        public String Categories
        {
            get { return labelCategories.Text; }
        }

        public String Accounts
        {
            get { return labelAccounts.Text; }
        }

        public String TransactionTypes
        {
            get { return labelTransactionTypes.Text; }
        }

        public String PeriodBalance
        {
            get { return labelPeriodBalance.Text; }
        }

        public List<SummaryInfo> SummaryCollection
        {
            get
            {
                // Re-sorts summaryArr in place to match the view's last sort column and direction,
                // treating None as ascending, so callers get rows in the displayed order. If the
                // last sort column is none of the three, the list keeps whatever order it already
                // has, which starts as category-name order from SetInfo.
                var sortOrder = SortOrder.None;
                var lastColumn = olv.LastSortColumn;
                sortOrder = olv.LastSortOrder;

                if ((lastColumn == olvColumnTotal) &&
                    (sortOrder == SortOrder.Ascending || sortOrder == SortOrder.None))
                {
                    summaryArr.Sort(delegate(SummaryInfo summary1, SummaryInfo summary2) { return summary1.Total.CompareTo(summary2.Total); });
                }
                else if ((lastColumn == olvColumnTotal) &&
                   (sortOrder == SortOrder.Descending))
                {
                    summaryArr.Sort(delegate(SummaryInfo summary1, SummaryInfo summary2) { return summary2.Total.CompareTo(summary1.Total); });
                }
                else if ((lastColumn == olvColumnNumberOfTransactions) &&
                   (sortOrder == SortOrder.Ascending || sortOrder == SortOrder.None))
                {
                    summaryArr.Sort(delegate(SummaryInfo summary1, SummaryInfo summary2) { return summary1.NumberOfTransactions.CompareTo(summary2.NumberOfTransactions); });
                }
                else if ((lastColumn == olvColumnNumberOfTransactions) &&
                   (sortOrder == SortOrder.Descending))
                {
                    summaryArr.Sort(delegate(SummaryInfo summary1, SummaryInfo summary2) { return summary2.NumberOfTransactions.CompareTo(summary1.NumberOfTransactions); });
                }
                else if ((lastColumn == olvColumnCategory) &&
                    (sortOrder == SortOrder.Ascending || sortOrder == SortOrder.None))
                {
                    summaryArr.Sort(delegate (SummaryInfo summary1, SummaryInfo summary2) { return summary1.CategoryName.CompareTo(summary2.CategoryName); });
                }
                else if ((lastColumn == olvColumnCategory) &&
                    (sortOrder == SortOrder.Descending))
                {
                    summaryArr.Sort(delegate (SummaryInfo summary1, SummaryInfo summary2) { return summary2.CategoryName.CompareTo(summary1.CategoryName); });
                }

                return summaryArr;
            }
        }
        #endregion

        #region Protected Methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Calculates the summary information.
        /// </summary>
        /// <param name="startDate">Period start date.</param>
        /// <param name="endDate">Period end date.</param>
        /// <param name="categories">Categories for filtering.</param>
        /// <param name="accounts">Accounts for filtering.</param>
        /// <param name="transactionTypes">Transaction types for filtering.</param>
        public void SetInfo(DateTime startDate, DateTime endDate, List<Category> categories, List<Account> accounts, List<TransactionType> transactionTypes)
        {
            // Tooltips carry the full text of the category and account labels, which can be long
            // comma-separated lists.
            var toolTip = new ToolTip();

            labelPeriod.Text = Res.reportPeriodFormat(startDate.ToShortDateString(), endDate.ToShortDateString());
            labelCategories.Text = GetCommaSeparatedList(categories);
            toolTip.SetToolTip(labelCategories, labelCategories.Text);
            labelAccounts.Text = GetCommaSeparatedList(accounts);
            toolTip.SetToolTip(labelAccounts, labelAccounts.Text);
            labelTransactionTypes.Text = GetCommaSeparatedList(transactionTypes);

            // Summary list view related things
            if (olvColumnCategory.AspectGetter == null)
            {
                // Guarded by the null check on the category column's getter, so these delegates
                // are attached only on the first SetInfo call and repeated calls do not reassign
                // them.
                olvColumnCategory.AspectGetter = colCategory_AspectGetter;
                olvColumnNumberOfTransactions.AspectGetter = colNumberTransactions_AspectGetter;
                olvColumnTotal.AspectGetter = colTotal_AspectGetter;
                olvColumnTotal.AspectToStringConverter = colTotal_AspectToStringConveter;
                olvColumnTotal.TextAlign = HorizontalAlignment.Right;
            }
            // Keyed by category id, so all matching transactions of one category, across every
            // account, fall into a single row.
            var summaryDictionary = new System.Collections.Generic.Dictionary<Guid, SummaryInfo>();
            List<Transaction> transactions = null;
            SummaryInfo summaryInfo = null;

            // Totals from all accounts are added together and shown with this one symbol.
            if(accounts.Count > 0)
                symbol = accounts[0].Currency.Symbol;
    
            foreach(Account acc in accounts)
            {
                transactions = transactionBll.GetTransactionsByAccountIdAndDates(acc.Id, startDate, endDate);
                foreach(Transaction transaction in transactions)
                {
                    // List.Contains uses the default equality of TransactionType and Category,
                    // while grouping below uses CategoryId.
                    if (transactionTypes.Contains(transaction.TransactionType) && (categories.Contains(transaction.Category)))
                    {
                        if (summaryDictionary.ContainsKey(transaction.CategoryId))
                            summaryInfo = summaryDictionary[transaction.CategoryId];
                        else
                        {
                            summaryInfo = new SummaryInfo();
                            summaryInfo.CategoryName = transaction.Category.Name;
                            summaryInfo.CurrencySymbol = symbol;
                            summaryDictionary.Add(transaction.CategoryId, summaryInfo);
                        }

                        // Debits and outgoing transfers subtract and everything else adds. For
                        // example, a credit of 100 and a debit of 30 in one category give a count
                        // of 2 and a total of 70.
                        summaryInfo.NumberOfTransactions = summaryInfo.NumberOfTransactions + 1;
                        decimal value = transaction.Value;
                        if (transaction.IsDebitOrTransferOut())
                            summaryInfo.Total = summaryInfo.Total - value;
                        else
                            summaryInfo.Total = summaryInfo.Total + value;
                    }
                }
            }

            // Check if we need to add categories with no transactions (0 transactions, 0 total)
            foreach (Category category in categories)
            {
                // Every filter category without a matching transaction gets a row with count 0 and
                // total 0, so each selected category appears in the list.
                if (!summaryDictionary.ContainsKey(category.Id))
                {
                    summaryInfo = new SummaryInfo();
                    summaryInfo.CategoryName = category.Name;
                    summaryInfo.CurrencySymbol = symbol;
                    summaryInfo.NumberOfTransactions = 0;
                    summaryInfo.Total = 0;
                    summaryDictionary.Add(category.Id, summaryInfo);
                }

            }

            // The period balance is the sum of all row totals, and the zero rows add nothing. Rows
            // of 70 and -200 give -130.
            decimal totaltotal = 0;
            var summaryList = new List<SummaryInfo>();
            foreach(var key in summaryDictionary.Keys)
            {
                summaryList.Add(summaryDictionary[key]);
                totaltotal += summaryDictionary[key].Total;
            }

            // Name order is the starting order of summaryArr; SetSummaryList then sorts the view
            // by total.
            summaryList.Sort(delegate(SummaryInfo summary1, SummaryInfo summary2) { return summary1.CategoryName.CompareTo(summary2.CategoryName); });

            summaryArr = summaryList;

            SetSummaryList(summaryList, transactionTypes);

            // The format "#,##0.00" uses the current culture's separators. With symbol "$" and
            // 1234.5 under en-US it gives "$1,234.50".
            labelPeriodBalance.Text = Res.periodBalanceFormat(string.Format("{0}{1:#,##0.00}", symbol, totaltotal));
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Appends each element's ToString followed by ", ", then cuts the final two characters.
        /// ["A","B"] becomes "A, B, " and then "A, B". An empty list returns "".
        /// </summary>
        private String GetCommaSeparatedList<T>(List<T> list)
        {
            StringBuilder str = new StringBuilder();
            foreach (T element in list)
            {
                str.AppendFormat("{0}, ", element.ToString());
            }
            var s = str.ToString();

            if (s.Length < 2)
                return s;
            return s.Substring(0, s.Length - 2);
        }

        /// <summary>
        /// C# picks this non-generic overload for List&lt;TransactionType&gt;, so the types appear
        /// under their localized names from TypeToString instead of their enum names.
        /// </summary>
        private String GetCommaSeparatedList(List<TransactionType> list)
        {
            StringBuilder str = new StringBuilder();
            foreach (var transactionType in list)
            {
                str.AppendFormat("{0}, ", TypeToString(transactionType));
            }
            var s = str.ToString();

            if (s.Length < 2)
                return s;
            return s.Substring(0, s.Length - 2);
        }

        /// <summary>
        /// Any value outside the four handled types yields an empty string.
        /// </summary>
        internal static String TypeToString(TransactionType transactionType)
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
                    return String.Empty;
            }
        }

        private void SetSummaryList(List<SummaryInfo> summaryArr, List<TransactionType> transactionTypes)
        {
            // The widths are applied before firstLoad is cleared, so on the first call the resize
            // events they raise are not saved.
            SetColumnSizes();

            firstLoad = false;
            olv.SetObjects(summaryArr);

            // When income types are included the view shows the largest totals first. With only
            // debits or outgoing transfers the totals are negative, so ascending order also puts
            // the biggest outflow first: -200 before -50.
            if (transactionTypes.Contains(TransactionType.Credit) || transactionTypes.Contains(TransactionType.TransferIn))
                olv.LastSortOrder = SortOrder.Descending;
            else
                olv.LastSortOrder = SortOrder.Ascending;

            // Sorts by the Total column using the order just stored in LastSortOrder.
            olv.Sort(olvColumnTotal);
        }

        private void SetColumnSizes()
        {
            olvColumnCategory.Width = GetColumnWidth(Const.COLUMN_CATEGORY);
            olvColumnNumberOfTransactions.Width  = GetColumnWidth(Const.COLUMN_NUMBER_TRANS);
            olvColumnTotal.Width = GetColumnWidth(Const.COLUMN_TOTAL);
        }

        /// <summary>
        /// Uses the width the user saved for this column name, and falls back to a fixed default
        /// when none is stored.
        /// </summary>
        private int GetColumnWidth(string colname)
        {
            if (AppGlobals.UserSettings.ColumnSizes.ContainsKey(colname))
                return AppGlobals.UserSettings.ColumnSizes[colname];

            return GetDefaultColumnWidth(colname);
        }

        /// <summary>
        /// Category gets 250, the transaction count 200 and the total 100; any other name also gets
        /// 100.
        /// </summary>
        private int GetDefaultColumnWidth(string colname)
        {
            if (colname.Equals(Const.COLUMN_CATEGORY)) return 250;
            if (colname.Equals(Const.COLUMN_NUMBER_TRANS)) return 200;
            if (colname.Equals(Const.COLUMN_TOTAL)) return 100;

            return 100;
        }

        public object colCategory_AspectGetter(Object obj)
        {
            // olv is bound only to SummaryInfo lists, so the cast holds for every row.
            SummaryInfo summary = (SummaryInfo)obj;
            return summary.CategoryName;
        }

        public object colNumberTransactions_AspectGetter(Object obj)
        {
            SummaryInfo summary = (SummaryInfo)obj;
            return summary.NumberOfTransactions;
        }

        public object colTotal_AspectGetter(Object obj)
        {
            SummaryInfo summary = (SummaryInfo)obj;
            return summary.Total;
        }

        public string colTotal_AspectToStringConveter(object obj)
        {
            // Receives the decimal returned by colTotal_AspectGetter and formats it the same way
            // as the period balance.
            decimal value = (decimal)obj;
            return string.Format("{0}{1:#,##0.00}", symbol, value);
        }

        /// <summary>
        /// Maps the view column index to its settings key, following the order of Columns.AddRange
        /// in InitializeComponent (category, count, total), and stores the new width in the user
        /// settings.
        /// </summary>
        private void olv_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (firstLoad) return;

            string columnName = null;
            var width = 0;

            switch (e.ColumnIndex)
            {
                case 0:
                    columnName = Const.COLUMN_CATEGORY;
                    width = olvColumnCategory.Width;
                    break;
                case 1:
                    columnName = Const.COLUMN_NUMBER_TRANS;
                    width = olvColumnNumberOfTransactions.Width;
                    break;
                case 2:
                    columnName = Const.COLUMN_TOTAL;
                    width = olvColumnTotal.Width;
                    break;
            }

            AppGlobals.UserSettings.ColumnSizes[columnName] = width;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Lays out the caption labels on the left and the value labels at x=111 above the list
        /// view. The view is anchored on all sides so it resizes with the control, and the balance
        /// label is anchored to the bottom right below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTransactionTypes = new System.Windows.Forms.Label();
            this.labelAccounts = new System.Windows.Forms.Label();
            this.labelCategories = new System.Windows.Forms.Label();
            this.labelPeriod = new System.Windows.Forms.Label();
            this.labelTransactionTypesCaption = new System.Windows.Forms.Label();
            this.labelAccountsCaption = new System.Windows.Forms.Label();
            this.labelCategoriesCaption = new System.Windows.Forms.Label();
            this.labelPeriodCaption = new System.Windows.Forms.Label();
            this.olv = new BrightIdeasSoftware.ObjectListView();
            this.olvColumnCategory = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnNumberOfTransactions = new BrightIdeasSoftware.OLVColumn();
            this.olvColumnTotal = new BrightIdeasSoftware.OLVColumn();
            this.labelPeriodBalance = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.olv)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTransactionTypes
            // 
            this.labelTransactionTypes.AutoSize = true;
            this.labelTransactionTypes.Location = new System.Drawing.Point(111, 71);
            this.labelTransactionTypes.Name = "";
            this.labelTransactionTypes.Size = new System.Drawing.Size(129, 13);
            this.labelTransactionTypes.TabIndex = 20;
            this.labelTransactionTypes.Text = "";
            // 
            // labelAccounts
            // 
            this.labelAccounts.AutoSize = true;
            this.labelAccounts.Location = new System.Drawing.Point(111, 48);
            this.labelAccounts.Name = "";
            this.labelAccounts.Size = new System.Drawing.Size(89, 13);
            this.labelAccounts.TabIndex = 19;
            this.labelAccounts.Text = "";
            // 
            // labelCategories
            // 
            this.labelCategories.AutoSize = true;
            this.labelCategories.Location = new System.Drawing.Point(111, 25);
            this.labelCategories.Name = "";
            this.labelCategories.Size = new System.Drawing.Size(94, 13);
            this.labelCategories.TabIndex = 18;
            this.labelCategories.Text = "";
            // 
            // labelPeriod
            // 
            this.labelPeriod.AutoSize = true;
            this.labelPeriod.Location = new System.Drawing.Point(111, 2);
            this.labelPeriod.Name = "";
            this.labelPeriod.Size = new System.Drawing.Size(74, 13);
            this.labelPeriod.TabIndex = 17;
            this.labelPeriod.Text = "";
            // 
            // labelTransactionTypesCaption
            // 
            this.labelTransactionTypesCaption.AutoSize = true;
            this.labelTransactionTypesCaption.Location = new System.Drawing.Point(3, 71);
            this.labelTransactionTypesCaption.Name = "";
            this.labelTransactionTypesCaption.Size = new System.Drawing.Size(101, 13);
            this.labelTransactionTypesCaption.TabIndex = 16;
            this.labelTransactionTypesCaption.Text = "";
            // 
            // labelAccountsCaption
            // 
            this.labelAccountsCaption.AutoSize = true;
            this.labelAccountsCaption.Location = new System.Drawing.Point(55, 48);
            this.labelAccountsCaption.Name = "";
            this.labelAccountsCaption.Size = new System.Drawing.Size(49, 13);
            this.labelAccountsCaption.TabIndex = 15;
            this.labelAccountsCaption.Text = "";
            // 
            // labelCategoriesCaption
            // 
            this.labelCategoriesCaption.AutoSize = true;
            this.labelCategoriesCaption.Location = new System.Drawing.Point(38, 25);
            this.labelCategoriesCaption.Name = "";
            this.labelCategoriesCaption.Size = new System.Drawing.Size(66, 13);
            this.labelCategoriesCaption.TabIndex = 14;
            this.labelCategoriesCaption.Text = "";
            // 
            // labelPeriodCaption
            // 
            this.labelPeriodCaption.AutoSize = true;
            this.labelPeriodCaption.Location = new System.Drawing.Point(56, 2);
            this.labelPeriodCaption.Name = "";
            this.labelPeriodCaption.Size = new System.Drawing.Size(48, 13);
            this.labelPeriodCaption.TabIndex = 13;
            this.labelPeriodCaption.Text = "";
            // 
            // olv
            // 
            this.olv.AllColumns.Add(this.olvColumnCategory);
            this.olv.AllColumns.Add(this.olvColumnNumberOfTransactions);
            this.olv.AllColumns.Add(this.olvColumnTotal);
            this.olv.AlternateRowBackColor = System.Drawing.Color.Empty;
            this.olv.AlwaysGroupByColumn = null;
            this.olv.AlwaysGroupBySortOrder = System.Windows.Forms.SortOrder.None;
            this.olv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.olv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnCategory,
            this.olvColumnNumberOfTransactions,
            this.olvColumnTotal});
            this.olv.EmptyListMsg = "";
            this.olv.FullRowSelect = true;
            this.olv.GridLines = true;
            this.olv.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.olv.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.olv.LastSortColumn = null;
            this.olv.LastSortOrder = System.Windows.Forms.SortOrder.None;
            this.olv.Location = new System.Drawing.Point(3, 95);
            this.olv.MultiSelect = false;
            this.olv.Name = "";
            this.olv.ShowGroups = false;
            this.olv.ShowItemToolTips = true;
            this.olv.Size = new System.Drawing.Size(558, 308);
            this.olv.TabIndex = 11;
            this.olv.UseAlternatingBackColors = true;
            this.olv.UseCompatibleStateImageBehavior = false;
            this.olv.View = System.Windows.Forms.View.Details;
            this.olv.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.olv_ColumnWidthChanged);
            // 
            // olvColumnCategory
            // 
            this.olvColumnCategory.AspectName = null;
            this.olvColumnCategory.MinimumWidth = 20;
            this.olvColumnCategory.Text = "";
            // 
            // olvColumnNumberOfTransactions
            // 
            this.olvColumnNumberOfTransactions.AspectName = null;
            this.olvColumnNumberOfTransactions.MinimumWidth = 20;
            this.olvColumnNumberOfTransactions.Text = "";
            // 
            // olvColumnTotal
            // 
            this.olvColumnTotal.AspectName = null;
            this.olvColumnTotal.MinimumWidth = 20;
            this.olvColumnTotal.Text = "";
            // 
            // labelPeriodBalance
            // 
            this.labelPeriodBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPeriodBalance.Location = new System.Drawing.Point(381, 406);
            this.labelPeriodBalance.Name = "";
            this.labelPeriodBalance.Size = new System.Drawing.Size(180, 13);
            this.labelPeriodBalance.TabIndex = 21;
            this.labelPeriodBalance.Text = "";
            this.labelPeriodBalance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SummaryResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelPeriodBalance);
            this.Controls.Add(this.labelTransactionTypes);
            this.Controls.Add(this.labelAccounts);
            this.Controls.Add(this.labelCategories);
            this.Controls.Add(this.labelPeriod);
            this.Controls.Add(this.labelTransactionTypesCaption);
            this.Controls.Add(this.labelAccountsCaption);
            this.Controls.Add(this.labelCategoriesCaption);
            this.Controls.Add(this.labelPeriodCaption);
            this.Controls.Add(this.olv);
            this.Name = "";
            this.Size = new System.Drawing.Size(564, 426);
            ((System.ComponentModel.ISupportInitialize)(this.olv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
