/*
 * LicenseKeyProvider is the licence provider under another name: its licence decision and its
 * completion arguments hand on to ActivationLicenseProvider.
 */
using System;
using System.ComponentModel;

namespace Licensing
{
	internal partial class LicenseKeyProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return new ActivationLicenseProvider().GetLicense(context, type, instance, allowExceptions);
		}

		internal class CompletionEventArgs : ActivationLicenseProvider.ActivateCompletedEventArgs
		{
			internal CompletionEventArgs(object[] results, Exception exception, bool cancelled, object userState)
				: base(results, exception, cancelled, userState)
			{
			}
		}
	}
}
