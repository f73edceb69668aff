/*
 * Builds a fixed-size About dialog with three labels and an OK button. On Load,
 * eDSEnvironment.LoadINI is applied to the form. The window title is then copied from the
 * application-name label, and the product version and serial number are added to the end of the
 * other two labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	/// <summary>
	/// The product's name, version and serial number.
	/// </summary>
	public class AboutForm : Form
	{
		private Alririo.Empowering.Windows.Forms.Label lbAppName;
		private Alririo.Empowering.Windows.Forms.Label lbVersion;
		private Alririo.Empowering.Windows.Forms.Label lbSerialNum;
		private Alririo.Empowering.Windows.Forms.Button lbOK;

		public AboutForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shared label factory. Every label gets Arial 12 px, a 330×20 box at x = 24 and the
		/// "eDSmanager" tag; only the top and the weight vary.
		/// </summary>
		private static Alririo.Empowering.Windows.Forms.Label NewLabel(string Name, int Top, FontStyle Style)
		{
			Alririo.Empowering.Windows.Forms.Label label = new Alririo.Empowering.Windows.Forms.Label();
			label.Font = new Font("Arial", 12F, Style, GraphicsUnit.Pixel);
			label.Location = new Point(24, Top);
			label.Name = Name;
			label.Size = new Size(330, 20);
			label.Tag = "eDSmanager";
			return label;
		}

		private void InitializeComponent()
		{
			lbAppName = NewLabel("lbAppName", 20, FontStyle.Bold);
			lbVersion = NewLabel("lbVersion", 52, FontStyle.Regular);
			lbSerialNum = NewLabel("lbSerialNum", 76, FontStyle.Regular);
			lbOK = new Alririo.Empowering.Windows.Forms.Button();
			SuspendLayout();
			lbOK.DialogResult = DialogResult.OK;
			lbOK.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
			lbOK.Location = new Point(255, 112);
			lbOK.Name = "lbOK";
			lbOK.Size = new Size(105, 26);
			lbOK.Tag = "COMMON";
			Controls.Add(lbAppName);
			Controls.Add(lbVersion);
			Controls.Add(lbSerialNum);
			Controls.Add(lbOK);
			AcceptButton = lbOK;
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(380, 152);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AboutForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Load += new EventHandler(AboutForm_Load);
			ResumeLayout(false);
		}

		private void AboutForm_Load(object sender, EventArgs e)
		{
			// LoadINI must run first, because the title is copied from lbAppName's text and the
			// version and serial number are appended to whatever caption the labels hold after it.
			eDSEnvironment.LoadINI(this);
			Text = lbAppName.Text;
			string version = "";
			eDSEnvironment.get_EDSSetting(eDSEnvironment.HT_ITEM_NAME.HT_PRODUCT_VERSION, ref version);
			// The += keeps the existing caption and adds a space and the value after it.
			lbVersion.Text += " " + version;
			lbSerialNum.Text += " " + eDSEnvironment.get_ProductSN();
		}
	}
}
