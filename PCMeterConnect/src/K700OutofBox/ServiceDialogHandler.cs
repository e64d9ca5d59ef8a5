using System.Collections.Generic;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using Properties = ELDALIA.K700.UI.Properties;

namespace K700OutofBox
{
    /// <summary>
    /// Service dialog, opened with Ctrl+F11 from the meter-connection step: an assembly panel, then
    /// an install-and-test-ink panel. Next past the last panel lets the controller go on from the
    /// step it was on; meter statuses still pick the step as usual.
    /// </summary>
    internal class ServiceDialogHandler : SetupHandler
    {
        #region Data Members

        //events
        protected internal override event ButtonStatus buttonStatus;

        #endregion

        #region Inherited Methods

        internal override void Init(OutofBoxMain aForm)
        {
            mainForm = aForm;
            // Positions follow Handler_11_ServiceDialog.
            panels = new List<Panel> {
                mainForm.panelServiceDialogAssemble,
                mainForm.panelServiceDialogInstallAndTestInk
            };
            numPanels = panels.Count;

            myPictureBox = null;
            myLabel = null;
        }

        internal override void DisplayPanel(int panelNumber)
        {
            currPanel = panelNumber;
            mainForm.DisplayPanel(panels[currPanel]);

            // Back from the first panel would restart the internet check, so it is off there.
            string backStatus = (currPanel == (int)Handler_11_ServiceDialog.PanelAssemble) ? Properties.Resources.Status_False : Properties.Resources.Status_True;
            buttonStatus(backStatus, Properties.Resources.Status_True, Properties.Resources.Status_True);
        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            return false;
        }

        #endregion
    }
}
