namespace BRIRETO.Presentation
{
    /// <summary>
    /// The states of the program's licence.
    /// </summary>
    public class LicenseStatus
    {
        public enum LICENSE_STATUS
        {
            /// <summary>A licence file that verifies.</summary>
            VALID,
            /// <summary>An evaluation licence granted by a licence file.</summary>
            EVALUATION,
            /// <summary>The trial, running with its days counted.</summary>
            LIMITED,
            /// <summary>The trial is over.</summary>
            EXPIRED,
            /// <summary>A licence file is present that does not verify.</summary>
            ABUSED
        }

        public const LICENSE_STATUS Valid = LICENSE_STATUS.VALID;

        public const LICENSE_STATUS Evaluation = LICENSE_STATUS.EVALUATION;
    }
}
