using System;
using System.Windows.Forms;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	/// <summary>
	/// A failure of the plug-in, and the error messages it shows: each the ERROR section's text.
	/// </summary>
	public class PluginException : Exception
	{
		public enum ExceptionType
		{
			ERROR_REGISTRY,
			INIT_FAILED
		}

		/// <summary>
		/// What failed in the plug-in itself; shown with the message like a native error code.
		/// </summary>
		public enum ERR_IDX : uint
		{
			PG_UNKNOW_ERROR = 1,
			OPEN_WIDGET_FAIL,
			HELP_ERROR
		}

		public readonly ExceptionType Type;

		public PluginException(ExceptionType Type)
			: base(Type.ToString())
		{
			this.Type = Type;
		}

		private static void Show(IntPtr hWnd, string Text)
		{
			MessageBox.Show(NativeWindow.FromHandle(hWnd), Text, eDSEnvironment.get_INIValue("ERROR", "err_title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Kind picks the message (ERROR section, key err_plugin{Kind}); a nonzero Code, an ERR_IDX
		/// value or a native error code, is shown after it.
		/// </summary>
		public static void ShowErrMsg(IntPtr hWnd, int Kind, uint Code)
		{
			string text = eDSEnvironment.get_INIValue("ERROR", "err_plugin" + Kind);
			Show(hWnd, Code == 0 ? text : text + " (" + Code + ")");
		}

		public static void ShowErrMsg(IntPtr hWnd, ExceptionType Type)
		{
			Show(hWnd, eDSEnvironment.get_INIValue("ERROR", "err_" + Type));
		}

		public static void ShowErrMsg(IntPtr hWnd)
		{
			ShowErrMsg(hWnd, 0, 0u);
		}

		/// <summary>
		/// The language file is missing or lacks a text, so this message cannot come from it alone.
		/// </summary>
		public static void ShowINIError()
		{
			string text = eDSEnvironment.get_INIValue("ERROR", "err_ini");
			Show(IntPtr.Zero, text != "" ? text : "The language file of eDataSecurity is missing or damaged. Please reinstall eDataSecurity.");
		}
	}
}
