/*
 * A settings dialog that edits one user setting: whether the most recent file opens on startup.
 * The AppGlobals constructor copies the stored value into the checkbox, and OK writes it back,
 * persists it through MainBLL and closes. Cancel closes through its DialogResult without saving,
 * and a help icon shows a balloon tooltip on hover.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BRIRETO.BLL;
using GF.Common.Objects;
using BRIRETO.Localization;
using BRIRETO.Presentation.Properties;
using ProcessMemoryAccess;

namespace BRIRETO.Presentation;

public class FrmSettings : FrmBase
{
	private IContainer components;

	private TabControl tabControl;

	private TabPage generalTabPage;

	private Button cancelButton;

	private Button okButton;

	private CheckBox openMostRecentCheckBox;

	private PictureBox helpPictureBox;

	private ToolTip toolTip;

	private MainBLL mainBll;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		// The tooltip is created in the constructor outside the components container, so it is
		// disposed on its own here.
		if (disposing && toolTip != null)
		{
			toolTip.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		tabControl = new TabControl();
		generalTabPage = new TabPage();
		helpPictureBox = new PictureBox();
		openMostRecentCheckBox = new CheckBox();
		cancelButton = new Button();
		okButton = new Button();
		tabControl.SuspendLayout();
		generalTabPage.SuspendLayout();
		((ISupportInitialize)helpPictureBox).BeginInit();
		SuspendLayout();
		tabControl.Controls.Add(generalTabPage);
		tabControl.Location = new Point(5, 8);
		tabControl.Name = ProcessMemoryAccessor.ReadEmbeddedString(38866);
		tabControl.SelectedIndex = 0;
		tabControl.Size = new Size(453, 72);
		tabControl.TabIndex = 0;
		generalTabPage.Controls.Add(helpPictureBox);
		generalTabPage.Controls.Add(openMostRecentCheckBox);
		generalTabPage.Location = new Point(4, 22);
		generalTabPage.Name = ProcessMemoryAccessor.ReadEmbeddedString(38892);
		generalTabPage.Padding = new Padding(3);
		generalTabPage.Size = new Size(445, 46);
		generalTabPage.TabIndex = 1;
		generalTabPage.Text = ProcessMemoryAccessor.ReadEmbeddedString(38914);
		generalTabPage.UseVisualStyleBackColor = true;
		helpPictureBox.Image = Resources.help;
		helpPictureBox.Location = new Point(256, 17);
		helpPictureBox.Name = ProcessMemoryAccessor.ReadEmbeddedString(38928);
		helpPictureBox.Size = new Size(16, 16);
		helpPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
		helpPictureBox.TabIndex = 2;
		helpPictureBox.TabStop = false;
		helpPictureBox.MouseEnter += new EventHandler(HelpPictureBox_MouseEnter);
		openMostRecentCheckBox.AutoSize = true;
		openMostRecentCheckBox.Location = new Point(15, 16);
		openMostRecentCheckBox.Name = ProcessMemoryAccessor.ReadEmbeddedString(38998);
		openMostRecentCheckBox.Size = new Size(228, 17);
		openMostRecentCheckBox.TabIndex = 0;
		openMostRecentCheckBox.Text = ProcessMemoryAccessor.ReadEmbeddedString(39062);
		openMostRecentCheckBox.UseVisualStyleBackColor = true;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Image = Resources.cancel;
		cancelButton.ImageAlign = ContentAlignment.MiddleLeft;
		cancelButton.Location = new Point(378, 86);
		cancelButton.Name = ProcessMemoryAccessor.ReadEmbeddedString(39158);
		cancelButton.Size = new Size(76, 23);
		cancelButton.TabIndex = 7;
		cancelButton.Text = ProcessMemoryAccessor.ReadEmbeddedString(39180);
		cancelButton.TextAlign = ContentAlignment.MiddleRight;
		cancelButton.UseVisualStyleBackColor = true;
		okButton.Image = Resources.ok;
		okButton.ImageAlign = ContentAlignment.MiddleLeft;
		okButton.Location = new Point(297, 86);
		okButton.Name = ProcessMemoryAccessor.ReadEmbeddedString(39202);
		okButton.Size = new Size(75, 23);
		okButton.TabIndex = 6;
		okButton.Text = ProcessMemoryAccessor.ReadEmbeddedString(39216);
		okButton.UseVisualStyleBackColor = true;
		okButton.Click += new EventHandler(OkButton_Click);
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(462, 116);
		Controls.Add(cancelButton);
		Controls.Add(okButton);
		Controls.Add(tabControl);
		FormBorderStyle = FormBorderStyle.FixedSingle;
		MaximizeBox = false;
		Name = ProcessMemoryAccessor.ReadEmbeddedString(39226);
		StartPosition = FormStartPosition.CenterParent;
		Text = ProcessMemoryAccessor.ReadEmbeddedString(39252);
		tabControl.ResumeLayout(false);
		generalTabPage.ResumeLayout(false);
		generalTabPage.PerformLayout();
		((ISupportInitialize)helpPictureBox).EndInit();
		ResumeLayout(false);
	}

	public FrmSettings()
	{
		InitializeComponent();
	}

	public FrmSettings(AppGlobals appGlobals)
	{
		InitializeComponent();
		base.ShowInTaskbar = false;
		_appGlobals = appGlobals;
		mainBll = new MainBLL(appGlobals);
		toolTip = new ToolTip();
		toolTip.IsBalloon = true;
		toolTip.InitialDelay = 50;
		// An AutoPopDelay of int.MaxValue keeps the balloon up for as long as the pointer stays on
		// the icon.
		toolTip.AutoPopDelay = int.MaxValue;
		toolTip.ShowAlways = true;
		toolTip.ReshowDelay = 100;
		// This must run after InitializeComponent has created the checkbox and after _appGlobals
		// is assigned.
		LoadSettings();
	}

	protected override void OnShown(EventArgs e)
	{
		base.OnShown(e);
	}

	private void LoadSettings()
	{
		openMostRecentCheckBox.Checked = _appGlobals.UserSettings.OpenMostRecentFileOnStartup;
	}

	private void HelpPictureBox_MouseEnter(object sender, EventArgs e)
	{
		// Clears earlier tips before attaching the text again, so one icon never holds two tips.
		toolTip.RemoveAll();
		toolTip.SetToolTip(helpPictureBox, Res.tooltip_OpenMostRecentFileOnStartup);
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		SaveSettings();
		Close();
	}

	private void SaveSettings()
	{
		_appGlobals.UserSettings.OpenMostRecentFileOnStartup = openMostRecentCheckBox.Checked;
		// The in-memory setting is updated first, so MainBLL persists the new value.
		mainBll.SaveUserSettings();
	}
}
