/*
 * Declares the native entry points the dialogs call and the status and flag values passed to or
 * compared with them. ShowErrorMessage looks up a coded text through CReadINI, falls back to the
 * English text when the current language has none, appends the native code and shows the result
 * modally over the given window.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// The native calls of the library: the eDS settings and language reader (sysenv), the key
	/// manager, and the Windows calls the dialogs make.
	/// </summary>
	internal class CPlatformInvoke
	{
		/// <summary>
		/// Native calls here report success with this value, and callers treat any other return as
		/// a failure.
		/// </summary>
		public const uint HT_Success = 0;
		public const uint HTKM_SupervisorKey = 1;
		public const int SW_MAXIMIZE = 3;
		public const int WM_SYSCOMMAND = 0x0112;
		public const int SC_CLOSE = 0xF060;
		public const uint MF_GRAYED = 0x1;

		/// <summary>
		/// CharSet.Unicode passes strings as UTF-16. The StringBuilder arguments are output buffers
		/// that the native side writes into, so their capacity should cover the length passed with
		/// them.
		/// </summary>
		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		public static extern void HT_ReadLangINIFileWS(string Section, string Key, uint ulValueLength, StringBuilder chValue);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		public static extern void HT_ReadLangINIFileEXWS(uint language, string Section, string Key, uint ValueLength, StringBuilder chValue);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		public static extern void HT_GetUserDefaultLangStringW(StringBuilder LangIDW);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		public static extern uint HT_ReadINIFileW(uint itemName, StringBuilder itemValue, ref int itemValueLen);

		[DllImport("HTKeyManager.dll", CharSet = CharSet.Unicode)]
		public static extern uint HTKM_CheckPassword(string password, uint length, uint key);

		[DllImport("HTKeyManager.dll", CharSet = CharSet.Unicode)]
		public static extern uint HTKM_CheckCipherPassword(string password, string cipher);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr FindWindow(string className, string windowName);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern bool SetForegroundWindow(IntPtr hwnd);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, int wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr GetSystemMenu(IntPtr hwnd, bool bRevert);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern int EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		public static extern int ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

		/// <summary>
		/// Shows error nErrorCode, the ERROR section's err_%04d text, with the native error code
		/// when there is one.
		/// </summary>
		public static void ShowErrorMessage(IntPtr hWnd, int nErrorCode, long lAPIErrorCode)
		{
			CReadINI ini = new CReadINI();
			// D4 pads the code to four digits: nErrorCode 4 gives the key err_0004, and 123 gives
			// err_0123.
			string szKey = string.Format("err_{0:D4}", nErrorCode);
			string szMessage = ini.iniReadVal("ERROR", szKey);
			// An empty result means the current language lacks this key, so the English text is
			// read instead.
			if (szMessage == "")
			{
				szMessage = ini.iniReadENVal("ERROR", szKey);
			}
			// Zero means there is no native code. Otherwise an lAPIErrorCode of 8 turns "Text"
			// into "Text (8)".
			if (lAPIErrorCode != 0)
			{
				szMessage += " (" + lAPIErrorCode + ")";
			}
			ShowErrorMessage form = new ShowErrorMessage(false, false, "", szMessage);
			form.ShowDialog(NativeWindow.FromHandle(hWnd));
			// A form shown with ShowDialog is only hidden when it closes, not disposed, so it is
			// released here.
			form.Dispose();
		}
	}
}
