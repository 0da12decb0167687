/*
 * Explains the license state to the user when Form1 receives an NG status, with the license number
 * filled in and a marked phrase shown in red. It also offers a page link built from the online
 * URL, a button that runs LicensePass.exe and waits for it to finish, and a cancel button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valtaTor
    {
    public partial class Form2 : Form
        {
        public Form2()
        {
            InitializeComponent();
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            if (Program.AppIco != null) //ttToolsIcon
                Icon = Program.AppIco;

            if (Program.bCheck3) //save impossible solution
                {
                int appTop, appLeft;
                appLeft = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
                appTop = Screen.PrimaryScreen.WorkingArea.Height - this.Height;
                DesktopBounds = new Rectangle(appLeft, appTop, this.Width, this.Height);
                }

            // The designer text is a format string, and its placeholder receives
            // Program.LicenseNo.
            this.rchText.Text = string.Format(this.rchText.Text, Program.LicenseNo);

            string CmpStr = Properties.Resources.Form2_RedText; //"REDの文字列を赤字で表示する";
            // Find returns -1 when the resource phrase is absent, and then no colouring is done.
            int pos = this.rchText.Find(CmpStr);
            if (0 <= pos)
            {
                this.rchText.SelectionStart = pos;
                this.rchText.SelectionLength = CmpStr.Length;
                this.rchText.SelectionColor = Color.Red;

                // The selection is collapsed to the end so the highlight does not stay selected.
                this.rchText.SelectionStart = this.rchText.TextLength;
                this.rchText.SelectionLength = 0;
            }

            if (Program.bEnglish)
                {
                this.Text = Program.pdat.lcnAppNameEn + "　" + this.Text;
                ReleaseURL = Program.pdat.lcnOnlURLEn;
                }
            else
                {
                this.Text = Program.pdat.lcnAppName + "　" + this.Text;
                ReleaseURL = Program.pdat.lcnOnlURL;
                }

            //Make ReleaseURL for release.php
            int posS = ReleaseURL.LastIndexOf('/');
            // Like the update URL, the last path segment is replaced, here with release.php.
            ReleaseURL = ReleaseURL.Substring(0, posS) + @"/release.php";
            if (Program.bStaging)
                this.Text = Program.STAGING_TITLE + this.Text;

        }

        private void btnRelease_Click(object sender, EventArgs e)
        {
            this.Hide();

            try
            {
                // The call blocks until LicensePass.exe exits, and only then closes this form; if
                // the start fails, the exception is ignored.
                System.Diagnostics.Process.Start(@"LicensePass.exe", @"/foced" +  "ddelete").WaitForExit();
                this.Close();
            }
            catch
            {
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ReleaseURL);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Set in Form2_Load, so btnShow_Click only has a link after the form has loaded.
        /// </summary>
        string ReleaseURL;

        private void Form2_Paint(object sender, PaintEventArgs e)
            {
            string CmpStr = Properties.Resources.Form2_RedText; //"REDの文字列を赤字で表示する";
            int pos = this.rchText.Find(CmpStr);
            if (0 <= pos)
                {
                this.rchText.SelectionStart = pos;
                this.rchText.SelectionLength = CmpStr.Length;
                // Repainting reapplies the highlight, and high-contrast mode uses the system text
                // colour instead of red.
                if (SystemInformation.HighContrast == true)
                    this.rchText.SelectionColor = SystemColors.WindowText;
                else
                    this.rchText.SelectionColor = Color.Red;

                this.rchText.SelectionStart = this.rchText.TextLength;
                this.rchText.SelectionLength = 0;
                }

            }
        }
    }
