namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// Asks for the current supervisor password, checked by the key manager, and the new one with
	/// its confirmation; OK hands the new password back in szCommand.
	/// </summary>
	public class ChangeSupPswdInputForm : FirstSetupInputForm
	{
		public ChangeSupPswdInputForm() : base("lbChangeSuPswdInputTitle", true)
		{
		}

		protected override bool CheckInput()
		{
			uint retcode = CPlatformInvoke.HTKM_CheckPassword(txtCurrentPassword.Text, (uint)txtCurrentPassword.Text.Length, CPlatformInvoke.HTKM_SupervisorKey);
			if (retcode != CPlatformInvoke.HT_Success)
			{
				MessageForm msg = retcode == CErrorCode.HTKM_PasswordNotMatch
					? new MessageForm(null, null, null, "lbPswdWrong", null, tagICONTYPE.ERROR, tagBUTTON.OK)
					: new MessageForm(null, "err_title", "ERROR", "err_0004", "ERROR", tagICONTYPE.ERROR, tagBUTTON.OK);
				msg.SetHelpTopic(m_szOnlineHelpTopic);
				msg.ShowDialog(this);
				msg.Dispose();
				txtCurrentPassword.Text = "";
				return false;
			}
			return base.CheckInput();
		}
	}
}
