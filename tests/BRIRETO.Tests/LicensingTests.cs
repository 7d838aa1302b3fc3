using System;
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

		/// <summary>
		/// Runs a test's steps in an application domain of its own, on the trial state in this test's folder, and gives back
		/// what they report. The notice that a refused licence shows from a timer thread (TrialNotifier) then has that
		/// domain's own connection to the display, where it takes no events of the windows that the other tests open.
		/// </summary>
		private string[] InOwnDomain(CrossAppDomainDelegate steps)
		{
			AppDomain domain = AppDomain.CreateDomain("licence", null, AppDomain.CurrentDomain.SetupInformation);
			domain.SetData("folder", folder);
			domain.DoCallBack(steps);
			return (string[])domain.GetData("report");
		}

		/// <summary>In a test's own domain: the folder of the trial state, which the licence provider is pointed at.</summary>
		private static string Folder()
		{
			string folder = (string)AppDomain.CurrentDomain.GetData("folder");
			ActivationLicenseProvider.DataPath = folder;
			return folder;
		}

		private static void Report(params object[] values)
		{
			AppDomain.CurrentDomain.SetData("report", values.Select(Convert.ToString).ToArray());
		}

		private static string Validate()
		{
			try
			{
				new GFAppInfo();
				return "granted";
			}
			catch (LicenseException)
			{
				return "refused";
			}
		}

		/// <summary>Ends the trial that the stored state counts.</summary>
		private static void EndTrial()
		{
			new GFAppInfo();
			ActivationLicenseProvider.State.LastUsageDate = DateTime.Today.AddDays(-31);
			ActivationLicenseProvider.WriteState(ActivationLicenseProvider.State);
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
			Assert.Equal(new[] { "refused", "EXPIRED", "31" }, InOwnDomain(TrialOver));
		}

		private static void TrialOver()
		{
			Folder();
			EndTrial();
			string validated = Validate();
			LicenseUtils utils = new LicenseUtils();
			utils.LoadLicense();
			Report(validated, utils.GetLicenseStatus(), utils.GetExpirationDaysCurrent());
		}

		[Fact]
		public void StartAfterTheTrialShowsTheExpiredWindowAndEnds()
		{
			// the expired window's texts and its OK, still waiting; the import's answer; the licence copy; main windows
			Assert.Equal(new[] { Res.trialExpired, Res.visitWebsiteToBuy, "False", Res.licenseIsNotValid, "False", "0" },
				InOwnDomain(StartAfterTheTrial));
		}

		private static void StartAfterTheTrial()
		{
			string folder = Folder();
			EndTrial();
			string forged = Path.Combine(folder, "forged.license");
			File.WriteAllText(forged, "<license><name>Somebody</name></license>");
			string[] shown = null;
			Action<Form> expired = f =>
			{
				Button ok = (Button)DialogHelper.Field(f, "btOk");
				shown = new[] { "lbLicenseStatus", "lbUser" }.Select(label => ((Label)DialogHelper.Field(f, label)).Text)
					.Concat(new[] { ok.Enabled.ToString() }).ToArray();
				DialogHelper.Press(f, "btUploadFile_Click");
				// OK once the wait is over, as a user; the refused licence's notice (another thread's window) stays open:
				// closed from this thread by CheckLicense's Application.Exit, it would hang Mono's X11 driver
				Ui.Pump(() => ok.Enabled && Application.OpenForms.Cast<Form>().Any(n => n.InvokeRequired));
				foreach (Form notice in Application.OpenForms.Cast<Form>().Where(n => n.InvokeRequired).ToList())
					notice.FormClosing += (sender, e) => e.Cancel = e.CloseReason == CloseReason.ApplicationExitCall;
				DialogHelper.Press(f, "btOk_Click");
			};
			using (DialogHelper dialogs = new DialogHelper(expired, DialogHelper.ChooseFile(forged), DialogHelper.Answer(DialogResult.OK)))
			{
				typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
				Application.DoEvents();
				Report(shown[0], shown[1], shown[2], dialogs.Texts.Last(), File.Exists(new LicenseUtils().GetLicenseFileName()),
					Application.OpenForms.OfType<FrmMain>().Count());
			}
		}

		[Fact]
		public void StoredStateThatDoesNotDecryptEndsTheTrial()
		{
			Assert.Equal(new[] { "refused" }, InOwnDomain(UnreadableState));
		}

		private static void UnreadableState()
		{
			string folder = Folder();
			new GFAppInfo();
			File.WriteAllText(Path.Combine(folder, ActivationLicenseProvider.Fingerprint), "AAAA");
			Report(Validate());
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
