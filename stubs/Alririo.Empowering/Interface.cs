// Stand-in for the Empowering Technology launcher's framework: the plug-in interface
// (Alririo.Empowering.Framework.Interface) that the launcher loads plug-ins through.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace Alririo.Empowering.Framework.Interface
{
	/// <summary>The parts of a plug-in's face that an update names.</summary>
	public enum Component
	{
		APP_ICONTEXT,
		APP_WIDGETTOOLTIP
	}

	public class UpdateEventArgs : EventArgs
	{
		public int ID;
		public Collection<Component> UpdateObjects;
	}

	public static class IPluginDelegates
	{
		public delegate void UpdateHandler(object sender, UpdateEventArgs args);
	}

	/// <summary>The features a plug-in offers the launcher.</summary>
	public class AppFeatureCollection : Collection<string>
	{
	}

	/// <summary>The frames of an animated image with alpha.</summary>
	public class AlphaImageList : Collection<Image>
	{
	}

	/// <summary>What the launcher asks of a plug-in.</summary>
	public interface IPlugin
	{
		AppFeatureCollection AppFeatures { get; }
		string AppName { get; }
		StringCollection Version { get; }
		int ID { get; }
		Image AppIcon { get; }
		AlphaImageList AppHoverImage { get; }
		int AppHoverImageInterval { get; }
		Image AppHoverTextImage { get; }
		Image AppFormImage { get; }
		Image AppFormTextImage { get; }
		Cursor AppDNDCursor { get; }
		ArrayList AppFuncBtns { get; }
		bool Ready { get; }
		string Tooltip { get; }
		Form Widget { get; }
		UserControl AppPage { get; }
		void ShowWidget();
		void HideWidget();
		void CloseWidget();
		void ShowPage();
		void HidePage();
		void ClosePage();
		event IPluginDelegates.UpdateHandler OnUpdateApp;
		void BarCloseHandler(object sender, EventArgs args);
		void LaunchHelp();
	}
}
