/*
 * Drives the main window's report forms the way a user would, and checks what each one shows,
 * exports and prints. Start must run first: it opens the main window, sets frm, g, food and car,
 * and adds transactions to the first account. Each test then opens a report with Open, picks query
 * options by invoking handlers by name, and runs the query. Print sends the print dialog's output
 * to a PostScript file and reads each page back as text through Ghostscript. AssertReport checks
 * that text, and Close shuts the report and then the main window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using GF.Common.Objects;
using BRIRETO.BLL;
using BRIRETO.Localization;
using BRIRETO.Presentation;
using BRIRETO.Presentation.Controls;
using Xunit;

namespace BRIRETO.Tests
{
	/// <summary>
	/// The transactions report, the pie chart and the summary, opened as the main window opens them.
	/// </summary>
	public class ReportTests
	{
		private FrmMain frm;
		private AppGlobals g;
		/// <summary>
		/// food and car are the data file's first two categories.
		/// </summary>
		private Category food, car;

		/// <summary>Starts the main window with the given transactions on its account, today.</summary>
		private void Start(params (TransactionType type, int category, string value, string comments)[] transactions)
		{
			frm = Ui.StartMain();
			g = Ui.Globals(frm);
			food = g.DataFile.Categories[0];
			car = g.DataFile.Categories[1];
			TransactionBLL tbll = new TransactionBLL(g);
			// Each transaction gets a time one minute after the one before it: the first is 9:00
			// AM and the third is 9:02 AM.
			int minute = 0;
			foreach (var t in transactions)
				tbll.AddCreditOrDebit(t.type, g.DataFile.Accounts[0], t.category == 0 ? food : car, t.value, t.comments,
					DateTime.Today, string.Format("9:{0:00} AM", minute++));
		}

		private T Open<T>(string handler) where T : Form
		{
			Ui.Click(frm, handler);
			// Pending window messages are processed before the open forms are searched. Last then
			// takes the most recently added form of type T.
			Application.DoEvents();
			return Application.OpenForms.OfType<T>().Last();
		}

		private void Close(Form report)
		{
			report.Close();
			Ui.Close(frm);
		}

		private static string TempFile(string extension)
		{
			// A GUID in "N" format is 32 hex digits with no hyphens, which gives a unique name in
			// the temp folder.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
		}

		/// <summary>
		/// Presses the report's Print button and, in the print dialog, prints to a PostScript file on the default printer;
		/// gives back the file and the text of each of its pages (Ghostscript's txtwrite), spaces run together.
		/// </summary>
		private static (string postScript, List<string> pages) Print(Form report)
		{
			string ps = TempFile(".ps");
			using (new DialogHelper(f =>
			{
				// The callback reaches the PrintDialog through f's "owner" member. It points the
				// dialog's document at the ps file and then answers OK.
				PrinterSettings printer = ((PrintDialog)Ui.Get<CommonDialog>(f, "owner")).Document.PrinterSettings;
				printer.PrintToFile = true;
				printer.PrintFileName = ps;
				DialogHelper.Answer(DialogResult.OK)(f);
			}))
				Ui.Click(report, "PrintBtn_Click");
			string postScript = File.ReadAllText(ps);
			// The page count comes from the "%%Pages:" comment. If that comment is missing, the
			// group's value is empty and int.Parse throws.
			int count = int.Parse(Regex.Match(postScript, @"%%Pages: (\d+)").Groups[1].Value);
			// ToList runs the lazy Select at once, so every page is read before the file is
			// deleted below.
			List<string> pages = Enumerable.Range(1, count).Select(page =>
			{
				// Ghostscript runs once per page, with 1-based page numbers. txtwrite extracts the
				// page's text, and "-sOutputFile=-" sends it to standard output.
				ProcessStartInfo gs = new ProcessStartInfo("gs", string.Format("-q -dNOPAUSE -dBATCH -dSAFER -dFirstPage={0} -dLastPage={0} -sDEVICE=txtwrite -sOutputFile=- \"{1}\"", page, ps))
					{ UseShellExecute = false, RedirectStandardOutput = true };
				using (Process process = Process.Start(gs))
					return Flat(process.StandardOutput.ReadToEnd());
			}).ToList();
			File.Delete(ps);
			return (postScript, pages);
		}

		private static string Flat(string text)
		{
			// Every run of whitespace, newlines included, becomes one space, so "a\n  b" becomes
			// "a b". Expected strings go through this too, so both sides compare the same way.
			return Regex.Replace(text, @"\s+", " ");
		}

		/// <summary>Each page has the report's header and footer; the first the query's lines, the last the period balance.</summary>
		private static void AssertReport(List<string> pages, string period, string categories, string accounts, string types, string balance)
		{
			foreach (string page in pages)
				foreach (string text in new[] { Res.appName + " - " + Res.transactionsReport, Res.page, Res.generatedAtFormat(DateTime.Now.ToLongDateString()), Res.website })
					Assert.Contains(Flat(text), page);
			// The query's lines are expected only on the first page, and the balance only on the
			// last.
			foreach (string line in new[] { Res.report_period + ": " + period, Res.report_categories + ": " + categories, Res.report_account + ": " + accounts, Res.report_transactionTypes + ": " + types })
				Assert.Contains(Flat(line), pages[0]);
			Assert.Contains(Flat(balance), pages.Last());
		}

		[Fact]
		public void TransactionsReportShowsExportsAndPrintsTheChosenTransactions()
		{
			// Food gets a credit of 5 and a debit of 2, and car gets a debit of 7.
			Start((TransactionType.Credit, 0, "5", "first"), (TransactionType.Debit, 0, "2", "second"), (TransactionType.Debit, 1, "7", "car"));
			FrmTransactionsReport report = Open<FrmTransactionsReport>("btnShowTransactionsReport_Click");
			TransactionsReportQuery query = Ui.Get<TransactionsReportQuery>(report, "_queryControl");
			// Only food is included, so the query should return "first" and "second" but not
			// "car".
			Ui.Get<ListBox>(query, "listAvailableCategories").SelectedItem = food;
			Ui.Click(query, "pictureIncludeCategory_Click");
			Ui.Click(report, "QueryBtn_Click");

			Assert.Equal(new[] { "first", "second" }, Ui.Get<List<Transaction>>(report, "_transactionCollection").Select(t => t.Comments));
			Assert.Equal(Res.numberOfTransactionsMessageManyFormat(2), Ui.Get<Label>(report, "lblNumberOfTransactions").Text);

			string xml = TempFile(".xml"), csv = TempFile(".csv");
			// The four handlers answer the dialogs in order: choose the xml file, OK, choose the
			// csv file, OK. Texts[3] is therefore the message shown after the csv export.
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.ChooseFile(xml), DialogHelper.Answer(DialogResult.OK), DialogHelper.ChooseFile(csv), DialogHelper.Answer(DialogResult.OK)))
			{
				Ui.Click(report, "ExportBtn_Click");
				Ui.Click(report, "ExportBtn_Click");
				Assert.Equal(Res.exportSuccessfulFormat(csv), dialogs.Texts[3]);
			}
			XmlDocument exported = new XmlDocument();
			exported.Load(xml);
			// The XML root holds one element per exported transaction.
			Assert.Equal(2, exported.DocumentElement.ChildNodes.Count);
			string[] lines = File.ReadAllLines(csv);
			// Three lines are expected: a header and two rows, with "second" in the last row.
			Assert.Equal(3, lines.Length);
			Assert.Contains("second", lines[2]);

			TransactionsReportResults results = Ui.Get<TransactionsReportResults>(report, "_resultsControl");
			List<string> pages = Print(report).pages;
			AssertReport(pages, results.Period, results.Categories, results.Accounts, results.TransactionTypes, results.PeriodBalance);
			// The spaces around each word keep it from matching inside a longer word.
			Assert.Contains(" first ", pages[0]);
			Assert.Contains(" second ", pages[0]);
			Assert.DoesNotContain(" car ", pages[0]);

			// a long report goes on over the next pages
			TransactionBLL tbll = new TransactionBLL(g);
			// Sixty more food debits, all at 10:00 AM, make the printout run past one page.
			for (int i = 0; i < 60; i++)
				tbll.AddCreditOrDebit(TransactionType.Debit, g.DataFile.Accounts[0], food, "1", "n" + i, DateTime.Today, "10:00 AM");
			Ui.Click(report, "QueryBtn_Click");
			pages = Print(report).pages;
			Assert.True(pages.Count > 1);
			AssertReport(pages, results.Period, results.Categories, results.Accounts, results.TransactionTypes, results.PeriodBalance);
			// Each "n" + i must appear on exactly one page, so no row is lost or repeated at a
			// page break. The spaces keep " n1 " from matching "n10".
			Assert.All(Enumerable.Range(0, 60), i => Assert.Single(pages, page => page.Contains(" n" + i + " ")));
			File.Delete(xml);
			File.Delete(csv);
			Close(report);
		}

		[Fact]
		public void TransactionsReportNeedsACategoryAndAnAccount()
		{
			Start((TransactionType.Credit, 0, "5", "first"));
			FrmTransactionsReport report = Open<FrmTransactionsReport>("btnShowTransactionsReport_Click");
			TransactionsReportQuery query = Ui.Get<TransactionsReportQuery>(report, "_queryControl");
			// Each of the two queries is expected to raise one error message, and each is answered
			// with OK.
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.Answer(DialogResult.OK), DialogHelper.Answer(DialogResult.OK)))
			{
				// The first query has no category included. The second has food included but every
				// account excluded.
				Ui.Click(report, "QueryBtn_Click");
				Ui.Get<ListBox>(query, "listAvailableCategories").SelectedItem = food;
				Ui.Click(query, "pictureIncludeCategory_Click");
				Ui.Click(query, "pictureExcludeAllAccounts_Click");
				Ui.Click(report, "QueryBtn_Click");
				Assert.Equal(new[] { Res.exception_at_least_one_category, Res.exception_at_least_one_account }, dialogs.Texts);
			}
			// After the failed queries, the query panel is still shown and printing stays
			// disabled.
			Assert.Same(query, Ui.Get<Panel>(report, "panelHolder").Controls[0]);
			Assert.False(Ui.Get<Button>(report, "PrintBtn").Enabled);
			Close(report);
		}

		[Fact]
		public void PieChartDrawsACategorySliceSavesTheGraphAndPrintsIt()
		{
			// Food gets credits of 5 (pay) and a debit of 2, and car gets a credit of 3.
			Start((TransactionType.Credit, 0, "5", "pay"), (TransactionType.Credit, 1, "3", "sold"), (TransactionType.Debit, 0, "2", "spent"));
			FrmPieReport report = Open<FrmPieReport>("btnPieCharts_Click");
			PieReportQuery query = Ui.Get<PieReportQuery>(report, "_queryControl");
			// Income by split keeps only credits, so the slices are expected to be 5 and 3, and
			// the balance 5 + 3 = 8.
			Ui.Get<RadioButton>(query, "rbIncomeBySplit").PerformClick();
			Ui.Click(report, "QueryBtn_Click");
			Application.DoEvents();

			PieReportResults results = Ui.Get<PieReportResults>(report, "_resultsControl");
			Assert.Equal(new[] { 5.0, 3.0 }, results.GraphControl.GraphPane.CurveList.Cast<ZedGraph.PieItem>().Select(s => s.Value));
			string symbol = g.DataFile.Accounts[0].Currency.Symbol;
			// The balance string is the account's currency symbol followed by 8 in the "#,##0.00"
			// format, giving 8.00.
			Assert.Equal(Res.periodBalanceFormat(string.Format("{0}{1:#,##0.00}", symbol, 8m)), results.PeriodBalance);

			string png = TempFile(".png");
			using (new DialogHelper(DialogHelper.ChooseFile(png)))
				Ui.Click(report, "ExportBtn_Click");
			using (Image image = Image.FromFile(png))
			{
				Assert.Equal(ImageFormat.Png, image.RawFormat);
				// The saved PNG must match the graph control's size in pixels.
				Assert.Equal(results.GraphControl.Size, image.Size);
			}

			var printed = Print(report);
			AssertReport(printed.pages, results.Period, results.Categories, results.Accounts, results.TransactionTypes, results.PeriodBalance);
			// The PostScript must hold an image with the graph control's width and height, which
			// shows the graph was printed at that size.
			Assert.Contains(string.Format("/Width {0} /Height {1}", results.GraphControl.Width, results.GraphControl.Height), Flat(printed.postScript));
			File.Delete(png);
			Close(report);
		}

		[Fact]
		public void SummaryTotalsEachCategoryAndPrintsThem()
		{
			// Food gets credits of 5 and 4, and car gets a debit of 3.
			Start((TransactionType.Credit, 0, "5", "pay"), (TransactionType.Credit, 0, "4", "bonus"), (TransactionType.Debit, 1, "3", "spent"));
			FrmPieReport report = Open<FrmPieReport>("btnPieCharts_Click");
			PieReportQuery query = Ui.Get<PieReportQuery>(report, "_queryControl");
			// This option shows the summary control in the panel instead of the pie chart.
			Ui.Get<RadioButton>(query, "rbIncomeAndExpenseBySplit").PerformClick();
			Ui.Click(report, "QueryBtn_Click");

			SummaryResults summary = Ui.Get<SummaryResults>(report, "_summaryControl");
			Assert.Same(summary, Ui.Get<Panel>(report, "panelHolder").Controls[0]);
			SummaryInfo foodSummary = summary.SummaryCollection.Single(s => s.CategoryName == food.Name);
			Assert.Equal(2, foodSummary.NumberOfTransactions);
			// Food's two credits add up to 5 + 4 = 9.
			Assert.Equal(9m, foodSummary.Total);
			Assert.Equal(0, summary.SummaryCollection.Single(s => s.CategoryName == car.Name).NumberOfTransactions);

			List<string> pages = Print(report).pages;
			AssertReport(pages, summary.Period, summary.Categories, summary.Accounts, summary.TransactionTypes, summary.PeriodBalance);
			// A summary row prints as the name, the count, then the symbol joined to the total.
			Assert.Contains(string.Format(" {0} 2 {1}{2} ", food.Name, foodSummary.CurrencySymbol, foodSummary.Total), pages[0]);

			// no category chosen: an empty list, and no summary line
			summary.SetInfo(DateTime.Today, DateTime.Today, new List<Category>(), g.DataFile.Accounts, query.TransactionTypes);
			Assert.Equal(string.Empty, summary.Categories);
			Assert.Empty(summary.SummaryCollection);
			Close(report);
		}
	}
}
