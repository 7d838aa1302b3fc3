using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GF.Common.Objects;
using BRIRETO.BLL;
using BRIRETO.Presentation;
using BRIRETO.Presentation.Controls;
using BrightIdeasSoftware;

namespace BRIRETO.Tests
{
	/// <summary>
	/// Test-only helpers: start the main window as Program does, reach private members, and answer modal windows.
	/// </summary>
	internal static class Ui
	{
		private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>The start of Program.Main without the message loop; the window is shown.</summary>
		public static FrmMain StartMain(AppGlobals appGlobals = null, string file = null)
		{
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

		/// <summary>Answers a message box or dialog by the button of that name (Yes, No, OK, Cancel).</summary>
		public static Action<Form> Answer(DialogResult result)
		{
			return f =>
			{
				Button b = Controls(f).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == result.ToString());
				if (b != null)
					b.PerformClick();
				else
					f.DialogResult = result;
			};
		}

		/// <summary>Types a path into an open/save file dialog and confirms it.</summary>
		public static Action<Form> ChooseFile(string path)
		{
			return f =>
			{
				Controls(f).OfType<ComboBox>().First(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				Controls(f).OfType<Button>().First(x => x.Text == "Save" || x.Text == "Open").PerformClick();
			};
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

		public static IEnumerable<Control> Controls(Control c)
		{
			foreach (Control child in c.Controls)
			{
				yield return child;
				foreach (Control grandChild in Controls(child))
					yield return grandChild;
			}
		}
	}

	/// <summary>
	/// While alive, hands each window that opens to the next step (or closes it) and records its text and message.
	/// </summary>
	internal sealed class Dialogs : IDisposable
	{
		private readonly Queue<Action<Form>> steps;
		private readonly HashSet<Form> known = new HashSet<Form>();
		private readonly Timer timer = new Timer();
		public readonly List<string> Seen = new List<string>();

		public Dialogs(params Action<Form>[] steps)
		{
			this.steps = new Queue<Action<Form>>(steps);
			foreach (Form f in Application.OpenForms)
				known.Add(f);
			timer.Interval = 50;
			timer.Tick += Tick;
			timer.Start();
		}

		private void Tick(object sender, EventArgs e)
		{
			Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !known.Contains(f) && f.Visible);
			if (form == null)
				return;
			known.Add(form);
			FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			Seen.Add(form.Text + "|" + (message != null ? message.GetValue(form) : string.Empty));
			Action<Form> step = steps.Count > 0 ? steps.Dequeue() : Ui.Answer(DialogResult.Cancel);
			step(form);
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
		}
	}
}
