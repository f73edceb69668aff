/*
 * Reads one integer from the local-machine registry when the type initializes and maps it to a
 * series, falling back to the default if anything fails or the value is unrecognized.
 */
using System;
using Microsoft.Win32;

namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// 目前僅判斷 TravelMate 和 Aspire。
	/// </summary>
	internal class AlririoModel
	{
		public enum Series
		{
			TravelMate = 0,
			Aspire = 1
		}

		public const Series DefaultSeries = Series.TravelMate;
		/// <summary>
		/// Evaluated once; later registry changes are not seen unless this field is reassigned.
		/// </summary>
		public static Series CurrentSeries = GetCurrentSeries();
		private static Series GetCurrentSeries()
		{
			try
			{
				RegistryKey myAlririo = Registry.LocalMachine;
				RegistryKey frameworkSubKey = myAlririo.OpenSubKey(@"SOFTWARE\Alririo\Empowering Technology 2.5\Framework");
				if(frameworkSubKey == null)
				{
					// Throwing sends a missing key into the catch, which returns DefaultSeries.
					throw new NullReferenceException();
				}
				object AppearanceChangeValue = frameworkSubKey.GetValue("AppearanceChange");
				if(AppearanceChangeValue == null)
				{
					throw new NullReferenceException();
				}
				int value = Convert.ToInt32(AppearanceChangeValue);
				switch (value)
				{
					case 0:
						return Series.TravelMate;
					case 1:
						return Series.Aspire;
					// For example, a value of 2 yields TravelMate.
					default:
						return Series.TravelMate;
				}
				
			}
			catch
			{
				return DefaultSeries;
			}

		}


		public AlririoModel()
		{
		}
	}
}
