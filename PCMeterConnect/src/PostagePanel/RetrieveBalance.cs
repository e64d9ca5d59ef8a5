/*
 * Shows a progress dialog while the meter either retrieves balances or performs an inspection, and
 * closes it or shows a result once the meter reports a status. The Shown handler starts a
 * one-second timer and subscribes OnMeterStatus to the shared meter status event. OnMeterStatus
 * never closes the form itself: it sets closeForm, and the next timer tick stops the timer and
 * closes the dialog. A successful inspection is the exception: it stops the timer, shows a
 * completion message and waits for the OK button. Dispose removes both event subscriptions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using K700PCGateway;
using K700Button;

namespace PostagePanel
{
    public partial class RetrieveBalance : System.Windows.Forms.Form
    {
        /// <summary>
        /// Counts ticks since the timer started; only its value modulo 10 is used.
        /// </summary>
        private int timerTicks;
        /// <summary>
        /// Set by OnMeterStatus; the next tick closes the form, so closing lags the status by up to
        /// one timer interval.
        /// </summary>
        private bool closeForm;
        private bool meterInspection;
        private string progressCaption;

        public RetrieveBalance(bool meterInspection)
        {
            this.meterInspection = meterInspection;
            InitializeComponent();

            // The caption and title differ by mode; in inspection mode both end with the
            // locale-specific inspection string from the settings.
            if (!this.meterInspection)
            {
                progressCaption = ELDALIA.K700.UI.Properties.Resources.Infor_RetrievingBalancesDotDot;
                Text = ELDALIA.K700.UI.Properties.Resources.Infor_RetrieveBalances;
            }
            else
            {
                progressCaption = ELDALIA.K700.UI.Properties.Resources.Infor_PerformingMeterInspectionDotDot +
                    K700Utilities.GetContentPerLocale(K700Utilities.objSetting.MeterInspectionString);
                Text = ELDALIA.K700.UI.Properties.Resources.Infor_PerformMeterInspection +
                    K700Utilities.GetContentPerLocale(K700Utilities.objSetting.MeterInspectionString);
            }
            labelProgress.Text = progressCaption;
            // Removed again in Dispose.
            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Delegate equality compares target and method, so this new delegate removes the
                // one added in RetrieveBalance_Shown.
                K700PCGateway.K700Utilities.MeterStatusEvent -= new MeterStatusEventHandler(OnMeterStatus);
                ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent -= new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void timerProgress_Tick(object sender, EventArgs e)
        {
            // Ticks 1 to 9 each append a dot and tick 10 restores the bare caption, so the label
            // cycles through zero to nine dots.
            timerTicks++;
            if (closeForm)
            {
                timerProgress.Enabled = false;
                Close();
            }
            else if (timerTicks % 10 == 0)
            {
                labelProgress.Text = this.progressCaption;
            }
            else
            {
                labelProgress.Text += ".";
            }

            // Pumps pending window messages so the label repaints.
            Application.DoEvents();
        }

        private void OnMeterStatus(ELDALIA.K700.MeterInterface.MeterStatus meterStatus)
        {
            if (meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.METER_BUSY)
            {
                k700Form mainDialog = null;
                // The busy message needs the owning k700Form; with any other owner mainDialog
                // stays null.
                if (Owner != null && Owner is k700Form)
                {
                    mainDialog = Owner as k700Form;
                }

                // The empty catch swallows any exception from the busy display, including a
                // missing owner, so the dialog still closes.
                try
                {
                    mainDialog.DisplayMeterBusy();
                }
                catch { }

                closeForm = true;
            }
            else if (meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.SUCCESS)
            {
                // A successful inspection keeps the dialog open with a completion message until
                // the user presses OK.
                if( this.meterInspection )
                {
                    timerProgress.Enabled = false;
                    labelProgress.Text = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.MeterInspectionString) + ELDALIA.K700.UI.Properties.Resources.Infor_MeterInspectionCompleted;
                    labelProgress.TextAlign = ContentAlignment.MiddleCenter;
                    k700ButtonOK.Visible = true;
                    k700ButtonOK.Select();
                }
                else
                {
                    closeForm = true;
                }
            }
			else if (meterStatus.status >= ELDALIA.K700.MeterInterface.K700StatusEnum.METER_BUSY_301 && meterStatus.status <= ELDALIA.K700.MeterInterface.K700StatusEnum.METER_BUSY_308)
			{
				// Any status between METER_BUSY_301 and METER_BUSY_308, compared as enum values,
				// closes the dialog without a busy message; other statuses leave it open and
				// animating.
				closeForm = true;
			}
        }

        private void RetrieveBalance_Shown(object sender, EventArgs e)
        {
            timerProgress.Enabled = true;
            // Subscribed only once the form is shown, so statuses raised earlier are not seen
            // here.
            K700PCGateway.K700Utilities.MeterStatusEvent += new MeterStatusEventHandler(OnMeterStatus);
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void Program_ChangeLanguageEvent()
        {
            K700Utilities.ApplyResource(this);
        }
    }
}
