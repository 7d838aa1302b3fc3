using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GF.Common.Objects;
using BRIRETO.Localization;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace BRIRETO.Presentation.Controls
{
    /// <summary>
    /// Pie chart of the queried transactions, one slice per category.
    /// </summary>
    public class PieReportResults : ControlBase
    {
        private static readonly Color[] sliceColors =
        {
            Color.SteelBlue, Color.Orange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple, Color.Sienna,
            Color.HotPink, Color.Gray, Color.Olive, Color.DarkTurquoise, Color.Gold, Color.Navy
        };

        private System.ComponentModel.IContainer components = null;
        private Label lblPeriodCaption;
        private Label lblCategoriesCaption;
        private Label lblAccountsCaption;
        private Label lblTransactionTypesCaption;
        private Label lblPeriod;
        private Label lblCategories;
        private Label lblAccounts;
        private Label lblTransactionTypes;
        private Label lblPeriodBalance;
        private Panel panelQuery;
        private ZedGraphControl zedGraph;

        public PieReportResults()
        {
            InitializeComponent();
        }

        public PieReportResults(AppGlobals appGlobals)
        {
            InitializeComponent();
            AppGlobals = appGlobals;
        }

        public string Period
        { get { return lblPeriod.Text; } }
        public string Categories
        { get { return lblCategories.Text; } }
        public string Accounts
        { get { return lblAccounts.Text; } }
        public string TransactionTypes
        { get { return lblTransactionTypes.Text; } }
        public string PeriodBalance
        { get { return lblPeriodBalance.Text; } }

        /// <summary>
        /// The chart; GetImage() gives it as an image.
        /// </summary>
        public ZedGraphControl GraphControl
        { get { return zedGraph; } }

        /// <summary>
        /// Shows the query and draws one slice per category holding transactions.
        /// </summary>
        public void SetInfo(List<Transaction> transactions, DateTime startDate, DateTime endDate, List<Category> categories, List<Account> accounts, List<TransactionType> transactionTypes, string currencySymbol)
        {
            ToolTip toolTip = new ToolTip();
            lblPeriod.Text = Res.reportPeriodFormat(startDate.ToShortDateString(), endDate.ToShortDateString());
            lblCategories.Text = string.Join("; ", categories);
            toolTip.SetToolTip(lblCategories, lblCategories.Text);
            lblAccounts.Text = string.Join("; ", accounts);
            toolTip.SetToolTip(lblAccounts, lblAccounts.Text);
            lblTransactionTypes.Text = string.Join("; ", transactionTypes.ConvertAll(SummaryResults.TypeToString));

            decimal balance = 0;
            Dictionary<Category, decimal> totals = new Dictionary<Category, decimal>();
            foreach (Transaction transaction in transactions)
            {
                balance += transaction.IsDebitOrTransferOut() ? -transaction.Value : transaction.Value;
                decimal total;
                totals.TryGetValue(transaction.Category, out total);
                totals[transaction.Category] = total + transaction.Value;
            }
            lblPeriodBalance.Text = Res.periodBalanceFormat(string.Format("{0}{1:#,##0.00}", currencySymbol, balance));

            GraphPane pane = zedGraph.GraphPane;
            pane.CurveList.Clear();
            pane.Title.Text = lblTransactionTypes.Text;
            foreach (Category category in categories)
            {
                decimal total;
                if (totals.TryGetValue(category, out total) && total != 0)
                {
                    PieItem slice = pane.AddPieSlice((double)total, sliceColors[pane.CurveList.Count % sliceColors.Length], 0,
                        string.Format("{0} {1}{2:#,##0.00}", category.Name, currencySymbol, total));
                    slice.LabelType = PieLabelType.Name_Percent;
                }
            }
            zedGraph.AxisChange();
            zedGraph.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private static Label NewLabel(Point location, string text)
        {
            return new Label { AutoSize = true, Location = location, Text = text };
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblPeriodCaption = NewLabel(new Point(3, 2), Res.report_period);
            this.lblCategoriesCaption = NewLabel(new Point(3, 20), Res.report_categories);
            this.lblAccountsCaption = NewLabel(new Point(3, 38), Res.report_account);
            this.lblTransactionTypesCaption = NewLabel(new Point(3, 56), Res.report_transactionTypes);
            this.lblPeriod = NewLabel(new Point(130, 2), "");
            this.lblCategories = NewLabel(new Point(130, 20), "");
            this.lblAccounts = NewLabel(new Point(130, 38), "");
            this.lblTransactionTypes = NewLabel(new Point(130, 56), "");
            this.panelQuery = new Panel();
            this.lblPeriodBalance = new Label();
            this.zedGraph = new ZedGraphControl();
            this.SuspendLayout();
            // 
            // panelQuery
            // 
            this.panelQuery.Controls.AddRange(new Control[] { lblPeriodCaption, lblCategoriesCaption, lblAccountsCaption, lblTransactionTypesCaption,
                lblPeriod, lblCategories, lblAccounts, lblTransactionTypes });
            this.panelQuery.Dock = DockStyle.Top;
            this.panelQuery.Height = 75;
            // 
            // lblPeriodBalance
            // 
            this.lblPeriodBalance.Dock = DockStyle.Bottom;
            this.lblPeriodBalance.Height = 20;
            this.lblPeriodBalance.TextAlign = ContentAlignment.MiddleRight;
            // 
            // zedGraph
            // 
            this.zedGraph.Dock = DockStyle.Fill;
            this.zedGraph.IsEnableZoom = false;
            this.zedGraph.IsShowContextMenu = false;
            this.zedGraph.Name = "zedGraph";
            this.zedGraph.TabIndex = 0;
            this.zedGraph.GraphPane.Title.Text = "";
            // 
            // PieReportResults
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.AddRange(new Control[] { zedGraph, panelQuery, lblPeriodBalance });
            this.Name = "PieReportResults";
            this.Size = new Size(564, 426);
            this.ResumeLayout(false);
        }
    }
}
