/*
 * Shows a fixed-size dialog with the logo, a welcome text and one OK button. Enter and Esc both
 * press that button, which closes the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GF.Common.Objects;
using BRIRETO.Localization;
using BRIRETO.Presentation.Properties;

namespace BRIRETO.Presentation
{
    public class FrmWelcomeMessage : FrmBase
    {
        private PictureBox pbLogo;
        private Label lblWelcome;
        private Button btnOk;

        private void InitializeComponent()
        {
            pbLogo = new PictureBox();
            lblWelcome = new Label();
            btnOk = new Button();
            ((System.ComponentModel.ISupportInitialize)pbLogo).BeginInit();
            SuspendLayout();
            // 
            // pbLogo
            // 
            pbLogo.Image = Resources.logo;
            pbLogo.Location = new Point(12, 12);
            pbLogo.Name = "pbLogo";
            pbLogo.SizeMode = PictureBoxSizeMode.AutoSize;
            // 
            // lblWelcome
            // 
            lblWelcome.Location = new Point(12, 130);
            lblWelcome.Name = "lblWelcome";
            lblWelcome.Size = new Size(388, 80);
            lblWelcome.Text = "Welcome! Start by adding an account, then enter its credits, debits and transfers. "
                + "Keep your data in a file from the File menu; the Categories and Options menus help you sort and protect it. "
                + "The Help menu shows this message again.";
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Image = Resources.ok;
            btnOk.ImageAlign = ContentAlignment.MiddleLeft;
            btnOk.Location = new Point(325, 215);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 0;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // FrmWelcomeMessage
            // 
            AcceptButton = btnOk;
            CancelButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(412, 248);
            Controls.Add(pbLogo);
            Controls.Add(lblWelcome);
            Controls.Add(btnOk);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmWelcomeMessage";
            StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)pbLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public FrmWelcomeMessage(AppGlobals appGlobals)
        {
            InitializeComponent();
            ShowInTaskbar = false;
            _appGlobals = appGlobals;
            Text = Res.appName;
        }
    }
}
