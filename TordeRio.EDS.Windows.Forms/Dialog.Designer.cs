using System;
using System.Drawing;

using TordeRio.EDS;

namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// Summary description for DIALOG.
	/// </summary>
	public partial class Dialog : Alririo.Empowering.Windows.Forms.Dialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog));
            this.SuspendLayout();
            // 
            // DIALOG
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(436, 243);
            this.DoubleBuffered = true;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "Dialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fabrikam eDataSecurity Management";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Dialog_FormClosed);
            this.Shown += new System.EventHandler(this.Dialog_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Dialog_HelpRequested);
            this.Load += new System.EventHandler(this.Dialog_Load);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
