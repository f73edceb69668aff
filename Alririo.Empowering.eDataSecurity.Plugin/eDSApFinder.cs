using System;
using System.Diagnostics;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	/// <summary>
	/// Finds the running eDS programs by their process names.
	/// </summary>
	internal static class eDSApFinder
	{
		/// <summary>
		/// The loader, and the programs that must not run beside the management page: first setup,
		/// change supervisor password, recovery file and the management window.
		/// </summary>
		public enum AP
		{
			LOADER,
			FSU,
			CSP,
			RF,
			MANAGER
		}

		private static readonly string[] ProcessNames = { "eDSloader", "eDSfsu", "eDScsp", "eDSrf", "eDSmanager" };

		public static bool IsRunning(AP ap)
		{
			Process[] processes = Process.GetProcessesByName(ProcessNames[(int)ap]);
			foreach (Process process in processes)
			{
				process.Dispose();
			}
			return processes.Length > 0;
		}

		/// <summary>
		/// Each flag asks for one program (first setup, change supervisor password, recovery file,
		/// management window); when one of them runs the user is told and the answer is true.
		/// </summary>
		public static bool CheckEDSAllApRunning(IntPtr hWnd, bool FirstSetup, bool ChangeSuPswd, bool RecoveryFile, bool Manager)
		{
			bool[] asked = { false, FirstSetup, ChangeSuPswd, RecoveryFile, Manager };
			for (int i = 1; i < asked.Length; i++)
			{
				if (asked[i] && IsRunning((AP)i))
				{
					Alririo.Empowering.Windows.Forms.MessageBox.Show(System.Windows.Forms.NativeWindow.FromHandle(hWnd),
						eDSEnvironment.get_INIValue("eDSmanager", "stApRunning" + (AP)i),
						eDSEnvironment.get_INIValue("eDSmanager", "lbAppName"),
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return true;
				}
			}
			return false;
		}
	}
}
