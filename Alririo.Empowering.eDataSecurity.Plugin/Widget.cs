/*
 * A small fixed tool window that shows the drive's status text in one centered label. The text
 * comes from PluginInformation.GetToolTip when the widget is built, and again whenever Observer
 * receives the PSD_Change message. Any other message is left unhandled and reported as false.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	/// <summary>
	/// The plug-in's widget: the drive's status, kept up to date by PSD_Change.
	/// </summary>
	public class Widget : BaseWidget
	{
		private Alririo.Empowering.Windows.Forms.Label lbPSDStatus;
		/// <summary>
		/// Constructing the PluginInformation already tries a PSDInfo refresh, so the first status
		/// shown reflects that read.
		/// </summary>
		private readonly PluginInformation Info = new PluginInformation();

		/// <summary>
		/// The constructor is private, so Create is the only way to build a widget.
		/// </summary>
		public static Widget Create()
		{
			return new Widget();
		}

		private Widget()
		{
			lbPSDStatus = new Alririo.Empowering.Windows.Forms.Label();
			SuspendLayout();
			lbPSDStatus.Dock = DockStyle.Fill;
			lbPSDStatus.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
			lbPSDStatus.ForeColor = Color.FromArgb(3, 62, 104);
			lbPSDStatus.Name = "lbPSDStatus";
			lbPSDStatus.TextAlign = ContentAlignment.MiddleCenter;
			lbPSDStatus.Text = Info.GetToolTip();
			Controls.Add(lbPSDStatus);
			ClientSize = new Size(240, 60);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Name = "Widget";
			ShowInTaskbar = false;
			Text = eDSEnvironment.get_INIValue("eDSmanager", "lbAppName");
			ResumeLayout(false);
		}

		public override bool Observer(Message Msg)
		{
			// Only PSD_Change updates the label; returning false leaves every other message for
			// other observers.
			if (eDSPlugin.ObserverEvent.EqualsMsg(Msg, eDSPlugin.ObserverEvent.PSD_Change))
			{
				lbPSDStatus.Text = Info.GetToolTip();
				return true;
			}
			return false;
		}
	}
}
