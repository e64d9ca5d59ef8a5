/*
 * Drives the single-panel data-center contact step of the DM100 out-of-box setup, showing the
 * progress of two checks, internet connection and account balance, in two picture boxes on the
 * main form. Enter puts the arrow on the first check and starts the progress indicator.
 * DisplayPanel marks the first check done and the balance check pending, with every button off,
 * and OnAccountBalances marks both checks done. StopProgress is the failure path: both pictures
 * show their error images and only the third button flag is turned on. Nothing in this class calls
 * DisplayNext.
 */
using System.Collections.Generic;
using ELDALIA.K700.UI;
using ELDALIA.K700.UI.K700PCGateway;
using ELDALIA.K700.UI.OutofBoxSetupForDM100;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.F500ReportFileRanking;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

//  This is handler class for displaying panels.xls file of 'Contace Data Center'.
namespace DM100OutOfBox
{
    internal class ContactDataCenterHandler : SetupHandlerForDM100
    {
        ButtonStatus buttonSetStatus = null;   //  Delegated for notifying setting buttons' status.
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
            // There is only one panel, so 0 is the only panel number DisplayPanel can index.
            mainForm = aForm;

            panels = new List<Panel>(new Panel[]
                                     {
                                        mainForm.panelContactDataCenter1
                                     });
            numPanels = panels.Count;

            myPictureBox = mainForm.pictureBoxContactDataCenter;
            myLabel = mainForm.labelCom_ContactDataCenter;
        }

        /// <summary>
        /// Override for leaving panel.
        /// </summary>
        internal override void Leave()
        {
            //  Stop progress.
            mainForm.ShowProgress(false);

            base.Leave();
        }

        internal override void Reset()
        {
            mainForm.ShowProgress(false);
            base.Reset();
        }
        internal override void Enter()
        {
            base.Enter();

            Application.DoEvents();
            // DoEvents paints the entered panel before the half-second pause, which blocks the UI
            // thread.
            Thread.Sleep(500);

            mainForm.pictureBoxCheckingInternetConnection.Image = ResourceForDM100OOB.LargeArrow;
            mainForm.pictureBoxCheckingBalance.Image = null;
            // The progress indicator started next, at point (257, 248), keeps running until Leave,
            // Reset, StopProgress, OnMeterStatus or OnAccountBalances turns it off.
            Application.DoEvents();

            //  Start progress.
            mainForm.ShowProgress(new Point(257, 248), true,false,true);
        }

        internal override void DisplayPanel(int panelNumber)
        {
            currPanel = panelNumber;
            mainForm.DisplayPanel(panels[currPanel]);

            mainForm.pictureBoxCheckingInternetConnection.Image = ResourceForDM100OOB.LargeCheck;
            mainForm.pictureBoxCheckingBalance.Image = ResourceForDM100OOB.LargeArrow;
            Application.DoEvents();

            // All three button flags stay off while the balance check is pending.
            buttonSetStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);
        }

        internal override void StopProgress()
        {
            //  Stop progress.
            mainForm.ShowProgress(false);

            // Unlike the internet check handler, this one shows the error image on both steps,
            // whichever step had been reached.
            mainForm.pictureBoxCheckingInternetConnection.Image = mainForm.pictureBoxCheckingInternetConnection.ErrorImage;
            mainForm.pictureBoxCheckingBalance.Image = mainForm.pictureBoxCheckingBalance.ErrorImage;

            // After a failure only the third flag is enabled.
            buttonSetStatus(Resources.Status_False, Resources.Status_False, Resources.Status_True);

            Application.DoEvents();
        }

        internal override bool OnMeterStatus(ELDALIA.K700.MeterInterface.MeterStatus meterStatus)
        {
            //  Stop progress.
            mainForm.ShowProgress(false);

            // Returns false, like the default case of CheckMeterConnectionHandler.OnMeterStatus.
            return false;
        }

        internal void OnAccountBalances(ELDALIA.K700.MeterInterface.MeterBalances meterBalances)
        {
            //  Stop progress.
            mainForm.ShowProgress(false);

            mainForm.pictureBoxCheckingInternetConnection.Image = ResourceForDM100OOB.LargeCheck;
            mainForm.pictureBoxCheckingBalance.Image = ResourceForDM100OOB.LargeCheck;

            Application.DoEvents();
            // The pause keeps both check marks visible for 1.5 s while blocking the UI thread; the
            // step is not advanced here.
            Thread.Sleep(1500);
        }
    }
}
