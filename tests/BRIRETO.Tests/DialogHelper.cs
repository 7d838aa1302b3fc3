using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using GF.Common.Objects;
using BRIRETO.BLL;
using BRIRETO.Presentation;
using BRIRETO.Presentation.Controls;
using BrightIdeasSoftware;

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
			Ui.UseWindowsContext();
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

		/// <summary>
		/// Picks a file in an open/save dialog: types its path and presses the dialog's Open or Save button.
		/// The Mono file dialog hangs if it is answered before it has settled, so it is left about a second first,
		/// and until the thread that lists its folder has ended; a timer waits, as the folder list needs the message loop.
		/// </summary>
		public static Action<Form> ChooseFile(string path)
		{
			return f =>
			{
				object dialog = Ui.Get<object>(f, "owner");
				object folderList = Ui.Get<object>(dialog, "vfs");
				DateTime settled = DateTime.Now.AddSeconds(1);
				Timer wait = new Timer { Interval = 100 };
				wait.Tick += (sender, e) =>
				{
					if (DateTime.Now < settled || (Ui.Get<System.Threading.Thread>(folderList, "worker")?.IsAlive ?? false))
						return;
					wait.Dispose();
					Ui.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
					Ui.Get<Button>(dialog, "openSaveButton").PerformClick();
				};
				wait.Start();
			};
		}

		private void OnTick(object sender, EventArgs e)
		{
			// a window that another thread shows (the licence checks' timers show their messages from their own threads) is not this test's
			Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !f.InvokeRequired && !seen.Contains(f));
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

	/// <summary>
	/// Test-only helpers: start the main window as Program does, reach private members, and answer modal windows.
	/// </summary>
	internal static class Ui
	{
		private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>The start of Program.Main without the message loop; the window is shown.</summary>
		public static FrmMain StartMain(AppGlobals appGlobals = null, string file = null)
		{
			UseWindowsContext();
			if (appGlobals == null)
			{
				appGlobals = new AppGlobals();
				MainBLL mainBLL = new MainBLL(appGlobals);
				mainBLL.LoadUserSettings();
				mainBLL.SetNewFile();
			}
			appGlobals.UserSettings.FirstTime = false;
			appGlobals.UserSettings.OpenMostRecentFileOnStartup = false;
			appGlobals.UserSettings.LastDateUsed = DateTime.Now;
			FrmMain frm = new FrmMain(appGlobals);
			if (file != null)
				frm.SetFileName(file);
			frm.Show();
			Application.DoEvents();
			return frm;
		}

		/// <summary>
		/// As under Application.Run, work handed to another thread (a BackgroundWorker's completion)
		/// comes back to this thread's windows rather than to xunit's context.
		/// </summary>
		public static void UseWindowsContext()
		{
			System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		}

		public static AppGlobals Globals(FrmMain frm)
		{
			return Get<AppGlobals>(frm, "_appGlobals");
		}

		public static TabControl Tabs(FrmMain frm)
		{
			return Get<TabControl>(frm, "tabControl");
		}

		/// <summary>The transaction list of the selected account.</summary>
		public static ObjectListView List(FrmMain frm)
		{
			return ((TransactionsPanel)Tabs(frm).SelectedTab.Controls[0]).ObjectListView;
		}

		/// <summary>Closes the window without the save question.</summary>
		public static void Close(FrmMain frm)
		{
			Globals(frm).DataFile.IsDirty = false;
			frm.Close();
			frm.Dispose();
		}

		public static string TempFile()
		{
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bp");
		}

		public static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, All);
				if (f != null)
					return (T)f.GetValue(o);
			}
			throw new MissingMemberException(o.GetType().Name, name);
		}

		public static object Call(object o, string name, params object[] args)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				if (m != null)
				{
					try
					{
						return m.Invoke(o, args);
					}
					catch (TargetInvocationException ex)
					{
						throw ex.InnerException;
					}
				}
			}
			throw new MissingMethodException(o.GetType().Name, name);
		}

		/// <summary>Calls a click-style handler (object, EventArgs).</summary>
		public static void Click(object o, string handler)
		{
			Call(o, handler, o, EventArgs.Empty);
		}

		public static void Pump(Func<bool> until)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!until() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		/// <summary>Sets the text of the named boxes, then clicks the named button.</summary>
		public static Action<Form> Fill(string button, params string[] nameThenText)
		{
			return f =>
			{
				for (int i = 0; i < nameThenText.Length; i += 2)
					Get<Control>(f, nameThenText[i]).Text = nameThenText[i + 1];
				Get<Button>(f, button).PerformClick();
			};
		}
	}
}
