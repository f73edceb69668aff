/*
 * A text box whose text color follows the current series: the constructor and every change of
 * parent or text color set it again, so a color set from outside does not stay. It keeps no stored
 * color and leaves the background alone.
 */
#region
using System.Drawing;
using Alririo.Empowering.Windows.Forms;

#endregion

namespace TordeRio.EDS.Windows.Forms
{
	public class HT_TextBox : Alririo.Empowering.Windows.Forms.TextBox
	{
		public HT_TextBox()
		{
			InitializeComponent();
			UpdateColor();
		}


		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

			SuspendLayout();
			this.ForeColor = Color.FromArgb(3, 62, 104);
			this.ParentChanged += new System.EventHandler(this.HT_TextBox_ParentChanged);
			this.ForeColorChanged += new System.EventHandler(this.HT_TextBox_ForeColorChanged);
			ResumeLayout(false);

		}
		#endregion


		private Color GetCurrentSeriesForeColor()
		{
			// Same choice as the label: dark blue for Aspire, black otherwise.
			if (AlririoModel.CurrentSeries == AlririoModel.Series.Aspire)
				return Color.FromArgb(3, 62, 104);
			else
				return Color.FromArgb(0, 0, 0);
		}

		private void HT_TextBox_ParentChanged(object sender, System.EventArgs e)
		{
			UpdateColor();
		}

		private void HT_TextBox_ForeColorChanged(object sender, System.EventArgs e)
		{
			UpdateColor();
		}

		private void UpdateColor()
		{
			// The series is read again on each call, so a series change takes effect at the next
			// parent or color change.
			this.ForeColor = GetCurrentSeriesForeColor();
		}
	}
}
