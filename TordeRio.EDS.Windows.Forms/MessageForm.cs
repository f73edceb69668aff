/*
 * Builds a message dialog whose icon, texts and buttons come from the constructor's arguments,
 * then sizes and arranges it when it loads. Texts are read by key through CReadINI, with an
 * English fallback when a section is given. Each shown button stores its action in m_MESSAGE and
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TordeRio.EDS.Windows.Forms.Properties;
using Label = System.Windows.Forms.Label;

namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// A message with an icon, a title, a description and the buttons of a tagBUTTON; each button
	/// closes the form with its tagACTION. Texts given to the constructor are language keys.
	/// </summary>
	public class MessageForm : Dialog
	{
		private const int m_MAX_DESCRIPTION_HEIGHT = 300;
		/// <summary>
		/// These four arrays are parallel: index i names the same button in each, so an entry added
		/// or moved in one must be added or moved in all of them.
		/// </summary>
		private static readonly tagBUTTON[] m_Buttons = { tagBUTTON.CLOSE, tagBUTTON.OK, tagBUTTON.CANCEL, tagBUTTON.YES, tagBUTTON.NO, tagBUTTON.IGNORE, tagBUTTON.RETRY, tagBUTTON.NEXT, tagBUTTON.PREV, tagBUTTON.MORE };
		private static readonly tagACTION[] m_Actions = { tagACTION.CLOSE, tagACTION.OK, tagACTION.CANCEL, tagACTION.YES, tagACTION.NO, tagACTION.IGNORE, tagACTION.RETRY, tagACTION.NEXT, tagACTION.PREV, tagACTION.MORE };
		private static readonly string[] m_ButtonNames = { "lbClose", "lbOK", "lbCancel", "lbYes", "lbNo", "lbIgnore", "lbRetry", "lbNext", "lbPrev", "lbMore" };
		private static readonly string[] m_ButtonTexts = { "Close", "OK", "Cancel", "Yes", "No", "Ignore", "Retry", "Next", "Previous", "More" };

		private PictureBox picICON;
		private Label lbTitle;
		private Label lbDescription;
		/// <summary>
		/// Indexed like m_Buttons. Entries for buttons that were not requested stay null.
		/// </summary>
		private Alririo.Empowering.Windows.Forms.Button[] m_ButtonControls = new Alririo.Empowering.Windows.Forms.Button[m_Buttons.Length];
		private CReadINI m_ini = new CReadINI();

		public MessageForm(string szCaption, string szTitle, string szTitleSection, string szDescription, string szDescriptionSection, tagICONTYPE IconType, tagBUTTON ButtonCollection)
			: this(szCaption, szTitle, szTitleSection, szDescription, szDescriptionSection, IconType, ButtonCollection, true)
		{
		}

		public MessageForm(string szCaption, string szTitle, string szTitleSection, string szDescription, string szDescriptionSection, tagICONTYPE IconType, tagBUTTON ButtonCollection, bool bLoadLanguage)
		{
			InitializeComponent(IconType, ButtonCollection);
			SetLoadLanguage(bLoadLanguage);
			// With bLoadLanguage false no text is read, and the title and description stay empty
			// until they are set.
			if (bLoadLanguage)
			{
				if (szCaption != null)
				{
					Text = ReadText(szCaption, null);
				}
				lbTitle.Text = ReadText(szTitle, szTitleSection);
				lbDescription.Text = ReadText(szDescription, szDescriptionSection);
			}
		}

		/// <summary>
		/// The text of a key in its section, or in any section when none is given; English when
		/// the current language lacks it.
		/// </summary>
		private string ReadText(string szKey, string szSection)
		{
			if (szKey == null)
			{
				return "";
			}
			if (szSection == null)
			{
				// Without a section there is no English fallback.
				return m_ini.iniReadVal(szKey);
			}
			string szText = m_ini.iniReadVal(szSection, szKey);
			return szText != "" ? szText : m_ini.iniReadENVal(szSection, szKey);
		}

		/// <summary>
		/// The icon is chosen by (int)IconType from an eight-image array, so a larger value throws.
		/// A button is created only when its flag is set in ButtonCollection. Its action is copied
		/// to a local first, because the click delegate would otherwise read the shared loop
		/// variable after the loop has ended. Button positions are left for OnLoad.
		/// </summary>
		private void InitializeComponent(tagICONTYPE IconType, tagBUTTON ButtonCollection)
		{
			picICON = new PictureBox();
			lbTitle = new Label();
			lbDescription = new Label();
			SuspendLayout();
			Image[] icons = { Resources.warning, Resources.error, Resources.help, Resources.info, Resources.encrypt, Resources.decrypt, Resources.psd, Resources.key };
			picICON.Image = icons[(int)IconType];
			picICON.Location = new Point(24, 24);
			picICON.Name = "picICON";
			picICON.Size = new Size(48, 48);
			picICON.TabStop = false;
			lbTitle.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
			lbTitle.Location = new Point(88, 20);
			lbTitle.Name = "lbTitle";
			lbTitle.Size = new Size(330, 24);
			lbDescription.AutoSize = true;
			lbDescription.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			lbDescription.Location = new Point(88, 52);
			lbDescription.MaximumSize = new Size(330, 0);
			lbDescription.MinimumSize = new Size(330, 20);
			lbDescription.Name = "lbDescription";
			Controls.Add(picICON);
			Controls.Add(lbTitle);
			Controls.Add(lbDescription);
			for (int i = 0; i < m_Buttons.Length; i++)
			{
				if ((ButtonCollection & m_Buttons[i]) == 0)
				{
					continue;
				}
				Alririo.Empowering.Windows.Forms.Button button = new Alririo.Empowering.Windows.Forms.Button();
				button.AutoResizeWithText = true;
				button.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
				button.Name = m_ButtonNames[i];
				button.Size = new Size(105, 26);
				button.Tag = "COMMON";
				button.Text = m_ButtonTexts[i];
				tagACTION action = m_Actions[i];
				button.Click += delegate
				{
					m_MESSAGE.ACTION = action;
					Close();
				};
				m_ButtonControls[i] = button;
				Controls.Add(button);
			}
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(436, 160);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			Name = "MessageForm";
			ShowInTaskbar = false;
			HelpButtonClicked += new CancelEventHandler(MessageForm_HelpButtonClicked);
			ResumeLayout(false);
		}

		/// <summary>
		/// Once the texts are in, the form takes the description's height and the buttons line up
		/// at the bottom right; a description taller than m_MAX_DESCRIPTION_HEIGHT scrolls in a
		/// read-only box instead.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Control description = lbDescription;
			// AutoSize with a MaximumSize width of 330 and height of 0 wraps the text and grows
			// the label's height, which is the height measured here.
			if (lbDescription.Height > m_MAX_DESCRIPTION_HEIGHT)
			{
				TextBox box = new TextBox();
				box.Bounds = new Rectangle(lbDescription.Left, lbDescription.Top, lbDescription.Width, m_MAX_DESCRIPTION_HEIGHT);
				box.Font = lbDescription.Font;
				box.Multiline = true;
				box.Name = "txtDescription";
				box.ReadOnly = true;
				box.ScrollBars = ScrollBars.Vertical;
				// Makes every line break CRLF, which a multiline TextBox needs: both "a\nb" and
				// "a\r\nb" become "a\r\nb".
				box.Text = lbDescription.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
				lbDescription.Visible = false;
				Controls.Add(box);
				description = box;
			}
			// A description ending at 92 and an icon ending at 72 give an nBottom of 112 and a
			// client height of 158.
			int nBottom = Math.Max(picICON.Bottom, description.Bottom) + 20;
			ClientSize = new Size(ClientSize.Width, nBottom + 46);
			int nRight = ClientSize.Width - 18;
			// Walking backwards places the buttons from right to left, starting 18 pixels from the
			// edge with 8-pixel gaps, so they keep array order from left to right. Two buttons 105
			// wide on a form 436 wide land at 313 and 200.
			for (int i = m_ButtonControls.Length - 1; i >= 0; i--)
			{
				if (m_ButtonControls[i] != null)
				{
					m_ButtonControls[i].Location = new Point(nRight - m_ButtonControls[i].Width, nBottom);
					nRight = m_ButtonControls[i].Left - 8;
				}
			}
		}

		private void MessageForm_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			OpenOnlineHelp(m_szOnlineHelpTopic);
			e.Cancel = true;
		}

		public void SetTitleString(string szTitle)
		{
			lbTitle.Text = szTitle;
		}

		/// <summary>
		/// Changes made after OnLoad do not resize the form or move the buttons.
		/// </summary>
		public void SetDescriptionString(string szDescription)
		{
			lbDescription.Text = szDescription;
		}

		public void AddDescriptionBeforeString(string szDescription)
		{
			lbDescription.Text = szDescription + lbDescription.Text;
		}

		public void AddDescriptionLine()
		{
			lbDescription.Text += "\n";
		}

		public void AddDescriptionAfterString(string szDescription)
		{
			lbDescription.Text += szDescription;
		}

		public void AddDescriptionAfterINIString(string szKey)
		{
			// Appends the key's text without the English fallback that ReadText uses.
			lbDescription.Text += m_ini.iniReadVal(szKey);
		}

		public void SetHelpButtonVisible(bool bVisible)
		{
			HelpButton = bVisible;
		}

		/// <summary>
		/// nIndex is the button's bit in tagBUTTON: 1 is OK.
		/// </summary>
		public void SetButtonText(int nIndex, string szText)
		{
			// Indices out of range and buttons that are not shown are ignored.
			if (nIndex >= 0 && nIndex < m_ButtonControls.Length && m_ButtonControls[nIndex] != null)
			{
				m_ButtonControls[nIndex].Text = szText;
			}
		}
	}
}
