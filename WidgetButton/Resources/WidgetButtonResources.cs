namespace WidgetButton.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal sealed class WidgetButtonResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        private WidgetButtonResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Builds the manager only once and caches it. A race can build it twice, but the
                // instances are equivalent.
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WidgetButton.WidgetButton", global::System.Reflection.Assembly.GetExecutingAssembly());
                    // Makes sure the new manager is fully constructed before other threads can see
                    // it through the field.
                    global::System.Threading.Thread.MemoryBarrier();
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // When this is null, lookups use the current thread's UI culture.
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BtnHoveredL {
            get {
                // Looks up the bitmap by its resource name. The cast yields null when that name is
                // absent, and throws if the stored object is not a Bitmap.
                object obj = ResourceManager.GetObject("BtnHoveredL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BtnHoveredM {
            get {
                object obj = ResourceManager.GetObject("BtnHoveredM", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BtnHoveredR {
            get {
                object obj = ResourceManager.GetObject("BtnHoveredR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BtnNormalL {
            // OnSizeChanged reads the normal left and right slices to set the minimum width.
            get {
                object obj = ResourceManager.GetObject("BtnNormalL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BtnNormalM {
            // OnSizeChanged uses the height of the normal middle slice as the minimum button
            // height.
            get {
                object obj = ResourceManager.GetObject("BtnNormalM", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BtnNormalR {
            get {
                object obj = ResourceManager.GetObject("BtnNormalR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
