/*
 * Shows a fixed logo image with a hand cursor, auto-sized to the image, and opens a fixed web
 * address when clicked. Both constructors run the same setup, and the second first registers the
 * control with a container.
 */
using System;
using System.Windows.Forms;

namespace TordeRio.EDS.Windows.Forms
{
    public class PoweredbyLogoPictureBox : PictureBox
    {
        private const string egisWebSiteAddress = "http://www.vendor-site.example/";

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Image = global::TordeRio.EDS.Windows.Forms.Properties.Resources.Power_by_egis;
            this.Size = new System.Drawing.Size(120, 30);
            this.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Click += new System.EventHandler(this.PoweredbyLogoPictureBox_Click);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        public PoweredbyLogoPictureBox()
            : base()
        {
            InitializeComponent();
        }

        public PoweredbyLogoPictureBox(System.ComponentModel.IContainer container)
        {
            // The container then disposes this control along with its other components.
            container.Add(this);

            InitializeComponent();
        }

        private void PoweredbyLogoPictureBox_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(egisWebSiteAddress);
        }
    }
}
