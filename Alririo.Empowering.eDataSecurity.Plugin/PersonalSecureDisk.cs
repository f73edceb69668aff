using System;
using System.Windows.Forms;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	/// <summary>
	/// The Personal Secure Drive: its settings (PSDInfo) and a monitor that re-reads them on the
	/// window's thread and calls its handlers when they change.
	/// </summary>
	internal sealed class PersonalSecureDisk
	{
		public static readonly PersonalSecureDisk Instance = new PersonalSecureDisk();

		private const int MonitorInterval = 1000;
		private Timer Monitor;
		private EventHandler Changed;
		private string LastState;

		private PersonalSecureDisk()
		{
		}

		public string DiskLetter
		{
			get { return PSDInfo.DeviceName; }
		}

		public void Refresh()
		{
			PSDInfo.Refresh();
		}

		/// <summary>
		/// Stores the drive's timeout; the monitor takes it as seen, so it is not reported as a change.
		/// </summary>
		public void SetTimeOut(int TimeOut)
		{
			PSDInfo.TimeOut = TimeOut;
			LastState = State();
		}

		private static string State()
		{
			return PSDInfo.DeviceName + "|" + PSDInfo.IsOpen + "|" + PSDInfo.Capacity + "|" + PSDInfo.TimeOut + "|" + PSDInfo.UsedSize + "|" + PSDInfo.FileLocationDeviceName;
		}

		/// <summary>
		/// False when the drive's settings cannot be read.
		/// </summary>
		public bool StartMonitor(EventHandler Handler)
		{
			try
			{
				PSDInfo.Refresh();
			}
			catch (PluginException)
			{
				return false;
			}
			catch (DllNotFoundException)
			{
				return false;
			}
			LastState = State();
			Changed += Handler;
			if (Monitor == null)
			{
				Monitor = new Timer();
				Monitor.Interval = MonitorInterval;
				Monitor.Tick += new EventHandler(Monitor_Tick);
				Monitor.Start();
			}
			return true;
		}

		public void StopMonitor(EventHandler Handler)
		{
			Changed -= Handler;
			if (Changed == null && Monitor != null)
			{
				Monitor.Dispose();
				Monitor = null;
			}
		}

		public bool IsMonitoring()
		{
			return Monitor != null;
		}

		private void Monitor_Tick(object sender, EventArgs e)
		{
			try
			{
				PSDInfo.RefreshClassOnly();
			}
			catch (PluginException)
			{
				return;
			}
			string state = State();
			if (state != LastState)
			{
				LastState = state;
				if (Changed != null)
				{
					Changed(this, EventArgs.Empty);
				}
			}
		}
	}
}
