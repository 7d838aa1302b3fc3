using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BRIRETO.Tests
{
	/// <summary>
	/// Test-only: answers the modal windows (message boxes, dialogs) that open while it lives, in turn,
	/// and records each one's text (a message box's message, else the window title).
	/// </summary>
	internal sealed class DialogHelper : IDisposable
	{
		private readonly Timer timer = new Timer { Interval = 50 };
		private readonly Queue<Action<Form>> steps;
		private readonly HashSet<Form> seen = new HashSet<Form>();
		public readonly List<string> Texts = new List<string>();

		/// <summary>Each step handles the next modal window; when none is left, a window is answered Yes.</summary>
		public DialogHelper(params Action<Form>[] steps)
		{
			this.steps = new Queue<Action<Form>>(steps);
			timer.Tick += OnTick;
			timer.Start();
		}

		public static Action<Form> Answer(DialogResult result)
		{
			return f => { f.DialogResult = result; f.Close(); };
		}

		/// <summary>Sets a private field's Text (a text box) on the form.</summary>
		public static void Fill(object form, string field, string text)
		{
			((Control)Field(form, field)).Text = text;
		}

		public static object Field(object form, string field)
		{
			return form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>Calls a private event handler of the form, e.g. its OK button's.</summary>
		public static void Press(object form, string handler, EventArgs args = null)
		{
			form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { form, args ?? EventArgs.Empty });
		}

		/// <summary>Picks a file in an open/save dialog: types its path and presses the dialog's Open button.</summary>
		public static Action<Form> ChooseFile(string path)
		{
			return f =>
			{
				All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.Text.Length == 0).Text = path;
				All(f).OfType<Button>().First(b => b.Text == "Open").PerformClick();
			};
		}

		private static IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control child in All(c))
					yield return child;
			}
		}

		private void OnTick(object sender, EventArgs e)
		{
			Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
			if (form == null)
				return;
			seen.Add(form);
			FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			Texts.Add(message != null ? (string)message.GetValue(form) : form.Text);
			Action<Form> step = steps.Count > 0 ? steps.Dequeue() : Answer(DialogResult.Yes);
			// run the step from the window's own message loop, so that a window it opens gets its turn too
			form.BeginInvoke(new Action(() => Run(step, form)));
		}

		private void Run(Action<Form> step, Form form)
		{
			try
			{
				step(form);
			}
			catch (Exception ex)
			{
				// a step that does not fit the window must not leave it open and block the test
				Texts.Add("step failed: " + (ex.InnerException ?? ex).Message);
				if (form.Visible)
					form.Close();
			}
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
		}
	}
}
