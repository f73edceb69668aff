using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// A fresh copy of the eDS installation stand-in for one test, which EDS_HOME points at.
	/// </summary>
	public sealed class Installation : IDisposable
	{
		public readonly string Home = Path.Combine(Path.GetTempPath(), "eds-" + Guid.NewGuid().ToString("N"));

		public Installation()
		{
			string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eds");
			foreach (string file in Directory.GetFiles(template, "*", SearchOption.AllDirectories))
			{
				string copy = Home + file.Substring(template.Length);
				Directory.CreateDirectory(Path.GetDirectoryName(copy));
				File.Copy(file, copy);
			}
			Environment.SetEnvironmentVariable("EDS_HOME", Home);
		}

		public string Store
		{
			get { return Path.Combine(Home, "eds.ini"); }
		}

		public void Set(string name, string value)
		{
			File.WriteAllLines(Store, File.ReadAllLines(Store).Where(l => !l.StartsWith(name + "=")).Concat(new[] { name + "=" + value }));
		}

		public string Get(string name)
		{
			return File.ReadAllLines(Store).Where(l => l.StartsWith(name + "=")).Select(l => l.Substring(name.Length + 1)).LastOrDefault();
		}

		/// <summary>What the stand-ins recorded: programs started, calls made, addresses opened.</summary>
		public string Ran
		{
			get
			{
				string log = Path.Combine(Home, "ran.log");
				for (int i = 0; i < 40 && !File.Exists(log); i++)
					System.Threading.Thread.Sleep(50);
				return File.Exists(log) ? File.ReadAllText(log) : "";
			}
		}

		public void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				form.Dispose();
			Directory.Delete(Home, true);
			Answer.Forget();
		}
	}

	/// <summary>
	/// Answers the dialogs a call shows: each step waits for an open form of its type and acts on it.
	/// </summary>
	public static class Answer
	{
		private static readonly System.Collections.Generic.List<Timer> pending = new System.Collections.Generic.List<Timer>();

		private static Exception failure;

		/// <summary>Drops the steps that found no form; throws what a step failed with.</summary>
		public static void Forget()
		{
			Exception e = failure;
			failure = null;
			foreach (Timer timer in pending.ToArray())
				timer.Dispose();
			pending.Clear();
			if (e != null)
				throw new Exception("an answer failed", e);
		}

		public static void When<T>(Action<T> act, Func<T, bool> which = null) where T : Form
		{
			Timer timer = new Timer();
			pending.Add(timer);
			timer.Interval = 50;
			timer.Tick += delegate
			{
				T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (which == null || which(f)));
				if (form == null)
					return;
				timer.Dispose();
				pending.Remove(timer);
				try
				{
					act(form);
				}
				catch (Exception e)
				{
					// an answer that fails closes the dialogs, so that the test ends with the failure
					failure = failure ?? e;
					foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
						open.Dispose();
				}
			};
			timer.Start();
		}

		/// <summary>Runs the window messages until the condition holds or the time is up.</summary>
		public static void Pump(Func<bool> until, int milliseconds = 4000)
		{
			System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
			while (!until() && watch.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
		}

		/// <summary>Answers a System.Windows.Forms.MessageBox with the button of that caption.</summary>
		public static void MessageBox(string button, Action<string> check = null)
		{
			When<Form>(f =>
			{
				if (check != null)
					check((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f));
				f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			}, f => f.GetType().Name == "MessageBoxForm");
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true)[0];
		}

		public static void Click(Control root, string name)
		{
			((IButtonControl)Find<Control>(root, name)).PerformClick();
		}
	}

	/// <summary>The key manager stand-in's cipher of a password.</summary>
	public static class Cipher
	{
		public static string Of(string password)
		{
			uint hash = 2166136261;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(password))
				hash = (hash ^ b) * 16777619;
			return "HTKM:" + hash.ToString("x8");
		}
	}
}
