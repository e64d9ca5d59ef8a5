/*
 * Runs the single-panel internet check step of the DM100 out-of-box setup. When its panel is shown
 * it checks the internet connection, applies the browser proxy settings and tries to connect to
 * the PB services, updating two status pictures on the main form as it goes. Success advances the
 * setup through the base Leave and DisplayNext. Each failure path calls StopProgress to show error
 * images and turn the buttons off, then asks the main form for the proxy authentication,
 * unable-to-connect or internet exception screen. The proxy credential counter in K700Utilities is
 * reset on Enter, Leave and Reset, and raised only when the services report that proxy
 * authentication is required.
 */
using System;
using System.Collections.Generic;

using ELDALIA.K700.UI;
using ELDALIA.K700.UI.K700PCGateway;
using ELDALIA.K700.UI.OutofBoxSetupForDM100;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.F500ReportFileRanking;

using System.Windows.Forms;
using System.Threading;
using K700PCGateway;
using ELDALIA.K700.MeterInterface;
using System.Drawing;


//  This is handler class for displaying panels.xls file of 'Check Internet Connection'.
namespace DM100OutOfBox
{
    internal class CheckInternetConnectionHandler : SetupHandlerForDM100
    {
        ButtonStatus buttonSetStatus = null;   //  Delegated for notifying setting buttons' status.
        /// <summary>
        /// Subscribers are only added to and removed from buttonSetStatus, so the methods below
        /// raise the event by calling that delegate directly with three status flags.
        /// </summary>
        protected internal override event ButtonStatus buttonStatus
        {
            add { buttonSetStatus += value; }
            remove { buttonSetStatus -= value; }
        }

        // Methods
        /// <summary>
        /// Init
        /// </summary>
        /// <param name="aForm">Parent form instance.</param>
        internal override void Init(OutofBoxMainForDM100 aForm)
        {
            // There is only one panel, so numPanels is 1 and 0 is the only panel number
            // DisplayPanel can index.
            mainForm = aForm;

            panels = new List<Panel>(new Panel[]
                                     {
                                        mainForm.panelCheckInternetConnection1
                                     });
            numPanels = panels.Count;

            myPictureBox = mainForm.pictureBoxCheckInternetConnection;
            myLabel = mainForm.labelCom_CheckInternetConnection;
        }

        /// <summary>
        /// Override for leaving panel.
        /// </summary>
        internal override void Leave()
        {
            // Clears the proxy credential counter that DisplayPanel raises, so a later visit to
            // this step starts counting from zero.
            K700Utilities.iOOBICInputUserNamePasswordCount = 0;
            base.Leave();
        }

        internal override void Reset()
        {
            //Stop Progress
            mainForm.ShowProgress(false);

            K700Utilities.iOOBICInputUserNamePasswordCount = 0;

            base.Reset();
        }

        internal override void Enter()
        {
            base.Enter();

            K700Utilities.iOOBICInputUserNamePasswordCount = 0;

            // DoEvents lets the form paint the entered panel before the half-second pause, which
            // blocks the UI thread.
            Application.DoEvents();
            Thread.Sleep(500);

            // Starts the indicators with the arrow on the connection check and nothing on the
            // services step; DisplayPanel and StopProgress replace these images later.
            mainForm.pictureBoxCIC_CIC.Image = ResourceForDM100OOB.LargeArrow;
            mainForm.pictureBoxCIC_CPBS.Image = null;
        }

        internal override void DisplayPanel(int panelNumber)
        {
            currPanel = panelNumber;

            mainForm.DisplayPanel(panels[currPanel]);

            Application.DoEvents();
            // All three button flags go false while the checks run; they stay false on success,
            // and StopProgress sets them false again on failure.
            buttonSetStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);
            // Every check below runs synchronously on the UI thread. Each DoEvents and Sleep pair
            // makes an image change visible for a moment before the next step: 1.5 s, then 1 s,
            // then 2 s.
            if (K700Utilities.CheckInternetConnectedState())
            {
                Application.DoEvents();
                Thread.Sleep(1500);

                mainForm.pictureBoxCIC_CIC.Image = ResourceForDM100OOB.LargeCheck;
                mainForm.pictureBoxCIC_CPBS.Image = ResourceForDM100OOB.LargeArrow;
                Application.DoEvents();
                Thread.Sleep(1000);

                //Apply proxy setting for application.
                if (K700Utilities.ApplyIEProxySettings())
                {
                    // The services are tried only after the proxy settings were applied; a failed
                    // proxy step goes straight to the unable-to-connect screen.
                    if (K700Utilities.ConnectPBServices())
                    {
                        mainForm.pictureBoxCIC_CIC.Image = ResourceForDM100OOB.LargeCheck;
                        mainForm.pictureBoxCIC_CPBS.Image = ResourceForDM100OOB.LargeCheck;
                        Application.DoEvents();
                        Thread.Sleep(2000);

                        // These are the base versions, so this class's Leave override, with its
                        // counter reset, does not run on this path.
                        base.Leave();
                        base.DisplayNext();
                    }
                    else
                    {
                        // The flag is cleared before the proxy dialog opens so a later attempt
                        // starts without it; the counter records how many times the credentials
                        // screen has been opened during this visit.
                        if (K700Utilities.bProxyAuthenticationRequired)
                        {
                            //Disable proxy authentication setting required, prevent it affect next times setting.
                            K700Utilities.bProxyAuthenticationRequired = false;

                            //Stop progress bar
                            StopProgress();

                            K700Utilities.iOOBICInputUserNamePasswordCount++;
                            mainForm.DisplayProxyAuthenticationSetting();
                        }
                        else
                        {
                            //Stop progress bar
                            StopProgress();

                            mainForm.DisplayUnableConnectToPBServer();
                        }
                    }
                }
                else
                {
                    //Stop progress bar
                    StopProgress();

                    mainForm.DisplayUnableConnectToPBServer();
                }
            }
            else
            {
                //Stop progress bar
                StopProgress();

                mainForm.DisplayInternetException_ForChecking();
            }
        }

        internal override void StopProgress()
        {
            //  Stop progress.
            mainForm.ShowProgress(false);

            // Example: a failure while the first step still shows the arrow marks both steps with
            // error images, while a failure after the internet check passed marks only the
            // services step.
            if (!mainForm.pictureBoxCIC_CIC.Image.Equals(ResourceForDM100OOB.LargeCheck))
            {
                mainForm.pictureBoxCIC_CIC.Image = mainForm.pictureBoxCIC_CIC.ErrorImage;
                mainForm.pictureBoxCIC_CPBS.Image = mainForm.pictureBoxCIC_CPBS.ErrorImage;
            }
            else
            {
                mainForm.pictureBoxCIC_CPBS.Image = mainForm.pictureBoxCIC_CPBS.ErrorImage;
            }
            buttonSetStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);

            Application.DoEvents();
        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            //  Stop progress.
            mainForm.ShowProgress(false);

            // Only stops the progress indicator and returns false, the same value
            // CheckMeterConnectionHandler.OnMeterStatus gives for statuses it has no case for.
            return false;
        }
    }
}
