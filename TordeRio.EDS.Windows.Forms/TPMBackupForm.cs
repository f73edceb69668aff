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
            this.picICON.Size = new Size(0x3a, 0x3a);
            this.picICON.TabIndex = 0x11;
            this.picICON.TabStop = false;
            this.lbTPMBackupMsg.BackColor = System.Drawing.Color.Transparent;
            this.lbTPMBackupMsg.Font = new System.Drawing.Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbTPMBackupMsg.ForeColor = System.Drawing.Color.FromArgb(3, 0x3e, 0x68);
            this.lbTPMBackupMsg.Location = new System.Drawing.Point(0x6d, 60);
            this.lbTPMBackupMsg.Name = "lbTPMBackupMsg";
            this.lbTPMBackupMsg.Size = new Size(0x132, 0x12a);
            this.lbTPMBackupMsg.TabIndex = 0x10;
            this.lbTPMBackupMsg.Tag = "TPM";
            this.lbTPMBackupMsg.Text = "lbTPMBackupMsg";
            this.lbTPMBackupTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTPMBackupTitle.Font = new System.Drawing.Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbTPMBackupTitle.ForeColor = System.Drawing.Color.FromArgb(3, 0x3e, 0x68);
            this.lbTPMBackupTitle.Location = new System.Drawing.Point(0x17, 9);
            this.lbTPMBackupTitle.Name = "lbTPMBackupTitle";
            this.lbTPMBackupTitle.Size = new Size(0x188, 0x2a);
            this.lbTPMBackupTitle.TabIndex = 15;
            this.lbTPMBackupTitle.Tag = "TPM";
            this.lbTPMBackupTitle.Text = "lbTPMBackupTitle";
            this.lbTPMBackupTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lbNext.AutoResizeWithText = true;
            this.lbNext.ButtonIcon = null;
            this.lbNext.DisableTextColor = System.Drawing.Color.FromArgb(0xa8, 0xa8, 0xa8);
            this.lbNext.Font = new System.Drawing.Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbNext.ForeColor = System.Drawing.Color.FromArgb(0xff, 0xff, 0xff);
            this.lbNext.Location = new System.Drawing.Point(310, 0x169);
            this.lbNext.Name = "lbNext";
            this.lbNext.Size = new Size(0x69, 0x1a);
            this.lbNext.TabIndex = 0;
            this.lbNext.Tag = "COMMON";
            this.lbNext.Text = "lbNext";
            this.lbNext.TextRendering = TextRenderingHint.SystemDefault;
            this.lbNext.UseVisualStyleBackColor = true;
            this.lbNext.Click += new EventHandler(this.lbNext_Click);
            base.AcceptButton = this.lbNext;
            base.ClientSize = new Size(0x1b4, 0x19b);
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
            e.Cancel = true;
        }
    }
}
