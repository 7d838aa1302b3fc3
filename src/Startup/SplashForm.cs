/*
 * Shows one borderless, topmost splash window through static members, with Current holding the
 * only instance. ShowFading raises opacity in blocking steps on the caller's thread, while
 * ShowInstantly sets a timer interval of 1 that marks "no fade". Hide posts Close to the form's
 * thread. OnClosing turns every close into a fade-out in 0.05 opacity steps and clears Current
 * only when the close is finally allowed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BRIRETO.Localization;
using BRIRETO.Presentation.Properties;
using ProcessMemoryAccess;
using Timer = System.Windows.Forms.Timer;

namespace Startup;

internal sealed class SplashForm : Form
{
	private Panel borderPanel;

	private Label captionLabel;

	private Label versionLabel;

	private PictureBox logoPictureBox;

	internal static SplashForm Current;

	internal static Thread LoaderThread;

	private IContainer components;

	private Timer fadeTimer;

	public SplashForm()
	{
		InitializeComponent();
		Text = string.Format(ProcessMemoryAccessor.ReadEmbeddedString(38600), Res.appName, ProcessMemoryAccessor.ReadEmbeddedString(38618));
		versionLabel.Text = Res.versionFormat(ProcessMemoryAccessor.ReadEmbeddedString(38632));
		StartPosition = FormStartPosition.CenterScreen;
		FormBorderStyle = FormBorderStyle.None;
		base.TopMost = true;
		base.ShowInTaskbar = false;
		if (components == null)
		{
			components = new Container();
		}
		// Giving the timer to components ties its disposal to the form's Dispose.
		fadeTimer = new Timer(components);
	}

	public static void ShowInstantly()
	{
		ShowFading(0);
	}

	public static void ShowFading(int durationMs)
	{
		if (Current != null)
		{
			return;
		}
		Current = new SplashForm();
		Current.Opacity = 0.0;
		Current.Show();
		Application.DoEvents();
		if (durationMs > 0)
		{
			// For example, with 1000 ms, stepMs is 50 and the loop runs 21 times (elapsed 0 to
			// 1000), which takes opacity to full after 20 steps.
			int stepMs = (int)Math.Round(durationMs / 20.0);
			Current.fadeTimer.Interval = stepMs;
			int elapsed = 0;
			while (elapsed <= durationMs)
			{
				Thread.Sleep(stepMs);
				Current.Opacity += 0.05;
				elapsed += stepMs;
			}
		}
		else
		{
			// OnClosing reads an interval of 1 as the no-fade marker and closes at once.
			Current.fadeTimer.Interval = 1;
		}
		Current.Opacity = 1.0;
	}

	public static new void Hide()
	{
		if (Current != null)
		{
			// BeginInvoke runs Close on the thread that owns the form, and DoEvents lets the
			// posted call be processed.
			Current.BeginInvoke(new MethodInvoker(Current.Close));
			Application.DoEvents();
		}
	}

	protected override void OnClick(EventArgs e)
	{
		Close();
	}

	protected override void OnClosing(CancelEventArgs e)
	{
		base.OnClosing(e);
		if (fadeTimer.Interval == 1)
		{
			e.Cancel = false;
			Current = null;
			return;
		}
		// With other forms open, each close is cancelled and lowers opacity by one step, and the
		// timer's tick calls Close again. Removing the handler before adding it keeps a single
		// subscription.
		if (Application.OpenForms.Count > 1)
		{
			if (Opacity > 0.0)
			{
				e.Cancel = true;
				Opacity -= 0.05;
				fadeTimer.Tick -= OnFadeTimerTick;
				fadeTimer.Tick += OnFadeTimerTick;
				fadeTimer.Start();
			}
			else
			{
				e.Cancel = false;
				fadeTimer.Stop();
				Current = null;
			}
		}
		else if (Opacity > 0.0)
		{
			// With no other form open, it fades synchronously instead: it sleeps one interval,
			// lowers opacity, then calls Close again until opacity reaches 0.
			Thread.Sleep(fadeTimer.Interval);
			Current.Opacity -= 0.05;
			Close();
		}
		else
		{
			e.Cancel = false;
			Current = null;
		}
	}

	private void OnFadeTimerTick(object sender, EventArgs e)
	{
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		borderPanel = new Panel();
		captionLabel = new Label();
		versionLabel = new Label();
		logoPictureBox = new PictureBox();
		borderPanel.SuspendLayout();
		((ISupportInitialize)logoPictureBox).BeginInit();
		SuspendLayout();
		borderPanel.BorderStyle = BorderStyle.FixedSingle;
		borderPanel.Controls.Add(captionLabel);
		borderPanel.Controls.Add(versionLabel);
		borderPanel.Controls.Add(logoPictureBox);
		borderPanel.Dock = DockStyle.Fill;
		borderPanel.Location = new Point(0, 0);
		borderPanel.Name = ProcessMemoryAccessor.ReadEmbeddedString(38646);
		borderPanel.Size = new Size(388, 138);
		borderPanel.TabIndex = 0;
		captionLabel.AutoSize = true;
		captionLabel.Font = new Font(ProcessMemoryAccessor.ReadEmbeddedString(38656), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		captionLabel.Location = new Point(158, 114);
		captionLabel.Name = ProcessMemoryAccessor.ReadEmbeddedString(38700);
		captionLabel.Size = new Size(71, 13);
		captionLabel.TabIndex = 2;
		captionLabel.Text = ProcessMemoryAccessor.ReadEmbeddedString(38724);
		versionLabel.AutoSize = true;
		versionLabel.Location = new Point(160, 97);
		versionLabel.Name = ProcessMemoryAccessor.ReadEmbeddedString(38754);
		versionLabel.Size = new Size(66, 13);
		versionLabel.TabIndex = 1;
		versionLabel.Text = ProcessMemoryAccessor.ReadEmbeddedString(38778);
		logoPictureBox.Image = Resources.logo;
		logoPictureBox.Location = new Point(11, 11);
		logoPictureBox.Name = ProcessMemoryAccessor.ReadEmbeddedString(38806);
		logoPictureBox.Size = new Size(364, 83);
		logoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
		logoPictureBox.TabIndex = 0;
		logoPictureBox.TabStop = false;
		base.BackColor = Color.FromArgb(240, 240, 240);
		base.ClientSize = new Size(388, 138);
		ControlBox = false;
		Controls.Add(borderPanel);
		FormBorderStyle = FormBorderStyle.None;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = ProcessMemoryAccessor.ReadEmbeddedString(38822);
		ShowIcon = false;
		base.ShowInTaskbar = false;
		Text = ProcessMemoryAccessor.ReadEmbeddedString(38844);
		borderPanel.ResumeLayout(false);
		borderPanel.PerformLayout();
		((ISupportInitialize)logoPictureBox).EndInit();
		ResumeLayout(false);
	}
}
