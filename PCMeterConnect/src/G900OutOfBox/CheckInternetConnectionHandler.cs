/*
 * Manages the internet-connection and installation-complete panels of the G900 out-of-box setup.
 * Init binds the two panels from the main form. Enter disables all three buttons through the
 * buttonStatus subscribers before the base entry logic runs. DisplayPanel shows the
 * installation-complete panel, queries the meter and puts the finished button in the next button's
 * place. Leave clears two form flags, and every meter status is accepted without action.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using K700PCGateway;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.OutOfBoxSetupForG900;
using ELDALIA.K700.UI.Properties;
using System.Threading;
using System.Drawing;
namespace G900OutOfBox
{
    class CheckInternetConnectionHandler : SetupHandlerForG900
    {
        /// <summary>
        /// Backing delegate for buttonStatus. It is invoked without a null check, so Enter and
        /// DisplayPanel need at least one subscriber attached.
        /// </summary>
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
                new Panel[]{
                    mainForm.panelCheckInternetConnection1,
                    mainForm.panelInstallationComplete});
            numPanels = panels.Count;
            // No picture box or label is bound for this step, unlike the connect-meter step.
            myPictureBox = null;
            myLabel = null;
        }

        internal override void Enter()
        {
            // All three button values are False, so the buttons are disabled before the base entry
            // logic runs.
            ButtonHandler(Resources.Status_False, Resources.Status_False, Resources.Status_False);
            base.Enter();
        }

        internal override void Leave()
        {
            // Both form flags are cleared on every exit from this step, before the base leave
            // logic runs.
            mainForm.finishingUp = false;
            mainForm.launchMailstation = false;
            base.Leave();
        }
        internal override void DisplayPanel(int panelNumber)
        {
            currPanel = 1;
            mainForm.DisplayPanel(panels[1]);
            switch (currPanel)
            {
                case 0:
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(5000);
                    if (!K700Utilities.InternetConnected)
                    {
                        this.StopProgress();
                        ButtonHandler(Resources.Status_False,
                    Resources.Status_False, Resources.Status_True);
                    }
                    else
                    {
                        mainForm.labelCICPleaseWait.Visible = false;
                        mainForm.pictureBoxCICCheckInternetConnection.Image = ResourceForG900OOB.LargeCheck;
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(3000);
                        base.Leave();
                        base.DisplayNext();
                    }
                    break;
                case 1:
                    // initiate queryMeterCommand
                    K700Utilities.QueryMeter(QueryMeterOnStartupStep.queryMeterGetInfo);
                    K700Utilities.GetMeterFeatureCode();

                    ButtonHandler(Resources.Status_False,
                    Resources.Status_Hide, Resources.Status_False);
                    // The finished button takes over the next button's location, then is shown and
                    // enabled.
                    mainForm.k700ButtonFinished.Location = mainForm.k700ButtonNext.Location;
                    mainForm.k700ButtonFinished.Visible = true;
                    mainForm.k700ButtonFinished.Enabled = true;
                    break;
            }
        }
        internal override void StopProgress()
        {
            // Shows the picture box's ErrorImage in place of its current image.
            mainForm.pictureBoxCICCheckInternetConnection.Image = mainForm.pictureBoxCICCheckInternetConnection.ErrorImage;
        }
        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            // Every meter status is reported as handled, and its content is ignored.
            return true;
        }
    }
}
