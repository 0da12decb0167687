/*
 * Topmost dialog that picks its message from Program.bUpdate and builds its title from the product
 * name, language and staging flags in Program. The update button runs DownloadForm modally, shows
 * an error box when that form sets bErr, and then closes this form; cancel only closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valtaTor
{
    public partial class Form3 : Form
    {
        public Form3()
        {
            InitializeComponent();
        }

        private void Form3_Load(object sender, EventArgs e)
        {
            if (Program.AppIco != null)
            {
                this.Icon = Program.AppIco;
            }
            this.TopMost = true;
            if (Program.bCheck3)
            {
                // Under /check3 the form sits at the bottom-right of the primary working area,
                // e.g. a 1920x1040 area and a 400x200 form give x = 1520 and y = 840.
                var x = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
                var y = Screen.PrimaryScreen.WorkingArea.Height - this.Height;
                this.DesktopBounds = new Rectangle(x, y, this.Width, this.Height);
            }
            if (Program.bEnglish)
            {
                this.Text = Program.pdat.lcnAppNameEn + "　" + this.Text;
            }
            else
            {
                this.Text = Program.pdat.lcnAppName + "　" + this.Text;
            }

            if (Program.bUpdate)
            {
                txtMsg.Text = Properties.Resources.Form3_TxtMsg1;
            }
            else
            {
                txtMsg.Text = Properties.Resources.Forn3_TxtMsg2;
            }

            if (Program.bStaging)
            {
                this.Text = Program.STAGING_TITLE + this.Text;
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (Program.bCheck3)
            {
                try
                {
                    // A failed launch is ignored, so the download below still runs.
                    if ("FC11" == Program.pdat.lcnProdID)
                    {
                        System.Diagnostics.Process.Start("explorer.exe", "shell:::{3080F90D-D7AD-11D9-BD98-0000947B0257}");
                    }
                }
                catch
                {

                }
            }
            DownloadForm fmDownload = new DownloadForm();
            // ShowDialog blocks, so bErr is read only after the download form has closed, and a
            // form shown this way has to be disposed by hand.
            fmDownload.ShowDialog();
            if (fmDownload.bErr)
            {
                MessageBox.Show(Properties.Resources.MessageBox_DownloadErr2);
            }
            fmDownload.Dispose();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
