/*
 * A label whose text and background colors are pinned: the constructor picks the text color from
 * the current series, and every change of parent, text color or background color puts the pinned
 * pair back, undoing colors set from outside.
 */
#region
using System;
using System.Drawing;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using System.ComponentModel;
using Alririo.Empowering.Windows.Forms;

#endregion

namespace TordeRio.EDS.Windows.Forms
{
	public class HT_Label : Label
	{
		Color EnforceForeColor = Color.Black;
		Color EnforceBackColor = Color.Transparent;

		public HT_Label()
		{

			InitializeComponent();
			// InitializeComponent has already set black; this replaces the field default with the
			// series color before UpdateColor applies it.
			EnforceForeColor = GetCurrentSeriesForeColor();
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
            
			this.BackColor = Color.Transparent;
			this.Font = new System.Drawing.Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.ParentChanged += new EventHandler(this.HT_Label_ParentChanged);
			this.ForeColorChanged += new EventHandler(this.HT_Label_ForeColorChanged);
			this.BackColorChanged += new EventHandler(this.HT_Label_BackColorChanged);
			ResumeLayout(false);
			
		}
		#endregion

		private void HT_Label_BackColorChanged(object sender, EventArgs e)
		{
			UpdateColor();
		}

		private void HT_Label_ParentChanged(object sender, EventArgs e)
		{
			UpdateColor();
		}

		private void HT_Label_ForeColorChanged(object sender, EventArgs e)
		{
			UpdateColor();
		}

		private void UpdateColor()
		{
			// Reapplying the stored fields rather than the new values is what reverts outside
			// color changes.
			this.ForeColor = EnforceForeColor;
			this.BackColor = EnforceBackColor;
		}

		private Color GetCurrentSeriesForeColor()
		{
			// The Aspire series gets dark blue (3, 62, 104); every other series gets black.
			if (AlririoModel.CurrentSeries == AlririoModel.Series.Aspire)
			{
				return Color.FromArgb(3, 62, 104);
			}
			else
			{
				return Color.FromArgb(0, 0, 0);
			}
		}
	}
}
