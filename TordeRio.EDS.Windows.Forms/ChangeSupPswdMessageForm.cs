/*
 * Shows a warning and the file path currently being processed, which callers update through
 * SetChSuPwdValue. The window refuses to close until the caller sets m_bClose to true, and the TPM
 * flag adds extra warning text read from the INI file at load.
 */
using System;
using System.Windows.Forms;
using TordeRio.EDS.Windows.Forms.Properties;


namespace TordeRio.EDS.Windows.Forms
{
    public partial class ChangeSupPswdMessageForm : Dialog
    {
        /// <summary>
        /// Callers must set this to true before closing; while it is false, every close request,
        /// including one from the user, is cancelled.
        /// </summary>
        public bool m_bClose = false;

        private bool withTPM = false;

        public ChangeSupPswdMessageForm(bool _withTPM)
            : base()
        {
            InitializeComponent();

            withTPM = _withTPM;

            if(withTPM) { lbChangeSuPswd.Name = "lbChangeTPMIntegration"; }
            
        }

        public void SetChSuPwdValue(string szFilePath)
        {
            lbFilePath.Text = szFilePath;
            // Processes pending messages so the new path repaints even while the caller keeps the
            // UI thread busy.
            Application.DoEvents();
        }

        private void ChangeSupPswdMessageForm_Load(object sender, EventArgs e)
        {
            CloseButton.Disable(this);

            if (withTPM)
            {
                stChangeSuPswdWarn2.Text = stChangeSuPswdWarn2.Text + "\n\n" + new CReadINI().iniReadVal("eDSmanager", "stChangeTPMWarning");
            }

        }

        private void ChangeSupPswdMessageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(!m_bClose)
            {
                e.Cancel = true;
                base.OnClosing(e);
            } 
            else
            {
                e.Cancel = false;
                base.OnClosing(e);
            }
        }

        private void ChangeSupPswdMessageForm_Layout(object sender, LayoutEventArgs e)
        {
            // This runs on every layout pass, not only at load.
            CloseButton.Disable(this);
        }
        
    }
}
