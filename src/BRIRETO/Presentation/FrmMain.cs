/*
 * Runs the main window of an account and transaction manager: one tab per account, each holding a
 * TransactionsPanel that lists the transactions falling in the date range chosen in the
 * NavigationPanel, with balance labels below. Menus, buttons and the context menu open modal
 * dialogs for accounts, transactions, transfers, categories and passwords. When a dialog returns
 * OK, the form either rebuilds every tab with DisplayTransactions or reloads the selected tab's
 * list with RefreshTransactions. File open and save go through MainBLL: opening reads the file on
 * the UI thread, then finishes the load in a BackgroundWorker. Three fields carry state between
 * handlers: changingTabsInCode mutes the tab-change refresh, navigationMode holds the period
 * length, and strOpenWithFile is read once in OnShown. The constructor must run before OnShown,
 * which builds the tabs, applies the mode, checks the license and opens any startup file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GF.Common.Objects;
using GF.Common;
using GF.Common.Utils;
using BrightIdeasSoftware;
using BRIRETO.Localization;
using BRIRETO.Presentation.Controls;
using System.Xml;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.IO;
using System.Drawing;

namespace BRIRETO.Presentation
{
    /// <summary>
    /// Main application form.
    /// </summary>
    public class FrmMain : FrmBase
    {
        #region Locals

        //Main Business Logic Layer
        BRIRETO.BLL.MainBLL mainBLL;
        //BLL used for accounts
        BRIRETO.BLL.AccountBLL accountBLL;
        //BLL used for categories
        BRIRETO.BLL.CategoryBLL categoryBLL;
        //BLL used for transactions
        BRIRETO.BLL.TransactionBLL transactionBLL;
        //Whether we are changing tabs due to code options, in which case we want to ignore
        //the tab control's change event so it doesn't reload data we don't need.
        bool changingTabsInCode=false;
        //Current navigation mode, weekly, monthly, etc
        NavigationPanel.NavigationMode navigationMode;
        //Holds file we were opened with if any.
        string strOpenWithFile;

        #endregion


        #region Init

        /// <summary>
        /// Constructor. The globals must hold a file with at least one account.
        /// </summary>
        /// <param name="appGlobals">Application globals.</param>
        public FrmMain(AppGlobals appGlobals)
        {
            // Runs first because every line below uses controls that the designer method creates,
            // such as navigationPanel, the menus and the tab control.
            InitializeComponent();

            // All four BLLs are built on the same globals object, so each of them reads and
            // changes the single loaded data file and its history.
            _appGlobals = appGlobals;
            mainBLL = new BRIRETO.BLL.MainBLL(_appGlobals);
            accountBLL = new BRIRETO.BLL.AccountBLL(_appGlobals);
            categoryBLL = new BRIRETO.BLL.CategoryBLL(_appGlobals);
            transactionBLL = new BRIRETO.BLL.TransactionBLL(_appGlobals);

            //Initialize in the mode OnShown selects; subscribe afterwards, when the tabs hold accounts
            navigationMode = NavigationPanel.NavigationMode.Monthly;
            // Indexing [0] throws ArgumentOutOfRangeException on an empty list, which is why the
            // globals must already hold a file with at least one account.
            navigationPanel.Initialize(_appGlobals, accountBLL.GetAccounts()[0], navigationMode);

            // These four subscriptions keep the status label, the title bar, the Undo and Redo
            // items and the transaction list in step with the data file, the file name, the
            // history and the navigation dates.
            _appGlobals.DataFile.IsDirtyChanged += new EventHandler(OnIsDirtyChanged);
            _appGlobals.FileNameChanged += new EventHandler<GenericEventArgs<string>>(OnFileNameChanged);
            _appGlobals.History.HistoryChanged += new EventHandler(OnUndoRedoTextsChanged);
            navigationPanel.NavigationChanged += new EventHandler(OnNavigationPanelDateChanged);

            // The handler is called directly once, so the title shows a file name that was loaded
            // before any change event could fire; the next two calls fill the Edit and File menus
            // from the current state in the same way.
            OnFileNameChanged(this, new GenericEventArgs<string>(_appGlobals.FileName));
            refreshUndoRedo();
            RefreshMRU();
        }

        /// <summary>
        /// Set file name for open with.
        /// </summary>
        /// <param name="fileName">Name.</param>
        public void SetFileName(string fileName)
        {

            // The name is only stored here; OnShown opens it after the window is visible, and only
            // if the file still exists on disk.
            strOpenWithFile = fileName;


        }

        /// <summary>
        /// Shown. Restore MRU files and current file.
        /// </summary>
        /// <param name="e">Event args.</param>
        protected override void OnShown(EventArgs e)
        {
            #region Business Logic

            // The base call raises the Shown event before the splash form is hidden and the tabs
            // are built.
            base.OnShown(e);

            // The splash form stays up until the main window has actually been shown, so no blank
            // gap appears between the two windows.
            Startup.SplashForm.Hide();

            // With a null id, DisplayTransactions never selects a tab itself and so always returns
            // false, which means RefreshTransactions always fills the first tab's list here.
            if (!DisplayTransactions(null))
            {
                RefreshTransactions();
            }
            // Both calls come after the tabs exist, because ChangeNavigationSelection reads the
            // selected tab's Account and would fail on an empty tab control.
            RefreshPasswordMenuItems();
            ChangeNavigationSelection(navigationMode);
            // The status label is only made visible once the startup work above has finished.
            lblStatus.Visible=true;

            //check license...
            CheckLicense(_appGlobals);

            // On the first run the welcome dialog is shown, the current version is recorded and
            // settings are saved before the install ping. On a later run, a stored version that
            // differs from Res.appVersion instead triggers an update ping carrying the old
            // version.
            if (_appGlobals.UserSettings.FirstTime)
            {
                btnWelcome_Click(this, new EventArgs());
                _appGlobals.UserSettings.FirstTime=false;
                _appGlobals.UserSettings.Version=Res.appVersion;
                mainBLL.SaveUserSettings();

                //do an install ping
                mainBLL.InstallationPing(Res.ping_install, null);

            }
            else 
            {
                //Compare versions and do ping if we have a new version
                if (_appGlobals.UserSettings.Version!=Res.appVersion)
                {
                    // The old value is read before it is overwritten so that the ping can report
                    // it. After the save the two versions match, so the update ping fires only
                    // once per version change.
                    string strPreviousVersion=_appGlobals.UserSettings.Version;
                    _appGlobals.UserSettings.Version=Res.appVersion;
                    mainBLL.SaveUserSettings();
                    mainBLL.InstallationPing(Res.ping_update, strPreviousVersion);
                }
            }


            //open file if needed
            if (!string.IsNullOrEmpty(strOpenWithFile))
            {
                // A file passed on the command line wins over the recent-files list, and the
                // return stops a second file from being loaded. A missing file is passed over
                // without any message.
                if (File.Exists(strOpenWithFile))
                {
                    this.OpenFile(strOpenWithFile);
                    return;
                }
            }

            // RefreshMRU lists MostRecentlyUsedFiles top to bottom in list order. The first item
            // tagged "MRU:" is therefore the entry for element 0 of that list.
            if (_appGlobals.UserSettings.OpenMostRecentFileOnStartup)
            {
                //Find the first occurance of the MRU file in the menu
                ToolStripMenuItem mnu = null;
                foreach (ToolStripItem item in mnuFile.DropDownItems)
                {
                    if (item.Tag!=null && item.Tag.ToString().StartsWith("MRU:"))
                    {
                        mnu=item as ToolStripMenuItem;
                        break;
                    }

                }

                if (mnu!=null)
                {
                    // The click handler is reused on purpose, so a recent file that has since been
                    // deleted is reported and dropped from the list instead of being opened.
                    mnuFileRecent_Click(mnu, new EventArgs());
                }


            }

            #endregion

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Whether managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds only what the designer registered in it, here the context menu
            // strip; the controls themselves are disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region License

        /// <summary>
        /// Check license. Returns false when the trial is over and the program ends.
        /// </summary>
        internal static bool CheckLicense(AppGlobals appGlobals)
        {
            // A new LicenseUtils is created and loaded on each call, so license changes made while
            // the program runs are picked up the next time this is called.
            BRIRETO.Presentation.Utils.LicenseUtils licenseUtils = new BRIRETO.Presentation.Utils.LicenseUtils();
            licenseUtils.LoadLicense();

            // For an expired license the dialog's CloseApp flag decides the outcome. It is read
            // before Dispose, and a true value calls Application.Exit and returns false; otherwise
            // the method returns true and the program keeps running.
            if (licenseUtils.GetLicenseStatus() == LicenseStatus.LICENSE_STATUS.EXPIRED)
            {
                // nameof yields only the member's name, the text "LICENSE_EXPIRED", not the
                // member's value, and that text is what the dialog receives.
                FrmAboutAndLicense frmLicense = new FrmAboutAndLicense(appGlobals, nameof(BRIRETO.Presentation.Utils.LicenseUtils.LICENSE_EXPIRED));
                frmLicense.ShowDialog();
                bool blnExitApp = frmLicense.CloseApp;
                frmLicense.Dispose();

                if (blnExitApp)
                {
                    Application.Exit();
                    return false;
                }
                else
                {
                    return true;
                }
            }

            // For a limited license a dialog appears only when GetExpirationDaysCurrent is greater
            // than GetDaysToDisplayLicenseWarning. For example, 20 against 15 shows the dialog,
            // while 15 against 15 does not.
            if (licenseUtils.GetLicenseStatus() == LicenseStatus.LICENSE_STATUS.LIMITED)
            {
                if (licenseUtils.GetExpirationDaysCurrent() > licenseUtils.GetDaysToDisplayLicenseWarning())
                {
                    FrmAboutAndLicense frmAbout = new FrmAboutAndLicense(appGlobals, nameof(BRIRETO.Presentation.Utils.LicenseUtils.LICENSE_ABUSED));
                    frmAbout.ShowDialog();
                    frmAbout.Dispose();
                }
            }
            // Any other status, and a limited license under the threshold, returns true without
            // showing anything.
            return true;
        }

        #endregion

        #region Accounts

        /// <summary>
        /// Refresh MRU settings.
        /// </summary>
        private void RefreshMRU()
        {
            #region Logging

            Logger.Log("FrmMain, RefreshMRU, called");

            #endregion


            #region Business Login

            // The separator stays hidden unless at least one entry is added below, so an empty
            // recent-files list leaves no stray line in the File menu.
            mnuFileRecent.Visible = false;

            ToolStripMenuItem mnu = null;

            // Old entries are gathered first and removed in a second loop, so the collection is
            // never changed while a foreach is walking it.
            List<ToolStripItem> arrDelete = new List<ToolStripItem>();

            foreach (ToolStripItem item in mnuFile.DropDownItems)
            {
                if (item.Tag != null && item.Tag.ToString().StartsWith("MRU:"))
                {
                    arrDelete.Add(item);
                }
            }

            foreach (ToolStripItem item in arrDelete)
            {
                mnuFile.DropDownItems.Remove(item);
            }

            //Keep in mind...Most Recently Used will be organized in descending order
            List<string> arrString = new List<string>(_appGlobals.UserSettings.MostRecentlyUsedFiles);

            // Each entry is inserted at the same index, which pushes earlier inserts down, so the
            // list is reversed first. For [A, B, C] the reversed order is C, B, A: C goes in as 3,
            // then B as 2 above it, then A as 1 at the top, giving 1 A, 2 B, 3 C.
            arrString.Reverse();

            // Starting at Count + 1 and decrementing before use gives the first reversed entry the
            // number Count and the last one the number 1.
            int counter = arrString.Count + 1;
            foreach (string str in arrString)
            {
                counter--;


                #region Append Middle Text

                mnuFileRecent.Visible = true;
                mnu = new ToolStripMenuItem();

                // Res.mruFormat receives the display number as {0} and the full path as {1}.
                mnu.Text = string.Format(BRIRETO.Localization.Res.mruFormat, counter, str);
                // The "MRU:" prefix is how this method, OnShown and mnuFileRecent_Click find these
                // items; the click handler strips exactly its four characters to get the path
                // back.
                mnu.Tag = "MRU:" + str.ToString();
                mnu.Click += new EventHandler(mnuFileRecent_Click);

                // Index 5 sits just after the mnuFileRecent separator, which is item 4 after New,
                // Open, Save and Save As, so every entry lands between that separator and
                // mnuFileSep1.
                mnuFile.DropDownItems.Insert(5, mnu);



                #endregion
            }

            #endregion

        }

        /// <summary>
        /// Open MRU file.
        /// </summary>
        /// <param name="m">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void mnuFileRecent_Click(object m, EventArgs e)
        {
            // The sender must be a ToolStripMenuItem whose Tag is a string starting with "MRU:",
            // which is how RefreshMRU builds them.
            ToolStripMenuItem mnu = m as ToolStripMenuItem;
            string strTag = mnu.Tag as string;

            //Remove MRU text
            strTag = strTag.Substring(4);

            // A path that no longer exists is reported, removed from the stored list and cleared
            // from the menu. No save prompt appears on this path, because the loaded data is left
            // untouched.
            if (!File.Exists(strTag))
            {
                DisplayError(Res.mruFileDoesntExistFormat(strTag));
                mainBLL.RemoveFileFromMRU(strTag);
                RefreshMRU();
                return;
            }


            // The prompt comes only after the file has been confirmed to exist. Cancel, or a Save
            // As dialog that is dismissed, leaves the current data loaded.
            if(!PromptToSaveChanges())
            {
                return;
            }

            OpenFile(strTag);
            return;
        }

        /// <summary>
        /// User chose to save changes.
        /// </summary>
        /// <returns>Whether to save changes.</returns>
        private bool PromptToSaveChanges()
        {
            // A true result means the caller may go on. Clean data returns true without a prompt;
            // No returns true and drops the changes; Cancel, or a Yes whose save fails or is
            // dismissed, returns false.
            if (_appGlobals.DataFile.IsDirty)
            {
                DialogResult dr = MessageBox.Show(Res.doYouWantToSave, Res.appName,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                if (dr == DialogResult.Cancel)
                {
                    return false;
                }
                if (dr == DialogResult.Yes)
                {
                    // Save falls back to the Save As dialog when no file name is set yet, so
                    // closing that dialog ends up here as false.
                    if (Save())
                    {

                        MessageBox.Show(Res.fileSaved, Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion


        #region Dirty

        /// <summary>
        /// Dirty propery changed, update ui.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void OnIsDirtyChanged(object sender, EventArgs e)
        {
            // The text is worked out on the calling thread and then captured by the delegate, so
            // only the label assignment itself has to run on the UI thread.
            string text = null;
            if (_appGlobals.DataFile.IsDirty)
            {

                text = Res.isDirty;
            }
            else
            {
                text = string.Empty;
            }

            MethodInvoker invoker = delegate
            {
                lblStatus.Text = text;
            };

            // InvokeRequired is true when the event comes from a thread other than the one that
            // created the form. Invoke then runs the assignment on the UI thread and waits for it
            // to finish.
            if (this.InvokeRequired)
            {
                this.Invoke(invoker);
                return;
            }

            lblStatus.Text = text;
        }

        /// <summary>
        /// Name of file has changed.  Update title bar.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void OnFileNameChanged(object sender, GenericEventArgs<string> e)
        {
            // A null or empty name shows only Res.appName. Any other value is put in front of it
            // with " - ", so a name of budget gives "budget - " followed by the application name.
            string text = null;
            if (string.IsNullOrEmpty(e.Value))
            {
                text = Res.appName;
            }
            else
            {
                text = string.Format("{0} - {1}", e.Value, Res.appName);
            }

            MethodInvoker invoker = delegate
            {
                this.Text = text;
            };

            if (this.InvokeRequired)
            {
                this.Invoke(invoker);
                return;
            }

            this.Text = text;
        }

        #endregion


        #region Tabs


        /// <summary>
        /// Get tab index by account name.
        /// </summary>
        /// <param name="strAccountName">Account name.</param>
        /// <returns>Tab index.</returns>
        private int GetTabIndexByAccountName(string strAccountName)
        {
            // Tabs are matched by their text using string.Equals, which is case-sensitive. The
            // first match wins if two accounts share a name, and 0, the first tab, comes back when
            // nothing matches.
            int intReturn = 0;
            for (int intTemp = 0; intTemp < tabControl.TabPages.Count; intTemp++)
            {
                if (tabControl.TabPages[intTemp].Text.Equals(strAccountName))
                {
                    intReturn = intTemp;
                    break;
                }
            }
            return intReturn;
        }

        /// <summary>
        /// Selected tab changed.  Refresh transactions unless the change comes from code or dragging.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void OnTabSelectedIndexChanged(object sender, EventArgs e)
        {
            // Three cases are skipped: SelectedIndex -1, which happens while the tabs are empty; a
            // drag that is reordering tabs; and the rebuild in DisplayTransactions, which sets
            // changingTabsInCode.
            if (tabControl.SelectedIndex != -1 && !tabControl.InDragAndDrop && !changingTabsInCode)
            {
                RefreshTransactions();
            }
        }

        #endregion


        #region Refresh Display

        /// <summary>
        /// Show transaction panel.
        /// </summary>
        /// <param name="activeAccountId">Active tab.</param>
        private bool DisplayTransactions(Guid? activeAccountId)
        {

            #region Logging

            Logger.Log("FrmMain, DisplayTransactions, called");

            #endregion


            #region Business Logic

            // The tab control is hidden while all pages are rebuilt and shown again at the end, so
            // the pages do not repaint one by one.
            tabControl.Visible = false;

            // blnRet is true only when this call moved the selection onto a different tab. Callers
            // read it to skip their own RefreshTransactions, because that selection change has
            // already reloaded the list through OnTabSelectedIndexChanged.
            bool blnRet = false;

            //Get all the accounts
            List<Account> accounts = accountBLL.GetAccounts();

            //make sure no interfering events occur while we do this
            changingTabsInCode = true;

            // Clearing removes every page, including the two designer placeholders, and can raise
            // SelectedIndexChanged; the flag makes OnTabSelectedIndexChanged ignore that.
            tabControl.Controls.Clear();
            changingTabsInCode = false;

            #region Pass Source

            TabPage page = null;
            TransactionsPanel tPanel;
            // Every page carries its Account in Tag and a single docked TransactionsPanel as
            // Controls[0]. Most handlers in this form depend on that layout to find the selected
            // account and its list.
            foreach (Account account in accounts)
            {
                page = new TabPage(account.Name);
                page.Tag = account;
                tPanel = new TransactionsPanel();
                tPanel.Initialize(_appGlobals);
                // Each dash in the account's Guid becomes an underscore, so every panel gets its
                // own name made only of letters, digits and underscores.
                tPanel.Name = "transactionsPanel_" + account.Id.ToString().Replace("-", "_");
                tPanel.Dock = DockStyle.Fill;

                // Double-click edits in any panel are routed to DoAddEditTransaction, which sends
                // transfers and plain transactions to different dialogs.
                tPanel.OnTransactionEdit += DoAddEditTransaction;

                page.Controls.Add(tPanel);

                tabControl.TabPages.Add(page);

                //set the active page here, so there is less code and
                //we can refresh the controls at the same time.
                if (activeAccountId != null)
                {
                    // When the wanted account's page is added it becomes selected. If the tab
                    // selected before it had different text, for example "Cash" against "Bank",
                    // the method returns true; if the wanted account's page was already selected,
                    // it returns false and the caller refreshes.
                    if (account.Id.Equals(activeAccountId.Value))
                    {
                        if(!tabControl.SelectedTab.Text.Equals(page.Text))
                        {
                            blnRet = true;
                        }
                        tabControl.SelectedTab = page;
                    }
                }
            }

            // The transfer button is enabled from the BLL's rule, evaluated again after every
            // rebuild because accounts may have been added or deleted.
            btnAddTransfer.Enabled = transactionBLL.EnableTransfer();

            #endregion

            tabControl.Visible = true;

            return blnRet;

            #endregion


        }


        /// <summary>
        /// Refresh transactions for active account in UI.
        /// </summary>
        private void RefreshTransactions()
        {
            // The default overload lists the transactions between the navigation panel's start and
            // end dates.
            RefreshTransactions(true);
        }

        /// <summary>
        /// Refresh transactions for active account in ui.
        /// </summary>
        /// <param name="blnUseDatesFromNavPanel">Whether to use dates from navigation panel 
        /// or look for last transaction.</param>
        private void RefreshTransactions(bool blnUseDatesFromNavPanel)
        {
            #region Logging

            Logger.Log("FrmMain, RefreshTransactions, called");

            #endregion


            #region Business Logic

            // Assumes at least one tab exists; SelectedTab would be null with no pages and the Tag
            // access would throw.
            TabPage page = tabControl.SelectedTab;
            Account account = page.Tag as Account;
            //refresh date to "current" so next search is correct.
            navigationPanel.RefreshNavigationView(navigationMode, account);

            // Two paths: the navigation panel's current period, or the BLL's last transaction set,
            // after which the panel moves to the date of that set's last element so the period
            // shown matches the rows.
            List<Transaction> transactions = null;
            if (blnUseDatesFromNavPanel)
            {

                transactions = transactionBLL.GetTransactionsByAccountIdAndDates(account.Id, navigationPanel.StartDate, navigationPanel.EndDate);


            }
            else
            {
                transactions = transactionBLL.GetLastTransactionSet(account.Id);


                // An empty last set leaves the navigation date where it was.
                if (transactions.Count > 0)
                {
                    navigationPanel.ChangeDate(transactions[transactions.Count - 1].TransactionTimeStamp);
                }

            }



            // Controls[0] is the TransactionsPanel that DisplayTransactions added. The date texts
            // are passed along so the panel can show the period it is listing.
            TransactionsPanel tPanel = page.Controls[0] as TransactionsPanel;
            tPanel.RefreshTransactions(transactions, navigationPanel.StartDateText, navigationPanel.EndDateText);


            // The balance labels are computed from the same list the panel shows.
            SetBalanceLabels(transactions, account);

            #endregion


        }

        /// <summary>
        /// Set balance output labels.
        /// </summary>
        /// <param name="transactions">Transactions.</param>
        /// <param name="account">Account.</param>
        private void SetBalanceLabels(List<Transaction> transactions, Account account)
        {
            // lblBeforeThisPeriod, which sits beside the period caption, shows the
            // BalanceAfterThis of the list's last transaction. A symbol of $ with a last balance
            // of 120.50 gives "$120.50", and an empty list gives "$0".
            string strText = null;

            if (transactions.Count > 0)
            {

                strText = string.Format("{0}{1}", account.Currency.Symbol,
                    transactions[transactions.Count - 1].BalanceAfterThis);
            }
            else
            {
                strText = string.Format("{0}{1}", account.Currency.Symbol, 0);
            }

            lblBeforeThisPeriod.Text = strText;

            // The end and current balances come from the BLL for the whole account, so they do not
            // depend on which period is listed.
            decimal finalBalance = transactionBLL.GetFinalBalance(account);
            lblEndOfPeriod.Text = string.Format("{0}{1}", account.Currency.Symbol, finalBalance);

            decimal calculatedCurrent = transactionBLL.GetCurrentBalance(account);

            lblCurrentBalance.Text = string.Format("{0}{1}", account.Currency.Symbol, calculatedCurrent);
        }


        #endregion


        #region Add, Edit, Delete Accounts

        /// <summary>
        /// Add a new account.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnAddAccount_Click(object sender, EventArgs e)
        {

            // A null account tells the dialog to create a new one.
            FrmAddEditAccount frmAdd = new FrmAddEditAccount(_appGlobals, null);
            if (frmAdd.ShowDialog() == DialogResult.OK)
            {
                // The new account's id is passed on so its tab ends up selected.
                // RefreshTransactions runs only when that selection did not already reload the
                // list.
                Guid idNewAccount = frmAdd.IdAccount;

                if (!DisplayTransactions(idNewAccount))
                {

                    RefreshTransactions();
                }
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once its result has been read.
            frmAdd.Dispose();
        }

        /// <summary>
        /// Edit an account.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnEditAccount_Click(object sender, EventArgs e)
        {
            // The tabs are rebuilt after an edit because the account's name, which is the tab
            // text, may have changed.
            Account account = tabControl.SelectedTab.Tag as Account;


            FrmAddEditAccount frmAdd = new FrmAddEditAccount(_appGlobals, account);

            if (frmAdd.ShowDialog() == DialogResult.OK)
            {
                Guid idEdittedAccount = frmAdd.IdAccount;
                if (!DisplayTransactions(idEdittedAccount))
                {

                    RefreshTransactions();
                }

            }

            frmAdd.Dispose();

        }

        /// <summary>
        /// Delete an account.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnDeleteAccount_Click(object sender, EventArgs e)
        {

            // The same handler serves the Accounts menu and the context menu, and both enable it
            // only when accountBLL.CanDeleteAccount allows.
            Account account = tabControl.SelectedTab.Tag as Account;


            string strMessage = string.Format(Res.areYouSureDeleteAccount, account.Name);
            string strTitle = Res.deleteAccount;


            DialogResult dr = MessageBox.Show(strMessage, strTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                accountBLL.DeleteAccount(account);

                // With a null id the first account's tab is selected after the deleted one is
                // gone, and its list is loaded.
                if (!DisplayTransactions(null))
                {
                    RefreshTransactions();
                }
            }

        }

        #endregion

        #region File IO

        /// <summary>
        /// Save as.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnSaveAs_Click(object sender, EventArgs e)
        {
            SaveAs();
        }

        /// <summary>
        /// Open a file.  Prompt to save changes first.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnOpen_Click(object sender, EventArgs e)
        {
            // Changes are settled before the dialog appears, so canceling the open dialog still
            // leaves any save that was just made in place.
            if (PromptToSaveChanges())
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.DefaultExt = Res.fileExtension;
                // Res.saveFileFilter is filled with the filter text, the extension and the
                // all-files text, the same way as in SaveAs.
                ofd.Filter = string.Format(Res.saveFileFilter, Res.fileFilterText,
                     Res.fileExtension, Res.allFiles);
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    OpenFile(ofd.FileName);
                }
            }
        }

        /// <summary>
        /// Open a file, asking for the password if it is protected.  The rest of the
        /// loading is done in the background.
        /// </summary>
        /// <param name="strFileName">File name.</param>
        private void OpenFile(string strFileName)
        {
            XmlDocument doc = null;
            string strPassword = null;

            bool blnProtected;
            try
            {
                // Any exception here means the file cannot be read as a data file; the message is
                // shown and the currently loaded data stays as it was.
                blnProtected = mainBLL.IsPasswordProtected(strFileName);
            }
            catch (Exception ex)
            {
                //not a data file: no gzip, or no data file's XML in it
                DisplayError(ex.Message);
                return;
            }

            if (blnProtected)
            {
                // The password dialog reopens after each GFException, such as a wrong password,
                // until a load succeeds or the user cancels. Other exception types are not caught
                // and propagate.
                bool blnAskPassword = true;
                FrmEnterPassword frm = null;

                while (blnAskPassword)
                {
                    frm = new FrmEnterPassword(_appGlobals);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        strPassword = frm.Password;
                        // The dialog is disposed as soon as the password has been read, before the
                        // file is opened.
                        frm.Dispose();
                        try
                        {
                            doc = mainBLL.OpenFile(strFileName, strPassword);
                            blnAskPassword = false;
                        }
                        catch (GFException ex)
                        {
                            DisplayError(ex);
                        }
                    }
                    else
                    {
                        frm.Dispose();
                        blnAskPassword = false;
                    }
                }
            }
            else
            {
                // An unprotected file is opened with an empty password, and any exception from
                // this call is not caught here.
                doc = mainBLL.OpenFile(strFileName, string.Empty);
            }

            // doc stays null only when the password dialog was canceled, and then nothing further
            // happens.
            if (doc != null)
            {
                // The file name, password and document go into one object array, and
                // bw_DoWork_OpenFile reads them back by index 0, 1 and 2, so the two orders must
                // match.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bw_DoWork_OpenFile);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted_OpenFile);
                bw.RunWorkerAsync(new object[] { strFileName, strPassword, doc });
                // The status text is set after the worker starts and is cleared in the completed
                // handler.
                lblStatus.Text = Res.openingFilePleaseWait;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and touches no controls; only the BLL processing of the
        /// opened document happens here.
        /// </summary>
        private void bw_DoWork_OpenFile(object sender, DoWorkEventArgs e)
        {
            object[] args = e.Argument as object[];
            string strFileName = (string)args[0];
            string strPassword = (string)args[1];
            XmlDocument doc = (XmlDocument)args[2];
            mainBLL.ProcessFileOpened(strFileName, strPassword, doc);
        }

        /// <summary>
        /// RunWorkerCompleted runs on the thread that started the worker, the UI thread here. An
        /// exception from ProcessFileOpened is thrown again, and the refresh steps below are
        /// skipped.
        /// </summary>
        private void bw_RunWorkerCompleted_OpenFile(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                throw e.Error;
            }

            lblStatus.Text = string.Empty;
            // The navigation panel is reset before the tabs are rebuilt.
            // RefreshTransactions(false) then lists the last transaction set and moves the panel
            // to its date.
            navigationPanel.SetToToday(false);
            if (!DisplayTransactions(null))
            {
                RefreshTransactions(false);
            }
            // The mode is reset to Monthly and the undo and password menus are refreshed before
            // the recent-files menu is rebuilt from the settings.
            SetTasksAfterNewFileOpened();
            RefreshMRU();
        }

        /// <summary>
        /// Save.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The result is ignored here, since a toolbar or menu click has nothing to cancel.
            Save();
        }

        /// <summary>
        /// Save to current file.
        /// </summary>
        /// <returns>Whether the file was saved.</returns>
        private bool Save()
        {
            // Without a file name the Save As dialog decides the result. Otherwise the data is
            // written to the current name, and an exception from the BLL propagates.
            if (string.IsNullOrEmpty(_appGlobals.FileName))
            {
                return SaveAs();
            }
            mainBLL.SaveAs(_appGlobals.FileName);
            RefreshMRU();
            return true;
        }


        /// <summary>
        /// Ask for a file name and save to it.
        /// </summary>
        /// <returns>Whether the file was saved.</returns>
        private bool SaveAs()
        {

            // Returns false only when the dialog is dismissed; after a successful save the
            // recent-files menu is rebuilt.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = Res.fileExtension;
            sfd.Filter = string.Format(Res.saveFileFilter, Res.fileFilterText,
                 Res.fileExtension, Res.allFiles);
            if (sfd.ShowDialog() == DialogResult.OK)
            {

                mainBLL.SaveAs(sfd.FileName);
                RefreshMRU();
                return true;

            }

            return false;
        }

        /// <summary>
        /// Prompt to save changes if app isn't saved and then close.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting Cancel keeps the window open when the user cancels or the save does not go
            // through.
            if (!PromptToSaveChanges())
            {
                e.Cancel = true;
                return;
            }
            else
            {
                e.Cancel = false;
            }




        }

        /// <summary>
        /// Create a new file.  Prompt to save changes first.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnNew_Click(object sender, EventArgs e)
        {
            // Nothing is reset unless any unsaved changes have been settled first.
            if (PromptToSaveChanges())
            {
                mainBLL.SetNewFile();

                if (!DisplayTransactions(null))
                {
                    RefreshTransactions();
                }
                // A new file starts in Monthly mode, with undo and password menus matching the
                // empty history and password.
                SetTasksAfterNewFileOpened();
            }

        }

        /// <summary>
        /// Exit application.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so Exit goes through the same save prompt as the window's
            // close button.
            Close();
        }
        #endregion


        #region Categories

        /// <summary>
        /// Manage categories.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnManageCategories_Click(object sender, EventArgs e)
        {

            // After OK, only the selected tab's list has its columns rebuilt. The other tabs keep
            // their columns until DisplayTransactions creates new panels.
            FrmManageCategories frmCat = new FrmManageCategories(_appGlobals);
            if (frmCat.ShowDialog() == DialogResult.OK)
            {
                TabPage page = tabControl.SelectedTab;


                TransactionsPanel tPanel = page.Controls[0] as TransactionsPanel;

                ObjectListView olv = tPanel.ObjectListView;

                olv.RebuildColumns();



            }

            frmCat.Dispose();

        }

        #endregion

        #region Accounts Menu


        /// <summary>
        /// Enable delete account button if there is more than one account.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void OnAccountsDropDownOpening(object sender, EventArgs e)
        {
            // Evaluated each time the menu opens, so the item reflects the current number of
            // accounts.
            btnDeleteAccount.Enabled = accountBLL.CanDeleteAccount();
        }


        #endregion


        #region Add, Edit, Delete transactions

        /// <summary>
        /// Verify transaction type.  Don't let user edit transfers as credits/debits.
        /// </summary>
        /// <param name="m">For user control event.</param>
        /// <param name="e">Args.</param>
        private void DoAddEditTransaction(object m, GenericEventArgs<Transaction> e)
        {
            #region Business Logic

            // Transfers are sent to the transfer dialog and every other transaction to the
            // transaction dialog, so a transfer is never edited as a plain credit or debit.
            Transaction transaction = e.Value;
            if (transaction.IsTransfer())
            {

                btnEdittransfer_Click(transaction);

            }
            else
            {
                AddEditTransaction(transaction);
            }

            #endregion


        }


        /// <summary>
        /// Add credit or debit.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnAddTransaction_Click(object sender, EventArgs e)
        {

            // A null transaction makes the dialog add a new entry to the selected tab's account.
            TabPage page = tabControl.SelectedTab;
            Account account = page.Tag as Account;

            FrmAddEditTransaction frmAdd = new FrmAddEditTransaction(_appGlobals, account, null);
            if (frmAdd.ShowDialog() == DialogResult.OK)
            {
                Transaction transaction = frmAdd.AddedOrUpdatedTransaction;
                RefreshTransactionViewsAfterSave(transaction);

            }

            frmAdd.Dispose();
        }

        /// <summary>
        /// Edit transaction.
        /// </summary>
        /// <param name="transaction">Transaction to edit.</param>
        private void AddEditTransaction(Transaction transaction)
        {

            TabPage page = tabControl.SelectedTab;
            Account account = page.Tag as Account;

            // The dialog gets the transaction's own account rather than the selected tab's
            // account.
            FrmAddEditTransaction frmAdd = new FrmAddEditTransaction(_appGlobals, transaction.Account, transaction);
            if (frmAdd.ShowDialog() == DialogResult.OK)
            {

                Transaction editted = frmAdd.AddedOrUpdatedTransaction;
                RefreshTransactionViewsAfterSave(editted);
            }

            frmAdd.Dispose();
        }

        

        /// <summary>
        /// Reset default dates if transaction is not visible.  Change tabs if needed.
        /// </summary>
        /// <param name="transaction">Added or edited transaction.</param>
        private void RefreshTransactionViewsAfterSave(Transaction transaction)
        {
            #region Business Logic

            TabPage page = tabControl.SelectedTab;
            Account account = page.Tag as Account;

            // The saved transaction's timestamp is stored as the last date used.
            _appGlobals.UserSettings.LastDateUsed = transaction.TransactionTimeStamp;

            //if the transaction isn't visible, ask the user if they would like to see it.
            bool blnAlreadyRefreshed = false;

            // A transfer counts as visible when either its own account or its related
            // transaction's account is the selected one; any other transaction needs its own
            // account to match.
            bool blnNotInAccount = false;
            //If transfer check both accounts
            if (transaction.IsTransfer())
            {
                if (!transaction.Account.Id.Equals(account.Id))
                {
                    if (!transaction.RelatedTransferTransaction.Account.Id.Equals(account.Id))
                    {
                        blnNotInAccount = true;
                    }
                }
            }
            else
            {
                if (!transaction.Account.Id.Equals(account.Id))
                {
                    blnNotInAccount = true;
                }
            }


            // The range includes both ends, so only a timestamp strictly before StartDate or
            // strictly after EndDate counts as outside it.
            bool blnDateOutsideRange = ((transaction.TransactionTimeStamp < navigationPanel.StartDate ||
                transaction.TransactionTimeStamp > navigationPanel.EndDate));
            if ((blnDateOutsideRange) || (blnNotInAccount))
            {
                string strMessage = Res.transactionNotVisible;
                if (transaction.IsTransfer())
                {
                    strMessage = Res.transferNotVisible;
                }

                // Answering No leaves the view unchanged and falls through to a plain refresh.
                // Answering Yes moves the period first and then switches tabs if needed.
                DialogResult dr = MessageBox.Show(strMessage, Res.appName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dr == DialogResult.Yes)
                {
                    if (blnDateOutsideRange)
                    {
                        navigationPanel.ChangeDate(transaction.TransactionTimeStamp);


                    }

                    if (blnNotInAccount)
                    {
                        // For transfers the callers pass the outgoing side, so its account's tab
                        // is the one chosen. Selecting a different tab reloads the list through
                        // OnTabSelectedIndexChanged, which is why blnAlreadyRefreshed is set.
                        int intIndex = GetTabIndexByAccountName(transaction.Account.Name);
                        tabControl.SelectTab(intIndex);
                        blnAlreadyRefreshed = true;
                    }

                }
            }





            // A single refresh covers a No answer, a date-only move, and a saved transaction that
            // was already visible.
            if (!blnAlreadyRefreshed)
            {
                RefreshTransactions();
            }

            #endregion
        }


        /// <summary>
        /// Set up context menu items for the location it was opened at.
        /// </summary>
        /// <param name="m">For user control event.</param>
        /// <param name="e">Args.</param>
        protected void OnMnuOpening(object m, CancelEventArgs e)
        {
            #region Business Logic

            // Every item that depends on the click location is hidden or disabled first, so only
            // the branch below turns the right group back on.
            mnuAddAccount.Visible = false;
            mnuEditAccount.Visible = false;
            mnuDeleteAccount.Visible = false;
            mnuSep1.Visible = false;
            mnuCopyLine.Enabled = false;
            mnuEditTransfer.Visible = false;
            mnuDeleteTransfer.Visible = false;
            mnuEditTransaction.Visible = false;
            mnuDeleteTransaction.Visible = false;
            bool blnCancel = false;


            // The mouse position is in screen coordinates and is converted to form coordinates;
            // GetChildAtPoint then finds the direct child control under the cursor.
            Point mousePos = Control.MousePosition;
            Point point = this.PointToClient(mousePos);

            Control child = this.GetChildAtPoint(point);
            if (child != null)
            {
                // Over the menu bar, the toolbar or the status bar the menu does not open at all.
                if (child is MenuStrip || child is ToolStrip || child is StatusStrip)
                {
                    //cancel if we are on menu or status bar
                    blnCancel = true;
                }
                else if (child is CustomTabControl)
                {
                    TabPage page = tabControl.SelectedTab;


                    TransactionsPanel tPanel = page.Controls[0] as TransactionsPanel;

                    ObjectListView olv = tPanel.ObjectListView;
                    // A negative Y relative to the list means the cursor is above it, over the tab
                    // headers, so the account items are shown instead of the row items.
                    int intY = olv.PointToClient(mousePos).Y;


                    if (intY < 0)
                    {
                        mnuAddAccount.Visible = true;
                        mnuEditAccount.Visible = true;
                        mnuDeleteAccount.Visible = true;
                        mnuDeleteAccount.Enabled = accountBLL.CanDeleteAccount();

                        //refresh tab selection
                        TabPage lastClickedPage = tabControl.GetLastTabPageClicked();

                        // If the right-click landed on a tab other than the selected one, the tabs
                        // are rebuilt with that account selected and its list is reloaded, so the
                        // account commands act on the tab that was clicked.
                        if (lastClickedPage != null)
                        {
                            Guid? idAccount = (lastClickedPage.Tag as Account).Id;
                            
                            if(idAccount!=(page.Tag as Account).Id)
                            {
                                DisplayTransactions(idAccount);
                                RefreshTransactions();
                            }
                        }

                        mnuSep1.Visible = true;
                    }
                    else
                    {
                        // Row items appear only when a row is selected, and the transfer or
                        // transaction pair shown depends on the row's type.
                        if (olv.SelectedIndex != -1)
                        {
                            mnuCopyLine.Enabled = true;

                            Transaction transaction = olv.SelectedObject as Transaction;
                            if (transaction.IsTransfer())
                            {
                                mnuEditTransfer.Visible = true;
                                mnuDeleteTransfer.Visible = true;
                            }
                            else
                            {
                                mnuEditTransaction.Visible = true;
                                mnuDeleteTransaction.Visible = true;
                            }
                        }
                    }


                }
            }

            // When no child is under the cursor the menu still opens, with just the always-visible
            // add transaction, add transfer and copy items.
            e.Cancel = blnCancel;


            // The add-transfer item uses the same BLL rule as the add-transfer button.
            mnuAddTransfer.Enabled = transactionBLL.EnableTransfer();

            #endregion

        }


        /// <summary>
        /// Edit transaction.
        /// </summary>
        /// <param name="m">For user control event.</param>
        /// <param name="e">Args.</param>
        protected void btnEdittransaction_Click(object m, EventArgs e)
        {
            #region Business Logic

            // Works on the row selected in the current tab's list, and does nothing when no row is
            // selected.
            TabPage page = tabControl.SelectedTab;


            TransactionsPanel tPanel = page.Controls[0] as TransactionsPanel;

            ObjectListView olv = tPanel.ObjectListView;

            Transaction transaction = olv.SelectedObject as Transaction;

            if (transaction != null)
            {
                AddEditTransaction(transaction);


            }

            #endregion


        }

        /// <summary>
        /// Delete credit or debit.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void mnuDeleteTransaction_Click(object sender, EventArgs e)
        {



            // After confirmation the BLL removes the credit or debit and the current tab's list is
            // reloaded.
            TabPage page = tabControl.SelectedTab;


            TransactionsPanel tPanel = page.Controls[0] as TransactionsPanel;

            ObjectListView olv = tPanel.ObjectListView;

            Transaction transaction = olv.SelectedObject as Transaction;

            if (transaction != null)
            {

                #region Delete


                string strMessage = Res.areYouSureDeleteTransaction;
                string strTitle = Res.deleteTransaction;


                DialogResult dr = MessageBox.Show(strMessage, strTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    transactionBLL.DeleteCreditOrDebit(transaction);
                    RefreshTransactions();
                }

                #endregion


            }

        }



        /// <summary>
        /// Reorganize account view.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void OnTabsReordered(object sender, EventArgs e)
        {

            // Runs after a tab drag; the account ids are stored in the new order of the tabs from
            // left to right.
            List<Guid> arrOrder = new List<Guid>();

            Account account = null;

            foreach (TabPage page in tabControl.TabPages)
            {
                account = page.Tag as Account;
                arrOrder.Add(account.Id);
            }

            accountBLL.SaveAccountsOrder(arrOrder);
        }

        #endregion


        #region Password

        /// <summary>
        /// Set password for application.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void OnSetPassword(object sender, EventArgs e)
        {


            // The dialog's result is ignored, and the password items are refreshed whether or not
            // a password was set.
            FrmSetPassword frm = new FrmSetPassword(_appGlobals);
            frm.ShowDialog();
            frm.Dispose();

            RefreshPasswordMenuItems();


        }

        /// <summary>
        /// Change password for application.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void OnChangePassword(object sender, EventArgs e)
        {


            // Same pattern as setting a password: the menu is refreshed after the dialog closes,
            // whatever the outcome.
            FrmChangeOrRemovePassword frm = new FrmChangeOrRemovePassword(_appGlobals);
            frm.ShowDialog();
            frm.Dispose();
            RefreshPasswordMenuItems();
        }

        #endregion



        #region Transfers

        /// <summary>
        /// Add transfer.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnAddTransfer_Click(object sender, EventArgs e)
        {

            // A null transaction opens the dialog to add a new transfer from the selected tab's
            // account.
            TabPage page = tabControl.SelectedTab;
            Account account = page.Tag as Account;

            FrmAddEditTransfer frmAdd = new FrmAddEditTransfer(_appGlobals, account, null);
            if (frmAdd.ShowDialog() == DialogResult.OK)
            {
                // The outgoing side is what gets checked for visibility and tab switching
                // afterwards.
                Transaction transferOut = frmAdd.TransferOut;
                RefreshTransactionViewsAfterSave(transferOut);

            }

            frmAdd.Dispose();
        }

        /// <summary>
        /// Edit transfer.
        /// </summary>
        /// <param name="transaction">Transaction from panel.</param>
        private void btnEdittransfer_Click(Transaction transaction)
        {

            TabPage page = tabControl.SelectedTab;
            Account account = page.Tag as Account;


            Account currentAccount = null;
            // For a TransferIn row the dialog gets the related transaction's account; for any
            // other row it gets the row's own account.
            if (transaction.TransactionType == TransactionType.TransferIn)
            {
                currentAccount = transaction.RelatedTransferTransaction.Account;
            }
            else
            {
                currentAccount = transaction.Account;
            }

            FrmAddEditTransfer frmAdd = new FrmAddEditTransfer(_appGlobals, currentAccount, transaction);
            if (frmAdd.ShowDialog() == DialogResult.OK)
            {

                Transaction transferOut = frmAdd.TransferOut;
                RefreshTransactionViewsAfterSave(transferOut);
            }

            frmAdd.Dispose();
        }

        /// <summary>
        /// Edit transfer.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void mnuEditTransfer_Click(object sender, EventArgs e)
        {

            // Reached from the context menu; the row selected in the current tab's list is edited
            // only when there is one.
            TabPage page = tabControl.SelectedTab;


            TransactionsPanel tPanel = page.Controls[0] as TransactionsPanel;

            ObjectListView olv = tPanel.ObjectListView;

            Transaction transaction = olv.SelectedObject as Transaction;
            if (transaction != null)
            {
                btnEdittransfer_Click(transaction);


            }
        }

        /// <summary>
        /// Delete transfer.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void mnuDeleteTransfer_Click(object sender, EventArgs e)
        {



            // DeleteTransfer receives whichever side of the transfer was selected, and the list is
            // reloaded afterwards.
            TabPage page = tabControl.SelectedTab;


            TransactionsPanel tPanel = page.Controls[0] as TransactionsPanel;

            ObjectListView olv = tPanel.ObjectListView;

            Transaction transaction = olv.SelectedObject as Transaction;

            if (transaction != null)
            {

                #region Delete


                string strMessage = Res.areYouSureDeleteTransfer;
                string strTitle = Res.deleteTransaction;


                DialogResult dr = MessageBox.Show(strMessage, strTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    transactionBLL.DeleteTransfer(transaction);

                    RefreshTransactions();




                }

                #endregion


            }

        }

        #endregion

        #region Navigation

        /// <summary>
        /// Weekly view.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnViewWeekly_Click(object sender, EventArgs e)
        {
            // Each view item only passes its mode on; the check marks and labels are set in
            // ChangeNavigationSelection.
            ChangeNavigationSelection(NavigationPanel.NavigationMode.Weekly);
        }

        /// <summary>
        /// Monthly view.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnViewMonthly_Click(object sender, EventArgs e)
        {
            ChangeNavigationSelection(NavigationPanel.NavigationMode.Monthly);
        }

        /// <summary>
        /// Quarterly view.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnViewQuarterly_Click(object sender, EventArgs e)
        {
            ChangeNavigationSelection(NavigationPanel.NavigationMode.Quarterly);
        }

        /// <summary>
        /// Half Yearly view.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnViewHalfYearly_Click(object sender, EventArgs e)
        {
            ChangeNavigationSelection(NavigationPanel.NavigationMode.HalfYearly);
        }

        /// <summary>
        /// Change navigation mode.
        /// </summary>
        /// <param name="mode">Navigation mode.</param>
        private void ChangeNavigationSelection(NavigationPanel.NavigationMode mode)
        {



            #region Logging

            Logger.Log("FrmMain, ChangeNavigationSelection, called");

            #endregion


            #region Business Logic

            navigationMode = mode;

            // All four items are unchecked before the switch checks one. CheckOnClick would
            // otherwise leave an item unchecked when it is clicked a second time.
            btnViewWeekly.Checked = false;
            btnViewMonthly.Checked = false;
            btnViewQuarterly.Checked = false;
            btnViewHalfYearly.Checked = false;

            // The mode sets the checked item, the balance caption and the text of the Current
            // button.
            switch (navigationMode)
            {
                case NavigationPanel.NavigationMode.Weekly:
                    btnViewWeekly.Checked = true;
                    lblBalance.Text = string.Format(Res.displayBalance, Res.weekBalance);
                    btnCurrent.LinkText = Res.currentWeek;
                    break;
                case NavigationPanel.NavigationMode.Monthly:
                    btnViewMonthly.Checked = true;
                    lblBalance.Text = string.Format(Res.displayBalance, Res.monthBalance);
                    btnCurrent.LinkText = Res.currentMonth;
                    break;
                case NavigationPanel.NavigationMode.Quarterly:
                    btnViewQuarterly.Checked = true;
                    lblBalance.Text = string.Format(Res.displayBalance, Res.quarterBalance);
                    btnCurrent.LinkText = Res.currentQuarter;
                    break;
                case NavigationPanel.NavigationMode.HalfYearly:
                    btnViewHalfYearly.Checked = true;
                    lblBalance.Text = string.Format(Res.displayBalance, Res.halfYearBalance);
                    btnCurrent.LinkText = Res.currentHalfYear;
                    break;
            }

            // Centres the Current button horizontally in its panel using integer division; a panel
            // 166 wide with a button 75 wide gives x = 45.
            int x = (panWebLinks.Width - btnCurrent.Width) / 2;

            btnCurrent.Location = new Point(x, btnCurrent.Location.Y);

            // The navigation panel is updated for the new mode and the selected account, which is
            // why a tab must exist before this runs.
            TabPage page = tabControl.SelectedTab;
            Account account = page.Tag as Account;
            navigationPanel.RefreshNavigationView(navigationMode, account);


            #endregion

        }

        /// <summary>
        /// Navigation dates changed.  Toggle the current period button and refresh transactions.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        protected void OnNavigationPanelDateChanged(object sender, EventArgs e)
        {
            // The Current button is disabled when now lies within StartDate to EndDate, both ends
            // included, since the view then already shows the present period.
            DateTime current = DateTime.Now;


            if (current <= navigationPanel.EndDate && current >= navigationPanel.StartDate)
            {
                btnCurrent.Enabled = false;
            }
            else
            {
                btnCurrent.Enabled = true;
            }
            RefreshTransactions();
        }

        /// <summary>
        /// Calculator.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnCalculator_Click(object sender, EventArgs e)
        {
            // Starts calc.exe from the system directory without the shell. WaitForInputIdle blocks
            // the UI thread until the calculator is ready for input, and Dispose frees only this
            // Process object while the calculator keeps running.
            Process myprocess = new Process();

            myprocess.StartInfo.FileName = Environment.SystemDirectory + @"\calc.exe";
            myprocess.StartInfo.UseShellExecute = false;
            myprocess.Start();
            myprocess.WaitForInputIdle();
            myprocess.Dispose();


        }

        /// <summary>
        /// Set time in navigation to today.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnCurrent_Click(object sender, EventArgs e)
        {
            // Moves the navigation panel to today's period.
            navigationPanel.SetToToday(true);
        }

        #endregion

        #region Undo and Redo

        /// <summary>
        /// Refresh undo redo menus.
        /// </summary>
        public void refreshUndoRedo()
        {
            #region Logging

            Logger.Log("FrmMain, RefreshUndoRedoMenus, called");

            #endregion


            #region Business Logic

            // A null string from the BLL means nothing is left to undo or redo, and the item is
            // then disabled.
            String undoString = mainBLL.GetNextUndoAction();
            String redoString = mainBLL.GetNextRedoAction();

            bool undoEnabled = false;
            string undoText = string.Empty;
            if(undoString!=null)
            {
                undoEnabled = true;
                undoText = Res.undoFormat(undoString);
            }
            else 
            {
                undoEnabled = false;
                // The format is filled with an empty action name and Trim removes the whitespace
                // that leaves behind, so a disabled item reads as the bare command.
                undoText = Res.undoFormat(string.Empty).Trim();
            }

            MethodInvoker invoker = delegate
            {
                mnuUndo.Enabled = undoEnabled;
                mnuUndo.Text = undoText;
            };

            // Each menu is assigned through Invoke when called off the UI thread and directly
            // otherwise; the same check is repeated for Redo.
            if (this.InvokeRequired)
            {
                this.Invoke(invoker);
            }
            else
            {
                mnuUndo.Enabled = undoEnabled;
                mnuUndo.Text = undoText;
            }

            bool redoEnabled = false;
            string redoText = string.Empty;
            if(redoString!=null)
            {
                redoEnabled=true;
                redoText = Res.redoFormat(redoString);
            }
            else 
            {
                redoEnabled=false;
                redoText = Res.redoFormat(string.Empty).Trim();
            }

            invoker = delegate
            {
                mnuRedo.Enabled=redoEnabled;
                mnuRedo.Text=redoText;
            };

            if (this.InvokeRequired)
            {
                this.Invoke(invoker);
                return;
            }

            mnuRedo.Enabled = redoEnabled;
            mnuRedo.Text = redoText;

            #endregion

        }

        /// <summary>
        /// Undo last transaction.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void mnuUndo_Click(object sender, EventArgs e)
        {


            #region Logging

            Logger.Log("FrmMain, mnuUndo_Click, called");

            #endregion


            #region Business Logic

            // The selected account is remembered before the undo so that its tab is selected again
            // after the rebuild; RefreshTransactions then runs in every case.
            if (_appGlobals.History.CanUndo)
            {
                TabPage page = tabControl.SelectedTab;
                Account account = page.Tag as Account;
                Guid? idAccount = account.Id;

                _appGlobals.History.Undo();
                DisplayTransactions(idAccount);
                RefreshTransactions();
                _appGlobals.DataFile.IsDirtyChanged += new EventHandler(OnIsDirtyChanged);
                // The handler is called directly so the status label shows the data's dirty state
                // right after the undo.
                OnIsDirtyChanged(this, new System.EventArgs());

                // Resets the period to Monthly and refreshes the undo, redo and password menus,
                // since the undone step may have changed the password.
                SetTasksAfterNewFileOpened();
            }

            #endregion


        }


        /// <summary>
        /// Redo action.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void mnuRedo_Click(object sender, EventArgs e)
        {

            #region Logging

            Logger.Log("FrmMain, mnuRedo_Click, triggered");

            #endregion


            #region Business Logic

            // Mirrors undo: the selected account is kept, the tabs and list are rebuilt, the
            // status label is updated and the menus are reset.
            if (_appGlobals.History.CanRedo)
            {
                TabPage page = tabControl.SelectedTab;
                Account account = page.Tag as Account;
                Guid? idAccount = account.Id;

                _appGlobals.History.Redo();
                DisplayTransactions(idAccount);
                RefreshTransactions();
                _appGlobals.DataFile.IsDirtyChanged += new EventHandler(OnIsDirtyChanged);
                OnIsDirtyChanged(this, new System.EventArgs());
                SetTasksAfterNewFileOpened();
            }

            #endregion

        }


        /// <summary>
        /// Undo and redo texts have changed.
        /// </summary>
        /// <param name="m">For user control event.</param>
        /// <param name="e">Args.</param>
        protected void OnUndoRedoTextsChanged(object m, EventArgs e)
        {

            #region Logging

            Logger.Log("FrmMain, OnUndoRedoTextsChanged, triggered");

            #endregion


            #region Business Logic

            // Called for every history change, so the Undo and Redo texts always name the next
            // step.
            refreshUndoRedo();

            #endregion


        }

        #endregion



        #region Refresh For New File


        /// <summary>
        /// Needs to be a separate function because after importing a file and doing
        /// some changes to it, the UI needed to be reset.
        /// </summary>
        private void SetTasksAfterNewFileOpened()
        {

            #region Logging

            Logger.Log("FrmMain, SetTasksAfterNewFileOpened, called");

            #endregion


            #region Business Logic

            // Order matters: the menus are refreshed first, the mode is then forced to Monthly and
            // applied to the selected tab, and the password items come last.
            refreshUndoRedo();
            navigationMode = NavigationPanel.NavigationMode.Monthly;
            ChangeNavigationSelection(navigationMode);
            RefreshPasswordMenuItems();

            #endregion

        }


        /// <summary>
        /// Refresh menu items for password options.
        /// </summary>
        private void RefreshPasswordMenuItems()
        {
            Logger.Log("FrmMain, RefreshPasswordMenuItems, called");

            // An empty password enables only Set; any other password enables only Change or
            // Remove, so the two items are never enabled together.
            if (_appGlobals.DataFile.Password.Length == 0)
            {

                mnuPasswordSet.Enabled = true;
                mnuPasswordChange.Enabled = false;

            }
            else
            {

                mnuPasswordSet.Enabled = false;
                mnuPasswordChange.Enabled = true;
            }
        }


        #endregion


        #region Report

        /// <summary>
        /// Show transactions report.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnShowTransactionsReport_Click(object sender, EventArgs e)
        {
            // Opened without blocking, so the report keeps the period it started with while the
            // main window goes on being used.
            FrmTransactionsReport frm = new FrmTransactionsReport(_appGlobals, navigationPanel.StartDate,
                navigationPanel.EndDate);
            frm.Show();
        }

        #endregion


        #region Closing

        /// <summary>
        /// Save user settings.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void OnFormClosed(object sender, FormClosedEventArgs e)
        {
                // Any exception while saving user settings is swallowed so that closing the window
                // always completes.
                try
                {
                    mainBLL.SaveUserSettings();

                }
                catch
                {
                }
        }



        #endregion

        #region Copy

        /// <summary>
        /// Copy selected transactions to clipboard.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnCopytransactionLine_Click(object sender, EventArgs e)
        {
            TabPage page = tabControl.SelectedTab;


            TransactionsPanel tPanel = page.Controls[0] as TransactionsPanel;

            ObjectListView olv = tPanel.ObjectListView;

            // Only the row at SelectedIndex is copied; with no selection, -1, nothing happens.
            int index = olv.SelectedIndex;
            if (index != -1)
            {
                OLVListItem item = olv.GetItem(index);
                StringBuilder sb = new StringBuilder();


                // Every cell is followed by a tab and Trim removes the last one, so cells "A" and
                // "B" become "A\tB". Trim also strips any whitespace at the start of the first
                // cell and the end of the last cell.
                foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                {

                    sb.AppendFormat("{0}\t", subItem.Text);

                }

                string strText = sb.ToString().Trim();

                // Clipboard.SetText throws on an empty string, so an all-empty row is not copied.
                if (strText.Length > 0)
                {
                    Clipboard.SetText(strText, TextDataFormat.UnicodeText);
                }

            }


        }

        /// <summary>
        /// Copy all transactions in the list to clipboard.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnCopydataAll_Click(object sender, EventArgs e)
        {
            TabPage page = tabControl.SelectedTab;


            TransactionsPanel tPanel = page.Controls[0] as TransactionsPanel;

            ObjectListView olv = tPanel.ObjectListView;

            StringBuilder sbLine = new StringBuilder();
            StringBuilder sbAll = new StringBuilder();

            // Rows are copied in the list's current order, with their cells joined by tabs and
            // each row ended by a newline.
            foreach (OLVListItem item in olv.Items)
            {

                foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                {

                    sbLine.AppendFormat("{0}\t", subItem.Text);

                }

                sbAll.AppendFormat("{0}{1}", sbLine.ToString().Trim(), Environment.NewLine);
                // Setting Length to 0 empties the line buffer so that it can be reused for the
                // next row.
                sbLine.Length = 0;


            }

            // Trim removes the final newline; an empty list copies nothing.
            string strText = sbAll.ToString().Trim();

            if (strText.Length > 0)
            {
                Clipboard.SetText(strText, TextDataFormat.UnicodeText);
            }


        }

        #endregion

        #region OLV

        /// <summary>
        /// on dropdown opening. toggle ui.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void OnEdtDropDownOpening(object sender, EventArgs e)
        {

            TabPage page = tabControl.SelectedTab;


            TransactionsPanel tPanel = page.Controls[0] as TransactionsPanel;

            ObjectListView olv = tPanel.ObjectListView;

            // Copy Transaction in the Edit menu is enabled only while a row is selected in the
            // current tab's list.
            if (olv.SelectedIndex != -1)
            {
                mnuCopyData.Enabled = true;
            }
            else
            {
                mnuCopyData.Enabled = false;

            }

        }

        #endregion


        #region Comparisons

        /// <summary>
        /// Show pie chart report.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnPieCharts_Click(object sender, EventArgs e)
        {
            // Like the transactions report, the pie chart window opens without blocking and
            // receives the current period's dates.
            FrmPieReport frm = new FrmPieReport(_appGlobals, navigationPanel.StartDate,
                navigationPanel.EndDate);
            frm.Show();
        }


        #endregion


        #region Help

        /// <summary>
        /// Manual.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnManual_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start with this resource string lets the shell open it with its default
                // handler; any failure is shown as an error instead of being thrown.
                System.Diagnostics.Process.Start(Res.manual_URL);
            }
            catch (Exception ex)
            {
                DisplayError("The help documentation failed to open. Error Message: " + ex.Message + "." +
                    " You can try to download it instead by visiting my site at  http://www.vendor.example " +
                    "and going to the releases and updates section.");
            }


        }

        /// <summary>
        /// License.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnLicense_Click(object sender, EventArgs e)
        {

            // nameof passes the text "LICENSE_EVALUATION" to the dialog, not any value of that
            // member.
            FrmAboutAndLicense frm = new FrmAboutAndLicense(_appGlobals, nameof(BRIRETO.Presentation.Utils.LicenseUtils.LICENSE_EVALUATION));
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Welcome.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnWelcome_Click(object sender, EventArgs e)
        {

            // OnShown calls this on the first run, and the Help menu calls it at any time after.
            FrmWelcomeMessage frm = new FrmWelcomeMessage(_appGlobals);
            frm.ShowDialog();
            frm.Dispose();
        }

	#endregion



        /// <summary>
        /// Settings.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnSettings_Click(object sender, EventArgs e)
        {
            // The settings dialog's result is ignored; it is shown and then disposed.
            FrmSettings frm = new FrmSettings(_appGlobals);
            frm.ShowDialog();
            frm.Dispose();
        }




        /// <summary>
        /// Import.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnImport_Click(object sender, EventArgs e)
        {

            // The import targets the selected tab's account, and the list is reloaded only when
            // the dialog returns OK.
            FrmImport frm = new FrmImport(_appGlobals, tabControl.SelectedTab.Tag as Account);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                RefreshTransactions();
            }
            frm.Dispose();

        }

        /// <summary>
        /// Check for updates.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        protected void btnCheckForUpdates_Click(object sender, EventArgs e)
        {
            // The wait cursor is set before the worker starts and reset in the completed handler.
            // The empty array argument is never read.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork_CheckForUpdates);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted_CheckForUpdates);

            this.Cursor = Cursors.WaitCursor;
            bw.RunWorkerAsync(new object[] { });

        }

        private void bw_DoWork_CheckForUpdates(object sender, DoWorkEventArgs e)
        {

            // the version file's address: the version_URL setting of the program's .config, else the built-in one
            string uri = ConfigurationManager.AppSettings["version_URL"] ?? Res.version_URL;

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
            // Timeout is in milliseconds, so the request gives up after 7 seconds and the worker's
            // exception then reaches the completed handler through e.Error.
            req.Timeout = 7000;
            req.UserAgent = Res.httpUserAgent;
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();

            // Code page 1252 is the Windows Latin-1 encoding used to read the response body.
            Encoding enc = Encoding.GetEncoding(1252);
            StreamReader loResponseStream = new StreamReader(resp.GetResponseStream(), enc);

            string Response = loResponseStream.ReadToEnd();

            resp.Close();
            loResponseStream.Close();

            // The whole body is passed back as the result to be parsed on the UI thread.
            e.Result = Response;

        }

        private void bw_RunWorkerCompleted_CheckForUpdates(object sender, RunWorkerCompletedEventArgs e)
        {


            // The cursor is reset first so that it returns to normal on success, on failure and on
            // an early return alike.
            this.Cursor = Cursors.Default;

            if (e.Error == null)
            {

                string strVer = Convert.ToString(e.Result);

                // Removes the "NEW_RELEASE=" prefix. int.TryParse accepts whitespace at either end
                // by default, so "NEW_RELEASE=123" followed by a line break parses as 123.
                string strBuild = strVer.Replace("NEW_RELEASE=", string.Empty);

                int intLatestBuild = 0;

                
                if (!int.TryParse(strBuild, out intLatestBuild))
                {
                    DisplayError("Invalid version number.");
                    return;
                }

                //we are on an older build
                //This method assumes you have some format of decimal version numbers
                if (int.Parse(Res.appVersionBuild) < intLatestBuild)
                {
                    // The update dialog appears only when the local build number is lower than the
                    // published one; an equal or higher build shows the up-to-date message
                    // instead.
                    FrmCheckUpdates frm = new FrmCheckUpdates(_appGlobals, strBuild);
                    frm.ShowDialog();
                    frm.Dispose();
                }
                else
                {
                    MessageBox.Show("You have the most recent version!",
                        Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else
            {
                // A network failure, a timeout or an error status from the request all arrive here
                // through e.Error.
                DisplayError("An error has occurred while trying to check for new versions: " + e.Error.Message
                    + " Please check your connection status and retry.");
            }


        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.tabControl = new BRIRETO.Presentation.Controls.CustomTabControl();
            this.cmsTransaction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAddAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAddTransaction = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditTransaction = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteTransaction = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAddTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileRecent = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyAllData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.btnViewWeekly = new System.Windows.Forms.ToolStripMenuItem();
            this.btnViewMonthly = new System.Windows.Forms.ToolStripMenuItem();
            this.btnViewQuarterly = new System.Windows.Forms.ToolStripMenuItem();
            this.btnViewHalfYearly = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAccounts = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEditAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDeleteAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCategories = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuManageCategories = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPassword = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPasswordSet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPasswordChange = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWelcome = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuManual = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpSep = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.navigationPanel = new BRIRETO.Presentation.Controls.NavigationPanel();
            this.lblBalance = new System.Windows.Forms.Label();
            this.lblEndOfPeriod = new System.Windows.Forms.Label();
            this.lblBeforeThisPeriod = new System.Windows.Forms.Label();
            this.lblEndOfPeriodCaption = new System.Windows.Forms.Label();
            this.panWebLinks = new System.Windows.Forms.Panel();
            this.btnPieCharts = new BRIRETO.Presentation.Controls.GFButton();
            this.btnShowTransactionsReport = new BRIRETO.Presentation.Controls.GFButton();
            this.btnCurrent = new BRIRETO.Presentation.Controls.GFButton();
            this.btnCalculator = new BRIRETO.Presentation.Controls.GFButton();
            this.btnAddTransfer = new BRIRETO.Presentation.Controls.GFButton();
            this.btnAddTransaction = new BRIRETO.Presentation.Controls.GFButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.lblCurrentBalanceCaption = new System.Windows.Forms.Label();
            this.lblCurrentBalance = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.cmsTransaction.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.panWebLinks.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.AllowDrop = true;
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.ContextMenuStrip = this.cmsTransaction;
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Location = new System.Drawing.Point(183, 57);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(586, 417);
            this.tabControl.TabIndex = 4;
            this.tabControl.OnTabsReordered += new System.EventHandler(this.OnTabsReordered);
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabSelectedIndexChanged);
            // 
            // cmsTransaction
            // 
            this.cmsTransaction.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddAccount,
            this.mnuEditAccount,
            this.mnuDeleteAccount,
            this.mnuSep1,
            this.mnuAddTransaction,
            this.mnuEditTransaction,
            this.mnuDeleteTransaction,
            this.mnuSep2,
            this.mnuAddTransfer,
            this.mnuEditTransfer,
            this.mnuDeleteTransfer,
            this.mnuSep3,
            this.mnuCopy});
            this.cmsTransaction.Name = "cmsTransaction";
            this.cmsTransaction.Size = new System.Drawing.Size(216, 242);
            this.cmsTransaction.Opening += new System.ComponentModel.CancelEventHandler(this.OnMnuOpening);
            // 
            // mnuAddAccount
            // 
            this.mnuAddAccount.Image = ((System.Drawing.Image)(resources.GetObject("mnuAddAccount.Image")));
            this.mnuAddAccount.Name = "mnuAddAccount";
            this.mnuAddAccount.Size = new System.Drawing.Size(215, 22);
            this.mnuAddAccount.Text = "Add Account...";
            this.mnuAddAccount.Click += new System.EventHandler(this.btnAddAccount_Click);
            // 
            // mnuEditAccount
            // 
            this.mnuEditAccount.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditAccount.Image")));
            this.mnuEditAccount.Name = "mnuEditAccount";
            this.mnuEditAccount.Size = new System.Drawing.Size(215, 22);
            this.mnuEditAccount.Text = "Edit Account...";
            this.mnuEditAccount.Click += new System.EventHandler(this.btnEditAccount_Click);
            // 
            // mnuDeleteAccount
            // 
            this.mnuDeleteAccount.Image = BRIRETO.Presentation.Properties.Resources.deleteAccount;
            this.mnuDeleteAccount.Name = "mnuDeleteAccount";
            this.mnuDeleteAccount.Size = new System.Drawing.Size(215, 22);
            this.mnuDeleteAccount.Text = "Delete Account";
            this.mnuDeleteAccount.Click += new System.EventHandler(this.btnDeleteAccount_Click);
            // 
            // mnuSep1
            // 
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new System.Drawing.Size(212, 6);
            // 
            // mnuAddTransaction
            // 
            this.mnuAddTransaction.Image = ((System.Drawing.Image)(resources.GetObject("mnuAddTransaction.Image")));
            this.mnuAddTransaction.Name = "mnuAddTransaction";
            this.mnuAddTransaction.Size = new System.Drawing.Size(215, 22);
            this.mnuAddTransaction.Text = "Add Transaction...";
            this.mnuAddTransaction.Click += new System.EventHandler(this.btnAddTransaction_Click);
            // 
            // mnuEditTransaction
            // 
            this.mnuEditTransaction.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditTransaction.Image")));
            this.mnuEditTransaction.Name = "mnuEditTransaction";
            this.mnuEditTransaction.Size = new System.Drawing.Size(215, 22);
            this.mnuEditTransaction.Text = "Edit Transaction...";
            this.mnuEditTransaction.Click += new System.EventHandler(this.btnEdittransaction_Click);
            // 
            // mnuDeleteTransaction
            // 
            this.mnuDeleteTransaction.Image = ((System.Drawing.Image)(resources.GetObject("mnuDeleteTransaction.Image")));
            this.mnuDeleteTransaction.Name = "mnuDeleteTransaction";
            this.mnuDeleteTransaction.Size = new System.Drawing.Size(215, 22);
            this.mnuDeleteTransaction.Text = "Delete Transaction";
            this.mnuDeleteTransaction.Click += new System.EventHandler(this.mnuDeleteTransaction_Click);
            // 
            // mnuSep2
            // 
            this.mnuSep2.Name = "mnuSep2";
            this.mnuSep2.Size = new System.Drawing.Size(212, 6);
            // 
            // mnuAddTransfer
            // 
            this.mnuAddTransfer.Image = ((System.Drawing.Image)(resources.GetObject("mnuAddTransfer.Image")));
            this.mnuAddTransfer.Name = "mnuAddTransfer";
            this.mnuAddTransfer.Size = new System.Drawing.Size(215, 22);
            this.mnuAddTransfer.Text = "Add Transfer...";
            this.mnuAddTransfer.Click += new System.EventHandler(this.btnAddTransfer_Click);
            // 
            // mnuEditTransfer
            // 
            this.mnuEditTransfer.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditTransfer.Image")));
            this.mnuEditTransfer.Name = "mnuEditTransfer";
            this.mnuEditTransfer.Size = new System.Drawing.Size(215, 22);
            this.mnuEditTransfer.Text = "Edit Transfer...";
            this.mnuEditTransfer.Click += new System.EventHandler(this.mnuEditTransfer_Click);
            // 
            // mnuDeleteTransfer
            // 
            this.mnuDeleteTransfer.Image = ((System.Drawing.Image)(resources.GetObject("mnuDeleteTransfer.Image")));
            this.mnuDeleteTransfer.Name = "mnuDeleteTransfer";
            this.mnuDeleteTransfer.Size = new System.Drawing.Size(215, 22);
            this.mnuDeleteTransfer.Text = "Delete Transfer";
            this.mnuDeleteTransfer.Click += new System.EventHandler(this.mnuDeleteTransfer_Click);
            // 
            // mnuSep3
            // 
            this.mnuSep3.Name = "mnuSep3";
            this.mnuSep3.Size = new System.Drawing.Size(212, 6);
            // 
            // mnuCopy
            // 
            this.mnuCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopyLine,
            this.mnuCopyAll});
            this.mnuCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnuCopy.Image")));
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Size = new System.Drawing.Size(215, 22);
            this.mnuCopy.Text = "Copy";
            // 
            // mnuCopyLine
            // 
            this.mnuCopyLine.Name = "mnuCopyLine";
            this.mnuCopyLine.Size = new System.Drawing.Size(168, 22);
            this.mnuCopyLine.Text = "Copy Transaction";
            this.mnuCopyLine.Click += new System.EventHandler(this.btnCopytransactionLine_Click);
            // 
            // mnuCopyAll
            // 
            this.mnuCopyAll.Name = "mnuCopyAll";
            this.mnuCopyAll.Size = new System.Drawing.Size(168, 22);
            this.mnuCopyAll.Text = "Copy All";
            this.mnuCopyAll.Click += new System.EventHandler(this.btnCopydataAll_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(578, 391);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(578, 391);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuView,
            this.mnuAccounts,
            this.mnuCategories,
            this.mnuOptions,
            this.mnuHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(782, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNew,
            this.mnuFileOpen,
            this.mnuFileSave,
            this.mnuFileSaveAs,
            this.mnuFileRecent,
            this.mnuFileSep1,
            this.mnuFileImport,
            this.mnuFileSep2,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(61, 20);
            this.mnuFile.Text = "&File";
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileNew.Image")));
            this.mnuFileNew.Name = "mnuFileNew";
            this.mnuFileNew.Size = new System.Drawing.Size(205, 22);
            this.mnuFileNew.Text = "&New";
            this.mnuFileNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileOpen.Image")));
            this.mnuFileOpen.Name = "mnuFileOpen";
            this.mnuFileOpen.Size = new System.Drawing.Size(205, 22);
            this.mnuFileOpen.Text = "&Open...";
            this.mnuFileOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileSave.Image")));
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.Size = new System.Drawing.Size(205, 22);
            this.mnuFileSave.Text = "&Save";
            this.mnuFileSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileSaveAs.Image")));
            this.mnuFileSaveAs.Name = "mnuFileSaveAs";
            this.mnuFileSaveAs.ShortcutKeyDisplayString = "";
            this.mnuFileSaveAs.Size = new System.Drawing.Size(205, 22);
            this.mnuFileSaveAs.Text = "Save &As...";
            this.mnuFileSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // mnuFileRecent
            // 
            this.mnuFileRecent.Name = "mnuFileRecent";
            this.mnuFileRecent.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuFileSep1
            // 
            this.mnuFileSep1.Name = "mnuFileSep1";
            this.mnuFileSep1.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuFileImport
            // 
            this.mnuFileImport.Name = "mnuFileImport";
            this.mnuFileImport.Size = new System.Drawing.Size(205, 22);
            this.mnuFileImport.Text = "&Import...";
            this.mnuFileImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // mnuFileSep2
            // 
            this.mnuFileSep2.Name = "mnuFileSep2";
            this.mnuFileSep2.Size = new System.Drawing.Size(202, 6);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Size = new System.Drawing.Size(205, 22);
            this.mnuFileExit.Text = "E&xit";
            this.mnuFileExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditCopy,
            this.mnuUndo,
            this.mnuRedo});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(49, 20);
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopyData,
            this.mnuCopyAllData});
            this.mnuEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditCopy.Image")));
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.Size = new System.Drawing.Size(159, 22);
            this.mnuEditCopy.Text = "&Copy";
            this.mnuEditCopy.DropDownOpening += new System.EventHandler(this.OnEdtDropDownOpening);
            this.mnuEditCopy.Click += new System.EventHandler(this.btnCopytransactionLine_Click);
            // 
            // mnuCopyData
            // 
            this.mnuCopyData.Name = "mnuCopyData";
            this.mnuCopyData.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuCopyData.Size = new System.Drawing.Size(210, 22);
            this.mnuCopyData.Text = "Copy Transaction";
            this.mnuCopyData.Click += new System.EventHandler(this.btnCopytransactionLine_Click);
            // 
            // mnuCopyAllData
            // 
            this.mnuCopyAllData.Name = "mnuCopyAllData";
            this.mnuCopyAllData.Size = new System.Drawing.Size(210, 22);
            this.mnuCopyAllData.Text = "Copy All";
            this.mnuCopyAllData.Click += new System.EventHandler(this.btnCopydataAll_Click);
            // 
            // mnuUndo
            // 
            this.mnuUndo.Name = "mnuUndo";
            this.mnuUndo.ShortcutKeyDisplayString = "";
            this.mnuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.mnuUndo.Size = new System.Drawing.Size(159, 22);
            this.mnuUndo.Text = "&Undo";
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // mnuRedo
            // 
            this.mnuRedo.Name = "mnuRedo";
            this.mnuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.mnuRedo.Size = new System.Drawing.Size(159, 22);
            this.mnuRedo.Text = "&Redo";
            this.mnuRedo.Click += new System.EventHandler(this.mnuRedo_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnViewWeekly,
            this.btnViewMonthly,
            this.btnViewQuarterly,
            this.btnViewHalfYearly});
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(68, 20);
            this.mnuView.Text = "&View";
            // 
            // btnViewWeekly
            // 
            this.btnViewWeekly.CheckOnClick = true;
            this.btnViewWeekly.Name = "btnViewWeekly";
            this.btnViewWeekly.Size = new System.Drawing.Size(124, 22);
            this.btnViewWeekly.Text = "Weekly";
            this.btnViewWeekly.Click += new System.EventHandler(this.btnViewWeekly_Click);
            // 
            // btnViewMonthly
            // 
            this.btnViewMonthly.CheckOnClick = true;
            this.btnViewMonthly.Name = "btnViewMonthly";
            this.btnViewMonthly.Size = new System.Drawing.Size(124, 22);
            this.btnViewMonthly.Text = "Monthly";
            this.btnViewMonthly.Click += new System.EventHandler(this.btnViewMonthly_Click);
            // 
            // btnViewQuarterly
            // 
            this.btnViewQuarterly.CheckOnClick = true;
            this.btnViewQuarterly.Name = "btnViewQuarterly";
            this.btnViewQuarterly.Size = new System.Drawing.Size(124, 22);
            this.btnViewQuarterly.Text = "Quarterly";
            this.btnViewQuarterly.Click += new System.EventHandler(this.btnViewQuarterly_Click);
            // 
            // btnViewHalfYearly
            // 
            this.btnViewHalfYearly.CheckOnClick = true;
            this.btnViewHalfYearly.Name = "btnViewHalfYearly";
            this.btnViewHalfYearly.Size = new System.Drawing.Size(124, 22);
            this.btnViewHalfYearly.Text = "Half Yearly";
            this.btnViewHalfYearly.Click += new System.EventHandler(this.btnViewHalfYearly_Click);
            // 
            // mnuAccounts
            // 
            this.mnuAccounts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddAccount,
            this.btnEditAccount,
            this.btnDeleteAccount});
            this.mnuAccounts.Name = "mnuAccounts";
            this.mnuAccounts.Size = new System.Drawing.Size(56, 20);
            this.mnuAccounts.Text = "&Accounts";
            this.mnuAccounts.DropDownOpening += new System.EventHandler(this.OnAccountsDropDownOpening);
            // 
            // btnAddAccount
            // 
            this.btnAddAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnAddAccount.Image")));
            this.btnAddAccount.Name = "btnAddAccount";
            this.btnAddAccount.Size = new System.Drawing.Size(215, 22);
            this.btnAddAccount.Text = "Add Account...";
            this.btnAddAccount.Click += new System.EventHandler(this.btnAddAccount_Click);
            // 
            // btnEditAccount
            // 
            this.btnEditAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnEditAccount.Image")));
            this.btnEditAccount.Name = "btnEditAccount";
            this.btnEditAccount.Size = new System.Drawing.Size(215, 22);
            this.btnEditAccount.Text = "Edit Account...";
            this.btnEditAccount.Click += new System.EventHandler(this.btnEditAccount_Click);
            // 
            // btnDeleteAccount
            // 
            this.btnDeleteAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteAccount.Image")));
            this.btnDeleteAccount.Name = "btnDeleteAccount";
            this.btnDeleteAccount.Size = new System.Drawing.Size(215, 22);
            this.btnDeleteAccount.Text = "Delete Account";
            this.btnDeleteAccount.Click += new System.EventHandler(this.btnDeleteAccount_Click);
            // 
            // mnuCategories
            // 
            this.mnuCategories.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuManageCategories});
            this.mnuCategories.Name = "mnuCategories";
            this.mnuCategories.Size = new System.Drawing.Size(75, 20);
            this.mnuCategories.Text = "&Categories";
            // 
            // mnuManageCategories
            // 
            this.mnuManageCategories.Image = ((System.Drawing.Image)(resources.GetObject("mnuManageCategories.Image")));
            this.mnuManageCategories.Name = "mnuManageCategories";
            this.mnuManageCategories.Size = new System.Drawing.Size(250, 22);
            this.mnuManageCategories.Text = "Manage Categories...";
            this.mnuManageCategories.Click += new System.EventHandler(this.btnManageCategories_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPassword,
            this.mnuSettings});
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new System.Drawing.Size(84, 20);
            this.mnuOptions.Text = "&Options";
            // 
            // mnuPassword
            // 
            this.mnuPassword.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPasswordSet,
            this.mnuPasswordChange});
            this.mnuPassword.Image = ((System.Drawing.Image)(resources.GetObject("mnuPassword.Image")));
            this.mnuPassword.Name = "mnuPassword";
            this.mnuPassword.Size = new System.Drawing.Size(160, 22);
            this.mnuPassword.Text = "Password";
            // 
            // mnuPasswordSet
            // 
            this.mnuPasswordSet.Name = "mnuPasswordSet";
            this.mnuPasswordSet.Size = new System.Drawing.Size(216, 22);
            this.mnuPasswordSet.Text = "Set Password...";
            this.mnuPasswordSet.Click += new System.EventHandler(this.OnSetPassword);
            // 
            // mnuPasswordChange
            // 
            this.mnuPasswordChange.Name = "mnuPasswordChange";
            this.mnuPasswordChange.Size = new System.Drawing.Size(216, 22);
            this.mnuPasswordChange.Text = "Change or Remove Password...";
            this.mnuPasswordChange.Click += new System.EventHandler(this.OnChangePassword);
            // 
            // mnuSettings
            // 
            this.mnuSettings.Image = BRIRETO.Presentation.Properties.Resources.settings;
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new System.Drawing.Size(160, 22);
            this.mnuSettings.Text = "Settings...";
            this.mnuSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWelcome,
            this.mnuManual,
            this.mnuCheckForUpdates,
            this.mnuHelpSep,
            this.mnuLicense});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(50, 20);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuWelcome
            // 
            this.mnuWelcome.Name = "mnuWelcome";
            this.mnuWelcome.Size = new System.Drawing.Size(210, 22);
            this.mnuWelcome.Text = "Welcome";
            this.mnuWelcome.Click += new System.EventHandler(this.btnWelcome_Click);
            // 
            // mnuManual
            // 
            this.mnuManual.Image = BRIRETO.Presentation.Properties.Resources.help;
            this.mnuManual.Name = "mnuManual";
            this.mnuManual.Size = new System.Drawing.Size(210, 22);
            this.mnuManual.Text = "Manual";
            this.mnuManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // mnuCheckForUpdates
            // 
            this.mnuCheckForUpdates.Name = "mnuCheckForUpdates";
            this.mnuCheckForUpdates.Size = new System.Drawing.Size(210, 22);
            this.mnuCheckForUpdates.Text = "Check for Updates...";
            this.mnuCheckForUpdates.Click += new System.EventHandler(this.btnCheckForUpdates_Click);
            // 
            // mnuHelpSep
            // 
            this.mnuHelpSep.Name = "mnuHelpSep";
            this.mnuHelpSep.Size = new System.Drawing.Size(207, 6);
            // 
            // mnuLicense
            // 
            this.mnuLicense.Name = "mnuLicense";
            this.mnuLicense.Size = new System.Drawing.Size(210, 22);
            this.mnuLicense.Text = "About and License";
            this.mnuLicense.Click += new System.EventHandler(this.btnLicense_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 534);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(782, 22);
            this.statusStrip.TabIndex = 9;
            this.statusStrip.Text = "statusStrip";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(112, 17);
            this.lblStatus.Text = "";
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(782, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip";
            // 
            // tsbNew
            // 
            this.tsbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNew.Image = ((System.Drawing.Image)(resources.GetObject("tsbNew.Image")));
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(23, 22);
            this.tsbNew.Text = "New";
            this.tsbNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbOpen.Text = "Open";
            this.tsbOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbSave.Image")));
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.Text = "Save";
            this.tsbSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // navigationPanel
            // 
            this.navigationPanel.Location = new System.Drawing.Point(2, 55);
            this.navigationPanel.Name = "navigationPanel";
            this.navigationPanel.Size = new System.Drawing.Size(180, 114);
            this.navigationPanel.TabIndex = 2;
            // 
            // lblBalance
            // 
            this.lblBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBalance.Location = new System.Drawing.Point(531, 495);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Size = new System.Drawing.Size(114, 13);
            this.lblBalance.TabIndex = 0;
            this.lblBalance.Text = "Balance:";
            this.lblBalance.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblEndOfPeriod
            // 
            this.lblEndOfPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEndOfPeriod.Location = new System.Drawing.Point(641, 513);
            this.lblEndOfPeriod.Name = "lblEndOfPeriod";
            this.lblEndOfPeriod.Size = new System.Drawing.Size(124, 13);
            this.lblEndOfPeriod.TabIndex = 0;
            this.lblEndOfPeriod.Text = "0";
            this.lblEndOfPeriod.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblBeforeThisPeriod
            // 
            this.lblBeforeThisPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBeforeThisPeriod.Location = new System.Drawing.Point(641, 495);
            this.lblBeforeThisPeriod.Name = "lblBeforeThisPeriod";
            this.lblBeforeThisPeriod.Size = new System.Drawing.Size(124, 13);
            this.lblBeforeThisPeriod.TabIndex = 0;
            this.lblBeforeThisPeriod.Text = "0";
            this.lblBeforeThisPeriod.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblEndOfPeriodCaption
            // 
            this.lblEndOfPeriodCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEndOfPeriodCaption.Location = new System.Drawing.Point(586, 513);
            this.lblEndOfPeriodCaption.Name = "lblEndOfPeriodCaption";
            this.lblEndOfPeriodCaption.Size = new System.Drawing.Size(59, 13);
            this.lblEndOfPeriodCaption.TabIndex = 0;
            this.lblEndOfPeriodCaption.Text = "End:";
            this.lblEndOfPeriodCaption.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panWebLinks
            // 
            this.panWebLinks.Controls.Add(this.btnPieCharts);
            this.panWebLinks.Controls.Add(this.btnShowTransactionsReport);
            this.panWebLinks.Controls.Add(this.btnCurrent);
            this.panWebLinks.Controls.Add(this.btnCalculator);
            this.panWebLinks.Controls.Add(this.btnAddTransfer);
            this.panWebLinks.Controls.Add(this.btnAddTransaction);
            this.panWebLinks.Location = new System.Drawing.Point(9, 169);
            this.panWebLinks.Name = "panWebLinks";
            this.panWebLinks.Size = new System.Drawing.Size(166, 356);
            this.panWebLinks.TabIndex = 3;
            // 
            // btnPieCharts
            // 
            this.btnPieCharts.AutoSize = true;
            this.btnPieCharts.BitMap = ((System.Drawing.Image)(resources.GetObject("btnPieCharts.BitMap")));
            this.btnPieCharts.LinkText = "Pie Charts";
            this.btnPieCharts.Location = new System.Drawing.Point(15, 259);
            this.btnPieCharts.Name = "btnPieCharts";
            this.btnPieCharts.Size = new System.Drawing.Size(137, 38);
            this.btnPieCharts.TabIndex = 5;
            this.btnPieCharts.GFButtonClick += new System.EventHandler(this.btnPieCharts_Click);
            // 
            // btnShowTransactionsReport
            // 
            this.btnShowTransactionsReport.AutoSize = true;
            this.btnShowTransactionsReport.BitMap = ((System.Drawing.Image)(resources.GetObject("btnShowTransactionsReport.BitMap")));
            this.btnShowTransactionsReport.LinkText = "Transactions Report";
            this.btnShowTransactionsReport.Location = new System.Drawing.Point(20, 208);
            this.btnShowTransactionsReport.Name = "btnShowTransactionsReport";
            this.btnShowTransactionsReport.Size = new System.Drawing.Size(127, 38);
            this.btnShowTransactionsReport.TabIndex = 4;
            this.btnShowTransactionsReport.GFButtonClick += new System.EventHandler(this.btnShowTransactionsReport_Click);
            // 
            // btnCurrent
            // 
            this.btnCurrent.AutoSize = true;
            this.btnCurrent.BitMap = ((System.Drawing.Image)(resources.GetObject("btnCurrent.BitMap")));
            this.btnCurrent.Enabled = false;
            this.btnCurrent.LinkText = "Current";
            this.btnCurrent.Location = new System.Drawing.Point(46, 4);
            this.btnCurrent.Name = "btnCurrent";
            this.btnCurrent.Size = new System.Drawing.Size(75, 38);
            this.btnCurrent.TabIndex = 0;
            this.btnCurrent.GFButtonClick += new System.EventHandler(this.btnCurrent_Click);
            // 
            // btnCalculator
            // 
            this.btnCalculator.AutoSize = true;
            this.btnCalculator.BitMap = ((System.Drawing.Image)(resources.GetObject("btnCalculator.BitMap")));
            this.btnCalculator.LinkText = "Calculator";
            this.btnCalculator.Location = new System.Drawing.Point(44, 157);
            this.btnCalculator.Name = "btnCalculator";
            this.btnCalculator.Size = new System.Drawing.Size(78, 38);
            this.btnCalculator.TabIndex = 3;
            this.btnCalculator.GFButtonClick += new System.EventHandler(this.btnCalculator_Click);
            // 
            // btnAddTransfer
            // 
            this.btnAddTransfer.AutoSize = true;
            this.btnAddTransfer.BitMap = ((System.Drawing.Image)(resources.GetObject("btnAddTransfer.BitMap")));
            this.btnAddTransfer.LinkText = "Add Transfer";
            this.btnAddTransfer.Location = new System.Drawing.Point(27, 106);
            this.btnAddTransfer.Name = "btnAddTransfer";
            this.btnAddTransfer.Size = new System.Drawing.Size(112, 38);
            this.btnAddTransfer.TabIndex = 2;
            this.btnAddTransfer.GFButtonClick += new System.EventHandler(this.btnAddTransfer_Click);
            // 
            // btnAddTransaction
            // 
            this.btnAddTransaction.AutoSize = true;
            this.btnAddTransaction.BitMap = ((System.Drawing.Image)(resources.GetObject("btnAddTransaction.BitMap")));
            this.btnAddTransaction.LinkText = "Add Transaction";
            this.btnAddTransaction.Location = new System.Drawing.Point(34, 55);
            this.btnAddTransaction.Name = "btnAddTransaction";
            this.btnAddTransaction.Size = new System.Drawing.Size(98, 38);
            this.btnAddTransaction.TabIndex = 1;
            this.btnAddTransaction.GFButtonClick += new System.EventHandler(this.btnAddTransaction_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "Open";
            this.toolStripButton1.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "Save";
            this.toolStripButton2.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblCurrentBalanceCaption
            // 
            this.lblCurrentBalanceCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrentBalanceCaption.Location = new System.Drawing.Point(531, 477);
            this.lblCurrentBalanceCaption.Name = "lblCurrentBalanceCaption";
            this.lblCurrentBalanceCaption.Size = new System.Drawing.Size(114, 13);
            this.lblCurrentBalanceCaption.TabIndex = 0;
            this.lblCurrentBalanceCaption.Text = "Current Balance:";
            this.lblCurrentBalanceCaption.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCurrentBalance
            // 
            this.lblCurrentBalance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrentBalance.Location = new System.Drawing.Point(641, 477);
            this.lblCurrentBalance.Name = "lblCurrentBalance";
            this.lblCurrentBalance.Size = new System.Drawing.Size(124, 13);
            this.lblCurrentBalance.TabIndex = 0;
            this.lblCurrentBalance.Text = "0";
            this.lblCurrentBalance.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(782, 556);
            this.ContextMenuStrip = this.cmsTransaction;
            this.Controls.Add(this.lblCurrentBalance);
            this.Controls.Add(this.lblCurrentBalanceCaption);
            this.Controls.Add(this.panWebLinks);
            this.Controls.Add(this.lblEndOfPeriod);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.lblBeforeThisPeriod);
            this.Controls.Add(this.navigationPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.lblBalance);
            this.Controls.Add(this.lblEndOfPeriodCaption);
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GranaForte";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.tabControl.ResumeLayout(false);
            this.cmsTransaction.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panWebLinks.ResumeLayout(false);
            this.panWebLinks.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Controls

        /// <summary>
        /// At run time every page holds its Account in Tag and a TransactionsPanel as Controls[0];
        /// the two designer pages are removed by the first DisplayTransactions call.
        /// </summary>
        private BRIRETO.Presentation.Controls.CustomTabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNew;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSaveAs;
        private System.Windows.Forms.ToolStripSeparator mnuFileSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.StatusStrip statusStrip;
        /// <summary>
        /// Shows the dirty marker and the message printed while a file is being opened.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuCategories;
        private System.Windows.Forms.ToolStripMenuItem mnuManageCategories;
        private System.Windows.Forms.ToolStripMenuItem mnuAccounts;
        private System.Windows.Forms.ToolStripMenuItem btnAddAccount;
        private System.Windows.Forms.ToolStripMenuItem btnEditAccount;
        private System.Windows.Forms.ToolStripMenuItem btnDeleteAccount;
        private System.Windows.Forms.ContextMenuStrip cmsTransaction;
        private System.Windows.Forms.ToolStripMenuItem mnuAddTransaction;
        private System.Windows.Forms.ToolStripMenuItem mnuAddTransfer;
        private System.Windows.Forms.ToolStripMenuItem mnuEditTransaction;
        private System.Windows.Forms.ToolStripMenuItem mnuEditTransfer;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteTransaction;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteTransfer;
        private System.Windows.Forms.ToolStripSeparator mnuSep2;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        /// <summary>
        /// A separator rather than a menu item; RefreshMRU shows it only when recent entries exist
        /// and inserts those entries right after it.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator mnuFileRecent;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuPassword;
        private System.Windows.Forms.ToolStripMenuItem mnuPasswordSet;
        private System.Windows.Forms.ToolStripMenuItem mnuPasswordChange;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbSave;
        /// <summary>
        /// Supplies the start and end dates for every list load and report, and raises
        /// NavigationChanged, which reloads the list.
        /// </summary>
        private BRIRETO.Presentation.Controls.NavigationPanel navigationPanel;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem btnViewWeekly;
        private System.Windows.Forms.ToolStripMenuItem btnViewMonthly;
        private System.Windows.Forms.ToolStripMenuItem btnViewQuarterly;
        private System.Windows.Forms.ToolStripMenuItem btnViewHalfYearly;
        private System.Windows.Forms.ToolStripMenuItem mnuAddAccount;
        private System.Windows.Forms.ToolStripMenuItem mnuEditAccount;
        private System.Windows.Forms.ToolStripSeparator mnuSep1;
        private System.Windows.Forms.Label lblEndOfPeriodCaption;
        private System.Windows.Forms.Label lblBalance;
        private System.Windows.Forms.Label lblEndOfPeriod;
        /// <summary>
        /// Shows the period balance taken from the last listed transaction, next to the caption
        /// held in lblBalance.
        /// </summary>
        private System.Windows.Forms.Label lblBeforeThisPeriod;
        private System.Windows.Forms.Panel panWebLinks;
        private BRIRETO.Presentation.Controls.GFButton btnAddTransaction;
        private BRIRETO.Presentation.Controls.GFButton btnAddTransfer;
        private BRIRETO.Presentation.Controls.GFButton btnCalculator;
        /// <summary>
        /// Its text follows the navigation mode, and it is enabled only when the period shown does
        /// not contain the present moment.
        /// </summary>
        private BRIRETO.Presentation.Controls.GFButton btnCurrent;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuUndo;
        private System.Windows.Forms.ToolStripMenuItem mnuRedo;
        private BRIRETO.Presentation.Controls.GFButton btnShowTransactionsReport;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripSeparator mnuSep3;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAll;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyLine;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyData;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAllData;
        private BRIRETO.Presentation.Controls.GFButton btnPieCharts;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuManual;
        private System.Windows.Forms.ToolStripMenuItem mnuLicense;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteAccount;
        private System.Windows.Forms.ToolStripMenuItem mnuWelcome;
        private System.Windows.Forms.ToolStripMenuItem mnuSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuFileImport;
        private System.Windows.Forms.ToolStripSeparator mnuFileSep2;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckForUpdates;
        private System.Windows.Forms.ToolStripSeparator mnuHelpSep;
        private System.Windows.Forms.Label lblCurrentBalanceCaption;
        /// <summary>
        /// Shows the BLL's current balance for the selected account whatever period is listed.
        /// </summary>
        private System.Windows.Forms.Label lblCurrentBalance;

        #endregion
    }
}
