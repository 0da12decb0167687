/*
 * Shows the result of an online update check and a separate notice check for the current product,
 * either as a visible window or silently in the background. checkVersion posts the product ID and
 * compacted license and machine codes to update.php, reads status and text from tagged sections of
 * the reply, and fills the message box and buttons. It then calls checkOshirase, which posts to
 * oshirase.php and may show OshiraseForm. The Program flags bCheck1, bCheck2 and bCheck3 decide
 * whether the form stays hidden, exits, or relaunches the executable with /check3.
 * Program.bUpdate, set by checkVersion and read by checkOshirase, decides whether the window stays
 * open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Http;

namespace valtaTor
    {
    public partial class Form1 : Form
        {
        /// <summary>
        /// Define property of DownLoad URL.
        /// </summary>
        public static string DownloadURL ;

        /// <summary>
        /// Pre, Lic and Mc are the values sent with every POST; SiteURL and SiteMSG hold text cut
        /// from the last reply.
        /// </summary>
        private string Pre, Lic, Mc, UpdateURL, SiteURL, SiteMSG;

        /// <summary>
        /// Check version to new or old
        /// </summary>
        public async void checkVersion()
            {
            // Cleared first so that checkOshirase sees true only when this reply reports a newer
            // version.
            Program.bUpdate = false;
            // The English flag picks which online URL the request path is built from.
            if (Program.bEnglish)
                {
                UpdateURL = Program.pdat.lcnOnlURLEn;
                }
            else
                {
                UpdateURL = Program.pdat.lcnOnlURL;
                }

            //Make UpdateURL for update.php
            int pos = UpdateURL.LastIndexOf('/');
            // Everything after the last '/' is replaced, so "a/b/page" becomes "a/b/update.php".
            UpdateURL = UpdateURL.Substring(0, pos) + @"/update.php";


            //HTTP POST.
            string content = await Program.HttpPost(UpdateURL, Pre, Lic, Mc);
            // A null reply means no response arrived; that case is handled in the final else
            // branch.
            if (content != null) //GetResponse on Time
                {
                int posStart = content.IndexOf("<H1>", StringComparison.OrdinalIgnoreCase);

                // The status is the two characters right after the first <H1> tag, so "<H1>OK"
                // gives "OK".
                string Message = content.Substring(posStart + 4, 2);
                if (Message.Equals("NG"))
                    {
                    // In the hidden modes bCheck1 and bCheck2, an NG status just closes the form
                    // without any dialog.
                    if (Program.bCheck1 || Program.bCheck2)
                        {
                        this.Close(); //close
                        return;
                        }
                    else
                        {                        
                        this.Hide();//Form1 hide
                        // Form2 is shown modally while this form is hidden, and this form closes
                        // once the dialog returns.
                        Form2 fm2 = new Form2(); //Form2
                        fm2.ShowDialog(); //OK->ttEmail or NG->close.
                        this.Close(); //close
                        return;
                        }
                    }
                else if (Message.Equals("OK"))   //==CREXT_LICENSE_MESSAGE_HAVE_NEWSOFT
                    {
                    // In the hidden modes no window is shown; control goes straight to the notice
                    // check.
                    if (Program.bCheck1 || Program.bCheck2)
                        {
                        this.Hide();
                        checkOshirase(); //exit
                        return;
                        }

                    // With bCheck3 the form is hidden here, so it only appears if a later step
                    // shows it.
                    if (Program.bCheck3)
                        this.Hide();

                    //Message on server for HTML
                    posStart = content.IndexOf("<H3>", StringComparison.OrdinalIgnoreCase);
                    int posEnd = content.IndexOf("</H3>", StringComparison.OrdinalIgnoreCase);
                    // Each field is the text between an opening tag and its closing tag, measured
                    // from four characters past the opening tag.
                    SiteURL = content.Substring(posStart + 4, posEnd - (posStart + 4));

                    posStart = content.IndexOf("<H4>", StringComparison.OrdinalIgnoreCase);
                    posEnd = content.IndexOf("</H4>", StringComparison.OrdinalIgnoreCase);
                    SiteMSG = content.Substring(posStart + 4, posEnd - (posStart + 4));

                    posStart = content.IndexOf("<BR>", StringComparison.OrdinalIgnoreCase);
                    posEnd = content.IndexOf("</BODY>", StringComparison.OrdinalIgnoreCase);
                    // The download link runs from just after <BR> up to </BODY>, and it is stored
                    // in a static field so it can be read without this instance.
                    DownloadURL = content.Substring(posStart + 4, posEnd - (posStart + 4));

                    Program.bUpdate = false;
                    txtMsg.Text = string.Format(Properties.Resources.Form1_TxtMsg1, Program.VersionNo) 
                        + "\r\n\r\n" + SiteMSG;
                    btnUpdate.Text = Properties.Resources.ButtonUpdate_Text1; //UpdateEXForm_More"更新情報";  //ボタン文字.
                    btnUpdate.Visible = true;
                    btnShow.Visible = true;
                    btnClose.Visible = true;
                    // The form was created at opacity 0 and only becomes visible here, once there
                    // is something to show.
                    this.Opacity = 100;
                    }
                else if (Message.Equals("UP"))   //update
                    {
                    if (Program.bCheck1 || Program.bCheck2)
                        {
                        // With bCheck2, the executable starts itself again with /check3, passing
                        // /active on when it is set, and this process exits.
                        if (Program.bCheck2)
                            {
                            if (Program.bActive)
                                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath,
                                    "/app:" + Program.AppName +
                                    " /v" + Program.VersionNo +
                                    " /check3 /active");
                            else
                                System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath,
                                    "/app:" + Program.AppName + " /v" + Program.VersionNo+ " /check3");                                
                            // Exit runs straight after the new process starts, so only the
                            // relaunched instance goes on to show the update.
                            System.Windows.Forms.Application.Exit();
                            return;
                            }

                        string msg = Properties.Resources.NotifyIcon_Message; //"valtaTorXXXに重要なお知らせがあります。";
                        notifyIcon1.BalloonTipTitle = Program.pdat.lcnAppName;
                        notifyIcon1.BalloonTipText = string.Format(msg, Program.pdat.lcnAppName);
                        notifyIcon1.Visible = true;
                        // The balloon is given 60 seconds, and the thread sleep holds the form
                        // open for that same minute before it closes.
                        notifyIcon1.ShowBalloonTip(60 * 1000);
                        System.Threading.Thread.Sleep(60 * 1000); //wait 1minute
                        this.Close();
                        return;
                        }
                    else
                        {
                        //Version.
                        posStart = content.IndexOf("<H2>", StringComparison.OrdinalIgnoreCase);
                        string newVersion = content.Substring(posStart + 4, 7);

                        //Message on server for HTML
                        posStart = content.IndexOf("<H3>", StringComparison.OrdinalIgnoreCase);
                        int posEnd = content.IndexOf("</H3>", StringComparison.OrdinalIgnoreCase);
                        SiteURL = content.Substring(posStart + 4, posEnd - (posStart + 4));

                        posStart = content.IndexOf("<H4>", StringComparison.OrdinalIgnoreCase);
                        posEnd = content.IndexOf("</H4>", StringComparison.OrdinalIgnoreCase);
                        SiteMSG = content.Substring(posStart + 4, posEnd - (posStart + 4));

                        posStart = content.IndexOf("<BR>", StringComparison.OrdinalIgnoreCase);
                        posEnd = content.IndexOf("</BODY>", StringComparison.OrdinalIgnoreCase);
                        DownloadURL = content.Substring(posStart + 4, posEnd - (posStart + 4));

                        // Setting this to true tells checkOshirase to keep this window open
                        // instead of exiting or closing.
                        Program.bUpdate = true;
                        txtMsg.Text = string.Format(Properties.Resources.Form1_TxtMsg2, Program.VersionNo, newVersion)
                            + "\r\n\r\n" + SiteMSG;
                        btnUpdate.Text = Properties.Resources.ButtonUpdate_Text2; //"ダウンロード";  //ボタン文字.
                        // Bold marks the download action; Form1_Load resets the button to regular
                        // weight.
                        btnUpdate.Font = new System.Drawing.Font(this.btnUpdate.Font, System.Drawing.FontStyle.Bold);
                        btnUpdate.Visible = true;
                        btnShow.Visible = true;
                        btnClose.Visible = true;
                        this.Opacity = 100;
                        }
                    }
                else //NULL
                    {
                    // Any status other than NG, OK or UP lands here; the hidden modes carry on to
                    // the notice check, and the visible mode reports an online error and closes.
                    if (Program.bCheck1 || Program.bCheck2)
                        {
                        this.Hide();
                        }
                    else
                        {
                        string msg = Properties.Resources.MeseageBox_OnlineErr;
                        if (Program.bTimeOut)
                            msg += "(timeout)";
                        MessageBox.Show(msg);
                        this.Close(); //close
                        return;
                        }
                    }

                // The notice check runs only after an OK or UP reply, or after an unknown status
                // in a hidden mode.
                checkOshirase(); //exit
                }
            else //TimeOurt GetResponse Null
                {
                // With no reply, the hidden modes close silently, while the visible mode shows the
                // error, adding "(timeout)" when Program.bTimeOut is set.
                if (Program.bCheck1 || Program.bCheck2)
                    {
                    this.Close(); //close
                    return;
                    }
                else
                    {
                    string msg = Properties.Resources.MeseageBox_OnlineErr;
                    if (Program.bTimeOut)
                        msg += "(timeout)";
                    MessageBox.Show(msg);
                    this.Close(); //close
                    }
                }
            }

        /// <summary>
        /// get oshirase
        /// </summary>
        public async void checkOshirase()
            {
            // Stays false unless a MSG reply is fully parsed below.
            Program.isOshirase = false;

            #region お知らせ

            if (Program.bEnglish)
                {
                UpdateURL = Program.pdat.lcnOnlURLEn;
                }
            else
                {
                UpdateURL = Program.pdat.lcnOnlURL;
                }

            //Make UpdateURL for oshirase.php
            int pos = UpdateURL.LastIndexOf('/');
            // Built the same way as in checkVersion, but the last path segment becomes
            // oshirase.php.
            UpdateURL = UpdateURL.Substring(0, pos) + @"/oshirase.php";

            //HTTP POST.
            string content = await Program.HttpPost(UpdateURL, Pre, Lic, Mc);
            if (content != null) //GetResponse on Time
                {
                int posStart = content.IndexOf("<H1>", StringComparison.OrdinalIgnoreCase);
                // The status here is three characters after <H1>: NOT, MSG, or anything else.
                string Message = content.Substring(posStart + 4, 3);
                if (Message.Equals("NOT"))
                    {
                    if (Program.bCheck1 || Program.bCheck2)
                        {
                        // In the hidden modes the app exits when there is no notice, unless an
                        // update is pending.
                        if (Program.bUpdate == false)
                            System.Windows.Forms.Application.Exit(); //exit
                        }
                    }
                else if (Message.Equals("MSG"))   //send
                    {
                    //date
                    posStart = content.IndexOf("<H2>", StringComparison.OrdinalIgnoreCase);
                    int posEnd = content.IndexOf("</H2>", StringComparison.OrdinalIgnoreCase);
                    // The notice date between the H2 tags is parsed with DateTime.Parse under the
                    // current culture.
                    Program.OshiraseDate = DateTime.Parse(content.Substring(posStart + 4, posEnd - (posStart + 4)));
                    // A stored regOshirase on or after the notice date means this notice was
                    // already seen, so the hidden modes exit unless an update is pending.
                    if (Program.regOshirase >= Program.OshiraseDate) //newer client date
                        {
                        if (Program.bCheck1 || Program.bCheck2)
                            {
                            if (Program.bUpdate == false)
                                {
                                System.Windows.Forms.Application.Exit();
                                return;
                                }
                            }
                        }

                    // As in checkVersion, bCheck2 relaunches itself with /check3 instead of
                    // showing anything.
                    if (Program.bCheck2)
                        {
                        if (Program.bActive)
                            System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath,
                                "/app:" + Program.AppName +
                                " /v" + Program.VersionNo +
                                " /check3 /active");
                        else
                            System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath,
                                "/app:" + Program.AppName + " /v" + Program.VersionNo + " /check3");
                        System.Windows.Forms.Application.Exit();
                        return;
                        }

                    posStart = content.IndexOf("<H3>", StringComparison.OrdinalIgnoreCase);
                    posEnd = content.IndexOf("</H3>", StringComparison.OrdinalIgnoreCase);
                    Program.OshiraseURL = content.Substring(posStart + 4, posEnd - (posStart + 4));

                    posStart = content.IndexOf("<H4>", StringComparison.OrdinalIgnoreCase);
                    posEnd = content.IndexOf("</H4>", StringComparison.OrdinalIgnoreCase);
                    Program.OshiraseMSG = content.Substring(posStart + 4, posEnd - (posStart + 4));
                    // From here on, Program.OshiraseURL and Program.OshiraseMSG hold the notice
                    // text for OshiraseForm.
                    Program.isOshirase = true;

                    if (Program.bCheck3)
                        {
                        // The notice form opens only when the notice is newer than the stored
                        // date, and it is placed using this form's Top.
                        if (Program.regOshirase < Program.OshiraseDate) //newer client date
                            {
                            if (Program.bUpdate == false)
                                this.Hide();
                            OshiraseForm fmOshirase = new OshiraseForm();
                            fmOshirase.frm1_Top = this.Top;
                            fmOshirase.ShowDialog();
                            }

                        // When no update is pending there is nothing left to show, so the window
                        // closes after the notice.
                        if (Program.bUpdate == false)
                            this.Close();
                        }
                    }
                else //NULL //timeout
                    {
                    // An unknown status exits in any check mode unless an update is pending; with
                    // no check flag set, the form is left as it is.
                    if ((Program.bCheck1 || Program.bCheck2 || Program.bCheck3) && (Program.bUpdate == false))
                        {
                        System.Windows.Forms.Application.Exit(); //exit
                        return;
                        }
                    }
                }
            else //GetResponse Null
                {
                // A missing reply follows the same rule as an unknown status.
                if (Program.bCheck1 || Program.bCheck2 || Program.bCheck3)
                    {
                    if (Program.bUpdate == false)
                        {
                        System.Windows.Forms.Application.Exit(); //exit
                        }
                    }
                }
            #endregion
            }

        /// <summary>
        /// In the hidden modes the form is minimized and kept off the taskbar, and the check starts
        /// from the constructor.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            // Starting fully transparent keeps the window from flashing before the reply decides
            // whether it should appear.
            this.Opacity = 0;

            //Check License
            if (Program.bCheck1 || Program.bCheck2)
                {
                this.WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
                this.Visible = false;

                Pre = Program.pdat.lcnProdID;
                if (Program.LicenseNo != null)
                    {
                    // The license and machine codes drop the separators at index 4 and 9, so
                    // "AAAA-BBBB-CCCC" becomes "AAAABBBBCCCC". Mc is sent empty unless lcnProdMode
                    // is 0.
                    Lic = Program.lic.lcnLicense.Substring(0, 4) + Program.lic.lcnLicense.Substring(5, 4) + Program.lic.lcnLicense.Substring(10, 4);
                    if (Program.pdat.lcnProdMode == 0)
                        Mc = Program.lic.lcnMCCode.Substring(0, 4) + Program.lic.lcnMCCode.Substring(5, 4) + Program.lic.lcnMCCode.Substring(10, 4);
                    else
                        Mc = "";
                    }
                // The check is async void and is not awaited, so the constructor returns before
                // any reply arrives.
                checkVersion(); //check update
                }

            }

        /// <summary>
        /// Sets the icon, and in visible mode prepares the window and starts the check again with
        /// freshly read license values.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (Program.AppIco != null) //ttToolsIcon
                {
                Icon = Program.AppIco;
                notifyIcon1.Icon = Program.AppIco;
                }

            // The hidden modes stop here, since the constructor has already started the check.
            if (Program.bCheck1 || Program.bCheck2)
                {
                this.WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
                this.Visible = false;
                return;
                }

            if (Program.bCheck3) //save impossible solution
                {
                int appTop, appLeft;
                // Places the window in the bottom-right corner of the primary screen's working
                // area.
                appLeft = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
                appTop = Screen.PrimaryScreen.WorkingArea.Height - this.Height;
                DesktopBounds = new Rectangle(appLeft, appTop, this.Width, this.Height);
                }

            TopMost = true;
            if (Program.bEnglish)
                this.Text = Program.pdat.lcnAppNameEn + "　" + this.Text;               //Alt + 12288
            else
                this.Text = Program.pdat.lcnAppName + "　" + this.Text;

            // The buttons start hidden and with regular weight, and checkVersion reveals them once
            // it has a reply.
            btnUpdate.Font = new System.Drawing.Font(btnUpdate.Font, System.Drawing.FontStyle.Regular);
            btnUpdate.Visible = false;
            btnShow.Visible = false;
            btnClose.Visible = false;

            // Assigning Checked raises chkStart_CheckedChanged whenever the value changes, which
            // writes the registry value back.
            chkStart.Checked = Program.bUpdateCheck;

            //Check License
            Pre = Program.pdat.lcnProdID;
            if (Program.LicenseNo != null)
                {
                Lic = Program.lic.lcnLicense.Substring(0, 4) + Program.lic.lcnLicense.Substring(5, 4) + Program.lic.lcnLicense.Substring(10, 4);
                if (Program.pdat.lcnProdMode == 0)
                    Mc = Program.lic.lcnMCCode.Substring(0, 4) + Program.lic.lcnMCCode.Substring(5, 4) + Program.lic.lcnMCCode.Substring(10, 4);
                else
                    Mc = "";
                }

            // This call is not awaited either, so the staging title below is applied before the
            // reply is handled.
            checkVersion(); //check update

            if (Program.bStaging)
                this.Text = Program.STAGING_TITLE + this.Text;
            }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close(); //close
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            if (SiteURL != null)
                { 
                string ver = Program.VersionNo.Replace(".", "");
                // Dots are removed from the version, so "1.2.3" is sent as ver=123, together with
                // the product ID.
                SiteURL = SiteURL + "?mode=confirmation3&pre=" + Pre + "&ver=" + ver;
                System.Diagnostics.Process.Start(SiteURL);
                this.Close(); //close
                }
            }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // The form is hidden while Form3 runs modally; if Program.bDownload is set afterwards
            // it closes, otherwise it is shown again.
            this.Hide();//Form1 hide

            Form3 fm3 = new Form3(); //Download Form
            fm3.ShowDialog();
            fm3.Dispose();
            if (Program.bDownload)
                this.Close();
            else
                base.Show();//Form1 show
            }

        private void btnOshirase_Click(object sender, EventArgs e)
        {
            // The notice form is positioned from this form's current Left and Top.
            OshiraseForm fmOshirase = new OshiraseForm();
            fmOshirase.frm1_Left = this.Left;
            fmOshirase.frm1_Top = this.Top;
            fmOshirase.ShowDialog();
            }

        private void chkStart_CheckedChanged(object sender, EventArgs e)
        {
            // Any registry error is ignored, so the checkbox state and the stored value can
            // differ.
            try
                {
                //常駐設定
                string reg = @"Software\fentato\valtaTor\" + Program.pdat.lcnProdID;
                if (chkStart.Checked)
                    {
                    // The "check" value under the current user key for this product ID is written
                    // as 1 when checked and 0 when unchecked.
                    Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\" + reg, "check", 1); //on
                    }
                else
                    {
                    Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\" + reg, "check", 0); //off
                    }
                }
            catch
                {
                }
            }
        }
    }
