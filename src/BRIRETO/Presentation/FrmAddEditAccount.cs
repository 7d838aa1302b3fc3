/*
 * Lets the user add a new account or edit an existing one. The constructor that takes AppGlobals
 * creates the currency and account business objects and caps the name length. It fills the
 * currency list with the account's currency preselected, or the default currency when there is no
 * account, and copies the existing name into the text box. OK calls UpdateAccount or AddAccount,
 * stores the account's Guid for callers to read through IdAccount, and closes with
 * DialogResult.OK. A GFException keeps the dialog open and shows the error.
 */
namespace BRIRETO.Presentation
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BRIRETO.BLL;
    using GF.Common.Objects;
    using BRIRETO.Localization;
    using BRIRETO.Presentation.Properties;

    public class FrmAddEditAccount : FrmBase
    {
        private IContainer components;
        private Label lAccountName;
        private TextBox tbAccountName;
        private Button bCancel;
        private Button bOK;
        private GroupBox gbGeneral;
        private ComboBox cbCurrency;
        private Label lCurrency;
        private CurrencyBLL cubll;
        private AccountBLL abll;
        private GF.Common.Objects.Account pAccount;
        /// <summary>
        /// Stays Guid.Empty until OK succeeds, so a caller whose dialog was cancelled reads
        /// Guid.Empty from IdAccount.
        /// </summary>
        private Guid accountId;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lAccountName = new Label();
            this.tbAccountName = new TextBox();
            this.bOK = new Button();
            this.bCancel = new Button();
            this.gbGeneral = new GroupBox();
            this.cbCurrency = new ComboBox();
            this.lCurrency = new Label();
            this.gbGeneral.SuspendLayout();
            base.SuspendLayout();
            this.lAccountName.AutoSize = true;
            this.lAccountName.Location = new Point(0x11, 0x1b);
            this.lAccountName.Name = "lAccountName";
            this.lAccountName.Size = new Size(0x53, 13);
            this.lAccountName.TabIndex = 0;
            this.lAccountName.Text = "Account name:";
            this.tbAccountName.Location = new Point(0x6a, 0x18);
            this.tbAccountName.Name = "tbAccountName";
            this.tbAccountName.Size = new Size(0x100, 20);
            this.tbAccountName.TabIndex = 1;
            this.bOK.Image = Resources.ok;
            this.bOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.bOK.Location = new Point(0xe7, 0x72);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(0x4b, 0x17);
            this.bOK.TabIndex = 1;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.OK_OnClick);
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Image = Resources.cancel;
            this.bCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.bCancel.Location = new Point(0x138, 0x72);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(0x4b, 0x17);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            this.bCancel.TextAlign = ContentAlignment.MiddleRight;
            this.bCancel.UseVisualStyleBackColor = true;
            this.gbGeneral.Controls.Add(this.cbCurrency);
            this.gbGeneral.Controls.Add(this.lCurrency);
            this.gbGeneral.Controls.Add(this.lAccountName);
            this.gbGeneral.Controls.Add(this.tbAccountName);
            this.gbGeneral.Location = new Point(13, 12);
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Size = new Size(0x176, 0x60);
            this.gbGeneral.TabIndex = 0;
            this.gbGeneral.TabStop = false;
            this.gbGeneral.Text = "General";
            this.cbCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCurrency.FormattingEnabled = true;
            this.cbCurrency.Location = new Point(0x6a, 0x37);
            this.cbCurrency.Name = "cbCurrency";
            this.cbCurrency.Size = new Size(0x100, 0x15);
            this.cbCurrency.TabIndex = 3;
            this.lCurrency.AutoSize = true;
            this.lCurrency.Location = new Point(0x39, 0x3a);
            this.lCurrency.Name = "lCurrency";
            this.lCurrency.Size = new Size(0x2b, 13);
            this.lCurrency.TabIndex = 2;
            this.lCurrency.Text = "Currency:";
            base.AcceptButton = this.bOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.bCancel;
            base.ClientSize = new Size(0x18d, 0x90);
            base.Controls.Add(this.gbGeneral);
            base.Controls.Add(this.bCancel);
            base.Controls.Add(this.bOK);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmAddEditAccount";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add / Edit account";
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            base.ResumeLayout(false);
        }

        public FrmAddEditAccount()
        {
            this.accountId = Guid.Empty;
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before they are
        /// configured; passing a null account selects add mode and the add title.
        /// </summary>
        public FrmAddEditAccount(AppGlobals appGlobals, GF.Common.Objects.Account account) : this()
        {
            base._appGlobals = appGlobals;
            this.cubll = new CurrencyBLL(appGlobals);
            this.abll = new AccountBLL(appGlobals);
            this.pAccount = account;
            this.tbAccountName.MaxLength = this.abll.GetAccountNameMaximumLength();
            this.PopulateCurrencies(account?.CurrencyCode);
            this.Text = (account == null) ? Res.addAccount : Res.editAccount;
            if (account != null)
            {
                this.FillAccountOnScreen();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.tbAccountName.Focus();
        }

        /// <summary>
        /// Adds the currencies in data-file order and selects the item just added when its code
        /// matches. If no code matches, nothing is selected; if several match, the last one wins.
        /// </summary>
        private void PopulateCurrencies(string defaultCurrencyCode)
        {
            if (defaultCurrencyCode == null)
            {
                defaultCurrencyCode = this.cubll.GetDefaultCurrencyCode();
            }
            foreach (Currency currency in base._appGlobals.DataFile.Currencies)
            {
                this.cbCurrency.Items.Add(currency);
                if (currency.CurrencyCode.Equals(defaultCurrencyCode))
                {
                    this.cbCurrency.SelectedIndex = this.cbCurrency.Items.Count - 1;
                }
            }
        }

        public Guid IdAccount =>
            this.accountId;

        private void FillAccountOnScreen()
        {
            this.tbAccountName.Text = this.pAccount.Name;
        }

        private void OK_OnClick(object sender, EventArgs e)
        {
            string name = this.tbAccountName.Text;
            string currencyCode = (this.cbCurrency.SelectedItem as Currency).CurrencyCode;
            try
            {
                if (this.pAccount != null)
                {
                    this.abll.UpdateAccount(this.pAccount.Id, name, currencyCode);
                    this.accountId = this.pAccount.Id;
                }
                else
                {
                    this.accountId = this.abll.AddAccount(name, currencyCode);
                }
                // Setting DialogResult before Close makes the caller's ShowDialog return OK.
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
            catch (GFException exception)
            {
                // Only GFException is handled here: the form stays open with the name field
                // focused so the user can correct it.
                base.DisplayError(exception, base.Text);
                this.tbAccountName.Focus();
            }
        }
    }
}
