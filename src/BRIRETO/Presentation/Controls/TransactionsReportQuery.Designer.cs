namespace BRIRETO.Presentation.Controls
{
    public partial class TransactionsReportQuery
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupCategories = new System.Windows.Forms.GroupBox();
            this.pictureExcludeCategory = new GFPictureBox();
            this.pictureIncludeCategory = new GFPictureBox();
            this.labelSelectedCategories = new System.Windows.Forms.Label();
            this.listSelectedCategories = new System.Windows.Forms.ListBox();
            this.labelAvailableCategories = new System.Windows.Forms.Label();
            this.listAvailableCategories = new System.Windows.Forms.ListBox();
            this.groupDates = new System.Windows.Forms.GroupBox();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.dateFrom = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.groupAccounts = new System.Windows.Forms.GroupBox();
            this.pictureExcludeAllAccounts = new GFPictureBox();
            this.pictureIncludeAllAccounts = new GFPictureBox();
            this.pictureExcludeAccount = new GFPictureBox();
            this.pictureIncludeAccount = new GFPictureBox();
            this.cbxCurrencies = new System.Windows.Forms.ComboBox();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.lblSelectedAccounts = new System.Windows.Forms.Label();
            this.lblAvailableAccounts = new System.Windows.Forms.Label();
            this.listSelectedAccounts = new System.Windows.Forms.ListBox();
            this.listAvailableAccounts = new System.Windows.Forms.ListBox();
            this.groupTransactionTypes = new System.Windows.Forms.GroupBox();
            this.chkPayable = new System.Windows.Forms.CheckBox();
            this.chkReceivable = new System.Windows.Forms.CheckBox();
            this.chkDebit = new System.Windows.Forms.CheckBox();
            this.chkCredit = new System.Windows.Forms.CheckBox();
            this.groupCategories.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureExcludeCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIncludeCategory)).BeginInit();
            this.groupDates.SuspendLayout();
            this.groupAccounts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureExcludeAllAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIncludeAllAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureExcludeAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIncludeAccount)).BeginInit();
            this.groupTransactionTypes.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupCategories
            // 
            this.groupCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupCategories.Controls.Add(this.pictureExcludeCategory);
            this.groupCategories.Controls.Add(this.pictureIncludeCategory);
            this.groupCategories.Controls.Add(this.labelSelectedCategories);
            this.groupCategories.Controls.Add(this.listSelectedCategories);
            this.groupCategories.Controls.Add(this.labelAvailableCategories);
            this.groupCategories.Controls.Add(this.listAvailableCategories);
            this.groupCategories.Location = new System.Drawing.Point(3, 74);
            this.groupCategories.Name = "groupCategories";
            this.groupCategories.Size = new System.Drawing.Size(575, 156);
            this.groupCategories.TabIndex = 1;
            this.groupCategories.TabStop = false;
            this.groupCategories.Text = "Categorias";
            // 
            // pictureExcludeCategory
            // 
            this.pictureExcludeCategory.Image = global::BRIRETO.Presentation.Properties.Resources.arrow_remove;
            this.pictureExcludeCategory.Location = new System.Drawing.Point(271, 100);
            this.pictureExcludeCategory.Name = "pictureExcludeCategory";
            this.pictureExcludeCategory.Size = new System.Drawing.Size(38, 18);
            this.pictureExcludeCategory.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureExcludeCategory.TabIndex = 6;
            this.pictureExcludeCategory.TabStop = false;
            this.pictureExcludeCategory.TooltipText = "Excluir todas as categorias";
            this.pictureExcludeCategory.Click += new System.EventHandler(this.pictureExcludeCategory_Click);
            // 
            // pictureIncludeCategory
            // 
            this.pictureIncludeCategory.Image = global::BRIRETO.Presentation.Properties.Resources.arrow_add;
            this.pictureIncludeCategory.Location = new System.Drawing.Point(271, 65);
            this.pictureIncludeCategory.Name = "pictureIncludeCategory";
            this.pictureIncludeCategory.Size = new System.Drawing.Size(38, 18);
            this.pictureIncludeCategory.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureIncludeCategory.TabIndex = 5;
            this.pictureIncludeCategory.TabStop = false;
            this.pictureIncludeCategory.TooltipText = "Incluir todas as categorias";
            this.pictureIncludeCategory.Click += new System.EventHandler(this.pictureIncludeCategory_Click);
            // 
            // labelSelectedCategories
            // 
            this.labelSelectedCategories.AutoSize = true;
            this.labelSelectedCategories.Location = new System.Drawing.Point(326, 29);
            this.labelSelectedCategories.Name = "labelSelectedCategories";
            this.labelSelectedCategories.Size = new System.Drawing.Size(125, 13);
            this.labelSelectedCategories.TabIndex = 2;
            this.labelSelectedCategories.Text = "Categorias Selecionadas";
            // 
            // listSelectedCategories
            // 
            this.listSelectedCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listSelectedCategories.FormattingEnabled = true;
            this.listSelectedCategories.Location = new System.Drawing.Point(329, 45);
            this.listSelectedCategories.Name = "listSelectedCategories";
            this.listSelectedCategories.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listSelectedCategories.Size = new System.Drawing.Size(237, 95);
            this.listSelectedCategories.TabIndex = 3;
            this.listSelectedCategories.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listSelectedCategories_MouseDoubleClick);
            // 
            // labelAvailableCategories
            // 
            this.labelAvailableCategories.AutoSize = true;
            this.labelAvailableCategories.Location = new System.Drawing.Point(12, 29);
            this.labelAvailableCategories.Name = "labelAvailableCategories";
            this.labelAvailableCategories.Size = new System.Drawing.Size(117, 13);
            this.labelAvailableCategories.TabIndex = 0;
            this.labelAvailableCategories.Text = "Categorias Disponíveis";
            // 
            // listAvailableCategories
            // 
            this.listAvailableCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listAvailableCategories.FormattingEnabled = true;
            this.listAvailableCategories.Location = new System.Drawing.Point(15, 45);
            this.listAvailableCategories.Name = "listAvailableCategories";
            this.listAvailableCategories.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listAvailableCategories.Size = new System.Drawing.Size(237, 95);
            this.listAvailableCategories.TabIndex = 1;
            this.listAvailableCategories.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listAvailableCategories_MouseDoubleClick);
            // 
            // groupDates
            // 
            this.groupDates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDates.Controls.Add(this.dateTo);
            this.groupDates.Controls.Add(this.dateFrom);
            this.groupDates.Controls.Add(this.labelTo);
            this.groupDates.Controls.Add(this.labelFrom);
            this.groupDates.Location = new System.Drawing.Point(3, 3);
            this.groupDates.Name = "groupDates";
            this.groupDates.Size = new System.Drawing.Size(575, 58);
            this.groupDates.TabIndex = 0;
            this.groupDates.TabStop = false;
            this.groupDates.Text = "Movimentações entre: ";
            // 
            // dateTo
            // 
            this.dateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTo.Location = new System.Drawing.Point(325, 24);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(156, 20);
            this.dateTo.TabIndex = 3;
            // 
            // dateFrom
            // 
            this.dateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateFrom.Location = new System.Drawing.Point(49, 22);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(156, 20);
            this.dateFrom.TabIndex = 1;
            this.dateFrom.ValueChanged += new System.EventHandler(this.dateFrom_ValueChanged);
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(291, 26);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(26, 13);
            this.labelTo.TabIndex = 2;
            this.labelTo.Text = "até";
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(17, 26);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(24, 13);
            this.labelFrom.TabIndex = 0;
            this.labelFrom.Text = "De:";
            // 
            // groupAccounts
            // 
            this.groupAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupAccounts.Controls.Add(this.pictureExcludeAllAccounts);
            this.groupAccounts.Controls.Add(this.pictureIncludeAllAccounts);
            this.groupAccounts.Controls.Add(this.pictureExcludeAccount);
            this.groupAccounts.Controls.Add(this.pictureIncludeAccount);
            this.groupAccounts.Controls.Add(this.cbxCurrencies);
            this.groupAccounts.Controls.Add(this.lblCurrency);
            this.groupAccounts.Controls.Add(this.lblSelectedAccounts);
            this.groupAccounts.Controls.Add(this.lblAvailableAccounts);
            this.groupAccounts.Controls.Add(this.listSelectedAccounts);
            this.groupAccounts.Controls.Add(this.listAvailableAccounts);
            this.groupAccounts.Location = new System.Drawing.Point(3, 325);
            this.groupAccounts.Name = "groupAccounts";
            this.groupAccounts.Size = new System.Drawing.Size(575, 184);
            this.groupAccounts.TabIndex = 3;
            this.groupAccounts.TabStop = false;
            this.groupAccounts.Text = "Contas";
            // 
            // pictureExcludeAllAccounts
            // 
            this.pictureExcludeAllAccounts.Image = global::BRIRETO.Presentation.Properties.Resources.arrow_remove_all;
            this.pictureExcludeAllAccounts.Location = new System.Drawing.Point(271, 152);
            this.pictureExcludeAllAccounts.Name = "pictureExcludeAllAccounts";
            this.pictureExcludeAllAccounts.Size = new System.Drawing.Size(40, 20);
            this.pictureExcludeAllAccounts.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureExcludeAllAccounts.TabIndex = 10;
            this.pictureExcludeAllAccounts.TabStop = false;
            this.pictureExcludeAllAccounts.TooltipText = "Excluir todas as contas";
            this.pictureExcludeAllAccounts.Click += new System.EventHandler(this.pictureExcludeAllAccounts_Click);
            // 
            // pictureIncludeAllAccounts
            // 
            this.pictureIncludeAllAccounts.Image = global::BRIRETO.Presentation.Properties.Resources.arrow_add_all;
            this.pictureIncludeAllAccounts.Location = new System.Drawing.Point(271, 77);
            this.pictureIncludeAllAccounts.Name = "pictureIncludeAllAccounts";
            this.pictureIncludeAllAccounts.Size = new System.Drawing.Size(40, 20);
            this.pictureIncludeAllAccounts.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureIncludeAllAccounts.TabIndex = 9;
            this.pictureIncludeAllAccounts.TabStop = false;
            this.pictureIncludeAllAccounts.TooltipText = "Incluir todas as contas";
            this.pictureIncludeAllAccounts.Click += new System.EventHandler(this.pictureIncludeAllAccounts_Click);
            // 
            // pictureExcludeAccount
            // 
            this.pictureExcludeAccount.Image = global::BRIRETO.Presentation.Properties.Resources.arrow_remove;
            this.pictureExcludeAccount.Location = new System.Drawing.Point(271, 127);
            this.pictureExcludeAccount.Name = "pictureExcludeAccount";
            this.pictureExcludeAccount.Size = new System.Drawing.Size(40, 20);
            this.pictureExcludeAccount.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureExcludeAccount.TabIndex = 8;
            this.pictureExcludeAccount.TabStop = false;
            this.pictureExcludeAccount.TooltipText = "Excluir esta conta";
            this.pictureExcludeAccount.Click += new System.EventHandler(this.pictureExcludeAccount_Click);
            // 
            // pictureIncludeAccount
            // 
            this.pictureIncludeAccount.Image = global::BRIRETO.Presentation.Properties.Resources.arrow_add;
            this.pictureIncludeAccount.Location = new System.Drawing.Point(271, 102);
            this.pictureIncludeAccount.Name = "pictureIncludeAccount";
            this.pictureIncludeAccount.Size = new System.Drawing.Size(40, 20);
            this.pictureIncludeAccount.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureIncludeAccount.TabIndex = 7;
            this.pictureIncludeAccount.TabStop = false;
            this.pictureIncludeAccount.TooltipText = "Incluir esta conta";
            this.pictureIncludeAccount.Click += new System.EventHandler(this.pictureIncludeAccount_Click);
            // 
            // cbxCurrencies
            // 
            this.cbxCurrencies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCurrencies.FormattingEnabled = true;
            this.cbxCurrencies.Location = new System.Drawing.Point(61, 25);
            this.cbxCurrencies.Name = "cbxCurrencies";
            this.cbxCurrencies.Size = new System.Drawing.Size(191, 21);
            this.cbxCurrencies.TabIndex = 1;
            this.cbxCurrencies.SelectedIndexChanged += new System.EventHandler(this.cbxCurrencies_SelectedIndexChanged);
            // 
            // lblCurrency
            // 
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Location = new System.Drawing.Point(12, 29);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(43, 13);
            this.lblCurrency.TabIndex = 0;
            this.lblCurrency.Text = "Moeda:";
            // 
            // lblSelectedAccounts
            // 
            this.lblSelectedAccounts.AutoSize = true;
            this.lblSelectedAccounts.Location = new System.Drawing.Point(326, 61);
            this.lblSelectedAccounts.Name = "lblSelectedAccounts";
            this.lblSelectedAccounts.Size = new System.Drawing.Size(108, 13);
            this.lblSelectedAccounts.TabIndex = 4;
            this.lblSelectedAccounts.Text = "Contas Selecionadas";
            // 
            // lblAvailableAccounts
            // 
            this.lblAvailableAccounts.AutoSize = true;
            this.lblAvailableAccounts.Location = new System.Drawing.Point(12, 61);
            this.lblAvailableAccounts.Name = "lblAvailableAccounts";
            this.lblAvailableAccounts.Size = new System.Drawing.Size(100, 13);
            this.lblAvailableAccounts.TabIndex = 2;
            this.lblAvailableAccounts.Text = "Contas Disponíveis";
            // 
            // listSelectedAccounts
            // 
            this.listSelectedAccounts.FormattingEnabled = true;
            this.listSelectedAccounts.Location = new System.Drawing.Point(329, 77);
            this.listSelectedAccounts.Name = "listSelectedAccounts";
            this.listSelectedAccounts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listSelectedAccounts.Size = new System.Drawing.Size(237, 95);
            this.listSelectedAccounts.TabIndex = 5;
            this.listSelectedAccounts.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listSelectedAccounts_MouseDoubleClick);
            // 
            // listAvailableAccounts
            // 
            this.listAvailableAccounts.FormattingEnabled = true;
            this.listAvailableAccounts.Location = new System.Drawing.Point(15, 77);
            this.listAvailableAccounts.Name = "listAvailableAccounts";
            this.listAvailableAccounts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listAvailableAccounts.Size = new System.Drawing.Size(237, 95);
            this.listAvailableAccounts.TabIndex = 3;
            this.listAvailableAccounts.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listAvailableAccounts_MouseDoubleClick);
            // 
            // groupTransactionTypes
            // 
            this.groupTransactionTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupTransactionTypes.Controls.Add(this.chkPayable);
            this.groupTransactionTypes.Controls.Add(this.chkReceivable);
            this.groupTransactionTypes.Controls.Add(this.chkDebit);
            this.groupTransactionTypes.Controls.Add(this.chkCredit);
            this.groupTransactionTypes.Location = new System.Drawing.Point(3, 244);
            this.groupTransactionTypes.Name = "groupTransactionTypes";
            this.groupTransactionTypes.Size = new System.Drawing.Size(575, 68);
            this.groupTransactionTypes.TabIndex = 2;
            this.groupTransactionTypes.TabStop = false;
            this.groupTransactionTypes.Text = "Tipos de Transações";
            // 
            // chkPayable
            // 
            this.chkPayable.AutoSize = true;
            this.chkPayable.Checked = true;
            this.chkPayable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPayable.Location = new System.Drawing.Point(120, 19);
            this.chkPayable.Name = "chkPayable";
            this.chkPayable.Size = new System.Drawing.Size(132, 17);
            this.chkPayable.TabIndex = 2;
            this.chkPayable.Text = "Transações a pagar";
            this.chkPayable.UseVisualStyleBackColor = true;
            this.chkPayable.Click += new System.EventHandler(this.chkPayable_Click);
            // 
            // chkReceivable
            // 
            this.chkReceivable.AutoSize = true;
            this.chkReceivable.Checked = true;
            this.chkReceivable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReceivable.Location = new System.Drawing.Point(120, 42);
            this.chkReceivable.Name = "chkReceivable";
            this.chkReceivable.Size = new System.Drawing.Size(168, 17);
            this.chkReceivable.TabIndex = 3;
            this.chkReceivable.Text = "Transações a receber";
            this.chkReceivable.UseVisualStyleBackColor = true;
            this.chkReceivable.Click += new System.EventHandler(this.chkReceivable_Click);
            // 
            // chkDebit
            // 
            this.chkDebit.AutoSize = true;
            this.chkDebit.Checked = true;
            this.chkDebit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDebit.Location = new System.Drawing.Point(15, 42);
            this.chkDebit.Name = "chkDebit";
            this.chkDebit.Size = new System.Drawing.Size(59, 17);
            this.chkDebit.TabIndex = 1;
            this.chkDebit.Text = "Débito";
            this.chkDebit.UseVisualStyleBackColor = true;
            this.chkDebit.Click += new System.EventHandler(this.chkDebit_Click);
            // 
            // chkCredit
            // 
            this.chkCredit.AutoSize = true;
            this.chkCredit.Checked = true;
            this.chkCredit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCredit.Location = new System.Drawing.Point(15, 19);
            this.chkCredit.Name = "chkCredit";
            this.chkCredit.Size = new System.Drawing.Size(57, 17);
            this.chkCredit.TabIndex = 0;
            this.chkCredit.Text = "Crédito";
            this.chkCredit.UseVisualStyleBackColor = true;
            this.chkCredit.Click += new System.EventHandler(this.chkCredit_Click);
            // 
            // TransactionsReportQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupTransactionTypes);
            this.Controls.Add(this.groupAccounts);
            this.Controls.Add(this.groupCategories);
            this.Controls.Add(this.groupDates);
            this.Name = "TransactionsReportQuery";
            this.Size = new System.Drawing.Size(582, 512);
            this.groupCategories.ResumeLayout(false);
            this.groupCategories.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureExcludeCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIncludeCategory)).EndInit();
            this.groupDates.ResumeLayout(false);
            this.groupDates.PerformLayout();
            this.groupAccounts.ResumeLayout(false);
            this.groupAccounts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureExcludeAllAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIncludeAllAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureExcludeAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIncludeAccount)).EndInit();
            this.groupTransactionTypes.ResumeLayout(false);
            this.groupTransactionTypes.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupCategories;
        private System.Windows.Forms.Label labelSelectedCategories;
        private System.Windows.Forms.ListBox listSelectedCategories;
        private System.Windows.Forms.Label labelAvailableCategories;
        private System.Windows.Forms.ListBox listAvailableCategories;
        private System.Windows.Forms.GroupBox groupDates;
        private System.Windows.Forms.DateTimePicker dateTo;
        private System.Windows.Forms.DateTimePicker dateFrom;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.GroupBox groupAccounts;
        private System.Windows.Forms.ComboBox cbxCurrencies;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblSelectedAccounts;
        private System.Windows.Forms.Label lblAvailableAccounts;
        private System.Windows.Forms.ListBox listSelectedAccounts;
        private System.Windows.Forms.ListBox listAvailableAccounts;
        private System.Windows.Forms.GroupBox groupTransactionTypes;
        private System.Windows.Forms.CheckBox chkPayable;
        private System.Windows.Forms.CheckBox chkReceivable;
        private System.Windows.Forms.CheckBox chkDebit;
        private System.Windows.Forms.CheckBox chkCredit;
        private GFPictureBox pictureExcludeCategory;
        private GFPictureBox pictureIncludeCategory;
        private GFPictureBox pictureIncludeAccount;
        private GFPictureBox pictureExcludeAccount;
        private GFPictureBox pictureExcludeAllAccounts;
        private GFPictureBox pictureIncludeAllAccounts;
        private BRIRETO.BLL.CategoryBLL categoryBLL;
        private BRIRETO.BLL.CurrencyBLL currencyBLL;
        private BRIRETO.BLL.AccountBLL accountBLL;
    }
}
