using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace ClickAssist
{
    /// <summary>
    /// Watches the pointer with a timer and does the chosen action once when it rests for the
    /// dwell time (iEventTime of MouseRing) within the threshold (tpic of ThresholdRect).
    /// Over the panel the action is always a left click, so that dwelling picks a button.
    /// </summary>
    public class MouseHook
    {
        // Auto click stopped (Start/Stop button); the panel still takes dwell clicks
        public static bool StopMode = false;

        // Action chosen on the panel
        public MouseEventMode EventMode = MouseEventMode.LEFT_CLICK;

        // Panel, ring and threshold box
        private Form panel;
        private MouseRing ring;
        private ThresholdRect rect;

        // Screen edge counter
        private MouseCenterCount centerCount = new MouseCenterCount();

        // Point where the pointer rests
        private Point ptRest;

        // A drag button is held down
        private bool bDragDown = false;

        // timer
        private Timer timerHook = null;

        // Constructor
        public MouseHook(Form panel, MouseRing ring, ThresholdRect rect)
        {
            this.panel = panel;
            this.ring = ring;
            this.rect = rect;

            timerHook = new Timer();
            timerHook.Interval = 50;  // 0.05 seconds
            timerHook.Tick += new EventHandler((_s, _e) => CheckMouse());
        } // MouseHook

        // Start watching
        public void Start()
        {
            ptRest = Cursor.Position;
            timerHook.Start();
        } // Start

        // Stop watching
        public void Stop()
        {
            timerHook.Stop();
        } // Stop

        // One check of the pointer
        public void CheckMouse()
        {
            Point pos = Cursor.Position;

            // Mouse over the panel
            Form1.bMouseOver = panel.Bounds.Contains(pos);

            // Third arrival at the screen edge
            if (centerCount.CheckBound(pos, DateTime.Now) == MouseEventMode.CENTER_MOVED)
            {
                DoEvent(MouseEventMode.CENTER_MOVED);
                pos = Cursor.Position;
            } // if

            // Moved beyond the threshold: the dwell starts again from here
            if ((Math.Abs(pos.X - ptRest.X) > rect.tpic) || (Math.Abs(pos.Y - ptRest.Y) > rect.tpic))
            {
                ptRest = pos;
                ring.iStartTimer = 0;
                ring.bStartTimer = false;
                rect.bMouseMove = true;
                rect.bClickMove = false;
                return;
            } // if

            // After a click, wait until the pointer moves on
            if (rect.bClickMove)
            {
                return;
            } // if

            // Resting
            ring.bStartTimer = true;
            if (ring.iStartTimer < ring.iEventTime)
            {
                return;
            } // if

            // Dwell time reached
            ring.iStartTimer = 0;
            ring.bStartTimer = false;
            if (MouseCenterCount.bCenterMouse)
            {
                return;
            } // if
            if (Form1.bMouseOver)
            {
                DoEvent(MouseEventMode.LEFT_CLICK);
            }
            else if (!StopMode)
            {
                DoEvent(EventMode);
            }
            else
            {
                return;
            } // if
            rect.bClicked = true;
            rect.bClickMove = true;
        } // CheckMouse

        // Do the action at the pointer
        //   mode action
        private void DoEvent(MouseEventMode mode)
        {
            switch (mode)
            {
                case MouseEventMode.LEFT_CLICK:
                    MouseEvent(WinAPI.MOUSEEVENTF_LEFTDOWN | WinAPI.MOUSEEVENTF_LEFTUP, 0);
                    break;
                case MouseEventMode.RIGHT_CLICK:
                    MouseEvent(WinAPI.MOUSEEVENTF_RIGHTDOWN | WinAPI.MOUSEEVENTF_RIGHTUP, 0);
                    break;
                case MouseEventMode.LEFT_DBLCLICK:
                    MouseEvent(WinAPI.MOUSEEVENTF_LEFTDOWN | WinAPI.MOUSEEVENTF_LEFTUP, 0);
                    MouseEvent(WinAPI.MOUSEEVENTF_LEFTDOWN | WinAPI.MOUSEEVENTF_LEFTUP, 0);
                    break;
                case MouseEventMode.LEFT_DRAG:
                    // First dwell presses, the next releases
                    MouseEvent(bDragDown ? WinAPI.MOUSEEVENTF_LEFTUP : WinAPI.MOUSEEVENTF_LEFTDOWN, 0);
                    bDragDown = !bDragDown;
                    break;
                case MouseEventMode.RIGHT_DRAG:
                    MouseEvent(bDragDown ? WinAPI.MOUSEEVENTF_RIGHTUP : WinAPI.MOUSEEVENTF_RIGHTDOWN, 0);
                    bDragDown = !bDragDown;
                    break;
                case MouseEventMode.WHEEL_UP:
                    MouseEvent(WinAPI.MOUSEEVENTF_WHEEL, WinAPI.WHEEL_DELTA);
                    break;
                case MouseEventMode.WHEEL_DOWN:
                    MouseEvent(WinAPI.MOUSEEVENTF_WHEEL, -WinAPI.WHEEL_DELTA);
                    break;
                case MouseEventMode.CENTER_MOVED:
                    // Pointer to the centre of the panel, countdown in the ring
                    Cursor.Position = new Point(panel.Left + panel.Width / 2, panel.Top + panel.Height / 2);
                    MouseRing.timerCount.Start();
                    Program.showMsg(Properties.Resources.MessageBox_PointingCenter
                        , Properties.Resources.MessageBox_PointingCenterTitle);
                    return;
                default:
                    return;
            } // switch

            // Click sound
            if (mode == MouseEventMode.LEFT_DBLCLICK)
            {
                PlaySound(Program.soundUserDblClick, Properties.Resources.dclick);
            }
            else
            {
                PlaySound(Program.soundUserClick, Properties.Resources.click);
            } // if
        } // DoEvent

        // mouse_event at the pointer
        private static void MouseEvent(uint flags, int data)
        {
            WinAPI.mouse_event(flags, 0, 0, data, UIntPtr.Zero);
        } // MouseEvent

        // Play the user sound file, or the built-in sound
        public static void PlaySound(string file, System.IO.Stream sound)
        {
            SoundPlayer player = (file != null) ? new SoundPlayer(file) : new SoundPlayer(sound);
            player.Play();
        } // PlaySound

    } // MouseHook
}
