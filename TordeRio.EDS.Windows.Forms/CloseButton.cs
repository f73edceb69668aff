using System.Windows.Forms;

namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// The Close command of a window's system menu.
	/// </summary>
	public class CloseButton
	{
		public static void Disable(Form form)
		{
			CPlatformInvoke.EnableMenuItem(CPlatformInvoke.GetSystemMenu(form.Handle, false), CPlatformInvoke.SC_CLOSE, CPlatformInvoke.MF_GRAYED);
		}
	}
}
