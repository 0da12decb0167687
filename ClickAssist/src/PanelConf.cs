/*
 * Holds the panel names and color names in one shared instance and moves them to and from an XML
 * file. Instance is created with the built-in defaults on first read, and SetDefault writes those
 * defaults back into it. LoadFromXmlFile replaces Instance with a new object from XmlSerializer,
 * so a reference taken earlier keeps the old values. The colors are kept as names, which the
 * drawing forms turn into colors with Color.FromName.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace ClickAssist
{
    /// <summary>
    /// XmlSerializer works through the public parameterless constructor and the public read-write
    /// properties; the private fields are not written themselves.
    /// </summary>
    [Serializable()]
    public class PanelConf
    {
        private string _panelName;

        private string _panelEnglish;

        /// <summary>
        /// Color names are stored as given, without checking that they name a known color.
        /// </summary>
        private string _mouseRingColor;

        private string _eventRingColor;

        private string _centerRingColor1;

        private string _centerRingColor2;

        private string _centerRingColor3;

        private string _thresholdRectColor1;

        private string _thresholdRectColor2;

        // Default value of panel name
        public const string DEFAULT_PANELNAME = "標準";

        // Default value of panel English
        public const string DEFAULT_PANELENGLISH = "Default";

        // Default value of mouse ring color
        public const string DEFAULT_MOUSERINGCOLOR = "GreenYellow";

        // Default of event ring color
        public const string DEFAULT_EVENTRINGCOLOR = "Orange";

        // Default of Center distance 1 ring color
        public const string DEFAULT_CENTERRINGCOLOR1 = "Blue";

        // Default of Center distance 2 ring color
        public const string DEFAULT_CENTERRINGCOLOR2 = "Purple";

        // Default of Center distance 3 ring color
        public const string DEFAULT_CENTERRINGCOLOR3 = "Red";

        // Default of ThresholdRect color 1
        public const string DEFAULT_THRESHOLDRECTCOLOR1 = "Blue";

        // Defaut of ThresholdRect color 2
        public const string DEFAULT_THRESHOLDRECTCOLOR2 = "Red";


        // Panel name
        public string PanelName
        {
            get { return _panelName; }
            set { _panelName = value; }
        }

        // Panel English
        public string PanelEnglish
        {
            get { return _panelEnglish; }
            set { _panelEnglish = value; }
        }

        // Mouse ring color
        public string MouseRingColor
        {
            get { return _mouseRingColor; }
            set { _mouseRingColor = value; }
        }

        // Event ring color
        public string EventRingColor
        {
            get { return _eventRingColor; }
            set { _eventRingColor = value; }
        }

        // Center distance 1 ring color
        public string CenterRingColor1
        {
            get { return _centerRingColor1; }
            set { _centerRingColor1 = value; }
        }

        // Center distance 2 ning color
        public string CenterRingColor2
        {
            get { return _centerRingColor2; }
            set { _centerRingColor2 = value; }
        }

        // Center distance 3 ring color
        public string CenterRingColor3
        {
            get { return _centerRingColor3; }
            set { _centerRingColor3 = value; }
        }

        // ThresholdRect1 color
        public string ThresholdRectColor1
        {
            get { return _thresholdRectColor1; }
            set { _thresholdRectColor1 = value; }
        }

        // ThresholdRect2 color
        public string ThresholdRectColor2
        {
            get { return _thresholdRectColor2; }
            set { _thresholdRectColor2 = value; }
        }


        /// <summary>
        /// Deserialization runs this first, so any element missing from the file keeps its default.
        /// </summary>
        public PanelConf()
        {
            _panelName = DEFAULT_PANELNAME;
            _panelEnglish = DEFAULT_PANELENGLISH;
            _mouseRingColor = DEFAULT_MOUSERINGCOLOR;
            _eventRingColor = DEFAULT_EVENTRINGCOLOR;
            _centerRingColor1 = DEFAULT_CENTERRINGCOLOR1;
            _centerRingColor2 = DEFAULT_CENTERRINGCOLOR2;
            _centerRingColor3 = DEFAULT_CENTERRINGCOLOR3;
            _thresholdRectColor1 = DEFAULT_THRESHOLDRECTCOLOR1;
            _thresholdRectColor2 = DEFAULT_THRESHOLDRECTCOLOR2;
        }

        // Set as default value (static)            
        public static void SetDefault()
        {
            // Writes into the existing instance, creating it first if needed, so every holder of
            // that reference sees the defaults.
            Instance.PanelName = PanelConf.DEFAULT_PANELNAME;
            Instance.PanelEnglish = PanelConf.DEFAULT_PANELENGLISH;
            Instance.MouseRingColor = PanelConf.DEFAULT_MOUSERINGCOLOR;
            Instance.EventRingColor = PanelConf.DEFAULT_EVENTRINGCOLOR;
            Instance.CenterRingColor1 = PanelConf.DEFAULT_CENTERRINGCOLOR1;
            Instance.CenterRingColor2 = PanelConf.DEFAULT_CENTERRINGCOLOR2;
            Instance.CenterRingColor3 = PanelConf.DEFAULT_CENTERRINGCOLOR3;
            Instance.ThresholdRectColor1 = PanelConf.DEFAULT_THRESHOLDRECTCOLOR1;
            Instance.ThresholdRectColor2 = PanelConf.DEFAULT_THRESHOLDRECTCOLOR2;
        }


        // ○PanelConfインスタンス読込み(静的)
        [NonSerialized()]
        static PanelConf _instance;

        /// <summary>
        /// Static and marked to be ignored, so it is never written to the file. The getter creates
        /// a default object on demand; after the setter is given null, the next read makes a fresh
        /// default.
        /// </summary>
        [XmlIgnore()]
        public static PanelConf Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PanelConf();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        } // Instance

        // XmlSerializerでXMLファイルから読み込む            
        public static int LoadFromXmlFile(string fileName)
        {
            // The file is read as UTF-8. Instance is assigned only after a successful read, so on
            // any failure it keeps its previous value.
            try
            {
                //XmlSerializerオブジェクトを作成
                //オブジェクトの型を指定する
                System.Xml.Serialization.XmlSerializer serializer =
                    new System.Xml.Serialization.XmlSerializer(typeof(PanelConf));
                //読み込むファイルを開く
                using (System.IO.StreamReader sr = new System.IO.StreamReader(
                    fileName, new System.Text.UTF8Encoding(false)))
                {
                    //XMLファイルから読み込み、逆シリアル化する
                    object obj = serializer.Deserialize(sr);
                    //ファイルを閉じる
                    sr.Close();
                    //XMLファイルから作成したオブジェクトをキャスト 
                    Instance = (PanelConf)obj;
                }
            }
            catch (FileNotFoundException)
            {
                // 合致するファイルが存在しない            
                return -1;
            }
            catch
            {
                // パースエラー
            }

            // Returns -1 only for FileNotFoundException; success and every other failure, such as
            // a parse error or a missing folder, all return 0.
            return 0;
        } // LoadFromXmlFile

        // XmlSerializerでXMLファイルに書き込む            
        public static void SaveToXmlFile(string fileName)
        {
            // Writes through the Instance getter, so saving before any load or change writes the
            // defaults. An existing file is overwritten as UTF-8 without a byte order mark, and
            // any failure is swallowed without a signal to the caller.
            try
            {
                // XmlSerializerオブジェクトを作成
                // オブジェクトの型を指定する
                System.Xml.Serialization.XmlSerializer serializer =
                    new System.Xml.Serialization.XmlSerializer(typeof(PanelConf));
                // 書き込むファイルを開く（UTF-8 BOM無し）
                System.IO.StreamWriter sw = new System.IO.StreamWriter(
                    fileName, false, new System.Text.UTF8Encoding(false));
                // シリアル化し、XMLファイルに保存する
                serializer.Serialize(sw, Instance);
                // ファイルを閉じる
                sw.Close();
            }
            catch
            {
                // 書式エラー
            }
        } // SaveToXmlFile

    } // PanelConf

} // ClickAssist
