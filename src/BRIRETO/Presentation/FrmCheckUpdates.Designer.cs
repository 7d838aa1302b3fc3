using System;
using System.Linq;

namespace BRIRETO.Presentation
{
    public partial class FrmCheckUpdates : FrmBase
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblVersionCaption = new System.Windows.Forms.Label();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lblNewVersionAvailable = new System.Windows.Forms.Label();
            this.lblCurrentVersion = new System.Windows.Forms.Label();
            this.lblCurVersionValue = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblDownloadDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblVersionCaption
            // 
            this.lblVersionCaption.AutoSize = true;
            this.lblVersionCaption.Location = new System.Drawing.Point(63, 9);
            this.lblVersionCaption.Name = "lblVersionCaption";
            this.lblVersionCaption.Size = new System.Drawing.Size(64, 13);
            this.lblVersionCaption.TabIndex = 0;
            this.lblVersionCaption.Text = "lblVersion";
            // 
            // lblExplanation
            // 
            this.lblExplanation.AutoSize = true;
            this.lblExplanation.Location = new System.Drawing.Point(12, 29);
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.Size = new System.Drawing.Size(115, 13);
            this.lblExplanation.TabIndex = 2;
            this.lblExplanation.Text = "Please download and";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(12, 74);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(224, 13);
            this.linkLabel1.TabIndex = 5;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "http://wordpress.com/Norlavel/download";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lblNewVersionAvailable
            // 
            this.lblNewVersionAvailable.AutoSize = true;
            this.lblNewVersionAvailable.Location = new System.Drawing.Point(12, 58);
            this.lblNewVersionAvailable.Name = "lblNewVersionAvailable";
            this.lblNewVersionAvailable.Size = new System.Drawing.Size(192, 13);
            this.lblNewVersionAvailable.TabIndex = 4;
            this.lblNewVersionAvailable.Text = "from our web site at the following address:";
            // 
            // lblCurrentVersion
            // 
            this.lblCurrentVersion.AutoSize = true;
            this.lblCurrentVersion.Location = new System.Drawing.Point(133, 9);
            this.lblCurrentVersion.Name = "lblCurrentVersion";
            this.lblCurrentVersion.Size = new System.Drawing.Size(118, 13);
            this.lblCurrentVersion.TabIndex = 1;
            this.lblCurrentVersion.Text = "Current Version Is: ";
            // 
            // lblCurVersionValue
            // 
            this.lblCurVersionValue.AutoSize = true;
            this.lblCurVersionValue.Location = new System.Drawing.Point(133, 29);
            this.lblCurVersionValue.Name = "lblCurVersionValue";
            this.lblCurVersionValue.Size = new System.Drawing.Size(108, 13);
            this.lblCurVersionValue.TabIndex = 3;
            this.lblCurVersionValue.Text = "lblCurVersionValue";
            // 
            // btnOK
            // 
            this.btnOK.Image = global::BRIRETO.Presentation.Properties.Resources.ok;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(355, 127);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblDownloadDescription
            // 
            this.lblDownloadDescription.AutoSize = true;
            this.lblDownloadDescription.Location = new System.Drawing.Point(12, 105);
            this.lblDownloadDescription.Name = "lblDownloadDescription";
            this.lblDownloadDescription.Size = new System.Drawing.Size(417, 13);
            this.lblDownloadDescription.TabIndex = 6;
            this.lblDownloadDescription.Text = "Simply download and run the setup, accepting all the defaults to upgrade to the l" +
    "atest version.";
            // 
            // GFFrmCheckUpdates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 156);
            this.Controls.Add(this.lblDownloadDescription);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblCurVersionValue);
            this.Controls.Add(this.lblCurrentVersion);
            this.Controls.Add(this.lblNewVersionAvailable);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblExplanation);
            this.Controls.Add(this.lblVersionCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GFFrmCheckUpdates";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Version Check";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

	    #endregion

        private System.Windows.Forms.Label lblVersionCaption;
        private System.Windows.Forms.Label lblExplanation;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label lblNewVersionAvailable;
        private System.Windows.Forms.Label lblCurrentVersion;
        private System.Windows.Forms.Label lblCurVersionValue;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblDownloadDescription;
    }
}
