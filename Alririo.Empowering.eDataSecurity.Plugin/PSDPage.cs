/*
 * Lets the user edit the Personal Secure Drive's capacity and auto-close timeout. On Load,
 * DoRefresh fills the controls from PSDInfo. Every edit goes through Value_Changed: a changed
 * timeout is stored at once through PersonalSecureDisk.Instance.SetTimeOut, and Apply stays
 * enabled only while the capacity text differs from the stored capacity. DoApply checks the
 * capacity range and refuses while eDSEnvironment.is_CCPSDInProgress is true. It then writes the
 * new capacity, posts a ChangePSD notice to the loader and ends with DoRefresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	/// <summary>
	/// The drive tab: the Personal Secure Drive's capacity and auto-close timeout, its used space,
	/// and Apply, enabled while the capacity differs from the stored one; the timeout is stored as
	/// soon as it changes.
	/// </summary>
	public class PSDPage : Alririo.Empowering.Windows.Forms.UserControl
	{
		public Alririo.Empowering.Windows.Forms.TextBox txtbxCapacity;
		public Alririo.Empowering.Windows.Forms.Button lbApply;
		private NumericUpDown nudTimeOut;
		private Alririo.Empowering.Windows.Forms.Label lbPSDSettings;
		private Alririo.Empowering.Windows.Forms.Label lbCapacity;
		private Alririo.Empowering.Windows.Forms.Label lbTimeOut;
		private Alririo.Empowering.Windows.Forms.Label lbUsedSpace;
		private System.Windows.Forms.Label cntlUsedSpaceValue;
		private System.Windows.Forms.Label cntlCapacityRange;

		public PSDPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Unlike AboutForm's factory, this one also adds the label to Controls, so callers only
		/// position it.
		/// </summary>
		private Alririo.Empowering.Windows.Forms.Label AddLabel(string Name, int Top, FontStyle Style)
		{
			Alririo.Empowering.Windows.Forms.Label label = new Alririo.Empowering.Windows.Forms.Label();
			label.BackColor = Color.FromArgb(194, 207, 218);
			label.Font = new Font("Arial", 12F, Style, GraphicsUnit.Pixel);
			label.ForeColor = Color.FromArgb(3, 62, 104);
			label.Location = new Point(56, Top);
			label.Name = Name;
			label.Size = new Size(230, 20);
			label.Tag = "eDSmanager";
			Controls.Add(label);
			return label;
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			lbPSDSettings = AddLabel("lbPSDSettings", 56, FontStyle.Bold);
			lbPSDSettings.Size = new Size(400, 20);
			lbCapacity = AddLabel("lbCapacity", 100, FontStyle.Regular);
			lbTimeOut = AddLabel("lbTimeOut", 144, FontStyle.Regular);
			lbUsedSpace = AddLabel("lbUsedSpace", 188, FontStyle.Regular);
			txtbxCapacity = new Alririo.Empowering.Windows.Forms.TextBox();
			txtbxCapacity.Location = new Point(296, 98);
			txtbxCapacity.MaxLength = 4;
			txtbxCapacity.Name = "txtbxCapacity";
			txtbxCapacity.Size = new Size(80, 21);
			txtbxCapacity.TextChanged += new EventHandler(Value_Changed);
			cntlCapacityRange = new System.Windows.Forms.Label();
			cntlCapacityRange.Location = new Point(384, 100);
			cntlCapacityRange.Name = "cntlCapacityRange";
			cntlCapacityRange.Size = new Size(100, 20);
			cntlCapacityRange.Text = PSDInfo.MIN_PSD_CAPACITY + " - " + PSDInfo.MAX_PSD_CAPACITY + " MB";
			nudTimeOut = new NumericUpDown();
			nudTimeOut.Location = new Point(296, 142);
			nudTimeOut.Maximum = 1440;
			nudTimeOut.Name = "nudTimeOut";
			nudTimeOut.Size = new Size(80, 21);
			nudTimeOut.ValueChanged += new EventHandler(Value_Changed);
			cntlUsedSpaceValue = new System.Windows.Forms.Label();
			cntlUsedSpaceValue.Location = new Point(296, 188);
			cntlUsedSpaceValue.Name = "cntlUsedSpaceValue";
			cntlUsedSpaceValue.Size = new Size(160, 20);
			lbApply = new Alririo.Empowering.Windows.Forms.Button();
			lbApply.Enabled = false;
			lbApply.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
			lbApply.Location = new Point(351, 380);
			lbApply.Name = "lbApply";
			lbApply.Size = new Size(105, 26);
			lbApply.Tag = "eDSmanager";
			lbApply.Click += new EventHandler(lbApply_Click);
			Controls.Add(txtbxCapacity);
			Controls.Add(cntlCapacityRange);
			Controls.Add(nudTimeOut);
			Controls.Add(cntlUsedSpaceValue);
			Controls.Add(lbApply);
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.FromArgb(194, 207, 218);
			Name = "PSDPage";
			Size = new Size(512, 476);
			Load += new EventHandler(PSDPage_Load);
			ResumeLayout(false);
		}

		private void PSDPage_Load(object sender, EventArgs e)
		{
			eDSEnvironment.LoadINI(this);
			DoRefresh();
		}

		/// <summary>
		/// Whether the chosen capacity (when asked) or timeout (when asked) differs from the stored one.
		/// </summary>
		public bool IsConfigChanged(bool Capacity, bool TimeOut)
		{
			// The capacity is compared as text. For example, "0100" against a stored 100 counts as
			// changed and enables Apply even though the numbers are equal.
			return (Capacity && txtbxCapacity.Text != PSDInfo.Capacity.ToString())
				|| (TimeOut && nudTimeOut.Value != PSDInfo.TimeOut);
		}

		private void Value_Changed(object sender, EventArgs e)
		{
			// Only the timeout is stored on edit; the capacity waits for Apply. The
			// IsConfigChanged check skips the write when DoRefresh sets the box back to the stored
			// value. If the stored timeout is above 1440, however, DoRefresh's clamp makes the box
			// differ, and 1440 is stored here.
			if (sender == nudTimeOut && IsConfigChanged(false, true))
			{
				PersonalSecureDisk.Instance.SetTimeOut((int)nudTimeOut.Value);
			}
			lbApply.Enabled = IsConfigChanged(true, false);
		}

		private void lbApply_Click(object sender, EventArgs e)
		{
			DoApply();
		}

		private void ShowMessage(string Key)
		{
			Alririo.Empowering.Windows.Forms.MessageBox.Show(this, eDSEnvironment.get_INIValue("eDSmanager", Key),
				eDSEnvironment.get_INIValue("eDSmanager", "lbAppName"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Stores the chosen timeout and capacity; a new capacity is handed to the loader, which
		/// resizes the drive.
		/// </summary>
		public void DoApply()
		{
			uint capacity;
			// TryParse rejects empty, negative and non-numeric text, and all of these get the same
			// range message. For example, "20" below MIN_PSD_CAPACITY is reported just like "abc".
			if (!uint.TryParse(txtbxCapacity.Text, out capacity) || capacity < PSDInfo.MIN_PSD_CAPACITY || capacity > PSDInfo.MAX_PSD_CAPACITY)
			{
				ShowMessage("stCapacityRange");
				return;
			}
			if (eDSEnvironment.is_CCPSDInProgress())
			{
				ShowMessage("stCCPSDInProgress");
				return;
			}
			// Value_Changed normally stores the timeout already, so this branch only acts when the
			// box differs from PSDInfo at Apply time.
			if (IsConfigChanged(false, true))
			{
				PSDInfo.TimeOut = (int)nudTimeOut.Value;
			}
			if (IsConfigChanged(true, false))
			{
				// The capacity goes to the settings store first. The posted ChangePSD notice then
				// tells the loader, which does the resize outside this page.
				eDSEnvironment.HT_WriteINIFileW((uint)eDSEnvironment.HT_ITEM_NAME.HT_PSD_CAPACITY, capacity.ToString());
				Win32PlatformInvoke.Notify_eDSLoader(Win32PlatformInvoke.NotifyAction.ChangePSD, Win32PlatformInvoke.NotifyKind.Post);
			}
			DoRefresh();
		}

		/// <summary>
		/// Shows the stored values again, dropping pending edits.
		/// </summary>
		public void DoRefresh()
		{
			PSDInfo.Refresh();
			txtbxCapacity.Text = PSDInfo.Capacity.ToString();
			// Assigning a NumericUpDown a value above Maximum throws ArgumentOutOfRangeException,
			// so a stored 2000 is shown as 1440.
			nudTimeOut.Value = Math.Min(PSDInfo.TimeOut, (int)nudTimeOut.Maximum);
			cntlUsedSpaceValue.Text = PSDInfo.UsedSize + " MB";
			// Setting the text and value above fires Value_Changed, which may enable Apply.
			// Disabling it last makes every refresh end with Apply off.
			lbApply.Enabled = false;
		}
	}
}
