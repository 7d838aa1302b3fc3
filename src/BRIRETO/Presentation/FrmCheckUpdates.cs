using System;
using GF.Common;
using GF.Common.Objects;
using GF.Common.Logging;
using System.Diagnostics;

namespace BRIRETO.Presentation
{
	#region GFFrmCheckUpdates
    public partial class FrmCheckUpdates : FrmBase
    {
	    #region Members
	    #endregion Members

	    #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmCheckUpdates"/> class.
        /// </summary>
        public FrmCheckUpdates()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmCheckUpdates"/> class.
        /// </summary>
        /// <param name="appGlobals">The global settings.</param>
        /// <param name="latestVersion">The latest version.</param>
        public FrmCheckUpdates(AppGlobals appGlobals, string latestVersion)
        {
            InitializeComponent();
            this.ShowInTaskbar = false;
            this._appGlobals = appGlobals;

            lblVersionCaption.Text = latestVersion;
            lblCurVersionValue.Text = AppGlobals.VERSION.ToString();
        }

	    #endregion Constructors

	    #region Event Handlers

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="ea">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs ea)
        {
            // Close
            this.Close();
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkLabel1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Show the URL in the browser
            try
            {
                Process.Start("http://wordpress.com/Norlavel/download");
            }
            catch (Exception exc)
            {
                DisplayError("Unable to open the URL by the Browser because " + exc.Message + ".\nPlease download and run the setup from our website to upgrade NorlaVel.");
            }
        }

	    #endregion Event Handlers
    }
	#endregion GFFrmCheckUpdates
}
