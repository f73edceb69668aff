namespace TordeRio.EDS.Windows.Forms
{
    partial class ChangeSupPswdRecoveryFileForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeSupPswdRecoveryFileForm));
            this.lbCancel = new Alririo.Empowering.Windows.Forms.Button();
            this.lbOK = new Alririo.Empowering.Windows.Forms.Button();
            this.lbRecoveryFile = new System.Windows.Forms.Label();
            this.rbDecFileByBackup = new System.Windows.Forms.Label();
            this.rbRecoveryFile = new System.Windows.Forms.Label();
            this.lvcStatus = new System.Windows.Forms.Label();
            this.lvcFileName = new System.Windows.Forms.Label();
            this.lstErrorFile = new Alririo.Empowering.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lstRetryFile = new Alririo.Empowering.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lbCancel
            // 
            this.lbCancel.AutoResizeWithText = true;
            this.lbCancel.ButtonIcon = null;
            this.lbCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.lbCancel.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
            this.lbCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lbCancel.Location = new System.Drawing.Point(428, 384);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new System.Drawing.Size(105, 26);
            this.lbCancel.TabIndex = 14;
            this.lbCancel.Tag = "COMMON";
            this.lbCancel.Text = "Cancel";
            this.lbCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lbCancel.UseVisualStyleBackColor = true;
            this.lbCancel.Click += new System.EventHandler(this.lbCancel_Click);
            // 
            // lbOK
            // 
            this.lbOK.AutoResizeWithText = true;
            this.lbOK.ButtonIcon = null;
            this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOK.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
            this.lbOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lbOK.Location = new System.Drawing.Point(318, 384);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new System.Drawing.Size(105, 26);
            this.lbOK.TabIndex = 15;
            this.lbOK.Tag = "COMMON";
            this.lbOK.Text = "OK";
            this.lbOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lbOK.UseVisualStyleBackColor = true;
            this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
            // 
            // lbRecoveryFile
            // 
            this.lbRecoveryFile.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbRecoveryFile.Location = new System.Drawing.Point(21, 9);
            this.lbRecoveryFile.Name = "lbRecoveryFile";
            this.lbRecoveryFile.Size = new System.Drawing.Size(517, 42);
            this.lbRecoveryFile.TabIndex = 16;
            this.lbRecoveryFile.Tag = "eDSmanager";
            this.lbRecoveryFile.Text = "System Note";
            this.lbRecoveryFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbDecFileByBackup
            // 
            this.rbDecFileByBackup.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbDecFileByBackup.Location = new System.Drawing.Point(26, 168);
            this.rbDecFileByBackup.Name = "rbDecFileByBackup";
            this.rbDecFileByBackup.Size = new System.Drawing.Size(492, 44);
            this.rbDecFileByBackup.TabIndex = 19;
            this.rbDecFileByBackup.Tag = "eDSmanager";
            this.rbDecFileByBackup.Text = "s";
            // 
            // rbRecoveryFile
            // 
            this.rbRecoveryFile.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbRecoveryFile.Location = new System.Drawing.Point(26, 321);
            this.rbRecoveryFile.Name = "rbRecoveryFile";
            this.rbRecoveryFile.Size = new System.Drawing.Size(489, 60);
            this.rbRecoveryFile.TabIndex = 20;
            this.rbRecoveryFile.Tag = "eDSmanager";
            this.rbRecoveryFile.Text = "s";
            // 
            // lvcStatus
            // 
            this.lvcStatus.AutoSize = true;
            this.lvcStatus.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.lvcStatus.Location = new System.Drawing.Point(78, 392);
            this.lvcStatus.Name = "lvcStatus";
            this.lvcStatus.Size = new System.Drawing.Size(33, 12);
            this.lvcStatus.TabIndex = 22;
            this.lvcStatus.Tag = "eDSmanager";
            this.lvcStatus.Text = "label2";
            this.lvcStatus.Visible = false;
            // 
            // lvcFileName
            // 
            this.lvcFileName.AutoSize = true;
            this.lvcFileName.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.lvcFileName.Location = new System.Drawing.Point(23, 392);
            this.lvcFileName.Name = "lvcFileName";
            this.lvcFileName.Size = new System.Drawing.Size(33, 12);
            this.lvcFileName.TabIndex = 21;
            this.lvcFileName.Tag = "eDSmanager";
            this.lvcFileName.Text = "label1";
            this.lvcFileName.Visible = false;
            // 
            // lstErrorFile
            // 
            this.lstErrorFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstErrorFile.ColumnSplitter = true;
            this.lstErrorFile.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lstErrorFile.FullRowSelect = true;
            this.lstErrorFile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstErrorFile.Location = new System.Drawing.Point(24, 54);
            this.lstErrorFile.Name = "lstErrorFile";
            this.lstErrorFile.Size = new System.Drawing.Size(491, 111);
            this.lstErrorFile.TabIndex = 23;
            this.lstErrorFile.UseCompatibleStateImageBehavior = false;
            this.lstErrorFile.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 350;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 126;
            // 
            // lstRetryFile
            // 
            this.lstRetryFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lstRetryFile.ColumnSplitter = true;
            this.lstRetryFile.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lstRetryFile.FullRowSelect = true;
            this.lstRetryFile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstRetryFile.Location = new System.Drawing.Point(24, 215);
            this.lstRetryFile.Name = "lstRetryFile";
            this.lstRetryFile.Size = new System.Drawing.Size(491, 103);
            this.lstRetryFile.TabIndex = 24;
            this.lstRetryFile.UseCompatibleStateImageBehavior = false;
            this.lstRetryFile.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 350;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 126;
            // 
            // ChangeSupPswdRecoveryFileForm
            // 
            this.AcceptButton = this.lbOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(550, 426);
            this.Controls.Add(this.lstRetryFile);
            this.Controls.Add(this.lstErrorFile);
            this.Controls.Add(this.lvcStatus);
            this.Controls.Add(this.lvcFileName);
            this.Controls.Add(this.rbRecoveryFile);
            this.Controls.Add(this.rbDecFileByBackup);
            this.Controls.Add(this.lbRecoveryFile);
            this.Controls.Add(this.lbOK);
            this.Controls.Add(this.lbCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChangeSupPswdRecoveryFileForm";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ChangeSupPswdRecoveryFileForm_HelpButtonClicked);
            this.Load += new System.EventHandler(this.ChangeSupPswdRecoveryFileForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Alririo.Empowering.Windows.Forms.Button lbCancel;
        private Alririo.Empowering.Windows.Forms.Button lbOK;
        private System.Windows.Forms.Label lbRecoveryFile;
        private System.Windows.Forms.Label rbDecFileByBackup;
        private System.Windows.Forms.Label rbRecoveryFile;
        private System.Windows.Forms.Label lvcStatus;
        private System.Windows.Forms.Label lvcFileName;
        private Alririo.Empowering.Windows.Forms.ListView lstErrorFile;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Alririo.Empowering.Windows.Forms.ListView lstRetryFile;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;

    }
}
