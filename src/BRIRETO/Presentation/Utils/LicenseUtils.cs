/*
 * Reads licence information for the licence windows from the static ActivationLicenseProvider. The
 * class keeps no state of its own: every getter reads the provider directly on each call.
 * LoadLicense asks the provider to refresh, so getters called after it see the refreshed state.
 * The values for name, id and version come from the provider's Licensee. When there is no
 * Licensee, those three getters return an empty string.
 */
using System;
using System.IO;
using Licensing;

namespace BRIRETO.Presentation.Utils
{
    /// <summary>
    /// Reads the licence state that the licence provider holds, for the licence windows.
    /// </summary>
    public class LicenseUtils
    {
        //Modes of the licence window
        public const string LICENSE_EVALUATION = nameof(LICENSE_EVALUATION);
        /// <summary>
        /// These mode names equal their own identifiers through nameof, e.g. LICENSE_EXPIRED is
        /// "LICENSE_EXPIRED".
        /// </summary>
        public const string LICENSE_EXPIRED = nameof(LICENSE_EXPIRED);
        public const string LICENSE_ABUSED = nameof(LICENSE_ABUSED);

        /// <summary>
        /// Reads the stored trial state and the licence file again.
        /// </summary>
        public void LoadLicense()
        {
            ActivationLicenseProvider.Refresh();
        }

        public LicenseStatus.LICENSE_STATUS GetLicenseStatus()
        {
            // The checks run in order and the first match wins. A licensee means valid even if the
            // trial is over. An invalid licence file is reported as abused before trial expiry is
            // checked. Only when all three checks fail is the trial LIMITED.
            if (ActivationLicenseProvider.Licensee != null)
                return LicenseStatus.Valid;
            if (ActivationLicenseProvider.LicenseFileInvalid)
                return LicenseStatus.LICENSE_STATUS.ABUSED;
            if (ActivationLicenseProvider.TrialOver)
                return LicenseStatus.LICENSE_STATUS.EXPIRED;
            return LicenseStatus.LICENSE_STATUS.LIMITED;
        }

        /// <summary>
        /// Days of the trial used so far.
        /// </summary>
        public int GetExpirationDaysCurrent()
        {
            // The value is capped at the trial length, e.g. a provider value of 40 with a 30-day
            // trial gives 30.
            return Math.Min(ActivationLicenseProvider.State.ProductCode, GetExpirationDaysTotal());
        }

        public int GetExpirationDaysTotal()
        {
            return ActivationLicenseProvider.TrialLengthDays;
        }

        public int GetDaysToDisplayLicenseWarning()
        {
            return ActivationLicenseProvider.WarningDays;
        }

        public string GetLicenseUsername()
        {
            // Without a licensee this returns an empty string rather than null, so callers can
            // show it directly.
            return ActivationLicenseProvider.Licensee == null ? "" : ActivationLicenseProvider.Licensee.CustomerName;
        }

        public string GetLicenseEmail()
        {
            return "";
        }

        public string GetLicenseId()
        {
            return ActivationLicenseProvider.Licensee == null ? "" : ActivationLicenseProvider.Licensee.LicenseId.ToString();
        }

        public string GetLicenseVersion()
        {
            return ActivationLicenseProvider.Licensee == null ? "" : ActivationLicenseProvider.Licensee.Revision.ToString();
        }

        public string GetHardwareID()
        {
            return ActivationLicenseProvider.CachedHardwareId;
        }

        public string GetLicenseFileName()
        {
            return ActivationLicenseProvider.LicenseFileName;
        }
    }
}
