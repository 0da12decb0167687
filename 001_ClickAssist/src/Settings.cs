namespace ClickAssist
{
    /// <summary>
    /// Timing and threshold values of the auto click.
    /// </summary>
    public class Settings
    {
        private int _zonoResetTime;

        private int _eventTime;

        private int _thresholdPixel;

        // Default seconds of the centre countdown and of the edge count reset
        public const int DEFAULT_ZONORESETTIME = 15;

        // Default dwell time until the auto click (MouseRing counts 18 per tick)
        public const int DEFAULT_EVENTTIME = 1800;

        // Default threshold in pixels around the resting point
        public const int DEFAULT_THRESHOLDPIXEL = 10;

        // Seconds of the centre countdown and of the edge count reset
        public int ZonoResetTime
        {
            get { return _zonoResetTime; }
            set { _zonoResetTime = value; }
        }

        // Dwell time handed to MouseRing.iEventTime
        public int EventTime
        {
            get { return _eventTime; }
            set { _eventTime = value; }
        }

        // Threshold handed to ThresholdRect.tpic
        public int ThresholdPixel
        {
            get { return _thresholdPixel; }
            set { _thresholdPixel = value; }
        }

        // Constructor
        public Settings()
        {
            _zonoResetTime = DEFAULT_ZONORESETTIME;
            _eventTime = DEFAULT_EVENTTIME;
            _thresholdPixel = DEFAULT_THRESHOLDPIXEL;
        }

        // ○Settings instance (static)
        static Settings _instance;

        public static Settings Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Settings();
                }
                return _instance;
            }
        } // Instance

    } // Settings

} // ClickAssist
