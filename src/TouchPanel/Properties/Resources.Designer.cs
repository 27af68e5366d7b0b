namespace TouchPanel.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up the images of Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TouchPanel.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap cancel {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cancel")));
            }
        }
        
        internal static System.Drawing.Bitmap ok {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ok")));
            }
        }
    }
}
