/*
 * Shows an error dialog with a caption, a message and a warning icon, built on the shared Dialog
 * base. The four-argument constructor fills the caption and message and chooses plain OK mode or
 * first-time-setup mode through m_bRunFSU. The Load handler then fills an empty or base-loaded
 * caption and the button text from INI values. The OK click writes the outcome into base
 * m_MESSAGE.ACTION and closes, and in setup mode it first launches an external setup program.
 */
namespace TordeRio.EDS.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Label = System.Windows.Forms.Label;
    using System.Resources;
    using System.IO;
    using Alririo.Empowering.Windows.Forms;

    public class ShowErrorMessage : Dialog
    {
        private string szErrorCode;
        /// <summary>
        /// True only when the four-argument constructor got noFirstSetup; it selects both the
        /// button text in Load and the branch taken in lbOK_Click.
        /// </summary>
        private bool m_bRunFSU;
        private IContainer components;
        private Alririo.Empowering.Windows.Forms.Button lbOK;
        private Label lbError;
        private Label LabeltoWrite;
        private PictureBox picICON;

        /// <summary>
        /// Leaves m_bRunFSU false and m_bLoadVal untouched, so the dialog runs in OK mode.
        /// </summary>
        public ShowErrorMessage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// callSetup is not read. noFirstSetup turns the OK button into a Next button that starts
        /// first-time setup.
        /// </summary>
        public ShowErrorMessage(bool noFirstSetup, bool callSetup, string lbCaption, string errorMessage)
        {
            this.InitializeComponent();
            // m_bLoadVal is cleared so the base Dialog does not load its own values over the
            // caption and message set below.
            base.m_bLoadVal = false;
            this.lbError.Text = lbCaption;
            this.LabeltoWrite.Text = errorMessage;
            this.m_bRunFSU = noFirstSetup;
        }

        /// <summary>
        /// Close runs on every path; when the setup file is missing or the launch fails, ACTION
        /// keeps whatever value it already had.
        /// </summary>
        private void lbOK_Click(object sender, EventArgs e)
        {
            if (this.m_bRunFSU)
            {
                // eDSfsu.exe must sit in the system path that the base Dialog reports; when it is
                // missing the dialog hides and shows error 3 instead.
                string lpFile = base.GetSystemFullPath() + @"\eDSfsu.exe";
                if (!File.Exists(lpFile))
                {
                    base.Hide();
                    CPlatformInvoke.ShowErrorMessage(IntPtr.Zero, 3, 0L);
                }
                else
                {
                    // A Win32Exception from the launch is caught and dropped, so the dialog still
                    // closes without reporting NEXT.
                    try
                    {
                        // ShellExecute returns a value above 32 on success. Only then is NEXT
                        // reported, and show mode 5 displays the window normally.
                        if (CPlatformInvoke.ShellExecute(base.Handle, "", lpFile, "", "", 5) > 0x20)
                        {
                            base.m_MESSAGE.ACTION = tagACTION.NEXT;
                        }
                    }
                    catch (Win32Exception)
                    {
                    }
                }
            }
            else
            {
                base.m_MESSAGE.ACTION = tagACTION.OK;
            }
            base.Close();
        }

        public void GetErrorCode(string szINErrorCode)
        {
            this.szErrorCode = szINErrorCode;
        }

        private void ShowErrorMessage_Load(object sender, EventArgs e)
        {
            CReadINI ini = new CReadINI();
            // The localized title is tried first, and the English entry is used when it is empty.
            // A caption the caller passed stays.
            string str = ini.iniReadVal("ERROR", "err_title_info");
            if (str == "")
            {
                str = ini.iniReadENVal("ERROR", "err_title_info");
            }
            // Example: the four-argument constructor with an empty caption clears m_bLoadVal, yet
            // the empty Text still lets the INI title in.
            if (base.m_bLoadVal || this.lbError.Text == "")
            {
                this.lbError.Text = str;
            }
            // The INI key follows the mode, so the button reads Next exactly when a click would
            // start setup.
            this.lbOK.Text = this.m_bRunFSU ? ini.iniReadVal("lbNext") : ini.iniReadVal("lbOK");
            // The dialog stays on top unless setup is about to run, so the setup window can appear
            // above it.
            base.TopMost = !this.m_bRunFSU;
        }

        private void m_btnHelp_Click(object sender, EventArgs e)
        {
        }

        private void ShowErrorMessage_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            base.OpenOnlineHelp(base.m_szOnlineHelpTopic);
            // Cancelling keeps the form out of its built-in help mode, so only the online help
            // opens.
            e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Load and HelpButtonClicked handlers, so both constructors call it first;
        /// AcceptButton makes Enter run lbOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ShowErrorMessage));
            this.lbOK = new Alririo.Empowering.Windows.Forms.Button();
            this.lbError = new Label();
            this.LabeltoWrite = new Label();
            this.picICON = new PictureBox();
            ((ISupportInitialize) this.picICON).BeginInit();
            base.SuspendLayout();
            this.lbOK.AutoResizeWithText = true;
            this.lbOK.ButtonIcon = null;
            this.lbOK.Cursor = Cursors.Hand;
            this.lbOK.DisableTextColor = System.Drawing.Color.FromArgb(168, 168, 168);
            this.lbOK.Font = new System.Drawing.Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbOK.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.lbOK.Location = new System.Drawing.Point(317, 239);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new Size(105, 26);
            this.lbOK.TabIndex = 0;
            this.lbOK.Tag = "COMMON";
            this.lbOK.Text = "OK";
            this.lbOK.TextRendering = TextRenderingHint.SystemDefault;
            this.lbOK.UseVisualStyleBackColor = true;
            this.lbOK.Click += new EventHandler(this.lbOK_Click);
            this.lbError.Font = new System.Drawing.Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbError.Location = new System.Drawing.Point(26, 13);
            this.lbError.Name = "lbError";
            this.lbError.Size = new Size(391, 28);
            this.lbError.TabIndex = 1;
            this.lbError.Text = "Error";
            this.lbError.TextAlign = ContentAlignment.MiddleLeft;
            this.LabeltoWrite.AutoEllipsis = true;
            this.LabeltoWrite.Font = new System.Drawing.Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.LabeltoWrite.Location = new System.Drawing.Point(94, 38);
            this.LabeltoWrite.Name = "LabeltoWrite";
            this.LabeltoWrite.Size = new Size(337, 199);
            this.LabeltoWrite.TabIndex = 2;
            this.LabeltoWrite.Text = manager.GetString("LabeltoWrite.Text");
            this.LabeltoWrite.TextAlign = ContentAlignment.MiddleLeft;
            this.picICON.Image = TordeRio.EDS.Windows.Forms.Properties.Resources.warning;
            this.picICON.Location = new System.Drawing.Point(27, 107);
            this.picICON.Name = "picICON";
            this.picICON.Size = new Size(48, 48);
            this.picICON.TabIndex = 3;
            this.picICON.TabStop = false;
            base.AcceptButton = this.lbOK;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            base.ClientSize = new Size(444, 278);
            base.Controls.Add(this.lbOK);
            base.Controls.Add(this.picICON);
            base.Controls.Add(this.LabeltoWrite);
            base.Controls.Add(this.lbError);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Location = new System.Drawing.Point(300, 250);
            base.Name = "ShowErrorMessage";
            base.TopMost = true;
            this.HelpButtonClicked += new CancelEventHandler(this.ShowErrorMessage_HelpButtonClicked);
            this.Load += new EventHandler(this.ShowErrorMessage_Load);
            ((ISupportInitialize) this.picICON).EndInit();
            base.ResumeLayout(false);
        }
    }
}
