/*
 * Shows a one-button prompt with an icon, a title and a message, built on the shared Dialog base.
 * The constructor runs InitializeComponent, which lays out the controls and wires the Next click
 * and the help button. The click reports NEXT through m_MESSAGE and closes the dialog.
 */
namespace TordeRio.EDS.Windows.Forms
{
    using Alririo.Empowering.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Label = System.Windows.Forms.Label;

    /// <summary>
    /// Prompts the user to back up the security chip credentials; closing with Next reports
    /// tagACTION.NEXT to the caller through m_MESSAGE.
    /// </summary>
    public class TPMBackupForm : Dialog
    {
        private IContainer components;
        private PictureBox picICON;
        private Label lbTPMBackupMsg;
        private Label lbTPMBackupTitle;
        private Alririo.Empowering.Windows.Forms.Button lbNext;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The labels keep their placeholder texts here, and AcceptButton lets Enter run
        /// lbNext_Click just like a click.
        /// </summary>
        private void InitializeComponent()
        {
            this.picICON = new PictureBox();
            this.lbTPMBackupMsg = new Label();
            this.lbTPMBackupTitle = new Label();
            this.lbNext = new Alririo.Empowering.Windows.Forms.Button();
            ((ISupportInitialize) this.picICON).BeginInit();
            base.SuspendLayout();
            this.picICON.Image = TordeRio.EDS.Windows.Forms.Properties.Resources.eDataSecurity;
            this.picICON.Location = new System.Drawing.Point(35, 60);
            this.picICON.Name = "picICON";
            this.picICON.Size = new Size(58, 58);
            this.picICON.TabIndex = 17;
            this.picICON.TabStop = false;
            this.lbTPMBackupMsg.BackColor = System.Drawing.Color.Transparent;
            this.lbTPMBackupMsg.Font = new System.Drawing.Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbTPMBackupMsg.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lbTPMBackupMsg.Location = new System.Drawing.Point(109, 60);
            this.lbTPMBackupMsg.Name = "lbTPMBackupMsg";
            this.lbTPMBackupMsg.Size = new Size(306, 298);
            this.lbTPMBackupMsg.TabIndex = 16;
            this.lbTPMBackupMsg.Tag = "TPM";
            this.lbTPMBackupMsg.Text = "lbTPMBackupMsg";
            this.lbTPMBackupTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTPMBackupTitle.Font = new System.Drawing.Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbTPMBackupTitle.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lbTPMBackupTitle.Location = new System.Drawing.Point(23, 9);
            this.lbTPMBackupTitle.Name = "lbTPMBackupTitle";
            this.lbTPMBackupTitle.Size = new Size(392, 42);
            this.lbTPMBackupTitle.TabIndex = 15;
            this.lbTPMBackupTitle.Tag = "TPM";
            this.lbTPMBackupTitle.Text = "lbTPMBackupTitle";
            this.lbTPMBackupTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lbNext.AutoResizeWithText = true;
            this.lbNext.ButtonIcon = null;
            this.lbNext.DisableTextColor = System.Drawing.Color.FromArgb(168, 168, 168);
            this.lbNext.Font = new System.Drawing.Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbNext.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lbNext.Location = new System.Drawing.Point(310, 361);
            this.lbNext.Name = "lbNext";
            this.lbNext.Size = new Size(105, 26);
            this.lbNext.TabIndex = 0;
            this.lbNext.Tag = "COMMON";
            this.lbNext.Text = "lbNext";
            this.lbNext.TextRendering = TextRenderingHint.SystemDefault;
            this.lbNext.UseVisualStyleBackColor = true;
            this.lbNext.Click += new EventHandler(this.lbNext_Click);
            base.AcceptButton = this.lbNext;
            base.ClientSize = new Size(436, 411);
            base.Controls.Add(this.picICON);
            base.Controls.Add(this.lbTPMBackupMsg);
            base.Controls.Add(this.lbTPMBackupTitle);
            base.Controls.Add(this.lbNext);
            base.Name = "TPMBackupForm";
            this.HelpButtonClicked += new CancelEventHandler(this.TPMBackupForm_HelpButtonClicked);
            ((ISupportInitialize) this.picICON).EndInit();
            base.ResumeLayout(false);
        }

        public TPMBackupForm()
        {
            this.InitializeComponent();
        }

        private void lbNext_Click(object sender, EventArgs e)
        {
            // The action must be set before Close so the caller reads NEXT once the dialog
            // returns.
            base.m_MESSAGE.ACTION = tagACTION.NEXT;
            base.Close();
        }

        private void TPMBackupForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The help button opens the TPMBackup anchor of the manager help page.
            base.OpenOnlineHelp(@"html\eDSmanager.htm#TPMBackup");
            // Cancelling keeps the form out of its built-in help mode after the help page opens.
            e.Cancel = true;
        }
    }
}
