/*
 * Asks for the supervisor password and checks it through a native call before accepting it. OK, or
 * Enter since it is the AcceptButton, runs CheckPassword on the box text. On a match it records OK
 * and the password in m_MESSAGE, then closes. On a mismatch or other error it shows a message,
 * clears the box and keeps the dialog open. Cancel, or Escape, records CANCEL and closes.
 */
using System;
using System.Windows.Forms;


namespace TordeRio.EDS.Windows.Forms
{
	public class FingerPrintSetSuPswdForm : Dialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox3;
		private Alririo.Empowering.Windows.Forms.Button lbCancel;
		private TordeRio.EDS.Windows.Forms.HT_Label lbFPRegSuPswdTitle;
		private TordeRio.EDS.Windows.Forms.HT_Label lbNote;
		private TordeRio.EDS.Windows.Forms.HT_Separation pictureBox2;
		private TordeRio.EDS.Windows.Forms.HT_Label lbEnterSuPswd;
		private TordeRio.EDS.Windows.Forms.HT_Label stFPRegSuPswdInfo;
		private TordeRio.EDS.Windows.Forms.HT_Separation pictureBox1;
		/// <summary>
		/// Masked entry whose Text is both checked and, on success, passed on.
		/// </summary>
		private TordeRio.EDS.Windows.Forms.HT_TextBox txtPassword;
		private Alririo.Empowering.Windows.Forms.Button lbOK;
		private TordeRio.EDS.Windows.Forms.PoweredbyLogoPictureBox poweredbyLogoPictureBox1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, while the base cleanup always
			// runs.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FingerPrintSetSuPswdForm));
			this.lbCancel = new Alririo.Empowering.Windows.Forms.Button();
			this.lbFPRegSuPswdTitle = new TordeRio.EDS.Windows.Forms.HT_Label();
			this.lbNote = new TordeRio.EDS.Windows.Forms.HT_Label();
			this.lbEnterSuPswd = new TordeRio.EDS.Windows.Forms.HT_Label();
			this.stFPRegSuPswdInfo = new TordeRio.EDS.Windows.Forms.HT_Label();
			this.txtPassword = new TordeRio.EDS.Windows.Forms.HT_TextBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new TordeRio.EDS.Windows.Forms.HT_Separation();
			this.pictureBox1 = new TordeRio.EDS.Windows.Forms.HT_Separation();
			this.lbOK = new Alririo.Empowering.Windows.Forms.Button();
			this.poweredbyLogoPictureBox1 = new TordeRio.EDS.Windows.Forms.PoweredbyLogoPictureBox(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.poweredbyLogoPictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// lbCancel
			// 
			this.lbCancel.AutoResizeWithText = true;
			this.lbCancel.ButtonIcon = null;
			this.lbCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.lbCancel.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
			this.lbCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lbCancel.ForeColor = System.Drawing.Color.White;
			this.lbCancel.Location = new System.Drawing.Point(313, 310);
			this.lbCancel.Name = "lbCancel";
			this.lbCancel.Size = new System.Drawing.Size(105, 26);
			this.lbCancel.TabIndex = 42;
			this.lbCancel.Tag = "COMMON";
			this.lbCancel.Text = "Cancel";
			this.lbCancel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lbCancel.UseVisualStyleBackColor = true;
			this.lbCancel.Click += new System.EventHandler(this.lbCancel_Click);
			// 
			// lbFPRegSuPswdTitle
			// 
			this.lbFPRegSuPswdTitle.AutoSize = true;
			this.lbFPRegSuPswdTitle.BackColor = System.Drawing.Color.Transparent;
			this.lbFPRegSuPswdTitle.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lbFPRegSuPswdTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.lbFPRegSuPswdTitle.Location = new System.Drawing.Point(27, 24);
			this.lbFPRegSuPswdTitle.MaximumSize = new System.Drawing.Size(380, 40);
			this.lbFPRegSuPswdTitle.Name = "lbFPRegSuPswdTitle";
			this.lbFPRegSuPswdTitle.Size = new System.Drawing.Size(152, 16);
			this.lbFPRegSuPswdTitle.TabIndex = 46;
			this.lbFPRegSuPswdTitle.Tag = "FingerPrint";
			this.lbFPRegSuPswdTitle.Text = "lbFPRegSuPswdTitle";
			// 
			// lbNote
			// 
			this.lbNote.AutoSize = true;
			this.lbNote.BackColor = System.Drawing.Color.Transparent;
			this.lbNote.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lbNote.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.lbNote.Location = new System.Drawing.Point(27, 157);
			this.lbNote.Name = "lbNote";
			this.lbNote.Size = new System.Drawing.Size(41, 16);
			this.lbNote.TabIndex = 45;
			this.lbNote.Tag = "COMMON";
			this.lbNote.Text = "Note";
			// 
			// lbEnterSuPswd
			// 
			this.lbEnterSuPswd.AutoSize = true;
			this.lbEnterSuPswd.BackColor = System.Drawing.Color.Transparent;
			this.lbEnterSuPswd.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lbEnterSuPswd.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.lbEnterSuPswd.Location = new System.Drawing.Point(132, 79);
			this.lbEnterSuPswd.Name = "lbEnterSuPswd";
			this.lbEnterSuPswd.Size = new System.Drawing.Size(92, 15);
			this.lbEnterSuPswd.TabIndex = 43;
			this.lbEnterSuPswd.Tag = "eDSmanager";
			this.lbEnterSuPswd.Text = "lbEnterSuPswd";
			this.lbEnterSuPswd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stFPRegSuPswdInfo
			// 
			this.stFPRegSuPswdInfo.BackColor = System.Drawing.Color.Transparent;
			this.stFPRegSuPswdInfo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.stFPRegSuPswdInfo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.stFPRegSuPswdInfo.Location = new System.Drawing.Point(132, 185);
			this.stFPRegSuPswdInfo.Name = "stFPRegSuPswdInfo";
			this.stFPRegSuPswdInfo.Size = new System.Drawing.Size(273, 123);
			this.stFPRegSuPswdInfo.TabIndex = 50;
			this.stFPRegSuPswdInfo.Tag = "FingerPrint";
			this.stFPRegSuPswdInfo.Text = "stFPRegSuPswdInfo";
			// 
			// txtPassword
			// 
			this.txtPassword.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtPassword.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(3)), ((System.Byte)(62)), ((System.Byte)(104)));
			this.txtPassword.Location = new System.Drawing.Point(135, 110);
			this.txtPassword.MaxLength = 12;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(220, 21);
			this.txtPassword.TabIndex = 40;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = TordeRio.EDS.Windows.Forms.Properties.Resources.FP_ICON;
			this.pictureBox3.Location = new System.Drawing.Point(30, 74);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(48, 48);
			this.pictureBox3.TabIndex = 49;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox2.Location = new System.Drawing.Point(52, 171);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(347, 2);
			this.pictureBox2.TabIndex = 48;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox1.Location = new System.Drawing.Point(61, 38);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(337, 2);
			this.pictureBox1.TabIndex = 47;
			this.pictureBox1.TabStop = false;
			// 
			// lbOK
			// 
			this.lbOK.AutoResizeWithText = true;
			this.lbOK.ButtonIcon = null;
			this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbOK.DisableTextColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(168)), ((System.Byte)(168)));
			this.lbOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lbOK.ForeColor = System.Drawing.Color.White;
			this.lbOK.Location = new System.Drawing.Point(202, 310);
			this.lbOK.Name = "lbOK";
			this.lbOK.Size = new System.Drawing.Size(105, 26);
			this.lbOK.TabIndex = 52;
			this.lbOK.Tag = "COMMON";
			this.lbOK.Text = "OK";
			this.lbOK.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.lbOK.UseVisualStyleBackColor = true;
			this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
			// 
			// poweredbyLogoPictureBox1
			// 
			this.poweredbyLogoPictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.poweredbyLogoPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("poweredbyLogoPictureBox1.Image")));
			this.poweredbyLogoPictureBox1.Location = new System.Drawing.Point(30, 315);
			this.poweredbyLogoPictureBox1.Name = "poweredbyLogoPictureBox1";
			this.poweredbyLogoPictureBox1.Size = new System.Drawing.Size(104, 17);
			this.poweredbyLogoPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.poweredbyLogoPictureBox1.TabIndex = 53;
			this.poweredbyLogoPictureBox1.TabStop = false;
			// 
			// FingerPrintSetSuPswdForm
			// 
			this.AcceptButton = this.lbOK;
			this.CancelButton = this.lbCancel;
			this.ClientSize = new System.Drawing.Size(436, 354);
			this.Controls.Add(this.poweredbyLogoPictureBox1);
			this.Controls.Add(this.lbOK);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.lbCancel);
			this.Controls.Add(this.lbFPRegSuPswdTitle);
			this.Controls.Add(this.lbNote);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.lbEnterSuPswd);
			this.Controls.Add(this.stFPRegSuPswdInfo);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.txtPassword);
			this.Name = "FingerPrintSetSuPswdForm";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.poweredbyLogoPictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public FingerPrintSetSuPswdForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Escape runs this too, as the button is the form's CancelButton.
		/// </summary>
		private void lbCancel_Click(object sender, System.EventArgs e)
		{
			// The action is set before Close, so the outcome is already recorded when the dialog
			// ends.
			m_MESSAGE.ACTION = tagACTION.CANCEL;

			Close();
		}

		/// <summary>
		/// Returns true only on HT_Success; every failure shows a message, clears the box and
		/// returns false.
		/// </summary>
		private bool CheckPassword(string password)
		{
			uint retcode;
			MessageForm msg;

			// The length goes with the text; the box caps entry at 12 characters.
			retcode = CPlatformInvoke.HTKM_CheckPassword(password, (uint)password.Length, CPlatformInvoke.HTKM_SupervisorKey);
			if(retcode==CPlatformInvoke.HT_Success)
			{
				return true;
			}
			else
			{
				// A mismatch gets its own message; any other code falls to the generic error.
				if(retcode==CErrorCode.HTKM_PasswordNotMatch)
				{
					msg = new MessageForm(null, null, null, "lbPswdWrong", null, tagICONTYPE.ERROR, tagBUTTON.OK);
					msg.SetHelpTopic("html\\PSD.htm#SpPswdInc");	
					// Shown modally over this dialog, so the box is cleared only after the user
					// dismisses the message.
					msg.ShowDialog(this);
					msg.Dispose();
					txtPassword.Text = "";
				
					return false;
				}
				else
				{
					msg = new MessageForm(null, "err_title", "ERROR", "err_0004", "ERROR", tagICONTYPE.ERROR, tagBUTTON.OK);
					msg.SetHelpTopic("html\\PSD.htm#SpPswdInc");	
					msg.ShowDialog(this);
					msg.Dispose();
					
					txtPassword.Text = "";
				
					return false;
				}
			}
		}

		/// <summary>
		/// A failed check leaves ACTION and szCommand untouched.
		/// </summary>
		private void lbOK_Click(object sender, System.EventArgs e)
		{

			// The password reaches szCommand only after it checks out; on failure the dialog stays
			// open for another try.
			if(CheckPassword(txtPassword.Text))
			{
				m_MESSAGE.ACTION = tagACTION.OK;

				m_MESSAGE.szCommand = txtPassword.Text;
				
				Close();
			}
			else
			{
				// The box was already emptied by CheckPassword, so focus lets the user retype at
				// once.
				txtPassword.Focus();
			}
		}

	}
}
