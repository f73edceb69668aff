/*
 * Asks for an email address typed twice and hands it back through m_MESSAGE on the Dialog base.
 * Submit, by button or Enter, runs lbSubmit_Click. A failed check there shows a modal error and
 * resets the input. A passing address is stored with the SUBMIT action before the form closes.
 * Cancel, by button or Esc, stores CANCEL and closes. Help opens whatever topic the base dialog
 * holds in m_szOnlineHelpTopic.
 */
#region Using directives
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using System.ComponentModel;
#endregion

namespace TordeRio.EDS.Windows.Forms
{
    /// <summary>
    /// Description of MailCollectForm.
    /// </summary>
    public class MailCollectForm : Dialog
    {
        /// <summary>
        /// Owns the logo picture box, which is created with this container, so Dispose releases it
        /// along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PoweredbyLogoPictureBox poweredbyLogoPictureBox1;
        private Alririo.Empowering.Windows.Forms.TextBox txtMail;
        private Alririo.Empowering.Windows.Forms.TextBox txtMailConfirm;
        private Alririo.Empowering.Windows.Forms.Button lbSubmit;
        private Alririo.Empowering.Windows.Forms.Button lbCancel;
        private System.Windows.Forms.Label lbMailCollectionTitle;
        private System.Windows.Forms.Label lbMailCollectionfo;
        private System.Windows.Forms.Label lbMailInput;
        private System.Windows.Forms.Label lbMailConfirm;

        /// <summary>
        /// Disposes resources used by this form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
        	   this.components = new System.ComponentModel.Container();
			   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailCollectForm));
			   this.poweredbyLogoPictureBox1 = new TordeRio.EDS.Windows.Forms.PoweredbyLogoPictureBox(this.components);
			   this.txtMail = new Alririo.Empowering.Windows.Forms.TextBox();
			   this.txtMailConfirm = new Alririo.Empowering.Windows.Forms.TextBox();
			   this.lbSubmit = new Alririo.Empowering.Windows.Forms.Button();
			   this.lbCancel = new Alririo.Empowering.Windows.Forms.Button();
			   this.lbMailCollectionTitle = new System.Windows.Forms.Label();
			   this.lbMailCollectionfo = new System.Windows.Forms.Label();
			   this.lbMailInput = new System.Windows.Forms.Label();
			   this.lbMailConfirm = new System.Windows.Forms.Label();
			   ((System.ComponentModel.ISupportInitialize)(this.poweredbyLogoPictureBox1)).BeginInit();
			   this.SuspendLayout();
			   // 
			   // poweredbyLogoPictureBox1
			   // 
			   this.poweredbyLogoPictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			   this.poweredbyLogoPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("poweredbyLogoPictureBox1.Image")));
			   this.poweredbyLogoPictureBox1.Location = new System.Drawing.Point(13, 193);
			   this.poweredbyLogoPictureBox1.Name = "poweredbyLogoPictureBox1";
			   this.poweredbyLogoPictureBox1.Size = new System.Drawing.Size(120, 30);
			   this.poweredbyLogoPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			   this.poweredbyLogoPictureBox1.TabIndex = 0;
			   this.poweredbyLogoPictureBox1.TabStop = false;
			   // 
			   // txtMail
			   // 
			   this.txtMail.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Pixel);
			   this.txtMail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
			   this.txtMail.Location = new System.Drawing.Point(213, 114);
			   this.txtMail.Name = "txtMail";
			   this.txtMail.Size = new System.Drawing.Size(180, 21);
			   this.txtMail.TabIndex = 1;
			   // 
			   // txtMailConfirm
			   // 
			   this.txtMailConfirm.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Pixel);
			   this.txtMailConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
			   this.txtMailConfirm.Location = new System.Drawing.Point(213, 157);
			   this.txtMailConfirm.Name = "txtMailConfirm";
			   this.txtMailConfirm.Size = new System.Drawing.Size(180, 21);
			   this.txtMailConfirm.TabIndex = 2;
			   // 
			   // lbSubmit
			   // 
			   this.lbSubmit.AutoResizeWithText = true;
			   this.lbSubmit.ButtonIcon = null;
			   this.lbSubmit.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
			   this.lbSubmit.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
			   this.lbSubmit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			   this.lbSubmit.Location = new System.Drawing.Point(198, 193);
			   this.lbSubmit.Name = "lbSubmit";
			   this.lbSubmit.Size = new System.Drawing.Size(105, 26);
			   this.lbSubmit.TabIndex = 3;
			   this.lbSubmit.Tag = "COMMON";
			   this.lbSubmit.Text = "lbSubmit";
			   this.lbSubmit.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			   this.lbSubmit.UseVisualStyleBackColor = true;
			   this.lbSubmit.Click += new System.EventHandler(this.lbSubmit_Click);
			   // 
			   // lbCancel
			   // 
			   this.lbCancel.AutoResizeWithText = true;
			   this.lbCancel.ButtonIcon = null;
			   this.lbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			   this.lbCancel.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
			   this.lbCancel.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
			   this.lbCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			   this.lbCancel.Location = new System.Drawing.Point(309, 192);
			   this.lbCancel.Name = "lbCancel";
			   this.lbCancel.Size = new System.Drawing.Size(105, 26);
			   this.lbCancel.TabIndex = 4;
			   this.lbCancel.Tag = "COMMON";
			   this.lbCancel.Text = "lbCancel";
			   this.lbCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			   this.lbCancel.UseVisualStyleBackColor = true;
			   this.lbCancel.Click += new System.EventHandler(this.lbCancel_Click);
			   // 
			   // lbMailCollectionTitle
			   // 
			   this.lbMailCollectionTitle.Font = new System.Drawing.Font("Arial", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
			   this.lbMailCollectionTitle.Location = new System.Drawing.Point(18, 18);
			   this.lbMailCollectionTitle.Name = "lbMailCollectionTitle";
			   this.lbMailCollectionTitle.Size = new System.Drawing.Size(392, 28);
			   this.lbMailCollectionTitle.TabIndex = 23;
			   this.lbMailCollectionTitle.Tag = "eDSmanager";
			   this.lbMailCollectionTitle.Text = "lbMailCollectionTitle";
			   this.lbMailCollectionTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			   this.lbMailCollectionTitle.UseMnemonic = false;
			   // 
			   // lbMailCollectionfo
			   // 
			   this.lbMailCollectionfo.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular))), System.Drawing.GraphicsUnit.Pixel);
			   this.lbMailCollectionfo.Location = new System.Drawing.Point(18, 49);
			   this.lbMailCollectionfo.Name = "lbMailCollectionfo";
			   this.lbMailCollectionfo.Size = new System.Drawing.Size(391, 64);
			   this.lbMailCollectionfo.TabIndex = 22;
			   this.lbMailCollectionfo.Tag = "eDSmanager";
			   this.lbMailCollectionfo.Text = "lbMailCollectionfo";
			   this.lbMailCollectionfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			   // 
			   // lbMailInput
			   // 
			   this.lbMailInput.Font = new System.Drawing.Font("Arial", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
			   this.lbMailInput.Location = new System.Drawing.Point(10, 108);
			   this.lbMailInput.Name = "lbMailInput";
			   this.lbMailInput.Size = new System.Drawing.Size(197, 38);
			   this.lbMailInput.TabIndex = 24;
			   this.lbMailInput.Tag = "eDSmanager";
			   this.lbMailInput.Text = "lbMailInput";
			   this.lbMailInput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			   // 
			   // lbMailConfirm
			   // 
			   this.lbMailConfirm.Font = new System.Drawing.Font("Arial", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Pixel);
			   this.lbMailConfirm.Location = new System.Drawing.Point(12, 147);
			   this.lbMailConfirm.Name = "lbMailConfirm";
			   this.lbMailConfirm.Size = new System.Drawing.Size(195, 39);
			   this.lbMailConfirm.TabIndex = 25;
			   this.lbMailConfirm.Tag = "eDSmanager";
			   this.lbMailConfirm.Text = "lbMailConfirm";
			   this.lbMailConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			   // 
			   // MailCollectForm
			   // 
			   this.AcceptButton = this.lbSubmit;
			   this.CancelButton = this.lbCancel;
			   this.ClientSize = new System.Drawing.Size(425, 230);
			   this.Controls.Add(this.lbMailConfirm);
			   this.Controls.Add(this.lbMailInput);
			   this.Controls.Add(this.lbMailCollectionTitle);
			   this.Controls.Add(this.lbMailCollectionfo);
			   this.Controls.Add(this.lbCancel);
			   this.Controls.Add(this.lbSubmit);
			   this.Controls.Add(this.txtMailConfirm);
			   this.Controls.Add(this.txtMail);
			   this.Controls.Add(this.poweredbyLogoPictureBox1);
			   this.Name = "MailCollectForm";
			   this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.MailCollectForm_HelpButtonClicked);
			   this.Load += new System.EventHandler(this.MailCollectForm_Load);
			   ((System.ComponentModel.ISupportInitialize)(this.poweredbyLogoPictureBox1)).EndInit();
			   this.ResumeLayout(false);
			   this.PerformLayout();
        }

        #region Method 
        public MailCollectForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void lbCancel_Click(object sender, EventArgs e)
        {
            // Reached by the button or by Esc, since lbCancel is the CancelButton. CANCEL is
            // recorded before closing.
            m_MESSAGE.ACTION = tagACTION.CANCEL;
            base.Close();
        }
        /// <summary>
        /// Checks run in this order: empty, mismatch, then format. Any failure shows an error on
        /// top, clears both boxes and refocuses txtMail, so the user must retype both. Only an
        /// address passing all three is returned, with SUBMIT.
        /// </summary>
        private void lbSubmit_Click(object sender, EventArgs e)
        {
            // Only an exactly empty string stops here. Whitespace-only input falls through to the
            // later checks, and the format check rejects it because the pattern allows no spaces.
            if (txtMail.Text == "")
            {
                MessageForm MailAdressEmpty = new MessageForm(null,
                                                        "lbError",
                                                        null,
                                                        null,
                                                        null,
                                                        tagICONTYPE.ERROR,
                                                        tagBUTTON.OK);
                // The description is emptied first and the lbMailAddressEmpty text is added after
                // it, so only that message shows.
                MailAdressEmpty.SetDescriptionString("");
                MailAdressEmpty.AddDescriptionAfterINIString("lbMailAddressEmpty");//email address should not be empty
                MailAdressEmpty.TopMost = true;
                MailAdressEmpty.ShowDialog();
                // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
                // released here.
                MailAdressEmpty.Dispose();
                txtMail.Text = txtMailConfirm.Text = "";
                txtMail.Focus();
                return;
            }

            if (txtMail.Text != txtMailConfirm.Text)
            {
                MessageForm MailMismatchForm = new MessageForm(null,
                                                        "lbError",
                                                        null,
                                                        null,
                                                        null,
                                                        tagICONTYPE.ERROR,
                                                        tagBUTTON.OK);
                MailMismatchForm.SetDescriptionString("");
                MailMismatchForm.AddDescriptionAfterINIString("lbMailMismatch");//email address should ben same to confirmation email address
                MailMismatchForm.TopMost = true;
                MailMismatchForm.ShowDialog();
                MailMismatchForm.Dispose();
                txtMail.Text = txtMailConfirm.Text = "";
                txtMail.Focus();
                return;
            }
            // Only txtMail is checked, since the two boxes are known to match by now.
            if (!IsValidEmail(txtMail.Text))
            {
                MessageForm MailFormatWrongForm = new MessageForm(null,
                                                        "lbError",
                                                        null,
                                                        null,
                                                        null,
                                                        tagICONTYPE.ERROR,
                                                        tagBUTTON.OK);
                MailFormatWrongForm.SetDescriptionString("");
                MailFormatWrongForm.AddDescriptionAfterINIString("lbInvalidMail");//enter a valid email address
                MailFormatWrongForm.TopMost = true;
                MailFormatWrongForm.ShowDialog();
                MailFormatWrongForm.Dispose();
                txtMail.Text = txtMailConfirm.Text = "";
                txtMail.Focus();
                return;                
            }
            // The address travels back to the caller in szCommand.
            m_MESSAGE.ACTION = tagACTION.SUBMIT;
            // This is set together with SUBMIT and only after every check has passed, so an empty
            // or unconfirmed address is never stored here.
            m_MESSAGE.szCommand = txtMail.Text;
            base.Close();
        }
        bool IsValidEmail(string MailAddress)
        {
            //Validation for E-Mail Address
            string patt = @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$";
            // The static IsMatch keeps parsed patterns in Regex's shared cache, so repeated clicks
            // do not rebuild the pattern.
            bool validEmail = System.Text.RegularExpressions.Regex.IsMatch(MailAddress, patt);
            return validEmail;
        }
        void MailCollectForm_Load(object sender, EventArgs e)
        {
        }
		void MailCollectForm_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// The help topic comes from m_szOnlineHelpTopic on the base dialog, not from a fixed
			// page.
			OpenOnlineHelp(m_szOnlineHelpTopic);
			// Cancelling stops the form from switching into its context-help mode once the topic
			// has been opened.
			e.Cancel = true;
		}
        #endregion
    }
}
