/*
 * Gives each test a fresh program state. xunit makes a new instance per test, so every test gets
 * its own folder, AppGlobals and BLL objects sharing it, and Dispose deletes the folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using BRIRETO.BLL;
using GF.Common.Objects;

namespace BRIRETO.Tests
{
	/// <summary>
	/// A program state as the start makes it: AppGlobals, the user settings, a new file.
	/// Files and user settings go to a temp folder (XDG_DATA_HOME is where Mono puts LOCALAPPDATA).
	/// </summary>
	public abstract class BllTestBase : IDisposable
	{
		protected readonly string dir = Path.Combine(Path.GetTempPath(), "brireto-" + Guid.NewGuid().ToString("N"));
		protected readonly AppGlobals app = new AppGlobals();
		protected readonly MainBLL main;
		protected readonly AccountBLL accounts;
		protected readonly CategoryBLL categories;
		protected readonly TransactionBLL transactions;

		protected BllTestBase()
		{
			Directory.CreateDirectory(dir);
			// This must be set before LoadUserSettings, so that the settings file is looked up
			// inside the test folder.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
			// With the invariant culture, amount strings such as 30.5 parse with a point.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			main = new MainBLL(app);
			main.LoadUserSettings();
			main.SetNewFile();
			accounts = new AccountBLL(app);
			categories = new CategoryBLL(app);
			transactions = new TransactionBLL(app);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		protected Account Cash
		{
			// The one account a new file has; accounts added later come after it.
			get { return app.DataFile.Accounts[0]; }
		}

		protected Category FindCategory(string name)
		{
			return categories.GetCategoryByName(name);
		}

		protected Account AddAccount(string name)
		{
			Guid id = accounts.AddAccount(name, "USD");
			return app.DataFile.Accounts.Find(a => a.Id == id);
		}

		protected Transaction Add(TransactionType type, string value, int day, string category = "Salary", string time = "9:00 AM")
		{
			// Every transaction added here falls in March 2024 in Cash, on the given day.
			return transactions.AddCreditOrDebit(type, Cash, FindCategory(category), value, "", new DateTime(2024, 3, day), time);
		}
	}
}
