using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BRIRETO.Presentation.Controls;
using BRIRETO.BLL;
using GF.Common.Objects;
using BRIRETO.Localization;
using BRIRETO.Presentation.Utils;

namespace BRIRETO.Presentation
{
  /// <summary>
  /// Transactions report form: the query, then the transactions it selects, to export or print.
  /// </summary>
  public class FrmTransactionsReport : FrmBase
  {
    #region Private fields

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Query and results controls
    /// </summary>
    private TransactionsReportQuery _queryControl;
    private TransactionsReportResults _resultsControl;

    /// <summary>
    /// Transactions the query selected
    /// </summary>
    private List<Transaction> _transactionCollection;

    /// <summary>
    /// Period the report opens with
    /// </summary>
    private DateTime _appStartDate;
    private DateTime _appEndDate;

    private TransactionBLL _transactionBLL;
    private MainBLL _mainBLL;

    private System.Windows.Forms.Panel panelHolder;
    private System.Windows.Forms.Button Close_btn;
    private System.Windows.Forms.Button PreviousBtn;
    private System.Windows.Forms.Button QueryBtn;
    private System.Windows.Forms.Button ExportBtn;
    private System.Windows.Forms.Button PrintBtn;
    private System.Windows.Forms.Label lblNumberOfTransactions;

    private System.Windows.Forms.Button NewButton(string name, System.Drawing.Image image, string text, int x, int width,
      AnchorStyles side, EventHandler click)
    {
      System.Windows.Forms.Button button = new System.Windows.Forms.Button();
      button.Anchor = AnchorStyles.Bottom | side;
      button.Image = image;
      button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      button.Location = new System.Drawing.Point(x, 529);
      button.Name = name;
      button.Size = new System.Drawing.Size(width, 23);
      button.Text = text;
      button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      button.UseVisualStyleBackColor = true;
      button.Click += click;
      return button;
    }

    /// <summary>
    /// Initialise components
    /// </summary>
    private void InitializeComponent()
    {
      this.panelHolder = new System.Windows.Forms.Panel();
      this.PrintBtn = NewButton("PrintBtn", global::BRIRETO.Presentation.Properties.Resources.print, "Print", 7, 78, AnchorStyles.Left, PrintBtn_Click);
      this.ExportBtn = NewButton("ExportBtn", global::BRIRETO.Presentation.Properties.Resources.export, "Export", 92, 90, AnchorStyles.Left, ExportBtn_Click);
      this.PreviousBtn = NewButton("PreviousBtn", global::BRIRETO.Presentation.Properties.Resources.left_arrow, "Previous", 500, 75, AnchorStyles.Right, PreviousBtn_Click);
      this.QueryBtn = NewButton("QueryBtn", global::BRIRETO.Presentation.Properties.Resources.right_arrow, Res.next, 580, 75, AnchorStyles.Right, QueryBtn_Click);
      this.Close_btn = NewButton("Close_btn", global::BRIRETO.Presentation.Properties.Resources.cancel, Res.close, 660, 75, AnchorStyles.Right, CloseBtn_Click);
      this.lblNumberOfTransactions = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // panelHolder
      // 
      this.panelHolder.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.panelHolder.AutoScroll = true;
      this.panelHolder.Location = new System.Drawing.Point(1, 1);
      this.panelHolder.Name = "panelHolder";
      this.panelHolder.Size = new System.Drawing.Size(740, 524);
      this.panelHolder.TabIndex = 0;
      // 
      // Close_btn
      // 
      this.Close_btn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      // 
      // lblNumberOfTransactions
      // 
      this.lblNumberOfTransactions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.lblNumberOfTransactions.Location = new System.Drawing.Point(190, 529);
      this.lblNumberOfTransactions.Name = "lblNumberOfTransactions";
      this.lblNumberOfTransactions.Size = new System.Drawing.Size(300, 23);
      this.lblNumberOfTransactions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // FrmTransactionsReport
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.Close_btn;
      this.ClientSize = new System.Drawing.Size(742, 556);
      this.Controls.AddRange(new Control[] { ExportBtn, PrintBtn, lblNumberOfTransactions, PreviousBtn, Close_btn, QueryBtn, panelHolder });
      this.MinimumSize = new System.Drawing.Size(495, 300);
      this.Name = "FrmTransactionsReport";
      this.Text = Res.transactionsReport;
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmTransactionsReport_FormClosed);
      this.ResizeEnd += new System.EventHandler(this.FrmTransactionsReport_ResizeEnd);
      this.ResumeLayout(false);
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public FrmTransactionsReport(AppGlobals appGlobals, DateTime startDate, DateTime endDate)
    {
      InitializeComponent();
      _appGlobals = appGlobals;
      _appStartDate = startDate;
      _appEndDate = endDate;
      _transactionBLL = new TransactionBLL(_appGlobals);
      _mainBLL = new MainBLL(_appGlobals);
    }
    #endregion

    #region Form's methods

    /// <summary>
    /// On form load
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      CenterToParent();
      SwitchToQueryMode();
    }

    /// <summary>
    /// On form close: keep the column widths
    /// </summary>
    private void FrmTransactionsReport_FormClosed(object sender, FormClosedEventArgs e)
    {
      _mainBLL.SaveUserSettings();
    }

    private void FrmTransactionsReport_ResizeEnd(object sender, EventArgs e)
    {
      if (_queryControl != null) _queryControl.RefreshImages();
    }

    private void CloseBtn_Click(object sender, EventArgs e)
    {
      Close();
    }
    #endregion

    #region Functions

    /// <summary>
    /// Show the query
    /// </summary>
    private void SwitchToQueryMode()
    {
      PrintBtn.Enabled = false;
      ExportBtn.Enabled = false;
      QueryBtn.Enabled = true;
      PreviousBtn.Enabled = false;
      lblNumberOfTransactions.Text = string.Empty;

      if (_queryControl == null)
      {
        _queryControl = new TransactionsReportQuery(_appGlobals);
        _queryControl.SetInfo(_appStartDate, _appEndDate);
      }
      if (panelHolder.Controls.Count > 0) panelHolder.Controls.RemoveAt(0);
      panelHolder.Controls.Add(_queryControl);
      _queryControl.Dock = DockStyle.Fill;
    }

    /// <summary>
    /// Show the transactions the query selected
    /// </summary>
    private void SwitchToResultsMode()
    {
      PreviousBtn.Enabled = true;
      QueryBtn.Enabled = false;
      if (_resultsControl == null) _resultsControl = new TransactionsReportResults(_appGlobals);
      _resultsControl.SetInfo(_transactionCollection,
        _queryControl.DateFrom,
        _queryControl.DateTo,
        _queryControl.SelectedCategories,
        _queryControl.SelectedAccounts,
        _queryControl.TransactionTypes);
      if (panelHolder.Controls.Count > 0) panelHolder.Controls.RemoveAt(0);
      panelHolder.Controls.Add(_resultsControl);
      _resultsControl.Dock = DockStyle.Fill;

      int count = _transactionCollection.Count;
      if (count == 0) lblNumberOfTransactions.Text = String.Format(Res.numberOfTransactionsMessageZero, count);
      else if (count == 1) lblNumberOfTransactions.Text = String.Format(Res.numberOfTransactionsMessageOne, count);
      else lblNumberOfTransactions.Text = Res.numberOfTransactionsMessageManyFormat(count);
      PrintBtn.Enabled = count > 0;
      ExportBtn.Enabled = count > 0;
    }

    private void PreviousBtn_Click(object sender, EventArgs e)
    {
      SwitchToQueryMode();
    }

    /// <summary>
    /// Run the query
    /// </summary>
    private void QueryBtn_Click(object sender, EventArgs e)
    {
      if (_queryControl.DateTo < _queryControl.DateFrom)
      {
        DisplayError(Res.toDateCantBeLessThanFromDate);
        return;
      }
      try
      {
        _transactionCollection = _transactionBLL.GetTransactions(_queryControl.DateFrom,
          _queryControl.DateTo,
          _queryControl.SelectedCategories,
          _queryControl.SelectedAccounts,
          _queryControl.TransactionTypes);
        SwitchToResultsMode();
      }
      catch (GFException ex)
      {
        DisplayError(ex);
      }
    }

    /// <summary>
    /// Print the transactions
    /// </summary>
    private void PrintBtn_Click(object sender, EventArgs e)
    {
      ReportPrinting.ReportDocument reportDocument = new ReportPrinting.ReportDocument();
      reportDocument.DocumentName = String.Format(Res.printReportFormat,
        Res.appName.Replace(Chars.ampersand, Chars.empty),
        DateTime.Now.ToString(Res.dateLongFormat));
      TransactionsReportMaker reportMaker = new TransactionsReportMaker(_appGlobals);
      reportMaker.Transactions = _transactionCollection;
      reportMaker.Period = _resultsControl.Period;
      reportMaker.Categories = _resultsControl.Categories;
      reportMaker.Accounts = _resultsControl.Accounts;
      reportMaker.TransactionTypes = _resultsControl.TransactionTypes;
      reportMaker.PeriodBalance = _resultsControl.PeriodBalance;

      reportDocument.ReportMaker = reportMaker;
      PrintDialog printDialog1 = new PrintDialog();
      printDialog1.Document = reportDocument;
      if (printDialog1.ShowDialog() == DialogResult.OK) reportDocument.Print();
    }

    /// <summary>
    /// Export the transactions to an XML or a CSV file
    /// </summary>
    private void ExportBtn_Click(object sender, EventArgs e)
    {
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.DefaultExt = "xml";
      saveFileDialog.Filter = "XML (*.xml)|*.xml|CSV (*.csv)|*.csv|" + Res.allFiles + "|*.*";
      saveFileDialog.FileName = Res.transactionsReport;
      if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

      string fileName = saveFileDialog.FileName;
      bool csv = Path.GetExtension(fileName).Equals(".csv", StringComparison.OrdinalIgnoreCase);
      File.WriteAllText(fileName,
        csv ? _transactionBLL.GetCsvForExport(_transactionCollection) : _transactionBLL.GetXmlForExport(_transactionCollection),
        Encoding.UTF8);
      MessageBox.Show(this, Res.exportSuccessfulFormat(fileName), Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }
  }
}
