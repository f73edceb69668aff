namespace Alririo.Empowering.eDataSecurity.Plugin
{
    partial class SupPswdPage
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lbAbout = new Alririo.Empowering.Windows.Forms.Button();
            this.lbChangeSuPswdRF = new Alririo.Empowering.Windows.Forms.Label();
            this.lbLgnStstcs = new Alririo.Empowering.Windows.Forms.Label();
            this.lbLstAcsSuPswdTime = new Alririo.Empowering.Windows.Forms.Label();
            this.lbLstChngSuPswdTime = new Alririo.Empowering.Windows.Forms.Label();
            this.lbChangeSuPswd = new Alririo.Empowering.Windows.Forms.Label();
            this.lbRecoveryFile = new Alririo.Empowering.Windows.Forms.Label();
            this.picArror2 = new System.Windows.Forms.PictureBox();
            this.picArror1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.picPoweredBy = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picArror2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArror1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPoweredBy)).BeginInit();
            this.SuspendLayout();
            // 
            // lbAbout
            // 
            this.lbAbout.AutoResizeWithText = true;
            this.lbAbout.ButtonIcon = null;
            this.lbAbout.DisableTextColor = System.Drawing.Color.FromArgb(168, 168, 168);
            this.lbAbout.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbAbout.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lbAbout.Location = new System.Drawing.Point(56, 380);
            this.lbAbout.Name = "lbAbout";
            this.lbAbout.Size = new System.Drawing.Size(105, 26);
            this.lbAbout.TabIndex = 0;
            this.lbAbout.Tag = "eDSmanager";
            this.lbAbout.Text = "lbAbout";
            this.lbAbout.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lbAbout.UseVisualStyleBackColor = false;
            this.lbAbout.Click += new System.EventHandler(this.lbAbout_Click);
            // 
            // lbChangeSuPswdRF
            // 
            this.lbChangeSuPswdRF.AutoSize = true;
            this.lbChangeSuPswdRF.BackColor = System.Drawing.Color.FromArgb(194, 207, 218);
            this.lbChangeSuPswdRF.DrawLine = false;
            this.lbChangeSuPswdRF.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbChangeSuPswdRF.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lbChangeSuPswdRF.Image = null;
            this.lbChangeSuPswdRF.Image2 = null;
            this.lbChangeSuPswdRF.ImageCount = 0;
            this.lbChangeSuPswdRF.Location = new System.Drawing.Point(56, 56);
            this.lbChangeSuPswdRF.Name = "lbChangeSuPswdRF";
            this.lbChangeSuPswdRF.Size = new System.Drawing.Size(121, 15);
            this.lbChangeSuPswdRF.TabIndex = 4;
            this.lbChangeSuPswdRF.Tag = "eDSmanager";
            this.lbChangeSuPswdRF.Text = "lbChangeSuPswdRF";
            this.lbChangeSuPswdRF.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbLgnStstcs
            // 
            this.lbLgnStstcs.AutoSize = true;
            this.lbLgnStstcs.BackColor = System.Drawing.Color.FromArgb(194, 207, 218);
            this.lbLgnStstcs.DrawLine = false;
            this.lbLgnStstcs.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbLgnStstcs.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lbLgnStstcs.Image = null;
            this.lbLgnStstcs.Image2 = null;
            this.lbLgnStstcs.ImageCount = 0;
            this.lbLgnStstcs.Location = new System.Drawing.Point(56, 184);
            this.lbLgnStstcs.Name = "lbLgnStstcs";
            this.lbLgnStstcs.Size = new System.Drawing.Size(75, 15);
            this.lbLgnStstcs.TabIndex = 5;
            this.lbLgnStstcs.Tag = "eDSmanager";
            this.lbLgnStstcs.Text = "lbLgnStstcs";
            this.lbLgnStstcs.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbLstAcsSuPswdTime
            // 
            this.lbLstAcsSuPswdTime.BackColor = System.Drawing.Color.FromArgb(194, 207, 218);
            this.lbLstAcsSuPswdTime.DrawLine = false;
            this.lbLstAcsSuPswdTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbLstAcsSuPswdTime.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lbLstAcsSuPswdTime.Image = null;
            this.lbLstAcsSuPswdTime.Image2 = null;
            this.lbLstAcsSuPswdTime.ImageCount = 0;
            this.lbLstAcsSuPswdTime.Location = new System.Drawing.Point(56, 224);
            this.lbLstAcsSuPswdTime.Name = "lbLstAcsSuPswdTime";
            this.lbLstAcsSuPswdTime.Size = new System.Drawing.Size(400, 31);
            this.lbLstAcsSuPswdTime.TabIndex = 7;
            this.lbLstAcsSuPswdTime.Tag = "eDSmanager";
            this.lbLstAcsSuPswdTime.Text = "lbLstAcsSuPswdTime";
            this.lbLstAcsSuPswdTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLstChngSuPswdTime
            // 
            this.lbLstChngSuPswdTime.BackColor = System.Drawing.Color.FromArgb(194, 207, 218);
            this.lbLstChngSuPswdTime.DrawLine = false;
            this.lbLstChngSuPswdTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbLstChngSuPswdTime.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lbLstChngSuPswdTime.Image = null;
            this.lbLstChngSuPswdTime.Image2 = null;
            this.lbLstChngSuPswdTime.ImageCount = 0;
            this.lbLstChngSuPswdTime.Location = new System.Drawing.Point(56, 264);
            this.lbLstChngSuPswdTime.Name = "lbLstChngSuPswdTime";
            this.lbLstChngSuPswdTime.Size = new System.Drawing.Size(400, 37);
            this.lbLstChngSuPswdTime.TabIndex = 8;
            this.lbLstChngSuPswdTime.Tag = "eDSmanager";
            this.lbLstChngSuPswdTime.Text = "lbLstChngSuPswdTime";
            this.lbLstChngSuPswdTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbChangeSuPswd
            // 
            this.lbChangeSuPswd.BackColor = System.Drawing.Color.FromArgb(194, 207, 218);
            this.lbChangeSuPswd.DrawLine = false;
            this.lbChangeSuPswd.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbChangeSuPswd.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lbChangeSuPswd.Image = null;
            this.lbChangeSuPswd.Image2 = null;
            this.lbChangeSuPswd.ImageCount = 0;
            this.lbChangeSuPswd.Location = new System.Drawing.Point(80, 96);
            this.lbChangeSuPswd.Name = "lbChangeSuPswd";
            this.lbChangeSuPswd.Size = new System.Drawing.Size(376, 31);
            this.lbChangeSuPswd.TabIndex = 9;
            this.lbChangeSuPswd.Tag = "eDSmanager";
            this.lbChangeSuPswd.Text = "lbChangeSuPswd";
            this.lbChangeSuPswd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbChangeSuPswd.MouseLeave += new System.EventHandler(this.lbChangeSuPswd_MouseLeave);
            this.lbChangeSuPswd.Click += new System.EventHandler(this.lbChangeSuPswd_Click);
            this.lbChangeSuPswd.MouseHover += new System.EventHandler(this.lbChangeSuPswd_MouseHover);
            // 
            // lbRecoveryFile
            // 
            this.lbRecoveryFile.BackColor = System.Drawing.Color.FromArgb(194, 207, 218);
            this.lbRecoveryFile.DrawLine = false;
            this.lbRecoveryFile.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbRecoveryFile.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.lbRecoveryFile.Image = null;
            this.lbRecoveryFile.Image2 = null;
            this.lbRecoveryFile.ImageCount = 0;
            this.lbRecoveryFile.Location = new System.Drawing.Point(80, 136);
            this.lbRecoveryFile.Name = "lbRecoveryFile";
            this.lbRecoveryFile.Size = new System.Drawing.Size(376, 38);
            this.lbRecoveryFile.TabIndex = 10;
            this.lbRecoveryFile.Tag = "eDSmanager";
            this.lbRecoveryFile.Text = "lbRecoveryFile";
            this.lbRecoveryFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbRecoveryFile.MouseLeave += new System.EventHandler(this.lbRecoveryFile_MouseLeave);
            this.lbRecoveryFile.Click += new System.EventHandler(this.lbRecoveryFile_Click);
            this.lbRecoveryFile.MouseHover += new System.EventHandler(this.lbRecoveryFile_MouseHover);
            // 
            // picArror2
            // 
            this.picArror2.Image = Properties.Resources.Arror_N;
            this.picArror2.Location = new System.Drawing.Point(56, 139);
            this.picArror2.Name = "picArror2";
            this.picArror2.Size = new System.Drawing.Size(16, 16);
            this.picArror2.TabIndex = 12;
            this.picArror2.TabStop = false;
            // 
            // picArror1
            // 
            this.picArror1.Image = Properties.Resources.Arror_N;
            this.picArror1.Location = new System.Drawing.Point(56, 98);
            this.picArror1.Name = "picArror1";
            this.picArror1.Size = new System.Drawing.Size(16, 16);
            this.picArror1.TabIndex = 11;
            this.picArror1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Properties.Resources.SpLine_560;
            this.pictureBox2.Location = new System.Drawing.Point(56, 198);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(400, 8);
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.SpLine_560;
            this.pictureBox1.Location = new System.Drawing.Point(56, 70);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(400, 8);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // picPoweredBy
            // 
            this.picPoweredBy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPoweredBy.Image = Properties.Resources.Power_by_egis;
            this.picPoweredBy.Location = new System.Drawing.Point(24, 420);
            this.picPoweredBy.Name = "picPoweredBy";
            this.picPoweredBy.Size = new System.Drawing.Size(120, 30);
            this.picPoweredBy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picPoweredBy.TabIndex = 41;
            this.picPoweredBy.TabStop = false;
            this.picPoweredBy.Click += new System.EventHandler(this.picPoweredBy_Click);
            // 
            // SupPswdPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.picPoweredBy);
            this.Controls.Add(this.picArror2);
            this.Controls.Add(this.picArror1);
            this.Controls.Add(this.lbRecoveryFile);
            this.Controls.Add(this.lbChangeSuPswd);
            this.Controls.Add(this.lbLstChngSuPswdTime);
            this.Controls.Add(this.lbLstAcsSuPswdTime);
            this.Controls.Add(this.lbLgnStstcs);
            this.Controls.Add(this.lbChangeSuPswdRF);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbAbout);
            this.Name = "SupPswdPage";
            this.Size = new System.Drawing.Size(512, 476);
            this.Load += new System.EventHandler(this.SupPswdPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picArror2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picArror1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPoweredBy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Alririo.Empowering.Windows.Forms.Button lbAbout;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Alririo.Empowering.Windows.Forms.Label lbChangeSuPswdRF;
        private Alririo.Empowering.Windows.Forms.Label lbLgnStstcs;
        private Alririo.Empowering.Windows.Forms.Label lbLstAcsSuPswdTime;
        private Alririo.Empowering.Windows.Forms.Label lbLstChngSuPswdTime;
        private Alririo.Empowering.Windows.Forms.Label lbChangeSuPswd;
        private Alririo.Empowering.Windows.Forms.Label lbRecoveryFile;
        private System.Windows.Forms.PictureBox picArror1;
        private System.Windows.Forms.PictureBox picArror2;
        private System.Windows.Forms.PictureBox picPoweredBy;
    }
}
