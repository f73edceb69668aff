/*
 * Starts the launcher window with an eDSPlugin instance as its plug-in.
 */
using System;
using System.Windows.Forms;
using Alririo.Empowering.eDataSecurity.Plugin;

namespace LauncherExample
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new LauncherForm(new eDSPlugin()));
		}
	}
}
