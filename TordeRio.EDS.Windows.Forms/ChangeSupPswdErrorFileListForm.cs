/*
 * Displays a fixed note above a two-column list of files that failed conversion, with each row
 * holding a path and a status text. A caller constructs the form and adds rows through
 * AddFileFailed while its own loop runs. It then waits for the OK button, which records OK on the
 * base message and closes the form. On Load the column headings are taken from two hidden labels,
 * so the headings are only final once the form has loaded.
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
    /// Dialog listing files that failed conversion; the caller fills it row by row through
    /// AddFileFailed.
    /// </summary>
    public class ChangeSupPswdErrorFileListForm : Dialog
    {
        private IContainer components;
        private Alririo.Empowering.Windows.Forms.Button lbOK;
        private Label lbChangeSuPswd;
        private Label lbNote;
        private Label stChangeSuPswdFail;
        private Alririo.Empowering.Windows.Forms.ListView lstFile;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Label lvcFileName;
        private Label lvcStatus;

        public ChangeSupPswdErrorFileListForm()
        {
            this.InitializeComponent();
        }

        private void lbOK_Click(object sender, EventArgs e)
        {
            // Recorded on m_MESSAGE before closing so the caller can read which action ended the
            // dialog.
            base.m_MESSAGE.ACTION = tagACTION.OK;
            base.Close();
        }

        /// <summary>
        /// Builds one row: szFilePath fills the first column and szFileState becomes its sub-item
        /// in the second, so ("a.doc", "Failed") shows a.doc under the file column and Failed under
        /// the status column. A path that is already listed is added again as a separate row.
        /// </summary>
        public void AddFileFailed(string szFilePath, string szFileState)
        {
            ListViewItem item = new ListViewItem(szFilePath);
            item.SubItems.Add(szFileState);
            this.lstFile.Items.Add(item);
            // Pumps pending messages so each new row paints while the caller's loop is still
            // running on the UI thread.
            System.Windows.Forms.Application.DoEvents();
        }

        private void ChangeSupPswdErrorFileListForm_Load(object sender, EventArgs e)
        {
            // Header text is copied from the hidden labels because they carry a Tag section and
            // get localized, while column headers have no Tag.
            this.lstFile.Columns[0].Text = this.lvcFileName.Text;
            this.lstFile.Columns[1].Text = this.lvcStatus.Text;
        }

        private void ChangeSupPswdErrorFileListForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OpenOnlineHelp(@"html\eDSmanager.htm#FailUpd");
            // Cancelling the event stops the form from entering its built-in help mode after the
            // help page has been opened.
            e.Cancel = true;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeSupPswdErrorFileListForm));
            this.lbOK = new Alririo.Empowering.Windows.Forms.Button();
            this.lbChangeSuPswd = new System.Windows.Forms.Label();
            this.lbNote = new System.Windows.Forms.Label();
            this.stChangeSuPswdFail = new System.Windows.Forms.Label();
            this.lstFile = new Alririo.Empowering.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lvcFileName = new System.Windows.Forms.Label();
            this.lvcStatus = new System.Windows.Forms.Label();
            base.SuspendLayout();
            this.lbOK.AutoResizeWithText = true;
            this.lbOK.ButtonIcon = null;
            this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOK.DisableTextColor = Color.FromArgb(168, 168, 168);
            this.lbOK.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbOK.ForeColor = Color.FromArgb(255, 255, 255);
            this.lbOK.Location = new Point(416, 374);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new Size(105, 26);
            this.lbOK.TabIndex = 5;
            this.lbOK.Tag = "COMMON";
            this.lbOK.Text = "OK";
            this.lbOK.TextRendering = TextRenderingHint.SystemDefault;
            this.lbOK.UseVisualStyleBackColor = true;
            this.lbOK.Click += new EventHandler(this.lbOK_Click);
            this.lbChangeSuPswd.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbChangeSuPswd.Location = new Point(14, 9);
            this.lbChangeSuPswd.Name = "lbChangeSuPswd";
            this.lbChangeSuPswd.Size = new Size(524, 39);
            this.lbChangeSuPswd.TabIndex = 7;
            this.lbChangeSuPswd.Tag = "eDSmanager";
            this.lbChangeSuPswd.Text = "Change Supervisor Password";
            this.lbChangeSuPswd.TextAlign = ContentAlignment.MiddleLeft;
            this.lbNote.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbNote.Location = new Point(22, 53);
            this.lbNote.Name = "lbNote";
            this.lbNote.Size = new Size(486, 21);
            this.lbNote.TabIndex = 10;
            this.lbNote.Tag = "COMMON";
            this.lbNote.Text = "Note:";
            this.stChangeSuPswdFail.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.stChangeSuPswdFail.Location = new Point(21, 74);
            this.stChangeSuPswdFail.Name = "stChangeSuPswdFail";
            this.stChangeSuPswdFail.Size = new Size(493, 87);
            this.stChangeSuPswdFail.TabIndex = 11;
            this.stChangeSuPswdFail.Tag = "eDSmanager";
            this.stChangeSuPswdFail.Text = "In some circumstances, there may be some files failed to be converted. It is the user's responsibility to recover these files using the File Recovery function in System Setup.";
            this.lstFile.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.lstFile.ColumnSplitter = true;
            this.lstFile.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lstFile.FullRowSelect = true;
            this.lstFile.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lstFile.Location = new Point(23, 164);
            this.lstFile.Name = "lstFile";
            this.lstFile.Size = new Size(491, 197);
            this.lstFile.TabIndex = 12;
            this.lstFile.UseCompatibleStateImageBehavior = false;
            this.lstFile.View = View.Details;
            this.columnHeader1.Width = 350;
            this.columnHeader2.Width = 126;
            this.lvcFileName.AutoSize = true;
            this.lvcFileName.Location = new Point(23, 382);
            this.lvcFileName.Name = "lvcFileName";
            this.lvcFileName.Size = new Size(41, 15);
            this.lvcFileName.TabIndex = 13;
            this.lvcFileName.Tag = "eDSmanager";
            this.lvcFileName.Text = "label1";
            this.lvcFileName.Visible = false;
            this.lvcStatus.AutoSize = true;
            this.lvcStatus.Location = new Point(78, 382);
            this.lvcStatus.Name = "lvcStatus";
            this.lvcStatus.Size = new Size(41, 15);
            this.lvcStatus.TabIndex = 14;
            this.lvcStatus.Tag = "eDSmanager";
            this.lvcStatus.Text = "label2";
            this.lvcStatus.Visible = false;
            base.AcceptButton = this.lbOK;
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.ClientSize = new Size(550, 415);
            base.Controls.Add(this.lvcStatus);
            base.Controls.Add(this.lvcFileName);
            base.Controls.Add(this.lstFile);
            base.Controls.Add(this.stChangeSuPswdFail);
            base.Controls.Add(this.lbNote);
            base.Controls.Add(this.lbOK);
            base.Controls.Add(this.lbChangeSuPswd);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "ChangeSupPswdErrorFileListForm";
            this.HelpButtonClicked += new CancelEventHandler(this.ChangeSupPswdErrorFileListForm_HelpButtonClicked);
            this.Load += new EventHandler(this.ChangeSupPswdErrorFileListForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
