/*
 * Asks for an encryption password twice and for what to encrypt: text, attachments or both. The
 * confirm box unlocks only after the first box has text, and the designer caps both boxes at 12
 * characters. On OK, both entries go to CCheckBeforeSubit.checkEncryptPswd. If the check passes,
 * the chosen scope goes into the inherited m_MESSAGE.ACTION and the password into
 * m_MESSAGE.szCommand; if it fails, both boxes are cleared. Cancel stores CANCEL instead, so
 * callers read the outcome from m_MESSAGE after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// Summary description for NotesBothEncForm.
	/// </summary>
	public class NotesBothEncForm : Dialog
	{
		/// <summary>
		/// Owns poweredbyLogoPictureBox1, which is constructed with this container, so Dispose
		/// releases it along with the container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Alririo.Empowering.Windows.Forms.TextBox txtPassword;
		private Alririo.Empowering.Windows.Forms.TextBox txtPasswordConfirm;
		private System.Windows.Forms.Label lbPswdEnter;
		private System.Windows.Forms.Label lbPswdConfirm;
		private System.Windows.Forms.Label lbEmailEnc;
		private System.Windows.Forms.Label lbNote;
		private System.Windows.Forms.Label stEncTextNote4;
		private Alririo.Empowering.Windows.Forms.Button lbOK;
		private Alririo.Empowering.Windows.Forms.Button lbCancel;
		private System.Windows.Forms.Label lbInform;
		private Alririo.Empowering.Windows.Forms.RadioButton rbTextEnc;
		private Alririo.Empowering.Windows.Forms.RadioButton rbAttEnc;
		private Alririo.Empowering.Windows.Forms.RadioButton rbBoth;
		private System.Windows.Forms.PictureBox picICON;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private Alririo.Empowering.Windows.Forms.Label stEncTextNote5;
		private Alririo.Empowering.Windows.Forms.Label stEncTextNote2;
		private PoweredbyLogoPictureBox poweredbyLogoPictureBox1;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotesBothEncForm));
			this.txtPassword = new Alririo.Empowering.Windows.Forms.TextBox();
			this.txtPasswordConfirm = new Alririo.Empowering.Windows.Forms.TextBox();
			this.lbPswdEnter = new System.Windows.Forms.Label();
			this.lbPswdConfirm = new System.Windows.Forms.Label();
			this.lbEmailEnc = new System.Windows.Forms.Label();
			this.lbNote = new System.Windows.Forms.Label();
			this.stEncTextNote4 = new System.Windows.Forms.Label();
			this.lbOK = new Alririo.Empowering.Windows.Forms.Button();
			this.lbCancel = new Alririo.Empowering.Windows.Forms.Button();
			this.lbInform = new System.Windows.Forms.Label();
			this.rbTextEnc = new Alririo.Empowering.Windows.Forms.RadioButton();
			this.rbAttEnc = new Alririo.Empowering.Windows.Forms.RadioButton();
			this.rbBoth = new Alririo.Empowering.Windows.Forms.RadioButton();
			this.picICON = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.stEncTextNote5 = new Alririo.Empowering.Windows.Forms.Label();
			this.stEncTextNote2 = new Alririo.Empowering.Windows.Forms.Label();
			this.poweredbyLogoPictureBox1 = new TordeRio.EDS.Windows.Forms.PoweredbyLogoPictureBox(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picICON)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.poweredbyLogoPictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// txtPassword
			// 
			this.txtPassword.BackColor = System.Drawing.SystemColors.Window;
			this.txtPassword.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)),
				((System.Byte)(62)), ((System.Byte)(104)));
			this.txtPassword.Location = new System.Drawing.Point(133, 70);
			this.txtPassword.MaxLength = 12;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(231, 21);
			this.txtPassword.TabIndex = 1;
			this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			// 
			// txtPasswordConfirm
			// 
			this.txtPasswordConfirm.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.txtPasswordConfirm.Enabled = false;
			this.txtPasswordConfirm.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtPasswordConfirm.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)),
				((System.Byte)(62)), ((System.Byte)(104)));
			this.txtPasswordConfirm.Location = new System.Drawing.Point(133, 116);
			this.txtPasswordConfirm.MaxLength = 12;
			this.txtPasswordConfirm.Name = "txtPasswordConfirm";
			this.txtPasswordConfirm.PasswordChar = '*';
			this.txtPasswordConfirm.Size = new System.Drawing.Size(231, 21);
			this.txtPasswordConfirm.TabIndex = 2;
			this.txtPasswordConfirm.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			// 
			// lbPswdEnter
			// 
			this.lbPswdEnter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lbPswdEnter.Location = new System.Drawing.Point(130, 43);
			this.lbPswdEnter.Name = "lbPswdEnter";
			this.lbPswdEnter.Size = new System.Drawing.Size(287, 26);
			this.lbPswdEnter.TabIndex = 3;
			this.lbPswdEnter.Tag = "COMMON";
			this.lbPswdEnter.Text = "label1";
			this.lbPswdEnter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbPswdConfirm
			// 
			this.lbPswdConfirm.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lbPswdConfirm.Location = new System.Drawing.Point(130, 90);
			this.lbPswdConfirm.Name = "lbPswdConfirm";
			this.lbPswdConfirm.Size = new System.Drawing.Size(287, 25);
			this.lbPswdConfirm.TabIndex = 4;
			this.lbPswdConfirm.Tag = "COMMON";
			this.lbPswdConfirm.Text = "label2";
			this.lbPswdConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbEmailEnc
			// 
			this.lbEmailEnc.AutoSize = true;
			this.lbEmailEnc.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lbEmailEnc.Location = new System.Drawing.Point(40, 23);
			this.lbEmailEnc.Name = "lbEmailEnc";
			this.lbEmailEnc.Size = new System.Drawing.Size(50, 16);
			this.lbEmailEnc.TabIndex = 5;
			this.lbEmailEnc.Tag = "NOTES";
			this.lbEmailEnc.Text = "label3";
			// 
			// lbNote
			// 
			this.lbNote.AutoSize = true;
			this.lbNote.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lbNote.Location = new System.Drawing.Point(39, 179);
			this.lbNote.Name = "lbNote";
			this.lbNote.Size = new System.Drawing.Size(50, 16);
			this.lbNote.TabIndex = 6;
			this.lbNote.Tag = "COMMON";
			this.lbNote.Text = "label4";
			// 
			// stEncTextNote4
			// 
			this.stEncTextNote4.AutoEllipsis = true;
			this.stEncTextNote4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.stEncTextNote4.Location = new System.Drawing.Point(130, 196);
			this.stEncTextNote4.Name = "stEncTextNote4";
			this.stEncTextNote4.Size = new System.Drawing.Size(294, 185);
			this.stEncTextNote4.TabIndex = 7;
			this.stEncTextNote4.Tag = "NOTES";
			this.stEncTextNote4.Text = "label5";
			// 
			// lbOK
			// 
			this.lbOK.AutoResizeWithText = true;
			this.lbOK.ButtonIcon = null;
			this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbOK.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)),
				((System.Byte)(168)), ((System.Byte)(168)));
			this.lbOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lbOK.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),
				((System.Byte)(255)), ((System.Byte)(255)));
			this.lbOK.Location = new System.Drawing.Point(201, 384);
			this.lbOK.Name = "lbOK";
			this.lbOK.Size = new System.Drawing.Size(105, 26);
			this.lbOK.TabIndex = 8;
			this.lbOK.Tag = "COMMON";
			this.lbOK.Text = "OK";
			this.lbOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lbOK.UseVisualStyleBackColor = true;
			this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
			// 
			// lbCancel
			// 
			this.lbCancel.AutoResizeWithText = true;
			this.lbCancel.ButtonIcon = null;
			this.lbCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.lbCancel.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)),
				((System.Byte)(168)), ((System.Byte)(168)));
			this.lbCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lbCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),
				((System.Byte)(255)), ((System.Byte)(255)));
			this.lbCancel.Location = new System.Drawing.Point(312, 384);
			this.lbCancel.Name = "lbCancel";
			this.lbCancel.Size = new System.Drawing.Size(105, 26);
			this.lbCancel.TabIndex = 9;
			this.lbCancel.Tag = "COMMON";
			this.lbCancel.Text = "Cancel";
			this.lbCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lbCancel.UseVisualStyleBackColor = true;
			this.lbCancel.Click += new System.EventHandler(this.lbCancel_Click);
			// 
			// lbInform
			// 
			this.lbInform.AutoSize = true;
			this.lbInform.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lbInform.Location = new System.Drawing.Point(130, 142);
			this.lbInform.Name = "lbInform";
			this.lbInform.Size = new System.Drawing.Size(48, 15);
			this.lbInform.TabIndex = 10;
			this.lbInform.Tag = "NOTES";
			this.lbInform.Text = "choose";
			// 
			// rbTextEnc
			// 
			this.rbTextEnc.AutoResize = false;
			this.rbTextEnc.BackColor = System.Drawing.Color.Transparent;
			this.rbTextEnc.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbTextEnc.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)),
				((System.Byte)(62)), ((System.Byte)(104)));
			this.rbTextEnc.Location = new System.Drawing.Point(113, 162);
			this.rbTextEnc.Name = "rbTextEnc";
			this.rbTextEnc.Size = new System.Drawing.Size(98, 19);
			this.rbTextEnc.TabIndex = 11;
			this.rbTextEnc.Tag = "NOTES";
			this.rbTextEnc.Text = "radioButton1";
			this.rbTextEnc.UseVisualStyleBackColor = false;
			// 
			// rbAttEnc
			// 
			this.rbAttEnc.AutoResize = false;
			this.rbAttEnc.BackColor = System.Drawing.Color.Transparent;
			this.rbAttEnc.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbAttEnc.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)),
				((System.Byte)(62)), ((System.Byte)(104)));
			this.rbAttEnc.Location = new System.Drawing.Point(217, 162);
			this.rbAttEnc.Name = "rbAttEnc";
			this.rbAttEnc.Size = new System.Drawing.Size(98, 19);
			this.rbAttEnc.TabIndex = 12;
			this.rbAttEnc.Tag = "NOTES";
			this.rbAttEnc.Text = "radioButton2";
			this.rbAttEnc.UseVisualStyleBackColor = false;
			// 
			// rbBoth
			// 
			this.rbBoth.AutoResize = false;
			this.rbBoth.BackColor = System.Drawing.Color.Transparent;
			this.rbBoth.Checked = true;
			this.rbBoth.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.rbBoth.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)),
				((System.Byte)(62)), ((System.Byte)(104)));
			this.rbBoth.Location = new System.Drawing.Point(322, 162);
			this.rbBoth.Name = "rbBoth";
			this.rbBoth.Size = new System.Drawing.Size(95, 19);
			this.rbBoth.TabIndex = 13;
			this.rbBoth.TabStop = true;
			this.rbBoth.Tag = "NOTES";
			this.rbBoth.Text = "radioButton3";
			this.rbBoth.UseVisualStyleBackColor = false;
			// 
			// picICON
			// 
			this.picICON.Image = TordeRio.EDS.Windows.Forms.Properties.Resources.encrypt;
			this.picICON.Location = new System.Drawing.Point(43, 72);
			this.picICON.Name = "picICON";
			this.picICON.Size = new System.Drawing.Size(64, 65);
			this.picICON.TabIndex = 14;
			this.picICON.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = TordeRio.EDS.Windows.Forms.Properties.Resources.line;
			this.pictureBox2.Location = new System.Drawing.Point(71, 37);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(328, 14);
			this.pictureBox2.TabIndex = 15;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = TordeRio.EDS.Windows.Forms.Properties.Resources.line;
			this.pictureBox3.Location = new System.Drawing.Point(71, 193);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(328, 14);
			this.pictureBox3.TabIndex = 16;
			this.pictureBox3.TabStop = false;
			// 
			// stEncTextNote5
			// 
			this.stEncTextNote5.AutoSize = true;
			this.stEncTextNote5.BackColor = System.Drawing.Color.Transparent;
			this.stEncTextNote5.DrawLine = false;
			this.stEncTextNote5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.stEncTextNote5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)),
				((System.Byte)(62)), ((System.Byte)(104)));
			this.stEncTextNote5.Image = null;
			this.stEncTextNote5.Image2 = null;
			this.stEncTextNote5.ImageCount = ((uint)(0));
			this.stEncTextNote5.Location = new System.Drawing.Point(40, 300);
			this.stEncTextNote5.Name = "stEncTextNote5";
			this.stEncTextNote5.Size = new System.Drawing.Size(41, 15);
			this.stEncTextNote5.TabIndex = 17;
			this.stEncTextNote5.Tag = "NOTES";
			this.stEncTextNote5.Text = "label1";
			this.stEncTextNote5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.stEncTextNote5.Visible = false;
			// 
			// stEncTextNote2
			// 
			this.stEncTextNote2.AutoSize = true;
			this.stEncTextNote2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(194)),
				((System.Byte)(207)), ((System.Byte)(218)));
			this.stEncTextNote2.DrawLine = false;
			this.stEncTextNote2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.stEncTextNote2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)),
				((System.Byte)(62)), ((System.Byte)(104)));
			this.stEncTextNote2.Image = null;
			this.stEncTextNote2.Image2 = null;
			this.stEncTextNote2.ImageCount = ((uint)(0));
			this.stEncTextNote2.Location = new System.Drawing.Point(40, 335);
			this.stEncTextNote2.Name = "stEncTextNote2";
			this.stEncTextNote2.Size = new System.Drawing.Size(41, 15);
			this.stEncTextNote2.TabIndex = 18;
			this.stEncTextNote2.Tag = "NOTES";
			this.stEncTextNote2.Text = "label2";
			this.stEncTextNote2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.stEncTextNote2.Visible = false;
			// 
			// poweredbyLogoPictureBox1
			// 
			this.poweredbyLogoPictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.poweredbyLogoPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("poweredbyLogoPictureBox1.Image")));
			this.poweredbyLogoPictureBox1.Location = new System.Drawing.Point(12, 380);
			this.poweredbyLogoPictureBox1.Name = "poweredbyLogoPictureBox1";
			this.poweredbyLogoPictureBox1.Size = new System.Drawing.Size(120, 30);
			this.poweredbyLogoPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.poweredbyLogoPictureBox1.TabIndex = 19;
			this.poweredbyLogoPictureBox1.TabStop = false;
			// 
			// NotesBothEncForm
			// 
			this.AcceptButton = this.lbOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(436, 425);
			this.Controls.Add(this.poweredbyLogoPictureBox1);
			this.Controls.Add(this.picICON);
			this.Controls.Add(this.lbEmailEnc);
			this.Controls.Add(this.stEncTextNote2);
			this.Controls.Add(this.stEncTextNote5);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtPasswordConfirm);
			this.Controls.Add(this.stEncTextNote4);
			this.Controls.Add(this.lbCancel);
			this.Controls.Add(this.lbPswdConfirm);
			this.Controls.Add(this.lbOK);
			this.Controls.Add(this.lbPswdEnter);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.lbInform);
			this.Controls.Add(this.rbBoth);
			this.Controls.Add(this.rbAttEnc);
			this.Controls.Add(this.rbTextEnc);
			this.Controls.Add(this.lbNote);
			this.Controls.Add(this.pictureBox3);
			this.HelpButton = false;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(300, 180);
			this.Name = "NotesBothEncForm";
			this.Load += new System.EventHandler(this.NotesBothEncForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.picICON)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.poweredbyLogoPictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Builds every control with rbBoth checked and the confirm box disabled, which matches
		/// what txtPassword_TextChanged enforces for an empty first box. lbOK is the AcceptButton,
		/// so pressing Enter also runs lbOK_Click.
		/// </summary>
		public NotesBothEncForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        #region private function


        /// <summary>
        /// Both password boxes share this handler. The confirm box is enabled only while the first
        /// box has text. Emptying the first box also clears and disables the confirm box, so a
        /// stale confirmation never survives.
        /// </summary>
        private void txtPassword_TextChanged(object sender, System.EventArgs e)
        {
            // Only the first box decides the state. A change in the confirm box re-runs this same
            // check, which leaves the confirm box enabled as long as the first box has text.
            if (!this.txtPassword.Text.Equals(""))
            {
                this.txtPasswordConfirm.BackColor = Color.FromArgb(255, 255, 255);
                this.txtPasswordConfirm.Enabled = true;
               
            }
            if (this.txtPassword.Text.Equals(""))
            {
                this.txtPasswordConfirm.BackColor = Color.FromArgb(236, 233, 216);
                this.txtPasswordConfirm.Enabled = false;
                this.txtPasswordConfirm.Text = "";

            }
         
        }

        private void lbOK_Click(object sender, System.EventArgs e)
        {
            CCheckBeforeSubit temCheck = new CCheckBeforeSubit();
            // The help topic comes from the base Dialog and is passed along unchanged. A false
            // result takes the else branch, which wipes both boxes so the user starts over.
            if (temCheck.checkEncryptPswd(this.txtPassword.Text, this.txtPasswordConfirm.Text,base.m_szOnlineHelpTopic))
            {
                // rbBoth starts checked, so one of these branches normally sets ACTION before the
                // dialog closes.
                if (this.rbTextEnc.Checked)
                {
                    this.m_MESSAGE.ACTION = tagACTION.TEXT;

                }
                // The checks run in sequence with no else, so if more than one button were
                // checked, the last match would win and ACTION would end up as ALL.
                if (this.rbAttEnc.Checked)
                {
                    this.m_MESSAGE.ACTION = tagACTION.ATT;

                }
                if (this.rbBoth.Checked)
                {
                    this.m_MESSAGE.ACTION = tagACTION.ALL;

                }
               
                // The password is taken from the confirm box after checkEncryptPswd has accepted
                // both entries.
                this.m_MESSAGE.szCommand = this.txtPasswordConfirm.Text;
                // lbOK sets no DialogResult, so a form shown with ShowDialog and closed here still
                // reports Cancel as its DialogResult. The real outcome lives in m_MESSAGE.
                this.Close();
            }

            else
            {

                // Clearing txtPassword fires the shared handler, which clears and disables the
                // confirm box as well.
                this.txtPassword.Text = "";
                this.txtPasswordConfirm.Text = "";
                // Focus returns to the first box, the only password box left enabled after the
                // reset.
                this.txtPassword.Focus();
               

            }
            

        }

        private void lbCancel_Click(object sender, System.EventArgs e)
        {
            // The caller reads CANCEL from m_MESSAGE; the button's DialogResult also reports
            // Cancel.
            this.m_MESSAGE.ACTION = tagACTION.CANCEL;
            this.Close();
        }
        #endregion

        private void NotesBothEncForm_Load(object sender, System.EventArgs e)
        {
            // The hidden labels stEncTextNote5 and stEncTextNote2 only hold text. Here their text
            // is merged into stEncTextNote4 as a numbered list, for example "1.a\n\n2.b\n\n3.c".
            // This runs on every Load, so loading twice would nest the prefixes.
            this.stEncTextNote4.Text = "1." + this.stEncTextNote4.Text + "\n\n2." + this.stEncTextNote5.Text + "\n\n3." + this.stEncTextNote2.Text;
        }

       
    }
}
