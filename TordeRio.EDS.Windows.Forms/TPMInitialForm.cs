/*
 * Shows a TPM setup prompt with Next and Cancel buttons; each button writes its choice into the
 * inherited m_MESSAGE.ACTION and closes the form, so callers read the result after it closes.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using Alririo.Empowering.Windows.Forms;

#endregion

namespace TordeRio.EDS.Windows.Forms
{
    public class TPMInitialForm : Dialog
    {
        private System.ComponentModel.IContainer components;
        private Alririo.Empowering.Windows.Forms.Button lbNext;
        private Alririo.Empowering.Windows.Forms.Button lbCancel;
        private System.Windows.Forms.Label lbTPMInitialTitle;
        private System.Windows.Forms.Label lbTPMNotInitedNotice;
        private System.Windows.Forms.PictureBox picICON;

        /// <summary>
        /// When ReInitial is true, the two labels get different Name values and help points at the
        /// reset topic; when false, the designer names and the initialise topic stay.
        /// </summary>
        public TPMInitialForm(bool ReInitial)
        {
            InitializeComponent();

            if (ReInitial)
            {
                lbTPMInitialTitle.Name = "lbTPMKeyLostTitle";
                lbTPMNotInitedNotice.Name = "lbTPMKeyLostNotice";
                SetHelpTopic("html\\eDSmanager.htm#TPMreset");
            }
            else
            {
                SetHelpTopic("html\\eDSmanager.htm#InitTPM");
            }
        }

        private void lbNext_Click(object sender, EventArgs e)
        {
            m_MESSAGE.ACTION = tagACTION.NEXT;
            Close();
        }

        private void lbCancel_Click(object sender, EventArgs e)
        {
            m_MESSAGE.ACTION = tagACTION.CANCEL;
            Close();
        }

        private void TPMInitialForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OpenOnlineHelp(m_szOnlineHelpTopic);
            // Cancelling the event keeps Windows Forms from entering its default help-cursor mode
            // after online help opens.
            e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Nothing in this class assigns components, so this check lets disposal go on while it
            // is still null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton map Enter and Escape onto Next and Cancel, so a keyboard
        /// choice still sets m_MESSAGE.ACTION through the click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            lbNext = new Alririo.Empowering.Windows.Forms.Button();
            lbCancel = new Alririo.Empowering.Windows.Forms.Button();
            lbTPMInitialTitle = new System.Windows.Forms.Label();
            lbTPMNotInitedNotice = new System.Windows.Forms.Label();
            picICON = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)picICON).BeginInit();
            SuspendLayout();
            //
            // lbNext
            //
            lbNext.AutoResizeWithText = true;
            lbNext.ButtonIcon = null;
            lbNext.DisableTextColor = Color.FromArgb(168, 168, 168);
            lbNext.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            lbNext.ForeColor = Color.FromArgb(255, 255, 255);
            lbNext.Location = new Point(199, 361);
            lbNext.Name = "lbNext";
            lbNext.Size = new Size(105, 26);
            lbNext.TabIndex = 1;
            lbNext.Tag = "COMMON";
            lbNext.Text = "lbNext";
            lbNext.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            lbNext.UseVisualStyleBackColor = true;
            lbNext.Click += new EventHandler(lbNext_Click);
            //
            // lbCancel
            //
            lbCancel.AutoResizeWithText = true;
            lbCancel.ButtonIcon = null;
            lbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            lbCancel.DisableTextColor = Color.FromArgb(168, 168, 168);
            lbCancel.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            lbCancel.ForeColor = Color.FromArgb(255, 255, 255);
            lbCancel.Location = new Point(310, 361);
            lbCancel.Name = "lbCancel";
            lbCancel.Size = new Size(105, 26);
            lbCancel.TabIndex = 0;
            lbCancel.Tag = "COMMON";
            lbCancel.Text = "lbCancel";
            lbCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            lbCancel.UseVisualStyleBackColor = true;
            lbCancel.Click += new EventHandler(lbCancel_Click);
            //
            // lbTPMInitialTitle
            //
            lbTPMInitialTitle.BackColor = Color.Transparent;
            lbTPMInitialTitle.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            lbTPMInitialTitle.ForeColor = Color.FromArgb(3, 62, 104);
            lbTPMInitialTitle.Location = new Point(23, 9);
            lbTPMInitialTitle.Name = "lbTPMInitialTitle";
            lbTPMInitialTitle.Size = new Size(392, 42);
            lbTPMInitialTitle.TabIndex = 11;
            lbTPMInitialTitle.Tag = "TPM";
            lbTPMInitialTitle.Text = "lbTPMInitialTitle";
            lbTPMInitialTitle.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lbTPMNotInitedNotice
            //
            lbTPMNotInitedNotice.BackColor = Color.Transparent;
            lbTPMNotInitedNotice.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbTPMNotInitedNotice.ForeColor = Color.FromArgb(3, 62, 104);
            lbTPMNotInitedNotice.Location = new Point(109, 60);
            lbTPMNotInitedNotice.Name = "lbTPMNotInitedNotice";
            lbTPMNotInitedNotice.Size = new Size(306, 298);
            lbTPMNotInitedNotice.TabIndex = 12;
            lbTPMNotInitedNotice.Tag = "TPM";
            lbTPMNotInitedNotice.Text = "lbTPMNotInitedNotice";
            //
            // picICON
            //
            picICON.Image = Properties.Resources.eDataSecurity;
            picICON.Location = new Point(35, 60);
            picICON.Name = "picICON";
            picICON.Size = new Size(58, 58);
            picICON.TabIndex = 13;
            picICON.TabStop = false;
            //
            // TPMInitialForm
            //
            AcceptButton = lbNext;
            CancelButton = lbCancel;
            ClientSize = new Size(436, 411);
            Controls.Add(picICON);
            Controls.Add(lbTPMNotInitedNotice);
            Controls.Add(lbTPMInitialTitle);
            Controls.Add(lbCancel);
            Controls.Add(lbNext);
            Name = "TPMInitialForm";
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(TPMInitialForm_HelpButtonClicked);
            ((System.ComponentModel.ISupportInitialize)picICON).EndInit();
            ResumeLayout(false);
        }
    }
}
