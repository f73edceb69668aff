/*
 * Shows a progress window for a file encrypt, decrypt or PSD task that the caller drives from its
 * own loop on the UI thread. As it works, the caller sets the file name and percentage, and each
 * of these calls pumps messages so the window repaints and can take a Cancel click. The caller
 * polls CheckCancel to see whether the user asked to stop. Closing is refused while m_bClose is
 * false, and the title-bar close button is disabled on load and on each layout.
 */
namespace TordeRio.EDS.Windows.Forms
{
    using Alririo.Empowering.Windows.Forms;
    using TordeRio.EDS.Windows.Forms.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Label = System.Windows.Forms.Label;

    /// <summary>
    /// Modal progress window polled by a long-running encrypt or decrypt loop on the UI thread.
    /// </summary>
    public class ProgressForm : Dialog
    {
        private IContainer components;
        private Label lbTitle;
        private TruncateLabel lbFileName;
        private Label lbProcess;
        private Alririo.Empowering.Windows.Forms.ProgressBar progressBar1;
        private PictureBox picICON;
        private PictureBox picDecrypt;
        private PictureBox picEncrypt;
        /// <summary>
        /// Because its DialogResult is Cancel and it is the form's CancelButton, a click or the
        /// Escape key also tries to close the form, which FormClosing turns away until m_bClose is
        /// set.
        /// </summary>
        private Alririo.Empowering.Windows.Forms.Button lbCancel;
        /// <summary>
        /// Must be set to true before Close; otherwise FormClosing cancels the close.
        /// </summary>
        public bool m_bClose;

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
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ProgressForm));
            this.lbTitle = new Label();
            this.lbFileName = new TruncateLabel();
            this.lbProcess = new Label();
            this.progressBar1 = new Alririo.Empowering.Windows.Forms.ProgressBar();
            this.picICON = new PictureBox();
            this.picDecrypt = new PictureBox();
            this.picEncrypt = new PictureBox();
            this.lbCancel = new Alririo.Empowering.Windows.Forms.Button();
            ((ISupportInitialize) this.picICON).BeginInit();
            ((ISupportInitialize) this.picDecrypt).BeginInit();
            ((ISupportInitialize) this.picEncrypt).BeginInit();
            base.SuspendLayout();
            this.lbTitle.Font = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbTitle.Location = new Point(40, 21);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new Size(324, 19);
            this.lbTitle.TabIndex = 1;
            this.lbTitle.Tag = "COMMON";
            this.lbTitle.Text = "file encryption";
            this.lbFileName.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbFileName.ForeColor = Color.FromArgb(3, 62, 104);
            this.lbFileName.Location = new Point(134, 78);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new Size(268, 18);
            this.lbFileName.TabIndex = 2;
            this.lbFileName.TextAlign = ContentAlignment.MiddleLeft;
            this.lbProcess.AutoSize = true;
            this.lbProcess.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbProcess.Location = new Point(379, 113);
            this.lbProcess.Name = "lbProcess";
            this.lbProcess.Size = new Size(23, 15);
            this.lbProcess.TabIndex = 3;
            this.lbProcess.Text = "0%";
            this.progressBar1.AutoSize = true;
            this.progressBar1.Location = new Point(136, 111);
            this.progressBar1.Maximum = 100;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Percentage = 0;
            this.progressBar1.RightToLeft = RightToLeft.Yes;
            this.progressBar1.Size = new Size(229, 19);
            this.progressBar1.Step = 0;
            this.progressBar1.TabIndex = 4;
            this.progressBar1.Value = 0;
            this.picICON.Image = Resources.encrypt;
            this.picICON.Location = new Point(43, 67);
            this.picICON.Name = "picICON";
            this.picICON.Size = new Size(61, 63);
            this.picICON.TabIndex = 5;
            this.picICON.TabStop = false;
            this.picDecrypt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.picDecrypt.Image = Resources.decrypt;
            this.picDecrypt.Location = new Point(6, 147);
            this.picDecrypt.Name = "picDecrypt";
            this.picDecrypt.Size = new Size(64, 30);
            this.picDecrypt.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picDecrypt.TabIndex = 17;
            this.picDecrypt.TabStop = false;
            this.picDecrypt.Visible = false;
            this.picEncrypt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.picEncrypt.Image = Resources.encrypt;
            this.picEncrypt.Location = new Point(76, 147);
            this.picEncrypt.Name = "picEncrypt";
            this.picEncrypt.Size = new Size(64, 30);
            this.picEncrypt.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picEncrypt.TabIndex = 16;
            this.picEncrypt.TabStop = false;
            this.picEncrypt.Visible = false;
            this.lbCancel.AutoResizeWithText = true;
            this.lbCancel.ButtonIcon = null;
            this.lbCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCancel.DialogResult = DialogResult.Cancel;
            this.lbCancel.DisableTextColor = Color.FromArgb(168, 168, 168);
            this.lbCancel.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbCancel.ForeColor = Color.FromArgb(255, 255, 255);
            this.lbCancel.Location = new Point(305, 151);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new Size(105, 26);
            this.lbCancel.TabIndex = 18;
            this.lbCancel.Tag = "COMMON";
            this.lbCancel.Text = "Cancel";
            this.lbCancel.TextRendering = TextRenderingHint.SystemDefault;
            this.lbCancel.UseVisualStyleBackColor = true;
            this.lbCancel.Click += new EventHandler(this.lbCANCEL_Click);
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.CancelButton = this.lbCancel;
            base.CaptionFont = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            base.ClientSize = new Size(436, 190);
            base.Controls.Add(this.lbCancel);
            base.Controls.Add(this.picDecrypt);
            base.Controls.Add(this.picEncrypt);
            base.Controls.Add(this.lbTitle);
            base.Controls.Add(this.progressBar1);
            base.Controls.Add(this.lbFileName);
            base.Controls.Add(this.picICON);
            base.Controls.Add(this.lbProcess);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.HelpButton = false;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Location = new Point(300, 250);
            base.MinimizeBox = true;
            base.Name = "ProgressForm";
            base.TopMost = true;
            this.Layout += new LayoutEventHandler(this.ProgressForm_Layout);
            this.FormClosing += new FormClosingEventHandler(this.ProgressForm_FormClosing);
            this.Load += new EventHandler(this.ProgressForm_Load);
            ((ISupportInitialize) this.picICON).EndInit();
            ((ISupportInitialize) this.picDecrypt).EndInit();
            ((ISupportInitialize) this.picEncrypt).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public ProgressForm(tagICONTYPE IconType)
        {
            this.InitializeComponent();
            // Both images are loaded by InitializeComponent, so the hidden boxes serve only as an
            // image source here.
            this.picICON.Image = (IconType == tagICONTYPE.ENCRYPT) ? this.picEncrypt.Image : this.picDecrypt.Image;
            // Renaming the title label changes which key it resolves to, giving encrypt or decrypt
            // title text.
            this.lbTitle.Name = (IconType == tagICONTYPE.ENCRYPT) ? "lbEnc" : "lbDec";
            // For PSD, the two lines above have already picked the decrypt image and lbDec,
            // because PSD is not ENCRYPT; this block then replaces both and moves the title to the
            // PSD Tag section.
            if (IconType == tagICONTYPE.PSD)
            {
                this.picICON.Image = Resources.psd;
                this.lbTitle.Name = "lbPSDProgressFormTitle";
                this.lbTitle.Tag = "PSD";
            }
        }

        private void lbCANCEL_Click(object sender, EventArgs e)
        {
            // Disabled so a second click cannot repeat the request; the work loop sees CANCEL
            // through CheckCancel.
            this.lbCancel.Enabled = false;
            base.m_MESSAGE.ACTION = tagACTION.CANCEL;
            // Lets the click finish painting before control returns to the busy loop.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// The value goes to the bar and the label unchanged, with no range check here; 42 sets the
        /// bar to 42 and the text to "42%".
        /// </summary>
        public void SetPercentage(int nPercentage)
        {
            this.progressBar1.Percentage = nPercentage;
            this.lbProcess.Text = nPercentage.ToString() + "%";
            // Without pumping here the form would not repaint or take the cancel click during the
            // work loop.
            System.Windows.Forms.Application.DoEvents();
        }

        public void SetFileName(string szFileName)
        {
            this.lbFileName.TruncateFlag = true;
            this.lbFileName.Text = szFileName;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Returns the base message itself; its ACTION stays CANCEL after a click, because nothing
        /// in this form resets it.
        /// </summary>
        public tagMESSAGE CheckCancel()
        {
            return base.m_MESSAGE;
        }

        /// <summary>
        /// Hides the button rather than changing Enabled, so if a cancel click has already set
        /// Enabled to false, SetCancelButtonEnable shows the button again still disabled.
        /// </summary>
        public void SetCancelButtonDisable()
        {
            this.lbCancel.Visible = false;
        }

        public void SetCancelButtonEnable()
        {
            this.lbCancel.Visible = true;
        }

        public void ShowProgressBar()
        {
            this.progressBar1.Visible = true;
            this.lbProcess.Visible = true;
        }

        public void HideProgressBar()
        {
            this.progressBar1.Visible = false;
            this.lbProcess.Visible = false;
        }

        private void ProgressForm_Load(object sender, EventArgs e)
        {
            CloseButton.Disable(this);
        }

        private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks every close, including Alt+F4 and the Cancel button, unless m_bClose was set.
            if (!this.m_bClose)
            {
                e.Cancel = true;
                base.OnClosing(e);
            }
            else
            {
                e.Cancel = false;
                base.OnClosing(e);
            }
        }

        private void ProgressForm_Layout(object sender, LayoutEventArgs e)
        {
            // Repeated on every layout because the close button may be re-enabled when the window
            // is laid out again.
            CloseButton.Disable(this);
        }
    }
}
