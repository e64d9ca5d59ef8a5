/*
 * Runs a DM100 setup wizard step for accessories: it binds seven form panels, shows one at a time,
 * and for each panel raises buttonStatus with three status values for the wizard's buttons. Meter
 * statuses drive the start: after a reset, the first status ordered below txt_idle_mail_run opens
 * the scale-code panel or the first panel. Pressing Next on panel 3 sends the scale location code
 * instead of advancing. The response handler then reports a failure and advances through the base
 * class. The last panel queries the meter and puts the Finished button where Next was.
 */
using ELDALIA.K700.UI.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DM100OutOfBox
{
    class SetupAccessoriesHandler : SetupHandlerForDM100 
    {
        internal override void Init(OutofBoxMainForDM100 aForm)
        {
            mainForm = aForm;
            // List order sets the panel indices, which differ from the name suffixes: index 3 is
            // panelSetupAccessories5 and index 6 is panelSetupAccessories8.
            panels = new List<Panel>()
            {
                mainForm.panelSetupAccessories1,
                mainForm.panelSetupAccessories2,
                mainForm.panelSetupAccessories3,
                mainForm.panelSetupAccessories5,
                mainForm.panelSetupAccessories6,
                mainForm.panelSetupAccessories7,
                mainForm.panelSetupAccessories8
            };
            // Always 7 here, taken from the list so the base class knows the last index.
            numPanels = panels.Count;

            myPictureBox = mainForm.pictureBoxSetupAccessories;
            myLabel = mainForm.labelCom_SetupAccessories;
        }

        protected internal override event ButtonStatus buttonStatus;

        internal override void Leave()
        {
            // Both form flags are cleared before base.Leave, so a later visit starts without them.
            mainForm.finishingUp = false;
            mainForm.launchMailstation = false;

            base.Leave();
        }

        internal override void Reset()
        {
            // Clearing this lets the next qualifying meter status reopen the starting panel.
            receivedIdle = false;
            base.Reset();
        }

        internal override bool DisplayNext()
        {
            // On panel 3, Next sends the scale code and returns true without moving.
            // OnEventSetScaleCodeRsp advances once the meter answers.
            if (currPanel == 3)
            {
                K700PCGateway.K700Utilities.SetScaleCode(mainForm.scaleLocationCode);
                return true;
            }
            return base.DisplayNext();    
        }
        internal override void DisplayPanel(int panelNumber)
        {
            try
            {
                currPanel = panelNumber;
                mainForm.DisplayPanel(panels[currPanel]);

                switch (currPanel)
                {
                    case 0:
                        buttonStatus.Invoke(Resources.Status_False, Resources.Status_True, Resources.Status_True);
                        break;

                    case 1:
                    case 2:
                    case 3:
                        buttonStatus.Invoke(Resources.Status_True, Resources.Status_True, Resources.Status_False);
                        break;

                    case 4:
                        // Panel 4 passes False as its first value only while the scale-code entry
                        // is shown.
                        if (mainForm.IsEnterScaleCodeShown)
                        {
                            buttonStatus.Invoke(Resources.Status_False, Resources.Status_True, Resources.Status_False);
                        }
                        else
                        {
                            buttonStatus.Invoke(Resources.Status_True, Resources.Status_True, Resources.Status_False);
                        }
                        break;

                    case 5:
                        buttonStatus.Invoke(Resources.Status_True, Resources.Status_True, Resources.Status_False);
                        break;

                    case 6:
                        {
                            // The final panel (index 6) reads meter info and the feature code
                            // before hiding all three buttons.
                            K700PCGateway.K700Utilities.QueryMeter(K700PCGateway.QueryMeterOnStartupStep.queryMeterGetInfo);
                            K700PCGateway.K700Utilities.GetMeterFeatureCode();
                            buttonStatus.Invoke(Resources.Status_Hide, Resources.Status_Hide, Resources.Status_Hide);
                            // Pumps pending UI messages so the hidden buttons update before
                            // Finished is moved into Next's position.
                            Application.DoEvents();

                            mainForm.k700ButtonFinished.Location = mainForm.k700ButtonNext.Location;
                            mainForm.k700ButtonFinished.Visible = true;
                            mainForm.k700ButtonFinished.Enabled = true;
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Errors are written out, not rethrown. An index outside 0 to 6, or invoking
                // buttonStatus with no subscriber, ends up here.
                K700PCGateway.K700Utilities.WriteMessage(e.Message);
            }
        }
        
        internal override bool OnMeterStatus(ELDALIA.K700.MeterInterface.MeterStatus meterStatus)
        {
            // Returning true tells the caller this handler consumed the status.
            if (meterStatus.status == ELDALIA.K700.MeterInterface.MeterStatusEnum.scale_change_limits_in_standard_entry_mode)
            {
                mainForm.finishingUp = true;
                return true;
            }

            if (meterStatus.status == ELDALIA.K700.MeterInterface.MeterStatusEnum.SELFTEST_RUNNING)
                return true;

            // This relies on enum order: any status whose value is below txt_idle_mail_run counts.
            if (meterStatus.status < ELDALIA.K700.MeterInterface.MeterStatusEnum.txt_idle_mail_run)
            {
                // Only the first such status changes the panel, so repeated statuses do not pull
                // the user back.
                if (!receivedIdle)
                {
                    receivedIdle = true;

                    if (mainForm.IsEnterScaleCodeShown)
                    {
                        DisplayPanel(4);
                    }
                    else
                    {
                        DisplayPanel(0);
                    }
                }
                return true;
            }
            return false;
        }
        internal void OnEventSetScaleCodeRsp(ELDALIA.K700.MeterInterface.SetScaleCodeRespStatus tObject)
        {
            switch (tObject)
            {
                case ELDALIA.K700.MeterInterface.SetScaleCodeRespStatus.fail:            mainForm.ShowBuziMessageBox(Resources.DM100_SetScaleCode_Fail_SetupAccessories);
                    break;
                case ELDALIA.K700.MeterInterface.SetScaleCodeRespStatus.success:         
                    break;
            }
            base.DisplayNext();
        }
        #region Private Members

        /// <summary>
        /// Set by the first qualifying meter status and cleared by Reset.
        /// </summary>
        private bool receivedIdle;

        #endregion

    }
}
