using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClickAssist
{
    /// <summary>
    /// Borderless, click-through, topmost square of 2 * tpic pixels kept centred on the pointer to
    /// show the movement threshold.
    /// </summary>
    public class ThresholdRect : Form
    {
        // Mouse move judge flag
        public bool bMouseMove = false;

        public bool bClickMove = false;

        // Clicked judge flag
        public bool bClicked = false;

        // timer
        private Timer timerRing = null;

        protected override CreateParams CreateParams
        {
            get
            {
                // WS_EX_LAYERED together with WS_EX_TRANSPARENT lets mouse input pass through to
                // the windows underneath, so the box never takes a click meant for them.
                CreateParams param = base.CreateParams;

                // Contain Extended Window Styles
                param.ExStyle |= 0x00080000; // WS_EX_LAYERED
                // No redraw of base window, to prevent flicker
                param.ExStyle |= 0x00000020; // WS_EX_TRANSPARENT
                // Only applies if FormBorderStyle is changed from None; the border and sizing
                // frame would otherwise make the window larger than the box.
                if (this.FormBorderStyle != FormBorderStyle.None)
                {
                    param.Style &= ~0x00800000; // WS_BORDER
                    param.Style &= ~0x00040000; // WS_THICKFRAME
                }

                return param;
            } // get
        } // CreateParams

        // threshold coordinate
        public int tpic = 10;

        // Container for the set of items that make up a component
        private System.ComponentModel.IContainer components = null;

        // Constructor
        public ThresholdRect()
        {
            InitializeComponent();
        }

        // ThresholdRect loaded
        private void ThresholdRect_Load(object sender, EventArgs e)
        {
            // Set the transparent color to aqua
            BackColor = Color.Aqua;
            // Aqua pixels become see-through, so only the dotted rectangle shows; a rectangle
            // colour of Aqua would make the box invisible.
            TransparencyKey = this.BackColor;

            // Set TopMost
            TopMost = true;

            // Set the form size
            Size = new Size(tpic * 2, tpic * 2);

            // Set the form position
            Location = new System.Drawing.Point(Cursor.Position.X - Size.Width / 2, Cursor.Position.Y - Size.Height / 2);

            // Draw
            this.Refresh();

            // Start redrawing
            timerRing = new System.Windows.Forms.Timer();
            // Every 100 ms the window is put back on top and repainted, so another topmost window
            // cannot hide the box for long.
            timerRing.Interval = 100;
            timerRing.Enabled = true;
            timerRing.Tick += new EventHandler((_s, _e) =>
            {
                // Set TopMost
                Program.SetTopMost(this.Handle);

                // Draw
                this.Refresh();

                return;
            });
        } // ThresholdRect_Load


        // ThresholdRect closed
        private void ThresholdRect_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Timer stops
            timerRing.Stop();


            //  Send message to Form1
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a close by the user notifies Form1; closes started from code post nothing.
                // The wParam of 3 identifies this window, while MouseRing posts 2.
                WinAPI.PostMessage(Form1.hwnd, Form1.WM_APP_CLOSED, (IntPtr)3, (IntPtr)0);
            } // if

        } // ThresholdRect_FormClosed


        //  mouse Cursor moved after the redraw the entire screen
        private void ThresholdRect_Paint(object sender, PaintEventArgs e)
        {
            // A pending move or click recentres the box on the current pointer once and clears
            // both flags; with tpic 10 the box is 20x20, placed 10 pixels up and left of the
            // pointer.
            if (bMouseMove || bClicked)
            {
                bMouseMove = false;
                bClicked = false;
                Size = new Size(tpic * 2, tpic * 2);
                Location = new System.Drawing.Point(Cursor.Position.X - Size.Width / 2, Cursor.Position.Y - Size.Height / 2);
            }

            // Outside these states nothing is drawn, so the window shows only the transparent
            // background.
            if (Form1.bMouseOver || (MouseHook.StopMode == false))
            {
                // Color
                Color forecolor = Color.FromName(PanelConf.Instance.ThresholdRectColor1);
                // bClickMove selects the second colour.
                if (bClickMove)
                {
                    forecolor = Color.FromName(PanelConf.Instance.ThresholdRectColor2);
                }
                Pen p = new Pen(forecolor, 2);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                // Rectangle
                Rectangle rec = new Rectangle(0, 0, tpic * 2, tpic * 2);
                e.Graphics.DrawRectangle(p, rec);
                p.Dispose();

            }

        } // ThresholdRect_Paint


        // System release
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } // Dispose


        /// <summary> 
        /// Method is designer support --Do not modify the contents of this method with the code editor.
        /// </summary> 
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ThresholdRect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThresholdRect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Threshold";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ThresholdRect_FormClosed);
            this.Load += new System.EventHandler(this.ThresholdRect_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ThresholdRect_Paint);
            this.ResumeLayout(false);
        } // InitializeComponent

    } // class ThresholdRect
}
