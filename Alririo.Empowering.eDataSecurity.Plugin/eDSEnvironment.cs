/*
 * Wraps the native sysenv.dll settings and language functions behind static helpers. Setting reads
 * go through get_EDSSetting, which turns a failed native read into a PluginException, and the
 * typed getters map the stored strings to bools, paths or text. Language strings come from the
 * current language file, with a fallback to language 0. LoadINI walks a control tree and fills the
 * text of recognized controls from those strings. Status queries report whether a drive copy or a
 * password change is under way.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	public class eDSEnvironment
	{
		/// <summary>
		/// Stages of a native drive copy, numbered from 0; is_CCPSDInProgress treats every stage
		/// except the first and the last as running.
		/// </summary>
		public enum HT_CCPSD_STATUS : uint
		{
			HT_CCPSD_START,
			HT_CCPSD_CREATE_TEMP,
			HT_CCPSD_CREATE_TEMP_END,
			HT_CCPSD_MAKE_FILE_LST_INIT,
			HT_CCPSD_MAKE_FILE_LST_DONE,
			HT_CCPSD_COPY,
			HT_CCPSD_COPY_END,
			HT_CCPSD_VERIFY_FILES_INIT,
			HT_CCPSD_VERIFY_FILES_DONE,
			HT_CCPSD_MOUNT_NEW_PSD_INIT,
			HT_CCPSD_MOUNT_NEW_PSD_DONE,
			HT_CCPSD_END
		}

		public enum HT_ITEM_NAME : uint
		{
			/// <summary>
			/// These values are passed to HT_ReadINIFileW as item ids, so their order must not
			/// change.
			/// </summary>
			HT_ENCRYPTION_STRENGTH,
			HT_PROCESS_ENABLE_FLAG,
			HT_SYSTEM_DIR,
			HT_TEMP_DIR,
			HT_FIRST_SETUP,
			HT_MSN_ENABLE_FLAG,
			HT_SCAN_FILES_COMPLETE_FLAG,
			HT_ENCRYPTION_FOLDER_BANNER,
			HT_PRODUCT_VERSION,
			HT_PRODUCT_SERIAL_NUM,
			HT_PROGRESS_PACE_COEFFICIEN,
			HT_LOGIN_ALERT_DISPLAY_FLAG,
			HT_MSN_VERSION,
			HT_PSD_FILE_PATH,
			HT_EDS_LOADER_RUN,
			HT_EDS_SETUP_PSD_CAPACITY_RUN,
			HT_SETUP_PSD_CAPACITY_STATUS_FLAG,
			HT_GDS_BLACKLIST,
			HT_PSD_STATUS_CACHE,
			HT_ENC_WITH_TPM,
			HT_EDS_LOADER_STATUS,
			HT_PSD_SERIAL_NUM,
			HT_ADMIN_OP_REPEAT_TIMES,
			HT_ALRIRIO_MACHINE_TYPE,
			HT_PSD_TIMEOUT,
			HT_PSD_LETTER,
			HT_PSD_CAPACITY,
			HT_PSD_USED_SPACE
		}

		/// <summary>
		/// Numbered from 0, so HT_CNG_SUPWD_RUN is 3 when it is compared against the startup
		/// status.
		/// </summary>
		public enum HT_PSD_STATUS : uint
		{
			HT_PSD_UNMOUNT,
			HT_PSD_HIDE,
			HT_PSD_MOUNT,
			HT_CNG_SUPWD_RUN
		}

		public const uint HT_Success = 0u;

		public const uint HT_Error = 1u;

		/// <summary>
		/// Character capacity of the buffer that get_EDSSetting passes to HT_ReadINIFileW, along
		/// with this length by reference.
		/// </summary>
		public const int MAX_ITEM_VALUE_LEN = 256;

		/// <summary>
		/// Static hand-off for RecursionLanguage: each call stores the last control it visited
		/// here, so its caller can continue from that point.
		/// </summary>
		private static Control m_TempCtl;

		[DllImport("sysenv.dll", CharSet = CharSet.Ansi)]
		internal static extern uint HT_GetLastSPWLogTime(StringBuilder lastUseTime, StringBuilder lastChangeTime);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		internal static extern uint HT_QueryPSDStatusAsStartup(ref uint psdStartupStatus);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		internal static extern uint HT_QueryCCPSDStatus(ref uint ccpsdStatus);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		internal static extern uint HT_GetPSDDiskFilePathW(StringBuilder filePath);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		internal static extern uint HT_WriteINIFileW(uint itemName, string itemValue);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		internal static extern void HT_ReadLangINIFileWS(string Section, string Key, int ulValueLength, StringBuilder chValue);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		internal static extern void HT_GetUserDefaultLangStringW(StringBuilder LangIDW);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		internal static extern uint HT_ReadINIFileW(uint itemName, StringBuilder itemValue, ref int itemValueLen);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		internal static extern void HT_ReadLangINIFileEXWS(uint language, string Section, string Key, int ValueLength, StringBuilder chValue);

		[DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
		internal static extern bool HT_IsLangINIFileExistsEX(uint lang);

		public static void Visit_egisWebSite()
		{
			// Opens a fixed web address with the default handler through Process.Start.
			Process.Start("http://www.vendor.example/");
		}

		/// <summary>
		/// A nonzero native result throws PluginException instead of being returned, so a normal
		/// return is 0 with the text in ItemValue.
		/// </summary>
		public static uint get_EDSSetting(HT_ITEM_NAME ItemName, ref string ItemValue)
		{
			StringBuilder stringBuilder = new StringBuilder(MAX_ITEM_VALUE_LEN);
			int itemValueLen = MAX_ITEM_VALUE_LEN;
			if (HT_ReadINIFileW((uint)ItemName, stringBuilder, ref itemValueLen) != 0)
			{
				throw new PluginException(PluginException.ExceptionType.ERROR_REGISTRY);
			}
			ItemValue = stringBuilder.ToString();
			return 0u;
		}

		/// <summary>
		/// The ref strings are assigned only when the native call returns 0; otherwise they keep
		/// the caller's values and the native code is returned.
		/// </summary>
		public static uint get_LSPWLTime(ref string lastUseTime, ref string lastChangeTime)
		{
			StringBuilder lastUse = new StringBuilder(4096);
			StringBuilder lastChange = new StringBuilder(4096);
			uint result = HT_GetLastSPWLogTime(lastUse, lastChange);
			if (result == 0)
			{
				lastUseTime = lastUse.ToString();
				lastChangeTime = lastChange.ToString();
			}
			return result;
		}

		/// <summary>
		/// A failed query reads as not in progress; for example, status 5 (HT_CCPSD_COPY) gives
		/// true, while 0 or 11 gives false.
		/// </summary>
		public static bool is_CCPSDInProgress()
		{
			uint ccpsdStatus = 0u;
			if (HT_QueryCCPSDStatus(ref ccpsdStatus) != 0)
			{
				return false;
			}
			if (ccpsdStatus != (uint)HT_CCPSD_STATUS.HT_CCPSD_END && ccpsdStatus != (uint)HT_CCPSD_STATUS.HT_CCPSD_START)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Unlike is_CCPSDInProgress, a failed query here throws PluginException instead of
		/// returning false.
		/// </summary>
		public static bool is_ChgSuPswdInProgress()
		{
			uint psdStartupStatus = 0u;
			if (HT_QueryPSDStatusAsStartup(ref psdStartupStatus) != 0)
			{
				throw new PluginException(PluginException.ExceptionType.ERROR_REGISTRY);
			}
			if (psdStartupStatus == (uint)HT_PSD_STATUS.HT_CNG_SUPWD_RUN)
			{
				return true;
			}
			return false;
		}

		public static string get_SysDefLang()
		{
			// The language tag is read into a 64-character buffer.
			StringBuilder stringBuilder = new StringBuilder(64);
			HT_GetUserDefaultLangStringW(stringBuilder);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// A failed native call throws, and an empty path gives false.
		/// </summary>
		public static bool is_PSDFilePathExist()
		{
			StringBuilder stringBuilder = new StringBuilder(256);
			if (HT_GetPSDDiskFilePathW(stringBuilder) != 0)
			{
				throw new PluginException(PluginException.ExceptionType.ERROR_REGISTRY);
			}
			if (stringBuilder == null)
			{
				return false;
			}
			if (stringBuilder.ToString().Length == 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The stored flag decides the result: exactly "0" gives true, exactly "1" gives false, and
		/// any other text, including an empty value, throws PluginException.
		/// </summary>
		public static bool is_FirstRun()
		{
			string ItemValue = "";
			if (get_EDSSetting(HT_ITEM_NAME.HT_FIRST_SETUP, ref ItemValue) == 1)
			{
				return false;
			}
			if (ItemValue == "0")
			{
				return true;
			}
			if (ItemValue == "1")
			{
				return false;
			}
			throw new PluginException(PluginException.ExceptionType.ERROR_REGISTRY);
		}

		/// <summary>
		/// Only the exact text "1" gives true; "0", an empty value or any other status code gives
		/// false.
		/// </summary>
		public static bool is_PSDVisible()
		{
			string ItemValue = "";
			if (get_EDSSetting(HT_ITEM_NAME.HT_PSD_STATUS_CACHE, ref ItemValue) == 1)
			{
				return false;
			}
			if (ItemValue == "1")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A missing value gives an empty string and a failed read throws; the text is used
		/// unchanged as a path prefix by Win32PlatformInvoke.ShellExecute.
		/// </summary>
		public static string get_SystemInstalledDir()
		{
			string ItemValue = "";
			if (get_EDSSetting(HT_ITEM_NAME.HT_SYSTEM_DIR, ref ItemValue) == 0)
			{
				return ItemValue;
			}
			return "";
		}

		/// <summary>
		/// Unlike get_SystemInstalledDir, this method never returns empty on failure; a failed read
		/// throws instead.
		/// </summary>
		public static string get_ProductSN()
		{
			string ItemValue = "";
			if (get_EDSSetting(HT_ITEM_NAME.HT_PRODUCT_SERIAL_NUM, ref ItemValue) == 0)
			{
				return ItemValue;
			}
			throw new PluginException(PluginException.ExceptionType.ERROR_REGISTRY);
		}

		public static bool set_PSDStatus(string Status)
		{
			// The string is stored unchecked.
			if (HT_WriteINIFileW((uint)HT_ITEM_NAME.HT_PSD_STATUS_CACHE, Status) == 0)
			{
				return true;
			}
			return false;
		}

		public static bool set_EnableFlag(bool EnableFlag)
		{
			// The flag is stored as "1" or "0", and the method returns whether the native write
			// returned 0.
			string itemValue = EnableFlag ? "1" : "0";
			if (HT_WriteINIFileW((uint)HT_ITEM_NAME.HT_PROCESS_ENABLE_FLAG, itemValue) == 0)
			{
				return true;
			}
			return false;
		}

		public static string get_LangINIFileUnicodeString(string Section, string Key)
		{
			// Reads only the current language file into a 4096-character buffer; unlike
			// get_INIValueForFormUsed, it does not try the language-0 file.
			StringBuilder stringBuilder = new StringBuilder(4096);
			HT_ReadLangINIFileWS(Section, Key, 4096, stringBuilder);
			return stringBuilder.ToString();
		}

		public static bool is_INIFileExists()
		{
			// Checks the language-0 file, the same file get_INIValueForFormUsed falls back to.
			return HT_IsLangINIFileExistsEX(0u);
		}

		public static void LoadINI(Control frm)
		{
			bool INIReadFailed = false;
			// Failures are collected in one flag, so the error is shown once after the whole tree
			// has been filled rather than once per control.
			RecursionLanguage(frm, ref INIReadFailed);
			if (INIReadFailed)
			{
				PluginException.ShowINIError();
			}
		}

		private static bool RecursionLanguage(Control _ctl, ref bool INIReadFailed)
		{
			Control current = _ctl;
			for (int i = 0; i < _ctl.Controls.Count; i++)
			{
				// GetNextControl with the forward flag descends into children, so a control with
				// children is walked through recursion, which then hands back where to go on.
				current = _ctl.GetNextControl(current, true);
				// Controls are matched by full type name, so a subclass of one of these types is
				// skipped unless it has children, which sends it into recursion.
				if (current.GetType().ToString().Equals("System.Windows.Forms.Panel") || current.Controls.Count > 0)
				{
					if (!RecursionLanguage(current, ref INIReadFailed))
					{
						return false;
					}
					// Continues from the last control the nested call visited, so its children
					// are not walked twice.
					current = m_TempCtl;
				}
				else if (current.GetType().ToString().Equals("Alririo.Empowering.Windows.Forms.Button") || current.GetType().ToString().Equals("Alririo.Empowering.Windows.Forms.Label") || current.GetType().ToString().Equals("Alririo.Empowering.Windows.Forms.RadioButton") || current.GetType().ToString().Equals("System.Windows.Forms.ColumnHeader") || current.GetType().ToString().Equals("System.Windows.Forms.Button") || current.GetType().ToString().Equals("System.Windows.Forms.Label") || current.GetType().ToString().Equals("System.Windows.Forms.RadioButton") || current.GetType().ToString().Equals("System.Windows.Forms.LinkLabel") || current.GetType().ToString().Equals("System.Windows.Forms.CheckBox"))
				{
					// The section comes from Tag and the key from Name; controls whose names start
					// with cntl, or that have a blank name or tag, keep their designer text.
					if (!current.Name.ToString().StartsWith("cntl") && current.Tag != null && current.Name.ToString().Trim() != "" && current.Tag.ToString().Trim() != "")
					{
						string RetValue = "";
						if (get_INIValueForFormUsed(current.Tag.ToString(), current.Name.ToString(), ref RetValue))
						{
							current.Text = RetValue;
						}
						else
						{
							// This placeholder marks each control whose key was missing from both
							// language files.
							current.Text = "NO INI";
							INIReadFailed = true;
						}
					}
				}
			}
			// For a control with no children, current never moved, so the control itself is handed
			// back as the place to continue.
			m_TempCtl = current;
			return true;
		}

		public static bool get_INIValueForFormUsed(string Section, string Key, ref string RetValue)
		{
			// A non-empty first read is accepted even if it is only whitespace, but the language-0
			// fallback must contain non-whitespace text.
			int ulValueLength = 3072;
			StringBuilder chValue = new StringBuilder(3072);
			HT_ReadLangINIFileWS(Section, Key, ulValueLength, chValue);
			string text = Convert.ToString(chValue);
			if (text == "")
			{
				StringBuilder chDefValue = new StringBuilder(3072);
				HT_ReadLangINIFileEXWS(0u, Section, Key, ulValueLength, chDefValue);
				if (chDefValue == null || chDefValue.ToString().Trim() == "")
				{
					return false;
				}
				text = chDefValue.ToString();
			}
			RetValue = text;
			return true;
		}

		public static string get_INIValue(string Section, string Key)
		{
			string RetValue = "";
			if (get_INIValueForFormUsed(Section, Key, ref RetValue))
			{
				return RetValue;
			}
			// Failures collapse to an empty string, so callers cannot tell a missing key from an
			// empty value.
			return "";
		}
	}
}
