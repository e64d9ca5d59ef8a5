/*
 * Shows three print head panels, each with progress hidden and all three buttonStatus flags set to
 * Status_True. Previous on the first panel sends key "98" to the meter instead of stepping back.
 * MainMenu, Continue or PrintHeadInstalled jumps straight to the last panel. Idle is accepted
 * without change, while Errored and any other status return false.
 */
using K700PCGateway;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;

namespace DM100OutOfBox
{
    class InstallPrintHeadHandler : SetupHandlerForDM100
    {
        protected internal override event ButtonStatus buttonStatus;

        internal override void Init(OutofBoxMainForDM100 aForm)
        {
            this.mainForm = aForm;
            this.panels = new System.Collections.Generic.List<System.Windows.Forms.Panel>(new System.Windows.Forms.Panel[]{ this.mainForm.panelInstallPrintHead1,
                                                                                            this.mainForm.panelInstallPrintHead2,
                                                                                            this.mainForm.panelInstallPrintHead3});
            this.numPanels = this.panels.Count;
            this.myPictureBox = this.mainForm.pictureBoxInstallPrintHead;
            this.myLabel = this.mainForm.labelCom_InstallPrintHead;
        }

        internal override bool DisplayPrevious()
        {
            // Only panel 0 is intercepted. From panels 1 and 2, Previous uses the base class's
            // behaviour.
            if (this.currPanel == 0)
            {
                K700PCGateway.K700Utilities.RemoteKeyPress("98");
                return true;
            }
            return base.DisplayPrevious();
        }

        internal override void DisplayPanel(int panelNumber)
        {
            this.currPanel = panelNumber;
            this.mainForm.DisplayPanel(this.panels[this.currPanel]);

            this.mainForm.ShowProgress(false);
            buttonStatus(Resources.Status_True, Resources.Status_True, Resources.Status_True);
        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            switch (meterStatus.status)
            {
                case K700StatusEnum.Errored:
                    return false;

                case K700StatusEnum.Idle:
                    return true;

                case K700StatusEnum.MainMenu:
                case K700StatusEnum.Continue:
                case K700StatusEnum.PrintHeadInstalled:
                    // The jump happens from whichever panel is current, so any of these statuses
                    // can skip panels 0 and 1.
                    this.DisplayPanel(2); // panelInstallPrintHead3
                    return true;
                default:
                    return false;
            }
        }
    }
}
