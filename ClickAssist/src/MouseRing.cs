/*
 * Draws a ring around the mouse cursor on a borderless, click-through, always-on-top window that
 * follows the cursor. On load it creates one Graphics for the window and scales it by the screen
 * DPI. It then starts a ring timer whose tick moves the window and draws three things: the outer
 * ring, a progress arc for the automatic-click countdown, and a small mouse icon. Colors come from
 * PanelConf and the bound count in MouseCenterCount. A second, static one-second timer is created
 * stopped; while MouseCenterCount.bCenterMouse is set it draws a red countdown, and it stops
 * itself once the flag clears. Public flags set by callers choose what each tick draws, and
 * setRingTimer restarts or idles the ring timer after they change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClickAssist
{
    public class MouseRing : Form
    {
        // Display the ring
        public bool bShowRing = false;
        /// <summary>
        /// When set together with bClickAuto, each tick draws the countdown. Together with
        /// bShowRing, it also selects the thicker ring pen.
        /// </summary>
        public bool bShowEvent = false;
        /// <summary>
        /// Also decides the icon branch: while set, the click icon is erased instead of drawn.
        /// </summary>
        public bool bClickAuto = false;
        public bool bShowLIcon = false;
        /// <summary>
        /// The arc is drawn only while this is set and the angle has reached 90 degrees.
        /// </summary>
        public bool bStartTimer = false;
        /// <summary>
        /// Full countdown length in the units of iStartTimer; the arc angle is 360 * iStartTimer /
        /// iEventTime.
        /// </summary>
        public int iEventTime = 0;
        /// <summary>
        /// Grows by TimeValue on each tick that reaches the arc branch; it is never reset in this
        /// class.
        /// </summary>
        public int iStartTimer = 0;
        /// <summary>
        /// Records whether the icon is on screen, so the window is refreshed to erase it once
        /// rather than on every tick.
        /// </summary>
        private bool bLeftClickGif = false;
        /// <summary>
        /// Example: with iEventTime 1800, 25 arc ticks bring iStartTimer to 450 and the angle to
        /// 90, and 100 ticks bring it to 1800 and 360.
        /// </summary>
        private const int TimeValue = 18;


        // Arc angle
        private int Angle = 0;

        //timer
        private Timer timerRing = null;

        //Graphics
        private Graphics gc = null;

        // Display timer for zero-passed-center
        public static Timer timerCount = null;
        /// <summary>
        /// A value of 0 or below makes the next countdown tick reload it from
        /// Settings.Instance.ZonoResetTime.
        /// </summary>
        private int centerCount = 0;

        // Graphics matrix
        private System.Drawing.Drawing2D.Matrix morg;


        /// <summary>
        /// Read when the window handle is created, so these bits are in place before the form
        /// shows. The border bits are cleared only when a border style is set, and
        /// InitializeComponent already sets it to None.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;

                // Contain Extended Window Styles
                param.ExStyle |= 0x00080000; // WS_EX_LAYERED
                // No redraw of base window, to prevent flicker
                param.ExStyle |= 0x00000020; // WS_EX_TRANSPARENT
                if (this.FormBorderStyle != FormBorderStyle.None)
                {
                    param.Style &= ~0x00800000; // WS_BORDER
                    param.Style &= ~0x00040000; // WS_THICKFRAME
                }

                return param;
            } // get
        } // CreateParams


        /// <summary>
        /// A value of 1 selects pens 6 wide for the ring and 4 for the arc; any other value keeps 2
        /// and 1.
        /// </summary>
        public int iShowThick = 1;

        // Container for the set of items that make up a component
        private System.ComponentModel.IContainer components = null;

        // Constructor
        public MouseRing()
        {
            InitializeComponent();
        } // MouseRing

        // MouseRing loaded
        private void MouseRing_Load(object sender, EventArgs e)
        {
            // Both timers draw through this one Graphics. Their drawing is not repainted by
            // Windows, so any Refresh wipes it until the next tick draws again.
            gc = this.CreateGraphics();
            // The unscaled matrix is kept so FormClosed can restore it before disposing gc.
            morg = gc.Transform;

            // Magnification
            float fc = gc.DpiX / 96;
            // All drawing coordinates below are in 96-DPI units; at 144 DPI fc is 1.5.
            gc.ScaleTransform(fc, fc);

            // 78 logical units square, so at fc 1.5 the window is 117 by 117 pixels.
            this.Size = new Size((int)(78 * fc), (int)(78 * fc));

            // Set the transparent color to aqua
            BackColor = Color.Aqua;
            TransparencyKey = this.BackColor;

            // Set TopMost
            this.TopMost = true;

            // Start redrawing
            timerRing = new System.Windows.Forms.Timer();
            timerRing.Interval = 1;  // 0.001 seconds
            timerRing.Enabled = true;
            timerRing.Tick += new EventHandler((_s, _e) =>
            {
                // Set TopMost
                Program.SetTopMost(this.Handle);

                // Follow the mouse cursor
                int x = (int)(Cursor.Position.X - 42 * fc);
                // The ring is centred at 40,40 logical units, so its centre lands 2*fc left of and
                // 2*fc below the cursor.
                int y = (int)(Cursor.Position.Y - 38 * fc);
                this.Location = new System.Drawing.Point(x, y);

                // Set the thickness of the ring
                int iThickEvent = 2;
                int iThickRing = 1;
                if (1 == this.iShowThick)
                { iThickEvent = 6; iThickRing = 4; }

                // Ring color
                Color rcolor = Color.FromName(PanelConf.Instance.MouseRingColor);
                // Tested from the highest count down: 3 or more picks color 3, 2 picks color 2, 1
                // picks color 1, and 0 keeps MouseRingColor.
                if ((MouseCenterCount.nBoundCount >= 3))
                {
                    rcolor = Color.FromName(PanelConf.Instance.CenterRingColor3);
                }
                else if (MouseCenterCount.nBoundCount >= 2)
                {
                    rcolor = Color.FromName(PanelConf.Instance.CenterRingColor2);
                }
                else if (MouseCenterCount.nBoundCount >= 1)
                {
                    rcolor = Color.FromName(PanelConf.Instance.CenterRingColor1);
                }

                // Donotes the default position of the ring position
                if (bShowRing || (MouseCenterCount.nBoundCount >= 1))
                {
                    // Ring bounds run from 6 to 74 logical units, inside the 78-unit window.
                    Rectangle rect = new Rectangle(6, 6, 68, 68);

                    if (bShowRing || bShowEvent)
                    {
                        using (Pen pen = new Pen(rcolor, iThickEvent)) gc.DrawEllipse(pen, rect);
                    }
                    else
                    {
                        // Only the bound count keeps the ring on here, so a 1-pixel ring is drawn.
                        using (Pen pen = new Pen(rcolor, 1)) gc.DrawEllipse(pen, rect);
                    } // if
                } // if


                // Click time event
                if (bShowEvent && bClickAuto && !MouseCenterCount.bCenterMouse)
                {
                    Rectangle EventMark = new Rectangle(6, 6, 68, 68);

                    // Mouse are not over the panel
                    if (!Form1.bMouseOver && (!bStartTimer || MouseHook.StopMode))
                    {
                        if (bShowRing || (MouseCenterCount.nBoundCount >= 1))
                        {
                            using (Pen pen = new Pen(rcolor, iThickEvent)) gc.DrawEllipse(pen, EventMark);
                        }
                        else
                        {
                            this.Refresh();
                        }
                    }
                    else
                    {
                        // Example: iStartTimer 450 with iEventTime 1800 gives 0.25 and an angle of
                        // 90.
                        double dtTime = iStartTimer / (double)iEventTime;
                        this.Angle = (int)(360 * dtTime);

                        if (bStartTimer && this.Angle >= 90)
                        {
                            // If neither holds, this tick draws nothing, yet iStartTimer still
                            // advances below.
                            if (Form1.bMouseOver || (MouseHook.StopMode == false))
                            {
                                Color ecolor = Color.FromName(PanelConf.Instance.EventRingColor);
                                // The arc starts at -90 degrees (the top) and sweeps clockwise by
                                // Angle.
                                using (Pen pen = new Pen(ecolor, iThickRing)) gc.DrawArc(pen, EventMark, -90f, this.Angle);
                            } // if
                        }
                        else
                        {
                            if (bShowRing || (MouseCenterCount.nBoundCount >= 1))
                            {
                                using (Pen pen = new Pen(rcolor, iThickEvent)) gc.DrawEllipse(pen, EventMark);
                            }
                            else
                            {
                                this.Refresh();
                            }
                        } // if

                        // Event timer
                        iStartTimer += MouseRing.TimeValue;

                    } // if

                } // if

                // click icon
                if (!bClickAuto)
                {
                    if (!Form1.bMouseOver && MouseHook.StopMode)
                    {
                        // Not to display
                        if (bLeftClickGif)
                        {
                            this.Refresh();
                            bLeftClickGif = false;
                        } // if
                    }
                    else
                    {
                        // Display the click icon
                        if (bShowLIcon)
                        {
                            // The window is cleared only on the first tick the icon appears.
                            if (!bLeftClickGif)
                            {
                                this.Refresh();
                            } // if
                            // Drawn at 30,45 logical units, in the lower half of the ring; the
                            // bitmap is disposed after each draw.
                            using (Bitmap icon = Properties.Resources.SmallMouse) gc.DrawImage(icon, 30, 45, icon.Width, icon.Height);

                            bLeftClickGif = true;
                        }
                        else                        {
                            // Not to display
                            if (this.bLeftClickGif)
                            {
                                this.Refresh();
                                this.bLeftClickGif = false;
                            } // if
                        } // if
                     }  // if
                } // if
                else
                {
                    // In automatic-click mode the icon is never drawn; an icon left on screen is
                    // erased once.
                    if (bLeftClickGif)
                    {
                        this.Refresh();
                        bLeftClickGif = false;
                    } // if
                } // if

            });


            // Processing of zero-pass Center timer
            timerCount = new System.Windows.Forms.Timer();
            timerCount.Interval = (1000);
            // Each tick clears the window, draws the number, then counts down. After 1 is shown
            // the count reaches 0, and the next tick reloads ZonoResetTime.
            timerCount.Tick += new EventHandler((_s, _e) =>
            {
                if (MouseCenterCount.bCenterMouse)
                {
                    // Celarly the display
                    this.Refresh();

                    timerCount.Interval = (1000);

                    // Initial
                    if (this.centerCount <= 0)
                    {
                        this.centerCount = Settings.Instance.ZonoResetTime;
                    }
                    System.Drawing.Font ft = null;
                    // Counts of 10 or more use a 16-point font and smaller counts a 22-point font,
                    // so 12 is drawn at 16 and 9 at 22.
                    if (this.centerCount >= 10)
                    {
                        ft = new System.Drawing.Font(
                            "ＭＳ ゴシック"
                            , 16);
                    }
                    else
                    {
                        ft = new System.Drawing.Font(
                            "ＭＳ ゴシック"
                            , 22);
                    }

                    // Coordinates
                    RectangleF rc = new RectangleF(30, 10, 30, 30);

                    // Draw
                    gc.DrawString(
                        this.centerCount.ToString()
                        , ft
                        , Brushes.Red
                        , rc);
                    // A new font is created every tick, so each one is disposed here.
                    ft.Dispose();

                    // Count downout
                    this.centerCount--;
                }
                else
                {
                    // Stop the timer
                    timerCount.Stop();

                    // Clearly the display
                    this.Refresh();

                    // Initial value
                    this.centerCount = 0;
                }
            });

        }//  MouseRing_Load

        // MouseRing closed
        private void MouseRing_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stop
            timerCount.Stop();
            // Both timers draw through gc, so they are stopped before it is disposed.
            timerRing.Stop();

            // Release the Graphics
            gc.Transform = morg;
            gc.Dispose();

            //  Send message to Form1
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a close started by the user notifies Form1, with wParam 2; ThresholdRect
                // posts the same message with 3.
                WinAPI.PostMessage(Form1.hwnd, Form1.WM_APP_CLOSED, (IntPtr)2, (IntPtr)0);
            } // if

        }// MouseRing_FormClosed


        // Timer +  processing setting of redrawing
        public void setRingTimer()
        {
            // Stop once
            timerRing.Stop();

            // Start again ?
            if (bShowRing || bShowEvent || bShowLIcon || (MouseCenterCount.nBoundCount >= 1))
            {
                // Clearly the display
                this.Refresh();

                // Start again
                timerRing.Interval = (1);  // 0.001 seconds
                // The timer restarts only if some layer still needs drawing. Otherwise it stays
                // stopped after the clear, so nothing is drawn until the next call.
                timerRing.Start();
            }
            else
            {
                // Clearly the display
                this.Refresh();
            }

        }//setRingTimer


        // System release
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }// Dispose


        /// <summary>
        /// Method is designer support
        /// Do not modify the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MouseRing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.ControlBox = false;
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MouseRing";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "MouseRing";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MouseRing_FormClosed);
            this.Load += new System.EventHandler(this.MouseRing_Load);
            this.ResumeLayout(false);

        }// InitializeComponent

    }// MouseRing
}
