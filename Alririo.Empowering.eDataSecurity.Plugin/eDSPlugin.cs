using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using UserControl = System.Windows.Forms.UserControl;

using Alririo.Empowering.Windows.Forms;
using Alririo.Empowering.Framework.Interface;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
    /// <summary>
	/// Main class object, provides IPlugin interfaces
	/// </summary>
	public class eDSPlugin : IPlugin
    {
        /// <summary>
        /// Initial private variables
        /// </summary>
        private volatile PersonalSecureDisk PSD;
        private volatile PluginInformation PluginInfo;
        private volatile PluginContainer PageRef;
        private volatile Widget WidgetRef;
        /// <summary>
        /// Write public interface thread lock 
        /// </summary>
        private object WidgetLockObj = new object();
        private object AppPageLockObj = new object();

		/// <summary>
		/// Start initial plugin data, fail off object provides we will show 
		/// error message and unload plugin without any warning
		/// </summary>
		public eDSPlugin()
		{
			PluginInfo = new PluginInformation();
            // Guest accounts get no monitor and no message filter. PSD stays null, and the launcher
            // still reads the plug-in's facts from PluginInfo.
            if (System.Security.Principal.WindowsIdentity.GetCurrent().IsGuest)
            {
                return;
            }
			PSD = PersonalSecureDisk.Instance;
            if ((PSD == null) || (PluginInfo == null))
            {
                PluginException.ShowErrMsg(IntPtr.Zero, 0, (uint)PluginException.ERR_IDX.PG_UNKNOW_ERROR);
                return;
            }
            // The monitor is started before the filter is added, because Observer treats every eDS
            // message as consumed and unhandled while PSD is not monitoring.
            if (!(PSD.StartMonitor(new EventHandler(this.PSDChanged))))
            {
                PluginException.ShowErrMsg(IntPtr.Zero, 0, (uint)PluginException.ERR_IDX.PG_UNKNOW_ERROR);
                return;
            }

            // The filter is a process-wide singleton. Only the first delegate passed to Singleton
            // is kept, which is why BarCloseHandler can pass a fresh delegate and still remove
            // this same filter.
            Application.AddMessageFilter(eDSPluginFilter.Singleton(new eDSPluginFilter.PublicMessage(Observer)));

			// This reflects whether the loader was running at construction time only. A later
			// Enable_Plugin message sets Ready to true.
			PluginInfo.Ready = eDSApFinder.IsRunning(eDSApFinder.AP.LOADER);
		}

		/// <summary>
		/// eDS Plug-in Message handler, manager all kind of message handle except ETF's and itself plugin
		/// </summary>
		/// <param name="Msg">eDS Plug-in's Message handle</param>
		/// <returns>true if application can process this message, false if we won't do anything for this message</returns>
		private bool Observer(Message Msg)
		{
			if (PSD == null && PluginInfo == null)
			{
				return true;
			}

            // Returning true makes the filter drop the message from the queue, so while monitoring
            // is stopped eDS messages are swallowed without being handled.
            if (!(PSD.IsMonitoring()))
            {
                return true;
            }

            if (ObserverEvent.EqualsMsg(Msg, ObserverEvent.Enable_Plugin))
            {
                PluginInfo.Ready = true;
                UpdateStatus(Component.APP_ICONTEXT);
                return true;
			}

			// eDS special handle, don't move any code here
			if (ObserverEvent.EqualsMsg(Msg, ObserverEvent.ETF_Close))
			{
				// Please provides your own close option if you didn't use our form
				if (PageRef != null)
				{
					PageRef.Close_BaseMatrix();
					return true;
				}
				return false;
			}

            // This returns false, so the message is not consumed and goes on to normal dispatch
            // after the tooltip update.
            if (ObserverEvent.EqualsMsg(Msg, ObserverEvent.ToolTip_Change))
            {
                UpdateToolTip();
                return false;
            }

			// PSD_Change does not return here. After the refresh it also reaches the widget and
			// page like any other event message.
			if (ObserverEvent.EqualsMsg(Msg, ObserverEvent.PSD_Change))
			{
                PSD.Refresh();
                UpdateToolTip();
			}
            if (WidgetRef != null)
            {
                WidgetRef.Observer(Msg);
            }
			if (PageRef != null)
			{
				PageRef.Observer(Msg);
			}
			return true;
		}

        #region EventHandler for PSD's OnConfigChange Event
        /// <summary>
        /// Calls Observer directly rather than posting PSD_Change, so the filter is bypassed but
        /// the handling is the same.
        /// </summary>
        private void PSDChanged(object sender, EventArgs e)
        {
            Observer(ObserverEvent.PSD_Change);
        }
        #endregion
        #region IPlugin interface

        public AppFeatureCollection AppFeatures
        {
            get
            {
                return PluginInfo.AppFeatures;
            }
        }

        public String AppName
        {
            get
            {
                return PluginInfo.AppName;
            }
        }

        public StringCollection Version
        {
            get
            {
                return PluginInfo.Version;
            }
        }

        public int ID
        {
            get
            {
                return PluginInfo.ID;
            }
        }

        public Image AppIcon
        {
            get
            {
                return PluginInfo.AppIcon;
            }
        }

        public AlphaImageList AppHoverImage
        {
            get
            {
                return PluginInfo.AppHoverImage;
            }
        }

        public int AppHoverImageInterval
        {
            get
            {
                return -1;
            }
        }

        public Image AppHoverTextImage
        {
            get
            {
                return PluginInfo.AppHoverTextImage;
            }
        }

        public Image AppFormImage
        {
            get
            {
                return PluginInfo.AppFormImage;
            }
        }

        public Image AppFormTextImage
        {
            get
            {
                return PluginInfo.AppFormTextImage;
            }
        }

        public Cursor AppDNDCursor
        {
            get
            {
                return PluginInfo.AppDNDCursor;
            }
        }

        public System.Collections.ArrayList AppFuncBtns
        {
            get
            {
                // This is null until the AppPage getter has created the page, and again after the
                // page is disposed.
                if (PageRef != null)
                {
                    return PageRef._AppFuncBtns;
                }
                return null;
            }
        }

        public bool Ready
        {
            get
            {
                return PluginInfo.Ready;
            }
        }

        public string Tooltip
        {
            get
            {
                try
                {
                    // Any exception here, including PluginInfo being null, shows an error and
                    // returns the fixed fallback text instead of throwing to the launcher.
                    return PluginInfo.Tooltip;
                }
                catch
                {
                    PluginException.ShowErrMsg(IntPtr.Zero, 
                                               4,
                                               (uint)PluginException.ERR_IDX.OPEN_WIDGET_FAIL);
                    return "PersonalSecureDisk Disabled";
                }
            }
        }

        #endregion

        #region Tooltip manager
        /// <summary>
        /// Compares against the Tooltip property, so a failed read compares against the fallback
        /// text. The status is read again after the sleep, and the second update fires only if
        /// it changed during the wait.
        /// </summary>
        private void UpdateToolTip()
        {
            string toolTip = PluginInfo.GetToolTip();
            if (toolTip != Tooltip) // if tooltip if changed
            {
                PluginInfo.Tooltip = toolTip;
                UpdateStatus(Component.APP_WIDGETTOOLTIP);
            }

            // To fix the race condition with PSD's error msg update time (we block PSD - sleep for a while)
            System.Threading.Thread.Sleep(500);
            toolTip = PluginInfo.GetToolTip();
            if (toolTip != Tooltip)  // if tooltip if changed again -> update
            {
                PluginInfo.Tooltip = toolTip;
                UpdateStatus(Component.APP_WIDGETTOOLTIP);
            }
        }
        #endregion

        #region Notifies the launcher that a update has occurred.
        /// <summary>
        /// Notifies the launcher that a update has occurred.
        /// </summary>
        /// <param name="cp">component to update</param>
        private void UpdateStatus(Component cp)
        {
            // Exceptions from launcher subscribers are swallowed so they cannot break the observer
            // path. Each notification carries exactly one component.
            try
            {
                // Subscriptions are added and removed under the instance lock
                // (MethodImplOptions.Synchronized), but this read is not locked.
                if (updateHandler != null)
                {
                    UpdateEventArgs args = new UpdateEventArgs();

                    args.ID = ID;
                    args.UpdateObjects = new System.Collections.ObjectModel.Collection<Component>();
                    args.UpdateObjects.Add(cp);

                    updateHandler(this, args);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Launcher update event handler
        /// </summary>
        IPluginDelegates.UpdateHandler updateHandler;
        #endregion

        #region Public Interface handle
        /// <summary>
        /// Public Interface for Widget handle
        /// </summary>
        public Form Widget
        {
            get
            {
                // Double-checked creation. WidgetRef is volatile so the unlocked read sees a fully
                // published reference. If Create returns null, the next access tries again.
                if (WidgetRef == null)
                {
                    lock (WidgetLockObj)
                    {
                        if (WidgetRef == null)
                        {
                            WidgetRef = Alririo.Empowering.eDataSecurity.Plugin.Widget.Create();
                            if (WidgetRef != null)
                            {
                                // Clearing the reference on Disposed makes the next Widget access
                                // build a new form instead of returning a disposed one.
                                WidgetRef.Disposed += new EventHandler(Widget_Disposed);
                            }
                        }
                    }
                }
                return WidgetRef;
            }
        }
        // Widget Handle Resource release event
        private void Widget_Disposed(object sender, EventArgs e)
        {
            WidgetRef = null;
        }
        /// <summary>
        /// Public Interface for AppPage handle
        /// </summary>
        public UserControl AppPage
        {
            get
            {
                if (PageRef == null)
                {
                    lock (AppPageLockObj)
                    {
                        if (PageRef == null)
                        {
                            PageRef = new PluginContainer();
                            if (PageRef != null)
                            {
                                PageRef.Disposed += new EventHandler(this.AppPage_Disposed);
                            }
                        }
                    }
                }
                return PageRef;
            }
        }
        // Page rasources release handle 
        private void AppPage_Disposed(object sender, EventArgs e)
        {
            PageRef = null;
        }
        /// <summary>
        /// In general , it won't need handle , please use your open/close function
        /// if you don't want to handle (say .... if Widget's main form is not yours) , please 
        /// mark "not use" or it won't perform what you're expection
        /// </summary>
        public void ShowWidget()
        {
            // Show, hide and close act only on a widget that already exists. They never create
            // one.
            if (WidgetRef != null)
            {
                WidgetRef.Show_Event();
            }
        }
        public void HideWidget()
        {
            if (WidgetRef != null)
            {
                WidgetRef.Hide_Event();
            }
        }
        public void CloseWidget()
        {
            if (WidgetRef != null)
            {
                WidgetRef.Close_Event();
            }
        }
        /// <remarks>do nothing</remarks>
        public void ShowPage()
        {
            // Do nothing
        }

        /// <remarks>do nothing</remarks>
        public void HidePage()
        {
            // Do nothing
        }

        /// <remarks>do nothing</remarks>
        public void ClosePage()
        {
            // Do nothing
        }

        public event IPluginDelegates.UpdateHandler OnUpdateApp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                updateHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                updateHandler -= value;
            }
        }

        public void BarCloseHandler(object sender, EventArgs args)
        {
            try
            {
                // Nothing is stopped or removed unless monitoring is active. Any exception is
                // swallowed so closing the bar always completes.
                if ((PSD != null) && (PSD.IsMonitoring()))
                {
                    PSD.StopMonitor(new EventHandler(this.PSDChanged));
                    Application.RemoveMessageFilter(eDSPluginFilter.Singleton(new eDSPluginFilter.PublicMessage(Observer)));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Help Launch handle 
        /// 1). Fail to found default language chm , it will switch to English version 
        /// </summary>
        public void LaunchHelp()
        {
            try
            {
                string strPath = eDSEnvironment.get_SystemInstalledDir();
                string language = eDSEnvironment.get_SysDefLang();
                // strPath is concatenated directly, so it must end with a separator. With language
                // "EN" this gives <dir>help\eDataSecurity_EN.chm.
                string strHelpFile = strPath + "help\\eDataSecurity_" + language + ".chm";
                if (!File.Exists(strHelpFile))
                {
                    strHelpFile = strPath + "help\\eDataSecurity_EN.chm";
                    if (!File.Exists(strHelpFile))
                    {
                        // When both the localized file and the English file are missing, the INI
                        // error is shown rather than HELP_ERROR.
                        PluginException.ShowINIError();
                        return;
                    }
                }
                Help.ShowHelp(null, strHelpFile, HelpNavigator.Topic, "html\\eDSmanager.htm#OpenManager");
            }
            catch
            {
                PluginException.ShowErrMsg(IntPtr.Zero,0,(uint)PluginException.ERR_IDX.HELP_ERROR);
                return;
            }
        }
        #endregion


        #region eDS's Filter manager
        private sealed class eDSPluginFilter : IMessageFilter
        {
            private readonly PublicMessage PublicMsg;
            private static volatile eDSPluginFilter _this = null;
            private static volatile object LockObj = new object();

            public delegate bool PublicMessage(Message Msg);
            /// <summary>
            /// Double-checked singleton. The delegate from the first call is kept for the life of
            /// the process, and later arguments are ignored.
            /// </summary>
            public static eDSPluginFilter Singleton(PublicMessage _PublicMsg)
            {
                if (_this == null)
                {
                    lock (LockObj)
                    {
                        if (_this == null)
                        {
                            _this = new eDSPluginFilter(_PublicMsg);
                        }
                    }
                }
                return _this;
            }

            private eDSPluginFilter()
            {
            }

            private eDSPluginFilter(PublicMessage _PublicMsg)
            {
                PublicMsg = _PublicMsg;
            }

            public bool PreFilterMessage(ref Message Msg)
            {
                // Only messages with id EventID, or an exact ETF_Close match, reach Observer.
                // ETF_Close uses its own id, so it needs the full compare. Returning true removes
                // the message from the queue. With no delegate, every matching message is
                // consumed.
                return ((Msg.Msg == ObserverEvent.EventID) ||
                        (ObserverEvent.EqualsMsg(Msg, ObserverEvent.ETF_Close))) &&
                       ((PublicMsg == null) || (PublicMsg(Msg)));
            }
        }
        #endregion

        #region Public Observer Event struct
        /// <summary>
        /// Pubulic Observer's event , it's replace original magic number to struct data type by equal compare function 
        /// </summary>
        public struct ObserverEvent
        {
            /// <summary>
            /// Only Msg, WParam and LParam are compared. HWnd and Result are ignored, so a match is
            /// found whatever window the message targets.
            /// </summary>
            public static bool EqualsMsg(Message m1, Message m2)
            {
                if ((m1.Msg == m2.Msg) && (m1.WParam == m2.WParam) && (m1.LParam == m2.LParam))
                {
                    return true;
                }
                return false;
            }

            private static readonly int WM_USER = 0x400;
            public static readonly int PluginID = 0x7d0;
            /// <summary>
            /// EventID = 0x400 + 0x38F = 0x78F.
            /// </summary>
            public static readonly int EventID = WM_USER + 0x38F;
            public static readonly int ETFOpenID = WM_USER + 0x503;
            public static readonly int ETFCloseID = WM_USER + 0x504;

            public static readonly Message ETF_Open = Message.Create(IntPtr.Zero, ETFOpenID, new IntPtr(PluginID), IntPtr.Zero);
            public static readonly Message ETF_Close = Message.Create(IntPtr.Zero, ETFCloseID, new IntPtr(PluginID), IntPtr.Zero);

            /// <summary>
            /// The four event messages share EventID and differ only in WParam and LParam, which
            /// hold the same value in each. PSD_Change carries 169 in both, and ToolTip_Change
            /// carries 172.
            /// </summary>
            public static readonly Message PSD_Change = Message.Create(IntPtr.Zero, EventID, new IntPtr(169), new IntPtr(169));
            public static readonly Message Enable_Plugin = Message.Create(IntPtr.Zero, EventID, new IntPtr(170), new IntPtr(170));
            public static readonly Message Update_PSDPage = Message.Create(IntPtr.Zero, EventID, new IntPtr(171), new IntPtr(171));
            public static readonly Message ToolTip_Change = Message.Create(IntPtr.Zero, EventID, new IntPtr(172), new IntPtr(172));
        }
        #endregion
    }
}
