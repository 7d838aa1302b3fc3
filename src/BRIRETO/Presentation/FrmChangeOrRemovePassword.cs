using System;
using System.Windows.Forms;
using BRIRETO.BLL;
using GF.Common.Objects;
using BRIRETO.Localization;
using BRIRETO.Presentation.Properties;

namespace BRIRETO.Presentation
{
    public class FrmChangeOrRemovePassword : FrmBase
    {
        /// <summary>
        /// Container for designer components; Dispose releases it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components;   
        
        private GroupBox gbxSetPassword2;
        private TextBox txtConfirm;
        private TextBox txtNewPwd;
        private Label lblConfirm;
        private Label lblNewPwd;
        private Button btnCancel;
        private Button btnOk;
        private Label lblMoneyWellVaultsHint;
        private TextBox txtCurrentPassword;
        private Label lblCurrentPassword;
        /// <summary>
        /// Business-logic object that checks, sets and removes the password; the parameterless
        /// constructor leaves it unassigned.
        /// </summary>
        private MainBLL moneyWell;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOk sets no DialogResult, so the form stays open until btnOk_Click closes it;
        /// btnCancel's DialogResult and CancelButton let Esc or Cancel close it with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            gbxSetPassword2 = new GroupBox();
            lblMoneyWellVaultsHint = new Label();
            txtCurrentPassword = new TextBox();
            lblCurrentPassword = new Label();
            txtConfirm = new TextBox();
            txtNewPwd = new TextBox();
            lblConfirm = new Label();
            lblNewPwd = new Label();
            btnCancel = new Button();
            btnOk = new Button();
            gbxSetPassword2.SuspendLayout();
            SuspendLayout();
            // 
            // gbxSetPassword2
            // 
            gbxSetPassword2.Controls.Add(lblMoneyWellVaultsHint);
            gbxSetPassword2.Controls.Add(txtCurrentPassword);
            gbxSetPassword2.Controls.Add(lblCurrentPassword);
            gbxSetPassword2.Controls.Add(txtConfirm);
            gbxSetPassword2.Controls.Add(txtNewPwd);
            gbxSetPassword2.Controls.Add(lblConfirm);
            gbxSetPassword2.Controls.Add(lblNewPwd);
            gbxSetPassword2.Location = new System.Drawing.Point(13, 12);
            gbxSetPassword2.Name = "gbxSetPassword2";
            gbxSetPassword2.Size = new System.Drawing.Size(375, 151);
            gbxSetPassword2.TabIndex = 0;
            gbxSetPassword2.TabStop = false;
            gbxSetPassword2.Text = Res.changeOrRemovePassword;
            // 
            // lblMoneyWellVaultsHint
            // 
            lblMoneyWellVaultsHint.AutoSize = true;
            lblMoneyWellVaultsHint.Location = new System.Drawing.Point(6, 124);
            lblMoneyWellVaultsHint.Name = "lblMoneyWellVaultsHint";
            lblMoneyWellVaultsHint.Size = new System.Drawing.Size(266, 13);
            lblMoneyWellVaultsHint.TabIndex = 6;
            lblMoneyWellVaultsHint.Text = Res.mwvPwdChangeRemoveHint;
            // 
            // txtCurrentPassword
            // 
            txtCurrentPassword.Location = new System.Drawing.Point(116, 21);
            txtCurrentPassword.Name = "txtCurrentPassword";
            txtCurrentPassword.Size = new System.Drawing.Size(250, 20);
            txtCurrentPassword.TabIndex = 1;
            txtCurrentPassword.UseSystemPasswordChar = true;
            // 
            // lblCurrentPassword
            // 
            lblCurrentPassword.AutoSize = true;
            lblCurrentPassword.Location = new System.Drawing.Point(42, 24);
            lblCurrentPassword.Name = "lblCurrentPassword";
            lblCurrentPassword.Size = new System.Drawing.Size(67, 13);
            lblCurrentPassword.TabIndex = 0;
            lblCurrentPassword.Text = Res.currentPassword;
            // 
            // txtConfirm
            // 
            txtConfirm.Location = new System.Drawing.Point(116, 88);
            txtConfirm.Name = "txtConfirm";
            txtConfirm.Size = new System.Drawing.Size(250, 20);
            txtConfirm.TabIndex = 5;
            txtConfirm.UseSystemPasswordChar = true;
            // 
            // txtNewPwd
            // 
            txtNewPwd.Location = new System.Drawing.Point(116, 54);
            txtNewPwd.Name = "txtNewPwd";
            txtNewPwd.Size = new System.Drawing.Size(250, 20);
            txtNewPwd.TabIndex = 3;
            txtNewPwd.UseSystemPasswordChar = true;
            // 
            // lblConfirm
            // 
            lblConfirm.AutoSize = true;
            lblConfirm.Location = new System.Drawing.Point(6, 91);
            lblConfirm.Name = "lblConfirm";
            lblConfirm.Size = new System.Drawing.Size(103, 13);
            lblConfirm.TabIndex = 4;
            lblConfirm.Text = Res.confirmNewPassword;
            // 
            // lblNewPwd
            // 
            lblNewPwd.AutoSize = true;
            lblNewPwd.Location = new System.Drawing.Point(41, 57);
            lblNewPwd.Name = "lblNewPwd";
            lblNewPwd.Size = new System.Drawing.Size(68, 13);
            lblNewPwd.TabIndex = 2;
            lblNewPwd.Text = Res.newPassword;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Image = Resources.cancel;
            btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCancel.Location = new System.Drawing.Point(313, 169);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = Res.cancel;
            btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            btnOk.Image = Resources.ok;
            btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOk.Location = new System.Drawing.Point(232, 169);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = Res.ok;
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // FrmChangeOrRemovePassword
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(400, 198);
            Controls.Add(btnCancel);
            Controls.Add(gbxSetPassword2);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmChangeOrRemovePassword";
            StartPosition = FormStartPosition.CenterParent;
            Text = Res.changeOrRemovePasswordW;
            gbxSetPassword2.ResumeLayout(false);
            gbxSetPassword2.PerformLayout();
            ResumeLayout(false);
        }

        public FrmChangeOrRemovePassword()
        {
            InitializeComponent();
        }

        public FrmChangeOrRemovePassword(AppGlobals appGlobals)
        {
            InitializeComponent();
            ShowInTaskbar = false;
            // Kept in the base-class field; the same globals also build the MainBLL below.
            _appGlobals = appGlobals;
            moneyWell = new MainBLL(appGlobals);
        }

        /// <summary>
        /// Runs on click or Enter (AcceptButton); it closes the form with OK only after a password
        /// is removed or set.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // A GFException thrown by either check skips every later step and reaches the
                // catch.
                moneyWell.CheckIfCurrentPasswordIsCorrect(txtCurrentPassword.Text);
                moneyWell.CheckIfPasswordsMatch(txtNewPwd.Text, txtConfirm.Text, true);
                // An empty new password that passed the match check removes the password instead
                // of setting one.
                if (txtNewPwd.Text.Length == 0)
                {
                    moneyWell.RemovePassword();
                    MessageBox.Show(Res.passwordRemovedSuccessfully, Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    DialogResult result = MessageBox.Show(
                        Res.passwordChangeWarning,
                        Res.appName,
                        MessageBoxButtons.YesNo, 
                        MessageBoxIcon.Warning);
                    // Answering No leaves the form open with its fields intact, so the user can
                    // edit and retry.
                    if (result == DialogResult.Yes)
                    {
                        moneyWell.SetPassword(txtNewPwd.Text);
                        MessageBox.Show(Res.passwordChangedSuccessfully, Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
            catch (GFException gfe)
            {
                DisplayError(gfe);
                // The ErrorKey picks which box gets focus; any other key focuses the new-password
                // box.
                if(gfe.ErrorKey.Equals(Res.errInvalidCurrentPassword))
                {
                    txtCurrentPassword.Focus();
                }
                else if(gfe.ErrorKey.Equals(Res.errRepeatedPasswordDoesNotMatch))
                {
                    txtConfirm.Focus();
                }
                else
                {
                    txtNewPwd.Focus();
                }
            }
        }
    }
}
