/*
 * Runs a three-panel assembly step inside the setup form. Init must run first: it stores the form
 * and pulls its three assembly panels, picture box and label into inherited fields. DisplayPanel
 * shows one panel by index and raises buttonStatus. OnMeterStatus returns to panel 0 when the
 * meter reports power.
 */
using System.Collections.Generic;

using ELDALIA.K700.UI;
using ELDALIA.K700.MeterInterface;

namespace K700OutofBox
{
    class AssemblePiecesHandler : SetupHandler
    {
        protected internal override event ButtonStatus buttonStatus;

        internal override void Init(OutofBoxMain aForm)
        {
            mainForm = aForm;
            // The order of this array sets the panel indexes 0, 1 and 2 that DisplayPanel uses, so
            // numPanels becomes 3.
            panels = new List<System.Windows.Forms.Panel>(new System.Windows.Forms.Panel[] { mainForm.panelAssembly1, mainForm.panelAssembly2, mainForm.panelAssembly3 });
            numPanels = panels.Count;
            myPictureBox = mainForm.pictureBoxAssemblePieces;
            myLabel = mainForm.labelAssemblePieces;
        }

        internal override void DisplayPanel(int panelNumber)
        {
            // panelNumber must lie from 0 to numPanels - 1, or the list index throws.
            currPanel = panelNumber;
            mainForm.DisplayPanel(panels[currPanel]);
            if (currPanel == 0)
                // 1st one has no back button
                buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_True, Properties.Resources.Status_True);
            else
                buttonStatus(Properties.Resources.Status_True, Properties.Resources.Status_True, Properties.Resources.Status_True);
        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            // Only K700Power returns true; K700Enabled and every other status return false.
            switch (meterStatus.status)
            {
                case K700StatusEnum.K700Power:        // just turned on, show assembly
                    DisplayPanel(0);
                    return true;
                case K700StatusEnum.K700Enabled:       // record enabled, cannot be running if the pieces are not assembled
                    return false;
            }
            return false;
        }
    }
}
