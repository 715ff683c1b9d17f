using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PDAClient.Tests
{
	/// <summary>
	/// Starts the store server stand-in on 127.0.0.1:7000 (the client's port) and connects the
	/// client to it the way the program's start does.
	/// </summary>
	public class StoreFixture : IDisposable
	{
		private Process mServer;
		private List<string> mLines = new List<string>();

		public StoreFixture()
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StoreServer.exe");
			mServer = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" 7000")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true
			});
			mServer.OutputDataReceived += (s, e) => { lock (mLines) { if (e.Data != null) mLines.Add(e.Data); } };
			mServer.BeginOutputReadLine();
			for (int i = 0; i < 100 && Lines.Count == 0; i++)
			{
				if (mServer.HasExited)
					throw new InvalidOperationException("the store server did not start (is port 7000 taken?)");
				Thread.Sleep(100);
			}

			Utilities.LoadSettings();
			AppObject.mSearchPreference = "STANDARD";
			Assert.True(AppObject.mCommand.GetConnect());
		}

		public List<string> Lines
		{
			get { lock (mLines) { return mLines.ToList(); } }
		}

		/// <summary>
		/// Whether the server logged a line with this start and end; its output is read on another
		/// thread, so the line may come in after the client has its reply.
		/// </summary>
		public bool Logged(string start, string end)
		{
			for (int i = 0; i < 100; i++)
			{
				if (Lines.Any(l => l.StartsWith(start) && l.EndsWith(end)))
					return true;
				Thread.Sleep(50);
			}
			return false;
		}

		public void Dispose()
		{
			AppObject.mCommand.GetListObject().mSocket.QuitIt();
			if (!mServer.HasExited)
				mServer.Kill();
		}
	}

	[CollectionDefinition("Store")]
	public class StoreCollection : ICollectionFixture<StoreFixture>
	{
	}

	/// <summary>
	/// Reaches the screens' private controls and handlers, and answers the modal dialogs they
	/// open so that no test waits on one.
	/// </summary>
	public static class Ui
	{
		public static T Get<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
		}

		public static void Set(object form, string textBox, string text)
		{
			Get<TextBox>(form, textBox).Text = text;
		}

		public static object Call(object form, string method, params object[] args)
		{
			return form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
		}

		public static void Enter(object form, string handler)
		{
			Call(form, handler, null, new KeyPressEventArgs('\r'));
		}

		/// <summary>
		/// Runs the action and answers each modal dialog it opens: pick lists get the answer given
		/// (OK on the selected row when none), any other dialog is closed. Returns what was seen:
		/// the type name and, for message boxes, the text.
		/// </summary>
		public static List<string> Answering(Action action, Action<SearchList> answer = null)
		{
			List<string> seen = new List<string>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
				{
					SearchList list = form as SearchList;
					FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					seen.Add(form.GetType().Name + (text != null ? ": " + text.GetValue(form) : ""));
					if (list == null)
						form.Close();
					else if (answer != null)
						answer(list);
					else
						Ok(list);
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return seen;
		}

		public static void Ok(SearchList list)
		{
			list.AcceptButton.PerformClick();
		}

		public static void Cancel(SearchList list)
		{
			list.CancelButton.PerformClick();
		}
	}
}
