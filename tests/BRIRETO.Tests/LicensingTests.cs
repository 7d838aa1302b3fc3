using System;
using System.ComponentModel;
using System.IO;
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
