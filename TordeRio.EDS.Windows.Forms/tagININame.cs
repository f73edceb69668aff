namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// Settings items read through CPlatformInvoke.HT_ReadINIFileW, by their item id.
	/// </summary>
	public enum tagININame : uint
	{
		SYSTEM_INI = 2
	}
}
