/*
 * Shows a fingerprint panel that checks a fingerprint device through native FingerprintLibrary.dll
 * calls and reports the outcome to callbacks supplied by the caller. Start stores the strategy and
 * callbacks, then runs the timer's Tick handler directly, which runs Strategy. Strategy picks a
 * prepare step for the chosen strategy and hands it to StrategyFlow. StrategyFlow reads the device
 * status flags, then either shows an error or starts native verification with the success and
 * failure handlers. Those handlers update the icon and message before forwarding to the caller,
 * and ReStart runs the whole flow again after the timer's one-second interval.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TordeRio.EDS.Windows.Forms.Properties;

namespace TordeRio.EDS.Windows.Forms
{
    /// <summary>
    /// ReStart only re-enables the timer, and its Tick reads StrategyMode, so Start must run first
    /// to set the strategy and the caller's callbacks.
    /// </summary>
    public class FingerPrint : UserControl
    {
        /// <summary>
        /// Return code the native setters and HTFP_Verify use for success.
        /// </summary>
        private const int HT_Success = 0;
        /// <summary>
        /// Verify result that is handled like a device marked not accessible.
        /// </summary>
        private const int NotAccessibleCode = 0x40;
        /// <summary>
        /// Result code 20, which SimpleVerifyFailed sends to the timeout callback instead of the
        /// failure path.
        /// </summary>
        private const int EnrollTimeoutCode = 0x14;
        /// <summary>
        /// Milliseconds the OK icon stays visible before the success callback runs.
        /// </summary>
        private const int EnrollSuccessDelayTime = 50;
        /// <summary>
        /// Milliseconds the error icon and message stay visible before the prepare step runs again.
        /// </summary>
        private const int EnrollFailedDelayTime = 1000;
        /// <summary>
        /// Interval set on every tick, so a later ReStart waits one second before rerunning the
        /// strategy.
        /// </summary>
        private const int ReStartStrategyTime = 1000;
        private const int AbortEnrollTimeout = 4000;
        /// <summary>
        /// INI section that LoadINIString reads all message keys from.
        /// </summary>
        private const string INISection = "FingerPrint";
        private const int ControlGap = 5;
        /// <summary>
        /// Cached result of the native check: -1 means not yet asked, 0 means false, 1 means true.
        /// </summary>
        private int SuPswdStatus;
        private readonly Image EnrollImg;
        private readonly Image EnrollOKImg;
        private readonly Image EnrollErrorImg;
        private readonly Image EnrollDisableImg;
        private IContainer components;
        private PictureBox FPIcon;
        public HT_Label FPMsg;
        private Timer FingerPrintInvoke;
        public Size MaximumSize;
        public Size MinimumSize;
        /// <summary>
        /// Device status read fresh by each StrategyFlow run; the prepare lambdas read it later,
        /// including when SimpleVerifyFailed runs them again.
        /// </summary>
        private volatile FingerPrintState FPState;
        private volatile FingerPrintStrategy StrategyMode;
        /// <summary>
        /// Set to Start once native verification begins and to End after a success; Stop aborts
        /// only while it is Start.
        /// </summary>
        private volatile EnrollStateType EnrollState;
        private volatile OnEnrollSuccess EnrollSuccess;
        private volatile OnEnrollFailed EnrollFailed;
        private volatile OnEnrollTimeout EnrollTimeout;
        /// <summary>
        /// Set to true by the PSD and Enc prepare steps when their password check fails.
        /// </summary>
        public bool PasswordInvalid;
        /// <summary>
        /// These fields keep the delegates handed to native code reachable for the whole verify
        /// session, so they are not collected while the library may still call them.
        /// </summary>
        private volatile OnDeviceFailed MyOnDeviceFailed;
        private volatile OnProfileFailed MyOnProfileFailed;
        private volatile OnPrepare MyOnPrepare;
        private volatile OnVerifySuccess MyOnVerifySuccess;
        private volatile OnVerifyFailed MyOnVerifyFailed;
        public FingerPrint()
        {
            // Starts at unknown so the first IsSuPswdOK call queries the library.
            this.SuPswdStatus = -1;
            this.EnrollImg = Resources.ET_FP_Enroll_S;
            this.EnrollOKImg = Resources.ET_FP_Enroll_OK_S;
            this.EnrollErrorImg = Resources.ET_FP_Enroll_Error_S;
            this.EnrollDisableImg = Resources.FP_BG_Disable_S;
            this.InitializeComponent();
        }

        /// <summary>
        /// Starts an asynchronous verify and reports through the two callbacks; the returned code
        /// is the start status, handled in StrategyFlow.
        /// </summary>
        [DllImport("FingerprintLibrary.dll", EntryPoint = "HTFP_Verify", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern int HTFP_Verify(OnVerifySuccess os, OnVerifyFailed of);
        /// <summary>
        /// Cancels a running verify; Stop calls it only after a verify has started.
        /// </summary>
        [DllImport("FingerprintLibrary.dll", EntryPoint = "HTFP_AbortToVerify", CharSet = CharSet.Unicode)]
        private static extern int HTFP_AbortToVerify();
        /// <summary>
        /// Strings are marshalled as ANSI for both password setters; each returns HT_Success on
        /// success.
        /// </summary>
        [DllImport("FingerprintLibrary.dll", EntryPoint = "HTFP_SetSuPwd", CharSet = CharSet.Ansi)]
        private static extern int HTFP_SetSuPwd(string lpEncryptedPwd);
        [DllImport("FingerprintLibrary.dll", EntryPoint = "HTFP_SetDefPwd", CharSet = CharSet.Ansi)]
        private static extern int HTFP_SetDefPwd(string lpEncryptedPwd);
        /// <summary>
        /// The default bool marshalling reads a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("FingerprintLibrary.dll", EntryPoint = "HTFP_IsSuPwdOK", CharSet = CharSet.Auto)]
        private static extern bool HTFP_IsSuPwdOK();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the designer layout; FingerPrint_SizeChanged later replaces the icon and message
        /// positions. The timer's 10 ms interval is replaced by the first tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FPIcon = new PictureBox();
            this.FingerPrintInvoke = new Timer(this.components);
            this.FPMsg = new HT_Label();
            ((ISupportInitialize)this.FPIcon).BeginInit();
            this.SuspendLayout();
            this.FPIcon.BackColor = Color.Transparent;
            this.FPIcon.Image = Resources.ET_FP_Enroll_S;
            this.FPIcon.Location = new Point(2, 2);
            this.FPIcon.Name = "FPIcon";
            this.FPIcon.Size = new Size(60, 82);
            this.FPIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.FPIcon.TabIndex = 0;
            this.FPIcon.TabStop = false;
            this.FingerPrintInvoke.Interval = 10;
            this.FingerPrintInvoke.Tick += new EventHandler(this.FingerPrintInvoke_Tick);
            this.FPMsg.BackColor = Color.Transparent;
            this.FPMsg.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel, 136);
            this.FPMsg.ForeColor = Color.FromArgb(3, 62, 104);
            this.FPMsg.Location = new Point(90, 2);
            this.FPMsg.Name = "FPMsg";
            this.FPMsg.Size = new Size(255, 82);
            this.FPMsg.TabIndex = 1;
            this.FPMsg.Text = "FingerPrint Message";
            this.FPMsg.TextAlign = ContentAlignment.MiddleLeft;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Resources.FP_BG;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.FPMsg);
            this.Controls.Add(this.FPIcon);
            this.DoubleBuffered = true;
            this.Name = "FingerPrint";
            this.Size = new Size(348, 88);
            base.SizeChanged += new EventHandler(this.FingerPrint_SizeChanged);
            ((ISupportInitialize)this.FPIcon).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only the first call reaches the library; a false result or an exception caches 0, so
        /// later calls return false without asking again.
        /// </summary>
        public bool IsSuPswdOK()
        {
            if (this.SuPswdStatus < 0)
            {
                try
                {
                    if (HTFP_IsSuPwdOK())
                    {
                        this.SuPswdStatus = 1;
                    }
                    else
                    {
                        this.SuPswdStatus = 0;
                    }
                }
                catch
                {
                    this.SuPswdStatus = 0;
                }
            }
            return (this.SuPswdStatus == 1);
        }

        /// <summary>
        /// Lays out the child controls first, then stores the strategy and callbacks. A null
        /// callback stays null and is then skipped. The first Strategy run is synchronous on the
        /// caller's thread because the Tick handler is called directly.
        /// </summary>
        public void Start(FingerPrintStrategy st, OnEnrollSuccess rs, OnEnrollFailed rf, OnEnrollTimeout oet)
        {
            this.FingerPrint_SizeChanged(null, null);
            this.StrategyMode = st;
            this.EnrollSuccess = (rs == null) ? null : new OnEnrollSuccess(rs.Invoke);
            this.EnrollFailed = (rf == null) ? null : new OnEnrollFailed(rf.Invoke);
            this.EnrollTimeout = (oet == null) ? null : new OnEnrollTimeout(oet.Invoke);
            this.FingerPrintInvoke_Tick(null, null);
        }

        /// <summary>
        /// Re-enabling the timer makes its Tick rerun Strategy after the current interval, which is
        /// one second once Start has run.
        /// </summary>
        public void ReStart()
        {
            this.FingerPrintInvoke.Enabled = true;
        }

        private static void StopThread()
        {
            HTFP_AbortToVerify();
        }

        /// <summary>
        /// Exceptions from the native abort are swallowed so Stop can be called during shutdown
        /// without throwing.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (this.EnrollState == EnrollStateType.Start)
                {
                    HTFP_AbortToVerify();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Both a nonzero native result and a thrown exception end in the error message and a
        /// disabled panel, and return false.
        /// </summary>
        public bool SetSuPswd(string Pswd, SettingType st)
        {
            try
            {
                return this.SetLocalSuPswd(Pswd);
            }
            catch
            {
                this.ExceptionError();
                return false;
            }
        }

        /// <summary>
        /// The native call can throw; SetSuPswd catches that.
        /// </summary>
        private bool SetLocalSuPswd(string Pswd)
        {
            if (HTFP_SetSuPwd(Pswd) == HT_Success)
            {
                return true;
            }
            this.ExceptionError();
            return false;
        }

        /// <summary>
        /// Same failure handling as SetSuPswd: an error code or an exception shows the error text,
        /// disables the panel and returns false.
        /// </summary>
        public bool SetDefPswd(string Pswd)
        {
            try
            {
                if (HTFP_SetDefPwd(Pswd) == HT_Success)
                {
                    return true;
                }
                this.ExceptionError();
                return false;
            }
            catch
            {
                this.ExceptionError();
                return false;
            }
        }

        /// <summary>
        /// Looks up the key in the main INI values first, then in the fallback reader; returns an
        /// empty string when both are empty.
        /// </summary>
        public string LoadINIString(string Key)
        {
            CReadINI ini = new CReadINI();
            string str = ini.iniReadVal(INISection, Key);
            if (str.Length > 0)
            {
                return str;
            }
            str = ini.iniReadENVal(INISection, Key);
            if (str.Length > 0)
            {
                return str;
            }
            return "";
        }

        /// <summary>
        /// Shows the generic fingerprint error text and greys out the panel; most catch blocks in
        /// this class end here.
        /// </summary>
        public void ExceptionError()
        {
            this.FPMsg.Text = this.LoadINIString("stFPError");
            this.Disable();
        }

        /// <summary>
        /// Stops the timer so each ReStart gives exactly one rerun, and raises the interval for the
        /// next ReStart.
        /// </summary>
        private void FingerPrintInvoke_Tick(object sender, EventArgs e)
        {
            this.FingerPrintInvoke.Enabled = false;
            this.FingerPrintInvoke.Interval = ReStartStrategyTime;
            this.Strategy();
        }

        /// <summary>
        /// Returns true whatever happens; results appear only through the UI and the callbacks. Fsu
        /// and CSP pass no verify handlers and a prepare step that returns false, so they only show
        /// a message and never start a verify.
        /// </summary>
        private bool Strategy()
        {
            switch (this.StrategyMode)
            {
                case FingerPrintStrategy.Fsu:
                    this.StrategyFlow(new OnDeviceFailed(this.SimpleDeviceFailed), new OnProfileFailed(this.SimpleProfileFailed), () =>
                     {
                         this.FPMsg.Text = this.LoadINIString("stFPRegSuPswdInfo");
                         return false;
                     }, null, null);
                    break;

                case FingerPrintStrategy.CSP:
                    this.StrategyFlow(new OnDeviceFailed(this.SimpleDeviceFailed), new OnProfileFailed(this.SimpleProfileFailed), () =>
                     {
                         this.FPMsg.Text = this.LoadINIString("stFPRegSuPswdInfo");
                         return false;
                     }, null, null);
                    break;

                case FingerPrintStrategy.PSD:
                    this.StrategyFlow(new OnDeviceFailed(this.SimpleDeviceFailed), new OnProfileFailed(this.SimpleProfileFailed), () =>
                     {
                         // PSD requires both the super-password flag from the device status and a
                         // positive library check.
                         if (this.FPState.IsSuPswdExist && this.IsSuPswdOK())
                         {
                             this.FPMsg.Text = this.LoadINIString("stFPReadyVerifyForSuPswd");
                             return true;
                         }
                         this.FPMsg.Text = this.LoadINIString("stFPSuPswdInvalid");
                         this.PasswordInvalid = true;
                         this.Disable();
                         return false;
                     }, new OnVerifySuccess(this.SimpleVerifySuccess), new OnVerifyFailed(this.SimpleVerifyFailed));
                    break;

                case FingerPrintStrategy.Enc:
                    this.StrategyFlow(new OnDeviceFailed(this.SimpleDeviceFailed), new OnProfileFailed(this.SimpleProfileFailed), () =>
                     {
                         // Enc needs only the default-password flag.
                         if (this.FPState.IsDefPswdExist)
                         {
                             this.FPMsg.Text = this.LoadINIString("stFPReadyVerifyForEnc");
                             return true;
                         }
                         this.FPMsg.Text = this.LoadINIString("stFPDefPswdInvalid");
                         this.PasswordInvalid = true;
                         this.Disable();
                         return false;
                     }, new OnVerifySuccess(this.SimpleVerifySuccess), new OnVerifyFailed(this.SimpleVerifyFailed));
                    break;

                case FingerPrintStrategy.Dec:
                    this.StrategyFlow(new OnDeviceFailed(this.SimpleDeviceFailed), new OnProfileFailed(this.SimpleProfileFailed), () =>
                     {
                         // Dec accepts either a default password, or a super password that the
                         // library confirms. For example, status 0x0B (installed, profile, super
                         // password) with IsSuPswdOK true reaches the ready message.
                         if (!this.FPState.IsDefPswdExist)
                         {
                             if (!this.FPState.IsSuPswdExist)
                             {
                                 this.FPMsg.Text = this.LoadINIString("stFPDefPswdInvalid");
                                 this.Disable();
                                 return false;
                             }
                             if (!this.IsSuPswdOK())
                             {
                                 this.FPMsg.Text = this.LoadINIString("stFPDefPswdInvalid");
                                 this.Disable();
                                 return false;
                             }
                         }
                         this.FPMsg.Text = this.LoadINIString("stFPReadyVerifyForDec");
                         return true;
                     }, new OnVerifySuccess(this.SimpleVerifySuccess), new OnVerifyFailed(this.SimpleVerifyFailed));
                    break;
            }
            return true;
        }

        /// <summary>
        /// Copies the handlers into fields before any native call so they stay referenced for the
        /// whole verify. Checks run in a fixed order: installed, accessible, profile, then prepare.
        /// For example, status 0x41 is installed but not accessible and goes to AccessibleError.
        /// Verify starts only when prepare passes and both verify handlers are set.
        /// </summary>
        private void StrategyFlow(OnDeviceFailed odf, OnProfileFailed opf, OnPrepare op, OnVerifySuccess ovs, OnVerifyFailed ovf)
        {
            this.MyOnDeviceFailed = (odf == null) ? null : new OnDeviceFailed(odf.Invoke);
            this.MyOnProfileFailed = (opf == null) ? null : new OnProfileFailed(opf.Invoke);
            this.MyOnPrepare = (op == null) ? null : new OnPrepare(op.Invoke);
            this.MyOnVerifySuccess = (ovs == null) ? null : new OnVerifySuccess(ovs.Invoke);
            this.MyOnVerifyFailed = (ovf == null) ? null : new OnVerifyFailed(ovf.Invoke);
            try
            {
                this.FPIcon.Image = this.EnrollImg;
                // A new state object re-queries the device on every run, so ReStart picks up
                // device changes.
                this.FPState = new FingerPrintState();
                if (!this.FPState.IsInstalled)
                {
                    if (this.MyOnDeviceFailed != null)
                    {
                        this.MyOnDeviceFailed.Invoke();
                    }
                }
                else if (!this.FPState.IsAccessible)
                {
                    this.AccessibleError();
                }
                else if (!this.FPState.IsProfileExist)
                {
                    if (this.MyOnProfileFailed != null)
                    {
                        this.MyOnProfileFailed.Invoke();
                    }
                }
                else if ((this.MyOnPrepare == null) || this.MyOnPrepare.Invoke())
                {
                    if ((this.MyOnVerifySuccess != null) && (this.MyOnVerifyFailed != null))
                    {
                        // 0 marks the session started, 0x40 shows the access error, and any other
                        // code shows the generic error.
                        switch (HTFP_Verify(this.MyOnVerifySuccess, this.MyOnVerifyFailed))
                        {
                            case HT_Success:
                                this.EnrollState = EnrollStateType.Start;
                                break;

                            // Same value as the HTFP_NOT_ACCESSIBLE flag, so a busy device gets the
                            // same message either way.
                            case NotAccessibleCode:
                                this.AccessibleError();
                                break;

                            default:
                                this.ExceptionError();
                                break;
                        }
                    }
                }
            }
            catch
            {
                this.ExceptionError();
            }
        }

        /// <summary>
        /// Reads its text from the ERROR section instead of the fingerprint section, using the same
        /// main-then-fallback lookup as LoadINIString.
        /// </summary>
        private void AccessibleError()
        {
            string section = "ERROR";
            string key = "err_0014";
            CReadINI ini = new CReadINI();
            string str = ini.iniReadVal(section, key);
            if (str.Length <= 0)
            {
                str = ini.iniReadENVal(section, key);
                if (str.Length <= 0)
                {
                    str = "";
                }
            }
            this.FPMsg.Text = str;
            this.Disable();
        }

        /// <summary>
        /// Refresh repaints at once so the disabled look appears before any later blocking work.
        /// </summary>
        private void Disable()
        {
            this.FPIcon.Image = this.EnrollDisableImg;
            this.FPMsg.Enabled = false;
            this.Refresh();
        }

        /// <summary>
        /// When no device is installed, the panel is hidden rather than showing a message.
        /// </summary>
        private void SimpleDeviceFailed()
        {
            this.Hide();
        }

        private void SimpleProfileFailed()
        {
            this.FPMsg.Text = this.LoadINIString("stFPProfileInvalid");
            this.Disable();
        }

        /// <summary>
        /// Refresh forces the OK icon to paint before the Sleep blocks the calling thread. The two
        /// strings go to the caller's success callback unchanged.
        /// </summary>
        private void SimpleVerifySuccess(string lpEncryptedSuPwd, string lpEncryptedDefPwd)
        {
            try
            {
                this.FPIcon.Image = this.EnrollOKImg;
                this.Refresh();
                this.EnrollState = EnrollStateType.End;
                System.Threading.Thread.Sleep(EnrollSuccessDelayTime);
                if (this.EnrollSuccess != null)
                {
                    this.EnrollSuccess.Invoke(lpEncryptedSuPwd, lpEncryptedDefPwd);
                }
            }
            catch
            {
                this.ExceptionError();
            }
        }

        /// <summary>
        /// A result of EnrollTimeoutCode (20) goes only to the timeout callback and leaves the icon
        /// and text as they were.
        /// </summary>
        private void SimpleVerifyFailed(int dwResultCode)
        {
            try
            {
                if (dwResultCode == EnrollTimeoutCode)
                {
                    if (this.EnrollTimeout != null)
                    {
                        this.EnrollTimeout.Invoke(dwResultCode);
                    }
                }
                else
                {
                    // Error icon, caller callback and message come first; after the pause,
                    // rerunning prepare rewrites the message, and for PSD, Enc and Dec it may
                    // disable the panel instead of restoring the enroll icon.
                    this.FPIcon.Image = this.EnrollErrorImg;
                    if (this.EnrollFailed != null)
                    {
                        this.EnrollFailed.Invoke(dwResultCode);
                    }
                    this.FPMsg.Text = this.LoadINIString("stFPVerifyFailed");
                    this.Refresh();
                    System.Threading.Thread.Sleep(EnrollFailedDelayTime);
                    if ((this.MyOnPrepare == null) || this.MyOnPrepare.Invoke())
                    {
                        this.FPIcon.Image = this.EnrollImg;
                        this.Refresh();
                    }
                }
            }
            catch
            {
                this.ExceptionError();
            }
        }

        /// <summary>
        /// The icon is as tall as the control and as wide as the enroll image; the message fills
        /// the rest with a 3-pixel gap on each side. For example, a 348-wide control with a 40-wide
        /// image gives message Left 5+40+3=48 and Width 348-48-3=297.
        /// </summary>
        private void FingerPrint_SizeChanged(object sender, EventArgs e)
        {
            int gap = 3;
            this.FPIcon.Left = 5;
            this.FPIcon.Height = this.Height;
            this.FPIcon.Width = this.EnrollImg.Width;
            this.FPMsg.Top = 0;
            this.FPMsg.Left = (this.FPIcon.Left + this.FPIcon.Width) + gap;
            this.FPMsg.Width = (this.Width - this.FPMsg.Left) - gap;
            this.FPMsg.Height = this.Height;
        }

        public enum SettingType
        {
            Local,
            Remote
        }

        /// <summary>
        /// Returns true when verification may proceed; the same step reruns after each non-timeout
        /// failure.
        /// </summary>
        private delegate bool OnPrepare();

        private delegate void OnDeviceFailed();

        private delegate void OnProfileFailed();

        /// <summary>
        /// The private delegates are the shapes passed to native code; the public ones below are
        /// what callers supply to Start.
        /// </summary>
        private delegate void OnVerifySuccess(string lpEncryptedSuPwd, string lpEncryptedDefPwd);

        private delegate void OnVerifyFailed(int dwResultCode);

        public delegate void OnEnrollSuccess(string lpEncryptedSuPwd, string lpEncryptedDefPwd);

        public delegate void OnEnrollFailed(int dwResultCode);

        public delegate void OnEnrollTimeout(int dwResultCode);

        /// <summary>
        /// Holds one snapshot of the device status bit flags and exposes each flag as a property.
        /// </summary>
        private class FingerPrintState
        {
            private FPStateList State;

            [DllImport("FingerprintLibrary.dll", EntryPoint = "HTFP_GetFPDeviceStatus", CharSet = CharSet.Unicode)]
            private static extern FPStateList HTFP_GetFPDeviceStatus();

            public FingerPrintState()
            {
                this.Reset();
            }

            /// <summary>
            /// If the native query throws, the state becomes HTFP_NONE. Every Has-style flag then
            /// reads false, so StrategyFlow treats the device as not installed.
            /// </summary>
            public bool Reset()
            {
                try
                {
                    this.State = HTFP_GetFPDeviceStatus();
                    return true;
                }
                catch
                {
                    this.State = FPStateList.HTFP_NONE;
                    return false;
                }
            }

            public bool IsNone
            {
                get
                {
                    try
                    {
                        return (this.State == FPStateList.HTFP_NONE);
                    }
                    catch
                    {
                        return true;
                    }
                }
            }

            public bool IsInstalled
            {
                get
                {
                    try
                    {
                        return ((this.State & FPStateList.HTFP_INSTALLED) != FPStateList.HTFP_NONE);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            public bool IsProfileExist
            {
                get
                {
                    try
                    {
                        return ((this.State & FPStateList.HTFP_USER_PROFILE_EXIST) != FPStateList.HTFP_NONE);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            public bool IsPrivilegeEnough
            {
                get
                {
                    try
                    {
                        return ((this.State & FPStateList.HTFP_PRIVILEGE_ENOUGH) != FPStateList.HTFP_NONE);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            public bool IsSuPswdExist
            {
                get
                {
                    try
                    {
                        return ((this.State & FPStateList.HTFP_SU_PWD_EXIST) != FPStateList.HTFP_NONE);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            public bool IsDefPswdExist
            {
                get
                {
                    try
                    {
                        return ((this.State & FPStateList.HTFP_DEF_PWD_EXIST) != FPStateList.HTFP_NONE);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            public bool IsReady
            {
                get
                {
                    try
                    {
                        return ((this.State & FPStateList.HTFP_READY) != FPStateList.HTFP_NONE);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Inverted flag: true when the NOT_ACCESSIBLE bit is clear, so HTFP_NONE also counts
            /// as accessible.
            /// </summary>
            public bool IsAccessible
            {
                get
                {
                    try
                    {
                        return ((this.State & FPStateList.HTFP_NOT_ACCESSIBLE) == FPStateList.HTFP_NONE);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Bit flags combined in one status value; for example, 0x23 means installed, profile
            /// present and ready.
            /// </summary>
            [Flags]
            public enum FPStateList
            {
                HTFP_NONE = 0,
                HTFP_INSTALLED = 1,
                HTFP_USER_PROFILE_EXIST = 2,
                HTFP_PRIVILEGE_ENOUGH = 4,
                HTFP_SU_PWD_EXIST = 8,
                HTFP_DEF_PWD_EXIST = 0x10,
                HTFP_READY = 0x20,
                HTFP_NOT_ACCESSIBLE = 0x40
            }
        }

        /// <summary>
        /// The default None means no verify has been started, so Stop does nothing.
        /// </summary>
        private enum EnrollStateType
        {
            None,
            Start,
            End
        }
    }
}
