namespace ValleVo.Properties {
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    using System.Resources;
    using System.Globalization;
    using System.ComponentModel;
    using System.Drawing;
    
    [DebuggerNonUserCode()]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("ValleVo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static Bitmap accept {
            get {
                object obj = ResourceManager.GetObject("accept", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap add {
            get {
                object obj = ResourceManager.GetObject("add", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap cancel {
            get {
                object obj = ResourceManager.GetObject("cancel", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap CompanyLogo1024 {
            get {
                object obj = ResourceManager.GetObject("CompanyLogo1024", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap DO {
            get {
                object obj = ResourceManager.GetObject("DO", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap LaunchPadSplashScreen {
            get {
                object obj = ResourceManager.GetObject("LaunchPadSplashScreen", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap ping {
            get {
                object obj = ResourceManager.GetObject("ping", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap saveAs {
            get {
                object obj = ResourceManager.GetObject("saveAs", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
        
        internal static Bitmap undo {
            get {
                object obj = ResourceManager.GetObject("undo", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
    }
}
