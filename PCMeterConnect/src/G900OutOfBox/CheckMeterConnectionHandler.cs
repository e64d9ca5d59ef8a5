/*
 * Runs the meter-connection steps of an out-of-box setup wizard across three panels taken from the
 * main form. Init must run first to bind the panels, picture box and label. DisplayPanel shows a
 * panel by index, sets its widgets and raises buttonStatus with three enable flags. Moving to the
 * third panel starts a background thread that waits three minutes and then, if there is no USB
 * connection, asks the form to show a USB error on the UI thread. OnMeterStatus switches the third
 * panel to its detected state once a high enough status arrives.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using ELDALIA.K700.UI;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.OutOfBoxSetupForG900;
using K700PCGateway;
using ELDALIA.K700.MeterInterface;

namespace G900OutOfBox
{
    class CheckMeterConnectionHandler : SetupHandlerForG900
    {
        protected  internal override event ButtonStatus buttonStatus;
        /// <summary>
        /// The list order fixes the panel indexes used by DisplayPanel and DisplayNext: 0 and 1 are
        /// the two connect panels and 2 is the check panel, so numPanels is 3.
        /// </summary>
        internal override void Init(OutofBoxMainForG900 aForm)
        {
            this.mainForm = aForm;
            this.panels = new List<Panel> 
            { 
                mainForm.panelConnectMeter1,
 		        mainForm.panelConnectMeter2,
                mainForm.panelCheckMeterConnections1
            };
            this.numPanels = this.panels.Count;
            this.myPictureBox = this.mainForm.pictureBoxCheckMeterConnections;
            this.myLabel = this.mainForm.labelCom_CheckMeterConnections;
        }

        internal override bool DisplayNext()
        {
            // Only the step from panel 1 to panel 2 (1 + 1 == 2) starts the timer, and it starts
            // before base.DisplayNext shows that panel.
            if (this.currPanel + 1 == 2)
            {
                Thread t = new Thread(WaitAndCheckUsb);
                // As a background thread it does not keep the process alive if the wizard closes
                // during the three-minute wait.
                t.IsBackground = true;
                t.Start();
            }            

            return base.DisplayNext();
        }

        internal override void DisplayPanel(int panelNumber)
        {
            try
            {
                this.currPanel = panelNumber;
                this.mainForm.DisplayPanel(this.panels[this.currPanel]);
                // The index set just above picks the button flags and widget states; indexes other
                // than 0, 1 and 2 only show the panel.
                switch (currPanel)
                {
                    case 0:
                        buttonStatus(Resources.Status_False, Resources.Status_True, Resources.Status_True);
                        break;
                    case 1:
                        buttonStatus(Resources.Status_True, Resources.Status_True, Resources.Status_True);
                        break;
                    case 2: // LABEL.Com.CheckMeterConnections_NoMeter
                        this.mainForm.pictureBoxCheckingForMeter.Image = ResourceForG900OOB.LargeArrow;
                        this.mainForm.pictureBoxMeterDetected.Visible = false;
                        this.mainForm.labelCom_CMC_3_MeterDetected.Visible = true;
                        this.mainForm.labelCom_CMC_3_Next.Visible = false;
                        this.mainForm.labelCom_CMC_3_Continue.Visible = false;
                        this.mainForm.labelCom_CMC_3_Wait.Visible = true;
                        this.mainForm.ShowProgress(false);
                        buttonStatus(Resources.Status_False, Resources.Status_False, Resources.Status_True); // Only activate cancel.
                        // Pumps pending messages so the new widget states paint before this method
                        // returns.
                        Application.DoEvents();
                        break;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.Message);
            }
        }

        #region External Event Handling Routines

        /// <summary>
        /// Event handler for when a meter status is detected.
        /// </summary>
        /// <param name="meterStatus">MeterStatus</param>
        /// <returns>true if CommManager should continue calling OnMeterStatus, false if not.</returns>
        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            // Relies on the declared order of MeterStatusEnum: UNPROGRAMMED and every value after
            // it count as a detected meter.
            if (meterStatus.status >= MeterStatusEnum.UNPROGRAMMED)
            {
                this.mainForm.pictureBoxCheckingForMeter.Image = ResourceForG900OOB.LargeCheck;
                this.mainForm.pictureBoxMeterDetected.Image = ResourceForG900OOB.LargeCheck;
                this.mainForm.pictureBoxMeterDetected.Visible = true;
                this.mainForm.labelCom_CMC_3_MeterDetected.Visible = true;
                this.mainForm.labelCom_CMC_3_Next.Visible = true;
                this.mainForm.labelCom_CMC_3_Continue.Visible = true;
                this.mainForm.labelCom_CMC_3_Wait.Visible = false;

                buttonStatus(Resources.Status_False, Resources.Status_True, Resources.Status_True);
                Application.DoEvents();
                // Blocks the calling thread for 1.5 seconds after the detected state has been
                // painted.
                Thread.Sleep(1500); 
                               
                return false;
            }
            return true;
        }
        #endregion

        #region Private Utility Routines
        private void WaitAndCheckUsb()
        {
            try
            {
                // The check runs once, three minutes after panel 2 was requested, whether or not a
                // meter has been detected meanwhile.
                Thread.Sleep(new TimeSpan(0, 3, 0));

                if (!K700Utilities.USBConnection && mainForm != null && this != null)
                {
                    safeThread st = ShowUSBException;
                    // Invoke runs ShowUSBException on the form's UI thread and waits for it; true
                    // travels boxed in the argument array.
                    mainForm.Invoke(st, new object[] { true });
                }
            }
            catch (Exception ex)
            {
                // Catching here keeps any exception, such as one from Invoke, from escaping the
                // thread, where it would end the process.
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        private void ShowUSBException(object toggle)
        {
            // The argument must be a boxed bool, or the cast throws.
            this.mainForm.DisplayUSBException((bool)toggle);
        }
        #endregion
    }
}
