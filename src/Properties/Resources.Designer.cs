//------------------------------------------------------------------------------
// Strongly typed access to Properties/Resources.resx; the images are blank placeholders.
//------------------------------------------------------------------------------

namespace LanviRio.Properties {
    using System;

    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LanviRio.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap help_pro {
            get {
                object obj = ResourceManager.GetObject("help_pro", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sq_br_first_icon_24 {
            get {
                object obj = ResourceManager.GetObject("sq_br_first_icon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sq_br_prev_icon_24 {
            get {
                object obj = ResourceManager.GetObject("sq_br_prev_icon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sq_br_next_icon_24 {
            get {
                object obj = ResourceManager.GetObject("sq_br_next_icon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sq_br_last_icon_24 {
            get {
                object obj = ResourceManager.GetObject("sq_br_last_icon_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
