namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// Checks a typed password before a dialog hands it on; a refusal tells the user why.
	/// </summary>
	public class CCheckBeforeSubit
	{
		/// <summary>The password boxes take at most this many characters.</summary>
		private const int MaxPasswordLength = 12;

		public bool checkEncryptPswd(string szPassword, string szConfirm, string szHelpTopic)
		{
			if (szPassword == "")
			{
				return Refuse("lbPswdEmpty", szHelpTopic);
			}
			if (szPassword.Length > MaxPasswordLength)
			{
				return Refuse("lbPswdTooLong", szHelpTopic);
			}
			if (szPassword != szConfirm)
			{
				return Refuse("lbPswdNotMatch", szHelpTopic);
			}
			return true;
		}

		/// <summary>
		/// Without a cipher only the presence of a password is checked.
		/// </summary>
		public bool checkDecryptPswd(string szPassword, string szCipher, string szHelpTopic)
		{
			if (szPassword == "")
			{
				return Refuse("lbPswdEmpty", szHelpTopic);
			}
			if (!string.IsNullOrEmpty(szCipher)
				&& CPlatformInvoke.HTKM_CheckCipherPassword(szPassword, szCipher) != CPlatformInvoke.HT_Success)
			{
				return Refuse("lbPswdWrong", szHelpTopic);
			}
			return true;
		}

		private bool Refuse(string szDescriptionKey, string szHelpTopic)
		{
			MessageForm msg = new MessageForm(null, "lbError", null, szDescriptionKey, null, tagICONTYPE.ERROR, tagBUTTON.OK);
			msg.SetHelpTopic(szHelpTopic);
			msg.ShowDialog();
			msg.Dispose();
			return false;
		}
	}
}
