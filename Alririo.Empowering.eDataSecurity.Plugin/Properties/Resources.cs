/*
 * Gives typed access to the plug-in's embedded bitmaps. Every property looks up its name in a
 * single ResourceManager and casts the result to Bitmap. The manager is created on first use over
 * this assembly's Properties.Resources resource set. GetObject returns null for a name it does not
 * find, so a renamed resource yields a null property rather than an exception.
 */
namespace Alririo.Empowering.eDataSecurity.Plugin.Properties
{
    using System.Drawing;

    /// <summary>
    ///   The plug-in's images (Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created lazily. Its base name must match the embedded resource
                // set's name, or every lookup throws MissingManifestResourceException.
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Alririo.Empowering.eDataSecurity.Plugin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap SecureDiscIcon_D
        {
            // Each read calls GetObject again instead of returning a cached image. For example,
            // PluginInformation reads AppIcon for two fields and AppText for two.
            get { return (Bitmap)ResourceManager.GetObject("SecureDiscIcon_D"); }
        }

        internal static Bitmap SecureDiscIcon_H
        {
            get { return (Bitmap)ResourceManager.GetObject("SecureDiscIcon_H"); }
        }

        internal static Bitmap SecureDiscIcon_N
        {
            get { return (Bitmap)ResourceManager.GetObject("SecureDiscIcon_N"); }
        }

        internal static Bitmap SecureDiscIcon_P
        {
            get { return (Bitmap)ResourceManager.GetObject("SecureDiscIcon_P"); }
        }

        internal static Bitmap Security_D
        {
            get { return (Bitmap)ResourceManager.GetObject("Security_D"); }
        }

        internal static Bitmap Security_H
        {
            get { return (Bitmap)ResourceManager.GetObject("Security_H"); }
        }

        internal static Bitmap Security_N
        {
            get { return (Bitmap)ResourceManager.GetObject("Security_N"); }
        }

        internal static Bitmap Security_P
        {
            get { return (Bitmap)ResourceManager.GetObject("Security_P"); }
        }

        /// <summary>
        /// The string key must equal the resource's name exactly as spelled in the resource file,
        /// whatever the property is called.
        /// </summary>
        internal static Bitmap Arror_N
        {
            get { return (Bitmap)ResourceManager.GetObject("Arror_N"); }
        }

        internal static Bitmap SpLine_560
        {
            get { return (Bitmap)ResourceManager.GetObject("SpLine_560"); }
        }

        internal static Bitmap Power_by_egis
        {
            get { return (Bitmap)ResourceManager.GetObject("Power_by_egis"); }
        }

        /// <summary>
        /// Used by PluginInformation both as the launcher icon and as the first image of the hover
        /// list.
        /// </summary>
        internal static Bitmap AppIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("AppIcon"); }
        }

        internal static Bitmap AppHoverIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("AppHoverIcon"); }
        }

        internal static Bitmap AppText
        {
            get { return (Bitmap)ResourceManager.GetObject("AppText"); }
        }
    }
}
