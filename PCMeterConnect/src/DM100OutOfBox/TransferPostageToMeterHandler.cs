/*
 * Drives the DM100 out-of-box step that moves prepaid postage onto the meter across four panels:
 * choose an amount, confirm, transfer progress, and receipt. Panel changes mostly follow meter
 * status callbacks into OnMeterStatus. DisplayNext and DisplayPrevious send remote key presses or
 * a refill request and return true without moving panels themselves. The last reported status is
 * kept in a field so DisplayPanel and StopProgress can pick the matching images. Two flags record
 * whether the refill was applied and whether a receipt can be offered, and Enter clears both along
 * with the chosen amount.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Threading;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI;
using ELDALIA.K700.UI.OutofBoxSetupForDM100;

namespace DM100OutOfBox
{
    class TransferPostageToMeterHandler : SetupHandlerForDM100
    {
        /// <summary>
        /// Set only when the meter reports the postage applied; while it is false, StopProgress
        /// treats an interrupted transfer as a failure and shows error images.
        /// </summary>
        private bool refillSuccessful = false;
        /// <summary>
        /// Last status passed to OnMeterStatus, stored before its switch so DisplayPanel case 2 and
        /// StopProgress read the status that triggered them.
        /// </summary>
        private K700StatusEnum meterStatus;

        /// <summary>
        /// Becomes true when the meter reports the refill received with no postage downloaded;
        /// panel 3 uses it to decide whether to show the print and skip buttons.
        /// </summary>
        private bool receiveReceipt = false;

        protected internal override event ButtonStatus buttonStatus;

        #region Base Class Override Members
        internal override void Init(OutofBoxMainForDM100 aForm)
        {
            mainForm = aForm;
            // The order matters: the list index is the panel number used by currPanel,
            // OnMeterStatus and DisplayPanel, from 0 to 3.
            panels = new List<Panel>(new Panel[] { mainForm.panelTransferPostageToMeter1,
                                                   mainForm.panelTransferPostageToMeter2,
                                                   mainForm.panelTransferPostageToMeter3,
                                                   mainForm.panelTransferPostageToMeter4});
            numPanels = panels.Count;
            myPictureBox = mainForm.pictureBoxTransferPostageToMeter;
            myLabel = mainForm.labelCom_TransferPostageToMeter;

            // Clears any typed amount so the step starts with no custom value.
            mainForm.textBoxEnterAmountAnotherAmount.Text = "";
            mainForm.refillPostageAmount = 0.0;
        }
        internal override void Enter()
        {
            // Both flags are cleared on every entry, so a repeated visit does not inherit a
            // previous transfer's success or receipt state.
            receiveReceipt = false;
            refillSuccessful = false;
            if (K700PCGateway.K700Utilities.objSetting != null)
            {
                // The label's own text serves as the format string, with the localized prepaid
                // balance inserted at its placeholder; this is skipped when no settings object is
                // loaded.
                mainForm.labelPrepaidName.Text = String.Format(mainForm.labelPrepaidName.Text,
                        K700PCGateway.K700Utilities.GetContentPerLocale(K700PCGateway.K700Utilities.objSetting.PrepaidBalance));
            }

            mainForm.refillPostageAmount = 0.0;

            ReSetControlText();

            // The click handler is called explicitly so the form's amount logic runs for the first
            // preset, the same path a user click takes.
            mainForm.radioButtonTransferPostageToMeter1.Checked = true;
            mainForm.OnAmountRadioButtonClicked(mainForm.radioButtonTransferPostageToMeter1, new EventArgs());

            // The step labels and images stay hidden until the meter reports that postage is being
            // applied.
            EnableSteps(false);
            base.Enter();
        }
        internal override void Leave()
        {
            receiveReceipt = false;
            // Hides the progress indicator so it does not stay visible if the step is left during
            // the apply stage.
            mainForm.ShowProgress(false);
            base.Leave();
        }
        internal override void Reset()
        {
            receiveReceipt = false;
            base.Reset();
        }
        internal override bool DisplayPrevious()
        {
            // Each back action is forwarded to the meter as a key press or screen read, and true
            // is returned so the base class does not change panels; the meter's following status
            // decides what is shown. Only panels beyond index 2 fall back to the base behaviour.
            if (currPanel == 0)
            {
                K700PCGateway.K700Utilities.RemoteKeyPress("98");
                return true;
            }
            else if (currPanel == 1)
            {
                //close the dialog box
                K700PCGateway.K700Utilities.GetScreenInput();
                return true;
            }
            else if (currPanel == 2)
            {
                //go back to the enter amount page
                K700PCGateway.K700Utilities.RemoteKeyPress("69");
                return true;
            }
            else
            {
                return base.DisplayPrevious();
            }
        }
        internal override bool DisplayNext()
        {
            // Follows the same pattern as DisplayPrevious: the meter is told to advance, and the
            // panel change waits for OnMeterStatus.
            if (currPanel == 0)
            {
                K700PCGateway.K700Utilities.RemoteKeyPress("2");
                return true;
            }
            else if (currPanel == 1)
            {
                // Sends the chosen amount to the meter. Next is then disabled so the request is
                // not repeated before a status arrives.
                K700PCGateway.K700Utilities.RefillMeter(mainForm.refillPostageAmount);
                mainForm.k700ButtonNext.Enabled = false;
                return true;
            }
            else if (currPanel == 2)
            {
                K700PCGateway.K700Utilities.RemoteKeyPress("101");
                // Resets the progress images to the first step, with only the connecting arrow
                // shown, before the meter begins the download.
                mainForm.pictureBoxTPMConnecting.Image = ResourceForDM100OOB.LargeArrow;
                mainForm.pictureBoxTPMAddingPostage.Image = null;
                mainForm.pictureBoxTPMComplete.Image = null;
                return true;
            }
            else
            {
                return base.DisplayNext();
            }
        }
        internal override void DisplayPanel(int panelNumber)
        {
            // Balances and refill amount are refreshed on every panel change. Any exception is
            // written to the log and swallowed, so a failure before mainForm.DisplayPanel leaves
            // the previous panel on screen.
            try
            {
                // Reads the balances cached in K700MeterBalances; OnAccountBalances updates the
                // same labels when fresh values arrive.
                mainForm.labelPrepared.Text = K700PCGateway.K700Utilities.GetCurrencyString(
                        K700PCGateway.K700Utilities.K700MeterBalances.accountBalance, 
                        K700PCGateway.K700Utilities.CurrencyStringFormat.All);
                mainForm.labelCredit.Text = K700PCGateway.K700Utilities.GetCurrencyString(
                        K700PCGateway.K700Utilities.K700MeterBalances.creditAvailable, 
                        K700PCGateway.K700Utilities.CurrencyStringFormat.All);

                // TempRefillPostageAmount is the localized string that
                // K700Utilities_EventCurrentRefillAmount stores.
                mainForm.labelTPMRefillPostageAmount.Text = K700PCGateway.K700Utilities.TempRefillPostageAmount;
                mainForm.labelTPMRefillMessage.Text = String.Format(mainForm.labelTPMRefillMessage.Text, K700PCGateway.K700Utilities.TempRefillPostageAmount);
                // currPanel is updated before the switch so the base DisplayNext and
                // DisplayPrevious count from the panel now shown.
                currPanel = panelNumber;
                mainForm.DisplayPanel(panels[currPanel]);
                switch (currPanel) 
                {
                    case 0:                    
                        // Each case raises buttonStatus with three states for its subscriber;
                        // panel 0 differs from panel 1 only in the first state.
                        buttonStatus(Resources.Status_False,
                                     Resources.Status_True,
                                     Resources.Status_True);
                        break;

                    case 1:                   
                        buttonStatus(Resources.Status_True,
                                     Resources.Status_True,
                                     Resources.Status_True);
                        break;

                    case 2:
                        // Panel 2 serves two statuses. About-to-download shows only the connecting
                        // arrow with all three button states true. Applying-postage shows
                        // progress, hides the call-to-action labels, reveals the step list, marks
                        // connecting as done, and passes false for all three states.
                        if (meterStatus == K700StatusEnum.K700_REFILL_RECEIVED_ABOUT_TO_DOWNLOAD)
                        {
                            mainForm.pictureBoxTPMConnecting.Image = ResourceForDM100OOB.LargeArrow;
                            mainForm.pictureBoxTPMAddingPostage.Image = null;
                            mainForm.pictureBoxTPMComplete.Image = null;
                            buttonStatus(Resources.Status_True,
                                        Resources.Status_True,
                                        Resources.Status_True);
                        
                        }
                        else if (meterStatus == K700StatusEnum.REFILL_RCV_APPLYING_POSTAGE)
                        {
                            // Shows the progress indicator at form position (260, 163) for the
                            // apply stage; panel 3, Leave and StopProgress paths hide it again.
                            mainForm.ShowProgress(new Point(260, 163),
                                                   true, false, true);
                            mainForm.k700ButtonNext.Enabled = false;

                            mainForm.labelCTAClick.Visible = false;
                            mainForm.labelCTANext.Visible = false;
                            EnableSteps(true);
                            mainForm.pictureBoxTPMConnecting.Image = ResourceForDM100OOB.LargeCheck;
                            mainForm.pictureBoxTPMAddingPostage.Image = ResourceForDM100OOB.LargeArrow;
                            mainForm.pictureBoxTPMComplete.Image = null;
                            buttonStatus(Resources.Status_False,
                                        Resources.Status_False,
                                        Resources.Status_False);
                        }
                        break;

                    case 3:                     
                        mainForm.ShowProgress(false);
                        
                        // bIsReOpen stays set from the no-postage status until OnPrintReceiptClick
                        // clears it. Because of this, the receipt offer also appears if the step
                        // is re-entered before the user chose print or skip, even though Enter
                        // clears receiveReceipt.
                        if (receiveReceipt || K700PCGateway.K700Utilities.bIsReOpen)
                        {
                            mainForm.labelTPMRefillMessage.Visible = true;
                            mainForm.k700ButtonPrintReceipt.Visible = true;
                            mainForm.k700ButtonSkip.Visible = true;

                            mainForm.k700ButtonPrintReceipt.Enabled = true;
                            mainForm.k700ButtonSkip.Enabled = true;

                            mainForm.labelTPMNotReceiveReceipt.Visible = false;
                        }
                        else
                        {
                            mainForm.labelTPMRefillMessage.Visible = false;
                            mainForm.k700ButtonPrintReceipt.Visible = false;
                            mainForm.k700ButtonSkip.Visible = false;

                            mainForm.labelTPMNotReceiveReceipt.Visible = true;
                        }

                        buttonStatus(Resources.Status_False,
                                     Resources.Status_False,
                                     Resources.Status_False);
                        break;
                }           
            }
            catch (Exception ex)
            {
                K700PCGateway.K700Utilities.WriteMessage(ex.Message);
            }
        }
        internal override void StopProgress()
        {
           // Acts only when the transfer did not finish. The error images mark how far it got:
           // connecting alone for about-to-download, connecting and adding for applying-postage,
           // and all three for no-postage-downloaded. Any other status leaves the images as they
           // are.
           if (!refillSuccessful)
            {
                if (this.meterStatus == K700StatusEnum.K700_REFILL_RECEIVED_ABOUT_TO_DOWNLOAD)
                {
                    mainForm.pictureBoxTPMConnecting.Image = mainForm.pictureBoxTPMConnecting.ErrorImage;
                    mainForm.pictureBoxTPMAddingPostage.Image = null;
                    mainForm.pictureBoxTPMComplete.Image = null;
                }
                else if (this.meterStatus == K700StatusEnum.REFILL_RCV_APPLYING_POSTAGE)
                {
                    mainForm.pictureBoxTPMConnecting.Image = mainForm.pictureBoxTPMConnecting.ErrorImage;
                    mainForm.pictureBoxTPMAddingPostage.Image = mainForm.pictureBoxTPMAddingPostage.ErrorImage;
                    mainForm.pictureBoxTPMComplete.Image = null;
                }
                else if (this.meterStatus == K700StatusEnum.K700_REFILL_RECEIVED_NO_POSTAGE_DOWNLOADED)
                {
                    mainForm.pictureBoxTPMConnecting.Image = mainForm.pictureBoxTPMConnecting.ErrorImage;
                    mainForm.pictureBoxTPMAddingPostage.Image = mainForm.pictureBoxTPMAddingPostage.ErrorImage;
                    mainForm.pictureBoxTPMComplete.Image = mainForm.pictureBoxTPMComplete.ErrorImage;
                }

                // After a failure only the third button state is enabled.
                buttonStatus(Resources.Status_False,
                             Resources.Status_False,
                             Resources.Status_True);
                // Lets the image and button changes repaint before the unable-to-complete dialog
                // is shown.
                Application.DoEvents();

                mainForm.DisplayOOBUnableCompleteTransaction();
            }
        }
        
        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            this.meterStatus = meterStatus.status;
            switch (meterStatus.status)
            {
                // Returns true for every status it acts on, including the transaction error, which
                // is absorbed without a panel change. Any other status returns false so the caller
                // can handle it.
                case K700StatusEnum.K700_TRANSACTION_GOOD:
                    {
                        DisplayPanel(0);
                        return true;
                    }

                case K700StatusEnum.K700_TRANSACTION_ERROR:
                    {
                        return true;
                    }

                case K700StatusEnum.K700_REFILL_RECEIVED_POSTAGE_EXCEED_POSTAGE_COUNTER:
                    {
                        // The call-to-action labels are shown again here because the
                        // applying-postage path hides them.
                        mainForm.labelCTAClick.Visible = true;
                        mainForm.labelCTANext.Visible = true;
                        DisplayPanel(1);
                        return true;
                    }

                case K700StatusEnum.K700_REFILL_RECEIVED_ABOUT_TO_DOWNLOAD:
                case K700StatusEnum.REFILL_RCV_APPLYING_POSTAGE:
                    {
                        DisplayPanel(2);
                        return true;
                    }


                case K700StatusEnum.K700_REFILL_RECEIVED_NO_POSTAGE_DOWNLOADED:
                    {
                        // Marks the receipt as available, both here and in the static bIsReOpen
                        // flag, and shows all three steps checked. DoEvents paints the checks
                        // before the one-second pause blocks the UI thread. No panel change
                        // happens here; panel 3 is shown only for the applied-postage status.
                        receiveReceipt = true;
                        K700PCGateway.K700Utilities.bIsReOpen = true;
                        mainForm.ShowProgress(false);

                        mainForm.pictureBoxTPMConnecting.Image = ResourceForDM100OOB.LargeCheck;
                        mainForm.pictureBoxTPMAddingPostage.Image = ResourceForDM100OOB.LargeCheck;
                        mainForm.pictureBoxTPMComplete.Image = ResourceForDM100OOB.LargeCheck;
                        Application.DoEvents();
                        Thread.Sleep(1000);

                        return true;
                    }

                case K700StatusEnum.K700_REFILL_RECEIVED_APPLIED_POSTAGE:
                    {
                        // Set before DisplayPanel(3) so a later StopProgress does not report this
                        // transfer as failed.
                        refillSuccessful = true;

                        DisplayPanel(3);

                        return true;
                    }
                    
                default:
                    {
                        return false;
                    }
            }
        }
        #endregion

        #region Private Member Functions
        private void ReSetControlText()
        {
            // Fills the three preset radio buttons with localized currency text and refreshes the
            // symbol and cents labels.
            if (K700PCGateway.K700Utilities.objSetting != null)
            {
                // With settings loaded, the presets come from PostageFirstItem, PostageSecondItem
                // and PostageThirdItem.
                double temp = K700PCGateway.K700Utilities.objSetting.PostageFirstItem;
                mainForm.radioButtonTransferPostageToMeter1.Text = K700PCGateway.K700Utilities.GetCurrencyString(temp,
                                                                        K700PCGateway.K700Utilities.CurrencyStringFormat.All);
                temp = K700PCGateway.K700Utilities.objSetting.PostageSecondItem;
                mainForm.radioButtonTransferPostageToMeter2.Text = K700PCGateway.K700Utilities.GetCurrencyString(temp,
                                                                        K700PCGateway.K700Utilities.CurrencyStringFormat.All);
                temp = K700PCGateway.K700Utilities.objSetting.PostageThirdItem;
                mainForm.radioButtonTransferPostageToMeter3.Text = K700PCGateway.K700Utilities.GetCurrencyString(temp,
                                                                        K700PCGateway.K700Utilities.CurrencyStringFormat.All);

            }
            else
            {
                // Without settings, the existing button text is reparsed: the first character is
                // dropped and the rest is parsed with the invariant culture. For example, "$25.00"
                // becomes 25.0 and is then reformatted for the current locale.
                double temp = Convert.ToDouble(mainForm.radioButtonTransferPostageToMeter1.Text.Substring(1),
                                                CultureInfo.InvariantCulture);
                mainForm.radioButtonTransferPostageToMeter1.Text = K700PCGateway.K700Utilities.GetCurrencyString(temp,
                                                                        K700PCGateway.K700Utilities.CurrencyStringFormat.All);
                temp = Convert.ToDouble(mainForm.radioButtonTransferPostageToMeter2.Text.Substring(1),
                                                CultureInfo.InvariantCulture);
                mainForm.radioButtonTransferPostageToMeter2.Text = K700PCGateway.K700Utilities.GetCurrencyString(temp,
                                                                        K700PCGateway.K700Utilities.CurrencyStringFormat.All);
                temp = Convert.ToDouble(mainForm.radioButtonTransferPostageToMeter3.Text.Substring(1),
                                                CultureInfo.InvariantCulture);
                mainForm.radioButtonTransferPostageToMeter3.Text = K700PCGateway.K700Utilities.GetCurrencyString(temp,
                                                                        K700PCGateway.K700Utilities.CurrencyStringFormat.All);
            }           

            // The cents label is only set when settings exist, while the symbol label below is
            // always refreshed from the meter configuration.
            if (K700PCGateway.K700Utilities.objSetting != null)
            {
                mainForm.lblEnterAmountCents.Text = K700PCGateway.K700Utilities.GetCurrencyExt(K700PCGateway.K700Utilities.CurrencyExtFormat.All);
            }

            mainForm.lblEnterAmountSymbol.Text = K700PCGateway.K700Utilities.configInfo.MeterInfo.currencySymbol;

        }
        private void EnableSteps(bool toggle)
        {
            // Shows or hides the three step labels and their images together; Enter hides them and
            // the applying-postage status shows them.
            mainForm.labelTPMConnecting.Visible = toggle;
            mainForm.labelTPMAddingPostage.Visible = toggle;
            mainForm.labelTPMComplete.Visible = toggle;

            mainForm.pictureBoxTPMConnecting.Visible = toggle;
            mainForm.pictureBoxTPMAddingPostage.Visible = toggle;
            mainForm.pictureBoxTPMComplete.Visible = toggle;
           
        }

        internal void OnAccountBalances(MeterBalances meterBalances)
        {
            try
            {
                // Updates both balance labels from the values the meter sent; any error is ignored
                // and the labels keep their old text.
                mainForm.labelPrepared.Text = K700PCGateway.K700Utilities.GetCurrencyString(
                        meterBalances.accountBalance, K700PCGateway.K700Utilities.CurrencyStringFormat.All);
                mainForm.labelCredit.Text = K700PCGateway.K700Utilities.GetCurrencyString(
                        meterBalances.creditAvailable, K700PCGateway.K700Utilities.CurrencyStringFormat.All);
            }
            catch
            {

            }
        }

        internal void OnMeterException(MeterCommandResult meterCommandResult)
        {
            // A description containing this phrase gets the localized not-valid-entry message
            // instead of the raw text. Other errors show the meter's description as it is, and
            // results without the error flag show nothing.
            string strValueOutOfRange = "Value out of range";
            if (meterCommandResult.error)
            {
                if (meterCommandResult.description.Contains(strValueOutOfRange))
                {
                    using (ELDALIA.K700.UI.K700PCGateway.BuziMessageBox infoDlg = new ELDALIA.K700.UI.K700PCGateway.BuziMessageBox(Resources.Infor_EntryNotValidCaption,
                            Resources.Infor_EntryNotValidString))
                    {
                        infoDlg.ShowDialog();
                    }

                    return;
                }

                using (ELDALIA.K700.UI.K700PCGateway.BuziMessageBox infoDlg = new ELDALIA.K700.UI.K700PCGateway.BuziMessageBox(meterCommandResult.description))
                {
                    infoDlg.ShowDialog();
                }
            }
        }

        internal void K700Utilities_EventCurrentRefillAmount(String tObject)
        {
            // The meter's decimal separator is replaced by "." and the result is parsed
            // invariantly. With "," as the separator, "12,50" becomes "12.50", then 12.5, then the
            // localized currency string, which is also stored for later DisplayPanel calls.
            string RefillAmount = tObject.Replace(K700PCGateway.K700Utilities.configInfo.MeterInfo.currencySymbolSeparator, ".");            
            string temp = K700PCGateway.K700Utilities.GetCurrencyString(double.Parse(RefillAmount, CultureInfo.InvariantCulture),K700PCGateway.K700Utilities.CurrencyStringFormat.All);
            mainForm.labelTPMRefillPostageAmount.Text = temp;
            mainForm.labelTPMRefillMessage.Text = String.Format(mainForm.labelTPMRefillMessage.Text, mainForm.labelTPMRefillPostageAmount.Text);
            K700PCGateway.K700Utilities.TempRefillPostageAmount = temp;
            // Calls the base DisplayNext directly so the panel advances by one without the
            // override's key press or refill request.
            base.DisplayNext();
        }

        internal void OnPrintReceiptClick(bool toggle)
        {
            // Clearing bIsReOpen ends the receipt offer, and both buttons are disabled so only one
            // choice is taken. RefillReceiptDone runs whether or not a receipt was printed.
            K700PCGateway.K700Utilities.bIsReOpen = false;
            mainForm.k700ButtonPrintReceipt.Enabled = false;
            mainForm.k700ButtonSkip.Enabled = false;
             
            if (toggle)
            {
                K700PCGateway.K700Utilities.PrintReceipt();
            }
            K700PCGateway.K700Utilities.RefillReceiptDone();
        }

        #endregion

    }
}
