/*
 * Each test starts a fresh eDS installation and opens a LauncherForm around a new eDSPlugin. It
 * then drives the plug-in the way the launcher and the eDS programs would: it edits eds.ini,
 * starts renamed sleep processes, posts window messages to the host's title and clicks the tabs
 * and labels. Dialogs are answered through Answer steps, which must be registered before the click
 * that opens the dialog. Every test closes the host in a finally block, so a failed assertion does
 * not leave a form or the plug-in's message handling behind for the next test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alririo.Empowering.eDataSecurity.Plugin;
using Alririo.Empowering.Framework.Interface;
using LauncherExample;
using Xunit;

namespace Tests
{
	/// <summary>The jobs of the plug-in, through eDSPlugin as the launcher (the example's window) runs it.</summary>
	public class PluginTests
	{
		const string HostTitle = "Alririo Empowering Technology";

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		static extern IntPtr FindWindow(string className, string windowName);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Gets every component named in an OnUpdateApp event. xUnit makes a new instance for each
		/// test, so this list only holds the updates of the running test.
		/// </summary>
		readonly List<Component> updates = new List<Component>();

		/// <summary>The launcher's window with a new plug-in, as in a new launcher process.</summary>
		LauncherForm Launch()
		{
			// The static _this field of the private nested eDSPluginFilter survives from one test
			// to the next in the same process. Setting it to null makes each Launch start as a
			// fresh launcher process would.
			typeof(eDSPlugin).GetNestedType("eDSPluginFilter", BindingFlags.NonPublic)
				.GetField("_this", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			LauncherForm host = new LauncherForm(new eDSPlugin());
			host.Plugin.OnUpdateApp += (sender, args) => updates.AddRange(args.UpdateObjects);
			host.Show();
			// The condition is never true, so this just runs window messages for 200 ms and lets
			// the work queued by Show finish before the test looks at the page.
			Answer.Pump(() => false, 200);
			return host;
		}

		static void Close(LauncherForm host)
		{
			// Some tests have already seen the host dispose itself, so Close is only called on a
			// live window. BarCloseHandler still runs in every case, ending the plug-in's handling
			// as the launcher's bar would.
			if (!host.IsDisposed)
				host.Close();
			host.Plugin.BarCloseHandler(host, EventArgs.Empty);
		}

		static void Post(Message m)
		{
			// FindWindow with a null class matches on the title alone. The message is posted, not
			// sent, so the plug-in only handles it while a later Pump runs messages. The assert
			// fails if no window has that title.
			Assert.True(PostMessage(FindWindow(null, HostTitle), m.Msg, m.WParam, m.LParam));
		}

		static void Click(Control control)
		{
			// Raises Click through the protected OnClick, for tabs and labels that have no
			// PerformClick.
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>An eDS program that keeps running: a renamed sleep.</summary>
		static Process Run(Installation eds, string name)
		{
			string program = Path.Combine(eds.Home, name);
			// Copies /bin/sleep under the program's name, so a process with that name is found.
			// The file is copied into the installation's home, so it is deleted along with it.
			File.Copy("/bin/sleep", program);
			Process process = Process.Start(program, "60");
			// Waits up to 2 s until the process can be seen by name, so the plug-in's checks made
			// after this point find it running.
			Answer.Pump(() => Process.GetProcessesByName(name).Length > 0, 2000);
			return process;
		}

		static T Find<T>(Control root, string name) where T : Control
		{
			// Searches all levels below root and takes the first match. It throws if no control
			// has that name.
			return Answer.Find<T>(root, name);
		}

		// Loaded with the monitor and filter on, Ready from the loader's process, the launcher's facts.
		[Fact]
		public void LoadsReadyWithItsFactsAndMonitorsTheDrive()
		{
			using (Installation eds = new Installation())
			using (Process loader = Run(eds, "eDSloader"))
			{
				LauncherForm host = Launch();
				try
				{
					IPlugin plugin = host.Plugin;
					Assert.True(plugin.Ready);
					Assert.Equal("eDataSecurity", plugin.AppName);
					Assert.Equal(2000, plugin.ID);
					Assert.Equal("Personal Secure Drive open: P:\\", plugin.Tooltip);
					Assert.Equal(typeof(eDSPlugin).Assembly.GetName().Version.ToString(), plugin.Version[0]);
					Assert.Empty(plugin.AppFeatures);
					Assert.NotNull(plugin.AppIcon);
					Assert.Equal(2, plugin.AppHoverImage.Count);
					Assert.NotNull(plugin.AppDNDCursor);

					// Only eds.ini changes here and no message is posted. The Pump waits up to its
					// default 4 s for the tooltip to follow the stored drive status.
					eds.Set("HT_PSD_STATUS_CACHE", "0");
					Answer.Pump(() => plugin.Tooltip.EndsWith("closed"));
					Assert.Equal("Personal Secure Drive closed", plugin.Tooltip);
					Assert.Contains(Component.APP_WIDGETTOOLTIP, updates);
				}
				finally
				{
					Close(host);
					// Disposing the Process object does not end the sleep, so it is killed here.
					loader.Kill();
				}
			}
		}

		// The page with the drive and security tabs as function buttons, texts from the language file.
		[Fact]
		public void PageHasTheDriveAndSecurityTabs()
		{
			using (new Installation())
			{
				LauncherForm host = Launch();
				try
				{
					Control[] tabs = host.Plugin.AppFuncBtns.Cast<Control>().ToArray();
					Assert.Equal(new[] { "Secure drive", "Security" }, tabs.Select(t => t.Text));
					// The two tab buttons the plug-in returns must be the same controls as the
					// first two on the host's bar.
					Assert.Equal(tabs, host.Bar.Controls.Cast<Control>().Take(2));
					PSDPage drive = Find<PSDPage>(host, "PSDPage");
					Assert.True(drive.Visible);
					Assert.Equal("Capacity (MB):", Find<Control>(drive, "lbCapacity").Text);
					Click(tabs[1]);
					Assert.False(drive.Visible);
					Assert.Equal("Change supervisor password", Find<Control>(host, "lbChangeSuPswd").Text);
				}
				finally
				{
					Close(host);
				}

				// a group box's children do not use up the walk: the control after it gets its text too
				foreach (Action<Control> load in new Action<Control>[] { eDSEnvironment.LoadINI, IniFile.LoadFormUI })
				{
					using (Form form = new Form())
					{
						// A box whose children would count toward the walk. With them in place, a
						// name-based lookup for the label after the box can be tested.
						GroupBox box = new GroupBox();
						box.Controls.Add(new Label());
						box.Controls.Add(new Label());
						Label after = new Label();
						after.Name = "lbApply";
						after.Tag = "eDSmanager";
						form.Controls.Add(box);
						form.Controls.Add(after);
						load(form);
						Assert.Equal("Apply", after.Text);
					}
				}
			}
		}

		/// <summary>The loader's window, which records the messages it gets.</summary>
		class Loader : Form, IMessageFilter
		{
			public readonly List<int> Messages = new List<int>();

			public Loader()
			{
				Text = "eDSloader";
				// Messages posted to this window pass through the application's message filters
				// while the test pumps messages. That is how the Loader sees what the plug-in
				// sends to a window with this title.
				Application.AddMessageFilter(this);
				Show();
			}

			public bool PreFilterMessage(ref Message m)
			{
				if (m.Msg == 0x400 + 0x79)
					Messages.Add((int)m.WParam);
				// Returning false lets the message go on to normal dispatch after it is recorded.
				return false;
			}

			protected override void Dispose(bool disposing)
			{
				// Removes the filter on dispose, so later pumping does not call into a disposed
				// form.
				Application.RemoveMessageFilter(this);
				base.Dispose(disposing);
			}
		}

		// The timeout is stored at once; Apply stores the capacity and tells the loader; out of range is refused; leaving with edits asks; the monitor keeps a capacity edit made beside a timeout edit.
		[Fact]
		public void DriveTabAppliesCheckedSettings()
		{
			using (Installation eds = new Installation())
			using (Loader loader = new Loader())
			{
				LauncherForm host = Launch();
				try
				{
					PSDPage drive = Find<PSDPage>(host, "PSDPage");
					Control security = host.Plugin.AppFuncBtns.Cast<Control>().Last();
					Assert.Equal("100", drive.txtbxCapacity.Text);
					Assert.Equal(10, Find<NumericUpDown>(drive, "nudTimeOut").Value);
					Assert.False(drive.lbApply.Enabled);

					// A timeout change is written to eds.ini at once and does not enable Apply.
					// Only the capacity edit below does.
					Find<NumericUpDown>(drive, "nudTimeOut").Value = 15;
					Assert.Equal("15", eds.Get("HT_PSD_TIMEOUT"));
					Assert.False(drive.lbApply.Enabled);
					drive.txtbxCapacity.Text = "200";
					Assert.True(drive.lbApply.Enabled);
					drive.lbApply.PerformClick();
					Assert.Equal("200", eds.Get("HT_PSD_CAPACITY"));
					// The notice to the loader is posted, so it only arrives once messages are
					// pumped. The loader records a WParam of 0x79.
					Answer.Pump(() => loader.Messages.Count > 0);
					Assert.Equal(new[] { 0x79 }, loader.Messages);
					Assert.False(drive.lbApply.Enabled);

					drive.txtbxCapacity.Text = "20";
					// Registered before the click because the message box is modal. The Answer
					// timer ticks inside the box's own message loop and presses OK, which lets
					// PerformClick return.
					Answer.MessageBox("OK", text => Assert.Equal("The capacity must be a number of MB from 55 to 4000.", text));
					drive.lbApply.PerformClick();
					Assert.Equal("200", eds.Get("HT_PSD_CAPACITY"));

					// With CCPSD_STATUS at 5, Apply is refused with the wait message. Setting it
					// to 11 afterwards is what lets the later applies go through.
					eds.Set("CCPSD_STATUS", "5");
					drive.txtbxCapacity.Text = "250";
					Answer.MessageBox("OK", text => Assert.Equal("The capacity of the drive is being changed. Please wait until it is done.", text));
					drive.lbApply.PerformClick();
					Assert.Equal("200", eds.Get("HT_PSD_CAPACITY"));
					eds.Set("CCPSD_STATUS", "11");

					drive.txtbxCapacity.Text = "300";
					Answer.MessageBox("OK", text => Assert.Equal("The drive settings have changed. Do you want to apply them?", text));
					// Leaving the drive tab with an unapplied capacity asks first. Answering OK
					// stores 300.
					Click(security);
					Assert.Equal("300", eds.Get("HT_PSD_CAPACITY"));

					Click(host.Plugin.AppFuncBtns.Cast<Control>().First());
					drive.txtbxCapacity.Text = "400";
					// Cancel drops the edit: the store keeps 300 and the text box goes back to it.
					Answer.MessageBox("Cancel");
					Click(security);
					Assert.Equal("300", eds.Get("HT_PSD_CAPACITY"));
					Assert.Equal("300", drive.txtbxCapacity.Text);

					Click(host.Plugin.AppFuncBtns.Cast<Control>().First());
					drive.txtbxCapacity.Text = "250";
					Find<NumericUpDown>(drive, "nudTimeOut").Value = 45;
					// The timeout change writes eds.ini. This 1.5 s lets the plug-in react to that
					// write. The capacity box must still show the unapplied 250 afterwards, which
					// Apply then stores.
					Answer.Pump(() => false, 1500);
					Assert.Equal("250", drive.txtbxCapacity.Text);
					drive.lbApply.PerformClick();
					Assert.Equal("250", eds.Get("HT_PSD_CAPACITY"));
				}
				finally
				{
					Close(host);
				}
			}
		}

		// The password times; change password and recovery start their programs and close the host; About.
		[Fact]
		public void SecurityTabShowsTimesAndStartsThePrograms()
		{
			using (Installation eds = new Installation())
			{
				LauncherForm host = Launch();
				try
				{
					Click(host.Plugin.AppFuncBtns.Cast<Control>().Last());
					Assert.Equal("Last use of the supervisor password: 2026/12/01 09:30:00", Find<Control>(host, "lbLstAcsSuPswdTime").Text);
					Assert.Equal("Last change of the supervisor password: 2026/11/15 17:05:00", Find<Control>(host, "lbLstChngSuPswdTime").Text);

					// The About form is modal, so its answer is set up before the click that opens
					// it.
					Answer.When<AboutForm>(f =>
					{
						Assert.Equal("Version: 2.5.0.1", Find<Control>(f, "lbVersion").Text);
						Assert.Equal("Serial number: EDS-0000-0000-0001", Find<Control>(f, "lbSerialNum").Text);
						Answer.Click(f, "lbOK");
					});
					Find<Button>(host, "lbAbout").PerformClick();

					Click(Find<Control>(host, "lbChangeSuPswd"));
					Answer.Pump(() => host.IsDisposed);
					Assert.True(host.IsDisposed);
					Assert.Contains("eDScsp.exe eDataSecurity", eds.Ran);
				}
				finally
				{
					Close(host);
				}

				// With eDSrf.exe missing, recovery reports an error and the host stays open.
				File.Delete(Path.Combine(eds.Home, "eDSrf.exe"));
				host = Launch();
				try
				{
					Click(host.Plugin.AppFuncBtns.Cast<Control>().Last());
					Answer.MessageBox("OK", text => Assert.Equal("An eDataSecurity program could not be run or read.", text));
					Click(Find<Control>(host, "lbRecoveryFile"));
					Answer.Pump(() => false, 300);
					Assert.False(host.IsDisposed);

					// a program that cannot be started: the user is told why, and the host stays
					File.WriteAllText(Path.Combine(eds.Home, "eDSrf.exe"), "");
					string said = null;
					Answer.MessageBox("OK", text => said = text);
					Click(Find<Control>(host, "lbRecoveryFile"));
					Answer.Pump(() => said != null, 1000);
					// An empty file in the program's place gives the same text with the code from
					// the failed start added in brackets.
					Assert.Equal("An eDataSecurity program could not be run or read. (5)", said);
					Assert.False(host.IsDisposed);
				}
				finally
				{
					Close(host);
				}
			}
		}

		// Another eDS program running: the user is told and the host window closes.
		[Fact]
		public void ConflictingProgramClosesThePage()
		{
			using (Installation eds = new Installation())
			using (Process recovery = Run(eds, "eDSrf"))
			{
				string said = null;
				// The conflict message appears while the host loads, so the answer must exist
				// before Launch.
				Answer.MessageBox("OK", text => said = text);
				LauncherForm host = Launch();
				try
				{
					Answer.Pump(() => host.IsDisposed);
					Assert.Equal("The file recovery of eDataSecurity is running. Please finish it first.", said);
					Assert.True(host.IsDisposed);
					// After the host closes itself, the plug-in no longer returns tab buttons.
					Assert.Null(host.Plugin.AppFuncBtns);
				}
				finally
				{
					Close(host);
					recovery.Kill();
				}
			}
		}

		// The widget: created on demand, shows the drive's status and follows it; show, hide, close.
		[Fact]
		public void WidgetShowsAndFollowsTheDrive()
		{
			using (Installation eds = new Installation())
			{
				LauncherForm host = Launch();
				try
				{
					IPlugin plugin = host.Plugin;
					plugin.ShowWidget();
					Form widget = plugin.Widget;
					// ShowWidget is called twice. The form captured after the first call must be
					// the one that is visible.
					plugin.ShowWidget();
					Assert.True(widget.Visible);
					Assert.Equal("Personal Secure Drive open: P:\\", Find<Control>(widget, "lbPSDStatus").Text);

					eds.Set("HT_PSD_STATUS_CACHE", "0");
					Post(eDSPlugin.ObserverEvent.PSD_Change);
					Answer.Pump(() => Find<Control>(widget, "lbPSDStatus").Text.EndsWith("closed"));
					Assert.Equal("Personal Secure Drive closed", Find<Control>(widget, "lbPSDStatus").Text);

					plugin.HideWidget();
					Assert.False(widget.Visible);
					plugin.CloseWidget();
					Assert.True(widget.IsDisposed);
					// After CloseWidget, the Widget property no longer returns the disposed form.
					Assert.NotSame(widget, plugin.Widget);
				}
				finally
				{
					Close(host);
				}
			}
		}

		// The eDS messages through the message filter; swallowed while not monitoring; BarCloseHandler ends both.
		[Fact]
		public void MessagesReachThePluginOnlyWhileMonitoring()
		{
			using (Installation eds = new Installation())
			{
				LauncherForm host = Launch();
				try
				{
					IPlugin plugin = host.Plugin;
					// No loader is running, so the plug-in starts not Ready.
					Assert.False(plugin.Ready);
					// A delegate bound by name to the plug-in's PSDChanged. StopMonitor is given
					// it, and while it is stopped a posted Enable_Plugin has no effect.
					// StartMonitor then restores it.
					EventHandler monitor = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), plugin, "PSDChanged");
					PersonalSecureDisk.Instance.StopMonitor(monitor);
					Post(eDSPlugin.ObserverEvent.Enable_Plugin);
					Answer.Pump(() => false, 300);
					Assert.False(plugin.Ready);
					PersonalSecureDisk.Instance.StartMonitor(monitor);

					Post(eDSPlugin.ObserverEvent.Enable_Plugin);
					Answer.Pump(() => plugin.Ready);
					Assert.True(plugin.Ready);
					Assert.Contains(Component.APP_ICONTEXT, updates);

					eds.Set("HT_PSD_STATUS_CACHE", "0");
					Post(eDSPlugin.ObserverEvent.ToolTip_Change);
					Answer.Pump(() => plugin.Tooltip.EndsWith("closed"));
					Assert.Equal("Personal Secure Drive closed", plugin.Tooltip);
					Assert.Contains(Component.APP_WIDGETTOOLTIP, updates);

					PSDPage drive = Find<PSDPage>(host, "PSDPage");
					drive.txtbxCapacity.Text = "250";
					Post(eDSPlugin.ObserverEvent.Update_PSDPage);
					// Update_PSDPage reloads the page from eds.ini, which drops the unapplied 250.
					Answer.Pump(() => drive.txtbxCapacity.Text == "100");
					Assert.Equal("100", drive.txtbxCapacity.Text);

					Post(eDSPlugin.ObserverEvent.ETF_Close);
					Answer.Pump(() => host.IsDisposed);
					Assert.True(drive.IsDisposed);
					Assert.True(host.IsDisposed);
					Assert.Null(plugin.AppFuncBtns);
				}
				finally
				{
					Close(host);
				}

				host = Launch();
				try
				{
					// The store still holds 0 from the first half. After BarCloseHandler, neither
					// the posted message nor the new stored status reaches the plug-in, so it
					// stays not Ready and its tooltip stays closed.
					host.Plugin.BarCloseHandler(host, EventArgs.Empty);
					Post(eDSPlugin.ObserverEvent.Enable_Plugin);
					eds.Set("HT_PSD_STATUS_CACHE", "2");
					Answer.Pump(() => false, 1500);
					Assert.False(host.Plugin.Ready);
					Assert.Equal("Personal Secure Drive closed", host.Plugin.Tooltip);
				}
				finally
				{
					Close(host);
				}
			}
		}

		// Help: the localized file, else the English one, else the INI error.
		[Fact]
		public void HelpFindsTheLocalizedOrEnglishFile()
		{
			using (Installation eds = new Installation())
			{
				eDSPlugin plugin = new eDSPlugin();
				// Called at once with a null sender. This plug-in is never shown; only LaunchHelp
				// is used.
				plugin.BarCloseHandler(null, EventArgs.Empty);
				string help = Path.Combine(eds.Home, "help");
				bool error = false;
				Action launch = () =>
				{
					error = false;
					Answer.MessageBox("OK", text => error = text.Contains("language file"));
					plugin.LaunchHelp();
					Answer.Pump(() => false, 200);
					// Forget drops an answer that found no box, so it cannot answer the next
					// launch's box. It also rethrows any failure inside the answer.
					Answer.Forget();
				};
				launch();
				Assert.False(error);
				eds.Set("LANGUAGE", "FR");
				// With LANGUAGE set to FR, renaming the English file to _FR gives the localized
				// case. Deleting it below leaves no help file at all.
				File.Move(Path.Combine(help, "eDataSecurity_EN.chm"), Path.Combine(help, "eDataSecurity_FR.chm"));
				launch();
				Assert.False(error);
				File.Delete(Path.Combine(help, "eDataSecurity_FR.chm"));
				launch();
				Assert.True(error);
			}
		}

		// The launcher's part: a close request posted to the host's title closes the page and the window.
		[Fact]
		public void CloseRequestClosesThePageAndTheHostWindow()
		{
			using (new Installation())
			{
				LauncherForm host = Launch();
				try
				{
					UserControl page = host.Plugin.AppPage;
					// The launcher's own close request must dispose both the plug-in's page and
					// the host window.
					Win32PlatformInvoke.CloseETFWindow();
					Answer.Pump(() => host.IsDisposed);
					Assert.True(page.IsDisposed);
					Assert.True(host.IsDisposed);
				}
				finally
				{
					Close(host);
				}
			}
		}
	}
}
