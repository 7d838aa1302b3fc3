/*
 * A WinForms control that lets the user step through date periods of one length (week, month,
 * quarter or half-year) and shows the first and last day of the current period. Initialize
 * supplies the globals, builds the TransactionBLL and sets the account, then RefreshNavigationView
 * sets the mode, retitles the group box and tooltips, and positions the period. Recalculate snaps
 * startDate_ and endDate_ to the period around a given date, and refreshText writes them to the
 * two labels. The buttons move one period or jump to the period of the account's first or last
 * transaction, then raise NavigationChanged so listeners can read StartDate and EndDate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GF.Common;
using GF.Common.Objects;
using GF.Common.Utils;
using BRIRETO.Localization;
using BRIRETO.BLL;

namespace BRIRETO.Presentation.Controls
{
    public class NavigationPanel : ControlBase
    {
        #region Nested Types

        /// <summary>
        /// Period length used by Recalculate; Weekly is the zero value and so the initial value of
        /// mode_.
        /// </summary>
        public enum NavigationMode
        {
            Weekly,
            Monthly,
            Quarterly,
            HalfYearly
        }

        #endregion

        #region Members

        private System.Windows.Forms.ToolTip toolTip1_;
        /// <summary>
        /// Starts as Weekly, so the first RefreshNavigationView call counts as a mode change only
        /// when another mode is passed.
        /// </summary>
        private NavigationMode mode_;
        /// <summary>
        /// DateTime.MinValue marks a panel that has not yet been positioned; RefreshNavigationView
        /// tests for it.
        /// </summary>
        private DateTime startDate_;
        private DateTime endDate_;
        /// <summary>
        /// Account whose first and last transaction the jump buttons look up.
        /// </summary>
        private Account account_;
        /// <summary>
        /// Only assigned in Initialize, so the jump buttons need Initialize to have run first.
        /// </summary>
        private TransactionBLL tbll_;
        /// <summary>
        /// Backing delegate for the explicit NavigationChanged accessors; fireNavigationChanged
        /// invokes it.
        /// </summary>
        private EventHandler navigationChanged_;
        #endregion

        #region Constructor

        public NavigationPanel()
        {
            startDate_ = DateTime.MinValue;
            endDate_ = DateTime.MinValue;

            InitializeComponent();
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised after a button moves the period, after a mode change in RefreshNavigationView,
        /// and by SetToToday on request; ChangeDate never raises it.
        /// </summary>
        public event EventHandler NavigationChanged
        {
            remove { navigationChanged_ -= value; }
            add { navigationChanged_ += value; }
        }


        #endregion

        #region Properties

        public DateTime StartDate
        {
            get { return startDate_; }
        }

        public DateTime EndDate
        {
            get { return endDate_; }
        }

        /// <summary>
        /// Uses the same date pattern as the labels, padded by one space on each side, but without
        /// the weekday.
        /// </summary>
        public String StartDateText
        {
            get { return String.Format(" {0} ", startDate_.ToString(Res.navigationDatePatternFormat(DateUtils.GetMonthName(startDate_.Month, true)))); }
        }

        public String EndDateText
        {
            get { return String.Format(" {0} ", endDate_.ToString(Res.navigationDatePatternFormat(DateUtils.GetMonthName(endDate_.Month, true)))); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets up the dependencies, then positions the panel through RefreshNavigationView.
        /// </summary>
        public void Initialize(AppGlobals appGlobals, Account selectedAccount, NavigationMode mode)
        {
            AppGlobals = appGlobals;
            tbll_ = new TransactionBLL(appGlobals);
            account_ = selectedAccount;

            RefreshNavigationView(mode, account_);
        }

        public void RefreshNavigationView(NavigationMode mode, Account selectedAccount)
        {
            // Compared before mode_ is overwritten, because the tooltip setup and the event below
            // depend on it.
            bool modeChanged = mode_ != mode;

            // Only a first positioning or a new mode resets to today; otherwise the current start
            // is kept, so changing only the account leaves the shown period in place.
            if (startDate_ == DateTime.MinValue || modeChanged)
                startDate_ = DateTime.Now;

            mode_ = mode;
            account_ = selectedAccount;

            if (modeChanged)
            {
                // The tooltip is created once, reused on later mode changes and disposed in
                // Dispose.
                if (toolTip1_ == null)
                {
                    toolTip1_ = new ToolTip();
                    toolTip1_.InitialDelay = 300;
                }

                // Sets the group box title and the four button tooltips to match the new period
                // length.
                switch (mode_)
                {
                    case NavigationMode.Weekly:
                        {
                            groupBox1.Text = Res.week;
                            // Setup TooltipH
                            toolTip1_.SetToolTip(this.previousAllButtomButton, Res.first_week);
                            toolTip1_.SetToolTip(this.previousOneButton, Res.previous_week);
                            toolTip1_.SetToolTip(this.nextOneButton, Res.next_week);
                            toolTip1_.SetToolTip(this.nextAllButtomButton, Res.last_week);
                        }
                        break;
                    case NavigationMode.Monthly:
                        {
                            groupBox1.Text = Res.month;
                            // Setup TooltipH
                            toolTip1_.SetToolTip(this.previousAllButtomButton, Res.first_month);
                            toolTip1_.SetToolTip(this.previousOneButton, Res.previous_month);
                            toolTip1_.SetToolTip(this.nextOneButton, Res.next_month);
                            toolTip1_.SetToolTip(this.nextAllButtomButton, Res.last_month);
                        }
                        break;
                    case NavigationMode.Quarterly:
                        {
                            groupBox1.Text = Res.quarter;
                            // Setup TooltipH
                            toolTip1_.SetToolTip(this.previousAllButtomButton, Res.first_quarter);
                            toolTip1_.SetToolTip(this.previousOneButton, Res.previous_quarter);
                            toolTip1_.SetToolTip(this.nextOneButton, Res.next_quarter);
                            toolTip1_.SetToolTip(this.nextAllButtomButton, Res.last_quarter);
                        }
                        break;
                    case NavigationMode.HalfYearly:
                        {
                            groupBox1.Text = Res.halfYear;
                            // Setup TooltipH
                            toolTip1_.SetToolTip(this.previousAllButtomButton, Res.first_halfYear);
                            toolTip1_.SetToolTip(this.previousOneButton, Res.previous_halfYear);
                            toolTip1_.SetToolTip(this.nextOneButton, Res.next_halfYear);
                            toolTip1_.SetToolTip(this.nextAllButtomButton, Res.last_halfYear);
                        }
                        break;
                }
            }

            // Dates must be recalculated before refreshText reads them; the event fires only on a
            // mode change, so an account-only refresh stays silent.
            Recalculate(startDate_);
            refreshText();
            if (modeChanged)
                fireNavigationChanged();
        }

        private void refreshText()
        {
            // {0,-16} left-aligns the date in 16 characters and {1,15} right-aligns the weekday in
            // 15, so both labels line up as columns.
            String sdt = String.Format("{0,-16} {1,15} ",
                                         startDate_.ToString(Res.navigationDatePatternFormat(DateUtils.GetMonthName(startDate_.Month, true))),
                                         DateUtils.GetWeekDay(startDate_));
            String edt = String.Format("{0,-16} {1,15} ",
                                         endDate_.ToString(Res.navigationDatePatternFormat(DateUtils.GetMonthName(endDate_.Month, true))),
                                         DateUtils.GetWeekDay(endDate_));
            labelFirstDay.Text = sdt;
            labelLastDay.Text = edt;
        }

        /// <summary>
        /// Each mode derives the start from the given date and the end from that start; a mode
        /// outside the four cases leaves both dates unchanged.
        /// </summary>
        private void Recalculate(DateTime date)
        {
            switch (mode_)
            {
                case NavigationMode.Weekly:
                    {
                        startDate_ = DateUtils.GetLastMonday(date);
                        endDate_ = DateUtils.GetNextSunday(startDate_);
                    }
                    break;
                case NavigationMode.Monthly:
                    {
                        startDate_ = DateUtils.GetFirstDayOfMonth(date);
                        endDate_ = DateUtils.GetLastDayOfMonth(startDate_);
                    }
                    break;
                case NavigationMode.Quarterly:
                    {
                        startDate_ = DateUtils.GetQuarterStart(date);
                        endDate_ = DateUtils.GetQuarterEnd(startDate_);
                    }
                    break;
                case NavigationMode.HalfYearly:
                    {
                        startDate_ = DateUtils.GetHalfYearStart(date);
                        endDate_ = DateUtils.GetHalfYearEnd(startDate_);
                    }
                    break;
            }
        }

        private void previousOneButton_Click(object sender, EventArgs e)
        {
            // Stepping two days before the current start gives a date in the previous period,
            // which Recalculate then snaps to that period's bounds.
            Recalculate(startDate_.AddDays(-2));
            fireNavigationChanged();
        }

        private void nextOneButton_Click(object sender, EventArgs e)
        {
            // Two days past the current end gives a date in the next period, e.g. in Monthly mode
            // an end of 31 March gives 2 April.
            Recalculate(endDate_.AddDays(2));
            fireNavigationChanged();
        }

        private void previousAllButtomButton_Click(object sender, EventArgs e)
        {
            // A null result means the account has no transactions, so the period stays and no
            // event is raised.
            Transaction firstTransaction = tbll_.GetFirstTransaction(account_);
            if (firstTransaction != null)
            {
                Recalculate(firstTransaction.TransactionTimeStamp);
                fireNavigationChanged();
            }
        }

        private void nextAllButtomButton_Click(object sender, EventArgs e)
        {
            // Same as the first-transaction jump, but towards the account's latest transaction.
            Transaction lastTransaction = tbll_.GetLastTransaction(account_);
            if (lastTransaction != null)
            {
                Recalculate(lastTransaction.TransactionTimeStamp);
                fireNavigationChanged();
            }
        }

        /// <summary>
        /// fireChangedEvent lets a caller reposition to today without notifying listeners.
        /// </summary>
        public void SetToToday(Boolean fireChangedEvent)
        {
            startDate_ = DateTime.Now;
            Recalculate(startDate_);
            refreshText();
            if (fireChangedEvent)
                fireNavigationChanged();
        }

        /// <summary>
        /// Any day inside the wanted period works, since Recalculate snaps it; listeners are not
        /// notified.
        /// </summary>
        public void ChangeDate(DateTime date)
        {
            startDate_ = date;
            Recalculate(startDate_);
            refreshText();
        }

        #endregion

        #region Protected / Private Methods

        private void fireNavigationChanged()
        {
            // Without subscribers the delegate is null and nothing is raised; the sender is the
            // panel so handlers can read its dates.
            if (null != navigationChanged_)
                navigationChanged_(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            // The tooltip is not held in components, so it is disposed separately.
            if (disposing && (toolTip1_ != null))
                toolTip1_.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls and wires the four Click handlers; the label texts set here
        /// are overwritten by refreshText once the panel is positioned.
        /// </summary>
        private void InitializeComponent()
        {
            // groupBox1
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelLastDay = new System.Windows.Forms.Label();
            this.labelFirstDay = new System.Windows.Forms.Label();
            this.labelTo = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();

            // nextOneButton
            this.nextOneButton = new System.Windows.Forms.Button();
            this.nextOneButton.Click += new System.EventHandler(this.nextOneButton_Click);

            // previousOneButton
            this.previousOneButton = new System.Windows.Forms.Button();
            this.previousOneButton.Click += new System.EventHandler(this.previousOneButton_Click);

            // previousAllButtomButton
            this.previousAllButtomButton = new System.Windows.Forms.Button();
            this.previousAllButtomButton.Click += new System.EventHandler(this.previousAllButtomButton_Click);

            // nextAllButtomButton
            this.nextAllButtomButton = new System.Windows.Forms.Button();
            this.nextAllButtomButton.Click += new System.EventHandler(this.nextAllButtomButton_Click);

            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

            this.groupBox1.Controls.Add(this.labelLastDay);
            this.groupBox1.Controls.Add(this.labelFirstDay);
            this.groupBox1.Controls.Add(this.labelTo);
            this.groupBox1.Controls.Add(this.labelFrom);
            this.groupBox1.Location = new System.Drawing.Point(7, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(166, 74);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Navigation Mode";
            // 
            // labelLastDay
            // 
            this.labelLastDay.AutoSize = true;
            this.labelLastDay.Location = new System.Drawing.Point(37, 46);
            this.labelLastDay.Name = "labelLastDay";
            this.labelLastDay.Size = new System.Drawing.Size(57, 13);
            this.labelLastDay.TabIndex = 3;
            this.labelLastDay.Text = "25 Januar 2008";
            // 
            // labelFirstDay
            // 
            this.labelFirstDay.AutoSize = true;
            this.labelFirstDay.Location = new System.Drawing.Point(37, 20);
            this.labelFirstDay.Name = "labelFirstDay";
            this.labelFirstDay.Size = new System.Drawing.Size(67, 13);
            this.labelFirstDay.TabIndex = 1;
            this.labelFirstDay.Text = "21   Januar    2008";
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(7, 46);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(26, 13);
            this.labelTo.TabIndex = 2;
            this.labelTo.Text = "bis";
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(7, 20);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(24, 13);
            this.labelFrom.TabIndex = 0;
            this.labelFrom.Text = "von";
            // 
            // nextOneButton
            // 
            this.nextOneButton.Image = global::BRIRETO.Presentation.Properties.Resources.next;
            this.nextOneButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.nextOneButton.Location = new System.Drawing.Point(100, 83);
            this.nextOneButton.Name = "nextOneButton";
            this.nextOneButton.Size = new System.Drawing.Size(24, 24);
            this.nextOneButton.TabIndex = 3;
            this.nextOneButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.nextOneButton.UseVisualStyleBackColor = true;
            // 
            // previousOneButton
            // 
            this.previousOneButton.Image = global::BRIRETO.Presentation.Properties.Resources.previous;
            this.previousOneButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.previousOneButton.Location = new System.Drawing.Point(57, 83);
            this.previousOneButton.Name = "previousOneButton";
            this.previousOneButton.Size = new System.Drawing.Size(24, 24);
            this.previousOneButton.TabIndex = 2;
            this.previousOneButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.previousOneButton.UseVisualStyleBackColor = true;
            // 
            // previousAllButtomButton
            // 
            this.previousAllButtomButton.Image = global::BRIRETO.Presentation.Properties.Resources.first;
            this.previousAllButtomButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.previousAllButtomButton.Location = new System.Drawing.Point(14, 83);
            this.previousAllButtomButton.Name = "previousAllButtomButton";
            this.previousAllButtomButton.Size = new System.Drawing.Size(24, 24);
            this.previousAllButtomButton.TabIndex = 1;
            this.previousAllButtomButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.previousAllButtomButton.UseVisualStyleBackColor = true;
            // 
            // nextAllButtomButton
            // 
            this.nextAllButtomButton.Image = global::BRIRETO.Presentation.Properties.Resources.last;
            this.nextAllButtomButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.nextAllButtomButton.Location = new System.Drawing.Point(143, 83);
            this.nextAllButtomButton.Name = "nextAllButtomButton";
            this.nextAllButtomButton.Size = new System.Drawing.Size(24, 24);
            this.nextAllButtomButton.TabIndex = 4;
            this.nextAllButtomButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.nextAllButtomButton.UseVisualStyleBackColor = true;
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nextAllButtomButton);
            this.Controls.Add(this.previousAllButtomButton);
            this.Controls.Add(this.nextOneButton);
            this.Controls.Add(this.previousOneButton);
            this.Controls.Add(this.groupBox1);
            this.Name = "NavigationPanel";
            this.Size = new System.Drawing.Size(180, 114);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.Label labelLastDay;
        private System.Windows.Forms.Label labelFirstDay;
        /// <summary>
        /// Jump buttons; their handlers ask tbll_ for the account's first or last transaction.
        /// </summary>
        private System.Windows.Forms.Button previousAllButtomButton;
        private System.Windows.Forms.Button nextAllButtomButton;
        private System.Windows.Forms.Button previousOneButton;
        private System.Windows.Forms.Button nextOneButton;
        #endregion
    }
}
