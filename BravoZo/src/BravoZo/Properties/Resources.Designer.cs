namespace BravoZo.Properties {
    using global::System;
    
    
    /// <summary>
    ///   一個強類型資源類別，用於查詢當地語系化的字串等等。
    /// </summary>
    // 這個類別是自動產生的，職責是經由如 ResGen 或 Visual Studio 的工具類別
    // 的工具。若要加以修改，請編輯 .ResX 檔，然後重新執行 ResGen
    // 以便重新產生這個類別，或是重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   傳回此類別使用的快取的 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BravoZo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對象為所有
        ///   使用這個強類型資源類別的資源查閱。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetRejectButtonBitmap() {
            object obj = ResourceManager.GetObject("1_0_Reject_Buttom", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetAcceptButtonBitmap() {
            object obj = ResourceManager.GetObject("1_1_Accept_Buttom_3", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetModel110Bitmap() {
            object obj = ResourceManager.GetObject("2_2_110_Model_2", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap04() {
            object obj = ResourceManager.GetObject("Bitmap04", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetModel88Bitmap() {
            object obj = ResourceManager.GetObject("2_0_88_Model", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetGarrerelLogoBitmap() {
            object obj = ResourceManager.GetObject("GarrerelLogo_3", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetSettingBitmap() {
            object obj = ResourceManager.GetObject("2_3_Setting", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetProgramInfoBitmap() {
            object obj = ResourceManager.GetObject("2_4_Program_Info", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetModel22Bitmap() {
            object obj = ResourceManager.GetObject("2_1_22_Model", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetTranslatedBitmap() {
            object obj = ResourceManager.GetObject("2_translated", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetLogWatchIconBitmap() {
            object obj = ResourceManager.GetObject("2", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetGotItBitmap() {
            object obj = ResourceManager.GetObject("1_我知道_了", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetExportBitmap() {
            object obj = ResourceManager.GetObject("1_export", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetModelInfoBitmap() {
            object obj = ResourceManager.GetObject("1_Model_info", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetReportBitmap() {
            object obj = ResourceManager.GetObject("1_Report", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        internal static System.Drawing.Bitmap NG {
            get {
                object obj = ResourceManager.GetObject("NG", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetTranslatedTwBitmap() {
            object obj = ResourceManager.GetObject("2_translated_TW", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetDeleteButtonBitmap() {
            object obj = ResourceManager.GetObject("1_delete_button_3", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap PASS {
            get {
                object obj = ResourceManager.GetObject("PASS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetDockPanelBackgroundBitmap() {
            object obj = ResourceManager.GetObject("1", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetMachineInfoBitmap() {
            object obj = ResourceManager.GetObject("1_Machine_Info", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetMinimizeButtonBitmap() {
            object obj = ResourceManager.GetObject("Bitmap20", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetSuccessButtonBitmap() {
            object obj = ResourceManager.GetObject("1_success_button", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetMaximizeButtonBitmap() {
            object obj = ResourceManager.GetObject("Bitmap22", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap115_2() {
            object obj = ResourceManager.GetObject("115_2", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetCopyBitmap() {
            object obj = ResourceManager.GetObject("2_Copy", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.IO.UnmanagedMemoryStream 類型的當地語系化資源。
        /// </summary>
        internal static System.IO.UnmanagedMemoryStream Sound_NG {
            get {
                return ResourceManager.GetStream("NG_wav", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetSaveIconBitmap() {
            object obj = ResourceManager.GetObject("115_1", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetBitmap2_3_4() {
            object obj = ResourceManager.GetObject("2.3(4)", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetConnectedStatusBitmap() {
            object obj = ResourceManager.GetObject("1.1.3(1)", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetBlueIconBitmap() {
            object obj = ResourceManager.GetObject("Icon_blue", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetElrevelBitmap() {
            object obj = ResourceManager.GetObject("elrevel~", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetFailureBitmap() {
            object obj = ResourceManager.GetObject("Failure", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap GetResetBitmap() {
            object obj = ResourceManager.GetObject("Reset", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   查詢 System.Drawing.Bitmap 類型的當地語系化資源。
        /// </summary>
        internal static System.Drawing.Bitmap Disconnected {
            get {
                object obj = ResourceManager.GetObject("Disconnected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
