/*
 * Startup helper that turns command-line switches into static flags and loads product data and the
 * current license through LicenseLib.dll. It then either exits early or runs Form1. The static
 * fields are state shared with the forms: language, staging and check flags, license and machine
 * codes, and the notice fields. CheckRegistry keeps a per-user, per-product registry key that
 * limits /check1 and /check2 runs to one update check per 24 hours. AppActive brings the process
 * named by /app: to the front, and HttpPost sends the confirmation request.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;

namespace valtaTor
{
    static class Program
    {
        /// <summary>
        /// Product settings filled in by ReadPassDat. Each ByValTStr field is marshaled as an
        /// inline buffer of SizeConst characters, so the field order and sizes must match the
        /// native structure exactly.
        /// </summary>
        internal struct TPassDat
        {
            public int lcnTryalDay;
            public int lcnProdMode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lcnProdID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string lcnAppName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string lcnAppNameEn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string lcnURL;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string lcnURLEn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string lcnOnlURL;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string lcnOnlURLEn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string lcnOffURL;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string lcnOffURLEn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string lcnPassURL;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
            public string lcnPassURLEn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string lcnBtn1Text;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string lcnBtn1TextEn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string lcnBtn2Text;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string lcnBtn2TextEn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string lcnBtn3Text;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string lcnBtn3TextEn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
            public string lcnNoteText;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
            public string lcnNoteTextEn;
        }

        /// <summary>
        /// License record filled in by GetLicense, laid out under the same fixed-buffer rule as
        /// TPassDat; Main takes lcnLicense and lcnMCCode from it.
        /// </summary>
        internal struct TLicense
        {
            public int lcnStartDate;
            public int lcnLastDate;
            public int lcnStatus;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lcnProdID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lcnLicense;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lcnMCCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lcnPassCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lcnUSBSerial;
        }

        /// <summary>
        /// Filled by ReadPassDat before anything else uses it; the forms read product names, IDs
        /// and URLs from it.
        /// </summary>
        public static TPassDat pdat;
        public static TLicense lic;

        /// <summary>
        /// Starts true; CheckRegistry clears it when the stored check value is 0, or under /check1
        /// or /check2 when the last check was less than 24 hours ago.
        /// </summary>
        public static bool bUpdateCheck = true;
        public static bool bEnglish = false;
        public static bool bDownload = false;
        public static bool bUpdate = false;
        public static bool bStaging = false;

        public static bool bCheck1 = false;
        public static bool bCheck2 = false;
        /// <summary>
        /// Set by the matching switches: /check1 and /check2 skip the single-instance mutex and are
        /// held to the 24-hour limit, while /check3 moves the forms to the bottom-right of the
        /// screen.
        /// </summary>
        public static bool bCheck3 = false;

        /// <summary>
        /// Set by /active; Main and OshiraseForm then call AppActive to bring the target
        /// application forward.
        /// </summary>
        public static bool bActive = false;

        public static string LicenseNo = null;
        public static string MachineCode = null;

        /// <summary>
        /// Text after /v on the command line; Main stops with a message box when it is absent, so
        /// HttpPost can rely on it.
        /// </summary>
        public static string VersionNo = null;

        public static string AppName = null;
        public static Icon AppIco = null;

        /// <summary>
        /// Set by HttpPost when the request is cancelled by its timeout, so callers can tell a
        /// timeout from other failures that also return null.
        /// </summary>
        public static bool bTimeOut = false;
        public static bool isOshirase = false;
        /// <summary>
        /// Last date stored by OshiraseForm, or 1900-01-01 when none is stored or it cannot be
        /// read.
        /// </summary>
        public static DateTime regOshirase = new DateTime();
        public static DateTime OshiraseDate = new DateTime();
        public static string OshiraseURL = null;
        public static string OshiraseMSG = null;
        /// <summary>
        /// Put in front of window titles when the online URL contains /staging/.
        /// </summary>
        public const string STAGING_TITLE = "staging!!-";

        // Held for the whole run, so that the collector cannot free it while the forms are open
        static System.Threading.Mutex mutex = null;

        /// <summary>
        /// Imports marked Cdecl use that convention and the others use the default Winapi
        /// convention, which must agree with how each native function is exported.
        /// </summary>
        [DllImport("LicenseLib.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int ReadPassDat(ref TPassDat pdat, string upath);
        /// <summary>
        /// The StringBuilders are output buffers marshaled as ANSI strings, so their capacity has
        /// to cover whatever the library writes into them.
        /// </summary>
        [DllImport("LicenseLib.dll", SetLastError = true)]
        public static extern int GetMachinePass([MarshalAs(UnmanagedType.LPStr)] StringBuilder mccode, [MarshalAs(UnmanagedType.LPStr)] StringBuilder passcode);
        [DllImport("LicenseLib.dll", SetLastError = true)]
        public static extern int SetLicenseFile(string licNo, string mcCode, string passCode);
        [DllImport("LicenseLib.dll", SetLastError = true)]
        public static extern void CalcLicenseCD(int src, [MarshalAs(UnmanagedType.LPStr)] StringBuilder cd1);
        [DllImport("LicenseLib.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int CreateLicenseDir(ref string dir);
        [DllImport("LicenseLib.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int GetLicense(ref TLicense lic);
        [DllImport("LicenseLib.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int ReleaseLicense(TPassDat pdat);
        [DllImport("LicenseLib.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int GetReleaseFile(TPassDat pdat, [MarshalAs(UnmanagedType.LPStr)] StringBuilder fname);
        [DllImport("LicenseLib.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int createNonLicenseFile(TPassDat pdat);
        [DllImport("LicenseLib.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int checkNonLicenseFile(TPassDat pdat, [MarshalAs(UnmanagedType.LPStr)] StringBuilder fname);

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // A run under the SYSTEM account exits at once, before any window, mutex or registry
            // access.
            if (Environment.UserName == "SYSTEM")
            {
                return;
            }

            try
            {
                bool bVer = false;
                // Switches are found by substring, not position, and /app: and /v take everything
                // after the match, e.g. /v1.2.3 gives VersionNo = 1.2.3; a later matching argument
                // overrides an earlier one.
                foreach (string s in System.Environment.GetCommandLineArgs())
                {
                    var i = s.IndexOf("/app:");
                    if (0 <= i)
                    {
                        AppName = s.Substring(i + 5);
                    }
                    i = s.IndexOf("/v");
                    if (0 <= i)
                    {
                        VersionNo = s.Substring(i + 2);
                        bVer = true;
                    }
                    i = s.IndexOf("/check1");
                    if (0 <= i)
                    {
                        bCheck1 = true;
                    }
                    i = s.IndexOf("/check2");
                    if (0 <= i)
                    {
                        bCheck2 = true;
                    }
                    i = s.IndexOf("/check3");
                    if (0 <= i)
                    {
                        bCheck3 = true;
                    }
                    i = s.IndexOf("/active");
                    if (0 <= i)
                    {
                        bActive = true;
                    }
                }
                // A negative result ends the run without a message; pdat must be read first
                // because the mutex name, titles and registry path all use its product ID.
                var ret = ReadPassDat(ref pdat, Application.StartupPath);
                if (0 > ret)
                {
                    return;
                }
                // Only one instance runs per product ID, using the mutex named "valtaTor" plus
                // that ID. Runs with /check1 or /check2 skip this.
                if (!bCheck1 && !bCheck2)
                {
                    string mutexname = "valtaTor" + Program.pdat.lcnProdID;
                    bool createdNew;
                    mutex = new System.Threading.Mutex(true, mutexname, out createdNew);
                    // Another instance already holds this name, so this run releases its handle
                    // and exits.
                    if (!createdNew)
                    {
                        mutex.Close();
                        return;
                    }
                }
                // Any UI culture other than ja-JP counts as English, and one that is neither ja-JP
                // nor en-US is switched to en-US, e.g. de-DE becomes en-US with bEnglish = true.
                if (!(System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("ja-JP")))
                {
                    if (!(System.Threading.Thread.CurrentThread.CurrentUICulture.Name.StartsWith("en-US")))
                    {
                        var ci = CultureInfo.CreateSpecificCulture("en-US");
                        System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                        System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
                    }
                    bEnglish = true;
                }
                // The target application's icon, when it exists in the startup folder, becomes
                // AppIco for the forms.
                if (File.Exists(Application.StartupPath + "\\" + AppName))
                {
                    AppIco = Icon.ExtractAssociatedIcon(Application.StartupPath + "\\" + AppName);
                }
                // This check comes after the culture setup, so the message box text follows the
                // chosen language.
                if (!bVer)
                {
                    MessageBox.Show(Properties.Resources.MessageBox_NotVersion);
                    return;
                }
                int st = pdat.lcnOnlURL.IndexOf("/staging/");
                if (0 <= st)
                {
                    bStaging = true;
                }
                // A license counts as present when lcnLicense is non-empty; the machine code is
                // taken from it only when lcnProdMode is 0, and is the empty string otherwise.
                GetLicense(ref lic);
                if (0 < lic.lcnLicense.Length)
                {
                    LicenseNo = lic.lcnLicense;
                    if (0 == pdat.lcnProdMode)
                    {
                        MachineCode = lic.lcnMCCode;
                    }
                    else
                    {
                        MachineCode = "";
                    }
                }
                // CheckRegistry needs pdat for its key path. A /check1 or /check2 run whose check
                // is off or too recent only activates the application and exits without showing
                // Form1.
                CheckRegistry();
                if (bCheck1 || bCheck2)
                {
                    if (!bUpdateCheck)//確認間隔が24ｈ以内(一日一回)
                    {
                        AppActive();
                        return;
                    }
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
            catch
            {
                ;
            }
            finally
            {
                // Runs on every exit from the try block, including early returns and caught
                // exceptions, so /active is honoured at the end either way.
                if (bActive)
                {
                    AppActive();
                }
            }
        }

        /// <summary>
        /// This reads HKCU\Software\fentato\valtaTor\&lt;product ID&gt;. A missing key is created
        /// with check = 1 and checkdate = now, which leaves bUpdateCheck true. A missing or
        /// mistyped value throws into the catch, which writes both defaults again.
        /// </summary>
        public static void CheckRegistry()
        {
            // Under /check1 or /check2 with check enabled, a checkdate under 24 hours old clears
            // bUpdateCheck, e.g. checkdate 09:00 and now 20:00 the same day; an older one is moved
            // to now, so the next run within a day skips.
            string keyNameU = @"Software\fentato\valtaTor\" + pdat.lcnProdID;
            try
            {
                var regKey = Registry.CurrentUser.OpenSubKey(keyNameU, false);
                if (regKey == null)
                {
                    Registry.SetValue("HKEY_CURRENT_USER\\" + keyNameU, "check", 1);
                    // checkdate is written with the current culture's date format and later read
                    // back with DateTime.Parse, so both depend on the culture Main set beforehand.
                    Registry.SetValue("HKEY_CURRENT_USER\\" + keyNameU, "checkdate", DateTime.Now.ToString());
                }
                else
                {
                    int chk = (int)regKey.GetValue("check");
                    bUpdateCheck = (0 != chk) ? true : false;
                    if (bCheck1 || bCheck2)
                    {
                        if (bUpdateCheck)//実行オプション:/check1,/check2 は確認間隔があれば
                        {
                            string sdt = (string)regKey.GetValue("checkdate");
                            var rdt = DateTime.Parse(sdt);
                            if (DateTime.Now < rdt.AddHours(24))//確認間隔が24ｈ以内(一日一回)
                            {
                                bUpdateCheck = false;
                            }
                            else
                            {
                                Registry.SetValue("HKEY_CURRENT_USER\\" + keyNameU, "checkdate", DateTime.Now.ToString());
                            }
                        }
                    }
                    regKey.Close();
                }
            }
            catch
            {
                Registry.SetValue("HKEY_CURRENT_USER\\" + keyNameU, "check", 1);
                Registry.SetValue("HKEY_CURRENT_USER\\" + keyNameU, "checkdate", DateTime.Now.ToString());
            }

            try
            {
                // The default is set first, so a missing value or any failure below leaves
                // regOshirase at 1900-01-01.
                regOshirase = DateTime.Parse("1900/01/01 00:00:00");
                var regKey = Registry.CurrentUser.OpenSubKey(keyNameU, false);
                if (regKey != null)
                {
                    var oshirasedate = (string)regKey.GetValue("oshirasedate");
                    if (oshirasedate != null)
                    {
                        regOshirase = DateTime.Parse(oshirasedate);
                    }
                    regKey.Close();
                }
            }
            catch
            {

            }
        }

        public static void AppActive()
        {
            // GetProcessesByName expects a name without .exe, so the /app: value is trimmed; a
            // null AppName stays null.
            AppName = AppName?.Replace(".exe", "");
            try
            {
                var p = Process.GetProcessesByName(AppName);
                if (0 != p.Length)
                {
                    // Activation is tried up to three times, 500 ms apart, on the first matching
                    // process; the list is fetched again between tries and the loop stops once no
                    // such process remains.
                    for (int i = 0; i < 3; i++)
                    {
                        Interaction.AppActivate(p[0].Id);
                        Thread.Sleep(500);
                        if (i + 1 < 3)
                        {
                            p = Process.GetProcessesByName(AppName);
                            if (0 == p.Length)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Posts mode, pre, lic, mc and ver as form fields and returns the body read as Shift_JIS,
        /// or null on any failure. mode is confirmation1 when Lic is null and confirmation2
        /// otherwise, and ver is VersionNo without dots.
        /// </summary>
        public static async Task<string> HttpPost(string url, string Pre, string Lic, string Mc)
        {
            var ver = VersionNo.Replace(".", "");
            bTimeOut = false;
            using (var client = new HttpClient())
            {
                string mode;

                if (Lic == null)
                {
                    mode = "confirmation1";
                }
                else
                {
                    mode = "confirmation2";
                }

                var content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    {"mode", mode},
                    {"pre", Pre},
                    {"lic", Lic},
                    {"mc", Mc},
                    {"ver", ver}
                });

                // After 60 seconds the request is cancelled, and HttpClient reports this as a
                // TaskCanceledException, which sets bTimeOut.
                client.Timeout = TimeSpan.FromMilliseconds(60000);
                try
                {
                    var resp = await client.PostAsync(url, content);
                    var enc = Encoding.GetEncoding("Shift_JIS");
                    using (var stream = await resp.Content.ReadAsStreamAsync())
                    using (var reader = new StreamReader(stream, enc, true))
                    {
                        return await reader.ReadToEndAsync();
                    }
                }
                catch (TaskCanceledException)
                {
                    bTimeOut = true;
                    return null;
                }
                catch
                {
                    return null;
                }
            }
        }
    }
}
