using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClickAssist
{
    /// <summary>
    /// Counts how often the pointer newly arrives at an edge of its screen. The third arrival
    /// asks for the pointer to be brought to the centre of the panel; the count resets
    /// ZonoResetTime seconds after the last arrival.
    /// </summary>
    public class MouseCenterCount
    {
        // Number of arrivals at the screen edge (MouseRing colours 1 to 3)
        public static int nBoundCount = 0;

        // The pointer was brought to the centre and the countdown runs
        public static bool bCenterMouse = false;

        // Arrivals that bring the pointer to the centre
        public const int BOUND_MAX = 3;

        // The pointer was at an edge on the last check
        private bool bAtEdge = false;

        // Time of the last arrival
        private DateTime dtLastBound = DateTime.MinValue;

        // Check the pointer position
        //   pos pointer position
        //   now current time
        // Return value CENTER_MOVED when the pointer is to go to the centre, else MOUSE_MOVED
        public MouseEventMode CheckBound(Point pos, DateTime now)
        {
            // Reset after ZonoResetTime seconds without a new arrival
            if ((nBoundCount > 0) && (now >= dtLastBound.AddSeconds(Settings.Instance.ZonoResetTime)))
            {
                nBoundCount = 0;
                bCenterMouse = false;
            } // if

            // Is the pointer on an edge of its screen?
            Rectangle rc = Screen.FromPoint(pos).Bounds;
            bool bEdge = (pos.X <= rc.Left) || (pos.Y <= rc.Top)
                || (pos.X >= rc.Right - 1) || (pos.Y >= rc.Bottom - 1);

            // A new arrival counts while the countdown is not running
            MouseEventMode mode = MouseEventMode.MOUSE_MOVED;
            if (bEdge && !bAtEdge && !bCenterMouse)
            {
                nBoundCount++;
                dtLastBound = now;
                if (nBoundCount >= BOUND_MAX)
                {
                    bCenterMouse = true;
                    mode = MouseEventMode.CENTER_MOVED;
                } // if
            } // if
            bAtEdge = bEdge;

            return mode;
        } // CheckBound

    } // MouseCenterCount
}
