/*
 * Drives a ClickAssist panel end to end with xUnit. Each test opens a fresh Form1 beside a fixed
 * target window and moves the real pointer. It then asserts on the mouse events the target
 * records, on the static state of MouseHook, MouseCenterCount and MouseRing, and on PanelConf and
 * the HKCU Run key. Panel fields and handlers are passed by name as strings, so renaming
 * mouseHook, mouseRing, thresholdRect, btnModes or a handler in Form1 breaks these tests. The
 * constructor clears static flags a previous test may leave, and Dispose stops hooks and timers
 * before the forms go.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClickAssist;
using Xunit;
using Form1 = ClickAssist.Form1;
using Program = ClickAssist.Program;

namespace Tests
{
    /// <summary>
    /// ClickAssist's jobs C1-C9 through its own panel, ring, threshold box and pointer watch;
    /// the clicks go through the user32 stand-in to a window of the test.
    /// </summary>
    public class ClickAssistTests : IDisposable
    {
        /// <summary>
        /// The panel's settings file in the roaming application data folder. C5_C8 deletes and
        /// rewrites it, so running the tests replaces the PanelConf of the account they run under.
        /// </summary>
        private readonly string confFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "fentato", "ClickAssist", "PanelConf.xml");
        /// <summary>
        /// Each target handler appends one string such as "Down Right" or "Wheel -1". The tests
        /// compare whole sequences, so a change of format here must be matched in every assert.
        /// </summary>
        private readonly List<string> events = new List<string>();
        private readonly Form target = new Form();
        private Form1 panel;

        /// <summary>
        /// xUnit builds a new instance per test, but the static flags outlive it. Without these
        /// resets, a stop left by C4 or an edge count left by C6 would change the outcome of the
        /// next test.
        /// </summary>
        public ClickAssistTests()
        {
            MouseHook.StopMode = false;
            MouseCenterCount.nBoundCount = 0;
            MouseCenterCount.bCenterMouse = false;
            // the window that the dwell clicks land on
            target.StartPosition = FormStartPosition.Manual;
            // Fixed bounds well away from the screen edges, so rests at its centre and 40 or 60
            // pixels to the right stay inside it and never count as edge arrivals.
            target.Bounds = new Rectangle(500, 300, 400, 300);
            target.MouseDown += (s, e) => events.Add("Down " + e.Button);
            target.MouseUp += (s, e) => events.Add("Up " + e.Button);
            // Only the sign of the delta is kept, so one notch up is "Wheel 1" whatever the delta
            // size.
            target.MouseWheel += (s, e) => events.Add("Wheel " + Math.Sign(e.Delta));
            target.DoubleClick += (s, e) => events.Add("DoubleClick");
        }

        public void Dispose()
        {
            ClosePanel();
            target.Dispose();
        }

        /// <summary>
        /// Stops the hook and every timer before disposal, so no tick reaches a disposed form while
        /// the next test runs. C5_C8 also calls it mid-test to close one panel before opening
        /// another.
        /// </summary>
        private void ClosePanel()
        {
            if (panel != null)
            {
                ((MouseHook)UI.Get(panel, "mouseHook")).Stop();
                // timerCount is static on MouseRing and not tied to one panel, so it is stopped
                // separately.
                MouseRing.timerCount.Stop();
                foreach (string name in new[] { "mouseRing", "thresholdRect" })
                {
                    var form = (Form)UI.Get(panel, name);
                    ((System.Windows.Forms.Timer)UI.Get(form, "timerRing")).Stop();
                    form.Dispose();
                }
                panel.Dispose();
            }
        }

        /// <summary>
        /// Creates a new Form1 on each call, so its constructor and Load code run again. C5_C8
        /// relies on that to get the PanelConf file written when none exists.
        /// </summary>
        private void ShowPanel()
        {
            panel = new Form1();
            panel.Show();
            target.Show();
            UI.Pump(() => false, 500);
        }

        private MouseHook Hook
        {
            get { return (MouseHook)UI.Get(panel, "mouseHook"); }
        }

        // Moves the pointer to p and lets it rest there until done() or ms
        private bool Rest(Point p, Func<bool> done, int ms = 8000)
        {
            Cursor.Position = p;
            return UI.Pump(done, ms);
        }

        /// <summary>
        /// Centre of the client area in screen coordinates, which is what Cursor.Position takes. A
        /// 100 by 40 client area with its origin at screen (20,30) gives (70,50).
        /// </summary>
        private Point Centre(Control c)
        {
            return c.PointToScreen(new Point(c.Width / 2, c.Height / 2));
        }

        /// <summary>
        /// Each mode button carries its MouseEventMode in Tag. Single throws when no button, or
        /// more than one, carries the mode, so a changed button layout fails here.
        /// </summary>
        private NoFocusButton Button(MouseEventMode mode)
        {
            return ((NoFocusButton[])UI.Get(panel, "btnModes")).Single(b => (MouseEventMode)b.Tag == mode);
        }

        [Fact]
        public void C1_SecondStart_ExitsAtOnce_LicenceRefused()
        {
            bool created;
            // Holding the named mutex first means an instance is already running. Main runs on its
            // own thread, so the 10 s Join fails the test if Main does not return.
            using (var first = new Mutex(true, "ClickAssist", out created))
            {
                var main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                var run = new Thread(() => main.Invoke(null, null));
                run.Start();
                Assert.True(run.Join(10000));
            }
            Assert.Equal(0, Program.ChkEdition);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Form1);
        }

        [Fact]
        public void C2_C3_DwellPicksAButton_ThenClicksWithIt()
        {
            ShowPanel();
            // The condition reads Hook.EventMode, so it passes once the rest over the button has
            // switched the hook's mode; no click on the button is required.
            Assert.True(Rest(Centre(Button(MouseEventMode.RIGHT_CLICK)), () => Hook.EventMode == MouseEventMode.RIGHT_CLICK), "pick");
            Assert.True(Rest(Centre(target), () => events.Contains("Up Right")), "right " + string.Join(",", events));
            // The exact sequence: one right press and release, with no left events caused by the
            // dwell.
            Assert.Equal(new[] { "Down Right", "Up Right" }, events);

            // resting on: no second click until the pointer moves on
            UI.Pump(() => false, 3000);
            Assert.Equal(2, events.Count);

            // Later modes are set through the click handler, so only RIGHT_CLICK tests selection
            // by dwell. Rests alternate between the centre and 40 px right of it, so the pointer
            // has always moved since the last click.
            UI.Click(panel, "btnMode_Click", Button(MouseEventMode.LEFT_DBLCLICK));
            Assert.True(Rest(Centre(target) + new Size(40, 0), () => events.Contains("DoubleClick")), "double " + string.Join(",", events));
            UI.Click(panel, "btnMode_Click", Button(MouseEventMode.WHEEL_UP));
            Assert.True(Rest(Centre(target), () => events.Contains("Wheel 1")), "up " + string.Join(",", events));
            UI.Click(panel, "btnMode_Click", Button(MouseEventMode.WHEEL_DOWN));
            Assert.True(Rest(Centre(target) + new Size(40, 0), () => events.Contains("Wheel -1")));
        }

        [Fact]
        public void C3_Drag_FirstDwellPresses_NextReleases()
        {
            ShowPanel();
            UI.Click(panel, "btnMode_Click", Button(MouseEventMode.LEFT_DRAG));
            // The first rest presses only: Down Left is seen and bDragDown is set.
            Assert.True(Rest(Centre(target), () => events.Contains("Down Left")));
            Assert.True((bool)UI.Get(Hook, "bDragDown"));
            // The second rest, 60 px right and 30 px down, clears bDragDown. Assert.Single then
            // checks that this rest did not press a second time.
            Assert.True(Rest(Centre(target) + new Size(60, 30), () => !(bool)UI.Get(Hook, "bDragDown")));
            UI.Pump(() => false, 500);
            Assert.Single(events, "Down Left");
        }

        [Fact]
        public void C4_Stop_PausesClicking_ButNotOnThePanel()
        {
            ShowPanel();
            // btnStart_Click toggles the static StopMode and the caption, which reads Start while
            // stopped.
            UI.Click(panel, "btnStart_Click");
            Assert.True(MouseHook.StopMode);
            Assert.Equal("Start", ((Button)UI.Get(panel, "btnStart")).Text);
            UI.Click(panel, "btnMode_Click", Button(MouseEventMode.RIGHT_CLICK));
            // The result is ignored: the condition never holds, so the rest lasts the full 4 s,
            // and the list must stay empty.
            Rest(Centre(target), () => false, 4000);
            Assert.Empty(events);

            // Dwell on a panel button still changes the mode while stopped, so the panel stays
            // usable to resume.
            Assert.True(Rest(Centre(Button(MouseEventMode.LEFT_CLICK)), () => Hook.EventMode == MouseEventMode.LEFT_CLICK));
            UI.Click(panel, "btnStart_Click");
            Assert.False(MouseHook.StopMode);
        }

        [Fact]
        public void C5_C8_PanelConf_LoadedCreatedKept_AndDefaults()
        {
            // no file: written with the defaults
            Directory.CreateDirectory(Path.GetDirectoryName(confFile));
            // With the folder present but no file, showing the panel must create the file with the
            // default ring colour.
            File.Delete(confFile);
            ShowPanel();
            Assert.Contains("<MouseRingColor>GreenYellow</MouseRingColor>", File.ReadAllText(confFile));
            ClosePanel();

            // the colours of the file are used
            File.WriteAllText(confFile, File.ReadAllText(confFile).Replace("GreenYellow", "Red"));
            // Loading the edited file returns 0 and replaces the loaded values, so the ring colour
            // becomes Red.
            Assert.Equal(0, PanelConf.LoadFromXmlFile(confFile));
            Assert.Equal("Red", PanelConf.Instance.MouseRingColor);

            // a bad file keeps what was loaded; a missing one answers -1
            File.WriteAllText(confFile + ".bad", "<PanelConf><MouseRingColor>");
            // A truncated XML file also answers 0, and the values from the previous load stay.
            // Only a file that does not exist gives -1.
            Assert.Equal(0, PanelConf.LoadFromXmlFile(confFile + ".bad"));
            Assert.Equal("Red", PanelConf.Instance.MouseRingColor);
            Assert.Equal(-1, PanelConf.LoadFromXmlFile(confFile + ".none"));

            // default settings: asked first, then reset and saved
            ShowPanel();
            // Answering No leaves the loaded colour as it was. Answering Yes restores GreenYellow,
            // rewrites the file, and shows exactly one confirmation box.
            using (new Dialogs(f => "No"))
                UI.Click(panel, "menuDefault_Click");
            Assert.Equal("Red", PanelConf.Instance.MouseRingColor);
            using (var d = new Dialogs(f => "Yes"))
            {
                UI.Click(panel, "menuDefault_Click");
                Assert.Equal("MessageBoxForm: Do you want to restore the default settings?", d.Seen.Single());
            }
            Assert.Equal("GreenYellow", PanelConf.Instance.MouseRingColor);
            Assert.Contains("<MouseRingColor>GreenYellow</MouseRingColor>", File.ReadAllText(confFile));
        }

        [Fact]
        public void C6_ThreeEdgeArrivals_BringThePointerToThePanelCentre()
        {
            ShowPanel();
            // the test makes each check itself, and the ring need not be redrawn meanwhile
            Hook.Stop();
            ((System.Windows.Forms.Timer)UI.Get(UI.Get(panel, "mouseRing"), "timerRing")).Stop();
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            using (var d = new Dialogs(null, true))
            {
                // Each round starts inside at (600,400), then goes to the left edge, the right
                // edge and the top edge in turn. The inside position is what makes the next edge a
                // new arrival.
                foreach (Point edge in new[] { new Point(0, 400), new Point(screen.Width - 1, 400), new Point(600, 0) })
                {
                    Cursor.Position = new Point(600, 400);
                    Hook.CheckMouse();
                    Cursor.Position = edge;
                    Hook.CheckMouse();
                }
                Assert.True(UI.Pump(() => d.Seen.Count > 0, 30000));
                Assert.StartsWith("MessageBoxForm: The pointer reached the screen edge three times", d.Seen.Single());
            }
            // The count stays at 3 and the centre flag is set. The pointer sits at the centre of
            // the panel's outer bounds, unlike Centre, which uses the client area. The static
            // countdown timer is then running.
            Assert.Equal(3, MouseCenterCount.nBoundCount);
            Assert.True(MouseCenterCount.bCenterMouse);
            Assert.Equal(new Point(panel.Left + panel.Width / 2, panel.Top + panel.Height / 2), Cursor.Position);
            Assert.True(MouseRing.timerCount.Enabled);
        }

        [Fact]
        public void C6_EdgeCount_ResetsAfterZonoResetTime()
        {
            // CheckBound takes the time as a parameter, so this test needs no waiting. Its count
            // and flag are static and were reset by the constructor.
            var count = new MouseCenterCount();
            DateTime t = DateTime.Now;
            Point edge = new Point(0, 300), inside = new Point(300, 300);

            // staying at the edge is one arrival
            Assert.Equal(MouseEventMode.MOUSE_MOVED, count.CheckBound(edge, t));
            // Trace: the edge at t counts 1. The edge again at t+1 s, without leaving, is no new
            // arrival, so the count stays 1.
            Assert.Equal(MouseEventMode.MOUSE_MOVED, count.CheckBound(edge, t.AddSeconds(1)));
            Assert.Equal(1, MouseCenterCount.nBoundCount);

            // no new arrival for ZonoResetTime seconds: the count starts again
            count.CheckBound(inside, t.AddSeconds(2));
            // Inside at t+2 and edge at t+3 make 2. Inside at t+3+ZonoResetTime comes
            // ZonoResetTime seconds after the last arrival, so the count drops to 0.
            count.CheckBound(edge, t.AddSeconds(3));
            Assert.Equal(2, MouseCenterCount.nBoundCount);
            count.CheckBound(inside, t.AddSeconds(3 + Settings.Instance.ZonoResetTime));
            Assert.Equal(0, MouseCenterCount.nBoundCount);

            // the third arrival: centre; the countdown ends both after ZonoResetTime seconds
            t = t.AddMinutes(1);
            // Two edge/inside pairs give 2. The third edge at the same time t returns CENTER_MOVED
            // and sets bCenterMouse.
            for (int i = 0; i < 2; i++)
            {
                count.CheckBound(edge, t);
                count.CheckBound(inside, t);
            }
            Assert.Equal(MouseEventMode.CENTER_MOVED, count.CheckBound(edge, t));
            Assert.True(MouseCenterCount.bCenterMouse);
            // While the centre move is pending, an arrival at t+1 returns MOUSE_MOVED and leaves
            // the count at 3. A check ZonoResetTime seconds after the third arrival clears both
            // the count and the flag.
            count.CheckBound(inside, t);
            Assert.Equal(MouseEventMode.MOUSE_MOVED, count.CheckBound(edge, t.AddSeconds(1)));
            Assert.Equal(3, MouseCenterCount.nBoundCount);
            count.CheckBound(inside, t.AddSeconds(Settings.Instance.ZonoResetTime));
            Assert.Equal(0, MouseCenterCount.nBoundCount);
            Assert.False(MouseCenterCount.bCenterMouse);
        }

        [Fact]
        public void C7_StartWithWindows_SetsAndClearsTheRunValue()
        {
            const string run = @"Software\Microsoft\Windows\CurrentVersion\Run";
            // Makes sure the Run key exists, so OpenSubKey below returns a key rather than null.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(run).Close();
            // Called with 0 before the panel opens, and with 2 as the read-back in each assert.
            Program.setStartupRegistry(0);
            ShowPanel();
            var menu = (ToolStripMenuItem)UI.Get(panel, "menuStartup");

            // The menu is first set to match the registry, so the click turns start-up on. The
            // stored value must be the quoted executable path.
            menu.Checked = Program.setStartupRegistry(2);
            UI.Click(panel, "menuStartup_Click");
            Assert.True(Program.setStartupRegistry(2));
            // a command line: quoted, as the folder may hold spaces
            Assert.Equal("\"" + Application.ExecutablePath + "\"", Microsoft.Win32.Registry.CurrentUser.OpenSubKey(run).GetValue("ClickAssist"));

            // With the menu forced to checked, the next click turns start-up off, so the handler
            // acts on the menu's state.
            menu.Checked = true;
            UI.Click(panel, "menuStartup_Click");
            Assert.False(Program.setStartupRegistry(2));
        }

        [Fact]
        public void C9_Closing_AsksFirst_RingClosedByTheUser_EndsTheProgram()
        {
            ShowPanel();
            // Answering No to the close question keeps the panel visible, with exactly that one
            // box shown.
            using (var d = new Dialogs(f => "No"))
            {
                panel.Close();
                UI.Pump(() => false, 1000);
                Assert.Equal("MessageBoxForm: Do you want to close ClickAssist?", d.Seen.Single());
            }
            Assert.True(panel.Visible);

            // the ring posts 0x8002 with wParam 2 to the panel
            ((Form)UI.Get(panel, "mouseRing")).Close();
            // Closing the ring form, with no Dialogs scope, must end with the panel disposed or
            // hidden.
            Assert.True(UI.Pump(() => panel.IsDisposed || !panel.Visible));
        }
    }
}
