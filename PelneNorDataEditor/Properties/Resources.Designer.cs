namespace PelneNor.DataEditor.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PelneNor.DataEditor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        
        internal static string EncodsList {
            get {
                return ResourceManager.GetString("EncodsList", resourceCulture);
            }
        }
        
        internal static string EncodeWebNames {
            get {
                return ResourceManager.GetString("EncodeWebNames", resourceCulture);
            }
        }
        
        internal static string EssentialDataRemove_Text {
            get {
                return ResourceManager.GetString("EssentialDataRemove_Text", resourceCulture);
            }
        }
        
        internal static string FileCouldNotOpen_Title {
            get {
                return ResourceManager.GetString("FileCouldNotOpen_Title", resourceCulture);
            }
        }
        
        internal static string FileNotFound_Text {
            get {
                return ResourceManager.GetString("FileNotFound_Text", resourceCulture);
            }
        }
        
        internal static string FileNotFound_Title {
            get {
                return ResourceManager.GetString("FileNotFound_Title", resourceCulture);
            }
        }
        
        internal static string FolderNotFound_Text {
            get {
                return ResourceManager.GetString("FolderNotFound_Text", resourceCulture);
            }
        }
        
        internal static string FolderNotFound_Title {
            get {
                return ResourceManager.GetString("FolderNotFound_Title", resourceCulture);
            }
        }
        
        internal static string InitLayerSetting_Text {
            get {
                return ResourceManager.GetString("InitLayerSetting_Text", resourceCulture);
            }
        }
        
        internal static string InitLayerSetting_Title {
            get {
                return ResourceManager.GetString("InitLayerSetting_Title", resourceCulture);
            }
        }
        
        internal static string InvalidOperation {
            get {
                return ResourceManager.GetString("InvalidOperation", resourceCulture);
            }
        }
        
        internal static string InvalidOperation_DataItemMove {
            get {
                return ResourceManager.GetString("InvalidOperation_DataItemMove", resourceCulture);
            }
        }
        
        internal static string Label_Column {
            get {
                return ResourceManager.GetString("Label_Column", resourceCulture);
            }
        }
        
        internal static string Label_Detail {
            get {
                return ResourceManager.GetString("Label_Detail", resourceCulture);
            }
        }
        
        internal static string Label_Detaset {
            get {
                return ResourceManager.GetString("Label_Detaset", resourceCulture);
            }
        }
        
        internal static string Label_Essential {
            get {
                return ResourceManager.GetString("Label_Essential", resourceCulture);
            }
        }
        
        internal static string Label_FixedValue {
            get {
                return ResourceManager.GetString("Label_FixedValue", resourceCulture);
            }
        }
        
        internal static string Label_Latitude {
            get {
                return ResourceManager.GetString("Label_Latitude", resourceCulture);
            }
        }
        
        internal static string Label_Longitude {
            get {
                return ResourceManager.GetString("Label_Longitude", resourceCulture);
            }
        }
        
        internal static string Label_Option {
            get {
                return ResourceManager.GetString("Label_Option", resourceCulture);
            }
        }
        
        internal static string Label_ResolutionMax {
            get {
                return ResourceManager.GetString("Label_ResolutionMax", resourceCulture);
            }
        }
        
        internal static string Label_ResolutionMin {
            get {
                return ResourceManager.GetString("Label_ResolutionMin", resourceCulture);
            }
        }
        
        internal static string Label_Ruler {
            get {
                return ResourceManager.GetString("Label_Ruler", resourceCulture);
            }
        }
        
        internal static string Label_Time {
            get {
                return ResourceManager.GetString("Label_Time", resourceCulture);
            }
        }
        
        internal static string Label_TimeFrom {
            get {
                return ResourceManager.GetString("Label_TimeFrom", resourceCulture);
            }
        }
        
        internal static string Label_TimeOptionClose {
            get {
                return ResourceManager.GetString("Label_TimeOptionClose", resourceCulture);
            }
        }
        
        internal static string Label_TimeOptionOpen {
            get {
                return ResourceManager.GetString("Label_TimeOptionOpen", resourceCulture);
            }
        }
        
        internal static string Label_TimeTo {
            get {
                return ResourceManager.GetString("Label_TimeTo", resourceCulture);
            }
        }
        
        internal static string Label_User {
            get {
                return ResourceManager.GetString("Label_User", resourceCulture);
            }
        }
        
        internal static string Label_Value {
            get {
                return ResourceManager.GetString("Label_Value", resourceCulture);
            }
        }
        
        internal static string LayerSaveStatus_DataGaneration {
            get {
                return ResourceManager.GetString("LayerSaveStatus_DataGaneration", resourceCulture);
            }
        }
        
        internal static string LayerSaveStatus_Error {
            get {
                return ResourceManager.GetString("LayerSaveStatus_Error", resourceCulture);
            }
        }
        
        internal static string LayerSaveStatus_GTMGaneration {
            get {
                return ResourceManager.GetString("LayerSaveStatus_GTMGaneration", resourceCulture);
            }
        }
        
        internal static string LayerSaveStatus_Success {
            get {
                return ResourceManager.GetString("LayerSaveStatus_Success", resourceCulture);
            }
        }
        
        internal static string LayerStyleSampleText {
            get {
                return ResourceManager.GetString("LayerStyleSampleText", resourceCulture);
            }
        }
        
        internal static string NoLayerTitle_Text {
            get {
                return ResourceManager.GetString("NoLayerTitle_Text", resourceCulture);
            }
        }
        
        internal static string NoLayerTitle_Title {
            get {
                return ResourceManager.GetString("NoLayerTitle_Title", resourceCulture);
            }
        }
        
        internal static string SameKey_Text {
            get {
                return ResourceManager.GetString("SameKey_Text", resourceCulture);
            }
        }
    }
}
