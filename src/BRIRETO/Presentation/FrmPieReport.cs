/*
 * A report form that switches one panel between a query view and one of two result views. On load
 * it shows the query view. Next fetches transactions through the transaction BLL using the query's
 * dates, categories, accounts and transaction types, then shows a pie view or a summary view,
 * chosen by the query's PieMode flag. Previous returns to the query view. Each view is created
 * once and reused, so the user's selections persist. Print reads from whichever result view is
 * active, export reads the pie view's graph, and closing the form saves user settings through the
 * main BLL.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Diagnostics;
using BRIRETO.Presentation.Controls;
using BRIRETO.BLL;
using GF.Common.Objects;
using BRIRETO.Localization;
using BRIRETO.Presentation.Utils;

namespace BRIRETO.Presentation
{
  /// <summary>
  /// Pie report form.
  /// </summary>
  public class FrmPieReport : FrmBase
  {
    #region Private fields and methods

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// PieReportQuery control
    /// </summary>
    private PieReportQuery _queryControl;

    /// <summary>
    /// Pie report mode
    /// </summary>
    private PieReportResults _resultsControl;

    /// <summary>
    /// Summary mode
    /// </summary>
    private SummaryResults _summaryControl;

    /// <summary>
    /// Collection of transactions
    /// </summary>
    private List<Transaction> _transactionCollection;

    /// <summary>
    /// Application start and end dates
    /// </summary>
    private DateTime _appStartDate = DateTime.MinValue;
    /// <summary>
    /// Both dates stay at MinValue unless the parameterized constructor supplies them; they seed
    /// the query control the first time it is created.
    /// </summary>
    private DateTime _appEndDate = DateTime.MinValue;

    /// <summary>
    /// Transaction and mainBLL
    /// </summary>
    private TransactionBLL _transactionBLL;
    /// <summary>
    /// Created in the parameterized constructor together with the transaction BLL, and used on
    /// close to save user settings.
    /// </summary>
    private MainBLL _mainBLL;

    /// <summary>
    /// On form close
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FrmGraphReport_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Settings are saved before the form disposes itself.
      _mainBLL.SaveUserSettings();
      Dispose(true);
    }

    /// <summary>
    /// Initialise components
    /// </summary>
    private void InitializeComponent()
    {
      this.panelHolder = new System.Windows.Forms.Panel();
      this.Close_btn = new System.Windows.Forms.Button();
      this.ChartModeBtn = new System.Windows.Forms.Button();
      this.PreviousBtn = new System.Windows.Forms.Button();
      this.QueryBtn = new System.Windows.Forms.Button();
      this.ExportBtn = new System.Windows.Forms.Button();
      this.PrintBtn = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // panelHolder
      // 
      this.panelHolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.panelHolder.AutoScroll = true;
      this.panelHolder.Location = new System.Drawing.Point(1, 1);
      this.panelHolder.Name = "panelHolder";
      this.panelHolder.Size = new System.Drawing.Size(740, 524);
      this.panelHolder.TabIndex = 0;
      // 
      // Close_btn
      // 
      this.Close_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.Close_btn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close_btn.Image = global::BRIRETO.Presentation.Properties.Resources.cancel;
      this.Close_btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.Close_btn.Location = new System.Drawing.Point(660, 529);
      this.Close_btn.Name = "Close_btn";
      this.Close_btn.Size = new System.Drawing.Size(75, 23);
      this.Close_btn.TabIndex = 4;
      this.Close_btn.Text = "GF.Res.Close";
      this.Close_btn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.Close_btn.UseVisualStyleBackColor = true;
      this.Close_btn.Click += new System.EventHandler(this.CloseBtn_Click);
      // 
      // ChartModeBtn
      // 
      this.ChartModeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.ChartModeBtn.Image = global::BRIRETO.Presentation.Properties.Resources.calculator;
      this.ChartModeBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ChartModeBtn.Location = new System.Drawing.Point(7, 529);
      this.ChartModeBtn.Name = "ChartModeBtn";
      this.ChartModeBtn.Size = new System.Drawing.Size(89, 23);
      this.ChartModeBtn.TabIndex = 1;
      this.ChartModeBtn.Text = "GF.Res.ChartMode";
      this.ChartModeBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.ChartModeBtn.UseVisualStyleBackColor = true;
      this.ChartModeBtn.Click += new System.EventHandler(this.CalcBtn_Click);
      // 
      // PreviousBtn
      // 
      this.PreviousBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.PreviousBtn.Image = global::BRIRETO.Presentation.Properties.Resources.left_arrow;
      this.PreviousBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.PreviousBtn.Location = new System.Drawing.Point(520, 529);
      this.PreviousBtn.Name = "PreviousBtn";
      this.PreviousBtn.Size = new System.Drawing.Size(61, 23);
      this.PreviousBtn.TabIndex = 2;
      this.PreviousBtn.Text = "GF.Res.Previous";
      this.PreviousBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.PreviousBtn.UseVisualStyleBackColor = true;
      this.PreviousBtn.Click += new System.EventHandler(this.PreviousBtn_Click);
      // 
      // QueryBtn
      // 
      this.QueryBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.QueryBtn.Image = global::BRIRETO.Presentation.Properties.Resources.right_arrow;
      this.QueryBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.QueryBtn.Location = new System.Drawing.Point(590, 529);
      this.QueryBtn.Name = "QueryBtn";
      this.QueryBtn.Size = new System.Drawing.Size(61, 23);
      this.QueryBtn.TabIndex = 3;
      this.QueryBtn.Text = "GF.Res.Query";
      this.QueryBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.QueryBtn.UseVisualStyleBackColor = true;
      this.QueryBtn.Click += new System.EventHandler(this.QueryBtn_Click);
      // 
      // ExportBtn
      // 
      this.ExportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.ExportBtn.Image = global::BRIRETO.Presentation.Properties.Resources.export;
      this.ExportBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ExportBtn.Location = new System.Drawing.Point(203, 529);
      this.ExportBtn.Name = "ExportBtn";
      this.ExportBtn.Size = new System.Drawing.Size(111, 23);
      this.ExportBtn.TabIndex = 8;
      this.ExportBtn.Text = "GF.Res.ExportGraph";
      this.ExportBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.ExportBtn.UseVisualStyleBackColor = true;
      this.ExportBtn.Click += new System.EventHandler(this.ExportBtn_Click);
      // 
      // PrintBtn
      // 
      this.PrintBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.PrintBtn.Image = global::BRIRETO.Presentation.Properties.Resources.print;
      this.PrintBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.PrintBtn.Location = new System.Drawing.Point(111, 529);
      this.PrintBtn.Name = "PrintBtn";
      this.PrintBtn.Size = new System.Drawing.Size(78, 23);
      this.PrintBtn.TabIndex = 7;
      this.PrintBtn.Text = "GF.Res.Print";
      this.PrintBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.PrintBtn.UseVisualStyleBackColor = true;
      this.PrintBtn.Click += new System.EventHandler(this.PrintBtn_Click);
      // 
      // FrmGraphReport
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.Close_btn;
      this.ClientSize = new System.Drawing.Size(742, 556);
      this.Controls.Add(this.ExportBtn);
      this.Controls.Add(this.PrintBtn);
      this.Controls.Add(this.ChartModeBtn);
      this.Controls.Add(this.PreviousBtn);
      this.Controls.Add(this.Close_btn);
      this.Controls.Add(this.QueryBtn);
      this.Controls.Add(this.panelHolder);
      this.MinimumSize = new System.Drawing.Size(495, 300);
      this.Name = "FrmGraphReport";
      this.Text = "GF.Res.GraphReportForm";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmGraphReport_FormClosed);
      this.ResizeEnd += new System.EventHandler(this.FrmGraphReport_ResizeEnd);
      this.ResumeLayout(false);

    }

    #endregion


    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public FrmPieReport()
    {
      // This constructor leaves the dates at MinValue and creates no BLL objects.
      _appStartDate = DateTime.MinValue;
      _appEndDate = DateTime.MinValue;
      InitializeComponent();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public FrmPieReport(AppGlobals appGlobals, DateTime startDate, DateTime endDate)
    {
      _appStartDate = DateTime.MinValue;
      _appEndDate = DateTime.MinValue;
      InitializeComponent();
      // The BLL objects need the globals, so they are built only after _appGlobals is set.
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
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // The panel is filled only after base load handling and centering, so the first view shown
      // is always the query view.
      CenterToParent();
      SwitchToQueryMode();
    }

    /// <summary>
    /// Close button handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CloseBtn_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// On form resize end
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FrmGraphReport_ResizeEnd(object sender, EventArgs e)
    {
      // ResizeEnd fires once after the user finishes resizing, so images are refreshed once per
      // resize rather than at every intermediate size.
      _queryControl.RefreshImages();
    }
    #endregion

    #region Functions

    /// <summary>
    /// Swith query control to graph mode
    /// </summary>
    private void SwitchToChartMode()
    {
      // Query is disabled while results are shown, so a new query can only be run after going back
      // with Previous.
      PreviousBtn.Enabled = true;
      QueryBtn.Enabled = false;
      // Both result views are created lazily on first use and then kept for later switches.
      if (_resultsControl == null) _resultsControl = new PieReportResults(_appGlobals);
      if (_summaryControl == null) _summaryControl = new SummaryResults(_appGlobals);
      // The pie view receives the transactions fetched by QueryBtn_Click plus the currency symbol;
      // the summary view gets only the filter values.
      if (_queryControl.PieMode)
      {
        _resultsControl.SetInfo(_transactionCollection, 
          _queryControl.DateFrom, 
          _queryControl.DateTo, 
          _queryControl.SelectedCategories, 
          _queryControl.SelectedAccounts, 
          _queryControl.TransactionTypes,
          _queryControl.CurrencySymbol);
        // The panel holds at most one view, so the current one is removed before the new one is
        // added; the removed control stays cached in its field.
        if (panelHolder.Controls.Count > 0) panelHolder.Controls.RemoveAt(0);
        panelHolder.Controls.Add(_resultsControl);
        _resultsControl.Dock = DockStyle.Fill;
      }
      else
      {
        _summaryControl.SetInfo(_queryControl.DateFrom, 
          _queryControl.DateTo, 
          _queryControl.SelectedCategories, 
          _queryControl.SelectedAccounts, 
          _queryControl.TransactionTypes);
        if (panelHolder.Controls.Count > 0) panelHolder.Controls.RemoveAt(0);
        panelHolder.Controls.Add(_summaryControl);
        _summaryControl.Dock = DockStyle.Fill;
      }
    }

    /// <summary>
    /// Go to query mode
    /// </summary>
    private void SwitchToQueryMode()
    {
      // Print and export stay disabled until a query returns at least one transaction.
      PrintBtn.Enabled = false;
      ExportBtn.Enabled = false;
      QueryBtn.Enabled = true;
      PreviousBtn.Enabled = false;

      // The first call creates and seeds the query control with the application dates; later calls
      // reuse it unchanged.
      if (_queryControl == null)
      {
        _queryControl = new PieReportQuery(_appGlobals);
        _queryControl.SetInfo(_appStartDate, _appEndDate);
      }
      if (panelHolder.Controls.Count > 0) panelHolder.Controls.RemoveAt(0);
      panelHolder.Controls.Add(_queryControl);
      _queryControl.Dock = DockStyle.Fill;
    }

    /// <summary>
    /// On Previous query button click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PreviousBtn_Click(object sender, EventArgs e)
    {
      SwitchToQueryMode();
    }

    /// <summary>
    /// On Next button click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void QueryBtn_Click(object sender, EventArgs e)
    {
      try
      {
        // The chart view is shown even when no rows come back; only Print and Export depend on the
        // count.
        _transactionCollection = _transactionBLL.GetTransactions(_queryControl.DateFrom,
          _queryControl.DateTo,
          _queryControl.SelectedCategories,
          _queryControl.SelectedAccounts,
          _queryControl.TransactionTypes);
        SwitchToChartMode();
        if (_transactionCollection.Count > 0)
        {
          PrintBtn.Enabled = true;
          // Export is enabled only in pie mode because it saves the pie view's graph image.
          if (_queryControl.PieMode) ExportBtn.Enabled = true;
          else ExportBtn.Enabled = false;
        }
      }
      catch (GFException ex)
      {
        // Only GFException is caught and shown; any other exception propagates out of the handler.
        DisplayError(ex);
      }
    }

    /// <summary>
    /// Print graph
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PrintBtn_Click(object sender, EventArgs e)
    {
      ReportPrinting.ReportDocument reportDocument = new ReportPrinting.ReportDocument();
      // The document name combines the application name, with its ampersand characters removed,
      // and the current date in long format.
      reportDocument.DocumentName = String.Format(Res.printReportFormat,
        Res.appName.Replace(Chars.ampersand, Chars.empty),
        DateTime.Now.ToString(Res.dateLongFormat));
      BRIRETO.Presentation.Utils.TransactionsReportMaker reportMaker = new BRIRETO.Presentation.Utils.TransactionsReportMaker(_appGlobals);

      // The mode string picks the report layout: chart mode passes the transactions and the graph
      // image, while summary mode passes the summary collection.
      if (_queryControl.PieMode)
      {
        reportMaker.Mode = "CHART";
        reportMaker.Transactions = _transactionCollection;
        reportMaker.Period = _resultsControl.Period;
        reportMaker.Categories = _resultsControl.Categories;
        reportMaker.Accounts = _resultsControl.Accounts;
        reportMaker.TransactionTypes = _resultsControl.TransactionTypes;
        reportMaker.PeriodBalance = _resultsControl.PeriodBalance;
        reportMaker.Image = _resultsControl.GraphControl.GetImage();
      }
      else
      {
        reportMaker.Mode = "SUMMARY";
        reportMaker.SummaryCollection = _summaryControl.SummaryCollection;
        reportMaker.Period = _summaryControl.Period;
        reportMaker.Categories = _summaryControl.Categories;
        reportMaker.Accounts = _summaryControl.Accounts;
        reportMaker.TransactionTypes = _summaryControl.TransactionTypes;
        reportMaker.PeriodBalance = _summaryControl.PeriodBalance;
      }
      
      reportDocument.ReportMaker = reportMaker;
      PrintDialog printDialog1 = new PrintDialog();
      printDialog1.Document = reportDocument;
      // Printing happens only if the user confirms the print dialog.
      if (printDialog1.ShowDialog() == DialogResult.OK) reportDocument.Print();
    }

    /// <summary>
    /// Save as image
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ExportBtn_Click(object sender, EventArgs e)
    {
      SaveFileDialog saveFileDialog=new SaveFileDialog();
      saveFileDialog.DefaultExt = Ext.bmp;
      saveFileDialog.Filter = String.Format(Res.saveImage, Res.allFiles);
      // The suggested file name uses the same name-and-date format as the printed document.
      saveFileDialog.FileName = String.Format(Res.printReportFormat,
        Res.appName.Replace(Chars.ampersand, Chars.empty),
        DateTime.Now.ToString(Res.dateLongFormat));
      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        System.Drawing.Image img;
        img = _resultsControl.GraphControl.GetImage();
        // The extension is matched after lowering the case, and each branch returns after saving;
        // a name ending in none of the four extensions saves nothing.
        if (saveFileDialog.FileName.ToLower().EndsWith(Ext.bmp))
        {
          img.Save(saveFileDialog.FileName, ImageFormat.Bmp);
          return;
        }
        if (saveFileDialog.FileName.ToLower().EndsWith(Ext.png))
        {
          img.Save(saveFileDialog.FileName, ImageFormat.Png);
          return;
        }
        if (saveFileDialog.FileName.ToLower().EndsWith(Ext.jpg))
        {
          img.Save(saveFileDialog.FileName, ImageFormat.Jpeg);
          return;
        }
        if (saveFileDialog.FileName.ToLower().EndsWith(Ext.gif)) img.Save(saveFileDialog.FileName, ImageFormat.Gif);
      }
    }

    /// <summary>
    /// try to open windows calculator
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CalcBtn_Click(object sender, EventArgs e)
    {
      Process calculator = new Process();
      // The calculator is started directly from the system directory, without the shell.
      calculator.StartInfo.FileName = System.Environment.SystemDirectory + @"\calc.exe";
      calculator.StartInfo.UseShellExecute = false;
      calculator.Start();
      // The method waits until the calculator is ready for input, then disposes the Process
      // object, which releases the handle but leaves the calculator running.
      calculator.WaitForInputIdle();
      calculator.Dispose();
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    private System.Windows.Forms.Panel panelHolder;
    private System.Windows.Forms.Button Close_btn;
    private System.Windows.Forms.Button ChartModeBtn;
    private System.Windows.Forms.Button PreviousBtn;
    private System.Windows.Forms.Button QueryBtn;
    private System.Windows.Forms.Button ExportBtn;
    private System.Windows.Forms.Button PrintBtn;
  }
}
