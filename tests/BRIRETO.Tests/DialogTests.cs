using System;
using System.IO;
using System.Windows.Forms;
using BRIRETO.BLL;
using BRIRETO.Localization;
using BRIRETO.Presentation;
using BRIRETO.Presentation.Utils;
using GF.Common.Objects;
using Xunit;

namespace BRIRETO.Tests
{
	/// <summary>Categories, passwords, settings and the licence dialog, as FrmMain opens them.</summary>
	public class DialogTests : BllTestBase
	{
		private static Action<Form> NameCategory(string name)
		{
			return f => { DialogHelper.Fill(f, "txtName", name); DialogHelper.Press(f, "bOK_Click"); };
		}

		private static void Select(FrmManageCategories frm, string name)
		{
			foreach (ListViewItem item in ((ListView)DialogHelper.Field(frm, "lvCategories")).Items)
				item.Selected = item.Text == name;
		}

		[Fact]
		public void ManageCategoriesAddsRenamesAndDeletes()
		{
			Transaction carBill = Add(TransactionType.debit, "20", 3, "Car");
			FrmManageCategories frm = new FrmManageCategories(app);
			using (DialogHelper dialogs = new DialogHelper(NameCategory("Pets"), NameCategory("Novels"), DialogHelper.Answer(DialogResult.Yes)))
			{
				DialogHelper.Press(frm, "bAdd_Click");
				Select(frm, "Books");
				DialogHelper.Press(frm, "bRename_Click");
				Select(frm, "Car");
				DialogHelper.Press(frm, "bDelete_Click");
				Assert.NotNull(FindCategory("Car"));
				DialogHelper.Press(frm, "OK_OnClick");
				Assert.Equal(Res.saveChangesPrompt, dialogs.Texts[2]);
			}
			Assert.Equal(DialogResult.OK, frm.DialogResult);
			Assert.NotNull(FindCategory("Pets"));
			Assert.NotNull(FindCategory("Novels"));
			Assert.Null(FindCategory("Books"));
			Assert.Null(FindCategory("Car"));
			Assert.Same(categories.GetNotSpecifiedCategory(), carBill.Category);

			app.History.Undo();
			Assert.NotNull(FindCategory("Books"));
			Assert.Single(FindCategory("Car").Transactions);
		}

		[Fact]
		public void ManageCategoriesCancelChangesNothing()
		{
			FrmManageCategories frm = new FrmManageCategories(app);
			using (new DialogHelper(NameCategory("Novels")))
			{
				Select(frm, "Books");
				DialogHelper.Press(frm, "bRename_Click");
			}
			frm.Dispose();
			Assert.NotNull(FindCategory("Books"));
			Assert.Null(FindCategory("Novels"));
		}

		[Fact]
		public void CategoryNameMustBeFilledAndNew()
		{
			FrmAddEditCategory frm = new FrmAddEditCategory(app, categories.GetCategories(), "Car", 0);
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.Answer(DialogResult.OK), DialogHelper.Answer(DialogResult.OK)))
			{
				NameCategory("  ")(frm);
				NameCategory(" books")(frm);
				Assert.Equal(new[] { Res.errEnterCategoryName, Res.errCategoryAlreadyExists }, dialogs.Texts);
			}
			Assert.NotEqual(DialogResult.OK, frm.DialogResult);
			NameCategory("car ")(frm);
			Assert.Equal("car", frm.CategoryName);
			Assert.Equal(DialogResult.OK, frm.DialogResult);
		}

		[Fact]
		public void TransactionWindowLinkManagesCategories()
		{
			FrmAddEditTransaction frm = new FrmAddEditTransaction(app, Cash, null);
			Action<Form> addAndSave = f => { DialogHelper.Press(f, "bAdd_Click"); DialogHelper.Press(f, "OK_OnClick"); };
			using (new DialogHelper(addAndSave, NameCategory("Pets"), DialogHelper.Answer(DialogResult.Yes)))
				DialogHelper.Press(frm, "lnkManageCategories_LinkClicked", new LinkLabelLinkClickedEventArgs(null));
			ComboBox cmbCategory = (ComboBox)DialogHelper.Field(frm, "cmbCategory");
			Assert.Same(FindCategory("Pets"), cmbCategory.SelectedItem);
		}

		[Fact]
		public void PasswordIsSetChangedAndRemoved()
		{
			FrmSetPassword set = new FrmSetPassword(app);
			DialogHelper.Fill(set, "txtPassword", "secret");
			DialogHelper.Fill(set, "txtConfirm", "secret");
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.Answer(DialogResult.Yes), DialogHelper.Answer(DialogResult.OK)))
			{
				DialogHelper.Press(set, "btnOk_Click");
				Assert.Equal(Res.passwordSetSuccessfully, dialogs.Texts[1]);
			}
			Assert.Equal("secret", app.DataFile.Password);

			FrmChangeOrRemovePassword change = new FrmChangeOrRemovePassword(app);
			DialogHelper.Fill(change, "txtCurrentPassword", "secret");
			DialogHelper.Fill(change, "txtNewPwd", "other");
			DialogHelper.Fill(change, "txtConfirm", "other");
			using (new DialogHelper(DialogHelper.Answer(DialogResult.Yes), DialogHelper.Answer(DialogResult.OK)))
				DialogHelper.Press(change, "btnOk_Click");
			Assert.Equal("other", app.DataFile.Password);

			string file = Path.Combine(dir, "protected.bp");
			main.SaveAs(file);
			Assert.True(main.IsPasswordProtected(file));
			Assert.ThrowsAny<Exception>(() => main.OpenFile(file, "secret"));
			main.ProcessFileOpened(file, "other", main.OpenFile(file, "other"));
			Assert.Equal("other", app.DataFile.Password);

			FrmChangeOrRemovePassword remove = new FrmChangeOrRemovePassword(app);
			DialogHelper.Fill(remove, "txtCurrentPassword", "other");
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.Answer(DialogResult.OK)))
			{
				DialogHelper.Press(remove, "btnOk_Click");
				Assert.Equal(new[] { Res.passwordRemovedSuccessfully }, dialogs.Texts);
			}
			Assert.Equal("", app.DataFile.Password);
		}

		[Fact]
		public void SetPasswordRefusesEmptyOrMismatchedRepeat()
		{
			FrmSetPassword frm = new FrmSetPassword(app);
			DialogHelper.Fill(frm, "txtPassword", "secret");
			DialogHelper.Fill(frm, "txtConfirm", "secrex");
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.Answer(DialogResult.OK), DialogHelper.Answer(DialogResult.OK)))
			{
				DialogHelper.Press(frm, "btnOk_Click");
				DialogHelper.Fill(frm, "txtConfirm", "");
				DialogHelper.Press(frm, "btnOk_Click");
				Assert.Equal(new[] { Res.errRepeatedPasswordDoesNotMatch, Res.errEnterRepeatPassword }, dialogs.Texts);
			}
			Assert.Equal("", app.DataFile.Password);
		}

		[Fact]
		public void ChangePasswordRefusesWrongCurrentOrMismatchedRepeat()
		{
			main.SetPassword("secret");
			FrmChangeOrRemovePassword frm = new FrmChangeOrRemovePassword(app);
			DialogHelper.Fill(frm, "txtCurrentPassword", "wrong");
			DialogHelper.Fill(frm, "txtNewPwd", "other");
			DialogHelper.Fill(frm, "txtConfirm", "other");
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.Answer(DialogResult.OK), DialogHelper.Answer(DialogResult.OK)))
			{
				DialogHelper.Press(frm, "btnOk_Click");
				DialogHelper.Fill(frm, "txtCurrentPassword", "secret");
				DialogHelper.Fill(frm, "txtConfirm", "othe");
				DialogHelper.Press(frm, "btnOk_Click");
				Assert.Equal(new[] { Res.errInvalidCurrentPassword, Res.errRepeatedPasswordDoesNotMatch }, dialogs.Texts);
			}
			Assert.Equal("secret", app.DataFile.Password);
		}

		[Fact]
		public void SettingsAreSavedForTheNextStart()
		{
			FrmSettings frm = new FrmSettings(app);
			((CheckBox)DialogHelper.Field(frm, "openMostRecentCheckBox")).Checked = true;
			DialogHelper.Press(frm, "OkButton_Click");

			AppGlobals next = new AppGlobals();
			new MainBLL(next).LoadUserSettings();
			Assert.True(next.UserSettings.OpenMostRecentFileOnStartup);
		}

		[Fact]
		public void AboutShowsTheLicenceStatus()
		{
			LicenseUtils licence = new LicenseUtils();
			licence.LoadLicense();
			FrmAboutAndLicense frm = new FrmAboutAndLicense(app, nameof(LicenseUtils.LICENSE_EVALUATION));
			Label status = (Label)DialogHelper.Field(frm, "lbLicenseStatus");
			Assert.Equal(licence.GetLicenseStatus() == LicenseStatus.Valid ? Res.registeredTo : Res.trialVersion, status.Text);
		}

		[Fact]
		public void ImportedLicenceThatDoesNotVerifyIsDeleted()
		{
			string forged = Path.Combine(dir, "forged.license");
			File.WriteAllText(forged, "<license><name>Somebody</name></license>");
			FrmAboutAndLicense frm = new FrmAboutAndLicense(app, nameof(LicenseUtils.LICENSE_EVALUATION));
			string copy = new LicenseUtils().GetLicenseFileName();
			using (DialogHelper dialogs = new DialogHelper(DialogHelper.ChooseFile(forged)))
			{
				DialogHelper.Press(frm, "btUploadFile_Click");
				Assert.Equal(Res.licenseIsNotValid, dialogs.Texts[dialogs.Texts.Count - 1]);
			}
			Assert.False(File.Exists(copy));
		}
	}
}
