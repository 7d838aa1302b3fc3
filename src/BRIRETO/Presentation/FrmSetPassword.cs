using System;
using System.Windows.Forms;
using BRIRETO.BLL;
using GF.Common.Objects;
using BRIRETO.Localization;
using BRIRETO.Presentation.Properties;

namespace BRIRETO.Presentation
{
    public class FrmSetPassword : FrmBase
    {
        private GroupBox gbxSetPassword;
        private TextBox txtPassword;
        private TextBox txtConfirm;
        private Label lblPassword;
        private Label lblConfirm;
        private Button btnOk;
        private Button btnCancel;
        private MainBLL mainBLL;

        private void InitializeComponent()
        {
            gbxSetPassword = new GroupBox();
            txtPassword = new TextBox();
            txtConfirm = new TextBox();
            lblPassword = new Label();
            lblConfirm = new Label();
            btnOk = new Button();
            btnCancel = new Button();
            gbxSetPassword.SuspendLayout();
            SuspendLayout();
            // 
            // gbxSetPassword
            // 
            gbxSetPassword.Controls.Add(lblPassword);
            gbxSetPassword.Controls.Add(txtPassword);
            gbxSetPassword.Controls.Add(lblConfirm);
            gbxSetPassword.Controls.Add(txtConfirm);
            gbxSetPassword.Location = new System.Drawing.Point(13, 12);
            gbxSetPassword.Name = "gbxSetPassword";
            gbxSetPassword.Size = new System.Drawing.Size(375, 90);
            gbxSetPassword.TabIndex = 0;
            gbxSetPassword.TabStop = false;
            gbxSetPassword.Text = Res.undoText_SetPassword;
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Location = new System.Drawing.Point(6, 24);
            lblPassword.Name = "lblPassword";
            lblPassword.Text = Res.newPassword;
            // 
            // txtPassword
            // 
            txtPassword.Location = new System.Drawing.Point(116, 21);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new System.Drawing.Size(250, 20);
            txtPassword.TabIndex = 1;
            txtPassword.UseSystemPasswordChar = true;
            // 
            // lblConfirm
            // 
            lblConfirm.AutoSize = true;
            lblConfirm.Location = new System.Drawing.Point(6, 57);
            lblConfirm.Name = "lblConfirm";
            lblConfirm.Text = Res.confirmNewPassword;
            // 
            // txtConfirm
            // 
            txtConfirm.Location = new System.Drawing.Point(116, 54);
            txtConfirm.Name = "txtConfirm";
            txtConfirm.Size = new System.Drawing.Size(250, 20);
            txtConfirm.TabIndex = 2;
            txtConfirm.UseSystemPasswordChar = true;
            // 
            // btnOk
            // 
            btnOk.Image = Resources.ok;
            btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOk.Location = new System.Drawing.Point(232, 108);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = Res.ok;
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Image = Resources.cancel;
            btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCancel.Location = new System.Drawing.Point(313, 108);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = Res.cancel;
            btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmSetPassword
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(400, 140);
            Controls.Add(gbxSetPassword);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSetPassword";
            StartPosition = FormStartPosition.CenterParent;
            Text = Res.undoText_SetPassword;
            gbxSetPassword.ResumeLayout(false);
            gbxSetPassword.PerformLayout();
            ResumeLayout(false);
        }

        public FrmSetPassword(AppGlobals appGlobals)
        {
            InitializeComponent();
            ShowInTaskbar = false;
            _appGlobals = appGlobals;
            mainBLL = new MainBLL(appGlobals);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                mainBLL.CheckIfPasswordsMatch(txtPassword.Text, txtConfirm.Text, false);
                DialogResult result = MessageBox.Show(
                    Res.passwordSetWarning,
                    Res.appName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    mainBLL.SetPassword(txtPassword.Text);
                    MessageBox.Show(Res.passwordSetSuccessfully, Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (GFException gfe)
            {
                DisplayError(gfe);
                if (txtPassword.Text.Length == 0)
                    txtPassword.Focus();
                else
                    txtConfirm.Focus();
            }
        }
    }
}
