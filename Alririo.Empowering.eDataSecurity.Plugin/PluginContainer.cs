/*
 * Hosts a drive page and a password-settings page and switches between them with two image radio
 * buttons. The constructor builds the buttons and lists them in _AppFuncBtns, but the pages are
 * created only in the Load handler, which then selects the drive page. Each button click first
 * runs an application check and, when it returns true, posts a close request to the host window
 * instead of switching. Observer refreshes the drive page when drive-change messages arrive.
 */
using System;
using System.Collections;
using System.Drawing;
using Alririo.Empowering.Windows.Forms;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	public class PluginContainer : UserControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Public list of the function buttons; each button removes itself from the list when it is
		/// disposed.
		/// </summary>
		public ArrayList _AppFuncBtns;

		public PSDPage _PSDPage;

		private SupPswdPage _SupPswdPage;

		private ImageRadio _PSDFuncBtn;

		private ImageRadio _SupPswdFuncBtn;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.Name = "PluginContainer";
			base.Size = new Size(512, 476);
			this.Load += FrmContainer_Load;
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Order matters here: the buttons exist after construction, but the click handlers use the
		/// pages, which FrmContainer_Load creates later.
		/// </summary>
		public PluginContainer()
		{
			InitializeComponent();
			InitializeAppFuncBtns();
		}

		private void FrmContainer_Load(object sender, EventArgs e)
		{
			// NullReferenceException and ObjectDisposedException raised during setup are caught
			// and ignored, which leaves the control as far as setup got.
			try
			{
				_PSDPage = new PSDPage();
				_PSDPage.Visible = false;
				base.Controls.Add(_PSDPage);
				_SupPswdPage = new SupPswdPage();
				_SupPswdPage.Visible = false;
				base.Controls.Add(_SupPswdPage);
				// Both pages are added hidden, then the drive page is selected as if its button
				// had been clicked, and that button is marked checked to match.
				PSDPage_Click(this, new EventArgs());
				_PSDFuncBtn.Checked = true;
			}
			catch (PluginException)
			{
				// Plug-in init failures and a missing native DLL are handled the same way: an
				// error message is shown and the host window is asked to close.
				PluginException.ShowErrMsg(base.Handle, PluginException.ExceptionType.INIT_FAILED);
				Win32PlatformInvoke.CloseETFWindow();
			}
			catch (DllNotFoundException)
			{
				PluginException.ShowErrMsg(base.Handle, PluginException.ExceptionType.INIT_FAILED);
				Win32PlatformInvoke.CloseETFWindow();
			}
			catch (NullReferenceException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void InitializeAppFuncBtns()
		{
			_AppFuncBtns = new ArrayList();
			_PSDFuncBtn = new ImageRadio();
			_PSDFuncBtn.DisabledImage = Properties.Resources.SecureDiscIcon_D;
			_PSDFuncBtn.HoveredImage = Properties.Resources.SecureDiscIcon_H;
			_PSDFuncBtn.NormalImage = Properties.Resources.SecureDiscIcon_N;
			_PSDFuncBtn.PressedImage = Properties.Resources.SecureDiscIcon_P;
			_PSDFuncBtn.Click += PSDPage_Click;
			_PSDFuncBtn.Disposed += AppFuncBtn_Disposed;
			_PSDFuncBtn.Text = eDSEnvironment.get_INIValue("eDSmanager", "lbSecureDisk");
			_PSDFuncBtn.TextVisiable = true;
			_SupPswdFuncBtn = new ImageRadio();
			_SupPswdFuncBtn.DisabledImage = Properties.Resources.Security_D;
			_SupPswdFuncBtn.HoveredImage = Properties.Resources.Security_H;
			_SupPswdFuncBtn.NormalImage = Properties.Resources.Security_N;
			_SupPswdFuncBtn.PressedImage = Properties.Resources.Security_P;
			_SupPswdFuncBtn.Click += SupPswdPage_Click;
			_SupPswdFuncBtn.Disposed += AppFuncBtn_Disposed;
			_SupPswdFuncBtn.Text = eDSEnvironment.get_INIValue("eDSmanager", "lbSecuritySettings");
			_SupPswdFuncBtn.TextVisiable = true;
			_AppFuncBtns.Add(_PSDFuncBtn);
			_AppFuncBtns.Add(_SupPswdFuncBtn);
		}

		private void AppFuncBtn_Disposed(object sender, EventArgs e)
		{
			// ArrayList.Remove does nothing when the sender is not in the list, so a repeated
			// Disposed call has no effect.
			_AppFuncBtns.Remove(sender);
		}

		/// <summary>
		/// Closes the page; its Disposed event lets the plug-in drop it.
		/// </summary>
		public void Close_BaseMatrix()
		{
			Dispose();
		}

		/// <summary>
		/// A change of the drive refreshes the drive tab; returns whether the message was handled.
		/// </summary>
		public bool Observer(System.Windows.Forms.Message Msg)
		{
			if (eDSPlugin.ObserverEvent.EqualsMsg(Msg, eDSPlugin.ObserverEvent.Update_PSDPage)
				|| eDSPlugin.ObserverEvent.EqualsMsg(Msg, eDSPlugin.ObserverEvent.PSD_Change))
			{
				if (_PSDPage != null)
				{
					_PSDPage.DoRefresh();
				}
				return true;
			}
			return false;
		}

		private void PSDPage_Click(object sender, EventArgs e)
		{
			// When the check returns true, the pages are not switched; a close request goes to the
			// host window instead.
			if (eDSApFinder.CheckEDSAllApRunning(base.Handle, false, true, true, false))
			{
				Win32PlatformInvoke.CloseETFWindow();
				return;
			}
			_PSDPage.Visible = true;
			_SupPswdPage.Visible = false;
		}

		private void SupPswdPage_Click(object sender, EventArgs e)
		{
			// When this check returns true, the management window is brought to the front before
			// the host window is asked to close.
			if (eDSApFinder.CheckEDSAllApRunning(base.Handle, false, true, true, true))
			{
				Win32PlatformInvoke.Invoke_eDSWindows();
				Win32PlatformInvoke.CloseETFWindow();
				return;
			}
			// With Apply enabled and unsaved changes, the user chooses: OK applies the changes,
			// and Cancel refreshes the page, which drops them.
			if (_PSDPage.lbApply.Enabled)
			{
				if (_PSDPage.IsConfigChanged(true, false))
				{
					System.Windows.Forms.DialogResult dialogResult = MessageBox.Show(this, eDSEnvironment.get_INIValue("eDSmanager", "lbApplyChangeText"), eDSEnvironment.get_INIValue("eDSmanager", "lbApplyChangeCaption") + "?", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
					if (dialogResult == System.Windows.Forms.DialogResult.OK)
					{
						_PSDPage.DoApply();
					}
					else
					{
						_PSDPage.DoRefresh();
					}
				}
			}
			else if (_PSDPage.txtbxCapacity.Text != PSDInfo.Capacity.ToString())
			{
				// With Apply disabled, the capacity box is reset to the cached PSDInfo.Capacity
				// whenever it differs, so the drive page shows the stored value when it is shown
				// again.
				_PSDPage.txtbxCapacity.Text = PSDInfo.Capacity.ToString();
			}
			// Visibility is swapped last, so the password page appears only after any pending
			// drive changes have been handled.
			_SupPswdPage.Visible = true;
			_PSDPage.Visible = false;
		}
	}
}
