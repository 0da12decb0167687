namespace ClickAssist.Properties {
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
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ClickAssist.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型付けされたこのリソース クラスを使用して、すべての resource lookup 操作の現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.IO.UnmanagedMemoryStream に型指定された System.IO.UnmanagedMemoryStream のローカライズされたリソースを検索します。
        /// </summary>
        public static System.IO.UnmanagedMemoryStream click {
            get {
                return ResourceManager.GetStream("click", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap ClickMarker {
            get {
                object obj = ResourceManager.GetObject("ClickMarker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.IO.UnmanagedMemoryStream に型指定された System.IO.UnmanagedMemoryStream のローカライズされたリソースを検索します。
        /// </summary>
        public static System.IO.UnmanagedMemoryStream dclick {
            get {
                return ResourceManager.GetStream("dclick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Keybord {
            get {
                object obj = ResourceManager.GetObject("Keybord", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap KeybordSelect {
            get {
                object obj = ResourceManager.GetObject("KeybordSelect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LClick {
            get {
                object obj = ResourceManager.GetObject("LClick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LClickSelect {
            get {
                object obj = ResourceManager.GetObject("LClickSelect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LDouble {
            get {
                object obj = ResourceManager.GetObject("LDouble", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LDoubleLock {
            get {
                object obj = ResourceManager.GetObject("LDoubleLock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LDoubleSelect {
            get {
                object obj = ResourceManager.GetObject("LDoubleSelect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LDrag {
            get {
                object obj = ResourceManager.GetObject("LDrag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LDragDis {
            get {
                object obj = ResourceManager.GetObject("LDragDis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LDragLock {
            get {
                object obj = ResourceManager.GetObject("LDragLock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LDragLock2 {
            get {
                object obj = ResourceManager.GetObject("LDragLock2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LDragSelect {
            get {
                object obj = ResourceManager.GetObject("LDragSelect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap LDragSelect2 {
            get {
                object obj = ResourceManager.GetObject("LDragSelect2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string MessageBox_ClickassistClosing {
            get {
                return ResourceManager.GetString("MessageBox_ClickassistClosing", resourceCulture);
            }
        }
        
        public static string MessageBox_LicenseClose {
            get {
                return ResourceManager.GetString("MessageBox_LicenseClose", resourceCulture);
            }
        }
        
        public static string MessageBox_PointingCenter {
            get {
                return ResourceManager.GetString("MessageBox_PointingCenter", resourceCulture);
            }
        }
        
        public static string MessageBox_PointingCenterTitle {
            get {
                return ResourceManager.GetString("MessageBox_PointingCenterTitle", resourceCulture);
            }
        }
        
        public static string MessageBox_SettingDefault {
            get {
                return ResourceManager.GetString("MessageBox_SettingDefault", resourceCulture);
            }
        }
        
        public static string MessageBox_SettingLeftClick {
            get {
                return ResourceManager.GetString("MessageBox_SettingLeftClick", resourceCulture);
            }
        }
        
        public static string MessageBox_SettingSubPanel {
            get {
                return ResourceManager.GetString("MessageBox_SettingSubPanel", resourceCulture);
            }
        }
        
        public static string MessageBox_SettingTime {
            get {
                return ResourceManager.GetString("MessageBox_SettingTime", resourceCulture);
            }
        }
        
        public static string MessageBox_Title {
            get {
                return ResourceManager.GetString("MessageBox_Title", resourceCulture);
            }
        }
        
        public static string MessageBox_Trial1min {
            get {
                return ResourceManager.GetString("MessageBox_Trial1min", resourceCulture);
            }
        }
        
        public static string MessageBox_Trial1minTitle {
            get {
                return ResourceManager.GetString("MessageBox_Trial1minTitle", resourceCulture);
            }
        }
        
        public static string MessageBox_TrialEnd {
            get {
                return ResourceManager.GetString("MessageBox_TrialEnd", resourceCulture);
            }
        }
        
        public static string MessageBox_TrialEndTitle {
            get {
                return ResourceManager.GetString("MessageBox_TrialEndTitle", resourceCulture);
            }
        }
        
        public static string MessageBox_TrialStart {
            get {
                return ResourceManager.GetString("MessageBox_TrialStart", resourceCulture);
            }
        }
        
        public static string MessageBox_TrialStartTitle {
            get {
                return ResourceManager.GetString("MessageBox_TrialStartTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap MouseClick {
            get {
                object obj = ResourceManager.GetObject("MouseClick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap RClick {
            get {
                object obj = ResourceManager.GetObject("RClick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap RClickLock {
            get {
                object obj = ResourceManager.GetObject("RClickLock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap RClickSelect {
            get {
                object obj = ResourceManager.GetObject("RClickSelect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap RDrag {
            get {
                object obj = ResourceManager.GetObject("RDrag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap RDragDis {
            get {
                object obj = ResourceManager.GetObject("RDragDis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap RDragLock {
            get {
                object obj = ResourceManager.GetObject("RDragLock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap RDragLock2 {
            get {
                object obj = ResourceManager.GetObject("RDragLock2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap RDragSelect {
            get {
                object obj = ResourceManager.GetObject("RDragSelect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap RDragSelect2 {
            get {
                object obj = ResourceManager.GetObject("RDragSelect2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Setting {
            get {
                object obj = ResourceManager.GetObject("Setting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SettingSelect {
            get {
                object obj = ResourceManager.GetObject("SettingSelect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SmallMouse {
            get {
                object obj = ResourceManager.GetObject("SmallMouse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Start {
            get {
                object obj = ResourceManager.GetObject("Start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap Stop {
            get {
                object obj = ResourceManager.GetObject("Stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SubLClick {
            get {
                object obj = ResourceManager.GetObject("SubLClick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SubLClick_LClick {
            get {
                object obj = ResourceManager.GetObject("SubLClick_LClick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap SubLClick_Sub {
            get {
                object obj = ResourceManager.GetObject("SubLClick_Sub", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.IO.UnmanagedMemoryStream に型指定された System.IO.UnmanagedMemoryStream のローカライズされたリソースを検索します。
        /// </summary>
        public static System.IO.UnmanagedMemoryStream subpanelpopup {
            get {
                return ResourceManager.GetStream("subpanelpopup", resourceCulture);
            }
        }
        
        public static string Version_Freeware {
            get {
                return ResourceManager.GetString("Version_Freeware", resourceCulture);
            }
        }
        
        public static string Version_FreewareText {
            get {
                return ResourceManager.GetString("Version_FreewareText", resourceCulture);
            }
        }
        
        public static string Version_LicenseNo {
            get {
                return ResourceManager.GetString("Version_LicenseNo", resourceCulture);
            }
        }
        
        public static string Version_MCode {
            get {
                return ResourceManager.GetString("Version_MCode", resourceCulture);
            }
        }
        
        public static string Version_PassCode {
            get {
                return ResourceManager.GetString("Version_PassCode", resourceCulture);
            }
        }
        
        public static string Version_Payware {
            get {
                return ResourceManager.GetString("Version_Payware", resourceCulture);
            }
        }
        
        public static string Version_PaywareText {
            get {
                return ResourceManager.GetString("Version_PaywareText", resourceCulture);
            }
        }
        
        public static string Version_ProductName {
            get {
                return ResourceManager.GetString("Version_ProductName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap WheelDown {
            get {
                object obj = ResourceManager.GetObject("WheelDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap WheelDownDis {
            get {
                object obj = ResourceManager.GetObject("WheelDownDis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap WheelDownLock {
            get {
                object obj = ResourceManager.GetObject("WheelDownLock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap WheelDownSelect {
            get {
                object obj = ResourceManager.GetObject("WheelDownSelect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap WheelUp {
            get {
                object obj = ResourceManager.GetObject("WheelUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap WheelUpDis {
            get {
                object obj = ResourceManager.GetObject("WheelUpDis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap WheelUpLock {
            get {
                object obj = ResourceManager.GetObject("WheelUpLock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定された System.Drawing.Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Bitmap WheelUpSelect {
            get {
                object obj = ResourceManager.GetObject("WheelUpSelect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
