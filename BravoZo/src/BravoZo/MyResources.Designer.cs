namespace BravoZo {
    using global::System;
    
    
    /// <summary>
    ///   Strongly typed access to the strings of MyResources.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MyResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MyResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BravoZo.MyResources", typeof(MyResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DefaultReseted {
            get {
                return ResourceManager.GetString("DefaultReseted", resourceCulture);
            }
        }
        
        internal static string ExceptionTest {
            get {
                return ResourceManager.GetString("ExceptionTest", resourceCulture);
            }
        }
        
        internal static string HelpAddr {
            get {
                return ResourceManager.GetString("HelpAddr", resourceCulture);
            }
        }
        
        internal static string Querymessageprompt_3 {
            get {
                return ResourceManager.GetString("Querymessageprompt_3", resourceCulture);
            }
        }
        
        internal static string title_Alert {
            get {
                return ResourceManager.GetString("title_Alert", resourceCulture);
            }
        }
    }
}
