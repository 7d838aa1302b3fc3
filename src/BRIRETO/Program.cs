using System;
using System.ComponentModel;
using System.Windows.Forms;
using GF.Common.Objects;
using BRIRETO.BLL;
using BRIRETO.Presentation;

namespace BRIRETO
{
	/// <summary>
	/// The program's start.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Startup.SplashForm.ShowInstantly();

			AppGlobals appGlobals = new AppGlobals();
			MainBLL mainBLL;
			try
			{
				mainBLL = new MainBLL(appGlobals);
			}
			catch (LicenseException)
			{
				// the trial is over: the licence check shows its expired window, where a licence can be imported
				Startup.SplashForm.Hide();
				if (!FrmMain.CheckLicense(appGlobals))
				{
					return;
				}
				mainBLL = new MainBLL(appGlobals);
			}
			mainBLL.LoadUserSettings();
			mainBLL.SetNewFile();

			FrmMain frmMain = new FrmMain(appGlobals);
			if (args.Length > 0)
			{
				frmMain.SetFileName(args[0]);
			}
			Application.Run(frmMain);
		}
	}
}
