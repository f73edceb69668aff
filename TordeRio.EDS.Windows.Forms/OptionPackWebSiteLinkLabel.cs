#region Using directives

using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace TordeRio.EDS.Windows.Forms
{
    /// <summary>
    /// Description of OptionPackWebSiteLinkLabel.
    /// </summary>
    public class OptionPackWebSiteLinkLabel : LinkLabel
    {
        private System.ComponentModel.IContainer components;

        public OptionPackWebSiteLinkLabel()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Adding to the container lets the container dispose this label with its other components.
        /// A null container throws here, before InitializeComponent runs.
        /// </summary>
        public OptionPackWebSiteLinkLabel(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Disposes resources used by this form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// OptionPackWebSiteLinkLabel
			// 
			this.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OptionPackWebSiteLinkLabel_LinkClicked);
			this.ResumeLayout(false);
		}

        
        /// <summary>
        /// Native entry point in ADMIN_CLASS_LIB.dll, passed this control's window handle. The int
        /// it returns is not read by the click handler.
        /// </summary>
        [DllImport("ADMIN_CLASS_LIB.dll", EntryPoint = "RegisterToWebSite", CharSet = CharSet.Unicode)]
        public static extern int RegisterToWebSite(IntPtr Handle);

        void OptionPackWebSiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        	// Reading Handle creates the window if needed. By the time a click arrives the control
        	// is already shown, so this is its live handle.
        	RegisterToWebSite(Handle); 
        }
    }
}
