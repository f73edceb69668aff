/*
 * Collects what the launcher shows for the plug-in: the assembly version, the icon and hover
 * images, the cursor, the plug-in id, the localized name and a status tooltip. The constructor
 * tries a class-only PSDInfo refresh so the tooltip reflects the drive's open state. If that
 * refresh throws PluginException or DllNotFoundException, the tooltip is built from whatever
 * PSDInfo holds at that moment.
 */
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Alririo.Empowering.Framework.Interface;

namespace Alririo.Empowering.eDataSecurity.Plugin
{
	/// <summary>
	/// What the launcher shows of the plug-in: its name, version, id, images and status.
	/// </summary>
	internal class PluginInformation
	{
		public readonly AppFeatureCollection AppFeatures = new AppFeatureCollection();
		public readonly StringCollection Version = new StringCollection();
		public readonly int ID = eDSPlugin.ObserverEvent.PluginID;
		public readonly Image AppIcon = Properties.Resources.AppIcon;
		public readonly AlphaImageList AppHoverImage = new AlphaImageList();
		public readonly Image AppHoverTextImage = Properties.Resources.AppText;
		public readonly Image AppFormImage = Properties.Resources.AppIcon;
		public readonly Image AppFormTextImage = Properties.Resources.AppText;
		public readonly Cursor AppDNDCursor = Cursors.Hand;
		/// <summary>
		/// volatile makes a write from one thread visible to readers on other threads without a
		/// lock.
		/// </summary>
		public volatile bool Ready;
		public volatile string Tooltip;

		public PluginInformation()
		{
			// The version string comes from this assembly's metadata, so it changes only when the
			// assembly is rebuilt with a new version.
			Version.Add(typeof(PluginInformation).Assembly.GetName().Version.ToString());
			AppHoverImage.Add(Properties.Resources.AppIcon);
			AppHoverImage.Add(Properties.Resources.AppHoverIcon);
			try
			{
				PSDInfo.RefreshClassOnly();
			}
			catch (PluginException)
			{
			}
			catch (System.DllNotFoundException)
			{
			}
			// The tooltip is captured once here. Widget calls GetToolTip again for a current value
			// instead of reading this field.
			Tooltip = GetToolTip();
		}

		public string AppName
		{
			get { return eDSEnvironment.get_INIValue("eDSmanager", "lbAppName"); }
		}

		/// <summary>
		/// The drive's status: open with its letter, or closed.
		/// </summary>
		public string GetToolTip()
		{
			if (PSDInfo.IsOpen)
			{
				// For example, an open drive with device name "E:" gives the stPSDOpen text, one
				// space, then "E:".
				return eDSEnvironment.get_INIValue("eDSmanager", "stPSDOpen") + " " + PSDInfo.DeviceName;
			}
			return eDSEnvironment.get_INIValue("eDSmanager", "stPSDClosed");
		}
	}
}
