/*
 * Topmost notice window that shows Program.OshiraseMSG. With /check3 it is placed at the
 * bottom-right of the screen; otherwise it is placed relative to frm1_Left and frm1_Top. The
 * notice button opens OshiraseURL with the product and version appended. It then stores
 * OshiraseDate in the per-product registry key that Program.CheckRegistry reads back into
 * regOshirase, and closes the form.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace valtaTor
{
    public partial class OshiraseForm : Form
    {
        /// <summary>
        /// Position the caller passes in, read only in OshiraseForm_Load, so it must be set before
        /// the form is shown.
        /// </summary>
        public int frm1_Left = 0;
        public int frm1_Top = 0;
        public OshiraseForm()
        {
            InitializeComponent();
        }

        private void OshiraseForm_Load(object sender, EventArgs e)
        {
            if (Program.AppIco != null)
            {
                this.Icon = Program.AppIco;
                notifyIcon1.Icon = Program.AppIco;
            }
            if (Program.bCheck3)
            {
                var x = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
                var y = Screen.PrimaryScreen.WorkingArea.Height - this.Height;
                this.DesktopBounds = new Rectangle(x, y, this.Width, this.Height);
                if (Program.bUpdate)
                {
                    // With bUpdate set, the bottom edge moves up to frm1_Top, e.g. frm1_Top = 700
                    // and a height of 200 give y = 500.
                    this.DesktopBounds = new Rectangle(x, (frm1_Top - this.Height), this.Width, this.Height);
                }
            }
            else
            {
                // Without /check3 the form is offset 80 pixels right and down from the given
                // position.
                this.DesktopBounds = new Rectangle((frm1_Left + 80), (frm1_Top + 80), this.Width, this.Height);
            }
            this.TopMost = true;

            if (Program.bEnglish)
            {
                this.Text = Program.pdat.lcnAppNameEn + "　" + this.Text;
            }
            else
            {
                this.Text = Program.pdat.lcnAppName + "　" + this.Text;
            }
            if (Program.bStaging)
            {
                this.Text = Program.STAGING_TITLE + this.Text;
            }
            txtMsg.Text = Program.OshiraseMSG;
            if (Program.bActive)
            {
                Program.AppActive();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOshirase_Click(object sender, EventArgs e)
        {
            if (Program.OshiraseURL != null)
            {
                // Dots are removed, so version 1.2.3 is sent as ver=123.
                var ver = Program.VersionNo.Replace(".", "");
                Program.OshiraseURL = Program.OshiraseURL + "?mode=confirmation3" + "&pre=" + Program.pdat.lcnProdID + "&ver=" + ver;
                Process.Start(Program.OshiraseURL);
                RegOshirasse(Program.OshiraseDate);
                this.Close();
            }
        }

        private void RegOshirasse(DateTime dt)
        {
            try
            {
                string subKeyName = @"Software\fentato\valtaTor\" + Program.pdat.lcnProdID;
                // The DateTime is written as a string value, which CheckRegistry parses back with
                // DateTime.Parse.
                Registry.SetValue(@"HKEY_CURRENT_USER\" + subKeyName, "oshirasedate", dt);
            }
            catch
            {
            }
        }
    }
}
