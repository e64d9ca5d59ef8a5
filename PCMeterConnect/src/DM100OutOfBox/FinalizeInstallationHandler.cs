/*
 * Drives the last setup step through three panels: a waiting panel (0), a user-guide shortcut
 * panel (1) and a final panel (2). Meter status updates choose the panel. Accepted or Registered
 * sets mainForm.finishingUp and shows panel 1, or panel 2 when the settings turn off the local
 * user guide. Complete, Connecting and Downloading show panel 0 with progress, and Disconnected
 * stops progress. DisplayNext does the work for the panel being left before handing off to the
 * base class. The shortcut flag is cleared on Leave and Reset, and on Enter as well when settings
 * are loaded.
 */
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;

namespace DM100OutOfBox
{
    class FinalizeInstallationHandler : SetupHandlerForDM100
    {
        private K700StatusEnum meterStatus;

        protected internal override event ButtonStatus buttonStatus;

        internal override void Init(OutofBoxMainForDM100 aForm)
        {
            this.mainForm = aForm;
            this.panels = new System.Collections.Generic.List<System.Windows.Forms.Panel>(new System.Windows.Forms.Panel[]{ this.mainForm.panelFinalizeInstallation1,
                                                                                            this.mainForm.panelFinalizeInstallationUserGuide,
                                                                                            this.mainForm.panelFinalizeInstallation2});

            this.numPanels = this.panels.Count;
            this.myPictureBox = this.mainForm.pictureBoxFinalizeInstallation;
            this.myLabel = this.mainForm.labelCom_FinalizeInstallation;
        }

        internal override void Enter()
        {
            // Without loaded settings, Enter leaves the shortcut flag and the checkbox as they
            // are.
            if (K700PCGateway.K700Utilities.objSetting != null)
            {
                K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;
                this.mainForm.checkBoxFinalizeInstallationUserGuide.Checked = false;
            }

            base.Enter();
        }

        internal override void Reset()
        {
            K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;
            this.mainForm.ShowProgress(false);
            base.Reset();
        }

        internal override void Leave()
        {
            K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;
            this.mainForm.ShowProgress(false);
            base.Leave();
        }

        internal override bool DisplayNext()
        {

            // currPanel is still the panel that was showing when Next was pressed. The shortcut is
            // therefore created only on leaving panel 1, and only if the user asked for it.
            if (this.currPanel == 1) //panelFinalizeInstallationUserGuide
            {
                if (K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop)
                {
                    K700PCGateway.K700Utilities.CreateShortcutForUserGuide();
                }
            }
            else if (this.currPanel == 2)//panelFinalizeInstallation2
            {
                K700PCGateway.K700Utilities.RemoteKeyPress("2");
                K700PCGateway.K700Utilities.GetMeterStatus();
            }

            return base.DisplayNext();
        }

        internal override void DisplayPanel(int panelNumber)
        {
            this.currPanel = panelNumber;
            this.mainForm.DisplayPanel(this.panels[this.currPanel]);

            // On panel 0, progress is shown at (252, 116) and all three buttonStatus flags are
            // Status_False. Panels 1 and 2 hide progress and set only the middle flag to
            // Status_True.
            if (this.currPanel == 0)
            {
                this.mainForm.ShowProgress(new System.Drawing.Point(252, 116), true, false, true);
                buttonStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);
            }
            else
            {
                this.mainForm.ShowProgress(false);
                buttonStatus(Resources.Status_False, Resources.Status_True, Resources.Status_False);
            }
        }

        internal override void StopProgress()
        {
            this.mainForm.ShowProgress(false);
            // After a disconnect, only the third flag is Status_True. DoEvents handles pending
            // window messages so the change paints before the method returns.
            buttonStatus(Resources.Status_False, Resources.Status_False, Resources.Status_True);
            System.Windows.Forms.Application.DoEvents();
        }
             
        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            this.meterStatus = meterStatus.status;
            int currPanelNumber;
            // Returns true for the statuses this step handles and false for any other. Idle is
            // accepted without changing anything.
            switch (meterStatus.status)
            {
                case K700StatusEnum.Accepted:
                case K700StatusEnum.Registered:
                    this.mainForm.finishingUp = true;
                    // For example, Registered with LocalUserGuide false shows panel 2 and skips
                    // the shortcut panel. With objSetting null it shows panel 1.
                    currPanelNumber = 1;
                    if (K700PCGateway.K700Utilities.objSetting != null)
                    {
                        if (K700PCGateway.K700Utilities.objSetting.LocalUserGuide == false)
                            currPanelNumber = 2;
                    }
                    DisplayPanel(currPanelNumber);
                    return true;

                case K700StatusEnum.Complete:
                case K700StatusEnum.Connecting:
                case K700StatusEnum.Downloading:
                    DisplayPanel(0);
                    return true;

                case K700StatusEnum.Disconnected:
                    StopProgress();
                    return true;

                case K700StatusEnum.Idle:
                    return true;

                default:
                    return false;
            } // switch(meterStatus.status)
        }
    }
}
