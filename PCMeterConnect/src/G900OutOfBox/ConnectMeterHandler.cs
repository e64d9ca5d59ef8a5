/*
 * Drives the meter-connection step of the G900 out-of-box setup. Init binds two connect-meter
 * panels, a picture box and a label from the main form. DisplayPanel shows the requested panel and
 * sends three button states to the buttonStatus subscribers. OnMeterStatus goes back to the first
 * panel when the meter reports it is connected, and returns false for every other status.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using K700PCGateway;
using ELDALIA.K700.UI.Properties;

#pragma warning disable 1591 //diable javadoc style warnings

namespace G900OutOfBox
{
    class ConnectMeterHandler : SetupHandlerForG900
    {
        private ButtonStatus ButtonHandler;
        protected internal override event ButtonStatus buttonStatus
        {
            add
            {
                ButtonHandler += value;
            }
            remove
            {
                ButtonHandler -= value;
            }
        }


        internal override void Init(OutofBoxMainForG900 aForm)
        {
            mainForm = aForm;
            panels = new List<Panel>(
                new Panel[]{mainForm.panelConnectMeter1,
                            mainForm.panelConnectMeter2});
            numPanels = panels.Count;
            myPictureBox = mainForm.pictureBoxConnectMeter;
            myLabel = mainForm.labelConnectMeter;
        }

        internal override void DisplayPanel(int panelNumber)
        {
            // panelNumber indexes panels directly, so only 0 and 1 are valid. Any other value
            // throws from the list indexer.
            currPanel = panelNumber;
            mainForm.DisplayPanel(panels[currPanel]);
            if (currPanel == 0)  //display connect meter panel
            {
                // Panel 0 differs from panel 1 only in the first button value, which is False here
                // and True there.
                ButtonHandler(Resources.Status_False,
                    Resources.Status_True, Resources.Status_True);
            }
            else
            {
                ButtonHandler(Resources.Status_True,
                    Resources.Status_True, Resources.Status_True);
            }
        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            K700StatusEnum status = (K700StatusEnum)meterStatus.status;
            switch (status)
            {
                case K700StatusEnum.CON_Connected:
                    // A connected status redisplays panel 0, which also resets the button states.
                    DisplayPanel(0);
                    break;
                default:
                    // Returning false tells the caller that this step did not handle the status.
                    return false;
            }
            return true;
        }
    }

}//namespace
