namespace valtaTor.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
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
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("valtaTor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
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
        
        internal static string ButtonUpdate_Text1 {
            get {
                return ResourceManager.GetString("ButtonUpdate_Text1", resourceCulture);
            }
        }
        
        internal static string ButtonUpdate_Text2 {
            get {
                return ResourceManager.GetString("ButtonUpdate_Text2", resourceCulture);
            }
        }
        
        internal static string Download_BarText {
            get {
                return ResourceManager.GetString("Download_BarText", resourceCulture);
            }
        }
        
        internal static string Download_FormTitle {
            get {
                return ResourceManager.GetString("Download_FormTitle", resourceCulture);
            }
        }
        
        internal static string Download_LblText {
            get {
                return ResourceManager.GetString("Download_LblText", resourceCulture);
            }
        }
        
        internal static string Download_TxtTitle1 {
            get {
                return ResourceManager.GetString("Download_TxtTitle1", resourceCulture);
            }
        }
        
        internal static string Download_TxtTitle2 {
            get {
                return ResourceManager.GetString("Download_TxtTitle2", resourceCulture);
            }
        }
        
        internal static string Form1_TxtMsg1 {
            get {
                return ResourceManager.GetString("Form1_TxtMsg1", resourceCulture);
            }
        }
        
        internal static string Form1_TxtMsg2 {
            get {
                return ResourceManager.GetString("Form1_TxtMsg2", resourceCulture);
            }
        }
        
        internal static string Form2_RedText {
            get {
                return ResourceManager.GetString("Form2_RedText", resourceCulture);
            }
        }
        
        internal static string Form3_TxtMsg1 {
            get {
                return ResourceManager.GetString("Form3_TxtMsg1", resourceCulture);
            }
        }
        
        internal static string Forn3_TxtMsg2 {
            get {
                return ResourceManager.GetString("Forn3_TxtMsg2", resourceCulture);
            }
        }
        
        internal static string MeseageBox_OnlineErr {
            get {
                return ResourceManager.GetString("MeseageBox_OnlineErr", resourceCulture);
            }
        }
        
        internal static string MessageBox_DownloadErr1 {
            get {
                return ResourceManager.GetString("MessageBox_DownloadErr1", resourceCulture);
            }
        }
        
        internal static string MessageBox_DownloadErr2 {
            get {
                return ResourceManager.GetString("MessageBox_DownloadErr2", resourceCulture);
            }
        }
        
        internal static string MessageBox_NotVersion {
            get {
                return ResourceManager.GetString("MessageBox_NotVersion", resourceCulture);
            }
        }
        
        internal static string NotifyIcon_Message {
            get {
                return ResourceManager.GetString("NotifyIcon_Message", resourceCulture);
            }
        }
    }
}
