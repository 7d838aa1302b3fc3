/*
 * LicenseDecryptor is the licence provider under another name: its lock and its core licence call
 * hand on to ActivationLicenseProvider.
 */
using System;
using System.ComponentModel;
using Licensing;

namespace LicenseCrypto
{
	internal partial class LicenseDecryptor
	{
		internal static object LicenseLock
		{
			get { return ActivationLicenseProvider.LicenseLock; }
		}

		private License LEmJhpgSy(LicenseContext context, Type type, object instance, bool allowExceptions, bool flagA, bool flagB, bool flagC, string textA, string textB, object state, bool flagD, bool flagE, bool flagF)
		{
			return new ActivationLicenseProvider().GetLicense(context, type, instance, allowExceptions);
		}
	}
}
