using System;
using System.IO;
using System.Windows.Forms;

using TordeRio.EDS;

namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// Summary description for DIALOG.
	/// </summary>
	public partial class Dialog : Alririo.Empowering.Windows.Forms.Dialog
	{
		// Field
		protected tagMESSAGE m_MESSAGE;
		protected System.Windows.Forms.Control m_TempCtl;
		protected bool m_bLoadVal;
		protected const string m_ONLINE_NAME_PREFIX = "eDataSecurity_";
		protected bool m_bLoadIniSuccess = true;
		protected string m_szOnlineHelpTopic = @"html\Starting.htm";
		protected bool m_bReadDefaultlanguage = true;
		private string m_szOnlineHelpFilePath = "";

		/// <summary>
		/// Dialog constructor
		/// </summary>
		public Dialog()
		{
			InitializeComponent();
			m_MESSAGE = new tagMESSAGE();
			m_MESSAGE.ACTION = tagACTION.INITIAL;
			m_bLoadVal = true;
		}

		/// <summary>
		/// Read language set from EDS.ini file
		/// </summary>
		/// <returns></returns>
		protected bool LoadLanguage()
		{
			return RecursionLanguage(new CReadINI(),this);
		}

		/// <summary>
		/// Parse dialog's all child elements and load language string
		/// </summary>
		/// <param name="ini"></param>
		/// <param name="_ctl"></param>
		/// <returns></returns>
		protected bool RecursionLanguage(CReadINI ini,Control _ctl)
		{
			Control wCtl = _ctl;
			Control worCtl = _ctl;

			for(int i = 0; i < wCtl.Controls.Count; i++)
			{
				// GetNextControl follows tab order and also steps into nested controls, so a control
				// with children is walked by the recursion, which hands back where to go on.
				worCtl = wCtl.GetNextControl(worCtl,true);
				// Matching is by exact runtime type name, so each subclass is listed by its own name.
				string szClassType = worCtl.GetType().ToString();
				/////////////////////////////////////
				if(szClassType == "System.Windows.Forms.Panel" || worCtl.Controls.Count > 0)
				{
					if(false == RecursionLanguage(ini,worCtl))
					{
						return false;
					}
					else
					{
						// Resume after the last control the nested call visited, so its children
						// are not visited a second time by this loop.
						worCtl = m_TempCtl;
					}
				}
				/////////////////////////////////////
				else if((szClassType == "Alririo.Empowering.Windows.Forms.Button")
					|| (szClassType == "Alririo.Empowering.Windows.Forms.Label")
					|| (szClassType == "Alririo.Empowering.Windows.Forms.TruncateLabel")
					|| (szClassType == "Alririo.Empowering.Windows.Forms.RadioButton")
					|| (szClassType == "System.Windows.Forms.Label")
					|| (szClassType == "System.Windows.Forms.Button")
					|| (szClassType == "System.Windows.Forms.TruncateLabel")
					|| (szClassType == "System.Windows.Forms.RadioButton")
					|| (szClassType == "System.Windows.Forms.CheckBox")
					|| (szClassType == "Alririo.Empowering.Windows.Forms.CheckBox")
					|| (szClassType == "System.Windows.Forms.LinkLabel")
					|| (szClassType == "TordeRio.EDS.Windows.Forms.TruncateLabel")
					|| (szClassType == "TordeRio.EDS.Windows.Forms.HT_Label")
					|| (szClassType == "TordeRio.EDS.Windows.Forms.OptionPackWebSiteLinkLabel"))
				{
					// Controls named with the cntl prefix, or without a Tag, keep their designer
					// text. The Tag is the INI section and the Name is the key.
					if(false == worCtl.Name.ToString().StartsWith("cntl") && worCtl.Tag != null)
					{
						string szID = worCtl.Name.ToString().Trim();
						string szTag = worCtl.Tag.ToString().Trim();
						if(szID != ""
							&& szTag != "")
						{
							worCtl.Text = ini.iniReadVal(szTag,szID);
							if(worCtl.Text == "")
							{
								// Cleared as soon as any caption falls back to English, and never
								// set back to true here.
								m_bReadDefaultlanguage = false;
								worCtl.Text = ini.iniReadENVal(szTag,szID);
								if(worCtl.Text == "")
								{
									// A caption missing in both languages stops the walk at once;
									// controls after it keep their designer text.
									return false;
								}
							}
						}
					}
				}
			}
			// Passes the last visited control back to the caller that recursed into this
			// container.
			m_TempCtl = worCtl;
			return true;
		}

		/// <summary>
		/// 取得系統預設語系
		/// </summary>
		/// <returns></returns>
		protected string GetUserDefaultLangString()
		{
			string szLanguage = "";
			System.Text.StringBuilder wszTmpString = new System.Text.StringBuilder(4096);
			CPlatformInvoke.HT_GetUserDefaultLangStringW(wszTmpString);
			szLanguage = Convert.ToString(wszTmpString);
			return szLanguage;
		}

		/// <summary>
		/// Get system full path
		/// </summary>
		/// <returns></returns>
		protected string GetSystemFullPath()
		{
			int nSizeOfBuffer = 4096;
			string szTmpString = "";
			// 讀取系統檔所在的字串長度
			System.Text.StringBuilder wszTmpString = new System.Text.StringBuilder(4096);
			if(CPlatformInvoke.HT_Success == CPlatformInvoke.HT_ReadINIFileW((UInt32)tagININame.SYSTEM_INI,
				wszTmpString,
				ref nSizeOfBuffer))
			{
				szTmpString = Convert.ToString(wszTmpString);
			}
			else
			{
				// On failure the help path becomes the relative \help\... path.
				szTmpString = "";
			}
			return szTmpString;
		}

		/// <summary>
		/// Return action MSG
		/// </summary>
		/// <returns></returns>
		public tagMESSAGE getMESSAGE()
		{
			return m_MESSAGE;
		}

		private void Dialog_Load(object sender, System.EventArgs e)
		{
			if(m_bLoadVal == true)
			{
				// SetLoadLanguage(false) must be called before the form loads to skip this.
				m_bLoadIniSuccess = LoadLanguage();
				if(!m_bLoadIniSuccess)
				{
					MutiLanguage.ShowLanguageErrorMessage(GetUserDefaultLangString());
					// Closing is left to the Shown handler, which checks for TERMINATE.
					m_MESSAGE.ACTION = tagACTION.TERMINATE;
				}
			}
		}

		/// <summary>
		/// Control whether dialog needs to be loaded language string
		/// </summary>
		/// <param name="bFlag"></param>
		public void SetLoadLanguage(bool bFlag)
		{
			m_bLoadVal = bFlag;
		}
		
		// 開啟線上說明
		/// <summary>
		/// Show Online Help
		/// </summary>
		public void OpenOnlineHelp(string szOnlineHelpTopic)
		{
#region 檢查線上說明視窗是否已存在
			// 找尋線上說明視窗視窗
			IntPtr wHWnd = CPlatformInvoke.FindWindow("HH Parent", null);
			// Only one help window is kept. An existing one is brought forward and the requested
			// topic is not opened.
			if(wHWnd != System.IntPtr.Zero)
			{
				CPlatformInvoke.SetForegroundWindow(wHWnd);
				return;
			}	
#endregion
			// Uses the topic passed in, not m_szOnlineHelpTopic.
			if(this.GetOnlineHelpFilePath() == true)
			{
				Help.ShowHelp(this, m_szOnlineHelpFilePath, HelpNavigator.Topic, szOnlineHelpTopic);
				#region 將線上說明視窗放置最上層
				// 找尋線上說明視窗視窗
				wHWnd = CPlatformInvoke.FindWindow("HH Parent", null);
				if(wHWnd != System.IntPtr.Zero)
				{
					CPlatformInvoke.ShowWindow(wHWnd, CPlatformInvoke.SW_MAXIMIZE);
					return;
				}
				#endregion
			}
			else
			{
				MutiLanguage.ShowLanguageErrorMessage(GetUserDefaultLangString());
			}
		}

		// 找尋有效的說明檔檔名
		/// <summary>
		/// 找尋有效的說明檔檔名
		/// </summary>
		private bool GetOnlineHelpFilePath()
		{
			// 檢查檔案是否存在
			if(File.Exists(m_szOnlineHelpFilePath) == false)
			{
				// A path that still exists from an earlier call is reused. For example, with
				// system path C:\App and language XX the path is C:\App\help\eDataSecurity_XX.chm.
				m_szOnlineHelpFilePath = GetSystemFullPath()
					+ @"\help\" 
					+ m_ONLINE_NAME_PREFIX 
					+ this.GetUserDefaultLangString()
					+ ".chm";	

				if(File.Exists(m_szOnlineHelpFilePath) == false)
				{
					m_szOnlineHelpFilePath = GetSystemFullPath()
						+ @"\help\" 
						+ m_ONLINE_NAME_PREFIX 
						+ "EN"
						+ ".chm";	

					if(File.Exists(m_szOnlineHelpFilePath) == false)
					{
						return false;
					}
				}
			}		
			return true;

		}

		/// <summary>
		/// FormClosed event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Dialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Only INITIAL becomes CLOSE, so TERMINATE or an action set earlier still reaches
			// callers of getMESSAGE.
			if(m_MESSAGE.ACTION == tagACTION.INITIAL)
			{
				m_MESSAGE.ACTION = tagACTION.CLOSE;
			}

			// 找尋線上說明視窗視窗
			IntPtr wHWnd = CPlatformInvoke.FindWindow("HH Parent", null);
			if(wHWnd != System.IntPtr.Zero)
			{
				// The help window is closed along with the dialog.
				CPlatformInvoke.SendMessage(wHWnd, CPlatformInvoke.WM_SYSCOMMAND, CPlatformInvoke.SC_CLOSE, IntPtr.Zero);
			}	
		}

		/// <summary>
		/// Shown event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Dialog_Shown(object sender, System.EventArgs e)
		{
			if(m_MESSAGE.ACTION == tagACTION.TERMINATE)
			{
				Close();
			}
		}

		/// <summary>
		/// HelpRequested event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="hlpevent"></param>
		private void Dialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Marking the request handled keeps it from being passed on to the parent.
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Control help topic
		/// </summary>
		/// <param name="_szTopic"></param>
		public void SetHelpTopic(string _szTopic)
		{
			m_szOnlineHelpTopic = _szTopic;
		}	
	}
}
