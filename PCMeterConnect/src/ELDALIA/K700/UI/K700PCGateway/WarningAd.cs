/*
 * Displays a two-line meter warning beside an embedded browser that loads a configured
 * advertisement URL, and lets the user dismiss it with an OK button. The first message line
 * decides the mode. For the out-of-ink warning, OK simply closes the form. For any other warning,
 * OK sends an acknowledgement and the form waits for the next meter status event to close itself.
 * That status subscription is made in Load and removed in Dispose under the same condition. The
 * language-change subscription made in the constructor is removed on FormClosing.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using K700PCGateway;


namespace ELDALIA.K700.UI.K700PCGateway
{
    public partial class WarningAd : Form
    {
        /// <summary>
        /// Set on the first OK click and never cleared in this class, so the button acts at most
        /// once per form instance and cannot send a second acknowledgement while the form waits for
        /// status.
        /// </summary>
        private bool opInProgress;
        private bool outOfInkWarning;

        /// <summary>
        /// Reads elements 0 and 1 of warningMessage, so the array needs at least two entries or an
        /// IndexOutOfRangeException is thrown.
        /// </summary>
        public WarningAd(string[] warningMessage)
        {
            InitializeComponent();
            Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent);

            if (warningMessage[0] == Resources.OutOfInkLine1)
                outOfInkWarning = true;
            webBrowser1.Url = new Uri(K700Utilities.objSetting.pbLowInkAdURL);

            labelWarningLine1.Text = warningMessage[0];
            labelWarningLine2.Text = warningMessage[1];

        }

        public string CaptionText
        {
            set { this.Text = value; }
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            if (!opInProgress)
            {
                opInProgress = true;

                if (outOfInkWarning)
                    this.Close();
                else
                    K700Utilities.AcknowledgeWarning();

            }
        }

        /// <summary>
        /// Any status update ends the warning whatever it contains: the form is hidden first and
        /// then closed.
        /// </summary>
        public void OnMeterStatus(MeterStatus meterStatus)
        {
            this.Visible = false;
            this.Close();
        }

        private void WarningAd_Shown(object sender, EventArgs e)
        {
            this.Activate();
            k700ButtonOK.Select();

        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url.OriginalString != K700Utilities.objSetting.pbLowInkAdURL) //Only allow to go to the URL configured in setting file.
            {
                e.Cancel = true;
                // Only absolute http or https links are handed to the shell to open outside this
                // form; relative links and other schemes are simply dropped.
                if (e.Url.IsAbsoluteUri &&
                    (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps))
                    Process.Start(e.Url.AbsoluteUri);
            }
        }

        private void WarningAd_Load(object sender, EventArgs e)
        {
            if(!outOfInkWarning)
                K700Utilities.MeterStatusForDialogsEvent += new MeterStatusEventHandler(OnMeterStatus);
        }

        private void WarningAd_FormClosing(object sender, FormClosingEventArgs e)
        {
            Program.ChangeLanguageEvent -= new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
        }

        private void Program_ChangeLanguageEvent()
        {
            K700Utilities.ApplyResource(this);

        }


        #region Dispose

        protected override void Dispose(bool disposing)
        {

            if (disposing)//for manual dispose (call .Dispose() explicilty) 
            {
                this.k700ButtonOK.Dispose();

                // Mirrors the conditional subscription in WarningAd_Load, so the handler is
                // removed only when it was added.
                if(!outOfInkWarning)
                    K700Utilities.MeterStatusForDialogsEvent -= new MeterStatusEventHandler(OnMeterStatus);

                this.webBrowser1.Dispose();
                //Dispose of all undisposed components owned by this component.
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }        

        #endregion

    }

}
