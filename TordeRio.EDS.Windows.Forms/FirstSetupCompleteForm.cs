/*
 * Shows a fixed completion dialog with an icon, several labels and one OK button, and reports back
 * only through m_MESSAGE on the Dialog base. Pressing OK or Enter sets the OK action and then
 * closes the form. The Help button opens one fixed help page, whatever the base dialog's help
 * topic holds. The label texts are their own control names, so any visible wording has to be put
 * in by code outside this form.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace TordeRio.EDS.Windows.Forms
{
    /// <summary>
    /// Description of FirstSetupCompleteForm.
    /// </summary>
    public class FirstSetupCompleteForm : Dialog
    {
        private System.ComponentModel.IContainer components;
        private Alririo.Empowering.Windows.Forms.Button lbOK;
		private System.Windows.Forms.Label lbInitializeSysPswd;
		private System.Windows.Forms.Label lbInitFnsh;
		private System.Windows.Forms.Label lbInitFnshNotices;
		private System.Windows.Forms.Label lbInitFnshNoticesInfo;
        private System.Windows.Forms.PictureBox picICON;
        
        /// <summary>
        /// Disposes resources used by this form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent here never creates a container, so components stays null and
                // this check is what keeps Dispose from throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstSetupCompleteForm));
			this.lbOK = new Alririo.Empowering.Windows.Forms.Button();
			this.lbInitializeSysPswd = new System.Windows.Forms.Label();
			this.lbInitFnsh = new System.Windows.Forms.Label();
			this.lbInitFnshNotices = new System.Windows.Forms.Label();
			this.lbInitFnshNoticesInfo = new System.Windows.Forms.Label();
			this.picICON = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picICON)).BeginInit();
			this.SuspendLayout();
			// 
			// lbOK
			// 
			this.lbOK.AutoResizeWithText = true;
			this.lbOK.ButtonIcon = null;
			this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbOK.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
			this.lbOK.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
			this.lbOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.lbOK.Location = new System.Drawing.Point(319, 332);
			this.lbOK.Name = "lbOK";
			this.lbOK.Size = new System.Drawing.Size(105, 26);
			this.lbOK.TabIndex = 0;
			this.lbOK.Tag = "COMMON";
			this.lbOK.Text = "OK";
			this.lbOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lbOK.UseVisualStyleBackColor = true;
			this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
			// 
			// lbInitializeSysPswd
			// 
			this.lbInitializeSysPswd.Font = new System.Drawing.Font("Arial", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
			this.lbInitializeSysPswd.Location = new System.Drawing.Point(21, 9);
			this.lbInitializeSysPswd.Name = "lbInitializeSysPswd";
			this.lbInitializeSysPswd.Size = new System.Drawing.Size(392, 40);
			this.lbInitializeSysPswd.TabIndex = 8;
			this.lbInitializeSysPswd.Tag = "eDSmanager";
			this.lbInitializeSysPswd.Text = "lbInitializeSysPswd";
			this.lbInitializeSysPswd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbInitFnsh
			// 
			this.lbInitFnsh.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Pixel);
			this.lbInitFnsh.Location = new System.Drawing.Point(109, 49);
			this.lbInitFnsh.Name = "lbInitFnsh";
			this.lbInitFnsh.Size = new System.Drawing.Size(304, 136);
			this.lbInitFnsh.TabIndex = 7;
			this.lbInitFnsh.Tag = "eDSmanager";
			this.lbInitFnsh.Text = "lbInitFnsh";
			// 
			// lbInitFnshNotices
			// 
			this.lbInitFnshNotices.Font = new System.Drawing.Font("Arial", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lbInitFnshNotices.ForeColor = System.Drawing.Color.Red;
			this.lbInitFnshNotices.Location = new System.Drawing.Point(109, 185);
			this.lbInitFnshNotices.Name = "lbInitFnshNotices";
			this.lbInitFnshNotices.Size = new System.Drawing.Size(304, 22);
			this.lbInitFnshNotices.TabIndex = 9;
			this.lbInitFnshNotices.Tag = "eDSmanager";
			this.lbInitFnshNotices.Text = "lbInitFnshNotices";
			this.lbInitFnshNotices.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbInitFnshNoticesInfo
			// 
			this.lbInitFnshNoticesInfo.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Pixel);
			this.lbInitFnshNoticesInfo.Location = new System.Drawing.Point(109, 207);
			this.lbInitFnshNoticesInfo.Name = "lbInitFnshNoticesInfo";
			this.lbInitFnshNoticesInfo.Size = new System.Drawing.Size(304, 122);
			this.lbInitFnshNoticesInfo.TabIndex = 10;
			this.lbInitFnshNoticesInfo.Tag = "eDSmanager";
			this.lbInitFnshNoticesInfo.Text = "lbInitFnshNoticesInfo";
			// 
			// picICON
			// 
			this.picICON.Image = global::TordeRio.EDS.Windows.Forms.Properties.Resources.eDataSecurity;
			this.picICON.Location = new System.Drawing.Point(28, 67);
			this.picICON.Name = "picICON";
			this.picICON.Size = new System.Drawing.Size(58, 58);
			this.picICON.TabIndex = 12;
			this.picICON.TabStop = false;
			// 
			// FirstSetupCompleteForm
			// 
			this.AcceptButton = this.lbOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(436, 373);
			this.Controls.Add(this.picICON);
			this.Controls.Add(this.lbOK);
			this.Controls.Add(this.lbInitFnshNoticesInfo);
			this.Controls.Add(this.lbInitFnshNotices);
			this.Controls.Add(this.lbInitFnsh);
			this.Controls.Add(this.lbInitializeSysPswd);
			this.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(242, 226);
			this.Name = "FirstSetupCompleteForm";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FirstSetupCompleteForm_HelpButtonClicked);
			((System.ComponentModel.ISupportInitialize)(this.picICON)).EndInit();
			this.ResumeLayout(false);
		}
        
        public FirstSetupCompleteForm()
        {
           InitializeComponent();
        }
        
        /// <summary>
        /// Also reached by pressing Enter, since lbOK is the form's AcceptButton.
        /// </summary>
        void lbOK_Click(object sender, EventArgs e)
        {
        	
            // The OK action is stored in m_MESSAGE before Close, so it is already set when the
            // dialog goes away.
            m_MESSAGE.ACTION = tagACTION.OK;
            base.Close();
        }
        void FirstSetupCompleteForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
        	// Fixed help page and anchor. This form does not use m_szOnlineHelpTopic the way
        	// MailCollectForm does.
        	OpenOnlineHelp(@"html\eDSmanager.htm#EDSActivated");
        	// Cancelling the event keeps the form from entering its context-help mode after the
        	// page opens.
        	e.Cancel = true;
        }
    }
}
