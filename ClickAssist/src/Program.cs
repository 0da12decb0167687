using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace ClickAssist
{
    /// <summary>
    /// Startup, single-instance control, licence read and shared window helpers.
    /// </summary>
    static class Program
    {
        // Define a macro
        public const string TTMN = "594093";

        // Flag window is running as a UAC administrator process
        public static bool bUAC = false;

        // Registration flag
        public static bool bRegist = false;

        // Trial flag
        public static bool bTrial = true;

        // Flag whether it is in English mode
        public static bool bEnglish = false;

        // DPI pitch
        public static int DPIPixX = 0;
        public static int DPIPixY = 0;

        // Title bar height
        public static int nCaptionHeight = 0;

        // Window border letters
        public static Size szFrameBorderSize;

        /// <summary>
        /// 0 unless the licence check in Main sets 1; read through ChkEdition.
        /// </summary>
        public static int EditionMode = 0;

        // Double-start check Mutex
        public static System.Threading.Mutex mutex = null;

        // User sound files
        public static string soundUserClick = null;
        public static string soundUserDblClick = null;
        public static string soundUserSubPopup = null;

        // struct for License
        [StructLayout(LayoutKind.Sequential)]
        internal struct TLicense
        {
            // Start date
            public int lcnStartDate;

            // End date
            public int lcnLastDate;

            // State
            public int lcnStatus;

            // Model only
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] lcnProdID;

            // License code
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] lcnLicense;

            // Machine code
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] lcnMCCode;

            // Password
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] lcnPassCode;

            // USB serial number
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] lcnUSBSerial;
        } // TLicense

        /// <summary>
        /// Filled by GetLicense. The layout must match the native side: three 4-byte ints and five
        /// 32-byte arrays, 12 + 160 = 172 bytes.
        /// </summary>
        public static TLicense lic1;

        // Acquire license information from the license configuration file
        [DllImport(@"LicenseLib.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int GetLicense(ref TLicense lic1);

        // License Judgment
        [DllImport(@"LicenseLib.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern int CheckLicenseWiz();


        // Entry Point
        [STAThread]
        static void Main()
        {
            // The edition is raised only when the call returns 1 or more and the first licence
            // byte is non-zero; otherwise it stays 0.
            if (1 <= Program.GetLicense(ref lic1))
            {
                if (lic1.lcnLicense[0] != 0)
                {
                    Program.ChkEdition = 1;
                }
            }

            // UAC execution
            if (Environment.UserName == "SYSTEM")
            {
                // A SYSTEM-account run skips the single-instance mutex, so it can run alongside a
                // user instance.
                bUAC = true;
            }

            // The Mutex is used only when not running as SYSTEM
            if (bUAC == false)
            {
                // Create a mutex
                const string MUTEX_NAME = "ClickAssist";
                bool createdNew;
                // The mutex is requested as owned. If createdNew is false, another instance holds
                // the name; this one only closes its handle, because it owns nothing.
                mutex = new System.Threading.Mutex(true, MUTEX_NAME, out createdNew);

                // Application of the start 2 big times checks
                if (!createdNew)
                {
                    // Release the Mutex
                    mutex.Close();

                    // End the application
                    return;
                } // if
            } // if

            // The finally block releases the mutex whether Form1 closes normally or by exception.
            try
            {
                // Is it English mode？ 
                if (Thread.CurrentThread.CurrentUICulture.Name.StartsWith("ja-JP") != true)
                {
                    // Any UI culture other than ja-JP selects English mode; cultures that are
                    // neither ja-JP nor en-US are switched to en-US for both formatting and
                    // resources.
                    if (Thread.CurrentThread.CurrentUICulture.Name.StartsWith("en-US") != true)
                    {
                        CultureInfo ci = CultureInfo.CreateSpecificCulture("en-US");
                        Thread.CurrentThread.CurrentCulture = ci;
                        Thread.CurrentThread.CurrentUICulture = ci;
                    }//if
                    bEnglish = true;
                }//if

                // - get a DPI
                WinAPI.SetProcessDPIAware();
                // The process is made DPI-aware before this read, so the real
                // LOGPIXELSX/LOGPIXELSY values come back rather than a scaled 96.
                IntPtr hdc = WinAPI.GetWindowDC(IntPtr.Zero);
                DPIPixX = WinAPI.GetDeviceCaps(hdc, 88);
                DPIPixY = WinAPI.GetDeviceCaps(hdc, 90);
                WinAPI.ReleaseDC(IntPtr.Zero, hdc);

                // - title bar height。
                nCaptionHeight = SystemInformation.CaptionHeight;

                // - window border letters。
                szFrameBorderSize = SystemInformation.FrameBorderSize;

                // The update check runs on a pool thread and is not awaited, so startup does not
                // wait for it. The path is quoted, as the folder may hold spaces.
                Task.Run(() =>
                {
                    Interaction.Shell(@"""" + Application.StartupPath
                        + @"\valtaTor.exe"""
                        + @" /app:" + Application.ProductName + ".exe"
                        + @" /v" + Application.ProductVersion
                        + @" /check2"
                        , AppWinStyle.NormalNoFocus);
                });

                // Sound file
                string sdir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+@"\fentato\"+Application.ProductName);
                
                // Each custom sound path is set only if its file exists; otherwise it stays null.
                if (System.IO.File.Exists(sdir+@"\" + "click.wav"))
                {
                    soundUserClick = sdir + @"\" + "click.wav";
                }

                if (System.IO.File.Exists(sdir + @"\" + "dclick.wav"))
                {
                    soundUserDblClick = sdir + @"\" + "dclick.wav";
                }

                if (System.IO.File.Exists(sdir + @"\" + "subpanelpopup.wav"))
                {
                    soundUserSubPopup = sdir + @"\" + "subpanelpopup.wav";
                }

                // Application Start
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Blocks until Form1 closes; the mutex is released only after that.
                Application.Run(new Form1());

            }
            finally
            {
                // Release the Mutex when not running as SYSTEM
                if (bUAC == false)
                {
                    // Release the Mutex
                    mutex.ReleaseMutex();
                    mutex.Close();
                } // if
            } // try
        } // Main


        // Display the message asynchronously
        //   msg Messages to be displayed. 
        //   caption Title displayed messages. 
        //   icn Icons to be displayed. 
        //   aftActionMsg After closing the message to send a message 
        public static async void showMsg(
            string msg,
            string caption,
            MessageBoxIcon icn = MessageBoxIcon.Information,
            uint aftActionMsg = 0)
        {
            // The box runs on a pool thread so the caller's UI thread keeps running;
            // ServiceNotification shows it without an owner window.
            await Task.Run(() =>
            {
                // Display the message
                MessageBox.Show(
                    msg,
                    caption,
                    MessageBoxButtons.OK,
                    icn,
                    MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.ServiceNotification);

                // After the box is dismissed, a non-zero aftActionMsg is posted to Form1; 0 means
                // post nothing.
                if (aftActionMsg > 0)
                {
                    // Send a message to Form1
                    WinAPI.PostMessage(Form1.hwnd
                        , aftActionMsg
                        , (IntPtr)0
                        , (IntPtr)0);
                }//if
            });

        }// showMsg

        // Setting the start menu from the registry
        // 
        //   iMode 0 = Delete, 1 = registration, Other = Query
        // Return value whether registered in the registry
        public static bool setStartupRegistry(int iMode)
        {
            // Returns true only in query mode when the Run value exists; modes 0 and 1 always
            // return false. The value is keyed by ProductName and holds ExecutablePath in quotes, as
            // the folder may hold spaces, so a moved executable must be registered again.
            bool bRetVal = false;

            // Returns
            Object objRetVal = null;

            // Open the registry of the current user key
            Microsoft.Win32.RegistryKey rkRun
                = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                "Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);

            // Mode
            if (iMode == 0)
            {
                // Remove from the registry
                rkRun.DeleteValue(Application.ProductName, false);

            }
            else if (iMode == 1)
            {
                // Register in the registry
                rkRun.SetValue(Application.ProductName, "\"" + Application.ExecutablePath + "\"");
            }
            else
            {
                // View Registration status
                objRetVal = rkRun.GetValue(Application.ProductName);
            }//if

            // Close the registry of the current user key
            rkRun.Close();

            // View Registration status
            if (objRetVal != null)
            {
                bRetVal = true;
            } // if

            return bRetVal;

        }// setStartupRegistry


        // Edit mode setting of the screen (Enterprise Edition)
        //   mode Edit mode
        public static int ChkEdition
        {
            get
            {
                return EditionMode;
            }
            set
            {
                EditionMode = value;
            }
        } // ChkEdition


        // Set the top
        //   hwnd handle
        public static void SetTopMost(IntPtr hwnd)
        {
            // HWND_TOPMOST, SWP_SHOWWINDOW + SWP_NOACTIVATE + SWP_NOMOVE + SWP_NOSIZE + SWP_NOSENDCHANGING
            WinAPI.SetWindowPos(hwnd
                , -1
                , 0
                , 0
                , 0
                , 0
                , 0x453
                );
        }

        // Get the system start date and time
        public static System.DateTime chkSystemBootDate()
        {
            // The first read only primes the counter; the second gives uptime in seconds, so 3600
            // yields a boot time one hour before now.
            using (var upTime = new PerformanceCounter("System", "System Up Time"))
            {
                // initial value
                upTime.NextValue();

                // The start time of the elapsed system
                var ts = TimeSpan.FromSeconds(upTime.NextValue());

                // System start date and time
                return (DateTime.Now - ts);
            }
        } // chkSystemBootDate

        // Set the key to be obtained prioritize
        // Display system key and for the focus shift key acquisition
        //   hwnd handle
        public static void SetKBMost(IntPtr hwnd)
        {
            // Get the extended attributes of window
            int wndStyle = WinAPI.GetWindowLong(hwnd, WinAPI.GWL.EXSTYLE);

            // Set the WS_EX_TOOLWINDOW + WS_EX_TOPMOST extended attribute
            wndStyle = wndStyle | 0x00000080 | 0x00000008;

            // Reset the extended window attribute
            WinAPI.SetWindowLong(hwnd, WinAPI.GWL.EXSTYLE, wndStyle);

            // HWND_TOPMOST, SWP_NOSIZE + SWP_NOMOVE + SWP_NOACTIVATE + SWP_FRAMECHANGED
            WinAPI.SetWindowPos(hwnd
                , -1
                , 0
                , 0
                , 0
                , 0
                , 0x33
                );

        } // SetKBMost      

    } // Program
}
