using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

// The programs keep their state in statics and show modal windows, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Message pump, private members and modal windows answered as a user would.
    /// </summary>
    static class UI
    {
        public static readonly string Bin = Path.GetDirectoryName(typeof(UI).Assembly.Location);
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(Bin, "..", "stubs"));

        static UI()
        {
            // as start.sh: without a sound card each click sound would hold a pool thread for good
            if (!Directory.Exists("/dev/snd"))
                Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", Path.Combine(Stubs, "asound.conf"));
        }

        // Pumps this thread's messages until done() or the time is up
        public static bool Pump(Func<bool> done, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > ms)
                    return false;
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        public static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static string Text(object form, string control)
        {
            return ((Control)Get(form, control)).Text;
        }

        // Calls a private event handler as a click on the sender does
        public static void Click(object form, string handler, object sender = null)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { sender ?? form, EventArgs.Empty });
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    /// <summary>
    /// Hands each modal window that opens on this thread (or on any thread) to a handler
    /// (pressing the button named by its answer, else closing it) and records "Type: text".
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private readonly Dictionary<Form, DateTime> known = new Dictionary<Form, DateTime>();

        public Dialogs(Func<Form, string> answer = null, bool anyThread = false)
        {
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && (anyThread || !x.InvokeRequired));
                if (f == null)
                    return;
                if (!known.ContainsKey(f))
                {
                    known[f] = DateTime.Now;
                    var msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Seen.Add(f.GetType().Name + ": " + (msg != null ? msg.GetValue(f) : f.Text));
                }
                // a window left waiting is closed, so that a broken job fails instead of hanging
                string press = answer == null ? null : answer(f);
                if (press == "" && DateTime.Now < known[f].AddSeconds(30))
                    return;
                // after this tick, so that a window it opens gets its turn too
                Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text == press);
                f.BeginInvoke((Action)(() => { if (b != null) b.PerformClick(); else f.Close(); }));
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
        }
    }

    /// <summary>
    /// The update-server stand-in on a free port (or the given one, unless it runs there
    /// already), with the data of stubs/server.json; its log is kept.
    /// </summary>
    sealed class Server : IDisposable
    {
        public readonly int Port;
        public readonly List<string> Log = new List<string>();
        private readonly Process process;

        public Server(int port = 0)
        {
            Port = port == 0 ? UI.FreePort() : port;
            string json = Path.Combine(Path.GetTempPath(), "server" + Port + ".json");
            File.WriteAllText(json, File.ReadAllText(Path.Combine(UI.Stubs, "server.json")).Replace("8765", Port.ToString()));
            var psi = new ProcessStartInfo("python3", "\"" + Path.Combine(UI.Stubs, "update_server.py") + "\" \"" + json + "\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            };
            process = Process.Start(psi);
            process.ErrorDataReceived += (s, e) => { lock (Log) Log.Add(e.Data); };
            process.BeginErrorReadLine();
            UI.Pump(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch { return false; } }, 10000);
        }

        public string Url(string path)
        {
            return "http://127.0.0.1:" + Port + path;
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
        }
    }
}
