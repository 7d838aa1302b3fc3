/*
 * Passes six flags to LicenseDecryptor.ComputeFingerprint to get the fingerprint text.
 */
namespace Formatting {
    using Markers;

    using Annotations;

    internal class LicenseTextFormatter {
        
        /// <summary>
        /// The order changes on the way: option2 becomes the fourth argument, and option3 and
        /// option4 move up to second and third.
        /// </summary>
        public static string BuildLicenseText(bool option1, bool option2, bool option3, bool option4, bool option5, bool option6) {
            return LicenseCrypto.LicenseDecryptor.ComputeFingerprint(option1, option3, option4, option2, option5, option6);
        }
        
        public LicenseTextFormatter() {
            Core.Bootstrapper.Initialize();
        }
    }
}
