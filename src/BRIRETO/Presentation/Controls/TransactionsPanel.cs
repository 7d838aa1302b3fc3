/*
 * Shows a list of Transaction objects in an ObjectListView with seven columns and keeps the user's
 * column widths. After construction, Initialize must be called with the AppGlobals before
 * RefreshTransactions, because the column getters use the TransactionBLL and the width lookups
 * read AppGlobals.UserSettings. RefreshTransactions applies saved or default widths, loads the
 * list and scrolls to its last row. After that first refresh, each width change the user makes is
 * written back into UserSettings.ColumnSizes. A double-click on a row raises OnTransactionEdit
 * with that transaction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;

using BRIRETO.Localization;

using GF.Common.Objects;
using GF.Common.Utils;
using BRIRETO.BLL;
using ZedGraph;
using ProcessMemoryAccess;

namespace BRIRETO.Presentation.Controls
{
    public class TransactionsPanel : ControlBase
    {
        /// <summary>
        /// Holds designer components; Dispose releases it only when disposing and when it was
        /// created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ObjectListView olvTransactions;
        private OLVColumn colDate;
        private OLVColumn colTime;
        private OLVColumn colTransactionType;
        private OLVColumn colCategory;
        private OLVColumn colComments;
        private OLVColumn colValue;
        private OLVColumn colBalance;

        // business logic
        private MainBLL mainBLL;
        private TransactionBLL transactionBLL;

        /// <summary>
        /// Backing delegate for OnTransactionEdit; it stays null while nobody subscribes.
        /// </summary>
        private EventHandler<GenericEventArgs<Transaction>> onTransactionEdit;
        /// <summary>
        /// True from construction until the first RefreshTransactions call; while it is true, width
        /// changes are not saved to the settings.
        /// </summary>
        private bool firstLoad;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.olvTransactions = new BrightIdeasSoftware.ObjectListView();
            this.colDate = new BrightIdeasSoftware.OLVColumn();
            this.colTime = new BrightIdeasSoftware.OLVColumn();
            this.colTransactionType = new BrightIdeasSoftware.OLVColumn();
            this.colCategory = new BrightIdeasSoftware.OLVColumn();
            this.colComments = new BrightIdeasSoftware.OLVColumn();
            this.colValue = new BrightIdeasSoftware.OLVColumn();
            this.colBalance = new BrightIdeasSoftware.OLVColumn();
            ((System.ComponentModel.ISupportInitialize)(this.olvTransactions)).BeginInit();
            this.SuspendLayout();
            // 
            // olvTransactions
            // 
            this.olvTransactions.AllColumns.Add(this.colDate);
            this.olvTransactions.AllColumns.Add(this.colTime);
            this.olvTransactions.AllColumns.Add(this.colTransactionType);
            this.olvTransactions.AllColumns.Add(this.colCategory);
            this.olvTransactions.AllColumns.Add(this.colComments);
            this.olvTransactions.AllColumns.Add(this.colValue);
            this.olvTransactions.AllColumns.Add(this.colBalance);
            this.olvTransactions.AlternateRowBackColor = System.Drawing.Color.Empty;
            this.olvTransactions.AlwaysGroupByColumn = null;
            this.olvTransactions.AlwaysGroupBySortOrder = System.Windows.Forms.SortOrder.None;
            this.olvTransactions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDate,
            this.colTime,
            this.colTransactionType,
            this.colCategory,
            this.colComments,
            this.colValue,
            this.colBalance});
            this.olvTransactions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.olvTransactions.FullRowSelect = true;
            this.olvTransactions.GridLines = true;
            this.olvTransactions.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.olvTransactions.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.olvTransactions.LastSortColumn = null;
            this.olvTransactions.LastSortOrder = System.Windows.Forms.SortOrder.None;
            this.olvTransactions.Location = new System.Drawing.Point(0, 0);
            this.olvTransactions.MultiSelect = false;
            this.olvTransactions.Name = "olvTransactions";
            this.olvTransactions.ShowGroups = false;
            this.olvTransactions.ShowItemToolTips = true;
            this.olvTransactions.Size = new System.Drawing.Size(592, 296);
            this.olvTransactions.TabIndex = 0;
            this.olvTransactions.UseAlternatingBackColors = true;
            this.olvTransactions.UseCompatibleStateImageBehavior = false;
            this.olvTransactions.View = System.Windows.Forms.View.Details;
            this.olvTransactions.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.olvTransactions_MouseDoubleClick);
            this.olvTransactions.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.olvTransactions_ColumnWidthChanged);
            // 
            // colDate
            // 
            this.colDate.AspectName = "";
            this.colDate.MinimumWidth = 75;
            this.colDate.Text = "Datum(1)";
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
            // colBalance
            // 
            this.colBalance.AspectName = null;
            this.colBalance.MinimumWidth = 20;
            this.colBalance.Text = "Balance";
            // 
            // TransactionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.olvTransactions);
            this.Name = "TransactionsPanel";
            this.Size = new System.Drawing.Size(592, 296);
            ((System.ComponentModel.ISupportInitialize)(this.olvTransactions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The explicit accessors only forward subscriptions to the private delegate, which the
        /// double-click handler invokes.
        /// </summary>
        public event EventHandler<GenericEventArgs<Transaction>> OnTransactionEdit
        {
            add
            {
                this.onTransactionEdit += value;
            }
            remove
            {
                this.onTransactionEdit -= value;
            }
        }

        public TransactionsPanel() 
        {
            // Set before InitializeComponent so that width changes fired while the designer sizes
            // the columns are ignored, at a point where AppGlobals has not been set yet.
            this.firstLoad = true;
            InitializeComponent();

            this.olvTransactions.UseOverlays = false;
        }

        public ObjectListView ObjectListView
        {
            get { return olvTransactions; }
        }

        public void Initialize(AppGlobals appGlobals)
        {
            this.AppGlobals = appGlobals;
            this.mainBLL = new MainBLL(AppGlobals);
            this.transactionBLL = new TransactionBLL(AppGlobals);

            // The designer leaves every AspectName empty or null, so each column gets its value
            // through an aspect getter delegate instead. The date, value and balance columns also
            // get a converter that turns that value into text.
            this.colDate.AspectGetter = new AspectGetterDelegate(this.colDate_AspectGetter);
            this.colDate.AspectToStringConverter = new AspectToStringConverterDelegate(this.colDate_AspectToStringConveter);

            this.colTime.AspectGetter = new AspectGetterDelegate(this.colTime_AspectGetter);

            this.colTransactionType.AspectGetter = new AspectGetterDelegate(this.colTransactionType_AspectGetter);

            this.colCategory.AspectGetter = new AspectGetterDelegate(this.colCategory_AspectGetter);

            this.colComments.AspectGetter = new AspectGetterDelegate(this.colComments_AspectGetter);

            this.colValue.AspectGetter = new AspectGetterDelegate(this.colValue_AspectGetter);
            this.colValue.AspectToStringConverter = new AspectToStringConverterDelegate(this.colValue_AspectToStringConverter);
            // Value and balance amounts are right-aligned in their cells.
            this.colValue.TextAlign = HorizontalAlignment.Right;

            this.colBalance.AspectGetter = new AspectGetterDelegate(this.colBalance_AspectGetter);
            this.colBalance.AspectToStringConverter = new AspectToStringConverterDelegate(this.colBalance_AspectToStringConverter);
            this.colBalance.TextAlign = HorizontalAlignment.Right;



            this.olvTransactions.BeforeSorting += new EventHandler<BrightIdeasSoftware.BeforeSortingEventArgs>(this.olvTransactions_BeforeSorting);
        }

        /// <summary>
        /// Cancels sorting when the time or balance column is chosen, so a header click on either
        /// leaves the current order. A null ColumnToSort passes through untouched.
        /// </summary>
        void olvTransactions_BeforeSorting(object sender, BrightIdeasSoftware.BeforeSortingEventArgs e)
        {
            if (e.ColumnToSort != null)
            {
                if (e.ColumnToSort.Equals(this.colTime) || e.ColumnToSort.Equals(this.colBalance))
                    e.Canceled = true;
            }
        }

        #region public methods
        public void RefreshTransactions(List<Transaction> transactions, string startDate, string endDate)
        {
            // On the first call, widths are applied while firstLoad is still true, so restoring
            // them does not write back into the settings.
            setupColumns();

            this.firstLoad = false;
            // This message is shown by the list when it has no rows; it is built from the two date
            // strings.
            this.olvTransactions.EmptyListMsg = Res.noTransactionsFormat(startDate, endDate);

            this.olvTransactions.SetObjects(transactions);

            // Skipped on an empty list, where Count - 1 would be -1. With 12 transactions, row
            // index 11 is brought into view.
            if (transactions.Count > 0)
                this.olvTransactions.EnsureVisible(transactions.Count - 1);
            
            Logger.Log("OLV Refreshed.");
        }
        #endregion

        private void setupColumns()
        {
            Logger.Log("TransactionsPanel: Setting columnsSizes from appGlobals...");

            // Each key is read with ReadEmbeddedString and then resolved to a width by
            // getColumnSize.
            this.colDate.Width = getColumnSize(ProcessMemoryAccessor.ReadEmbeddedString(7310));
            this.colTime.Width = getColumnSize(ProcessMemoryAccessor.ReadEmbeddedString(7332));
            this.colTransactionType.Width = getColumnSize(ProcessMemoryAccessor.ReadEmbeddedString(7354));
            this.colCategory.Width = getColumnSize(ProcessMemoryAccessor.ReadEmbeddedString(7398));
            this.colComments.Width = getColumnSize(ProcessMemoryAccessor.ReadEmbeddedString(7428));
            this.colValue.Width = getColumnSize(ProcessMemoryAccessor.ReadEmbeddedString(7458));
            this.colBalance.Width = getColumnSize(ProcessMemoryAccessor.ReadEmbeddedString(7482));
        }

        /// <summary>
        /// Returns the width saved in UserSettings.ColumnSizes under colName, or the default width
        /// when there is no saved entry.
        /// </summary>
        private int getColumnSize(string colName)
        {
            if (this.AppGlobals.UserSettings.ColumnSizes.ContainsKey(colName))
                return this.AppGlobals.UserSettings.ColumnSizes[colName];

            return getDefaultSize(colName);
        }

        /// <summary>
        /// Compares colName against seven embedded strings in turn and returns the first match's
        /// width; any other name gets 100.
        /// </summary>
        private int getDefaultSize(string colName)
        {
            if (colName.Equals(ProcessMemoryAccessor.ReadEmbeddedString(7510))) return 75; // date
            if (colName.Equals(ProcessMemoryAccessor.ReadEmbeddedString(7532))) return 50; // time
            if (colName.Equals(ProcessMemoryAccessor.ReadEmbeddedString(7554))) return 150; // transactionType
            if (colName.Equals(ProcessMemoryAccessor.ReadEmbeddedString(7598))) return 150; // category
            if (colName.Equals(ProcessMemoryAccessor.ReadEmbeddedString(7628))) return 200; // comments
            if (colName.Equals(ProcessMemoryAccessor.ReadEmbeddedString(7658))) return 100; // value
            if (colName.Equals(ProcessMemoryAccessor.ReadEmbeddedString(7682))) return 100; // balance

            return 100;
        }

        void olvTransactions_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Skipped until the first refresh has run; see firstLoad.
            if (firstLoad == false)
            {
                string colKey = null;
                var width = 0;

                // Indexes 0 to 6 follow the column order added in InitializeComponent. The width
                // is read from the matching column field rather than from the event arguments.
                switch(e.ColumnIndex)
                {
                    case 0:
                        colKey = ProcessMemoryAccessor.ReadEmbeddedString(7710);
                        width = this.colDate.Width;
                        break;

                    case 1:
                        colKey = ProcessMemoryAccessor.ReadEmbeddedString(7732);
                        width = this.colTime.Width;
                        break;

                    case 2:
                        colKey = ProcessMemoryAccessor.ReadEmbeddedString(7754);
                        width = this.colTransactionType.Width;
                        break;

                    case 3:
                        colKey = ProcessMemoryAccessor.ReadEmbeddedString(7798);
                        width = this.colCategory.Width;
                        break;

                    case 4:
                        colKey = ProcessMemoryAccessor.ReadEmbeddedString(7828);
                        width = this.colComments.Width;
                        break;

                    case 5:
                        colKey = ProcessMemoryAccessor.ReadEmbeddedString(7858);
                        width = this.colValue.Width;
                        break;

                    case 6:
                        colKey = ProcessMemoryAccessor.ReadEmbeddedString(7882);
                        width = this.colBalance.Width;
                        break;
                }

                // Overwrites or adds the entry, so the last width the user set for a column is the
                // one kept.
                this.AppGlobals.UserSettings.ColumnSizes[colKey] = width;
            }
        }

        #region column AspectGetters
        /// <summary>
        /// Returns the DateTime itself; colDate_AspectToStringConveter turns it into text with
        /// Res.dateFormat.
        /// </summary>
        public Object colDate_AspectGetter(Object modelObject)
        {
            Transaction transaction = (Transaction)modelObject;
            return transaction.TransactionTimeStamp;
        }

        public String colDate_AspectToStringConveter(Object value)
        {
            DateTime dt = (DateTime)value;
            return dt.ToString(Res.dateFormat);
        }

        /// <summary>
        /// Returns a ready-made string, so no converter is set for this column. Sorting on it is
        /// cancelled in olvTransactions_BeforeSorting.
        /// </summary>
        public Object colTime_AspectGetter(Object modelObject)
        {
            Transaction transaction = (Transaction)modelObject;
            string timeString = transaction.TransactionTimeStamp.ToString(ProcessMemoryAccessor.ReadEmbeddedString(7910));

            return timeString;
        }

        public Object colTransactionType_AspectGetter(Object modelObject)
        {
            Transaction transaction = (Transaction)modelObject;
            
            // The type text comes from TransactionBLL, so transactionBLL must already be set by
            // Initialize.
            return transactionBLL.GetTransactionTypeText(transaction);
        }

        public Object colCategory_AspectGetter(Object modelObject)
        {
            Transaction transaction = (Transaction)modelObject;
            
            return transaction.Category.Name;
        }

        public Object colComments_AspectGetter(Object modelObject)
        {
            Transaction transaction = (Transaction)modelObject;
            
            // Each Environment.NewLine in the comments is replaced by an embedded string before
            // display.
            string comments = transaction.Comments.Replace(Environment.NewLine, ProcessMemoryAccessor.ReadEmbeddedString(7924)); ;
            return comments;
        }

        public Object colValue_AspectGetter(Object modelObject)
        {
            Transaction transaction = (Transaction)modelObject;

            // Debits and outgoing transfers show as negative amounts. A stored Value of 25 on a
            // debit displays as -25, while a credit of 25 stays 25.
            if (transaction.IsDebitOrTransferOut())
                return transaction.Value * -1;

            return transaction.Value;
        }

        /// <summary>
        /// Casts to decimal, so colValue_AspectGetter must keep returning a decimal. The number
        /// format is an embedded string.
        /// </summary>
        public String colValue_AspectToStringConverter(Object value)
        {
            decimal dValue = (decimal)value;
            return dValue.ToString(ProcessMemoryAccessor.ReadEmbeddedString(7930));
        }

        /// <summary>
        /// Shows the balance stored on the transaction itself; this column cannot be sorted.
        /// </summary>
        public Object colBalance_AspectGetter(Object modelObject)
        {
            Transaction transaction = (Transaction)modelObject;
            return transaction.BalanceAfterThis;
        }

        public String colBalance_AspectToStringConverter(Object value)
        {
            decimal dValue = (decimal)value;
            return dValue.ToString(ProcessMemoryAccessor.ReadEmbeddedString(7936));
        }
        #endregion

        private void olvTransactions_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // SelectedObject is null when no row is selected. MultiSelect is off, so at most one
            // row can be selected.
            Transaction clickedTransaction = this.olvTransactions.SelectedObject as Transaction;

            // Nothing happens when no row is selected or when nobody has subscribed to
            // OnTransactionEdit.
            if (clickedTransaction != null && this.onTransactionEdit != null)
                this.onTransactionEdit(this, new GenericEventArgs<Transaction>(clickedTransaction));
        }
    }

}
