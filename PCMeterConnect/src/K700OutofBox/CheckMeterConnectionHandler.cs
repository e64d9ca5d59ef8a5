/*
 * Drives the connect-meter step of the setup wizard over four panels: two connection instructions,
 * a checking screen and an attach-to-scale screen. Moving from panel 1 to the checking panel
 * starts a background thread. That thread waits three minutes and, if no USB connection is flagged
 * by then, switches to the form's UI thread to show the USB error. OnMeterStatus stores each
 * reported status, turns the checking screen into its detected state and may jump to the scale
 * panel. Next on the scale panel passes the stored status to the main form, which chooses the
 * following handler. Enter and Leave enable and disable the form's dummy button around this step.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.K700PCGateway;
using K700PCGateway;
using Properties = ELDALIA.K700.UI.Properties;

namespace K700OutofBox
{
    internal class CheckMeterConnectionHandler : SetupHandler
    {
        #region Data Members

        //events
        protected internal override event ButtonStatus buttonStatus;

        /// <summary>
        /// Latest status passed to OnMeterStatus, read only when Next is pressed on panel 3.
        /// </summary>
        private MeterStatus _meterStatus;

        #endregion

        #region Inherited Methods

        internal override void Init(OutofBoxMain aForm)
        {
            mainForm = aForm;
            panels = new List<Panel> {
                mainForm.panelConnectMeter1,
                mainForm.panelConnectMeter2,
                mainForm.panelCheckMeterConnection,
                mainForm.panelConnectMeterAttachScale
            };
            numPanels = panels.Count;

            // Picture box and label this step hands to the shared base state; panel order above
            // fixes the indices 0 to 3 used by DisplayPanel and DisplayNext.
            myPictureBox = mainForm.pictureBoxCheckMeterConnections;
            myLabel = mainForm.labelCom_CheckMeterConnections;
        }

        internal override bool DisplayNext()
        {
            // True only when leaving panel 1 for panel 2, the checking screen; the USB watchdog
            // starts before the base call advances.
            if (currPanel + 1 == 2)
            {
                System.Threading.Thread waitAndCheckUsb = new System.Threading.Thread(WaitAndCheckUsb);
                // A background thread does not keep the process alive if the application exits
                // during the three-minute wait.
                waitAndCheckUsb.IsBackground = true;
                waitAndCheckUsb.Start();

                return base.DisplayNext();
            }
            else if (currPanel == 3)
            {
                // On the scale panel Next does not advance; the stored status decides which
                // handler runs next, and true is returned.
                mainForm.SelectHandler(_meterStatus.status);
                return true;
            }
            else
            {
                return base.DisplayNext();
            }
        }

        internal override void Enter()
        {
            mainForm.k700ButtonDummy.Enabled = true;
            base.Enter();
        }

        internal override void Leave()
        {
            mainForm.k700ButtonDummy.Enabled = false;
            base.Leave();
        }

        /// <summary>
        /// Records the index, shows that panel, then sets the three button flags for it; an index
        /// outside 0 to 3 makes the list indexer throw, which lands in the catch and is only
        /// logged.
        /// </summary>
        internal override void DisplayPanel(int panelNumber)
        {
            try
            {
                currPanel = panelNumber;
                mainForm.DisplayPanel(panels[currPanel]);

                switch (currPanel)
                {
                    //***** CheckMeterConnection - Connect Meter 1 screen
                    case 0:
                        // buttonStatus is invoked directly, so with no subscriber it throws
                        // NullReferenceException, which the catch below logs.
                        buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_True, Properties.Resources.Status_True);

                        break;

                    //***** CheckMeterConnection - Connect Meter 2 screen
                    case 1:
                        buttonStatus(Properties.Resources.Status_True, Properties.Resources.Status_True, Properties.Resources.Status_True);

                        break;

                    //***** CheckMeterConnection - Checking Meter Connection screen
                    case 2:
                        // Resets the checking screen to its waiting state: arrow image, detected
                        // tick hidden, wait label shown, next and continue labels hidden; the
                        // first two flags are false.
                        mainForm.pictureBoxCheckingForMeter.Image = ELDALIA.K700.UI.OutofBoxSetup.Properties.Resources.LargeArrow;
                        mainForm.pictureBoxMeterDetected.Visible = false;
                        mainForm.labelCom_CMC_3_MeterDetected.Visible = true;
                        mainForm.labelCom_CMC_3_Next.Visible = false;
                        mainForm.labelCom_CMC_3_Continue.Visible = false;
                        mainForm.labelCom_CMC_3_Wait.Visible = true;
                        mainForm.ShowProgress(false);
                        buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_True);
                        // Pumps pending messages so the reset screen paints before control
                        // returns.
                        Application.DoEvents();
                        break;

                    //***** CheckMeterConnection - Connect Meter To Scale screen
                    case 3:
                        mainForm.ShowProgress(false);
                        buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_True, Properties.Resources.Status_True);
                        break;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.Message);
            }

        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            _meterStatus = meterStatus;
            // Any status whose integer value is 1 or more counts as a meter report; lower values
            // skip every UI change and return true.
            if ((int)meterStatus.status >= 1)
            {
                //Checking For Meter screen
                mainForm.pictureBoxCheckingForMeter.Image = ELDALIA.K700.UI.OutofBoxSetup.Properties.Resources.LargeCheck;
                mainForm.pictureBoxMeterDetected.Image = ELDALIA.K700.UI.OutofBoxSetup.Properties.Resources.LargeCheck;
                mainForm.pictureBoxMeterDetected.Visible = true;
                mainForm.labelCom_CMC_3_MeterDetected.Visible = true;
                mainForm.labelCom_CMC_3_Next.Visible = true;
                mainForm.labelCom_CMC_3_Continue.Visible = true;
                mainForm.labelCom_CMC_3_Wait.Visible = false;
                buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_True);
                Application.DoEvents();
                // DoEvents paints the detected state, then the calling thread pauses 1.5 s so it
                // stays visible before any panel switch.
                System.Threading.Thread.Sleep(1500);

                if (mainForm.IsOldVersion)
                {
                    return false;
                }

                // Already on the scale panel, so nothing more is switched.
                if (currPanel == 3)
                    return false;
                else
                {
                    // Only these two statuses move to the scale panel and return true; any other
                    // reported status leaves the panel as it is and returns false.
                    if ((meterStatus.status == K700StatusEnum.vcdc_OwnerHasChangedMailPieceWeight) ||
                        (meterStatus.status == K700StatusEnum.vcdc_WARN_Q7_PressButtonToEnter)
                        )
                    {
                        DisplayPanel(3); //connect meter to scale
                        return true;
                    }
                    else
                        return false;
                }
            }
            else
            {
                //OK was clicked or other buttons
                return true;
            }
        }

        #endregion

        #region Local Methods

        /// <summary>
        /// Runs on its own thread and is never cancelled, so the check happens three minutes
        /// (TimeSpan 0 h, 3 min, 0 s) after it starts, whatever panel is showing then. Invoke runs
        /// ShowUSBException on the form's UI thread, because controls may only be touched there;
        /// any exception is logged with its stack trace.
        /// </summary>
        private void WaitAndCheckUsb()
        {
            try
            {
                System.Threading.Thread.Sleep(new TimeSpan(0, 3, 0));
                if (!K700Utilities.USBConnection && (mainForm != null) && (this != null))
                {
                    safeThread showUsb = new safeThread(ShowUSBException);
                    mainForm.Invoke(showUsb, true); 
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        private void ShowUSBException(object toggle)
        {
            // The object argument is unboxed, so anything but a bool throws InvalidCastException.
            mainForm.DisplayUSBException((bool)toggle);
        }
        
        #endregion
    }
}
