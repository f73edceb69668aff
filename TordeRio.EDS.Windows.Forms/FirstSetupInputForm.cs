/*
 * Builds a supervisor password dialog in code, stacking password boxes below a title and placing
 * OK and Cancel under them. OK runs CheckInput. On success the form records OK and the new
 * password and closes; otherwise the new and confirmation boxes are cleared for retyping.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// Asks for the new supervisor password and its confirmation; OK hands the password back in
	/// szCommand.
	/// </summary>
	public class FirstSetupInputForm : Dialog
	{
		/// <summary>
		/// Vertical layout cursor: each password box moves it down 56, and the buttons and the
		/// client height follow it. Two boxes leave it at 182, so the buttons sit at 202 and the
		/// height is 248; three boxes give 238, 258 and 304.
		/// </summary>
		private int m_nTop = 70;
		private System.Windows.Forms.PictureBox picICON;
		private Alririo.Empowering.Windows.Forms.Label lbTitle;
		/// <summary>
		/// Stays null unless bAskCurrent was true.
		/// </summary>
		protected HT_TextBox txtCurrentPassword;
		protected HT_TextBox txtPassword;
		protected HT_TextBox txtPasswordConfirm;
		private Alririo.Empowering.Windows.Forms.Button lbOK;
		private Alririo.Empowering.Windows.Forms.Button lbCancel;

		public FirstSetupInputForm() : this("lbFirstSetupInputTitle", false)
		{
		}

		/// <summary>bAskCurrent adds a box for the current supervisor password.</summary>
		protected FirstSetupInputForm(string szTitleKey, bool bAskCurrent)
		{
			InitializeComponent(szTitleKey, bAskCurrent);
		}

		/// <summary>A caption (section eDSmanager, key szKey) and its password box.</summary>
		private HT_TextBox AddPasswordBox(string szKey)
		{
			Alririo.Empowering.Windows.Forms.Label label = new Alririo.Empowering.Windows.Forms.Label();
			label.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			label.Location = new Point(90, m_nTop);
			label.Name = szKey;
			label.Size = new Size(320, 18);
			label.Tag = "eDSmanager";
			HT_TextBox box = new HT_TextBox();
			box.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			box.Location = new Point(90, m_nTop + 20);
			// Matches MaxPasswordLength in CCheckBeforeSubit.
			box.MaxLength = 12;
			// Drops the two-character prefix of the key, so lbNewSuPswd becomes txtNewSuPswd.
			box.Name = "txt" + szKey.Substring(2);
			box.PasswordChar = '*';
			box.Size = new Size(220, 21);
			Controls.Add(label);
			Controls.Add(box);
			m_nTop += 56;
			return box;
		}

		/// <summary>
		/// Does not advance m_nTop, so buttons added after the last box share one row.
		/// </summary>
		private Alririo.Empowering.Windows.Forms.Button AddButton(string szName, int nLeft, EventHandler click)
		{
			Alririo.Empowering.Windows.Forms.Button button = new Alririo.Empowering.Windows.Forms.Button();
			button.AutoResizeWithText = true;
			button.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
			button.Name = szName;
			button.Size = new Size(105, 26);
			button.Location = new Point(nLeft, m_nTop + 20);
			button.Tag = "COMMON";
			button.Click += click;
			Controls.Add(button);
			return button;
		}

		private void InitializeComponent(string szTitleKey, bool bAskCurrent)
		{
			picICON = new System.Windows.Forms.PictureBox();
			lbTitle = new Alririo.Empowering.Windows.Forms.Label();
			SuspendLayout();
			picICON.Image = TordeRio.EDS.Windows.Forms.Properties.Resources.key;
			picICON.Location = new Point(24, 24);
			picICON.Name = "picICON";
			picICON.Size = new Size(48, 48);
			lbTitle.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
			lbTitle.Location = new Point(90, 24);
			lbTitle.Name = szTitleKey;
			lbTitle.Size = new Size(320, 36);
			lbTitle.Tag = "eDSmanager";
			Controls.Add(picICON);
			Controls.Add(lbTitle);
			if (bAskCurrent)
			{
				txtCurrentPassword = AddPasswordBox("lbCurrentSuPswd");
			}
			txtPassword = AddPasswordBox("lbNewSuPswd");
			txtPasswordConfirm = AddPasswordBox("lbConfirmSuPswd");
			lbOK = AddButton("lbOK", 202, new EventHandler(lbOK_Click));
			lbCancel = AddButton("lbCancel", 313, new EventHandler(lbCancel_Click));
			AcceptButton = lbOK;
			CancelButton = lbCancel;
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(436, m_nTop + 66);
			Name = GetType().Name;
			SetHelpTopic("html\\eDSmanager.htm#SpPswd");
			HelpButtonClicked += delegate(object sender, System.ComponentModel.CancelEventArgs e) { OpenOnlineHelp(m_szOnlineHelpTopic); e.Cancel = true; };
			ResumeLayout(false);
		}

		/// <summary>Whether the typed passwords may be handed back; a refusal has told the user why.</summary>
		protected virtual bool CheckInput()
		{
			// ChangeSupPswdInputForm checks the current password first and then calls this.
			return new CCheckBeforeSubit().checkEncryptPswd(txtPassword.Text, txtPasswordConfirm.Text, m_szOnlineHelpTopic);
		}

		private void lbOK_Click(object sender, EventArgs e)
		{
			if (CheckInput())
			{
				m_MESSAGE.ACTION = tagACTION.OK;
				m_MESSAGE.szCommand = txtPassword.Text;
				Close();
			}
			else
			{
				txtPassword.Text = "";
				txtPasswordConfirm.Text = "";
				txtPassword.Focus();
			}
		}

		private void lbCancel_Click(object sender, EventArgs e)
		{
			// Cancel leaves szCommand as it was.
			m_MESSAGE.ACTION = tagACTION.CANCEL;
			Close();
		}
	}
}
