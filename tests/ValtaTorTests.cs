/*
 * Exercises valtaTor's update check in two ways: inside the test process through Form1 and the
 * forms it opens, and as separate mono processes for the start-up paths. The constructor prepares
 * PATH, installs a WindowsFormsSynchronizationContext, loads LicenseLib.dat into Program.pdat,
 * points the English online URL at the test's Server, and resets the static Program fields that
 * Main would set from its arguments. Tests answer the forms through Dialogs. They assert on form
 * texts, Program fields, the per-product registry key under Key, and the Server's request log.
 * Keys a test creates are deleted at its end.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using Program = valtaTor.Program;
using Form1 = valtaTor.Form1;

namespace Tests
{
    /// <summary>
    /// valtaTor's jobs V1-V12 through its own forms, against the update-server stand-in.
    /// </summary>
    public class ValtaTorTests : IDisposable
    {
        /// <summary>
        /// One Server per test instance, disposed in Dispose. Its port also gives per-test names to
        /// temp folders and product IDs.
        /// </summary>
        private readonly Server server = new Server();
        /// <summary>
        /// Registry.GetValue and SetValue take the hive name in the path. The product ID is
        /// appended to name the key of one product.
        /// </summary>
        private const string Key = @"HKEY_CURRENT_USER\Software\fentato\valtaTor\";

        /// <summary>
        /// Path.Combine(UI.Stubs, "path") begins with UI.Stubs, so the StartsWith check keeps later
        /// instances from prepending it again. ':' is the Unix PATH separator.
        /// </summary>
        public ValtaTorTests()
        {
            // the stand-ins of the programs that valtaTor starts by name
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(UI.Stubs))
                Environment.SetEnvironmentVariable("PATH", Path.Combine(UI.Stubs, "path") + ":" + Environment.GetEnvironmentVariable("PATH"));
            // awaits and downloads come back to this thread, as in the program's message loop
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

            // As Main leaves the state for a manual run in English
            Assert.Equal(0, Program.ReadPassDat(ref Program.pdat, UI.Bin));
            Program.pdat.lcnOnlURLEn = server.Url("/en/clickassist/online.html");
            Program.VersionNo = "1.0.0.0";
            Program.AppName = "ClickAssist.exe";
            Program.bEnglish = true;
            Program.bCheck1 = Program.bCheck2 = Program.bCheck3 = Program.bActive = false;
            Program.bStaging = Program.bUpdate = Program.bDownload = false;
            Program.regOshirase = new DateTime(1900, 1, 1);
        }

        public void Dispose()
        {
            server.Dispose();
        }

        // Shows Form1 as a manual run does and waits for the server's answer
        private Form1 ShowForm1(Dialogs dialogs = null)
        {
            var form = new Form1();
            form.Show();
            // The three ways a check ends: a message in txtMsg, the form hiding or closing, or a
            // box seen through dialogs.
            UI.Pump(() => UI.Text(form, "txtMsg") != "" || !form.Visible || (dialogs != null && dialogs.Seen.Count > 0));
            return form;
        }

        [Fact]
        public void V1_ManualCheck_ShowsNewVersionOrLatest()
        {
            Form1 form = ShowForm1();
            Assert.StartsWith("A new version 1.1.0.0 is available. You have version 1.0.0.0.", UI.Text(form, "txtMsg"));
            Assert.Contains("smoother", UI.Text(form, "txtMsg"));
            Assert.Equal("Download", UI.Text(form, "btnUpdate"));
            Assert.True(Program.bUpdate);
            // The gap between the app name and the title text is an ideographic space, as in the
            // other titles asserted below.
            Assert.Equal("ClickAssist　Update check", form.Text);
            form.Close();

            // A VersionNo equal to the server's gives the latest-version text, an Update info
            // button and bUpdate false.
            Program.VersionNo = "1.1.0.0";
            form = ShowForm1();
            Assert.StartsWith("Version 1.1.0.0 is the latest version.", UI.Text(form, "txtMsg"));
            Assert.Equal("Update info", UI.Text(form, "btnUpdate"));
            Assert.False(Program.bUpdate);
            form.Close();
        }

        [Fact]
        public void V2_NoVersion_ShowsMessage_NoDataFile_ExitsSilently()
        {
            // Mono hands Main the program's full path, where "/bin/valtaTor.exe" holds "/v": a copy
            // whose path holds none runs as on Windows, with a data file that points at this server
            string dir = CopyBin("novers", "VT.exe");
            Assert.DoesNotContain("/v", dir);
            // The data file is copied with 8765 replaced by this Server's port, so any request the
            // run made would show in server.Log.
            File.WriteAllText(Path.Combine(dir, "LicenseLib.dat"), File.ReadAllText(Path.Combine(UI.Bin, "LicenseLib.dat")).Replace("8765", server.Port.ToString()));
            string home = Directory.CreateDirectory(Path.Combine(dir, "home")).FullName;
            using (var run = Run(dir, "/app:ClickAssist.exe", home, "VT.exe"))
            {
                // the NotVersion box keeps it open; no check goes to the server, and the run stops
                // before CheckRegistry writes its key, which Form1 and the online-error box come after
                Assert.False(run.WaitForExit(8000));
                run.Kill();
            }
            Assert.DoesNotContain(server.Log, l => l != null && l.Contains("update.php"));
            Assert.False(Directory.Exists(Path.Combine(home, ".mono/registry/CurrentUser/software/fentato")));

            // A folder without LicenseLib.dat: the run ends by itself within 10 s, with exit code
            // 0.
            using (var run = Run(CopyBin("nodat", "valtaTor.exe"), "/app:ClickAssist.exe"))
            {
                Assert.True(run.WaitForExit(10000));
                Assert.Equal(0, run.ExitCode);
            }
        }

        [Fact]
        public void V3_Check2_RestartsWithCheck3_OncePer24Hours()
        {
            // A HOME per Server port keeps mono's registry, and so the 24 hour check date, apart
            // from other runs. Port 8765 is the one named in bin's data file, so the child
            // processes reach this server.
            string home = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "home" + server.Port)).FullName;
            // the port of the product data file
            using (new Server(8765))
            {
                using (var run = Run(UI.Bin, "/app:ClickAssist.exe /v1.0.0.0 /check2", home))
                    Assert.True(run.WaitForExit(15000));
                // The /check2 run exits and leaves a /check3 process behind, found through /proc.
                // It is killed so it cannot affect the second run.
                Assert.True(UI.Pump(() => Check3Runs().Length > 0, 10000));
                foreach (int pid in Check3Runs())
                    Process.GetProcessById(pid).Kill();

                // Same HOME, seconds later: the check date written by the first run is under 24
                // hours old, so no /check3 process may appear after a 3 s margin.
                using (var run = Run(UI.Bin, "/app:ClickAssist.exe /v1.0.0.0 /check2", home))
                    Assert.True(run.WaitForExit(15000));
                Thread.Sleep(3000);
                Assert.Empty(Check3Runs());
            }
        }

        [Fact]
        public void V3_CheckRegistry_OneCheckPer24Hours_CheckOff_AndRepair()
        {
            // A product ID made from the Server port gives this test a key no other test uses.
            Program.pdat.lcnProdID = "TEST" + server.Port;
            string key = Key + Program.pdat.lcnProdID;
            Program.bCheck2 = true;

            // no key: created, and the check runs
            Program.bUpdateCheck = true;
            // With the key missing, CheckRegistry creates it with check = 1 and keeps bUpdateCheck
            // true.
            Program.CheckRegistry();
            Assert.True(Program.bUpdateCheck);
            Assert.Equal(1, Registry.GetValue(key, "check", null));

            // checked an hour ago: no check
            Registry.SetValue(key, "checkdate", DateTime.Now.AddHours(-1).ToString());
            // Trace of the 24 hour rule: a date 1 hour old clears bUpdateCheck. A date 25 hours
            // old sets it and stores the current time, checked as within the last minute.
            Program.CheckRegistry();
            Assert.False(Program.bUpdateCheck);

            // checked 25 hours ago: check, and the date moves on
            Registry.SetValue(key, "checkdate", DateTime.Now.AddHours(-25).ToString());
            Program.CheckRegistry();
            Assert.True(Program.bUpdateCheck);
            Assert.True(DateTime.Parse((string)Registry.GetValue(key, "checkdate", null)) > DateTime.Now.AddMinutes(-1));

            // check = 0 turns the check off
            Registry.SetValue(key, "check", 0);
            Program.CheckRegistry();
            Assert.False(Program.bUpdateCheck);

            // a bad date is written again with the defaults
            Registry.SetValue(key, "check", 1);
            // An unparsable date is rewritten: DateTime.Parse below throws if the stored value is
            // still not a date. check is left at 1.
            Registry.SetValue(key, "checkdate", "not a date");
            Program.CheckRegistry();
            DateTime.Parse((string)Registry.GetValue(key, "checkdate", null));
            Assert.Equal(1, Registry.GetValue(key, "check", null));
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\fentato\valtaTor\" + Program.pdat.lcnProdID);
        }

        [Fact]
        public void V4_Check3_BottomRight_NewerNoticeAbove_OlderNoticeNot()
        {
            // bCheck3 puts Form1 at the bottom-right of the working area, with the notice form
            // directly above it: its Bottom equals Form1's Top.
            Program.bCheck3 = true;
            Form oshirase = null;
            Form1 form;
            // The reply function only keeps the notice form and returns null.
            using (var d = new Dialogs(f => { oshirase = f; return null; }))
            {
                form = ShowForm1();
                Assert.True(UI.Pump(() => oshirase != null));
                Assert.Equal("OshiraseForm: ClickAssist　Notice", d.Seen.Single());
            }
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Assert.Equal(new Point(area.Width - form.Width, area.Height - form.Height), form.Location);
            Assert.Equal(form.Top, oshirase.Bottom);
            Assert.Equal("ClickAssist 1.1.0.0 is out. See the site for what changed.", UI.Text(oshirase, "txtMsg"));
            form.Close();

            // the notice was seen (the Show button stores its date): no window for it again
            Program.pdat.lcnProdID = "CA01";
            // RegOshirasse is private, so it is invoked by reflection to store OshiraseDate under
            // CA01. CheckRegistry then reads it back into regOshirase.
            typeof(valtaTor.OshiraseForm).GetMethod("RegOshirasse", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new valtaTor.OshiraseForm(), new object[] { Program.OshiraseDate });
            Program.CheckRegistry();
            Assert.Equal(Program.OshiraseDate, Program.regOshirase);
            // With the notice date already stored, no box may appear within 3 s of the check.
            using (var d = new Dialogs())
            {
                form = ShowForm1();
                UI.Pump(() => false, 3000);
                Assert.Empty(d.Seen);
            }
            form.Close();
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\fentato\valtaTor\CA01", false);
        }

        [Fact]
        public void V5_V7_NoticeButton_ShowsNotice_ShowButtonsBuildTheirURLs()
        {
            Form1 form = ShowForm1();
            using (var d = new Dialogs())
            {
                UI.Click(form, "btnOshirase_Click");
                Assert.Equal("OshiraseForm: ClickAssist　Notice", d.Seen.Single());
            }

            // Mono cannot open a browser, so the URL is followed up to Process.Start
            Assert.ThrowsAny<Exception>(() => UI.Click(new valtaTor.OshiraseForm(), "btnOshirase_Click"));
            Assert.Equal(server.Url("/clickassist/notice.html?mode=confirmation3&pre=CA01&ver=1000"), Program.OshiraseURL);
            Assert.ThrowsAny<Exception>(() => UI.Click(form, "btnShow_Click"));
            Assert.Equal(server.Url("/clickassist/index.html?mode=confirmation3&pre=CA01&ver=1000"), UI.Get(form, "SiteURL"));
            form.Close();
        }

        [Fact]
        public void V6_Download_IntoDownloads_WithOpenAndFolder()
        {
            // The file lands in Downloads under HOME, named after the last URL segment. It is
            // deleted first so the size check sees this download.
            string file = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Downloads", "ClickAssistSetup.zip");
            File.Delete(file);
            Form1 form = ShowForm1();
            valtaTor.Form1.DownloadURL = server.Url("/files/ClickAssistSetup.zip");
            Form download = null;
            // Form3 is answered with Download. The download form gets "" until btnFolder is
            // enabled, which happens only after a completed download, and then Folder.
            using (var d = new Dialogs(f =>
            {
                if (f is valtaTor.Form3)
                    return "Download";
                download = f;
                return ((Button)UI.Get(f, "btnFolder")).Enabled ? "Folder" : "";
            }))
            {
                UI.Click(form, "btnUpdate_Click");
                Assert.Equal("Form3: ClickAssist　Download", d.Seen[0]);
                Assert.StartsWith("DownloadForm: ", d.Seen[1]);
            }
            // The whole file arrived and the completion text is shown. Program.bDownload was set
            // when the download form loaded, and Form1 was closed afterwards.
            Assert.Equal(300000, new FileInfo(file).Length);
            Assert.Equal("The download is complete.", UI.Text(download, "txtTitle"));
            Assert.Equal("Saved to: " + file, UI.Text(download, "lblAddress"));
            Assert.True(Program.bDownload);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void V6_Download_CancelAndFailure()
        {
            // a server that sends the first part of the file and then waits, and leaves a second
            // request unanswered: there Cancel is pressed before any progress
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // on its own thread, so that the waiting does not hold a pool thread that the programs need
            new Thread(() =>
            {
                // Only one client is ever accepted. The first request gets a header promising
                // 10,000,000 bytes but only 100,000 are sent, so it stays in progress. The second
                // connection is never accepted.
                using (var c = listener.AcceptTcpClient())
                {
                    var s = c.GetStream();
                    byte[] head = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 10000000\r\n\r\n");
                    s.Write(head, 0, head.Length);
                    s.Write(new byte[100000], 0, 100000);
                    Thread.Sleep(20000);
                }
            }) { IsBackground = true }.Start();
            Form1 form = ShowForm1();
            // Three cases: slow.zip makes progress and is cancelled after it, wait.zip is
            // cancelled before any progress, and a free port refuses the connection, so that
            // download fails.
            foreach (string url in new[] { "http://127.0.0.1:" + port + "/slow.zip", "http://127.0.0.1:" + port + "/wait.zip", "http://127.0.0.1:" + UI.FreePort() + "/none.zip" })
            {
                valtaTor.Form1.DownloadURL = url;
                using (var d = new Dialogs(f =>
                {
                    if (f is valtaTor.Form3)
                        return "Download";
                    // The download form gets "" while no progress has come and the URL is not
                    // wait.zip, and Cancel otherwise. The failing case is therefore never
                    // cancelled and ends with the failure box.
                    return f is valtaTor.DownloadForm && !(bool)UI.Get(f, "bDownload") && !url.Contains("wait") ? "" : "Cancel";
                }))
                {
                    UI.Click(form, "btnUpdate_Click");
                    Assert.Equal("MessageBoxForm: " + (url.Contains("none") ? "The download failed." : "The download was cancelled."), d.Seen.Last());
                }
            }
            listener.Stop();
        }

        [Fact]
        public void V8_CheckBox_TurnsTheChecksOffAndOn()
        {
            string key = Key + Program.pdat.lcnProdID;
            Form1 form = ShowForm1();
            // Each change of chkStart writes check at once: 0 when cleared, 1 when set.
            var chk = (CheckBox)UI.Get(form, "chkStart");
            chk.Checked = false;
            Assert.Equal(0, Registry.GetValue(key, "check", null));
            chk.Checked = true;
            Assert.Equal(1, Registry.GetValue(key, "check", null));
            form.Close();
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\fentato\valtaTor\" + Program.pdat.lcnProdID, false);
        }

        [Fact]
        public void V9_UnknownProduct_ShowsLicenceForm()
        {
            // With product ID XX99 the check ends in the Form2 licence window. Cancel there
            // disposes Form1.
            Program.pdat.lcnProdID = "XX99";
            string text = null;
            using (var d = new Dialogs(f => { text = UI.Text(f, "rchText"); return "Cancel"; }))
            {
                var form = ShowForm1(d);
                Assert.True(UI.Pump(() => form.IsDisposed));
                Assert.Equal("Form2: ClickAssist　Licence", d.Seen.Single());
            }
            // the closed window asks for no notice
            UI.Pump(() => false, 2000);
            Assert.DoesNotContain(server.Log, l => l != null && l.Contains("oshirase.php"));
            // The licence number in the shown text is empty.
            Assert.StartsWith("Licence number: \nPlease release the licence", text);
        }

        [Fact]
        public void V10_ServerDown_OrSilent_OnlineError()
        {
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            // A free port refuses at once. The silent listener accepts the connection and never
            // answers, so that case waits for the client timeout, and its message ends with
            // (timeout).
            foreach (int port in new[] { UI.FreePort(), ((IPEndPoint)silent.LocalEndpoint).Port })
            {
                Program.pdat.lcnOnlURLEn = "http://127.0.0.1:" + port + "/en/clickassist/online.html";
                using (var d = new Dialogs())
                {
                    var form = ShowForm1(d);
                    // 70 s leaves room for the timeout of the silent case.
                    Assert.True(UI.Pump(() => form.IsDisposed, 70000));
                    string timeout = port == ((IPEndPoint)silent.LocalEndpoint).Port ? "(timeout)" : "";
                    Assert.Equal("MessageBoxForm: Could not connect to the update server." + timeout, d.Seen.First());
                }
            }
            silent.Stop();
        }

        [Fact]
        public void V11_Staging_PrefixesTitles()
        {
            Program.bStaging = true;
            Form1 form = ShowForm1();
            Assert.StartsWith("staging!!-ClickAssist", form.Text);
            using (var d = new Dialogs())
            {
                UI.Click(form, "btnOshirase_Click");
                Assert.StartsWith("OshiraseForm: staging!!-ClickAssist", d.Seen.Single());
            }
            form.Close();
        }

        [Fact]
        public void HttpPost_ModeByLicence_AndNullOnFailure()
        {
            // on a pool thread, as the message loop of the forms is not running here
            Func<string, string, string> post = (url, lic) => Task.Run(() => Program.HttpPost(url, "CA01", lic, lic == null ? null : "")).Result;
            // The last argument is null for the request without a licence and empty for the one
            // with a licence.
            string update = server.Url("/en/clickassist/update.php");
            Assert.Contains("<H1>UP</H1>", post(update, null));
            post(update, "ABCD1234EFGH");
            // The second post's log entry is awaited before both are inspected. No licence gives
            // mode confirmation1; a licence gives confirmation2 with pre and lic.
            UI.Pump(() => server.Log.Count(l => l != null && l.Contains("POST update.php")) >= 2, 5000);
            Assert.Contains("'mode': 'confirmation1'", server.Log.First(l => l != null && l.Contains("POST update.php")));
            Assert.Contains("'mode': 'confirmation2', 'pre': 'CA01', 'lic': 'ABCD1234EFGH'", server.Log.Last(l => l != null && l.Contains("POST update.php")));
            // A refused connection gives null and leaves bTimeOut false.
            Assert.Null(post("http://127.0.0.1:" + UI.FreePort() + "/update.php", null));
            Assert.False(Program.bTimeOut);
        }

        [Fact]
        public void OtherAnswer_ClosesWithOnlineError()
        {
            // Answers one request with an H1 that neither check outcome expects. Form1 must then
            // close with the online-error box.
            var listener = new HttpListener();
            int port = UI.FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(r =>
            {
                var c = listener.EndGetContext(r);
                byte[] body = System.Text.Encoding.ASCII.GetBytes("<HTML><BODY><H1>??</H1></BODY></HTML>");
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            }, null);
            Program.pdat.lcnOnlURLEn = "http://127.0.0.1:" + port + "/online.html";
            using (var d = new Dialogs())
            {
                var form = ShowForm1(d);
                Assert.True(UI.Pump(() => form.IsDisposed));
                // Afterwards, a second BeginGetContext that does not complete within 2 s shows
                // that no further request came.
                Assert.Equal("MessageBoxForm: Could not connect to the update server.", d.Seen.First());
            }
            // the closed window asks for no notice
            Assert.False(listener.BeginGetContext(null, null).AsyncWaitHandle.WaitOne(2000));
            listener.Stop();
        }

        // valtaTor.exe started as ClickAssist starts it, in the folder dir
        private static Process Run(string dir, string args, string home = null, string exe = "valtaTor.exe")
        {
            // The exe path is quoted for folders with spaces. MONO_IOMAP=all lets mono resolve
            // file names regardless of case and separator. A given HOME moves mono's registry
            // under that folder.
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, exe) + "\" " + args) { UseShellExecute = false, WorkingDirectory = dir };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (home != null)
                psi.EnvironmentVariables["HOME"] = home;
            return Process.Start(psi);
        }

        // valtaTor of bin/ under the given name, with what it loads but no data file, in a new temp folder
        private string CopyBin(string folder, string exe)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), folder + server.Port)).FullName;
            // GetFiles returns full paths, and Path.Combine returns a rooted second argument
            // unchanged, so both the DLLs and the relative libLicenseLib.so resolve under UI.Bin.
            foreach (string f in Directory.GetFiles(UI.Bin, "System.*.dll").Concat(new[] { "libLicenseLib.so" }))
                File.Copy(Path.Combine(UI.Bin, f), Path.Combine(dir, Path.GetFileName(f)), true);
            File.Copy(Path.Combine(UI.Bin, "valtaTor.exe"), Path.Combine(dir, exe), true);
            // The config is copied under the new name, since the runtime looks for the exe name
            // plus .config.
            File.Copy(Path.Combine(UI.Bin, "valtaTor.exe.config"), Path.Combine(dir, exe + ".config"), true);
            return dir;
        }

        private static int[] Check3Runs()
        {
            // Every numeric /proc folder is a process. The cmdline read sits in try because a
            // process may exit during the scan.
            return Directory.GetDirectories("/proc").Select(p => Path.GetFileName(p)).Where(p => p.All(char.IsDigit))
                .Where(p => { try { return File.ReadAllText("/proc/" + p + "/cmdline").Contains("/check3"); } catch { return false; } })
                .Select(int.Parse).ToArray();
        }
    }
}
