using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRIRETO.Localization;
using BRIRETO.Presentation;
using BRIRETO.Presentation.Utils;
using Licensing;
using Xunit;

namespace BRIRETO.Tests
{
	/// <summary>
	/// The licence check as the program meets it, on a machine with no licence: the stored trial
	/// state is kept in a folder of the test's own.
	/// </summary>
	public class LicensingTests : IDisposable
	{
		private readonly string oldDataPath = ActivationLicenseProvider.DataPath;
		private readonly string folder = Path.Combine(Path.GetTempPath(), "lic" + Guid.NewGuid().ToString("N"));

		public LicensingTests()
		{
			ActivationLicenseProvider.DataPath = folder;
		}

		public void Dispose()
		{
			ActivationLicenseProvider.DataPath = oldDataPath;
			ActivationLicenseProvider.Refresh();
			Directory.Delete(folder, true);
		}

		/// <summary>The notices that a refused licence shows from a timer thread (TrialNotifier).</summary>
		private static List<Form> Notices()
		{
			return Application.OpenForms.Cast<Form>().Where(f => f.InvokeRequired).ToList();
		}

		[Fact]
		public void NewMachineRunsTheTrialAndLicenseUtilsCountsItsDays()
		{
			new GFAppInfo();

			LicenseUtils utils = new LicenseUtils();
			utils.LoadLicense();
			Assert.Equal(LicenseStatus.LICENSE_STATUS.LIMITED, utils.GetLicenseStatus());
			Assert.Equal(1, utils.GetExpirationDaysCurrent());
			Assert.Equal(31, utils.GetExpirationDaysTotal());
		}

		[Fact]
		public void TrialOverIsRefusedAndReportedExpired()
		{
			new GFAppInfo();
			ActivationLicenseProvider.State.LastUsageDate = DateTime.Today.AddDays(-31);
			ActivationLicenseProvider.WriteState(ActivationLicenseProvider.State);

			Assert.Throws<LicenseException>(() => new GFAppInfo());
			LicenseUtils utils = new LicenseUtils();
			utils.LoadLicense();
			Assert.Equal(LicenseStatus.LICENSE_STATUS.EXPIRED, utils.GetLicenseStatus());
			Assert.Equal(31, utils.GetExpirationDaysCurrent());
		}

		[Fact]
		public void StartAfterTheTrialShowsTheExpiredWindowAndEnds()
		{
			new GFAppInfo();
			ActivationLicenseProvider.State.LastUsageDate = DateTime.Today.AddDays(-31);
			ActivationLicenseProvider.WriteState(ActivationLicenseProvider.State);
			string forged = Path.Combine(folder, "forged.license");
			File.WriteAllText(forged, "<license><name>Somebody</name></license>");
			string[] shown = null;
			int notices = Notices().Count;
			Action<Form> expired = f =>
			{
				shown = new[] { "lbLicenseStatus", "lbUser" }.Select(label => ((Label)DialogHelper.Field(f, label)).Text)
					.Concat(new[] { ((Button)DialogHelper.Field(f, "btOk")).Enabled.ToString() }).ToArray();
				DialogHelper.Press(f, "btUploadFile_Click");
				// the notice stays open, as in the other tests: closed from this thread by CheckLicense's
				// Application.Exit, it would hang Mono's X11 driver
				Ui.Pump(() => Notices().Count > notices);
				foreach (Form notice in Notices())
					notice.FormClosing += (sender, e) => e.Cancel = e.CloseReason == CloseReason.ApplicationExitCall;
				DialogHelper.Press(f, "btOk_Click");
			};
			using (DialogHelper dialogs = new DialogHelper(expired, DialogHelper.ChooseFile(forged), DialogHelper.Answer(DialogResult.OK)))
			{
				typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
				Assert.Equal(Res.licenseIsNotValid, dialogs.Texts.Last());
			}
			Application.DoEvents();
			Assert.Equal(new[] { Res.trialExpired, Res.visitWebsiteToBuy, "False" }, shown);
			Assert.False(File.Exists(new LicenseUtils().GetLicenseFileName()));
			Assert.Empty(Application.OpenForms.OfType<FrmMain>());
		}

		[Fact]
		public void StoredStateThatDoesNotDecryptEndsTheTrial()
		{
			new GFAppInfo();
			File.WriteAllText(Path.Combine(folder, ActivationLicenseProvider.Fingerprint), "AAAA");

			Assert.Throws<LicenseException>(() => new GFAppInfo());
		}

		[Fact]
		public void LicenseFileThatDoesNotVerifyIsNotValid()
		{
			LicenseUtils utils = new LicenseUtils();
			utils.LoadLicense();
			File.WriteAllBytes(utils.GetLicenseFileName(), new byte[] { 4, 0, 0, 0, 1, 2, 3, 4, 65, 0, 66, 0 });

			utils.LoadLicense();
			Assert.Equal(LicenseStatus.LICENSE_STATUS.ABUSED, utils.GetLicenseStatus());
			Assert.Equal("", utils.GetLicenseUsername());
			new GFAppInfo();
		}
	}
}
