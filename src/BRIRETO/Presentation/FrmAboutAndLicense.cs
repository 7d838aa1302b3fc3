/*
 * A Windows Forms dialog that shows the application name and version, the license state, and a
 * website link. Which of three modes the constructor gets picks the behavior. In evaluation mode
 * the dialog loads the license, shows either the registered user or the trial days used, and
 * enables OK at once. In the expired and abused modes the title-bar controls are hidden and a
 * one-second timer counts down from five before OK can be used; expired mode also sets the flag
 * exposed by CloseApp. Importing a license copies the chosen file over the license path, reloads
 * it, and updates the labels; a valid license also starts a background worker that passes the
 * license details and hardware ID to MainBLL.LicenseImportPing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

using GF.Common.Objects;
using BRIRETO.Localization;
using BRIRETO.Presentation.Utils;

namespace BRIRETO.Presentation
{
    public class FrmAboutAndLicense : FrmBase
    {
        System.ComponentModel.IContainer components = null;
        PictureBox pbLogo;
        Label lbAppName;
        Label lbLicenseStatus;
        LinkLabel lbWebsite;
        Button btOk;
        Label lbUser;
        Label lbPleaseWait;
        System.Windows.Forms.Timer tmPleaseWait;
        Button btUploadFile;
        OpenFileDialog openFileDialog1;

        /// <summary>
        /// Set true only in expired mode, and cleared when an imported license loads as evaluation
        /// or valid.
        /// </summary>
        bool _closeApp = false;
        public bool CloseApp => _closeApp;
        /// <summary>
        /// Countdown in seconds shared by the constructor and the tick handler; it starts at 5 and
        /// drops by one per 1000 ms tick.
        /// </summary>
        int _t = 5;
        LicenseUtils _licUt;

        /// <summary>
        /// Builds the controls only: no license is loaded and no mode applies, so OK stays disabled
        /// as InitializeComponent leaves it.
        /// </summary>
        public FrmAboutAndLicense() : base()
        {
            _t = 5;
            _licUt = new LicenseUtils();
            InitializeComponent();
        }

        /// <summary>
        /// The mode is compared with nameof(...) results, so it must be one of the three exact
        /// member names; any other string throws NotSupportedException after the controls are
        /// built.
        /// </summary>
        public FrmAboutAndLicense(AppGlobals appGlobals, String mode) : base()
        {
            _t = 5;
            _licUt = new LicenseUtils();

            InitializeComponent();

            _appGlobals = appGlobals;
            ShowInTaskbar = false;
            lbAppName.Text = String.Format("{0}  v{1}", Res.appName, Utils.Utils.GetAppVersion());

            // Evaluation mode needs no countdown, so OK is enabled here and the wait label is
            // hidden.
            if (mode == nameof(LicenseUtils.LICENSE_EVALUATION))
            {
                _licUt.LoadLicense();
                if (_licUt.GetLicenseStatus() == LicenseStatus.Valid)
                {
                    lbLicenseStatus.Text = Res.registeredTo;
                    lbUser.Text = Res.userFormat(_licUt.GetLicenseUsername(), _licUt.GetLicenseEmail());
                }
                else
                {

                    lbLicenseStatus.Text = Res.trialVersion;
                    lbUser.Text = Res.trialUsageFormat(_licUt.GetExpirationDaysCurrent(), _licUt.GetExpirationDaysTotal());
                }

                btOk.Enabled = true;
                lbPleaseWait.Visible = false;
            }
            else if (mode == nameof(LicenseUtils.LICENSE_EXPIRED))
            {
                // With ControlBox false the window has no close button, so OK, enabled by the tick
                // handler, is the only way out until the countdown ends.
                ControlBox = false;
                lbLicenseStatus.Text = Res.trialExpired;
                lbUser.Text = Res.visitWebsiteToBuy;
                _closeApp = true;
                // Shows the starting value before the first tick, which comes one second later.
                displayWaitSeconds(_t);
                tmPleaseWait.Start();
            }
            else if (mode == nameof(LicenseUtils.LICENSE_ABUSED))
            {
                ControlBox = false;
                // Unlike expired mode, _closeApp stays false here.
                lbLicenseStatus.Text = Res.trialUsageFormat(_licUt.GetExpirationDaysCurrent(), _licUt.GetExpirationDaysTotal());
                lbUser.Text = Res.visitWebsiteToBuy;
                displayWaitSeconds(_t);
                tmPleaseWait.Start();
            }
            else
                throw new NotSupportedException();
        }

        /// <summary>
        /// The components container owns the timer, so disposing it also releases tmPleaseWait.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbAppName = new System.Windows.Forms.Label();
            this.lbLicenseStatus = new System.Windows.Forms.Label();
            this.lbWebsite = new System.Windows.Forms.LinkLabel();
            this.lbUser = new System.Windows.Forms.Label();
            this.lbPleaseWait = new System.Windows.Forms.Label();
            this.tmPleaseWait = new System.Windows.Forms.Timer(this.components);
            this.btUploadFile = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btOk = new System.Windows.Forms.Button();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lbAppName
            // 
            this.lbAppName.AutoSize = true;
            this.lbAppName.Location = new System.Drawing.Point(9, 109);
            this.lbAppName.Name = "lbAppName";
            this.lbAppName.Size = new System.Drawing.Size(90, 13);
            this.lbAppName.TabIndex = 0;
            this.lbAppName.Text = "Application name";
            // 
            // lbLicenseStatus
            // 
            this.lbLicenseStatus.AutoSize = true;
            this.lbLicenseStatus.Location = new System.Drawing.Point(9, 133);
            this.lbLicenseStatus.Name = "lbLicenseStatus";
            this.lbLicenseStatus.Size = new System.Drawing.Size(43, 13);
            this.lbLicenseStatus.TabIndex = 1;
            this.lbLicenseStatus.Text = "Status";
            // 
            // lbWebsite
            // 
            this.lbWebsite.AutoSize = true;
            this.lbWebsite.Location = new System.Drawing.Point(9, 181);
            this.lbWebsite.Name = "lbWebsite";
            this.lbWebsite.Size = new System.Drawing.Size(148, 13);
            this.lbWebsite.TabIndex = 3;
            this.lbWebsite.TabStop = true;
            this.lbWebsite.Text = "http://www.website.example";
            this.lbWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbWebsite_LinkClicked);
            // 
            // lbUser
            // 
            this.lbUser.AutoSize = true;
            this.lbUser.Location = new System.Drawing.Point(9, 157);
            this.lbUser.Name = "lbUser";
            this.lbUser.Size = new System.Drawing.Size(43, 13);
            this.lbUser.TabIndex = 2;
            this.lbUser.Text = "User";
            // 
            // lbPleaseWait
            // 
            this.lbPleaseWait.Location = new System.Drawing.Point(201, 104);
            this.lbPleaseWait.Name = "lbPleaseWait";
            this.lbPleaseWait.Size = new System.Drawing.Size(196, 23);
            this.lbPleaseWait.TabIndex = 4;
            this.lbPleaseWait.Text = "Please wait";
            this.lbPleaseWait.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tmPleaseWait
            // 
            this.tmPleaseWait.Interval = 1000;
            this.tmPleaseWait.Tick += new System.EventHandler(this.tmPleaseWait_Tick);
            // 
            // btUploadFile
            // 
            this.btUploadFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btUploadFile.Location = new System.Drawing.Point(290, 140);
            this.btUploadFile.Name = "btUploadFile";
            this.btUploadFile.Size = new System.Drawing.Size(107, 23);
            this.btUploadFile.TabIndex = 5;
            this.btUploadFile.Text = "Import license";
            this.btUploadFile.UseVisualStyleBackColor = true;
            this.btUploadFile.Click += new System.EventHandler(this.btUploadFile_Click);
            // 
            // btOk
            // 
            this.btOk.Enabled = false;
            this.btOk.Image = global::BRIRETO.Presentation.Properties.Resources.ok;
            this.btOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btOk.Location = new System.Drawing.Point(322, 176);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 6;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.Image = global::BRIRETO.Presentation.Properties.Resources.logo;
            this.pbLogo.Location = new System.Drawing.Point(24, 1);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(364, 83);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;
            // 
            // FrmAboutAndLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 206);
            this.Controls.Add(this.btUploadFile);
            this.Controls.Add(this.lbPleaseWait);
            this.Controls.Add(this.lbUser);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.lbWebsite);
            this.Controls.Add(this.lbLicenseStatus);
            this.Controls.Add(this.lbAppName);
            this.Controls.Add(this.pbLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAboutAndLicense";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        void displayWaitSeconds(int t)
        {
            lbPleaseWait.Text = Res.pleaseWaitFormat(t);
        }

        void lbWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the link text as a URL; on failure the message includes the address so the
                // user can open it by hand.
                Process.Start(lbWebsite.Text);
            }
            catch (Exception ex)
            {
                DisplayError("Could not open web browser. " + ex.Message + " Please manually open: " + lbWebsite.Text);
            }
        }

        void btOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        void tmPleaseWait_Tick(object sender, EventArgs e)
        {
            // Trace: starting at 5, five ticks show 4, 3, 2, 1, 0. At 0 the handler enables OK,
            // restores the control box, hides the label and stops the timer.
            _t--;
            displayWaitSeconds(_t);

            if (_t == 0)
            {
                btOk.Enabled = true;
                ControlBox = true;
                lbPleaseWait.Visible = false;
                tmPleaseWait.Stop();
            }
        }

        void btUploadFile_Click(object sender, EventArgs e)
        {
            // Set only when no license file exists yet or the user agrees to overwrite it.
            bool doContinue = false;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".license";
            openFileDialog.Filter = String.Format("{0} (.license)|*.license|All files (*.*)|*.*", Res.licenseFiles);
            openFileDialog.InitialDirectory = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                String licenseFileName = _licUt.GetLicenseFileName();
                if (File.Exists(licenseFileName))
                {
                    DialogResult dr = MessageBox.Show(Res.licenseFileAlreadyExistsFormat(licenseFileName), Res.appName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (dr == DialogResult.Yes)
                        doContinue = true;
                }
                else
                    doContinue = true;

                if (doContinue)
                {
                    // Overwrites any existing license file, then reloads so the status below
                    // reflects the newly copied file.
                    File.Copy(openFileDialog.FileName, licenseFileName, true);
                    _licUt.LoadLicense();

                    if (_licUt.GetLicenseStatus() == LicenseStatus.Evaluation)
                    {
                        MessageBox.Show(Res.evaluationExtended, Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        lbLicenseStatus.Text = Res.trialUsageFormat(_licUt.GetExpirationDaysCurrent(), _licUt.GetExpirationDaysTotal());
                        lbUser.Text = Res.visitWebsiteToBuy;
                        _closeApp = false;
                    }
                    else if (_licUt.GetLicenseStatus() == LicenseStatus.Valid)
                    {
                        MessageBox.Show(Res.thankYouForBuying, Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        lbLicenseStatus.Text = Res.registeredTo;
                        lbUser.Text = Res.userFormat(_licUt.GetLicenseUsername(), _licUt.GetLicenseEmail());
                        _closeApp = false;

                        BackgroundWorker backgroundWorker = new BackgroundWorker();
                        backgroundWorker.DoWork += backgroundWorker1_DoWork;
                        backgroundWorker.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
                        // DoWork unpacks this array by position, so the order (license utils
                        // first, globals second) must match.
                        backgroundWorker.RunWorkerAsync(new Object[] { _licUt, _appGlobals });
                    }
                    else
                    {
                        MessageBox.Show(Res.licenseIsNotValid, Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Removes the rejected copy so an invalid file does not stay at the
                        // license path.
                        File.Delete(licenseFileName);
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is done with the ping's result.
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
        }

        void backgroundWorker1_DoWork(Object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread and touches no controls; it only reads license fields and
            // the hardware ID, then calls the business layer.
            Object[] args = e.Argument as Object[];
            LicenseUtils licUt = args[0] as LicenseUtils;
            AppGlobals appGlobals = args[1] as AppGlobals;

            String username = licUt.GetLicenseUsername();
            String email = licUt.GetLicenseEmail();
            String licId = licUt.GetLicenseId();
            String licVer = licUt.GetLicenseVersion();
            String hwid = licUt.GetHardwareID();

            BRIRETO.BLL.MainBLL mainBLL = new BRIRETO.BLL.MainBLL(appGlobals);
            mainBLL.LicenseImportPing(username, email, licId, licVer, hwid);
        }
    }
}
