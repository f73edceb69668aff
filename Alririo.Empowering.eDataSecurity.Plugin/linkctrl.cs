/*
 * Holds two helpers: a picture-box link that opens a web site when clicked, and IniFile, which
 * reads and writes INI values through native imports. IniFile's static side loads localized UI
 * text: LoadFormUI walks a control tree and, for each eligible text control, looks up a string
 * using the control's Tag as section and its Name as key. Each lookup tries the Unicode language
 * reader first and then the extended reader. A control whose text can't be found shows the "NO
 * INI" marker, and after the whole walk the INI error message is shown once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
    #region power by egis class
    /// <summary>
    /// Handle power by egis Image link to web site  
    /// <br>Click to open the company web site</br>
    /// </summary>
    public class PoweredbyEgisLink : PictureBox
    {
        #region private Command 
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// AutoSize lets the resource image set the final size, replacing the 120x30 given here.
        /// The click handler is wired here, so every instance opens the site.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // PoweredbyEgisLink
            // 
            Cursor = System.Windows.Forms.Cursors.Hand;
            Image = global::Alririo.Empowering.eDataSecurity.Plugin.Properties.Resources.Power_by_egis;
            Size = new System.Drawing.Size(120, 30);
            SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            Click += new EventHandler(PoweredbyEgis_Click);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            
        }
        #endregion
        public PoweredbyEgisLink()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the click straight to the environment helper and ignores the sender and the event
        /// data.
        /// </summary>
        private void PoweredbyEgis_Click(object sender, EventArgs e)
        {
            eDSEnvironment.Visit_egisWebSite();
        }
    }
    #endregion

    #region private IniFile class ---> Obsolete after 1.0
    internal sealed class IniFile   // revision for INI file I/O
    {
        public IniFile(string FilePath)
        {
            _Path = FilePath;
        }

        private IniFile()
        {
        }

        /// <summary>
        /// Writes to the file given in the constructor through kernel32; any exception is
        /// swallowed, so a failed write can't be detected.
        /// </summary>
        public void WriteValue(string Section, string Key, string Value)
        {
            try
            {
                WritePrivateProfileString(Section, Key, Value, this._Path);
            }
            catch
            {
            }
        }

        public string ReadValue(string Section, string Key)
        {
            try
            {
                // The buffer holds 4096 characters and is passed as the length limit; on an
                // exception the caller gets an empty string, not the "NO INI" marker.
                System.Text.StringBuilder RetVal = new System.Text.StringBuilder(4096); 
                HT_ReadLangINIFileWS(Section, Key, 4096, RetVal); 
                return RetVal.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// INIReadFailed gathers failures over the whole tree, so the error dialog appears at most
        /// once per call rather than once per control. Exceptions from the walk are swallowed, and
        /// controls already set keep their new text.
        /// </summary>
        public static void LoadFormUI(Control frm)
        {
            try
            {
                Boolean INIReadFailed = false;
                RecursionLanguage(frm,ref INIReadFailed);
                if (INIReadFailed)
                {
                    PluginException.ShowINIError();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Makes Controls.Count steps of GetNextControl starting from _ctl. A Panel, or any other
        /// control with children, is walked by a recursive call, and m_TempCtl then holds the last
        /// control that call visited, so the outer walk resumes after its contents.
        /// </summary>
        private static bool RecursionLanguage(Control _ctl ,ref Boolean INIReadFailed)
        {
            Control Current = _ctl;
            Control TempCurrent = _ctl;

            for (int loop = 0; loop < Current.Controls.Count; loop++)
            {
                TempCurrent = Current.GetNextControl(TempCurrent, true);

                string typeName = TempCurrent.GetType().ToString();
                // Any control with children is recursed into before its type is checked, so a
                // listed type such as a CheckBox that has children gets no text of its own.
                if (typeName == "System.Windows.Forms.Panel" || TempCurrent.Controls.Count > 0)
                {
                    if (!RecursionLanguage(TempCurrent,ref INIReadFailed))
                    {
                        return false;
                    }
                    TempCurrent = m_TempCtl;

                }
                else if (typeName == "Alririo.Empowering.Windows.Forms.Button" |
                         typeName == "Alririo.Empowering.Windows.Forms.Label" |
                         typeName == "Alririo.Empowering.Windows.Forms.RadioButton" |
                         typeName == "System.Windows.Forms.ColumnHeader" |
                         typeName == "System.Windows.Forms.Button" |
                         typeName == "System.Windows.Forms.Label" |
                         typeName == "System.Windows.Forms.RadioButton" |
                         typeName == "System.Windows.Forms.LinkLabel" |
                         typeName == "System.Windows.Forms.CheckBox" |
                         typeName.StartsWith("Alririo.Empowering.eDataSecurity.Plugin"))
                {
                    // TempCurrent = cntl* allows user to  override text setting during design time ......
                    if ((!TempCurrent.Name.ToString().StartsWith("cntl")) &&
                        (TempCurrent.Tag != null) &&
                        (TempCurrent.Name.ToString().Trim() != "") &&
                        (TempCurrent.Tag.ToString().Trim() != ""))
                    {
                        // The Tag is the INI section and the Name is the key; controls named with
                        // the "cntl" prefix, or with a blank Name or Tag, keep their design-time
                        // text.
                        string strVal = "";
                        Boolean ReadStatus = get_INIValueForFormUsed(TempCurrent.Tag.ToString(), TempCurrent.Name.ToString(), out strVal);

                        // Text is assigned even when the read fails, so the control then shows the
                        // "NO INI" marker.
                        TempCurrent.Text = strVal;

                        if (!ReadStatus)
                        {
                            INIReadFailed = true;
                        }
                    }
                }
            }
            // Being static, this field carries the last visited control only from the nested call
            // that has just finished back to its caller.
            m_TempCtl = TempCurrent;
            return true;
        }

        /// <summary>
        /// Returns true with the text from the first reader, or, if that is empty, from the
        /// extended reader called with language 0. It returns false with "NO INI" only when both
        /// readers give blank text.
        /// </summary>
        private static bool get_INIValueForFormUsed(String Section, String Key, out String RetValue)
        {
            int ulValueLength = 3072;
            System.Text.StringBuilder chValue = new System.Text.StringBuilder(3072); 
            
            // ***ANSI version api : HT_ReadLangINIFile  /  UniCode(WS) version : HT_ReadLangINIFileWS 
            HT_ReadLangINIFileWS(Section, Key, ulValueLength, chValue); 
            string ret = Convert.ToString(chValue);
            
            if (ret == "")
            {
                System.Text.StringBuilder chDefValue = new System.Text.StringBuilder(3072);

                // ***ANSI version api : HT_ReadLangINIFileEX  /  UniCode(WS) version : HT_ReadLangINIFileEXWS 
                HT_ReadLangINIFileEXWS(0, Section, Key, ulValueLength, chDefValue);
                // A value made only of whitespace counts as missing here, but the first reader's
                // result is compared to "" without trimming.
                if ((chDefValue == null) || (chDefValue.ToString().Trim() == ""))
                {
                    RetValue = DefaultINIErrMsg;
                    return false;
                }
                ret = chDefValue.ToString();
            }
            RetValue = ret;
            return true;
        }
        #region public static Function Collection provides
        /// <summary>
        /// Search and return value by Section & Key on current INI file(as cnt if you want access any other app's INI file)
        /// </summary>
        /// <param name="Section">Section name in INI file</param>
        /// <param name="Key">Key name in INI file </param>
        /// <returns>Search and return value by Section&Key on current INI file</returns>
        public static string get_INIValue(string Section, string Key)
        {
            // The success flag is dropped, so callers can tell a failed lookup only by comparing
            // the result to "NO INI", which is also returned when an exception is thrown.
            try
            {
                String ret = "";
                get_INIValueForFormUsed(Section, Key, out ret);
                return ret;
            }
            catch
            {
                return DefaultINIErrMsg;
            }
        }
        #endregion public static Function Collection provides

        #region private Commands and Win32 API Import
        private String _Path = String.Empty;

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
        private static extern void HT_ReadLangINIFileWS(String Section, String Key, int ulValueLength, System.Text.StringBuilder chValue);

        [DllImport("sysenv.dll", CharSet = CharSet.Unicode)]
        private static extern void HT_ReadLangINIFileEXWS(uint language, String Section, String Key, int ValueLength, System.Text.StringBuilder chValue);

        /// <summary>
        /// Shared by every RecursionLanguage call and written at the end of each one.
        /// </summary>
        private static volatile Control m_TempCtl;
        private static readonly string DefaultINIErrMsg = "NO INI";
        #endregion
    }
    #endregion
}
