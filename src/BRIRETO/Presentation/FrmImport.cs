using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BRIRETO.BLL;
using GF.Common.Objects;
using BRIRETO.Localization;
using QifApi;
using Account = GF.Common.Objects.Account;
using System.Threading;

namespace BRIRETO.Presentation
{
    public class FrmImport : FrmBase
    {
        private string _file;

        private TransactionBLL _transactionBll;
        private AccountBLL _accountBll;
        private CategoryBLL _categoryBll;

        private int nimportAdded;
        private int nimportDuplicate;

        private IContainer components;
        private Button btnCancel;
        private Button btnImport;
        private Label lblTitle;
        private Label lblInfo;
        private TextBox txtFileName;
        private Button btnOpen;
        private Label lblAccount;
        private ComboBox cbAccount;

        public FrmImport()
        {
            InitializeComponent();
            _file = string.Empty;
        }

        public FrmImport(AppGlobals appGlobals, Account account)
            : this()
        {
            _appGlobals = appGlobals;
            _transactionBll = new TransactionBLL(_appGlobals);
            _accountBll = new AccountBLL(_appGlobals);
            _categoryBll = new CategoryBLL(_appGlobals);

            foreach (var item in _accountBll.GetAccounts())
            {
                cbAccount.Items.Add(item);
                if (account != null && item.Id.Equals(account.Id))
                    cbAccount.SelectedItem = item;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += Import;
            backgroundWorker.RunWorkerCompleted += ImportCompleted;
            var account = cbAccount.SelectedItem as Account;
            btnImport.Enabled = false;
            backgroundWorker.RunWorkerAsync(new object[] { account });
            Cursor = Cursors.WaitCursor;
        }

        private void ImportCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor = Cursors.Default;
            btnImport.Enabled = true;

            if (e.Error != null)
            {
                DisplayError(GFL.Resources("errors", 12414) + e.Error + GFL.Resources("errors", 12474));
            }
            else
            {
                var results = Convert.ToString(e.Result).Split('|');
                if (results[0] == "error")
                {
                    DisplayError(results[1]);
                    return;
                }
                MessageBox.Show(results[1], GFL.Resources("res", 12614), MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void Import(object sender, DoWorkEventArgs e)
        {
            var args = e.Argument as object[];
            var account = args[0] as Account;

            FileInfo fl = null;

            try
            {
                if (_file.Length == 0)
                {
                    e.Result = "error|" + GFL.Resources("errors", 12640);
                    return;
                }

                fl = new FileInfo(_file);

                if (fl.Extension.ToLower().Contains("qif"))
                {
                    // QIF IMPORTER
                    var dom = new QifDom();

                    dom.Import(_file);

                    FakeImportQIFTransactions(dom.AssetTransactions, account);
                    FakeImportQIFTransactions(dom.BankTransactions, account);
                    FakeImportQIFTransactions(dom.CashTransactions, account);
                    FakeImportQIFTransactions(dom.CreditCardTransactions, account);
                    FakeImportQIFTransactions(dom.LiabilityTransactions, account);

                    if (nimportAdded > 0)
                        _appGlobals.SaveHistory("QIF import into " + fl.Extension.ToUpper() + " done");

                    nimportAdded = 0;
                    nimportDuplicate = 0;

                    ImportQIFTransactions(dom.AssetTransactions, account);
                    ImportQIFTransactions(dom.BankTransactions, account);
                    ImportQIFTransactions(dom.CashTransactions, account);
                    ImportQIFTransactions(dom.CreditCardTransactions, account);
                    ImportQIFTransactions(dom.LiabilityTransactions, account);
                }
                else if (fl.Extension.ToLower().Contains("ofx") || fl.Extension.ToLower().Contains("qfx"))
                {
                    // QFX IMPORTER
                    var sb = Read();

                    var strb = ReadQFX(sb);

                    var doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(strb.ToString());
                    var result = doc.SelectNodes("//STMTTRN");
                    FakeImportQFXTransactionss(result, account);

                    if (nimportAdded > 0)
                        _appGlobals.SaveHistory("QFX import into " + fl.Extension.ToUpper() + " done");

                    nimportAdded = 0;
                    nimportDuplicate = 0;
                    ImportQFXTransactionss(result, account);
                }
                else
                {
                    e.Result = "error|" + GFL.Resources("errors", 12890);
                    return;
                }

                if (nimportAdded == 0 && nimportDuplicate == 0)
                {
                    e.Result = "ok|" + GFL.Resources("res", 13064) + fl.Extension.ToUpper() + GFL.Resources("res", 13198);
                    return;
                }

                var message = "";

                if (nimportAdded == 1)
                    message += GFL.Resources("res", 13218) + account.Name + GFL.Resources("res", 13284);
                else if (nimportAdded > 1)
                    message += nimportAdded + GFL.Resources("res", 13290) + account.Name + GFL.Resources("res", 13362);

                if (nimportDuplicate == 1)
                    message += Environment.NewLine + GFL.Resources("res", 13368);
                else if (nimportDuplicate > 1)
                    message += Environment.NewLine + nimportDuplicate + GFL.Resources("res", 13504);

                message = message.Trim();

                e.Result = "ok|" + message;
            }
            catch (Exception ex)
            {
                e.Result = "error|" + GFL.Resources("errors", 13664) + ex + GFL.Resources("errors", 13736);
            }
        }

        private StringBuilder Read()
        {
            var sb = new StringBuilder();
            var sr = new StreamReader(_file, System.Text.Encoding.Default);
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                line = line.Trim();
                line = line.Replace("&", "&amp;");
                sb.AppendLine(line);
            }
            sr.Close();

            return sb;
        }

        /// <summary>
        /// Reads the QFX.
        /// </summary>
        /// <param name="sb">The sb.</param>
        /// <returns></returns>
        private StringBuilder ReadQFX(StringBuilder sb)
        {
            var strb = new StringBuilder();
            var sr = new StringReader(sb.ToString());
            string line = null;

            strb.AppendLine("<OFX>");

            while ((line = sr.ReadLine()) != null)
            {
                if (line.ToUpper().Contains("<OFX>"))
                {
                    strb.AppendLine(line);
                    continue;
                }

                if (line.ToUpper().Contains("</OFX>"))
                {
                    strb.AppendLine(line);
                    continue;
                }

                if (line.Contains("<FITID>"))
                {
                    if (line.Contains("</FITID>"))
                    {
                        strb.AppendLine(line);
                        continue;
                    }
                    strb.AppendLine(line + "</FITID>");
                    continue;
                }

                if (line.Contains("<NAME>"))
                {
                    if (line.Contains("</NAME>"))
                    {
                        strb.AppendLine(line);
                        continue;
                    }
                    strb.AppendLine(line + "</NAME>");
                    continue;
                }

                if (line.Contains("<MEMO>"))
                {
                    if (line.Contains("</MEMO>"))
                    {
                        strb.AppendLine(line);
                        continue;
                    }
                    strb.AppendLine(line + "</MEMO>");
                    continue;
                }

                if (line.Contains("<TRNAMT>"))
                {
                    line = line.Replace(",", ".");

                    if (line.Contains("</TRNAMT>"))
                        strb.AppendLine(line);
                    else
                        strb.AppendLine(line + "</TRNAMT>");
                }
                else if (line.Contains("<DTPOSTED>"))
                {
                    if (line.Contains("</DTPOSTED>"))
                        strb.AppendLine(line);
                    else
                        strb.AppendLine(line + "</DTPOSTED>");
                }
                else if (line.Contains("<TRNTYPE>"))
                {
                    if (line.Contains("</TRNTYPE>"))
                        strb.AppendLine(line);
                    else
                        strb.AppendLine(line + "</TRNTYPE>");
                }
                else if (line.Contains("STMTTRN>"))
                    strb.AppendLine(line);
            }

            strb.AppendLine("</OFX>");

            sr.Close();

            return strb;
        }

        public string GetMd5Sum(string cStr)
        {
            Encoder encoder = System.Text.Encoding.Unicode.GetEncoder();
            var unicodeText = new byte[cStr.Length * 2];
            encoder.GetBytes(cStr.ToCharArray(), 0, cStr.Length, unicodeText, 0, true);
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            var result = md5.ComputeHash(unicodeText);

            var md5Sum = new StringBuilder();
            for (var i = 0; i < result.Length; i++)
                md5Sum.Append(result[i].ToString("X2"));

            return md5Sum.ToString();
        }

        private void ImportQIFTransactions(List<QifApi.Transactions.BasicTransaction> qifTransactions, Account account)
        {
            if (qifTransactions.Count > 0)
            {
                var nac = _categoryBll.GetNotSpecifiedCategory();

                string importId = null;
                Transaction found = null;

                foreach (var tr in qifTransactions)
                {
                   importId= GetImportID(tr);

                    found = account.Transactions.Find(transac => transac.ImportId.Equals(importId));

                    if (found == null)
                    {
                        var trType = TransactionType.Debit;
                        if (tr.Amount > 0)
                            trType = TransactionType.Credit;

                        var trans = _transactionBll.AddCreditOrDebit(trType, account, nac,
                            Math.Abs(tr.Amount).ToString(), tr.Payee ?? "", tr.Date, tr.Date.ToString("h:mm tt", GFAppInfo.GFCulture), false);

                        trans.ImportId = importId;

                        nimportAdded++;

                        Thread.Sleep(100);
                    }
                    else
                    {
                        nimportDuplicate++;
                    }
                }
            }
        }

        /// <summary>
        /// Just Checks if the transactions already present and does not perform the import
        /// </summary>
        /// <param name="qifTransactions"></param>
        /// <param name="account"></param>
        private void FakeImportQIFTransactions(List<QifApi.Transactions.BasicTransaction> qifTransactions,
            Account account)
        {
            if (qifTransactions.Count > 0)
            {
                var nac = _categoryBll.GetNotSpecifiedCategory();

                string importId = null;
                Transaction found = null;

                foreach (var tr in qifTransactions)
                {
                    importId = GetImportID(tr);

                    found = account.Transactions.Find(transac => transac.ImportId.Equals(importId));

                    if (found == null)
                    {
                        nimportAdded++;
                    }
                    else
                    {
                        nimportDuplicate++;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the import ID.
        /// </summary>
        /// <param name="tr">The tr.</param>
        /// <returns></returns>
        private string GetImportID(QifApi.Transactions.BasicTransaction tr)
        {
            var values = tr.Amount.ToString(GFAppInfo.GFCulture);
            var checknumber = "";
            var datestr = tr.Date.ToString(("dd/MM/yyyy"));

            if (tr.Memo != null)
                values += tr.Memo;

            if (tr.Payee != null)
                values += tr.Payee;

            string hashvalstring = values + checknumber + datestr;

            return GetMd5Sum(hashvalstring);
        }

        private string GetImportID(XmlNode tr)
        {
            var name = tr.SelectSingleNode("NAME");
            var fitid = tr.SelectSingleNode("FITID");
            var memo = tr.SelectSingleNode("MEMO");

            var nameText = "";
            if (name != null)
                nameText = name.InnerText;

            var fitidText = "";
            if (fitid != null)
                fitidText = fitid.InnerText;

            var memoText = "";
            if (memo != null)
                memoText = memo.InnerText;

            var key = nameText + fitidText + memoText;

            return GetMd5Sum(key);
        }

        private void ImportQFXTransactionss(XmlNodeList qifTransactions, Account account)
        {
            var nac = _categoryBll.GetNotSpecifiedCategory();

            string importId = null;
            Transaction found = null;

            foreach (XmlNode tr in qifTransactions)
            {
                importId = GetImportID(tr);

                found = account.Transactions.Find(transac => transac.ImportId.Equals(importId));

                if (found == null)
                {
                    var trType = TransactionType.Debit;
                    var datenode = tr.SelectSingleNode("DTPOSTED");
                    var amountnode = tr.SelectSingleNode("TRNAMT");
                    var memonode = tr.SelectSingleNode("MEMO");
                    var typenode = tr.SelectSingleNode("TRNTYPE");
                    var namenode = tr.SelectSingleNode("NAME");

                    var comments = string.Empty;
                    if (typenode != null)
                        comments = comments + typenode.InnerText + " ";
                    if (namenode != null)
                        comments = comments + namenode.InnerText + " ";
                    if (memonode != null)
                        comments = comments + memonode.InnerText + " ";
                    comments = comments.Trim();

                    var amountStr = "";
                    if (amountnode != null)
                    {
                        amountStr = amountnode.InnerText.Replace("[-5:CDT]", string.Empty);
                    }

                    var datestr = DateTime.Now.ToString("dd/MM/yyyy");
                    var dateTran = DateTime.Now;
                    if (datenode != null)
                    {
                        datestr = datenode.InnerText;
                        if (datestr.Length > 8)
                            datestr = datestr.Substring(0, 8);

                        dateTran = DateTime.ParseExact(datestr, "yyyyMMdd", null);
                    }

                    if (!amountStr.StartsWith("-"))
                        trType = TransactionType.Credit;

                    amountStr = amountStr.Replace("-", string.Empty);
                    var value = decimal.Parse(amountStr, new System.Globalization.CultureInfo("en-US"));

                    var trans = _transactionBll.AddCreditOrDebit(trType, account, nac, value.ToString(), comments,
                        dateTran, dateTran.ToString("h:mm tt", GFAppInfo.GFCulture), false);

                    trans.ImportId = importId;
                    nimportAdded++;

                    Thread.Sleep(100);

                }
                else
                    nimportDuplicate++;
            }
        }

        private void FakeImportQFXTransactionss(XmlNodeList qifTransactions, Account account)
        {
            var nac = _categoryBll.GetNotSpecifiedCategory();

            string importId = null;
            Transaction found = null;

            foreach (XmlNode tr in qifTransactions)
            {
                importId = GetImportID(tr);

                found = account.Transactions.Find(transac => transac.ImportId.Equals(importId));

                if (found == null)
                {
                    nimportAdded++;
                }
                else
                    nimportDuplicate++;
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            var fd = new OpenFileDialog {DefaultExt = Res.fileExtension, Filter = string.Format("({0})|*", Res.allFiles)};

            if (fd.ShowDialog() == DialogResult.OK)
            {
                _file = fd.FileName;
                txtFileName.Text = _file;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnCancel = new Button();
            btnImport = new Button();
            lblTitle = new Label();
            lblInfo = new Label();
            txtFileName = new TextBox();
            btnOpen = new Button();
            lblAccount = new Label();
            cbAccount = new ComboBox();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Image = Properties.Resources.cancel;
            btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            btnCancel.Location = new Point(358, 155);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(76, 23);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            btnCancel.TextAlign = ContentAlignment.MiddleRight;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnImport
            // 
            btnImport.Image = Properties.Resources.ok;
            btnImport.ImageAlign = ContentAlignment.MiddleLeft;
            btnImport.Location = new Point(277, 155);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(75, 23);
            btnImport.TabIndex = 6;
            btnImport.Text = "OK";
            btnImport.UseVisualStyleBackColor = true;
            btnImport.Click += btnImport_Click;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Location = new Point(8, 9);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(325, 13);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Select the file to import (QIF, OFX or QFX):";
            // 
            // lblInfo
            // 
            lblInfo.AutoSize = true;
            lblInfo.Location = new Point(8, 127);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(338, 13);
            lblInfo.TabIndex = 5;
            lblInfo.Text = "Transactions already in the account will not be imported again.";
            // 
            // txtFileName
            // 
            txtFileName.Location = new Point(11, 30);
            txtFileName.Name = "txtFileName";
            txtFileName.ReadOnly = true;
            txtFileName.Size = new Size(303, 20);
            txtFileName.TabIndex = 1;
            // 
            // btnOpen
            // 
            btnOpen.Location = new Point(320, 29);
            btnOpen.Name = "btnOpen";
            btnOpen.Size = new Size(114, 23);
            btnOpen.TabIndex = 2;
            btnOpen.Text = "Browse...";
            btnOpen.UseVisualStyleBackColor = true;
            btnOpen.Click += btnOpen_Click;
            // 
            // lblAccount
            // 
            lblAccount.AutoSize = true;
            lblAccount.Location = new Point(8, 69);
            lblAccount.Name = "lblAccount";
            lblAccount.Size = new Size(162, 13);
            lblAccount.TabIndex = 3;
            lblAccount.Text = "Select the account to import into:";
            // 
            // cbAccount
            // 
            cbAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            cbAccount.FormattingEnabled = true;
            cbAccount.Location = new Point(11, 90);
            cbAccount.Name = "cbAccount";
            cbAccount.Size = new Size(303, 21);
            cbAccount.TabIndex = 4;
            // 
            // FrmImport
            // 
            AcceptButton = btnImport;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(440, 184);
            Controls.Add(cbAccount);
            Controls.Add(lblAccount);
            Controls.Add(btnOpen);
            Controls.Add(txtFileName);
            Controls.Add(lblInfo);
            Controls.Add(lblTitle);
            Controls.Add(btnCancel);
            Controls.Add(btnImport);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmImport";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Import";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
