/*
 * Caches the drive's state in static fields: timeout, drive root, capacity, used space, a status
 * code, and the root of the volume that holds the drive file. Refresh first asks the native
 * library to rewrite this information and then rereads it, while RefreshClassOnly only rereads it.
 * Until one of them runs, the getters return their initial null or zero values. The TimeOut setter
 * sends the value to the native side before caching it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	internal static class PSDInfo
	{
		public const uint MIN_PSD_CAPACITY = 55u;

		public const uint MAX_PSD_CAPACITY = 4000u;

		public const uint EMPTY_PSD_SIZE = 0u;

		public const uint DEF_PSD_SIZE = 100u;

		public const uint DEFAULT_PSD_TABLE_SIZE = 10u;

		public const uint DEFAULT_PSD_TIMEOUT = 10u;

		/// <summary>
		/// Buffer size for this class's native reads; it is larger than
		/// eDSEnvironment.MAX_ITEM_VALUE_LEN, which get_EDSSetting uses.
		/// </summary>
		private const int MAX_ITEM_VALUE_LEN = 1280;

		/// <summary>
		/// These ids equal the ordinal positions of the same-named members of
		/// eDSEnvironment.HT_ITEM_NAME; for example, HT_PSD_TIMEOUT is that enum's 25th member, so
		/// its value is 24.
		/// </summary>
		private const int HT_PSD_STATUS_CACHE = 18;

		private const int HT_PSD_TIMEOUT = 24;

		private const int HT_PSD_LETTER = 25;

		private const int HT_PSD_CAPACITY = 26;

		private const int HT_PSD_USED_SPACE = 27;

		private static string driveLetter = null;

		private static int timeOut = 0;

		private static int usedSize = 0;

		private static int capacity = 0;

		private static int status = 0;

		private static string fileLocationDeviceName = null;

		public static string TEMP_PSD_FILE_NAME = "eDS_PSD_drive_temp.vmdf";

		public static string PSD_FILE_NAME = "eDS_PSD_drive.vmdf";

		public static string DeviceName
		{
			get
			{
				return driveLetter;
			}
		}

		public static int TimeOut
		{
			get
			{
				return timeOut;
			}
			set
			{
				// The native setting is written before the cached value changes, and the native
				// return value is not checked.
				setTimeOutMins(value);
				timeOut = value;
			}
		}

		public static int Capacity
		{
			get
			{
				return capacity;
			}
		}

		public static int UsedSize
		{
			get
			{
				return usedSize;
			}
		}

		public static bool IsOpen
		{
			get
			{
				// Only status codes 6 and 2, read from the HT_PSD_STATUS_CACHE item, count as
				// open; any other value, including the initial 0, counts as not open.
				if (status == 6 || status == 2)
				{
					return true;
				}
				return false;
			}
		}

		public static bool IsReady
		{
			get
			{
				// Depends on updatePSDInfo having set the field, which it sets to an empty string
				// when no drive file path comes back.
				if (fileLocationDeviceName.Length == 0)return false;
				return true;
			}
		}

		public static string FileLocationDeviceName
		{
			get
			{
				return fileLocationDeviceName;
			}
		}

		[DllImport("ADMIN_CLASS_LIB.dll", EntryPoint = "RefreshAllPSDInfoToRegistry", CharSet = CharSet.Unicode)]
		internal static extern int refreshAllPSDInfoToRegistry();

		[DllImport("ADMIN_CLASS_LIB.dll", EntryPoint = "SetPSDTimeOutMins", CharSet = CharSet.Unicode)]
		internal static extern int setTimeOutMins(int timeoutMinutes);

		public static void Refresh()
		{
			updatePSDInfo(true);
		}

		public static void RefreshClassOnly()
		{
			updatePSDInfo(false);
		}

		private static void updatePSDInfo(bool refreshAllPSDInfoToRegistryFlag)
		{
			// A nonzero return from the registry rewrite posts a close request to the host window,
			// but the reads below still run.
			if (refreshAllPSDInfoToRegistryFlag && refreshAllPSDInfoToRegistry() != 0)
			{
				Win32PlatformInvoke.CloseETFWindow();
			}
			StringBuilder itemValue = new StringBuilder(MAX_ITEM_VALUE_LEN);
			int itemValueLen = MAX_ITEM_VALUE_LEN;
			// Each read overwrites its field only when a value came back, so a missing item keeps
			// the previous value; Convert.ToInt32 throws FormatException on non-numeric text.
			eDSEnvironment.HT_ReadINIFileW(HT_PSD_TIMEOUT, itemValue, ref itemValueLen);
			if (itemValue.Length != 0)
			{
				timeOut = Convert.ToInt32(itemValue.ToString());
			}
			itemValue = new StringBuilder(MAX_ITEM_VALUE_LEN);
			eDSEnvironment.HT_ReadINIFileW(HT_PSD_LETTER, itemValue, ref itemValueLen);
			if (itemValue.Length != 0)
			{
				// A letter such as E becomes the root E:\.
				driveLetter = itemValue.ToString() + ":\\";
			}
			string ItemValue = "";
			// get_EDSSetting throws PluginException when the native read fails, which aborts the
			// rest of the refresh after the earlier fields have already been updated.
			eDSEnvironment.get_EDSSetting(eDSEnvironment.HT_ITEM_NAME.HT_PSD_CAPACITY, ref ItemValue);
			if (ItemValue.Length != 0)
			{
				capacity = Convert.ToInt32(ItemValue);
			}
			ItemValue = "";
			eDSEnvironment.get_EDSSetting(eDSEnvironment.HT_ITEM_NAME.HT_PSD_USED_SPACE, ref ItemValue);
			if (ItemValue.Length != 0)
			{
				usedSize = Convert.ToInt32(ItemValue);
			}
			ItemValue = "";
			eDSEnvironment.get_EDSSetting(eDSEnvironment.HT_ITEM_NAME.HT_PSD_STATUS_CACHE, ref ItemValue);
			if (ItemValue.Length != 0)
			{
				status = Convert.ToInt32(ItemValue);
			}
			itemValue = new StringBuilder(MAX_ITEM_VALUE_LEN);
			eDSEnvironment.HT_GetPSDDiskFilePathW(itemValue);
			if (itemValue.Length > 0)
			{
				// Keeps the first three characters as the volume root; for example,
				// D:\data\file.vmdf gives D:\.
				fileLocationDeviceName = itemValue.ToString().Substring(0, 3);
			}
			else
			{
				fileLocationDeviceName = "";
			}
		}
	}
}
