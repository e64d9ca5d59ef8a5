/*
 * Final G900 setup step, which offers the user guide option and finishes the wizard. With no
 * side-list picture or label, the base Enter and Leave do nothing and Reset only clears currPanel.
 * Next optionally creates the desktop user guide shortcut, puts the Finished button where Next
 * sits, and opens the icon menu as a modal dialog owned by the main form.
 * bUserGuideShortcutOnDesktop is cleared on Enter, Reset and Leave, so the shortcut is only
 * created when the flag was set during this visit.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using K700PCGateway;
using K700OutofBox;
using ELDALIA.K700.UI.Properties;

namespace G900OutOfBox
{
    class InstallationCompleteHandler : SetupHandlerForG900
    {
        protected internal override event ButtonStatus buttonStatus;

        #region Base Setup Handler Members
        internal override void Init(OutofBoxMainForG900 aForm)
        {
            mainForm = aForm;
            panels = new List<Panel>(new Panel[] {mainForm.panelInstallationCompleteUserGuide});
            numPanels = panels.Count;
            myPictureBox = null;
            myLabel = null;
        }
        internal override void Enter()
        {
            K700Utilities.bUserGuideShortcutOnDesktop = false;

            mainForm.labelCom_FinalizeInstallstionUserGuide.Visible = true;
            mainForm.checkBoxCom_FinalizeInstallstionUserGuide.Visible = true;
            if (K700Utilities.objSetting != null)
            {
                bool bInitValue = K700Utilities.objSetting.LocalUserGuide;
            }

            // Only the second of the three button states is enabled on this panel.
            buttonStatus(Resources.Status_False, Resources.Status_True, Resources.Status_False);
            base.Enter();
        }
        internal override void Reset()
        {
            K700Utilities.bUserGuideShortcutOnDesktop = false;
            base.Reset();
        }
        internal override void Leave()
        {
            K700Utilities.bUserGuideShortcutOnDesktop = false;

            mainForm.finishingUp = false;
            mainForm.launchMailstation = false;
            base.Leave();
        }
        internal override bool DisplayNext()
        {
            if (K700Utilities.bUserGuideShortcutOnDesktop)
            {
                K700Utilities.CreateShortcutForUserGuide();
            }

            buttonStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);
            Application.DoEvents();

            // Finished takes Next's place. ShowDialog blocks until the icon menu closes, and true
            // is returned so the base does not move panels.
            mainForm.k700ButtonFinished.Location = mainForm.k700ButtonNext.Location;
            mainForm.k700ButtonFinished.Visible = true;
            mainForm.k700ButtonFinished.Enabled = true;
            mainForm.labelCom_FI_3.Visible = false;
            mainForm.labelCom_FI_4.Visible = false;

            K700OutofBox.OOBIconMenuView iconMenu = new OOBIconMenuView();

            iconMenu.ShowDialog(mainForm);
            return true;
        }

        internal override void DisplayPanel(int panelNumber)
        {
            currPanel = panelNumber;
            mainForm.DisplayPanel(panels[currPanel]);
        }
        internal override void StopProgress() { }
        /// <summary>
        /// Every meter status is reported as handled.
        /// </summary>
        internal override bool OnMeterStatus(MeterStatus meterStatus) { return true; }
        #endregion
    }
}
