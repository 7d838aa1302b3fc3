/*
 * Keeps a version constant and a static culture, and makes each construction pass the license
 * check of the provider named in the attribute.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Windows.Forms;
using System.Runtime;
using System.Management;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;
namespace BRIRETO.Localization

{
	[LicenseProvider(typeof(Licensing.ActivationLicenseProvider))]
	public class GFAppInfo
	{
		
		static GFAppInfo()
		{
			GFCulture = new CultureInfo("");
		}
		
		public GFAppInfo()
		{
			// LicenseManager.Validate throws a LicenseException when no valid license is granted,
			// so construction fails.
			LicenseManager.Validate(typeof(GFAppInfo));
		}
		
		public const string GFVersion = "1.1.6";
		public static CultureInfo GFCulture;
	}
}
