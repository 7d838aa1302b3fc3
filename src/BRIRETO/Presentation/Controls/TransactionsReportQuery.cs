/*
 * Collects the filters for a transactions report: a date range, a set of categories, a set of
 * accounts of one currency, and the transaction types to include. SetInfo must run after
 * AppGlobals is set and before the user works with the control, because it creates the BLL objects
 * the loaders use and then fills categories, currencies and accounts in that order. Categories and
 * accounts each use an available list and a selected list. Every move edits the selected list and
 * then rebuilds the available list from the BLL, leaving out items already selected. The public
 * properties read the final choices straight from the controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GF.Common.Objects;
using BRIRETO.BLL;
using BRIRETO.Localization;

namespace BRIRETO.Presentation.Controls
{
    public partial class TransactionsReportQuery : ControlBase
    {
        public TransactionsReportQuery()
        {
            InitializeComponent();
        }

        public TransactionsReportQuery(AppGlobals appGlobals)
        {
            InitializeComponent();
            this.AppGlobals = appGlobals;
        }

        public DateTime DateFrom
        {
            // Drops the time part so the range starts at 00:00:00.000 of the chosen day, whatever
            // time the picker holds.
            get { return new DateTime(dateFrom.Value.Year, dateFrom.Value.Month, dateFrom.Value.Day, 0, 0, 0, 0); }
        }

        public DateTime DateTo
        {
            // Ends at 23:59:59.999 so the whole last day is inside the range; a picker at 14:30
            // still yields the day's final millisecond.
            get { return new DateTime(dateTo.Value.Year, dateTo.Value.Month, dateTo.Value.Day, 23, 59, 59, 999); }
        }

        /// <summary>
        /// Returns a new list each call, in the order the items appear in the selected list box.
        /// </summary>
        public List<Category> SelectedCategories
        {
            get
            {
                List<Category> categories = new List<Category>();
                foreach (Category category in listSelectedCategories.Items)
                {
                    categories.Add(category);
                }
                return categories;
            }
        }

        public List<Account> SelectedAccounts
        {
            get
            {
                List<Account> accounts = new List<Account>();
                foreach (Account account in listSelectedAccounts.Items)
                {
                    accounts.Add(account);
                }
                return accounts;
            }
        }

        /// <summary>
        /// Maps the payable box to TransferOut and the receivable box to TransferIn. Because the
        /// checkbox handlers refuse to clear the last box, this list is not empty when the user has
        /// only used the UI.
        /// </summary>
        public List<TransactionType> TransactionTypes
        {
            get
            {
                List<TransactionType> transactionTypes = new List<TransactionType>();

                if (chkCredit.Checked) transactionTypes.Add(TransactionType.Credit);
                if (chkDebit.Checked) transactionTypes.Add(TransactionType.Debit);
                if (chkReceivable.Checked) transactionTypes.Add(TransactionType.TransferIn);
                if (chkPayable.Checked) transactionTypes.Add(TransactionType.TransferOut);

                return transactionTypes;
            }
        }

        /// <summary>
        /// Setting the first currency inside LoadCurrencies raises SelectedIndexChanged, which
        /// loads accounts with nothing selected. The LoadAccounts(true) call that follows then
        /// moves every account of that currency into the selected list, so the control starts with
        /// all of them chosen.
        /// </summary>
        public void SetInfo(DateTime startDate, DateTime endDate)
        {
            categoryBLL = new BRIRETO.BLL.CategoryBLL(AppGlobals);
            currencyBLL = new BRIRETO.BLL.CurrencyBLL(AppGlobals);
            accountBLL = new BRIRETO.BLL.AccountBLL(AppGlobals);

            dateFrom.Value = startDate;
            dateTo.Value = endDate;

            // Needed even though dateFrom_ValueChanged does the same, because that event fires
            // only when the value actually changes.
            dateTo.MinDate = dateFrom.Value;
            LoadCategories();
            LoadCurrencies();
            LoadAccounts(true);
        }

        private void dateFrom_ValueChanged(object sender, EventArgs e)
        {
            dateTo.MinDate = dateFrom.Value;
        }

        /// <summary>
        /// Rebuilds only the available list; Contains relies on the items' equality, so it decides
        /// which fetched categories count as already selected.
        /// </summary>
        private void LoadCategories()
        {
            listAvailableCategories.Items.Clear();
            List<Category> categories = this.categoryBLL.GetCategories();
            foreach (Category category in categories)
            {
                if (!listSelectedCategories.Items.Contains(category))
                    listAvailableCategories.Items.Add(category);
            }
        }

        /// <summary>
        /// Selected categories are never cleared here, so repeated includes add to the selection
        /// and the Contains check keeps duplicates out.
        /// </summary>
        private void pictureIncludeCategory_Click(object sender, EventArgs e)
        {
            foreach (Category category in listAvailableCategories.SelectedItems)
            {
                if (!listSelectedCategories.Items.Contains(category))
                    listSelectedCategories.Items.Add(category);
            }

            LoadCategories();
        }

        /// <summary>
        /// Copies the selection first because removing items from the list box while enumerating
        /// SelectedItems would change that collection during the loop.
        /// </summary>
        private void pictureExcludeCategory_Click(object sender, EventArgs e)
        {
            List<Category> selectedItems = new List<Category>();

            foreach (Category category in listSelectedCategories.SelectedItems)
            {
                selectedItems.Add(category);
            }

            foreach (Category category in selectedItems)
            {
                listSelectedCategories.Items.Remove(category);
            }

            LoadCategories();
        }

        /// <summary>
        /// Items are appended without clearing, so this is meant for the single call from SetInfo.
        /// </summary>
        private void LoadCurrencies()
        {
            List<Currency> currencies = currencyBLL.GetAssignedCurrencies();
            foreach (Currency currency in currencies)
            {
                cbxCurrencies.Items.Add(currency);
            }

            if (cbxCurrencies.Items.Count > 0)
                cbxCurrencies.SelectedIndex = 0;
        }

        /// <summary>
        /// When loadSelectedItems is true, every account of the current currency is added to the
        /// selected list before the available list is rebuilt, which leaves the available list
        /// empty.
        /// </summary>
        private void LoadAccounts(bool loadSelectedItems)
        {

            Currency currency = cbxCurrencies.SelectedItem as Currency;
            List<Account> accounts = accountBLL.GetAccountsByCurrency(currency);

            if (loadSelectedItems)
            {
                foreach (Account account in accounts)
                {
                    listSelectedAccounts.Items.Add(account);
                }
            }

            listAvailableAccounts.Items.Clear();
            foreach (Account account in accounts)
            {
                if (!listSelectedAccounts.Items.Contains(account))
                    listAvailableAccounts.Items.Add(account);
            }
        }

        /// <summary>
        /// Switching currency drops the whole account selection, so all accounts of the new
        /// currency start in the available list.
        /// </summary>
        private void cbxCurrencies_SelectedIndexChanged(object sender, EventArgs e)
        {
            listSelectedAccounts.Items.Clear();
            LoadAccounts(false);
        }

        private void pictureIncludeAccount_Click(object sender, EventArgs e)
        {
            foreach (Account account in listAvailableAccounts.SelectedItems)
            {
                if (!listSelectedAccounts.Items.Contains(account))
                    listSelectedAccounts.Items.Add(account);
            }

            LoadAccounts(false);
        }

        private void pictureExcludeAccount_Click(object sender, EventArgs e)
        {
            List<Account> selectedItems = new List<Account>();

            foreach (Account account in listSelectedAccounts.SelectedItems)
            {
                selectedItems.Add(account);
            }

            foreach (Account account in selectedItems)
            {
                listSelectedAccounts.Items.Remove(account);
            }

            LoadAccounts(false);
        }

        /// <summary>
        /// Adding to the selected list while enumerating the available list is fine since they are
        /// different collections; LoadAccounts then empties the available list.
        /// </summary>
        private void pictureIncludeAllAccounts_Click(object sender, EventArgs e)
        {
            foreach (Account account in listAvailableAccounts.Items)
            {
                if (!listSelectedAccounts.Items.Contains(account))
                    listSelectedAccounts.Items.Add(account);
            }

            LoadAccounts(false);
        }

        private void pictureExcludeAllAccounts_Click(object sender, EventArgs e)
        {
            listSelectedAccounts.Items.Clear();
            LoadAccounts(false);
        }

        /// <summary>
        /// Click is raised after the checkbox has toggled, so a count of zero means this click
        /// cleared the last checked type; the box is checked again after the warning.
        /// </summary>
        private void chkCredit_Click(object sender, EventArgs e)
        {
            int numTypes = VerifyTransactionTypes();

            if (numTypes == 0)
            {
                MessageBox.Show(BRIRETO.Localization.Res.selectAtLeastOneTransactionType, BRIRETO.Localization.Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                chkCredit.Checked = true;
            }
        }

        private void chkDebit_Click(object sender, EventArgs e)
        {
            int numTypes = VerifyTransactionTypes();

            if (numTypes == 0)
            {
                MessageBox.Show(BRIRETO.Localization.Res.selectAtLeastOneTransactionType, BRIRETO.Localization.Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                chkDebit.Checked = true;
            }
        }

        private void chkPayable_Click(object sender, EventArgs e)
        {
            int numTypes = VerifyTransactionTypes();

            if (numTypes == 0)
            {
                MessageBox.Show(BRIRETO.Localization.Res.selectAtLeastOneTransactionType, BRIRETO.Localization.Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                chkPayable.Checked = true;
            }
        }

        private void chkReceivable_Click(object sender, EventArgs e)
        {
            int numTypes = VerifyTransactionTypes();

            if (numTypes == 0)
            {
                MessageBox.Show(BRIRETO.Localization.Res.selectAtLeastOneTransactionType, BRIRETO.Localization.Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                chkReceivable.Checked = true;
            }

        }

        /// <summary>
        /// Counts checked type boxes; the four click handlers only test for zero.
        /// </summary>
        private int VerifyTransactionTypes()
        {
            int numTypes = 0;

            if (chkCredit.Checked) numTypes++;
            if (chkPayable.Checked) numTypes++;
            if (chkReceivable.Checked) numTypes++;
            if (chkDebit.Checked) numTypes++;

            return numTypes;
        }

        /// <summary>
        /// Double-clicking reuses the button handlers, so both paths behave the same, including the
        /// rebuild of the available list.
        /// </summary>
        private void listAvailableCategories_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            pictureIncludeCategory_Click(sender, new EventArgs());
        }

        private void listSelectedCategories_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            pictureExcludeCategory_Click(sender, new EventArgs());
        }

        private void listAvailableAccounts_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            pictureIncludeAccount_Click(sender, new EventArgs());
        }

        private void listSelectedAccounts_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            pictureExcludeAccount_Click(sender, new EventArgs());
        }
        /// <summary>
        /// Forces the six arrow picture boxes to repaint immediately.
        /// </summary>
        public void RefreshImages()
        {
            pictureIncludeCategory.Refresh();
            pictureExcludeCategory.Refresh();

            pictureIncludeAccount.Refresh();
            pictureExcludeAccount.Refresh();
            pictureIncludeAllAccounts.Refresh();
            pictureExcludeAllAccounts.Refresh();

        }


    }
}
