/*
 * Drives the add-postage step of the out-of-box setup by turning meter status updates into panel
 * changes, progress icons and button states on the shared main form. Init binds the step's panels
 * and controls, and Enter resets labels and icons. OnMeterStatus stores each status in meterStatus
 * before calling DisplayPanel, so DisplayPanel and StopProgress both read the latest status. Next
 * and Previous never change the panel themselves: they send key codes or a refill request to the
 * meter, and the panel moves only when the reply status arrives. refillSuccessful, once set, keeps
 * StopProgress from showing a failure.
 */
using ELDALIA.K700.MeterInterface;
using K700PCGateway;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Properties = ELDALIA.K700.UI.Properties;
using Resources = ELDALIA.K700.UI.OutofBoxSetup.Properties.Resources;

namespace K700OutofBox
{
    class AddPostageHandler : SetupHandler
    {
        /// <summary>
        /// Set true only by DisplayPanel(4) when the stored status is refill complete, and cleared
        /// by Enter; while it is true, StopProgress does nothing.
        /// </summary>
        bool refillSuccessful = false;
        /// <summary>
        /// Last status passed to OnMeterStatus; DisplayPanel and StopProgress choose icons, panels
        /// and the success flag from it.
        /// </summary>
        private K700StatusEnum meterStatus;

        /// <summary>
        /// Backing delegate for the buttonStatus event; it is invoked directly with three status
        /// strings whenever this step changes which buttons are active.
        /// </summary>
        event ButtonStatus buttonStatus_ = null;
        protected internal override event ButtonStatus buttonStatus { add { buttonStatus_ += value; } remove { buttonStatus_ -= value; } }

        internal override void Init(OutofBoxMain aForm)
        {
            mainForm = aForm;
            // Index 4 holds the same Panel object as index 0, so numPanels is 5 while panel
            // numbers 0 and 4 show the same panel; DisplayPanel still treats the two numbers
            // differently for buttons and refill success.
            panels = new List<Panel>(new Panel[] { mainForm.panelAddPostage1, mainForm.panelAddPostage2, mainForm.panelAddPostage3, mainForm.panelAddPostage4, mainForm.panelAddPostage1 });
            numPanels = panels.Count;
            mainForm.ShowProgress(false);
            myPictureBox = mainForm.pictureBoxAddPostageToMeter;
            myLabel = mainForm.labelCom_AddPostageToMeter;
        }

        internal override void Enter()
        {
            mainForm.ShowProgress(false);

            if (K700PCGateway.K700Utilities.objSetting != null)
            {
                // The label's current text serves as the format template, and the formatted result
                // replaces it.
                mainForm.labelAddPostage2PrepaidBalance.Text = string.Format(mainForm.labelAddPostage2PrepaidBalance.Text, K700PCGateway.K700Utilities.GetContentPerLocale(K700PCGateway.K700Utilities.objSetting.PrepaidBalance));
                mainForm.labelAddPostage3PrepaidBalance.Text = string.Format(mainForm.labelAddPostage3PrepaidBalance.Text, K700PCGateway.K700Utilities.GetContentPerLocale(K700PCGateway.K700Utilities.objSetting.PrepaidBalance));
            }

            // Only the whole-currency part of the default amount goes into the text box. 50.25
            // prints as "50.25" under the invariant culture, so arr[0] is "50". A whole value such
            // as 50 prints as "50" with no dot, so arr has one element and arr[0] is still "50".
            string [] arr= K700Utilities.K700MeterInfo.refillDefaultAmount.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');
            mainForm.textBoxAddPostage3AmountValue.Text = arr[0];
            mainForm.labelAddPostage3Symbol.Text = K700PCGateway.K700Utilities.configInfo.MeterInfo.currencySymbol;
            if (K700PCGateway.K700Utilities.objSetting != null)
            {
                mainForm.labelAddPostage3Cents.Text = K700PCGateway.K700Utilities.GetCurrencyExt(K700PCGateway.K700Utilities.CurrencyExtFormat.All);
            }

            // Cleared on every entry so a new attempt starts as not yet refilled, which lets
            // StopProgress show failures again.
            refillSuccessful = false;
            mainForm.labelAddingPostageError.Visible = false;
            mainForm.labelPleaseWait.Location = new Point(136, 48);
            mainForm.labelPleaseWait.Visible = true;
            mainForm.labelRefillAmount.Visible = false;
            mainForm.labelRefillMessage1.Visible = false;
            mainForm.labelRefillMessage2.Visible = false;
            mainForm.labelAddingPostageError.Visible = false;
            mainForm.pictureBoxCheckingBalabce.Image = null;
            mainForm.lblAddPostageNote.Visible = false;
            // Start state: the connection check shows the in-progress arrow and the balance check
            // is blank until statuses arrive.
            mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeArrow;
            // All three buttons start disabled; DisplayPanel enables them per panel.
            buttonStatus_(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_False);
            base.Enter();
        }

        internal override bool DisplayNext()
        {
            // Panels 1 and 3 send a key code and panel 2 starts the refill. None of them changes
            // currPanel; the meter's reply moves the panel through OnMeterStatus and DisplayPanel.
            if (currPanel == 1)
            {
                K700PCGateway.K700Utilities.RemoteKeyPress("101");
                return true;
            }
            else if (currPanel == 2)
            {
                K700PCGateway.K700Utilities.RefillMeter(mainForm.refillPostageAmount);
                // Next is disabled right after the request, so a second click cannot send another
                // refill request while the meter works.
                mainForm.k700ButtonNext.Enabled = false;
                return true;
            }
            else if (currPanel == 3)
            {
                K700PCGateway.K700Utilities.RemoteKeyPress("101");
                return true;
            }
            // Panels 0 and 4 fall back to the base handler.
            return base.DisplayNext();
        }

        internal override bool DisplayPrevious()
        {
            // Going back from panel 2 also sets bMiddleStatus on the form and asks the meter for a
            // fresh status. The earlier panel is then redrawn from that reply, not here.
            if (currPanel == 2)
            {
                K700PCGateway.K700Utilities.RemoteKeyPress("98");
                mainForm.bMiddleStatus = true;
                K700PCGateway.K700Utilities.GetMeterStatus();                
                return true;
            }
            else if (currPanel == 3)
            {
                K700PCGateway.K700Utilities.RemoteKeyPress("69");
                return true;
            }
            else
            {
                return base.DisplayPrevious();
            }
        }

        internal override void DisplayPanel(int panelNumber)
        {
            try
            {
                // The balance labels are refreshed from the gateway's stored balances on every
                // call, before the protocol check, so they are current on whichever panel ends up
                // shown.
                mainForm.labelAddPostage2PrepaidBalanceValue.Text = K700PCGateway.K700Utilities.GetCurrencyString(K700PCGateway.K700Utilities.K700MeterBalances.accountBalance, K700PCGateway.K700Utilities.CurrencyStringFormat.All);
                mainForm.labelAddPostage2CreditValue.Text = K700PCGateway.K700Utilities.GetCurrencyString(K700PCGateway.K700Utilities.K700MeterBalances.creditAvailable, K700PCGateway.K700Utilities.CurrencyStringFormat.All);
                mainForm.labelAddPostage3PrepaidBalanceValue.Text = K700PCGateway.K700Utilities.GetCurrencyString(K700PCGateway.K700Utilities.K700MeterBalances.accountBalance, K700PCGateway.K700Utilities.CurrencyStringFormat.All);
                mainForm.labelAddPostage3CreditValue.Text = K700PCGateway.K700Utilities.GetCurrencyString(K700PCGateway.K700Utilities.K700MeterBalances.creditAvailable, K700PCGateway.K700Utilities.CurrencyStringFormat.All);
                mainForm.labelAddPostage4Amount.Text = K700PCGateway.K700Utilities.TempRefillPostageAmount;
                // The "#Amount#" token is filled with the last refill amount stored by
                // K700Utilities_EventCurrentRefillAmount.
                mainForm.labelAddPostage.Text = Properties.Resources.Infor_OOBlabelAddPostageString.Replace("#Amount#", K700PCGateway.K700Utilities.TempRefillPostageAmount);

                // When the protocol check passes, the requested panel is shown. Otherwise the step
                // is held on panel 0, with progress icons chosen from meterStatus.
                if (K700PCGateway.K700Utilities.CheckProtocolVersion())
                {
                    currPanel = panelNumber;
                    mainForm.DisplayPanel(panels[currPanel]);

                    // Button states by panel: 0 and 4 disable all three, 1 and 2 enable the second
                    // and third, and 3 enables all three.
                    switch (currPanel)
                    {
                        case 0:
                            buttonStatus_(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_False);
                            break;
                        case 1:
                            buttonStatus_(Properties.Resources.Status_False, Properties.Resources.Status_True, Properties.Resources.Status_True);
                            break;
                        case 2:
                            buttonStatus_(Properties.Resources.Status_False, Properties.Resources.Status_True, Properties.Resources.Status_True);
                            break;
                        case 3:
                            buttonStatus_(Properties.Resources.Status_True, Properties.Resources.Status_True, Properties.Resources.Status_True);
                            break;
                        case 4:
                            // meterStatus already holds the incoming status here, because
                            // OnMeterStatus stores it before calling DisplayPanel. For example, a
                            // RefillComplete status reaching panel 4 sets refillSuccessful, while
                            // a RefillComplete_Failed_Retry status reaching panel 4 leaves it
                            // false.
                            if (meterStatus == K700StatusEnum.K700MeterStatusIDSetupPostageRefillComplete)
                                refillSuccessful = true;
                            buttonStatus_(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_False);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    currPanel = 0;
                    mainForm.DisplayPanel(panels[currPanel]);
                    // Statuses not listed keep whatever icons are already showing.
                    switch (meterStatus)
                    {
                        case K700StatusEnum.K700MeterStatusIDSetupOnline_StartAddPostage:
                            mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeCheck;
                            mainForm.pictureBoxCheckingBalabce.Image = Resources.LargeArrow;
                            break;
                        case K700StatusEnum.K700MeterStatusIDSetupCheckBalances:
                            mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeCheck;
                            mainForm.pictureBoxCheckingBalabce.Image = Resources.LargeCheck;
                            break;
                        case K700StatusEnum.K700MeterStatusIDCompareMailStationTime:
                            mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeCheck;
                            mainForm.pictureBoxCheckingBalabce.Image = Resources.LargeCheck;
                            break;
                        default:
                            break;
                    }
                    buttonStatus_(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_False);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged and the exception goes no further. A failure part-way
                // therefore leaves earlier labels updated and later ones unchanged.
                K700Utilities.WriteMessage(ex.Message);
            }
        }

        internal override void StopProgress()
        {
            // After a successful refill, stopping progress shows no error at all.
            if (!refillSuccessful)
            {
                mainForm.ShowProgress(false);
                mainForm.lblAddPostageNote.Visible = false;
                mainForm.labelAddingPostageError.Visible = false;

                // The error image goes on the step that was running at the last status. For
                // example, a stop after InternetConnection_Passed marks the balance check, not the
                // connection check. Statuses not listed change no icon.
                switch (meterStatus)
                {
                    case K700StatusEnum.K700MeterStatusIDSetupOnline_StartAddPostage:
                        mainForm.pictureBoxCheckingInternetConnection.Image = mainForm.pictureBoxCheckingInternetConnection.ErrorImage;
                        break;
                    case K700StatusEnum.K700MeterStatusIDSetupOnline_InternetConnection_Passed:
                        mainForm.pictureBoxCheckingBalabce.Image = mainForm.pictureBoxCheckingBalabce.ErrorImage;
                        break;

                    case K700StatusEnum.K700MeterStatusIDSetupCheckBalances:
                    case K700StatusEnum.K700MeterStatusIDSetupWaitPostageRefillComplete:
                    case K700StatusEnum.K700MeterStatusIDCompareMailStationTime:
                        mainForm.pictureBoxAddingPostage.Image = mainForm.pictureBoxCheckingBalabce.ErrorImage;
                        mainForm.lblAddPostageNote.Visible = true;
                        mainForm.labelAddingPostageError.Visible = true;
                        mainForm.labelPleaseWait.Visible = false;
                        break;

                    case K700StatusEnum.K700MeterStatusIDSetupPostageRefillComplete_Failed_Retry:
                        mainForm.pictureBoxAddingPostage.Image = mainForm.pictureBoxAddingPostage.ErrorImage;
                        mainForm.lblAddPostageNote.Visible = true;
                        mainForm.labelAddingPostageError.Visible = true;
                        break;

                    case K700StatusEnum.K700MeterStatusIDSetupAllComplete:
                        mainForm.pictureBoxComplete.Image = mainForm.pictureBoxComplete.ErrorImage;
                        break;
                }
                // After a failure, only the third button is enabled.
                buttonStatus_(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_True);

                // Pending window messages are processed so the icon and label changes are painted
                // before DisplayOOBUnableCompleteTransaction runs.
                Application.DoEvents();
                mainForm.DisplayOOBUnableCompleteTransaction();
            }
        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            // Stored first, so that the DisplayPanel calls below and any later StopProgress see
            // this status.
            this.meterStatus = meterStatus.status;
            bool ret;
            // Statuses map to panels as follows: start and connection passed go to 0, balance
            // check to 1, waiting for the refill to 2, and station time comparison to 3. Refill
            // outcome, completion, receipt and close statuses go to 4. The method returns false
            // for refill close and for unlisted statuses, and true otherwise.
            switch (meterStatus.status)
            {
                case K700StatusEnum.K700MeterStatus_NA:
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDSetupOnline_StartAddPostage:
                    // A new attempt clears the connection error display and all later step icons
                    // before panel 0 is shown.
                    mainForm.DisplayInternetException(false);
                    mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeArrow;
                    mainForm.pictureBoxAddingPostage.Image = null;
                    mainForm.pictureBoxCheckingBalabce.Image = null;
                    mainForm.lblAddPostageNote.Visible = false;
                    mainForm.labelAddingPostageError.Visible = false;
                    mainForm.pictureBoxComplete.Image = null;
                    DisplayPanel(0);
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDSetupOnline_InternetConnection_Passed:
                    DisplayPanel(0);
                    // These icons are set after DisplayPanel so they override whatever its panel-0
                    // branch chose.
                    mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeCheck;
                    mainForm.pictureBoxCheckingBalabce.Image = Resources.LargeArrow;
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDSetupCheckBalances:
                    DisplayPanel(1);
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDSetupWaitPostageRefillComplete:

                    DisplayPanel(2);
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDCompareMailStationTime:
                    DisplayPanel(3);
                    ret = true;
                    break;
                // Only recorded in meterStatus; the panel and icons stay as they are.
                case K700StatusEnum.K700MeterStatusIDSetupWaitPostageRefillComplete_Failed_Retry:
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDSetupPostageRefillComplete_Failed_Retry:
                    DisplayPanel(4);
                    mainForm.DisplayInternetException(false);
                    mainForm.labelPleaseWait.Visible = false;
                    mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeCheck;
                    mainForm.pictureBoxCheckingBalabce.Image = Resources.LargeCheck;
                    mainForm.pictureBoxAddingPostage.Image = Resources.LargeArrow;
                    // A retry shows panel 4 with the first two steps checked and the progress
                    // indicator running on the adding-postage step.
                    mainForm.ShowProgress(new Point(268, 91), true, false);
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDSetupPostageRefillComplete:
                    DisplayPanel(4);
                    mainForm.pictureBoxAddingPostage.Image = Resources.LargeCheck;
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDSetupAllComplete:
                    DisplayPanel(4);
                    mainForm.ShowProgress(false);
                    mainForm.labelAddingPostageError.Visible = false;
                    mainForm.lblAddPostageNote.Visible = false;
                    mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeCheck;
                    mainForm.pictureBoxCheckingBalabce.Image = Resources.LargeCheck;
                    mainForm.pictureBoxAddingPostage.Image = Resources.LargeCheck;
                    mainForm.pictureBoxComplete.Image = Resources.LargeArrow;
                    // The amount comes from the OOB balances' refillPostageAmount, not from the
                    // TempRefillPostageAmount text that DisplayPanel uses.
                    mainForm.labelRefillAmount.Text = K700PCGateway.K700Utilities.GetCurrencyString(K700PCGateway.K700Utilities.K700OOBMeterBalances.refillPostageAmount, K700PCGateway.K700Utilities.CurrencyStringFormat.All) + " " + Properties.Resources.INFO_PostageOOB;
                    mainForm.labelRefillAmount.Visible = true;
                    mainForm.labelRefillAmount.BringToFront();
                    mainForm.labelRefillMessage2.Visible = true;
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDSetupPrintPostageRefillReceipt:
                    DisplayPanel(4);
                    mainForm.labelRefillAmount.Text = K700PCGateway.K700Utilities.GetCurrencyString(K700PCGateway.K700Utilities.K700OOBMeterBalances.refillPostageAmount, K700PCGateway.K700Utilities.CurrencyStringFormat.All) + " " + Properties.Resources.INFO_PostageOOB;
                    mainForm.labelRefillAmount.Visible = true;
                    mainForm.labelRefillMessage2.Visible = true;
                    mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeCheck;
                    mainForm.pictureBoxAddingPostage.Image = Resources.LargeCheck;
                    mainForm.pictureBoxCheckingBalabce.Image = Resources.LargeCheck;
                    // The receipt choice is offered by showing and enabling Print and Skip, with
                    // focus on Print.
                    mainForm.k700ButtonPrintReceipt.Visible = true;
                    mainForm.k700ButtonSkip.Visible = true;
                    mainForm.k700ButtonPrintReceipt.Enabled = true;
                    mainForm.k700ButtonSkip.Enabled = true;
                    mainForm.k700ButtonPrintReceipt.Select();
                    ret = true;
                    break;
                case K700StatusEnum.K700MeterStatusIDSetupPostageRefillClose:
                    DisplayPanel(4);
                    // Closing hides the receipt buttons and returns false.
                    mainForm.k700ButtonPrintReceipt.Visible = false;
                    mainForm.k700ButtonSkip.Visible = false;
                    ret = false;
                    break;
                default:
                    ret = false;
                    break;
            }

            return ret;
        }

        internal void OnPrintReceipt()
        {
            // The final step is marked done before the gateway is told the receipt is handled.
            mainForm.pictureBoxComplete.Image = Resources.LargeCheck;
            K700Utilities.RefillReceiptDone();
        }

        internal void OnAccountBalances(MeterBalances meterBalances)
        {
            // Fills the same four labels as DisplayPanel, but from the balances passed in rather
            // than the gateway's stored balances.
            mainForm.labelAddPostage2PrepaidBalanceValue.Text = K700PCGateway.K700Utilities.GetCurrencyString(meterBalances.accountBalance, K700PCGateway.K700Utilities.CurrencyStringFormat.All);
            mainForm.labelAddPostage2CreditValue.Text = K700PCGateway.K700Utilities.GetCurrencyString(meterBalances.creditAvailable, K700PCGateway.K700Utilities.CurrencyStringFormat.All);
            mainForm.labelAddPostage3PrepaidBalanceValue.Text = K700PCGateway.K700Utilities.GetCurrencyString(meterBalances.accountBalance, K700PCGateway.K700Utilities.CurrencyStringFormat.All);
            mainForm.labelAddPostage3CreditValue.Text = K700PCGateway.K700Utilities.GetCurrencyString(meterBalances.creditAvailable, K700PCGateway.K700Utilities.CurrencyStringFormat.All);
        }

        internal void K700Utilities_EventCurrentRefillAmount(string tObject)
        {
            // The meter's separator is swapped for "." so the invariant parse works. With
            // separator "," the text "25,50" becomes "25.50", which parses to 25.5 before
            // formatting. Text that is not a number after the swap makes Double.Parse throw, and
            // this method does not catch it.
            string tmpValue = tObject.Replace(K700PCGateway.K700Utilities.configInfo.MeterInfo.currencySymbolSeparator, ".");
            tmpValue = K700PCGateway.K700Utilities.GetCurrencyString(Double.Parse(tmpValue, System.Globalization.CultureInfo.InvariantCulture), K700PCGateway.K700Utilities.CurrencyStringFormat.All);
            mainForm.labelAddPostage4Amount.Text = tmpValue;
            mainForm.labelAddPostage.Text = Properties.Resources.Infor_OOBlabelAddPostageString.Replace("#Amount#", tmpValue);
            // Stored so that later DisplayPanel calls show the same formatted amount.
            K700PCGateway.K700Utilities.TempRefillPostageAmount = tmpValue;
        }
    }
}
