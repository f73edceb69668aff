/*
 * Wraps user32, shell32 and a native admin library to reach other top-level windows by their
 * titles. Invoke_eDSWindows brings the management window to the front, and Notify_eDSLoader sends
 * or posts a user message to the loader window. OpenETFWindow and CloseETFWindow post open or
 * close requests, carrying the plug-in id, to the host window. ShellExecute starts a file,
 * optionally under the installed directory.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	internal class Win32PlatformInvoke
	{
		/// <summary>
		/// Each value is added to WM_USER to form the message id and is also passed as wParam; for
		/// example, ChangePSD gives message 1024 + 0x79 = 1145 with wParam 0x79.
		/// </summary>
		public enum NotifyAction
		{
			ChangePSD = 0x79,
			OpenOrClose = 0x7A,
			FirstSetup = 0x7B
		}

		public enum NotifyKind
		{
			Send = 1,
			Post = 2
		}

		private static readonly int WM_USER = 1024;

		private static readonly string eDSWindowsName = "Alririo eDataSecurity Management";

		private static readonly string eDSLoaderWindowName = "eDSloader";

		private static readonly string ALRIRIO_WINDOW_NAME = "Alririo Empowering Technology";

		private static readonly IntPtr eDSPluginID = new IntPtr(eDSPlugin.ObserverEvent.PluginID);

		public static readonly int SW_SHOWNORMAL = 1;

		public static readonly int SW_SHOW = 5;

		[DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern IntPtr FindWindow(string className, string windowName);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern bool PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern bool AllowSetForegroundWindow(int dwProcessId);

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern bool SetForegroundWindow(IntPtr hwnd);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		private static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

		[DllImport("ADMIN_CLASS_LIB.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int RegisterToWebSite(IntPtr Handle);

		public static bool Invoke_eDSWindows()
		{
			// FindWindow matches on the window title only, and a zero handle comes back when no
			// window matches; this method returns true in every case.
			IntPtr hwnd = FindWindow(null, eDSWindowsName);
			SetForegroundWindow(hwnd);
			return true;
		}

		public static void Notify_eDSLoader(NotifyAction na, NotifyKind nk)
		{
			IntPtr hwnd = FindWindow(null, eDSLoaderWindowName);
			int dwProcessId = -1;
			// In the Win32 API, -1 is ASFW_ANY, which lets any process set the foreground window.
			AllowSetForegroundWindow(dwProcessId);
			// Send waits until the loader has processed the message and ignores its result; Post
			// returns at once and shows an error only when queuing fails.
			if (nk == NotifyKind.Send)
			{
				SendMessage(hwnd, WM_USER + (int)na, new IntPtr((int)na), new IntPtr(0));
			}
			else if (!PostMessage(hwnd, WM_USER + (int)na, new IntPtr((int)na), new IntPtr(0)))
			{
				PluginException.ShowErrMsg(new IntPtr(0));
			}
		}

		public static void OpenETFWindow()
		{
			PostMessageToETF(eDSPlugin.ObserverEvent.ETFOpenID, eDSPluginID);
		}

		public static void CloseETFWindow()
		{
			PostMessageToETF(eDSPlugin.ObserverEvent.ETFCloseID, eDSPluginID);
		}

		private static void PostMessageToETF(int Msg, IntPtr PluginID)
		{
			// The host window is found by title, Msg becomes the message id, and the plug-in id
			// travels in wParam.
			IntPtr hwnd = FindWindow(null, ALRIRIO_WINDOW_NAME);
			PostMessage(hwnd, Msg, PluginID, new IntPtr(0));
		}

		public static int ShellExecute(IntPtr hWnd, string fileName, string fileParameter, bool isEDSExecutable)
		{
			try
			{
				string filePath = "";
				// The file name is appended directly, so the installed directory value must end in
				// a separator; an empty directory leaves the name as given.
				if (isEDSExecutable)
				{
					filePath = eDSEnvironment.get_SystemInstalledDir();
				}
				filePath += fileName;
				// The native result is not checked and 0 is returned in every case; exceptions
				// only produce a message box.
				ShellExecute(hWnd, "", filePath, null, null, SW_SHOW);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "ShellExecute Exception!!");
			}
			return 0;
		}
	}
}
