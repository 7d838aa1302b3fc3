namespace BRIRETO.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using BRIRETO.BLL;
    using GF.Common.Objects;
    using BRIRETO.Localization;
    using BRIRETO.Presentation.Properties;

    public class FrmAddEditCategory : FrmBase
    {
        private Label lblName;
        private TextBox txtName;
        private Label lblUsed;
        private Button bOK;
        private Button bCancel;
        private CategoryBLL cbll;
        private List<Category> existingCategories;
        private string originalName;
        private string categoryName;

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblUsed = new Label();
            this.bOK = new Button();
            this.bCancel = new Button();
            base.SuspendLayout();
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Text = Res.category;
            this.txtName.Location = new Point(80, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(260, 20);
            this.txtName.TabIndex = 0;
            this.lblUsed.AutoSize = true;
            this.lblUsed.Location = new Point(77, 38);
            this.lblUsed.Name = "lblUsed";
            this.bOK.Image = Resources.ok;
            this.bOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.bOK.Location = new Point(184, 62);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 1;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Image = Resources.cancel;
            this.bCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.bCancel.Location = new Point(265, 62);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            this.bCancel.TextAlign = ContentAlignment.MiddleRight;
            this.bCancel.UseVisualStyleBackColor = true;
            base.AcceptButton = this.bOK;
            base.CancelButton = this.bCancel;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(352, 95);
            base.Controls.Add(this.lblName);
            base.Controls.Add(this.txtName);
            base.Controls.Add(this.lblUsed);
            base.Controls.Add(this.bOK);
            base.Controls.Add(this.bCancel);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmAddEditCategory";
            base.StartPosition = FormStartPosition.CenterParent;
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Asks for a new category name (originalName null) or a new name for an existing one.
        /// </summary>
        public FrmAddEditCategory(AppGlobals appGlobals, List<Category> existingCategories, string originalName, int instances)
        {
            this.InitializeComponent();
            base.ShowInTaskbar = false;
            base._appGlobals = appGlobals;
            this.cbll = new CategoryBLL(appGlobals);
            this.existingCategories = existingCategories;
            this.originalName = originalName;
            this.txtName.MaxLength = this.cbll.GetCategoryNameMaximumLength();
            this.txtName.Text = originalName;
            this.Text = (originalName == null) ? Res.addCategory : Res.editCategory;
            if (instances == 0)
                this.lblUsed.Text = String.Format(Res.numberOfTransactionsMessageZero, instances);
            else if (instances == 1)
                this.lblUsed.Text = String.Format(Res.numberOfTransactionsMessageOne, instances);
            else
                this.lblUsed.Text = Res.numberOfTransactionsMessageManyFormat(instances);
        }

        public string CategoryName =>
            this.categoryName;

        private void bOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.cbll.CheckCategoryAddEdit(this.existingCategories, this.txtName.Text, this.originalName);
                this.categoryName = this.txtName.Text.Trim();
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
            catch (GFException ex)
            {
                base.DisplayError(ex);
                this.txtName.Focus();
            }
        }
    }
}
