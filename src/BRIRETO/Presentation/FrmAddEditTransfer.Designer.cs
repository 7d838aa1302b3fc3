namespace BRIRETO.Presentation
{
    public partial class FrmAddEditTransfer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        private void InitializeComponent()
        {
            this._valueLabel = new System.Windows.Forms.Label();
            this._valueTextBox = new System.Windows.Forms.Sample.DecimalTextBox();
            this._inAccountComboBox = new System.Windows.Forms.ComboBox();
            this._inAccountLabel = new System.Windows.Forms.Label();
            this._dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this._dateLabel = new System.Windows.Forms.Label();
            this._timeLabel = new System.Windows.Forms.Label();
            this._noteLabel = new System.Windows.Forms.Label();
            this._cancelButton = new System.Windows.Forms.Button();
            this._saveButton = new System.Windows.Forms.Button();
            this._valueCurrLabel = new System.Windows.Forms.Label();
            this._calcButton = new System.Windows.Forms.Button();
            this._categoryComboBox = new System.Windows.Forms.ComboBox();
            this._categoryLinkLabel = new System.Windows.Forms.LinkLabel();
            this._categoryGroupBox = new System.Windows.Forms.GroupBox();
            this._categoryLabel = new System.Windows.Forms.Label();
            this._accountsGroupBox = new System.Windows.Forms.GroupBox();
            this._transferLabel = new System.Windows.Forms.Label();
            this._transferPictureBox = new System.Windows.Forms.PictureBox();
            this._outAccountNameLabel = new System.Windows.Forms.Label();
            this._outAccountLabel = new System.Windows.Forms.Label();
            this._outAccountComboBox = new System.Windows.Forms.ComboBox();
            this._inAccountNameLabel = new System.Windows.Forms.Label();
            this._dateGroupBox = new System.Windows.Forms.GroupBox();
            this._valueGroupBox = new System.Windows.Forms.GroupBox();
            this._rValueLabel = new System.Windows.Forms.Label();
            this._rValueTextBox = new System.Windows.Forms.Sample.DecimalTextBox();
            this._rValueCurrLabel = new System.Windows.Forms.Label();
            this._noteTextBox = new System.Windows.Forms.TextBox();
            this._timeTextBox = new System.Windows.Forms.MaskedTextBox();
            this._categoryGroupBox.SuspendLayout();
            this._accountsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._transferPictureBox)).BeginInit();
            this._dateGroupBox.SuspendLayout();
            this._valueGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _valueLabel
            // 
            this._valueLabel.AutoSize = true;
            this._valueLabel.Location = new System.Drawing.Point(15, 34);
            this._valueLabel.Name = "_valueLabel";
            this._valueLabel.Size = new System.Drawing.Size(83, 13);
            this._valueLabel.TabIndex = 0;
            // 
            // _valueTextBox
            // 
            this._valueTextBox.Font = new System.Drawing.Font(this.Font.FontFamily, 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._valueTextBox.Location = new System.Drawing.Point(203, 22);
            this._valueTextBox.Name = "_valueTextBox";
            this._valueTextBox.Size = new System.Drawing.Size(168, 38);
            this._valueTextBox.TabIndex = 2;
            this._valueTextBox.TextChanged += new System.EventHandler(this._valueTextBox_TextChanged);
            // 
            // _inAccountComboBox
            // 
            this._inAccountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._inAccountComboBox.FormattingEnabled = true;
            this._inAccountComboBox.Location = new System.Drawing.Point(139, 42);
            this._inAccountComboBox.Name = "_inAccountComboBox";
            this._inAccountComboBox.Size = new System.Drawing.Size(282, 21);
            this._inAccountComboBox.TabIndex = 2;
            this._inAccountComboBox.SelectedIndexChanged += new System.EventHandler(this._inAccountComboBox_SelectedIndexChanged);
            // 
            // _inAccountLabel
            // 
            this._inAccountLabel.AutoSize = true;
            this._inAccountLabel.Location = new System.Drawing.Point(15, 46);
            this._inAccountLabel.Name = "_inAccountLabel";
            this._inAccountLabel.Size = new System.Drawing.Size(87, 13);
            this._inAccountLabel.TabIndex = 1;
            // 
            // _dateTimePicker
            // 
            this._dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dateTimePicker.Location = new System.Drawing.Point(139, 24);
            this._dateTimePicker.Name = "_dateTimePicker";
            this._dateTimePicker.Size = new System.Drawing.Size(108, 20);
            this._dateTimePicker.TabIndex = 1;
            // 
            // _dateLabel
            // 
            this._dateLabel.AutoSize = true;
            this._dateLabel.Location = new System.Drawing.Point(15, 28);
            this._dateLabel.Name = "_dateLabel";
            this._dateLabel.Size = new System.Drawing.Size(33, 13);
            this._dateLabel.TabIndex = 0;
            // 
            // _timeLabel
            // 
            this._timeLabel.AutoSize = true;
            this._timeLabel.Location = new System.Drawing.Point(278, 29);
            this._timeLabel.Name = "_timeLabel";
            this._timeLabel.Size = new System.Drawing.Size(33, 13);
            this._timeLabel.TabIndex = 2;
            // 
            // _noteLabel
            // 
            this._noteLabel.AutoSize = true;
            this._noteLabel.Location = new System.Drawing.Point(15, 162);
            this._noteLabel.Name = "_noteLabel";
            this._noteLabel.Size = new System.Drawing.Size(68, 13);
            this._noteLabel.TabIndex = 7;
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Image = global::BRIRETO.Presentation.Properties.Resources.cancel;
            this._cancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._cancelButton.Location = new System.Drawing.Point(372, 491);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(76, 23);
            this._cancelButton.TabIndex = 5;
            this._cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // _saveButton
            // 
            this._saveButton.Image = global::BRIRETO.Presentation.Properties.Resources.ok;
            this._saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._saveButton.Location = new System.Drawing.Point(291, 491);
            this._saveButton.Name = "_saveButton";
            this._saveButton.Size = new System.Drawing.Size(75, 23);
            this._saveButton.TabIndex = 4;
            this._saveButton.UseVisualStyleBackColor = true;
            this._saveButton.Click += new System.EventHandler(this._saveButton_Click);
            // 
            // _valueCurrLabel
            // 
            this._valueCurrLabel.AutoSize = true;
            this._valueCurrLabel.Font = new System.Drawing.Font(this.Font.FontFamily, 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._valueCurrLabel.Location = new System.Drawing.Point(133, 25);
            this._valueCurrLabel.Name = "_valueCurrLabel";
            this._valueCurrLabel.Size = new System.Drawing.Size(131, 31);
            this._valueCurrLabel.TabIndex = 1;
            // 
            // _calcButton
            // 
            this._calcButton.AutoSize = true;
            this._calcButton.Image = global::BRIRETO.Presentation.Properties.Resources.calculator;
            this._calcButton.Location = new System.Drawing.Point(387, 53);
            this._calcButton.Name = "_calcButton";
            this._calcButton.Size = new System.Drawing.Size(30, 30);
            this._calcButton.TabIndex = 6;
            this._calcButton.UseVisualStyleBackColor = true;
            this._calcButton.Click += new System.EventHandler(this._calcButton_Click);
            // 
            // _categoryComboBox
            // 
            this._categoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._categoryComboBox.FormattingEnabled = true;
            this._categoryComboBox.Location = new System.Drawing.Point(139, 19);
            this._categoryComboBox.MaxDropDownItems = 30;
            this._categoryComboBox.Name = "_categoryComboBox";
            this._categoryComboBox.Size = new System.Drawing.Size(282, 21);
            this._categoryComboBox.TabIndex = 1;
            // 
            // _categoryLinkLabel
            // 
            this._categoryLinkLabel.AutoSize = true;
            this._categoryLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this._categoryLinkLabel.Location = new System.Drawing.Point(136, 43);
            this._categoryLinkLabel.Name = "_categoryLinkLabel";
            this._categoryLinkLabel.Size = new System.Drawing.Size(154, 13);
            this._categoryLinkLabel.TabIndex = 2;
            this._categoryLinkLabel.TabStop = true;
            this._categoryLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._categoryLinkLabel_LinkClicked);
            // 
            // _categoryGroupBox
            // 
            this._categoryGroupBox.Controls.Add(this._categoryLabel);
            this._categoryGroupBox.Controls.Add(this._categoryLinkLabel);
            this._categoryGroupBox.Controls.Add(this._categoryComboBox);
            this._categoryGroupBox.Location = new System.Drawing.Point(15, 189);
            this._categoryGroupBox.Name = "_categoryGroupBox";
            this._categoryGroupBox.Size = new System.Drawing.Size(433, 68);
            this._categoryGroupBox.TabIndex = 2;
            this._categoryGroupBox.TabStop = false;
            // 
            // _categoryLabel
            // 
            this._categoryLabel.AutoSize = true;
            this._categoryLabel.Location = new System.Drawing.Point(15, 27);
            this._categoryLabel.Name = "_categoryLabel";
            this._categoryLabel.Size = new System.Drawing.Size(55, 13);
            this._categoryLabel.TabIndex = 0;
            // 
            // _accountsGroupBox
            // 
            this._accountsGroupBox.Controls.Add(this._transferLabel);
            this._accountsGroupBox.Controls.Add(this._transferPictureBox);
            this._accountsGroupBox.Controls.Add(this._outAccountNameLabel);
            this._accountsGroupBox.Controls.Add(this._outAccountLabel);
            this._accountsGroupBox.Controls.Add(this._outAccountComboBox);
            this._accountsGroupBox.Controls.Add(this._inAccountNameLabel);
            this._accountsGroupBox.Controls.Add(this._inAccountLabel);
            this._accountsGroupBox.Controls.Add(this._inAccountComboBox);
            this._accountsGroupBox.Location = new System.Drawing.Point(15, 8);
            this._accountsGroupBox.Name = "_accountsGroupBox";
            this._accountsGroupBox.Size = new System.Drawing.Size(433, 108);
            this._accountsGroupBox.TabIndex = 0;
            this._accountsGroupBox.TabStop = false;
            // 
            // _transferLabel
            // 
            this._transferLabel.AutoSize = true;
            this._transferLabel.Location = new System.Drawing.Point(36, 21);
            this._transferLabel.Name = "_transferLabel";
            this._transferLabel.Size = new System.Drawing.Size(72, 13);
            this._transferLabel.TabIndex = 0;
            // 
            // _transferPictureBox
            // 
            this._transferPictureBox.Image = global::BRIRETO.Presentation.Properties.Resources.transferMoney;
            this._transferPictureBox.Location = new System.Drawing.Point(18, 19);
            this._transferPictureBox.Name = "_transferPictureBox";
            this._transferPictureBox.Size = new System.Drawing.Size(16, 16);
            this._transferPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._transferPictureBox.TabIndex = 9;
            this._transferPictureBox.TabStop = false;
            // 
            // _outAccountNameLabel
            // 
            this._outAccountNameLabel.AutoSize = true;
            this._outAccountNameLabel.Location = new System.Drawing.Point(136, 78);
            this._outAccountNameLabel.Name = "_outAccountNameLabel";
            this._outAccountNameLabel.Size = new System.Drawing.Size(138, 13);
            this._outAccountNameLabel.TabIndex = 6;
            // 
            // _outAccountLabel
            // 
            this._outAccountLabel.AutoSize = true;
            this._outAccountLabel.Location = new System.Drawing.Point(15, 78);
            this._outAccountLabel.Name = "_outAccountLabel";
            this._outAccountLabel.Size = new System.Drawing.Size(90, 13);
            this._outAccountLabel.TabIndex = 4;
            // 
            // _outAccountComboBox
            // 
            this._outAccountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._outAccountComboBox.FormattingEnabled = true;
            this._outAccountComboBox.Location = new System.Drawing.Point(139, 74);
            this._outAccountComboBox.Name = "_outAccountComboBox";
            this._outAccountComboBox.Size = new System.Drawing.Size(282, 21);
            this._outAccountComboBox.TabIndex = 5;
            this._outAccountComboBox.SelectedIndexChanged += new System.EventHandler(this._outAccountComboBox_SelectedIndexChanged);
            // 
            // _inAccountNameLabel
            // 
            this._inAccountNameLabel.AutoSize = true;
            this._inAccountNameLabel.Location = new System.Drawing.Point(136, 46);
            this._inAccountNameLabel.Name = "_inAccountNameLabel";
            this._inAccountNameLabel.Size = new System.Drawing.Size(85, 13);
            this._inAccountNameLabel.TabIndex = 3;
            // 
            // _dateGroupBox
            // 
            this._dateGroupBox.Controls.Add(this._timeTextBox);
            this._dateGroupBox.Controls.Add(this._dateTimePicker);
            this._dateGroupBox.Controls.Add(this._dateLabel);
            this._dateGroupBox.Controls.Add(this._timeLabel);
            this._dateGroupBox.Location = new System.Drawing.Point(15, 122);
            this._dateGroupBox.Name = "_dateGroupBox";
            this._dateGroupBox.Size = new System.Drawing.Size(433, 61);
            this._dateGroupBox.TabIndex = 1;
            this._dateGroupBox.TabStop = false;
            // 
            // _valueGroupBox
            // 
            this._valueGroupBox.Controls.Add(this._rValueLabel);
            this._valueGroupBox.Controls.Add(this._rValueTextBox);
            this._valueGroupBox.Controls.Add(this._rValueCurrLabel);
            this._valueGroupBox.Controls.Add(this._noteTextBox);
            this._valueGroupBox.Controls.Add(this._valueLabel);
            this._valueGroupBox.Controls.Add(this._valueTextBox);
            this._valueGroupBox.Controls.Add(this._noteLabel);
            this._valueGroupBox.Controls.Add(this._calcButton);
            this._valueGroupBox.Controls.Add(this._valueCurrLabel);
            this._valueGroupBox.Location = new System.Drawing.Point(15, 263);
            this._valueGroupBox.Name = "_valueGroupBox";
            this._valueGroupBox.Size = new System.Drawing.Size(433, 222);
            this._valueGroupBox.TabIndex = 3;
            this._valueGroupBox.TabStop = false;
            // 
            // _rValueLabel
            // 
            this._rValueLabel.AutoSize = true;
            this._rValueLabel.Location = new System.Drawing.Point(15, 89);
            this._rValueLabel.Name = "_rValueLabel";
            this._rValueLabel.Size = new System.Drawing.Size(86, 13);
            this._rValueLabel.TabIndex = 3;
            // 
            // _rValueTextBox
            // 
            this._rValueTextBox.Font = new System.Drawing.Font(this.Font.FontFamily, 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rValueTextBox.Location = new System.Drawing.Point(203, 77);
            this._rValueTextBox.Name = "_rValueTextBox";
            this._rValueTextBox.Size = new System.Drawing.Size(168, 38);
            this._rValueTextBox.TabIndex = 5;
            // 
            // _rValueCurrLabel
            // 
            this._rValueCurrLabel.AutoSize = true;
            this._rValueCurrLabel.Font = new System.Drawing.Font(this.Font.FontFamily, 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rValueCurrLabel.Location = new System.Drawing.Point(133, 80);
            this._rValueCurrLabel.Name = "_rValueCurrLabel";
            this._rValueCurrLabel.Size = new System.Drawing.Size(188, 31);
            this._rValueCurrLabel.TabIndex = 4;
            // 
            // _noteTextBox
            // 
            this._noteTextBox.AcceptsReturn = true;
            this._noteTextBox.Location = new System.Drawing.Point(139, 131);
            this._noteTextBox.Multiline = true;
            this._noteTextBox.Name = "_noteTextBox";
            this._noteTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._noteTextBox.Size = new System.Drawing.Size(282, 75);
            this._noteTextBox.TabIndex = 8;
            // 
            // _timeTextBox
            // 
            this._timeTextBox.Culture = new System.Globalization.CultureInfo("");
            this._timeTextBox.Location = new System.Drawing.Point(317, 24);
            this._timeTextBox.Name = "_timeTextBox";
            this._timeTextBox.Size = new System.Drawing.Size(37, 20);
            this._timeTextBox.TabIndex = 3;
            // 
            // FrmAddEditTransfer
            // 
            this.AcceptButton = this._saveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(460, 520);
            this.Controls.Add(this._valueGroupBox);
            this.Controls.Add(this._dateGroupBox);
            this.Controls.Add(this._accountsGroupBox);
            this.Controls.Add(this._categoryGroupBox);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._saveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmAddEditTransfer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this._categoryGroupBox.ResumeLayout(false);
            this._categoryGroupBox.PerformLayout();
            this._accountsGroupBox.ResumeLayout(false);
            this._accountsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._transferPictureBox)).EndInit();
            this._dateGroupBox.ResumeLayout(false);
            this._dateGroupBox.PerformLayout();
            this._valueGroupBox.ResumeLayout(false);
            this._valueGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label _valueLabel;
        private System.Windows.Forms.Sample.DecimalTextBox _valueTextBox;
        private System.Windows.Forms.ComboBox _inAccountComboBox;
        private System.Windows.Forms.Label _inAccountLabel;
        private System.Windows.Forms.DateTimePicker _dateTimePicker;
        private System.Windows.Forms.Label _dateLabel;
        private System.Windows.Forms.Label _timeLabel;
        private System.Windows.Forms.Label _noteLabel;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _saveButton;
        private System.Windows.Forms.Label _valueCurrLabel;
        private System.Windows.Forms.Button _calcButton;
        private System.Windows.Forms.ComboBox _categoryComboBox;
        private System.Windows.Forms.LinkLabel _categoryLinkLabel;
        private System.Windows.Forms.GroupBox _categoryGroupBox;
        private System.Windows.Forms.GroupBox _accountsGroupBox;
        private System.Windows.Forms.GroupBox _dateGroupBox;
        private System.Windows.Forms.GroupBox _valueGroupBox;
        private System.Windows.Forms.Label _categoryLabel;
        private System.Windows.Forms.TextBox _noteTextBox;
        private System.Windows.Forms.Label _inAccountNameLabel;
        private System.Windows.Forms.Label _outAccountNameLabel;
        private System.Windows.Forms.Label _outAccountLabel;
        private System.Windows.Forms.ComboBox _outAccountComboBox;
        private System.Windows.Forms.Label _rValueLabel;
        private System.Windows.Forms.Sample.DecimalTextBox _rValueTextBox;
        private System.Windows.Forms.Label _rValueCurrLabel;
        private System.Windows.Forms.Label _transferLabel;
        private System.Windows.Forms.PictureBox _transferPictureBox;
        private System.Windows.Forms.MaskedTextBox _timeTextBox;
    }
}
