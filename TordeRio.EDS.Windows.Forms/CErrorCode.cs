namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// Error codes of the native libraries.
	/// </summary>
	public class CErrorCode
	{
		/// <summary>The key manager's answer to a wrong password.</summary>
		public const uint HTKM_PasswordNotMatch = 0x2003;
	}
}
