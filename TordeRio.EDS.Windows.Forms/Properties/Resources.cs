/*
 * Reads bitmaps embedded in the assembly by name through one ResourceManager, which is created on
 * first use and kept in resourceMan. Each property calls GetObject with its own name and casts the
 * result to Bitmap. MessageForm picks its icon from eight of these bitmaps by tagICONTYPE, and
 * FirstSetupInputForm shows key.
 */
namespace TordeRio.EDS.Windows.Forms.Properties
{
    using System.Drawing;

    /// <summary>
    ///   The library's images (Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Null until ResourceManager is first read, then reused by every property.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name must match the name of the embedded resources. Otherwise the
                    // first GetObject call fails with MissingManifestResourceException.
                    resourceMan = new global::System.Resources.ResourceManager("TordeRio.EDS.Windows.Forms.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap ET_FP_Enroll_S
        {
            // GetObject returns null for a name not found in the resources, and the cast then
            // gives null. A resource of another type makes the cast throw InvalidCastException.
            get { return (Bitmap)ResourceManager.GetObject("ET_FP_Enroll_S"); }
        }

        internal static Bitmap ET_FP_Enroll_OK_S
        {
            get { return (Bitmap)ResourceManager.GetObject("ET_FP_Enroll_OK_S"); }
        }

        internal static Bitmap ET_FP_Enroll_Error_S
        {
            get { return (Bitmap)ResourceManager.GetObject("ET_FP_Enroll_Error_S"); }
        }

        internal static Bitmap FP_BG_Disable_S
        {
            get { return (Bitmap)ResourceManager.GetObject("FP_BG_Disable_S"); }
        }

        internal static Bitmap FP_BG
        {
            get { return (Bitmap)ResourceManager.GetObject("FP_BG"); }
        }

        internal static Bitmap FP_ICON
        {
            get { return (Bitmap)ResourceManager.GetObject("FP_ICON"); }
        }

        /// <summary>
        /// MessageForm's icons array lists warning, error, help, info, encrypt, decrypt, psd and
        /// key in that order and indexes it by (int)tagICONTYPE.
        /// </summary>
        internal static Bitmap warning
        {
            get { return (Bitmap)ResourceManager.GetObject("warning"); }
        }

        internal static Bitmap error
        {
            get { return (Bitmap)ResourceManager.GetObject("error"); }
        }

        internal static Bitmap help
        {
            get { return (Bitmap)ResourceManager.GetObject("help"); }
        }

        internal static Bitmap info
        {
            get { return (Bitmap)ResourceManager.GetObject("info"); }
        }

        internal static Bitmap encrypt
        {
            get { return (Bitmap)ResourceManager.GetObject("encrypt"); }
        }

        internal static Bitmap decrypt
        {
            get { return (Bitmap)ResourceManager.GetObject("decrypt"); }
        }

        internal static Bitmap psd
        {
            get { return (Bitmap)ResourceManager.GetObject("psd"); }
        }

        /// <summary>
        /// Also the picture at the top left of FirstSetupInputForm.
        /// </summary>
        internal static Bitmap key
        {
            get { return (Bitmap)ResourceManager.GetObject("key"); }
        }

        internal static Bitmap eDataSecurity
        {
            get { return (Bitmap)ResourceManager.GetObject("eDataSecurity"); }
        }

        internal static Bitmap line
        {
            get { return (Bitmap)ResourceManager.GetObject("line"); }
        }

        internal static Bitmap Separation_TravelMate
        {
            get { return (Bitmap)ResourceManager.GetObject("Separation_TravelMate"); }
        }

        internal static Bitmap Separation_Aspire
        {
            get { return (Bitmap)ResourceManager.GetObject("Separation_Aspire"); }
        }

        internal static Bitmap Power_by_egis
        {
            get { return (Bitmap)ResourceManager.GetObject("Power_by_egis"); }
        }
    }
}
