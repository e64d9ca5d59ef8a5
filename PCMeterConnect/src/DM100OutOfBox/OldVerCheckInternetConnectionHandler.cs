/*
 * A one-panel finishing step for the old meter version. Enter shows the old-version user-guide
 * label and checkbox, clears the shortcut flag and sets the button flags. Next creates the desktop
 * shortcut if requested, disables the flags and swaps in the Finished button at Next's position.
 * It then blocks on a modal OOBIconMenuView. The step accepts every meter status, but only while
 * mainForm.IsOldVersion is true.
 */
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using K700PCGateway;

namespace DM100OutOfBox
{
    class OldVerCheckInternetConnectionHandler : SetupHandlerForDM100
    {
        protected internal override event ButtonStatus buttonStatus;

        internal override void Init(OutofBoxMainForDM100 aForm)
        {
            this.mainForm = aForm;
            this.panels = new System.Collections.Generic.List<System.Windows.Forms.Panel>(new System.Windows.Forms.Panel[]
            {
                this.mainForm.panelCheckMeterConnections6ForOldVersion                                                                                         
            });

            this.numPanels = this.panels.Count;
            // The step has no picture box or label, unlike the other handlers.
            this.myPictureBox = null;
            this.myLabel = null;
        }

        internal override void Enter()
        {
            K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;
            this.mainForm.labelFinalizeInstallationForOldUserGuide.Visible = true;
            this.mainForm.checkBoxFinalizeInstallationForOldUserGuide.Visible = true;

            if (K700PCGateway.K700Utilities.objSetting != null)
            {
                bool b = K700PCGateway.K700Utilities.objSetting.LocalUserGuide;
            }

            buttonStatus(Resources.Status_False, Resources.Status_True, Resources.Status_False);

            base.Enter();
        }

        internal override void Leave()
        {
            K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;
            this.mainForm.finishingUp = false;
            // Leave also clears finishingUp and launchMailstation on mainForm, as well as the
            // shortcut flag.
            this.mainForm.launchMailstation = false; // default   
            base.Leave();
        }

        internal override void Reset()
        {
            K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;
            base.Reset();
        }

        internal override bool DisplayNext()
        {
            if (K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop)
            {
                K700PCGateway.K700Utilities.CreateShortcutForUserGuide();
            }
            
            buttonStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);
            // DoEvents lets the disabled button state paint before the ShowDialog call below
            // blocks.
            System.Windows.Forms.Application.DoEvents();

            this.mainForm.k700ButtonFinished.Location = this.mainForm.k700ButtonNext.Location;
            this.mainForm.k700ButtonFinished.Visible = true;
            this.mainForm.k700ButtonFinished.Enabled = true;
            this.mainForm.labelCom_FIForOld_3.Visible = false;
            this.mainForm.labelCom_FIForOld_4.Visible = false;

            K700OutofBox.OOBIconMenuView oobmv = new K700OutofBox.OOBIconMenuView();
            // ShowDialog blocks until the menu form closes, and its result is not read.
            // DisplayNext then returns true without calling the base class's DisplayNext.
            oobmv.ShowDialog(this.mainForm);

            return true;
        }

        /// <summary>
        /// Button flags are set in Enter rather than here, and this step never shows progress.
        /// StopProgress therefore has nothing to do.
        /// </summary>
        internal override void DisplayPanel(int panelNumber)
        {
            this.currPanel = panelNumber;
            this.mainForm.DisplayPanel(this.panels[this.currPanel]);
        }

        internal override void StopProgress()
        {
        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            // Every status, including Errored, counts as handled while IsOldVersion is set.
            // Otherwise every status returns false.
            if (this.mainForm.IsOldVersion)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
