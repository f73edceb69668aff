/*
 * Hosts one plug-in in a window: its icon and a status label along the top, a top-down bar on the
 * left holding the plug-in's own function buttons and then four command buttons, and its page on
 * the right. The status text is rebuilt each time the plug-in raises OnUpdateApp. Disposing the
 * page closes the form, and closing the form notifies the plug-in and closes its widget.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alririo.Empowering.Framework.Interface;

namespace LauncherExample
{
	/// <summary>
	/// Does the Empowering Technology launcher's part for one plug-in: its name, icon and tooltip,
	/// its function buttons in a bar, its page, its widget and its help. The title is the one the
	/// plug-in's close requests are posted to.
	/// </summary>
	public class LauncherForm : Form
	{
		public readonly IPlugin Plugin;
		public readonly Label Status = new Label();
		public readonly FlowLayoutPanel Bar = new FlowLayoutPanel();
		private readonly PictureBox icon = new PictureBox();

		public LauncherForm(IPlugin plugin)
		{
			Plugin = plugin;
			Text = "Alririo Empowering Technology";
			ClientSize = new Size(700, 540);
			icon.Image = plugin.AppIcon;
			icon.SizeMode = PictureBoxSizeMode.Zoom;
			icon.SetBounds(8, 8, 40, 40);
			Status.SetBounds(56, 8, 630, 40);
			Bar.SetBounds(0, 56, 180, 476);
			Bar.FlowDirection = FlowDirection.TopDown;
			Controls.Add(icon);
			Controls.Add(Status);
			Controls.Add(Bar);

			UserControl page = plugin.AppPage;
			page.Location = new Point(184, 56);
			Controls.Add(page);
			// The guard skips Close while the form is being disposed, since that disposal also
			// disposes the page and raises this handler.
			page.Disposed += delegate { if (!IsDisposed && !Disposing) Close(); };
			// The foreach casts each ArrayList element to Control, so an element of any other type
			// throws InvalidCastException.
			foreach (Control button in plugin.AppFuncBtns)
				Bar.Controls.Add(button);

			string[] commands = { "Show widget", "Hide widget", "Close widget", "Help" };
			// Matched to commands by index; Show widget does nothing while the plug-in has no
			// Widget.
			EventHandler[] actions = {
				delegate { if (plugin.Widget != null) plugin.ShowWidget(); },
				delegate { plugin.HideWidget(); },
				delegate { plugin.CloseWidget(); },
				delegate { plugin.LaunchHelp(); } };
			for (int i = 0; i < commands.Length; i++)
			{
				Button command = new Button();
				command.Text = commands[i];
				// For example, "Show widget" becomes "cmdShowwidget".
				command.Name = "cmd" + commands[i].Replace(" ", "");
				command.Width = 160;
				command.Click += actions[i];
				Bar.Controls.Add(command);
			}
			plugin.OnUpdateApp += delegate { ShowStatus(); };
			ShowStatus();
		}

		private void ShowStatus()
		{
			// For example, a plug-in that is not ready shows "AppName (not ready)" with its
			// Tooltip on the next line.
			Status.Text = Plugin.AppName + (Plugin.Ready ? "" : " (not ready)") + "\n" + Plugin.Tooltip;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The plug-in gets this form as sender, and is notified before its widget is closed
			// and before FormClosed is raised.
			Plugin.BarCloseHandler(this, EventArgs.Empty);
			Plugin.CloseWidget();
			base.OnFormClosed(e);
		}
	}
}
