/*
 * Prompts for the password that decrypts an inline encrypted mail and hands the outcome back to
 * the caller. The caller first passes the cipher and the initial check-box state through
 * getInMessage, may reconfigure the check box with SetFilefolderDecryption, and then shows the
 * form. OK checks the typed password against the stored cipher; on success it records OK and the
 * password in m_MESSAGE and closes, while Cancel records CANCEL. Once the form closes,
 * getOutMessage reports the final state of the overwrite check box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TordeRio.EDS.Windows.Forms
{
    /// <summary>
    /// Asks for the password to decrypt an inline encrypted mail
    /// </summary>


    public class OutlookHtmlDecryptionForm : Dialog
    {
        #region Variable
        /// <summary>
        /// Holds the cipher passed in through getInMessage and used by the OK password check; it
        /// stays null until getInMessage is called.
        /// </summary>
        private string szCipher;
        #endregion

        /// <summary>
        /// Releases all resources used by this Form
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, not when called from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The password box accepts at most 12 characters, and Enter and Esc are routed to the OK
        /// and Cancel buttons.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookHtmlDecryptionForm));
            this.poweredbyLogoPictureBox1 = new PoweredbyLogoPictureBox(this.components);
            this.picICON = new System.Windows.Forms.PictureBox();
            this.lbCancel = new Alririo.Empowering.Windows.Forms.Button();
            this.lbDecMailText = new Alririo.Empowering.Windows.Forms.Label();
            this.txtPassword = new HT_TextBox();
            this.lbOK = new Alririo.Empowering.Windows.Forms.Button();
            this.lbPswdEnterDec = new Alririo.Empowering.Windows.Forms.Label();
            this.lbSaveDecMsg = new Alririo.Empowering.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.poweredbyLogoPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).BeginInit();
            this.SuspendLayout();
            // 
            // poweredbyLogoPictureBox1
            // 
            this.poweredbyLogoPictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.poweredbyLogoPictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.poweredbyLogoPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("poweredbyLogoPictureBox1.Image")));
            this.poweredbyLogoPictureBox1.Location = new System.Drawing.Point(30, 187);
            this.poweredbyLogoPictureBox1.Name = "poweredbyLogoPictureBox1";
            this.poweredbyLogoPictureBox1.Size = new System.Drawing.Size(94, 15);
            this.poweredbyLogoPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.poweredbyLogoPictureBox1.TabIndex = 16;
            this.poweredbyLogoPictureBox1.TabStop = false;
            // 
            // picICON
            // 
            this.picICON.Image = global::TordeRio.EDS.Windows.Forms.Properties.Resources.decrypt;
            this.picICON.Location = new System.Drawing.Point(30, 64);
            this.picICON.Name = "picICON";
            this.picICON.Size = new System.Drawing.Size(48, 48);
            this.picICON.TabIndex = 15;
            this.picICON.TabStop = false;
            // 
            // lbCancel
            // 
            this.lbCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbCancel.AutoResizeWithText = true;
            this.lbCancel.ButtonIcon = null;
            this.lbCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.lbCancel.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
            this.lbCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbCancel.ForeColor = System.Drawing.Color.White;
            this.lbCancel.Location = new System.Drawing.Point(303, 182);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new System.Drawing.Size(105, 26);
            this.lbCancel.TabIndex = 11;
            this.lbCancel.Tag = "COMMON";
            this.lbCancel.Text = "Cancel";
            this.lbCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lbCancel.UseVisualStyleBackColor = true;
            this.lbCancel.Click += new System.EventHandler(this.lbCancel_Click);
            // 
            // lbDecMailText
            // 
            this.lbDecMailText.AutoSize = true;
            this.lbDecMailText.BackColor = System.Drawing.Color.Transparent;
            this.lbDecMailText.DrawLine = false;
            this.lbDecMailText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbDecMailText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
            this.lbDecMailText.Image = null;
            this.lbDecMailText.Image2 = null;
            this.lbDecMailText.ImageCount = 0;
            this.lbDecMailText.Location = new System.Drawing.Point(27, 32);
            this.lbDecMailText.MaximumSize = new System.Drawing.Size(380, 0);
            this.lbDecMailText.Name = "lbDecMailText";
            this.lbDecMailText.Size = new System.Drawing.Size(41, 15);
            this.lbDecMailText.TabIndex = 12;
            this.lbDecMailText.Tag = "COMMON";
            this.lbDecMailText.Text = "label1";
            this.lbDecMailText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
            this.txtPassword.Location = new System.Drawing.Point(109, 82);
            this.txtPassword.MaxLength = 12;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(220, 21);
            this.txtPassword.TabIndex = 14;
            // 
            // lbOK
            // 
            this.lbOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbOK.AutoResizeWithText = true;
            this.lbOK.ButtonIcon = null;
            this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOK.DisableTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(168)))), ((int)(((byte)(168)))));
            this.lbOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbOK.ForeColor = System.Drawing.Color.White;
            this.lbOK.Location = new System.Drawing.Point(192, 182);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new System.Drawing.Size(105, 26);
            this.lbOK.TabIndex = 10;
            this.lbOK.Tag = "COMMON";
            this.lbOK.Text = "OK";
            this.lbOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lbOK.UseVisualStyleBackColor = true;
            this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
            // 
            // lbPswdEnterDec
            // 
            this.lbPswdEnterDec.AutoSize = true;
            this.lbPswdEnterDec.BackColor = System.Drawing.Color.Transparent;
            this.lbPswdEnterDec.DrawLine = false;
            this.lbPswdEnterDec.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbPswdEnterDec.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
            this.lbPswdEnterDec.Image = null;
            this.lbPswdEnterDec.Image2 = null;
            this.lbPswdEnterDec.ImageCount = 0;
            this.lbPswdEnterDec.Location = new System.Drawing.Point(106, 64);
            this.lbPswdEnterDec.MaximumSize = new System.Drawing.Size(305, 0);
            this.lbPswdEnterDec.Name = "lbPswdEnterDec";
            this.lbPswdEnterDec.Size = new System.Drawing.Size(41, 15);
            this.lbPswdEnterDec.TabIndex = 13;
            this.lbPswdEnterDec.Tag = "COMMON";
            this.lbPswdEnterDec.Text = "label2";
            this.lbPswdEnterDec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbSaveDecMsg
            // 
            this.lbSaveDecMsg.AutoResize = false;
            this.lbSaveDecMsg.BackColor = System.Drawing.Color.Transparent;
            this.lbSaveDecMsg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbSaveDecMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(62)))), ((int)(((byte)(104)))));
            this.lbSaveDecMsg.Location = new System.Drawing.Point(109, 127);
            this.lbSaveDecMsg.Name = "lbSaveDecMsg";
            this.lbSaveDecMsg.Size = new System.Drawing.Size(299, 42);
            this.lbSaveDecMsg.TabIndex = 18;
            this.lbSaveDecMsg.Tag = "Outlook";
            this.lbSaveDecMsg.Text = "Overwrite original message with decrypted text upon closing this e-mail.";
            this.lbSaveDecMsg.UseVisualStyleBackColor = false;
            // 
            // OutlookHtmlDecryptionForm
            // 
            this.AcceptButton = this.lbOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.lbCancel;
            this.ClientSize = new System.Drawing.Size(436, 227);
            this.Controls.Add(this.lbSaveDecMsg);
            this.Controls.Add(this.poweredbyLogoPictureBox1);
            this.Controls.Add(this.picICON);
            this.Controls.Add(this.lbCancel);
            this.Controls.Add(this.lbDecMailText);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lbOK);
            this.Controls.Add(this.lbPswdEnterDec);
            this.HelpButton = false;
            this.Name = "OutlookHtmlDecryptionForm";
            this.Shown += new System.EventHandler(this.OutlookHtmlDecryptionForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.poweredbyLogoPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picICON)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private PoweredbyLogoPictureBox poweredbyLogoPictureBox1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picICON;
        private Alririo.Empowering.Windows.Forms.Button lbCancel;
        private Alririo.Empowering.Windows.Forms.Label lbDecMailText;
        private HT_TextBox txtPassword;
        private Alririo.Empowering.Windows.Forms.Button lbOK;
        private Alririo.Empowering.Windows.Forms.Label lbPswdEnterDec;
        private Alririo.Empowering.Windows.Forms.CheckBox lbSaveDecMsg;

        #endregion

        #region Event Handlers
        public OutlookHtmlDecryptionForm()
        {
            InitializeComponent();
        }

        #region Button Event Handlers
        private void lbCancel_Click(object sender, EventArgs e)
        {
            // Marks the message as cancelled so the caller can tell it apart from an accepted
            // password.
            m_MESSAGE.ACTION = tagACTION.CANCEL;
            Close();
        }

        /// <summary>
        /// OK has no DialogResult, unlike Cancel, so a rejected password keeps the dialog open for
        /// another try.
        /// </summary>
        private void lbOK_Click(object sender, EventArgs e)
        {
            CCheckBeforeSubit objCBefore = new CCheckBeforeSubit();
            // The check receives the typed text, the stored cipher and the help topic, and its
            // result decides whether the dialog closes or asks again.
            bool bResult = objCBefore.checkDecryptPswd(this.txtPassword.Text, szCipher, this.m_szOnlineHelpTopic);
            if (bResult == true)
            {
                m_MESSAGE.ACTION = tagACTION.OK;
                // The accepted password goes back to the caller through m_MESSAGE.szCommand.
                m_MESSAGE.szCommand = this.txtPassword.Text;
                Close();
            }
            else
            {
                // A failed check clears the field and refocuses it so the user can retype.
                this.txtPassword.Text = "";
                this.txtPassword.Focus();
            }
        }

        /// <summary>
        /// Call before showing the dialog, since the OK check needs the cipher stored here;
        /// checkstatus is only read.
        /// </summary>
        public void getInMessage(string szInCipher, ref bool checkstatus)
        {
            szCipher = szInCipher;
            // Presets the overwrite check box from the caller's value.
            this.lbSaveDecMsg.Checked = checkstatus;
        }

        public void SetFormTitleforEgis()
        {
        }

        /// <summary>
        /// For files and folders: the check box's state and the key of the description text.
        /// </summary>
        public void SetFilefolderDecryption(bool bCBVisable, bool bCBChecked, bool bCBEnable, string szDescriptionKey)
        {
            this.lbSaveDecMsg.Visible = bCBVisable;
            this.lbSaveDecMsg.Checked = bCBChecked;
            this.lbSaveDecMsg.Enabled = bCBEnable;
            this.lbDecMailText.Name = szDescriptionKey;
        }

        #endregion

        private void OutlookHtmlDecryptionForm_Shown(object sender, EventArgs e)
        {
            // Puts the caret in the password field as soon as the form appears, so the user can
            // type without clicking first.
            this.txtPassword.Focus();
        }

        /// <summary>
        /// Read after the dialog closes to get the user's overwrite choice.
        /// </summary>
        public void getOutMessage(ref bool checkstatus)
        {
            // Returns the check box state as it is at this point, including any change the user
            // made.
            checkstatus = this.lbSaveDecMsg.Checked;
        }
        #endregion
    }
}
