using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	/// <summary>
	/// eDS Plug-in basic form , all UI must inherit from this.
	/// eDS Plug-in can only see and deal with CurrentForm , not this form 
	/// , this class provide some basic function and any function you want to 
	/// add to your form.
	/// </summary>
	public class BaseWidget: Alririo.Empowering.Windows.Forms.BaseWidget
	{
        private System.ComponentModel.IContainer components = null;

		public BaseWidget()
		{
            // InitializeComponent hooks Load, so Load_Event runs from the Load event and not from
            // the constructor.
            InitializeComponent();
		}

		#region BaseWidget inherit event provides

		/// <summary>
		/// Only operation once then show form to user
		/// This form has already loaded before trigger this event
        /// This function is now obsolete - > please use constructor instead
		/// </summary>
		public virtual bool Load_Event()
		{
			// Stub , provides for initial form control (ex.Setting position ..., language use)
			return true;
		}

		/// <summary>
		/// Show form from Minimize or Hide status 
		/// </summary>
		public virtual bool Show_Event()
		{
			// Stub , prevoides cloud background service handle (add or remove on clock timer)
			Show();
			// Show, Hide and Close default to returning true with no other checks. Observer
			// defaults to false, so a subclass that does not override it ignores every message.
			return true;
		}

		/// <summary>
		/// Hide form , but keep alive on background
		/// </summary>
		public virtual bool Hide_Event()
		{
			// Stub , prevoides cloud background service handle (add or remove on clock timer)
			Hide();
			// Hiding keeps the handle and controls alive, so a later ShowWidget brings the form
			// back with its state intact.
			return true;
		}

		/// <summary>
		/// Close form, withdraw all associated background service
		/// This function will call before trigger Dispose() function
        /// it should not call Dispose any call or force close program
		/// </summary>
		public virtual bool Close_Event()
		{
			// Stub, prevoides resource release and dispose process (still alive until Dispose() called)
			// prevides background service withdrawal process handle.
            Close();
			// After close process, Dispose() will calls on garbage collection handle
			return true;
		}

		/// <summary>
		/// Main message dispatcher, receive Windows Message from eDS
		/// </summary>
		/// <param name="Msg">Windows Message</param>
		/// <returns>true if form deal Observer, false if form ignore Observer</returns>
		public virtual bool Observer(Message Msg)
		{
			// Stub
			return false;
		}
        #endregion BaseWidget inherit event provides

        private void BaseWidget_Load(object sender, EventArgs e)
        {
            Load_Event();
        }
        /// <summary>
        /// components is created only in InitializeComponent. The null check covers a constructor
        /// that failed before that point.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary>
        /// AutoScaleMode None keeps every size in pixels whatever the system font or DPI.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "BaseWidget";
            this.Load += new EventHandler(BaseWidget_Load);

        }
        #endregion Component Designer generated code

    }
}
