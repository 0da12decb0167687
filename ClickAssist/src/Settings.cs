namespace ClickAssist
{
    /// <summary>
    /// Timing and threshold values of the auto click.
    /// </summary>
    public class Settings
    {
        // Seconds of the centre countdown and of the edge count reset
        public int ZonoResetTime { get; } = 15;

        // Dwell time handed to MouseRing.iEventTime (MouseRing counts 18 per tick)
        public int EventTime { get; } = 1800;

        // Threshold in pixels around the resting point, handed to ThresholdRect.tpic
        public int ThresholdPixel { get; } = 10;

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
