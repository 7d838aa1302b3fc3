using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using GF.Common.Objects;
using BRIRETO.Localization;

namespace BRIRETO.Presentation
{
    /// <summary>
    /// Base of the program's forms: the application globals, error display and the culture.
    /// </summary>
    public class FrmBase : Form
    {
        /// <summary>
        /// Makes the texts follow the thread's UI culture.
        /// </summary>
        protected class GlobalizationGF
        {
            public void CreateCultureInfo()
            {
                Res.Culture = Thread.CurrentThread.CurrentUICulture;
            }
        }

        //Application globals
        protected AppGlobals _appGlobals;
        //Culture set-up
        protected GlobalizationGF _globalizationGF = new GlobalizationGF();

        /// <summary>
        /// Whether the form is being shown in a designer.
        /// </summary>
        protected bool IsInDesignMode
        {
            get { return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        /// <summary>
        /// Shows an error message.
        /// </summary>
        protected void DisplayError(string message)
        {
            MessageBox.Show(this, message, Res.appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the message of an application error.
        /// </summary>
        protected void DisplayError(GFException ex)
        {
            DisplayError(ex, Res.appName);
        }

        /// <summary>
        /// Shows the message of an application error with a caption.
        /// </summary>
        protected void DisplayError(GFException ex, string caption)
        {
            MessageBox.Show(this, ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
