/*
 * Drives the category, password, settings, welcome, update-check and licence dialogs the way a
 * user would, starting from the main window. Each test instance starts its own FrmMain, and
 * Dispose closes it. Tests reach handlers by name through Ui and DialogHelper. Each DialogHelper
 * receives one script per dialog, in the order the test expects the dialogs to open. Its Texts are
 * then checked by those same positions. Changes are verified afterwards through the business
 * classes (CategoryBLL, MainBLL) against the same AppGlobals that the window uses.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BRIRETO.BLL;
using BRIRETO.Localization;
using BRIRETO.Presentation;
using BRIRETO.Presentation.Utils;
using GF.Common.Objects;
using Xunit;

namespace BRIRETO.Tests
{
	/// <summary>Categories, passwords, settings, help and the licence dialog, opened from the main window's menu.</summary>
	public class DialogTests : IDisposable
	{
		/// <summary>
		/// Started in the field initializer, so it runs before the constructor body; app and
		/// categories are both derived from this window's globals.
		/// </summary>
		private readonly FrmMain frm = Ui.StartMain();
		private readonly AppGlobals app;
		private readonly CategoryBLL categories;

		public DialogTests()
		{
			app = Ui.Globals(frm);
			// Category lookups go through the window's own globals, so the tests see exactly what
			// the dialogs changed.
			categories = new CategoryBLL(app);
		}

		public void Dispose()
		{
			// Closes the window opened for this test instance.
			Ui.Close(frm);
		}

		private Category FindCategory(string name)
		{
			return categories.GetCategoryByName(name);
		}

		/// <summary>
		/// Script for the add/edit category dialog: it types the name and presses OK. It is handed
		/// to DialogHelper as an answer and is also applied directly to a form, as in
		/// CategoryNameMustBeFilledAndNew.
		/// </summary>
		private static Action<Form> NameCategory(string name)
		{
			return f => { DialogHelper.Fill(f, "txtName", name); DialogHelper.Press(f, "bOK_Click"); };
		}

		private static void Select(Form manage, string name)
		{
			ListView list = (ListView)DialogHelper.Field(manage, "lvCategories");
			// the list keeps a selection once it has its window
			IntPtr window = list.Handle;
			// Only the item whose text equals name ends up selected, and every other item is
			// deselected, so the next Rename or Delete acts on that one row. If no item matches,
			// the list is left with no selection.
			foreach (ListViewItem item in list.Items)
				item.Selected = item.Text == name;
		}

		[Fact]
		public void ManageCategoriesAddsRenamesAndDeletes()
		{
			// A transaction booked on Car, so the test can show that deleting Car moves it to the
			// not-specified category and that undo gives it back.
			Transaction carBill = new TransactionBLL(app).AddCreditOrDebit(TransactionType.Debit, app.DataFile.Accounts[0],
				FindCategory("Car"), "20", "", DateTime.Now, "9:00 AM");
			// Add opens the name dialog answered "Pets", Rename on Books opens the one answered
			// "Novels", and Car is then deleted. OK ends the session, and the fourth dialog,
			// answered Yes, must carry Res.saveChangesPrompt.
			Action<Form> edit = f =>
			{
				DialogHelper.Press(f, "bAdd_Click");
				Select(f, "Books");
				DialogHelper.Press(f, "bRename_Click");
				Select(f, "Car");
				DialogHelper.Press(f, "bDelete_Click");
				DialogHelper.Press(f, "OK_OnClick");
			};
			using (DialogHelper dialogs = new DialogHelper(edit, NameCategory("Pets"), NameCategory("Novels"), DialogHelper.Answer(DialogResult.Yes)))
			{
				Ui.Click(frm, "btnManageCategories_Click");
				Assert.Equal(Res.saveChangesPrompt, dialogs.Texts[3]);
			}
			Assert.NotNull(FindCategory("Pets"));
			Assert.NotNull(FindCategory("Novels"));
			Assert.Null(FindCategory("Books"));
			Assert.Null(FindCategory("Car"));
			// The deleted category's transaction now points at the very same not-specified
			// Category instance, not at a copy.
			Assert.Same(categories.GetNotSpecifiedCategory(), carBill.Category);

			// One Undo brings back both Books and Car, with Car's transaction, so the whole dialog
			// session is a single history step.
			app.History.Undo();
			Assert.NotNull(FindCategory("Books"));
			Assert.Single(FindCategory("Car").Transactions);
		}

		[Fact]
		public void ManageCategoriesCancelChangesNothing()
		{
			Action<Form> renameThenCancel = f =>
			{
				Select(f, "Books");
				DialogHelper.Press(f, "bRename_Click");
				// Cancel is applied to the manage form itself after the rename, so the rename to
				// "Novels" must not reach the data file.
				DialogHelper.Answer(DialogResult.Cancel)(f);
			};
			using (new DialogHelper(renameThenCancel, NameCategory("Novels")))
				Ui.Click(frm, "btnManageCategories_Click");
			Assert.NotNull(FindCategory("Books"));
			Assert.Null(FindCategory("Novels"));
		}

		[Fact]
		public void CategoryNameMustBeFilledAndNew()
		{
			FrmAddEditCategory edit = new FrmAddEditCategory(app, categories.GetCategories(), "Car", 0);
			// One OK answer for each of the two error messages that the bad names raise.
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.Answer(DialogResult.OK), DialogHelper.Answer(DialogResult.OK)))
			{
				// A blank name ("  ") gives errEnterCategoryName, and " books" gives
				// errCategoryAlreadyExists against the existing "Books". The checks therefore trim
				// the name and ignore case.
				NameCategory("  ")(edit);
				NameCategory(" books")(edit);
				Assert.Equal(new[] { Res.errEnterCategoryName, Res.errCategoryAlreadyExists }, dialogs.Texts);
			}
			// After two refused names the dialog must not have closed with OK.
			Assert.NotEqual(DialogResult.OK, edit.DialogResult);
			// "car " matches the edited category "Car" itself, so it is accepted and stored
			// trimmed as "car".
			NameCategory("car ")(edit);
			Assert.Equal("car", edit.CategoryName);
			Assert.Equal(DialogResult.OK, edit.DialogResult);
		}

		[Fact]
		public void TransactionWindowLinkManagesCategories()
		{
			FrmAddEditTransaction transaction = new FrmAddEditTransaction(app, app.DataFile.Accounts[0], null);
			// Adds "Pets" in the manage dialog and presses OK; the save prompt that follows is
			// answered Yes.
			Action<Form> addAndSave = f => { DialogHelper.Press(f, "bAdd_Click"); DialogHelper.Press(f, "OK_OnClick"); };
			using (new DialogHelper(addAndSave, NameCategory("Pets"), DialogHelper.Answer(DialogResult.Yes)))
				DialogHelper.Press(transaction, "lnkManageCategories_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
			ComboBox cmbCategory = (ComboBox)DialogHelper.Field(transaction, "cmbCategory");
			// After the manage dialog closes, the transaction form's category list selects the
			// category just added.
			Assert.Same(FindCategory("Pets"), cmbCategory.SelectedItem);
			// The form was created here and never shown, so the test disposes it.
			transaction.Dispose();
		}

		[Fact]
		public void PasswordIsSetChangedAndRemoved()
		{
			// Three dialogs in turn: the set-password form, filled twice with "secret" and
			// confirmed; a question answered Yes; and a message answered OK, whose text (index 2)
			// must be passwordSetSuccessfully.
			using (DialogHelper dialogs = new DialogHelper(Ui.Fill("btnOk", "txtPassword", "secret", "txtConfirm", "secret"),
				DialogHelper.Answer(DialogResult.Yes), DialogHelper.Answer(DialogResult.OK)))
			{
				Ui.Click(frm, "OnSetPassword");
				Assert.Equal(Res.passwordSetSuccessfully, dialogs.Texts[2]);
			}
			Assert.Equal("secret", app.DataFile.Password);

			using (new DialogHelper(Ui.Fill("btnOk", "txtCurrentPassword", "secret", "txtNewPwd", "other", "txtConfirm", "other"),
				DialogHelper.Answer(DialogResult.Yes), DialogHelper.Answer(DialogResult.OK)))
				Ui.Click(frm, "OnChangePassword");
			Assert.Equal("other", app.DataFile.Password);

			// Round trip through a saved file: the old password must fail, and the new one must
			// open the file and stay set on the data file.
			MainBLL main = new MainBLL(app);
			string file = Ui.TempFile();
			main.SaveAs(file);
			Assert.True(main.IsPasswordProtected(file));
			Assert.ThrowsAny<Exception>(() => main.OpenFile(file, "secret"));
			main.ProcessFileOpened(file, "other", main.OpenFile(file, "other"));
			Assert.Equal("other", app.DataFile.Password);
			File.Delete(file);

			// Only the current password is filled, leaving the new one empty, which removes the
			// password. Just two dialogs open, and the second carries passwordRemovedSuccessfully.
			using (DialogHelper dialogs = new DialogHelper(Ui.Fill("btnOk", "txtCurrentPassword", "other"), DialogHelper.Answer(DialogResult.OK)))
			{
				Ui.Click(frm, "OnChangePassword");
				Assert.Equal(Res.passwordRemovedSuccessfully, dialogs.Texts[1]);
			}
			// A removed password is stored as the empty string.
			Assert.Equal("", app.DataFile.Password);
		}

		[Fact]
		public void SetPasswordRefusesMismatchedOrEmptyRepeat()
		{
			// The form is filled and pressed without being shown. A mismatched confirmation and
			// then an empty one each raise their own error, and the password stays "".
			FrmSetPassword set = new FrmSetPassword(app);
			DialogHelper.Fill(set, "txtPassword", "secret");
			DialogHelper.Fill(set, "txtConfirm", "secrex");
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.Answer(DialogResult.OK), DialogHelper.Answer(DialogResult.OK)))
			{
				DialogHelper.Press(set, "btnOk_Click");
				DialogHelper.Fill(set, "txtConfirm", "");
				DialogHelper.Press(set, "btnOk_Click");
				Assert.Equal(new[] { Res.errRepeatedPasswordDoesNotMatch, Res.errEnterRepeatPassword }, dialogs.Texts);
			}
			Assert.Equal("", app.DataFile.Password);
		}

		[Fact]
		public void ChangePasswordRefusesWrongCurrentOrMismatchedRepeat()
		{
			// The password is set through the business layer, so only the change form's checks are
			// under test.
			new MainBLL(app).SetPassword("secret");
			FrmChangeOrRemovePassword change = new FrmChangeOrRemovePassword(app);
			DialogHelper.Fill(change, "txtCurrentPassword", "wrong");
			DialogHelper.Fill(change, "txtNewPwd", "other");
			DialogHelper.Fill(change, "txtConfirm", "other");
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.Answer(DialogResult.OK), DialogHelper.Answer(DialogResult.OK)))
			{
				// The wrong current password is reported first. With the current password
				// corrected, the mismatch "other"/"othe" is reported next, and "secret" stays.
				DialogHelper.Press(change, "btnOk_Click");
				DialogHelper.Fill(change, "txtCurrentPassword", "secret");
				DialogHelper.Fill(change, "txtConfirm", "othe");
				DialogHelper.Press(change, "btnOk_Click");
				Assert.Equal(new[] { Res.errInvalidCurrentPassword, Res.errRepeatedPasswordDoesNotMatch }, dialogs.Texts);
			}
			Assert.Equal("secret", app.DataFile.Password);
		}

		[Fact]
		public void SettingsOpenTheMostRecentFileOnTheNextStart()
		{
			string file = Ui.TempFile();
			new MainBLL(app).SaveAs(file);
			// Ticks the open-most-recent option and confirms the settings dialog.
			Action<Form> tick = f =>
			{
				((CheckBox)DialogHelper.Field(f, "openMostRecentCheckBox")).Checked = true;
				DialogHelper.Press(f, "OkButton_Click");
			};
			using (new DialogHelper(tick))
				Ui.Click(frm, "btnSettings_Click");

			// A fresh AppGlobals plays the next start. It reads the settings the dialog saved and
			// begins on a new file before the second main window is shown.
			AppGlobals next = new AppGlobals();
			MainBLL nextBLL = new MainBLL(next);
			nextBLL.LoadUserSettings();
			nextBLL.SetNewFile();
			Assert.True(next.UserSettings.OpenMostRecentFileOnStartup);
			next.UserSettings.FirstTime = false;
			FrmMain second = new FrmMain(next);
			using (new DialogHelper())
			{
				second.Show();
				// The recent file is opened after Show, so the test pumps events until FileName
				// changes.
				Ui.Pump(() => next.FileName == file);
			}
			Assert.Equal(file, next.FileName);
			Ui.Close(second);
			File.Delete(file);
		}

		[Fact]
		public void WelcomeMessageOpensFromTheMenu()
		{
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.Answer(DialogResult.OK)))
			{
				Ui.Click(frm, "btnWelcome_Click");
				// The welcome message is the only dialog, and its text is the application name.
				Assert.Equal(new[] { Res.appName }, dialogs.Texts);
			}
		}

		[Fact]
		public void CheckForUpdatesShowsANewerBuildOrTheError()
		{
			// A unique temporary folder holds updates/version.txt for the local update server to
			// serve.
			string folder = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "updates"));
			// Binding port 0 lets the system pick a free port. It is released at once so the
			// server started below can take it.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			// the version_URL setting, written into this process's .config and pointed at the stand-in update server
			string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, original = File.ReadAllText(file);
			// Called after the config is written and again after it is restored, so the next read
			// of appSettings sees the file as it is on disk.
			Action reload = () =>
			{
				ConfigurationManager.RefreshSection("appSettings");
				// Mono's RefreshSection does nothing: its configuration system keeps the file it read in a field
				object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				system.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(system, null);
			};
			// Adds version_URL to this process's own config, pointing at the local server's
			// version.txt on the chosen port.
			Configuration config = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = file }, ConfigurationUserLevel.None);
			config.AppSettings.Settings.Add("version_URL", string.Format("http://127.0.0.1:{0}/updates/version.txt", port));
			config.Save();
			reload();
			// The current build number from the resources. build+1 reads as newer, build as
			// current, and "abc" as unreadable.
			int build = int.Parse(Res.appVersionBuild);
			string[] versions = null;
			// Writes the given version line, clicks check-for-updates, and pumps until one dialog
			// text is recorded, which it returns. When the dialog is FrmCheckUpdates, it also
			// records three of its labels into versions.
			Func<string, string> check = version =>
			{
				File.WriteAllText(Path.Combine(folder, "updates", "version.txt"), version);
				Action<Form> answer = f =>
				{
					// the latest build beside the current version's caption and value
					if (f is FrmCheckUpdates)
						versions = new[] { "lblVersionCaption", "lblCurrentVersion", "lblCurVersionValue" }.Select(l => Ui.Get<Label>(f, l).Text).ToArray();
					DialogHelper.Answer(DialogResult.OK)(f);
				};
				using (DialogHelper dialogs = new DialogHelper(answer))
				{
					Ui.Click(frm, "btnCheckForUpdates_Click");
					Ui.Pump(() => dialogs.Texts.Count > 0);
					return dialogs.Texts.Single();
				}
			};
			try
			{
				// Runs serve.sh under bash with the port and the folder to serve. The process is
				// killed in the finally below, even when an assertion fails.
				using (Process server = Process.Start(new ProcessStartInfo("bash", string.Format("\"{0}\" {1} \"{2}\"", UpdateServer(), port, folder)) { UseShellExecute = false }))
					try
					{
						// Waits until a TCP connection to the port succeeds, meaning the server is
						// listening.
						Ui.Pump(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
						Assert.Equal("Version Check", check("NEW_RELEASE=" + (build + 1)));
						// A newer build shows the new build number, the caption text, and
						// AppGlobals.VERSION as the current version.
						Assert.Equal(new[] { (build + 1).ToString(), "Current Version Is: ", AppGlobals.VERSION.ToString() }, versions);
						Assert.Equal("You have the most recent version!", check("NEW_RELEASE=" + build));
						Assert.Equal("Invalid version number.", check("NEW_RELEASE=abc"));
					}
					finally
					{
						server.Kill();
						server.WaitForExit();
					}
				// With the server stopped, the same check ends in the error message instead.
				Assert.StartsWith("An error has occurred while trying to check for new versions: ", check("NEW_RELEASE=" + (build + 1)));
			}
			finally
			{
				// Puts back the config text read at the start and reloads it, so later tests read
				// the original appSettings.
				File.WriteAllText(file, original);
				reload();
				Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// Resolves serve.sh from this source file's path. For tests/BRIRETO.Tests/DialogTests.cs
		/// it takes the folder, goes up twice to the repository root, then into stubs/UpdateServer.
		/// </summary>
		private static string UpdateServer([CallerFilePath] string source = "")
		{
			return Path.Combine(Path.GetDirectoryName(source), "..", "..", "stubs", "UpdateServer", "serve.sh");
		}

		[Fact]
		public void AboutShowsTheLicenceStatus()
		{
			LicenseUtils licence = new LicenseUtils();
			licence.LoadLicense();
			// The expected label depends on the licence state of the machine running the test:
			// Valid gives registeredTo, and anything else gives trialVersion.
			string expected = licence.GetLicenseStatus() == LicenseStatus.Valid ? Res.registeredTo : Res.trialVersion;
			string shown = null;
			using (new DialogHelper(f => { shown = ((Label)DialogHelper.Field(f, "lbLicenseStatus")).Text; DialogHelper.Press(f, "btOk_Click"); }))
				Ui.Click(frm, "btnLicense_Click");
			Assert.Equal(expected, shown);
		}

		[Fact]
		public void ImportedLicenceThatDoesNotVerifyIsDeleted()
		{
			// A licence file with only a name in it, which the import must refuse.
			string forged = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".license");
			File.WriteAllText(forged, "<license><name>Somebody</name></license>");
			string copy = new LicenseUtils().GetLicenseFileName();
			// Upload opens the file chooser, answered with the forged file, and OK closes the
			// licence dialog. The last recorded message must be licenseIsNotValid.
			Action<Form> import = f => { DialogHelper.Press(f, "btUploadFile_Click"); DialogHelper.Press(f, "btOk_Click"); };
			using (DialogHelper dialogs = new DialogHelper(import, DialogHelper.ChooseFile(forged)))
			{
				Ui.Click(frm, "btnLicense_Click");
				Assert.Equal(Res.licenseIsNotValid, dialogs.Texts.Last());
			}
			// The refused licence must not be left at the program's licence file location.
			Assert.False(File.Exists(copy));
			File.Delete(forged);
		}
	}
}
