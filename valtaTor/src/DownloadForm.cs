/*
 * Downloads Form1.DownloadURL into the user's Downloads folder with WebClient and shows its
 * progress. Load resolves the folder through SHGetKnownFolderPath, names the file after the last
 * URL segment, starts the asynchronous download and fills the address label. WebClient's progress
 * and completion events then update the bar, title and buttons. Cancel either cancels a running
 * download, whose completion shows a box and closes the form, or just closes. A failed download
 * closes with bErr set, and Open and Folder become usable only after success.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net.Http;

namespace valtaTor
    {
    public partial class DownloadForm : Form
        {
        //
        private WebClient wc;
        /// <summary>
        /// True from the first progress event until a successful completion.
        /// </summary>
        private bool bDownload;
        private string downFolder;
        private string fileName;
        /// <summary>
        /// Set only when the download ends with an error, just before the form closes.
        /// </summary>
        public bool bErr = false;
        //

        // フォルダパス取得
        static Guid FOLDERID_Downloads = new Guid("{374DE290-123F-4565-9164-39C4925E467B}");
        /// <summary>
        /// PreserveSig = false makes a failing HRESULT throw instead of being returned, so
        /// GetKnownFolder never reads an unset pointer.
        /// </summary>
        [DllImport("Shell32.dll", PreserveSig = false)]
        static extern void SHGetKnownFolderPath(ref Guid refid, uint flags, IntPtr htoken, out IntPtr path);

        private string GetKnownFolder()
            {
            Guid id = FOLDERID_Downloads;
            IntPtr ptr;
            SHGetKnownFolderPath(ref id, 0U, IntPtr.Zero, out ptr);
            string path = Marshal.PtrToStringUni(ptr);

            // The shell allocates the path with the COM task allocator, so it is freed once the
            // managed copy is made.
            Marshal.FreeCoTaskMem(ptr);
            return path;
            }

        //ダウンロード開始
        private void startDownLoad()
        {
            Uri targetUri = new Uri(Form1.DownloadURL);

            wc = new WebClient();
            wc.DownloadFileAsync(targetUri, fileName);
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(downloadChanged);
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(downloadCompleted);
        }

        //ダウンロード中のイベントハンドラ
        private void downloadChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            bDownload = true;
            txtTitle.Text = Properties.Resources.Download_TxtTitle1;
            prgBar.Text = string.Format(Properties.Resources.Download_BarText, e.TotalBytesToReceive, e.BytesReceived);

            // Worked example: 300000 bytes total and 150000 received give Maximum 300 and Value
            // 150; dividing by 1000 keeps both in int range. Once received reaches the total, or
            // when the total is unknown, the bar is left for the completion handler.
            if (e.TotalBytesToReceive > e.BytesReceived)
            {
                prgBar.Maximum = (int)(e.TotalBytesToReceive / 1000);
                prgBar.Value = (int)(e.BytesReceived / 1000);
            }

            this.Text = e.ProgressPercentage.ToString() + "% " + Program.pdat.lcnAppName + Properties.Resources.Download_FormTitle;
        }
        //ダウンロード完了イベントハンドラ
        private void downloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Cancelled follows CancelAsync from btnCancel_Click. An error is only flagged in
            // bErr, with no box shown here.
            if (e.Cancelled == true)
            {
                MessageBox.Show(Properties.Resources.MessageBox_DownloadErr1);
                this.Close();
                return;
            }
            else if (e.Error != null)
            {
                bErr = true;
                this.Close();
                return;
            }

            // On success the bar is full, bDownload is false again, and Open and Folder are
            // enabled.
            prgBar.Value = prgBar.Maximum;
            bDownload = false;

            txtTitle.Text = Properties.Resources.Download_TxtTitle2;
            btnOpen.Enabled = true;
            btnFolder.Enabled = true;
        }

        public DownloadForm()
        {
            InitializeComponent();
        }

        private void DownloadForm_Load(object sender, EventArgs e)
        {
            if (Program.AppIco != null) //ttToolsIcon
                Icon = Program.AppIco;

            TopMost = true;
            Program.bDownload = true;
            // Placed at the bottom-right of the working area, as Form1 is when bCheck3 is set.
            if (Program.bCheck3) //save impossible solution
                {
                int appTop, appLeft;
                appLeft = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
                appTop = Screen.PrimaryScreen.WorkingArea.Height - this.Height;
                DesktopBounds = new Rectangle(appLeft, appTop, this.Width, this.Height);
                }

            bDownload = false;
            btnOpen.Enabled = false;
            btnFolder.Enabled = false;

            downFolder = GetKnownFolder();
            // The file name is the text after the last '/', so .../files/ClickAssistSetup.zip
            // gives ClickAssistSetup.zip. With no '/', pos is 0 and the whole URL is used.
            int pos = Form1.DownloadURL.LastIndexOf('/') + 1;
            fileName = Path.Combine(downFolder, Path.GetFileName(Form1.DownloadURL.Substring(pos)));

            startDownLoad(); //ダウンロード開始

            lblAddress.Text = Properties.Resources.Download_LblText + fileName;

            if (Program.bStaging)
                this.Text = Program.STAGING_TITLE + this.Text;


        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("explorer.exe", @"shell:::{3080F90D-D7AD-11D9-BD98-0000947B0257}"); //デスクトップを表示
                // The form closes only if both starts succeed. Otherwise the exception message is
                // shown and the form stays open.
                Process.Start(fileName);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // IsBusy separates a running download, whose completion handler then shows the box and
            // closes the form, from a finished or failed one, which is closed here.
            if (wc.IsBusy)        //ダウンロード中
                wc.CancelAsync();
            else
                this.Close();
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            Process.Start("explorer", "/select, \"" + fileName + "\"");
            this.Close();
        }
        }
    }
