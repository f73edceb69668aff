/*
 * A settings page that shows when the password was last used and last changed, offers two links
 * that each launch a separate executable from the installed directory, and opens an about dialog
 * or a website. On load it reads settings, stretches the separator images to fill each header row,
 * then appends both times to their labels. Both launch links share Run_eDS_Ap, which refuses to
 * start anything while other related programs run, and closes the host window after a launch
 * attempt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.ComponentModel;
using System.Diagnostics;
using Alririo.Empowering.Framework.Interface;
using Alririo.Empowering.Framework;
using WidgetButton;
using System.IO;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
    public partial class SupPswdPage : Alririo.Empowering.Windows.Forms.UserControl
    {
        readonly Color LabelMouseHoverColor = Color.FromArgb(28, 193, 234);
        /// <summary>
        /// Matches the labels' designer ForeColor, so leaving restores their original colour.
        /// </summary>
        readonly Color LabelMouseLeaveColor = Color.FromArgb(3, 62, 104);
        public SupPswdPage()
        {
            InitializeComponent();
        }

        private void SupPswdPage_Load(object sender, EventArgs e)
        {
            eDSEnvironment.LoadINI(this);

            // Layout runs after LoadINI so it sees the header labels' final widths. With designer
            // values, 56 + 121 + 10 puts pictureBox1 at 187, and 512 - 187 - 30 gives it a width
            // of 295.
            pictureBox1.Left = this.lbChangeSuPswdRF.Location.X + this.lbChangeSuPswdRF.Size.Width + 10;
            pictureBox2.Left = this.lbLgnStstcs.Location.X + this.lbLgnStstcs.Size.Width + 10;
            pictureBox1.Size = new Size(this.Size.Width - pictureBox1.Left - 30, pictureBox1.Size.Height);
            pictureBox2.Size = new Size(this.Size.Width - pictureBox2.Left - 30, pictureBox2.Size.Height);

            string lastUseTime = "";
            string lastChangeTime = "";
            UInt32 RetVal = eDSEnvironment.get_LSPWLTime( ref lastUseTime , ref lastChangeTime );
            // Zero means success; the time is appended after the label's existing text with one
            // space.
            if(RetVal == 0)
            {
                this.lbLstAcsSuPswdTime.Text = this.lbLstAcsSuPswdTime.Text + " " + lastUseTime;
                this.lbLstChngSuPswdTime.Text = this.lbLstChngSuPswdTime.Text + " " + lastChangeTime;
            }
            else
                PluginException.ShowErrMsg(this.Handle, 4, RetVal);
        }

        private void lbChangeSuPswd_Click(object sender, EventArgs e)
        {
			try
			{
	            // If Start throws, the user is told why and the host window stays open.
	            Run_eDS_Ap("eDScsp.exe", "eDataSecurity");
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				// The Win32 native code is passed on as the unsigned value ShowErrMsg takes.
				PluginException.ShowErrMsg(this.Handle, 4, (uint)ex.NativeErrorCode);
			}
        }

        private void lbRecoveryFile_Click(object sender, EventArgs e)
        {
			try
			{
	            Run_eDS_Ap("eDSrf.exe", "eDataSecurity");
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				PluginException.ShowErrMsg(this.Handle, 4, (uint)ex.NativeErrorCode);
			}
        }
		private void Run_eDS_Ap(string ApFileName, string Arguments)
		{
			// A true result means a blocking program is running, so nothing is launched.
			if(eDSApFinder.CheckEDSAllApRunning(this.Handle, true, true, true, true))
				return;

			string SysAPDir = eDSEnvironment.get_SystemInstalledDir();
			// No separator is inserted, so the installed directory must already end with one.
			string AppFile = SysAPDir + ApFileName;

            if (!File.Exists(AppFile))
            {
                PluginException.ShowErrMsg(this.Handle, 4, 0u);
                return;
            }

			Process _Proc = new Process();
			_Proc.StartInfo.Arguments = Arguments;
			_Proc.StartInfo.FileName = AppFile;

			if(!_Proc.Start())
			{
				// Start returning false is reported with code 0, unlike the missing-file case.
				PluginException.ShowErrMsg(this.Handle, 0, 0u);
			}
			// Disposing only releases the handle; the started program keeps running, and the host
			// window closes even if Start returned false.
			_Proc.Dispose();
			Win32PlatformInvoke.CloseETFWindow();
		}

        private void lbAbout_Click(object sender, EventArgs e)
        {
            AboutForm _AboutForm = new AboutForm();
            _AboutForm.ShowDialog(this);
            // A dialog shown with ShowDialog is not disposed on close, so it is released here.
            _AboutForm.Dispose();
        }

        private void lbChangeSuPswd_MouseHover(object sender, EventArgs e)
        {
            lbChangeSuPswd.ForeColor = LabelMouseHoverColor;
        }

        private void lbChangeSuPswd_MouseLeave(object sender, EventArgs e)
        {
            lbChangeSuPswd.ForeColor = LabelMouseLeaveColor;
        }

        private void lbRecoveryFile_MouseHover(object sender, EventArgs e)
        {
            lbRecoveryFile.ForeColor = LabelMouseHoverColor;
        }

        private void lbRecoveryFile_MouseLeave(object sender, EventArgs e)
        {
            lbRecoveryFile.ForeColor = LabelMouseLeaveColor;
        }

        private void picPoweredBy_Click(object sender, EventArgs e)
        {
            eDSEnvironment.Visit_egisWebSite();
        }
    }
}
