namespace TordeRio.EDS.Windows.Forms
{
    partial class ChangeSupPswdMessageForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label stChangeSuPswdWarn2;

        private System.Windows.Forms.Label lbWarn;

        private System.Windows.Forms.Label lbChangeSuPswd;

        private System.Windows.Forms.Label lbChangeSuPswdWait;

        private System.Windows.Forms.PictureBox picICON;

        public TruncateLabel lbFilePath;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeSupPswdMessageForm));
            this.stChangeSuPswdWarn2 = new System.Windows.Forms.Label();
            this.lbWarn = new System.Windows.Forms.Label();
            this.lbChangeSuPswd = new System.Windows.Forms.Label();
            this.lbChangeSuPswdWait = new System.Windows.Forms.Label();
            this.picICON = new System.Windows.Forms.PictureBox();
            this.lbFilePath = new TordeRio.EDS.Windows.Forms.TruncateLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).BeginInit();
            this.SuspendLayout();
            //
            // stChangeSuPswdWarn2
            //
            this.stChangeSuPswdWarn2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.stChangeSuPswdWarn2.Location = new System.Drawing.Point(111, 128);
            this.stChangeSuPswdWarn2.Name = "stChangeSuPswdWarn2";
            this.stChangeSuPswdWarn2.Size = new System.Drawing.Size(317, 188);
            this.stChangeSuPswdWarn2.TabIndex = 14;
            this.stChangeSuPswdWarn2.Tag = "eDSmanager";
            this.stChangeSuPswdWarn2.Text = "This operation will convert all encrypted file in this PC, and may take a few minutes or longer to complete. Please do not cancel this operation or shutdown the system before the process is completed.";
            //
            // lbWarn
            //
            this.lbWarn.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbWarn.Location = new System.Drawing.Point(113, 105);
            this.lbWarn.Name = "lbWarn";
            this.lbWarn.Size = new System.Drawing.Size(303, 20);
            this.lbWarn.TabIndex = 13;
            this.lbWarn.Tag = "COMMON";
            this.lbWarn.Text = "Warning:";
            //
            // lbChangeSuPswd
            //
            this.lbChangeSuPswd.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbChangeSuPswd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
            this.lbChangeSuPswd.Location = new System.Drawing.Point(18, 11);
            this.lbChangeSuPswd.Name = "lbChangeSuPswd";
            this.lbChangeSuPswd.Size = new System.Drawing.Size(407, 28);
            this.lbChangeSuPswd.TabIndex = 12;
            this.lbChangeSuPswd.Tag = "eDSmanager";
            this.lbChangeSuPswd.Text = "Change Supervisor Password";
            this.lbChangeSuPswd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbChangeSuPswdWait
            //
            this.lbChangeSuPswdWait.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbChangeSuPswdWait.Location = new System.Drawing.Point(111, 43);
            this.lbChangeSuPswdWait.Name = "lbChangeSuPswdWait";
            this.lbChangeSuPswdWait.Size = new System.Drawing.Size(317, 31);
            this.lbChangeSuPswdWait.TabIndex = 15;
            this.lbChangeSuPswdWait.Tag = "eDSmanager";
            this.lbChangeSuPswdWait.Text = "lbChangeSuPswdWait";
            this.lbChangeSuPswdWait.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // picICON
            //
            this.picICON.Image = TordeRio.EDS.Windows.Forms.Properties.Resources.info;
            this.picICON.Location = new System.Drawing.Point(33, 95);
            this.picICON.Name = "picICON";
            this.picICON.Size = new System.Drawing.Size(58, 58);
            this.picICON.TabIndex = 16;
            this.picICON.TabStop = false;
            //
            // lbFilePath
            //
            this.lbFilePath.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbFilePath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
            this.lbFilePath.Location = new System.Drawing.Point(111, 77);
            this.lbFilePath.Name = "lbFilePath";
            this.lbFilePath.Size = new System.Drawing.Size(314, 25);
            this.lbFilePath.TabIndex = 17;
            this.lbFilePath.Tag = "";
            this.lbFilePath.Text = "FilePath:";
            this.lbFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ChangeSupPswdMessageForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(445, 325);
            this.Controls.Add(this.lbFilePath);
            this.Controls.Add(this.picICON);
            this.Controls.Add(this.lbChangeSuPswdWait);
            this.Controls.Add(this.stChangeSuPswdWarn2);
            this.Controls.Add(this.lbWarn);
            this.Controls.Add(this.lbChangeSuPswd);
            this.HelpButton = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = true;
            this.Name = "ChangeSupPswdMessageForm";
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ChangeSupPswdMessageForm_Layout);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChangeSupPswdMessageForm_FormClosing);
            this.Load += new System.EventHandler(this.ChangeSupPswdMessageForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
