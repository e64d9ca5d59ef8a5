/*
 * Drives the meter-initialisation step of the out-of-box setup on a single panel, showing progress
 * through checking for updates, downloading and finishing up as meter statuses arrive.
 * OnMeterStatus stores each status and sets the texts, icons and progress indicator. StopProgress
 * uses the stored status to mark the running step with an error image. IsDownloadFailedEver links
 * the two: a download failure recorded by StopProgress keeps a later clean-up status from
 * advancing the icons and keeps the third button disabled, and a new check or download status
 * clears it.
 */
using ELDALIA.K700.MeterInterface;
using K700PCGateway;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Properties = ELDALIA.K700.UI.Properties;
using Resources = ELDALIA.K700.UI.OutofBoxSetup.Properties.Resources;
namespace K700OutofBox
{
    class InitializeMeterHandler : SetupHandler
    {
        /// <summary>
        /// Backing delegate for the buttonStatus event, invoked directly with three status strings.
        /// </summary>
        event ButtonStatus buttonStatus_ = null;
        protected internal override event ButtonStatus buttonStatus { add { buttonStatus_ += value; } remove { buttonStatus_ -= value; } }
        K700StatusEnum meterStatus;
        /// <summary>
        /// Set by StopProgress when it stops during a download or after a failed update check;
        /// cleared by the GetUpdates_Status and UpdateDownload statuses.
        /// </summary>
        bool IsDownloadFailedEver;

        internal override void Init(OutofBoxMain aForm)
        {
            mainForm = aForm;
            panels = new List<Panel>(new Panel[] { mainForm.panelInitializeMeter });
            numPanels = panels.Count;
            myPictureBox = mainForm.pictureBoxInitializeMeter;
            myLabel = mainForm.labelCom_InitializeMeter;
        }

        /// <summary>
        /// The navigation buttons never move this step, so both methods return false.
        /// </summary>
        internal override bool DisplayNext()
        {
            return false;
        }

        internal override bool DisplayPrevious()
        {
            return false;
        }

        internal override void DisplayPanel(int panelNumber)
        {
            // Acts only when the panel number changes. After the switch, the gateway's current
            // status is replayed through OnMeterStatus, so the icons match a status that arrived
            // before the panel was shown.
            if (currPanel != panelNumber)
            {
                currPanel = panelNumber;
                mainForm.DisplayPanel(panels[currPanel]);

                buttonStatus_(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_False);
                OnMeterStatus(K700Utilities.K700MeterStatus);
            }
        }

        internal override void StopProgress()
        {
            mainForm.ShowProgress(false);

            mainForm.labelChecking.Text = "";
            mainForm.labelUpdateMeter.Text = Properties.Resources.Infor_InitMeter;
            // Puts the error image on the step that was running at the last stored status; other
            // statuses leave every icon as it is.
            switch (meterStatus)
            {
                case K700StatusEnum.K700MeterStatusIDGetUpdates_Status:
                    mainForm.pictureBoxCheckingForUpdates.Image = mainForm.pictureBoxCheckingForUpdates.ErrorImage;
                    break;
                case K700StatusEnum.K700MeterStatusIDUpdateDownload:
                case K700StatusEnum.K700MeterStatusIDGetUpdates_Status_Failed:
                    mainForm.pictureBoxUpdatingMeter.Image = mainForm.pictureBoxUpdatingMeter.ErrorImage;
                    IsDownloadFailedEver = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDCleanUp:
                    mainForm.pictureBoxFinishingUp.Image = mainForm.pictureBoxFinishingUp.ErrorImage;
                    break;
                default:
                    break;
            }
            // The third button is enabled only when no download failure has been recorded; after a
            // download failure, the buttons keep their previous states.
            if (!IsDownloadFailedEver)
            {
                buttonStatus_(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_True);
            }

            // Pending window messages are processed so the error icons are painted right away.
            Application.DoEvents();            
        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            this.meterStatus = meterStatus.status;
            bool ret;
            switch (meterStatus.status)
            {
                case K700StatusEnum.K700MeterStatusIDGetUpdates_Status:
                    mainForm.labelChecking.Text = Properties.Resources.Infor_Checking;
                    mainForm.labelUpdateMeter.Text = Properties.Resources.Infor_InitMeter;
                    mainForm.pictureBoxCheckingForUpdates.Image = Resources.LargeArrow;
                    mainForm.pictureBoxUpdatingMeter.Image = null;
                    mainForm.pictureBoxFinishingUp.Image = null;
                    mainForm.ShowProgress(new Point(268, 91), true, false);
                    Application.DoEvents();
                    IsDownloadFailedEver = false;
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDUpdateDownload:
                    mainForm.DisplayInternetException(false);
                    mainForm.pictureBoxCheckingForUpdates.Image = Resources.LargeCheck;
                    mainForm.pictureBoxUpdatingMeter.Image = Resources.LargeArrow;
                    mainForm.labelChecking.Text = Properties.Resources.Infor_Downloading;
                    mainForm.labelUpdateMeter.Text = Properties.Resources.Infor_InitMeter;
                    Application.DoEvents();
                    mainForm.ShowProgress(new Point(268, 91), true, false);
                    IsDownloadFailedEver = false;
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDCleanUp:
                    // After a recorded download failure, the clean-up status leaves the error
                    // icons and texts in place.
                    if (!IsDownloadFailedEver)
                    {
                        mainForm.labelChecking.Text = Properties.Resources.Infor_Installing;
                        mainForm.labelUpdateMeter.Text = Properties.Resources.Infor_UpdateMeter;
                        mainForm.pictureBoxUpdatingMeter.Image = Resources.LargeCheck;
                        mainForm.pictureBoxFinishingUp.Image = Resources.LargeArrow;
                        Application.DoEvents();
                        mainForm.ShowProgress(new Point(268, 91), true, false);
                    }
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDGetUpdates_Status_Failed:
                    // Trace: the stored status is Failed, so StopProgress marks the updating icon
                    // with an error and sets IsDownloadFailedEver, which skips its button enable.
                    // Because ret is then true and the status is not NA, the tail disables all
                    // three buttons.
                    StopProgress();
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatus_NA:
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDTransToMain:
                case K700StatusEnum.K700MeterStatusIDMainScreen:
                    // Both transition statuses mark all three steps done and return false.
                    mainForm.pictureBoxCheckingForUpdates.Image = Resources.LargeCheck;
                    mainForm.pictureBoxUpdatingMeter.Image = Resources.LargeCheck;
                    mainForm.pictureBoxFinishingUp.Image = Resources.LargeCheck;
                    mainForm.labelChecking.Text = Properties.Resources.Infor_TransitionToMainOnMeter;
                    ret = false;
                    break;
                default:
                    ret = false;
                    break;
            }

            // Every handled status except NA disables all three buttons; NA and false-returning
            // statuses leave the buttons unchanged.
            if (ret && this.meterStatus != K700StatusEnum.K700MeterStatus_NA)
            {
                buttonStatus_(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_False);
            }
            return ret;
        }
    }
}
