/*
 * Turns transaction data into a printable report. Callers fill the setters first; MakeDocument
 * then reads those fields and uses the ReportPrinting builder to lay out a page header and footer,
 * four filter lines, one body chosen by Mode, and the period balance. In "TABLE" mode the body is
 * a table from GetDataView over the transactions. In "SUMMARY" mode it is a table from
 * GetDataViewSummary over the summary rows. In "CHART" mode it is the stored Image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using GF.Common.Objects;
using ReportPrinting;
using BRIRETO.BLL;
using GF.Common.Utils;
using BRIRETO.Localization;

namespace BRIRETO.Presentation.Utils
{
	public class TransactionsReportMaker : IReportMaker
	{
		private AppGlobals _appGlobals;
		private List<Transaction> _transactions;
		private List<SummaryInfo> _summaryCollection;

		private string _period;
		private string _categories;
		private string _accounts;
		private string _transactionTypes;
		private string _periodBalance;
        private Image _img;
		/// <summary>
		/// Compared case-sensitively against "TABLE", "CHART" and "SUMMARY"; any other value leaves
		/// out the body, so only the filter lines and balance are printed.
		/// </summary>
		private string _mode;

		public string Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		public List<Transaction> Transactions { set { _transactions = value; } }
		public List<SummaryInfo> SummaryCollection { set { _summaryCollection = value; } }

		public string Period
		{
			set
			{
				// Formatting through "{0}" turns a null value into an empty string, so the report
				// line still prints with a blank after the label.
				_period = string.Format("{0}", value);
			}
		}

		public string Categories
		{
			set
			{
				_categories = string.Format("{0}", value);
			}
		}

		public string Accounts
		{
			set
			{
				_accounts = string.Format("{0}", value);
			}
		}

		public string TransactionTypes
		{
			set
			{
				_transactionTypes = string.Format("{0}", value);
			}
		}

		public string PeriodBalance
		{
			set
			{
				_periodBalance = value;
			}
		}

		/// <summary>
		/// Empty lists and strings let MakeDocument run even if no setter is called; appGlobals is
		/// kept for the TransactionBLL instances built later.
		/// </summary>
		public TransactionsReportMaker(AppGlobals appGlobals)
		{
			_transactions = new List<Transaction>();
			_summaryCollection = new List<SummaryInfo>();
			_period = string.Empty;
			_categories = string.Empty;
			_accounts = string.Empty;
			_transactionTypes = string.Empty;
			_periodBalance = string.Empty;
			_mode = "TABLE";
			_appGlobals = appGlobals;
		}

		public Image Image
		{
            get { return _img; }
            set { _img = value; }
		}

		public void MakeDocument(ReportDocument reportDocument)
		{
			if (true)
			{
				// The TextStyle styles are shared statics, so resetting first stops changes from
				// an earlier report from stacking on top of these.
				TextStyle.ResetStyles();
				TextStyle.Heading1.FontFamily = new FontFamily("Tahoma");
				TextStyle.Heading1.Brush = Brushes.Black;
				TextStyle.Heading1.SizeDelta = 3;

				TextStyle.TableHeader.FontFamily = new FontFamily("Arial");
				TextStyle.TableHeader.Bold = false;
				TextStyle.TableHeader.SizeDelta = -.5f;

				TextStyle.TableRow.Size = 8f;
				TextStyle.Normal.Size = 9f;
				TextStyle.Normal.MarginBottom = 0.1f;

				ReportBuilder builder = new ReportBuilder(reportDocument);

				builder.AddPageHeader(string.Format("{0} - {1}", Res.appName, Res.transactionsReport), string.Empty, string.Format("{0}", Res.page));
				builder.AddPageFooter(Res.generatedAtFormat(DateTime.Now.ToLongDateString()), string.Empty, Res.website);

				// Everything added until FinishLinearLayout is stacked top to bottom, so the
				// filter lines, body and balance print in the order they are added.
				builder.StartLinearLayout(Direction.Vertical);

				builder.AddText(String.Format("{0}: {1}", Res.report_period, _period));
				builder.AddText(String.Format("{0}: {1}", Res.report_categories, _categories));
				builder.AddText(String.Format("{0}: {1}", Res.report_account, _accounts));
				builder.AddText(String.Format("{0}: {1}", Res.report_transactionTypes, _transactionTypes));

				if(_mode == "TABLE")
				{
					// Each AddColumn attaches to this table, and its first argument must match a
					// DataTable column name from GetDataView, such as "value".
					builder.AddTable(GetDataView(), true, 100f);
					builder.AddColumn("date", "date", float.MaxValue, true, true);
					builder.AddColumn("account", Res.account, float.MaxValue, true, true);
					builder.AddColumn("category", Res.category, 2f, true, true);
					builder.AddColumn("comments", Res.comments, 2f, true, true);
					builder.AddColumn("value", Res.value, float.MaxValue, true, true);
				}
                else if (_mode == "CHART")
                {
                    // Uses whatever Image was set; Image must be set before MakeDocument for a
                    // chart to appear.
                    SectionImage picture = new SectionImage(_img);
                    picture.Transparency = 0;
                    builder.AddSection(picture);
                }
				else if (_mode == "SUMMARY")
				{
					builder.AddTable(GetDataViewSummary(), true, 100f);
					builder.AddColumn("Category", Res.category, float.MaxValue, true, true);
					builder.AddColumn("Number of transactions", "Number of transactions", float.MaxValue, true, true);
					builder.AddColumn("Total", "Total", float.MaxValue, true, true);
				}

				// Three empty lines push the balance text below the body.
				builder.AddText(string.Empty);
				builder.AddText(string.Empty);
				builder.AddText(string.Empty);
				builder.AddText(_periodBalance);

				builder.FinishLinearLayout();
			}
		}

        public DataView GetDataView()
        {
            TransactionBLL transactionBLL = new TransactionBLL(_appGlobals);

            DataTable tbl = new DataTable();
            tbl.Columns.Add("date", typeof(string));
            tbl.Columns.Add("account", typeof(string));
            tbl.Columns.Add("category", typeof(string));
            tbl.Columns.Add("comments", typeof(string));
            tbl.Columns.Add("value", typeof(decimal));

            DataRow row = null;

            foreach (Transaction t in _transactions)
            {
                row = tbl.NewRow();
                // The date cell holds two lines: the date in the localized format and then the
                // 24-hour time, for example the date followed by "14:05".
                row["date"] = string.Format("{0}{1}{2}", t.TransactionTimeStamp.ToString(Res.dateFormat), Environment.NewLine, t.TransactionTimeStamp.ToString("HH:mm"));
                row["account"] = string.Format("{0}{1}{2}", t.Account.Name, Environment.NewLine, transactionBLL.GetTransactionTypeText(t));
                row["category"] = t.Category.Name;
                row["comments"] = t.Comments;
                // Debits and outgoing transfers are negated so the column reads as signed flow: a
                // debit of 50 shows as -50, while a credit of 50 stays 50.
                row["value"] = (t.IsDebitOrTransferOut() ? t.Value * -1 : t.Value);

                tbl.Rows.Add(row);
            }

            // The default view has no sort or filter, so rows keep the order of the transaction
            // list.
            return tbl.DefaultView;
        }

        public DataView GetDataViewSummary()
        {
            TransactionBLL transactionBLL = new TransactionBLL(_appGlobals);
            DataTable tbl = new DataTable();

            tbl.Columns.Add("Category", typeof(string));
            tbl.Columns.Add("Number of transactions", typeof(string));
            tbl.Columns.Add("Total", typeof(string));
            DataRow row = null;

            foreach (SummaryInfo ts in _summaryCollection)
            {
                row = tbl.NewRow();
                row["Category"] = ts.CategoryName;
                row["Number of transactions"] = ts.NumberOfTransactions;
                // Total is stored as text with the currency symbol prefixed, so a symbol "$" and a
                // total of 12.5 become "$12.5".
                row["Total"] = string.Format("{0}{1}", ts.CurrencySymbol, ts.Total);
                tbl.Rows.Add(row);
            }

            return tbl.DefaultView;
        }
	}
}
