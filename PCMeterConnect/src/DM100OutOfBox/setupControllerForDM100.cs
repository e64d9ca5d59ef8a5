/*
 * Drives a multi-step setup wizard by keeping a position in a list of step handlers and moving
 * between them in response to user navigation and meter events. Start subscribes to a set of
 * static events on K700Utilities. It then replays the cached meter info and status, so the first
 * step is chosen from the meter's present state, and Stop removes the same subscriptions. Status
 * changes flow through OnMeterStatus, which reports errors to the form or lets the current step
 * consume the status; when the step declines it, SelectHandler maps the status to a step and panel
 * through gotoHandler. handlerIndex and currHandler must stay in step, because some handlers index
 * setupHandlers with handlerIndex while others test currHandler's type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using K700PCGateway;
using ELDALIA.K700.MeterInterface;

namespace DM100OutOfBox
{
    /// <summary>
    /// Holds the wizard position: handlerIndex starts at 0 and currHandler at null until the first
    /// gotoHandler, so code that tests currHandler for null can tell that no step has been chosen
    /// yet.
    /// </summary>
    class setupControllerForDM100
    {
        /// <summary>
        /// Ordered steps, addressed both by DMHandlerIndexes casts and by literal positions (0, 1,
        /// 8); entries may be null, which the navigation loops in gotoHandler skip.
        /// </summary>
        List<SetupHandlerForDM100> setupHandlers;
        /// <summary>
        /// Position of currHandler in setupHandlers; the event handlers call StopProgress through
        /// it, so it must be updated together with currHandler.
        /// </summary>
        int handlerIndex;
        SetupHandlerForDM100 currHandler;
        OutofBoxMainForDM100 mainForm;
        /// <summary>
        /// Set by a recover-type meter error so that the following USB disconnect does not show the
        /// USB message; cleared when USB reconnects.
        /// </summary>
        bool rebootInProgress;
        /// <summary>
        /// Becomes true on the first status that gets past the two time-mode repeat checks in
        /// OnMeterStatus; Start only sends its key press while it is still false.
        /// </summary>
        bool firstStatusReceived;
        /// <summary>
        /// Remembers that the last handled status was UI_STATUS_DOWNLOAD_FAILED, so a failed
        /// install can be reported as a file error.
        /// </summary>
        bool isDownloadFailed;

        /// <summary>
        /// Last status seen, read by the screen-input handler to decide which keys to send back.
        /// </summary>
        MeterStatus _meterStatus;
        /// <summary>
        /// When true, the next MODE_30_SET_HOURS status sends key "98" twice instead of being
        /// processed normally.
        /// </summary>
        bool bSendClearInSetMinutes = false;
        /// <summary>
        /// When true, the next MODE_31_SET_MINUTES status sends key "98" twice instead of being
        /// processed normally.
        /// </summary>
        bool bSendClearInSetAMorPM = false;

        /// <summary>
        /// The list is used as given; its order must match DMHandlerIndexes, since both the enum
        /// casts and the literal positions index into it.
        /// </summary>
        internal setupControllerForDM100(List<SetupHandlerForDM100> handlers)
        {
            setupHandlers = handlers;
        }

        /// <summary>
        /// Setting this does not update handlerIndex, so calls made through handlerIndex may then
        /// reach a different handler than this one.
        /// </summary>
        internal SetupHandlerForDM100 CurrentHandler
        {
            get { return currHandler; }
            set { currHandler = value; }
        }
         
        /// <summary>
        /// Chooses the first step from K700Utilities.bIsShown_OOBCIC: when the flag is false, the
        /// internet-check step on panel 0; when it is true, handler 0 is left and the
        /// meter-connection step opens on panel 2. The flag is then reset, so the next Start begins
        /// at the internet check.
        /// </summary>
        internal void Start(OutofBoxMainForDM100 aForm)
        {
            mainForm = aForm;

            if (!K700Utilities.bIsShown_OOBCIC)
            {
                gotoHandler(DMHandlerIndexes.CheckInternetConnectionIndex, 0);
            }
            else
            {
                // Handler 0 is left explicitly because the old-version path of gotoHandler does
                // not leave earlier steps on its own.
                setupHandlers[0].Leave();
                gotoHandler(DMHandlerIndexes.CheckMeterConnectionIndex, 2);
            }

            K700Utilities.bIsShown_OOBCIC = false;

                // Subscriptions are made after the first gotoHandler and are each removed in Stop;
                // calling Start twice without Stop would attach every handler twice.
                K700Utilities.MeterStatusEvent              += OnMeterStatus;
                K700Utilities.USBConnectionEvent            += OnUSBConnected;
                K700Utilities.InternetConnectionChanged     += OnInternetConnection;
                K700Utilities.MeterExceptionEvent           += OnMeterException;
                K700Utilities.ServerExceptionEvent          += OnServerException;
                K700Utilities.FileDownloadErrorEvent        += K700Utilities_FileDownloadErrorEvent;
                K700Utilities.MeterInfoEvent                += K700Utilities_MeterInfoEvent;
                K700Utilities.EventGetScreenInputRsp        += K700Utilities_EventGetScreenInputRsp;
                K700Utilities.EventLanguageList             += K700Utilities_EventLanguageList;
                K700Utilities.EventSelectScreenLanguage     += K700Utilities_EventSelectScreenLanguage;
                K700Utilities.EventSetOOBTimeRsp            += K700Utilities_EventSetOOBTimeRsp;
                K700Utilities.EventConfirmTime              += K700Utilities_EventConfirmTime;
                K700Utilities.EventUpdateTime               += K700Utilities_EventUpdateTime;
                K700Utilities.AccountBalancesEvent          += OnAccountBalances;
                K700Utilities.EventCurrentRefillAmount      += K700Utilities_EventCurrentRefillAmount; 
                K700Utilities.RefillReceiptEvent            += K700Utilities_RefillReceiptEvent;
                K700Utilities.InstallCompleteEvent          += OnInstallComplete;
                K700Utilities.UpdatesAvailable              += K700Utilities_UpdatesAvailable;
                K700Utilities.EventSetScaleCodeRsp          += K700Utilities_EventSetScaleCodeRsp;
            
            // On the first Start of this instance, a meter already reporting
            // UI_STATUS_DOWNLOAD_IN_PROGRESS is sent key "69" before its status is replayed below.
            if (!firstStatusReceived)
            {
                if (K700Utilities.K700MeterStatus.status == K700StatusEnum.UI_STATUS_DOWNLOAD_IN_PROGRESS)
                {
                    K700Utilities.RemoteKeyPress("69");
                }
            }

            // Replays the cached info and status through the same handlers the events use, so the
            // form is set up and a step chosen without waiting for the meter to send them again.
            K700Utilities_MeterInfoEvent(K700Utilities.K700MeterInfo);
            OnMeterStatus(K700Utilities.K700MeterStatus);
        }

        /// <summary>
        /// Only stops the progress display of the step at handlerIndex; the toggle argument is not
        /// used.
        /// </summary>
        void K700Utilities_FileDownloadErrorEvent(bool toggle)
        {
            setupHandlers[handlerIndex].StopProgress();
        }

        /// <summary>
        /// Removes exactly the subscriptions that Start added, so the static events no longer hold
        /// a reference to this controller.
        /// </summary>
        internal void Stop()
        {
            K700Utilities.MeterStatusEvent                  -= OnMeterStatus;
            K700Utilities.USBConnectionEvent                -= OnUSBConnected;
            K700Utilities.InternetConnectionChanged         -= OnInternetConnection;
            K700Utilities.MeterExceptionEvent               -= OnMeterException;
            K700Utilities.ServerExceptionEvent              -= OnServerException;
            K700Utilities.FileDownloadErrorEvent            -= K700Utilities_FileDownloadErrorEvent;
            K700Utilities.MeterInfoEvent                    -= K700Utilities_MeterInfoEvent;
            K700Utilities.EventGetScreenInputRsp            -= K700Utilities_EventGetScreenInputRsp;
            K700Utilities.EventLanguageList                 -= K700Utilities_EventLanguageList;
            K700Utilities.EventSelectScreenLanguage         -= K700Utilities_EventSelectScreenLanguage;
            K700Utilities.EventSetOOBTimeRsp                -= K700Utilities_EventSetOOBTimeRsp;
            K700Utilities.EventConfirmTime                  -= K700Utilities_EventConfirmTime;
            K700Utilities.EventUpdateTime                   -= K700Utilities_EventUpdateTime;
            K700Utilities.AccountBalancesEvent              -= OnAccountBalances;
            K700Utilities.EventCurrentRefillAmount          -= K700Utilities_EventCurrentRefillAmount; 
            K700Utilities.RefillReceiptEvent                -= K700Utilities_RefillReceiptEvent;
            K700Utilities.InstallCompleteEvent              -= OnInstallComplete;
            K700Utilities.EventSetScaleCodeRsp              -= K700Utilities_EventSetScaleCodeRsp;

			K700Utilities.UpdatesAvailable              -= K700Utilities_UpdatesAvailable;
            
        }

        /// <summary>
        /// Progress on the current step is stopped before the result is handed to the form.
        /// </summary>
        void OnServerException(MeterCommandResult obj)
        {
            setupHandlers[handlerIndex].StopProgress();
            mainForm.OnServerException(obj);
            
        }

        /// <summary>
        /// Only a lost connection is acted on. Progress is stopped for the transfer, data-center
        /// and finalize steps alone, while the form's internet message is shown whatever step is
        /// current.
        /// </summary>
        void OnInternetConnection(bool toggle)
        {
            if(!toggle)
            {
                if (handlerIndex == (int)DMHandlerIndexes.TransferPostageToMeterIndex || handlerIndex == (int)DMHandlerIndexes.ContactDataCenterIndex  ||
                    handlerIndex == (int)DMHandlerIndexes.FinalizeInstallationIndex)
                {
                    setupHandlers[handlerIndex].StopProgress();
                }                                
                mainForm.DisplayInternetException(true);
            }
        }

        /// <summary>
        /// Any USB change cancels pending time-mode key repeats and hides the form's progress. A
        /// reconnect ends the reboot wait and hides the USB message. A disconnect stops the current
        /// step's progress and shows the message, unless a recover-type error in OnMeterStatus
        /// flagged a reboot.
        /// </summary>
        void OnUSBConnected(bool toggle)
        {
            bSendClearInSetMinutes = false;
            bSendClearInSetAMorPM = false;

            mainForm.ShowProgress(false);
            if(toggle)
            {
                rebootInProgress = false;
                mainForm.DisplayUSBException(false);
            }
            else
            {
                setupHandlers[handlerIndex].StopProgress();
                if(!rebootInProgress)
                {
                    mainForm.DisplayUSBException(true);
                }
            }
        }

        /// <summary>
        /// Every step has its progress stopped, but only the postage-transfer step receives the
        /// exception result itself.
        /// </summary>
        void OnMeterException(MeterCommandResult meterCommandResult)
        {
            setupHandlers[handlerIndex].StopProgress();
            if(currHandler is TransferPostageToMeterHandler)
            {
                ((TransferPostageToMeterHandler) currHandler).OnMeterException(meterCommandResult);
            }
        }

        /// <summary>
        /// Acts only when the configured meter type is DM100. With the kDM150 feature set and
        /// NeedOOBFlowInPC, the form's time and scale-code controls are prepared and label88 gets
        /// the localized postal name. In any other case finishingUp is set and the form is
        /// reinitialised with true. Any exception raised here is caught and ignored.
        /// </summary>
        void K700Utilities_MeterInfoEvent(MeterInfo meterInfo)
        {
            try
            {
                if (K700Utilities.configInfo.meterType == MeterTypes.DM100)
                {
                    if (K700Utilities.configInfo.ConfiguredMeterFeatures.Equals(ConfiguredFeatures.kDM150) && K700Utilities.objSetting.NeedOOBFlowInPC)
                    {
                        if (mainForm.IsOldVersion)
                            mainForm.ReInit(false);
                        mainForm.timerForSetTimes.Enabled = true;
                        mainForm.InitTimeControls();
                        // Lets pending window messages run between the time-control setup and the
                        // scale-code setup.
                        Application.DoEvents();
                        mainForm.InitScaleCodeForLocations();

                        if (K700Utilities.objSetting != null)
                        {
                            // string.Format overwrites label88's own text, so once its placeholder
                            // has been filled, later calls leave the text as it is.
                            mainForm.label88.Text = string.Format(mainForm.label88.Text, K700Utilities.GetContentPerLocale(K700Utilities.objSetting.PostalName));
                        }
                        else
                        {
                            mainForm.label88.Text = string.Format(mainForm.label88.Text, ELDALIA.K700.UI.Properties.Resources.PostalService);
                        }
                    }
                    else
                    {
                        mainForm.finishingUp = true;
                        mainForm.ReInit(true);

                    }

                }

            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Moves to the step at index and shows the given panel. The step is entered only when it
        /// differs from currHandler, but DisplayPanel always runs, so calling this for the current
        /// step only switches its panel.
        /// </summary>
        internal void gotoHandler(DMHandlerIndexes index, int panel)
        {
            // In the old-version flow, only two targets touch other steps: going to the
            // meter-connection step resets handler 8, and going to OldVerCheckInternetConnection
            // leaves handler 1.
            if (mainForm.IsOldVersion)
            {
                if (currHandler != setupHandlers[(int) index])
                {
                    // pressed next in CheckInternetConnection. 
                    if (index == DMHandlerIndexes.CheckMeterConnectionIndex)
                    {
                        setupHandlers[8].Reset();
                    }
                    else if (index == DMHandlerIndexes.OldVerCheckInternetConnection)
                    {
                        setupHandlers[1].Leave();
                    }

                    handlerIndex = (int)index;
                    currHandler = setupHandlers[handlerIndex];
                    currHandler.Enter();
                }
            }
            else
            {
                if (currHandler != setupHandlers[(int) index])
                {
                    // Moving forward calls Leave on every non-null step from 0 up to the target,
                    // not from the current position. Moving back calls Reset from the current step
                    // down to and including the target; for example, going from 5 back to 2 resets
                    // 5, 4, 3 and 2 and then enters 2.
                    if (index > (DMHandlerIndexes) handlerIndex)
                    {
                        for (int i = 0; i < (int)index; i++)
                        {
                            if (setupHandlers[i] != null)
                                setupHandlers[i].Leave();
                        }
                    }
                    else if (index < (DMHandlerIndexes) handlerIndex)
                    {
                        for (int i = handlerIndex; i >= (int)index; i--)
                        {
                            if (setupHandlers[i] != null)
                                setupHandlers[i].Reset();
                        }
                    }

                    // Both fields change together so that the index-based StopProgress calls reach
                    // the step that was just entered.
                    handlerIndex = (int) index;
                    currHandler = setupHandlers[handlerIndex];
                    currHandler.Enter();
                }
            }
            currHandler.DisplayPanel(panel);
        }

        /// <summary>
        /// Lets the current step advance through its own panels first. Only when DisplayNext
        /// returns false is the step left and the next one entered; at the last step nothing
        /// happens. Exceptions are shown in a message box rather than passed on.
        /// </summary>
        internal void next()
        {
            try
            {
                if (!currHandler.DisplayNext())
                {
                    if (handlerIndex + 1 < setupHandlers.Count)
                    {
                        currHandler.Leave();

                        // The pre-increment keeps handlerIndex matching the newly chosen handler.
                        currHandler = setupHandlers[++handlerIndex];
                        currHandler.Enter();

                        // The accessories step opens on panel 4 once the form's
                        // IsEnterScaleCodeShown flag is set, and on panel 0 otherwise.
                        if (currHandler is SetupAccessoriesHandler)
                        {
                            if (mainForm.IsEnterScaleCodeShown)
                                currHandler.DisplayPanel(4);
                            else
                            currHandler.DisplayPanel(0);
                        }
                        else
                        {
                            currHandler.DisplayPanel(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ELDALIA.K700.UI.Properties.Resources.Error_SetupControllerNext);
            }
        }

        /// <summary>
        /// With ClickBackToPrevious, Back first lets the step go back a panel. When it cannot, the
        /// step is reset and the previous one is entered on panel 0, or on panel 2 for the
        /// print-head step. At index 0 nothing more happens.
        /// </summary>
        internal void previous()
        {
            if (mainForm.ClickBackToPrevious)
            {
                if (!currHandler.DisplayPrevious())
                {
                    if (handlerIndex - 1 >= 0)
                    {
                        currHandler.Reset();

                        currHandler = setupHandlers[--handlerIndex];
                        currHandler.Enter();
                        if (currHandler is InstallPrintHeadHandler)
                        {
                            currHandler.DisplayPanel(2);
                        }
                        else
                        {
                            currHandler.DisplayPanel(0);
                        }
                    }
                }
            }
            else
            {
                // Without ClickBackToPrevious, Back on panel 0 of the accessories step sets
                // IsEnterScaleCodeShown and shows panel 4; in every other case it closes the form.
                if(currHandler is SetupAccessoriesHandler && currHandler.CurrentPanel == 0)
                {
                    mainForm.IsEnterScaleCodeShown = true;
                    currHandler.DisplayPanel(4);
                }
                else
                {
                    mainForm.Close();
                }

            }
        }

        /// <summary>
        /// The two time-mode repeat checks run first and return early, so a status they consume
        /// neither sets firstStatusReceived nor reaches any step.
        /// </summary>
        void OnMeterStatus(MeterStatus meterStatus)
        {
            _meterStatus = meterStatus;

            // This repeat was armed by a minutes or AM/PM input. Key "98" is sent twice with a 200
            // ms sleep that blocks this handler's thread, and then Cancel is enabled again.
            if (meterStatus.status == K700StatusEnum.MODE_30_SET_HOURS && bSendClearInSetMinutes == true)
            {
                K700Utilities.RemoteKeyPress("98");
                System.Threading.Thread.Sleep(200);
                K700Utilities.RemoteKeyPress("98");
                
                bSendClearInSetMinutes = false;
                mainForm.k700ButtonCancel.Enabled = true;
                return;
            }

            // This repeat was armed by an AM/PM input. Cancel stays disabled here and is only
            // re-enabled when the set-hours repeat runs next.
            if (meterStatus.status == K700StatusEnum.MODE_31_SET_MINUTES && bSendClearInSetAMorPM == true)
            {
                K700Utilities.RemoteKeyPress("98");
                System.Threading.Thread.Sleep(200);
                K700Utilities.RemoteKeyPress("98");

                bSendClearInSetAMorPM = false;
                return;
            }

            firstStatusReceived = true;
            // System-error and balance-unavailable are passed to the form as warnings. A step is
            // chosen only if none is active, and progress is not stopped.
            if (meterStatus.status == K700StatusEnum.UI_ERR_METER_SYSTEM_ERROR ||
                meterStatus.status == K700StatusEnum.UI_ERR_POSTAGE_BALANCE_UNAVAILABLE)
            {
                    if (currHandler == null)
                    {
                        gotoHandler(DMHandlerIndexes.CheckMeterConnectionIndex, 0);
                    }
                    mainForm.OnMeterWarning(meterStatus);
            }
            else if (meterStatus.status == K700StatusEnum.UI_ERR_POSTAGE_TRANSFER_FAILED ||
                     meterStatus.status == K700StatusEnum.UI_ERR_PRINTER_NOT_FOUND ||
                     meterStatus.status == K700StatusEnum.UI_ERR_PRINT_HEAD_OVER_TEMP ||
                     meterStatus.status == K700StatusEnum.UI_ERR_INK_CARTRIDGE_NOT_INSTALLED ||
                     meterStatus.status == K700StatusEnum.UI_ERR_RECHARGE_BALANCE_UNAVAILABLE ||
                     meterStatus.status == K700StatusEnum.UI_ERR_METER_SYSTEM_ERROR_RECOVER ||
                     meterStatus.status == K700StatusEnum.UI_ERR_POSTAGE_BALANCE_UNAVAILABLE_RECOVER ||
                     meterStatus.status == K700StatusEnum.UI_ERR_POSTAGE_TRANSFER_FAILED_RECOVER
                )
            {
                    // For these errors, an active step has its progress stopped. The two recover
                    // statuses also flag a reboot, so the USB disconnect that follows is not
                    // reported.
                    if (currHandler == null)
                    {
                        gotoHandler(DMHandlerIndexes.CheckMeterConnectionIndex, 0);
                    }
                    else
                    {
                        setupHandlers[handlerIndex].StopProgress();
                        if (meterStatus.status == K700StatusEnum.UI_ERR_METER_SYSTEM_ERROR_RECOVER ||
                            meterStatus.status == K700StatusEnum.UI_ERR_POSTAGE_BALANCE_UNAVAILABLE_RECOVER)
                        {
                            rebootInProgress = true;
                        }
                    }
                    mainForm.OnMeterError(meterStatus);
            }
            else
            {
                // Any other status goes to the current step first, and if the step returns false,
                // SelectHandler picks a step from it. isDownloadFailed is set by
                // UI_STATUS_DOWNLOAD_FAILED, kept through UI_STATUS_DOWNLOAD_IN_PROGRESS, and
                // cleared by any other status.
                if (currHandler != null)
                {
                    mainForm.DismissActiveDialog();
                    if (!currHandler.OnMeterStatus(meterStatus))
                    {
                        SelectHandler(meterStatus.status);
                    }

                     // none meter error
                    if (meterStatus.status == K700StatusEnum.UI_STATUS_DOWNLOAD_FAILED)
                    {
                        isDownloadFailed = true;
                         return;
                    }

                    if (meterStatus.status == K700StatusEnum.UI_STATUS_DOWNLOAD_IN_PROGRESS)
                        return;

                    isDownloadFailed = false;

                }
                else
                {
                    // With no step yet, the status chooses one and is then passed to that step so
                    // its fields get filled.
                    mainForm.DismissActiveDialog();
                    SelectHandler(meterStatus.status);
                    // dummy call to populate fields
                    currHandler.OnMeterStatus(meterStatus);
                }
            }
        }

        /// <summary>
        /// Maps a status to a step and panel. The old-version flow only separates statuses that
        /// come after UI_STATUS_IDLE in the enum's order from all the others.
        /// </summary>
        void SelectHandler(K700StatusEnum status)
        {
            if (mainForm.IsOldVersion)
            {
                if (status > K700StatusEnum.UI_STATUS_IDLE)
                {
                    gotoHandler(DMHandlerIndexes.OldVerCheckInternetConnection, 0);
                }
                else
                {
                    gotoHandler(DMHandlerIndexes.CheckMeterConnectionIndex, 0);
                }
            }
            else
            {
                switch (status)
                {
                    // Network statuses move to the meter-connection step only when no step is
                    // active or the internet-check step is current; any other step stays where it
                    // is.
                    case K700StatusEnum.UI_STATUS_NETWORK_ERROR:
                    case K700StatusEnum.UI_STATUS_IDLE_PENDING_POSTAGE_DOWNLOAD:
                        if (currHandler != null && !(currHandler is CheckInternetConnectionHandler))
                        {
                            break;
                        }
                        gotoHandler(DMHandlerIndexes.CheckMeterConnectionIndex, 0);
                        break;
                    // Busy and rebooting statuses disable Back, Next and Cancel without changing
                    // the step.
                    case K700StatusEnum.UI_STATUS_METER_BUSY:
                    case K700StatusEnum.UI_STATUS_METER_REBOOTING:
                        mainForm.k700ButtonBack.Enabled = false;
                        mainForm.k700ButtonNext.Enabled = false;
                        mainForm.k700ButtonCancel.Enabled = false;
                        break;
                    // With no step yet, the meter-connection step is chosen first so the form has
                    // a step behind the yes/no question.
                    case K700StatusEnum.UI_STATUS_ASK_YES_NO:
                        if (currHandler == null)
                        {
                            gotoHandler(DMHandlerIndexes.CheckMeterConnectionIndex, 0);
                        }
                        mainForm.AskUserYesNo(status);
                        break;
                    case K700StatusEnum.UI_STATUS_INSTALL_NOT_COMPLETE:
                        if (currHandler == null)
                        {
                            gotoHandler(DMHandlerIndexes.CheckMeterConnectionIndex, 0);
                        }
                        mainForm.ClearUpdateAvailable();
                        mainForm.ShowInstallNotComplete();
                        break;
                    // Language selection, all three time-setting modes and time confirmation are
                    // panels 4, 5 and 6 of the meter-connection step.
                    case K700StatusEnum.UI_STATUS_SELECT_LANGUAGE:
                        gotoHandler(DMHandlerIndexes.CheckMeterConnectionIndex, 4);
                        break;
                    case K700StatusEnum.MODE_30_SET_HOURS:
                    case K700StatusEnum.MODE_31_SET_MINUTES:
                    case K700StatusEnum.MODE_32_SET_AM_PM:
                        gotoHandler(DMHandlerIndexes.CheckMeterConnectionIndex, 5);
                        break;
                    case K700StatusEnum.MODE_33_CONFIRM_TIME:
                        gotoHandler(DMHandlerIndexes.CheckMeterConnectionIndex, 6);
                        break;
                    case K700StatusEnum.UI_STATUS_CONTACTING_DATA_CENTER:
                    case K700StatusEnum.UI_STATUS_CONTACT_DC_DOWNLOADING:
	                    gotoHandler(DMHandlerIndexes.ContactDataCenterIndex, 0);
                        break;
                    case K700StatusEnum.UI_STATUS_GET_NET:
                    case K700StatusEnum.UI_STATUS_TRANSFER_FINALIZING:
                    case K700StatusEnum.UI_STATUS_TRANSFER_FINALIZING_LITE:
                        gotoHandler(DMHandlerIndexes.TransferPostageToMeterIndex, 3);
                        break;
                    // A finish with warning moves to finalize panel 2 only once finishingUp has
                    // been set, by the meter-info handler or an install-complete status; otherwise
                    // the step is unchanged.
                    case K700StatusEnum.UI_STATUS_GET_END_WITH_WARNING:
                        if(mainForm.finishingUp)
                        {
                            gotoHandler(DMHandlerIndexes.FinalizeInstallationIndex, 2);
                        }
                        
                        break;
                    case K700StatusEnum.UI_INSTALLING_HARDWARE_PRINTHEAD:
                    case K700StatusEnum.UI_INSTALLING_HARDWARE_PRINTHEAD_RESUME:
                    case K700StatusEnum.UI_ERR_PRINT_HEAD_NOT_INSTALLED:
                        gotoHandler(DMHandlerIndexes.InstallPrintHeadIndex, 0);
                        break;
                    case K700StatusEnum.UI_INSTALLING_INK_CART:
                    case K700StatusEnum.UI_INSTALLING_INK_CART_RESUME:
                        gotoHandler(DMHandlerIndexes.InstallInkCartridgeIndex, 0);
                        break;
                    case K700StatusEnum.UI_INK_CART_SHOW_WARNING:
                        gotoHandler(DMHandlerIndexes.InstallInkCartridgeIndex, 3);
                        break;
                    case K700StatusEnum.UI_ERR_NEW_INK:
                        gotoHandler(DMHandlerIndexes.InstallInkCartridgeIndex, 4);
                        break;
                    case K700StatusEnum.UI_ERR_INK_CART_VALUE_UNREADABLE:
                        gotoHandler(DMHandlerIndexes.InstallInkCartridgeIndex, 5);
                        break;
                    // Scale-code entry is shown on panel 6 of the ink-cartridge step, not on a
                    // step of its own.
                    case K700StatusEnum.UI_STATUS_SCALE_CODES_ENTER_CODE:
                        gotoHandler(DMHandlerIndexes.InstallInkCartridgeIndex, 6);
                        break;
                    // Refill amount entry uses transfer panel 0, the resume status panel 1, and
                    // either max-available status panel 2.
                    case K700StatusEnum.UI_TAKE_REFILL_AMOUNT:
                        gotoHandler(DMHandlerIndexes.TransferPostageToMeterIndex, 0);
                        break;
                    case K700StatusEnum.UI_TAKE_REFILL_AMOUNT_RESUME:
                        gotoHandler(DMHandlerIndexes.TransferPostageToMeterIndex, 1);
                        break;
                    case K700StatusEnum.UI_TAKE_REFILL_AMOUNT_MAX_AVAIL_1:
                    case K700StatusEnum.UI_TAKE_REFILL_AMOUNT_MAX_AVAIL_2:
                        gotoHandler(DMHandlerIndexes.TransferPostageToMeterIndex, 2);
                        break;
                    case K700StatusEnum.METER_UI_GET_MINIMUM_CODE_BASE:
                    case K700StatusEnum.METER_UI_FINALIZING_INSTALL: 
                    case K700StatusEnum.UI_STATUS_DOWNLOAD_IN_PROGRESS:
                        mainForm.ClearUpdateAvailable();
                        gotoHandler(DMHandlerIndexes.FinalizeInstallationIndex, 0);
                        break;
                    // Sets finishingUp and shows finalize panel 1, or panel 2 when settings exist
                    // and LocalUserGuide is false; for example, null settings leave panel 1.
                    case K700StatusEnum.UI_STATUS_INSTALL_COMPLETE:
                    case K700StatusEnum.UI_STATUS_INSTALL_COMPLETE_LITE:
                        {
                            mainForm.finishingUp = true;
                            int finalPanel = 1;
                            if (K700Utilities.objSetting != null && !K700Utilities.objSetting.LocalUserGuide)
                            {
                                finalPanel = 2;
                            }
                            gotoHandler(DMHandlerIndexes.FinalizeInstallationIndex, finalPanel);
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Acts only in the new flow. The input text and the last status decide which keys are sent
        /// back, and every pause is a 200 ms sleep on this handler's thread.
        /// </summary>
        void K700Utilities_EventGetScreenInputRsp(ScreenInputFromMeter tObject)
        {
            if(!mainForm.IsOldVersion)
            {
            // Empty input sends key "98" once. In set-AM/PM it also arms both repeat flags and
            // disables Cancel, so OnMeterStatus sends more presses when the meter reports
            // set-minutes and then set-hours.
            if (tObject.input == string.Empty)
            {
                // No input but in set AM/PM mode
                if (_meterStatus.status == K700StatusEnum.MODE_32_SET_AM_PM)
                {
                    bSendClearInSetMinutes = true;
                    bSendClearInSetAMorPM = true;
                    mainForm.k700ButtonCancel.Enabled = false;
                    K700Utilities.RemoteKeyPress("98");
                    return;
                }

                K700Utilities.RemoteKeyPress("98");
                return;
            }
            else
            {
                // With input, set-hours sends "98" twice; set-minutes does the same and also arms
                // the set-hours repeat and disables Cancel.
                if (_meterStatus.status == K700StatusEnum.MODE_30_SET_HOURS)
                {
                    K700Utilities.RemoteKeyPress("98");
                    System.Threading.Thread.Sleep(200);
                    K700Utilities.RemoteKeyPress("98");
                }
                else if (_meterStatus.status == K700StatusEnum.MODE_31_SET_MINUTES)
                {
                    bSendClearInSetMinutes = true;
                    mainForm.k700ButtonCancel.Enabled = false;
                    K700Utilities.RemoteKeyPress("98");
                    System.Threading.Thread.Sleep(200);
                    K700Utilities.RemoteKeyPress("98");
                }
                // Set scale code (base 20)
                else if (_meterStatus.status == K700StatusEnum.UI_STATUS_SCALE_CODES_ENTER_CODE || currHandler is SetupAccessoriesHandler)
                {
                    // get rid of the base in order to get the number of item selected
                    string numKeyInput = tObject.input;

                    if (numKeyInput.EndsWith("0020"))
                        numKeyInput = numKeyInput.Substring(0, 4);

                    for (int i = 0; i < numKeyInput.Length / 4 + 1; i++)
                    {
                        K700Utilities.RemoteKeyPress("98");
                        System.Threading.Thread.Sleep(200);
                    }
                }
                else if (_meterStatus.status == K700StatusEnum.UI_TAKE_REFILL_AMOUNT_RESUME)
                {
                    K700Utilities.RemoteKeyPress("69");
                    System.Threading.Thread.Sleep(200);
                    K700Utilities.RemoteKeyPress("98");
                }
            }            
            }
        }

        #region Internet connection
        /// <summary>
        /// The time and language events reach the form only in the new flow and only while the
        /// meter-connection step is current, whose panels 4 to 6 show them.
        /// </summary>
        private void K700Utilities_EventSetOOBTimeRsp(SetOOBTimeRsp tObject)
        {
            if (!mainForm.IsOldVersion)
            {
                if(currHandler is CheckMeterConnectionHandler)
                    mainForm.OnSetOOBTimeResp(tObject);
            }
        }

        private void K700Utilities_EventConfirmTime(string tObject)
        {
            if (!mainForm.IsOldVersion)
            {
                if (currHandler is CheckMeterConnectionHandler)
                    mainForm.OnConfirmTime(tObject);
            }
        }

        private void K700Utilities_EventUpdateTime(UpdatedTimeFromMeter tObject)
        {
            if (!mainForm.IsOldVersion)
            {
                if (currHandler is CheckMeterConnectionHandler)
                    mainForm.OnUpdateTime(tObject);
            }
        }

        private void K700Utilities_EventLanguageList(LanguageList tObject)
        {
            if (!mainForm.IsOldVersion)
            {
                if (currHandler is CheckMeterConnectionHandler)
                    mainForm.K700Utilities_EventLanguageList(tObject);
            }
        }

        private void K700Utilities_EventSelectScreenLanguage(LanguageStatus tObject)
        {
            if (!mainForm.IsOldVersion)
            {
                if (currHandler is CheckMeterConnectionHandler)
                    mainForm.K700Utilities_EventSelectScreenLanguage(tObject);
            }
        }

        #endregion

        /// <summary>
        /// Balances go to the form in the new flow whatever step is current.
        /// </summary>
        void OnAccountBalances(MeterBalances meterBalances)
        {
            if (!mainForm.IsOldVersion)
            {
                mainForm.OnAccountBalances(meterBalances);
            }

        }

        /// <summary>
        /// The refill amount is forwarded only while the postage-transfer step is current.
        /// </summary>
        void K700Utilities_EventCurrentRefillAmount(string tObject)
        {
            if (!mainForm.IsOldVersion)
            {
                // ConfigMode.DriverK700.CurrentRefillAmount Event
                if (currHandler is TransferPostageToMeterHandler)
                    mainForm.K700Utilities_EventCurrentRefillAmount(tObject);
            }
        }

        /// <summary>
        /// Turns a refill receipt into a synthetic UI_STATUS_GET_END status handed straight to the
        /// transfer step. This bypasses OnMeterStatus, so _meterStatus and SelectHandler are not
        /// affected, and the balances argument is not used.
        /// </summary>
        internal void K700Utilities_RefillReceiptEvent(MeterBalances meterBalances)
        {
            if (!mainForm.IsOldVersion)
            {
                // ConfigMode.DriverK700.TransferPostageResult Event
                // fake here
                if (currHandler is TransferPostageToMeterHandler)
                {
                    MeterStatus meterStatus = new MeterStatus();
                    meterStatus.status = K700StatusEnum.UI_STATUS_GET_END;
                    currHandler.OnMeterStatus(meterStatus);
                }
            }
        }

        /// <summary>
        /// A non-empty update list is shown on the form with its critical updates, and an empty one
        /// sends key "2". Exceptions, such as one from a null list, are caught and ignored.
        /// </summary>
        void K700Utilities_UpdatesAvailable(MeterUpdates meterUpdates)
        {
            try
            {
                if (!mainForm.IsOldVersion)
                {
                    if ((int)meterUpdates.availableUpdates.Count > 0)
                    {
                        mainForm.ShowUpdateAvailable(meterUpdates.criticalUpdates);
                    }
                    else if ((int)meterUpdates.availableUpdates.Count == 0)
                    {
                        K700Utilities.RemoteKeyPress("2");
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// A failed install stops progress, and reports a file error only when the last status was
        /// UI_STATUS_DOWNLOAD_FAILED. A successful one shows the completion message and then sends
        /// key "2".
        /// </summary>
        void OnInstallComplete(InstallComplete installComplete)
        {
            if (!mainForm.IsOldVersion)
            {
                if (!installComplete.success)
                {
                    setupHandlers[handlerIndex].StopProgress();
                    if (isDownloadFailed)
                    {
                        mainForm.OnDownloadFileError();
                    }
                }
                else
                {
                    mainForm.ShowBuziMessageBox(ELDALIA.K700.UI.Properties.Resources.DM100_OOB_InstallComplete);
                    K700Utilities.RemoteKeyPress("2");
                }
            }
        }
        
        /// <summary>
        /// This event is for the case that clear base key pressed after inputting all numbers (without pressing set key for confirming)
        /// => there is different process for IIC and Setup Accessories
        /// </summary>
        /// <param name="tObject"></param>
        void K700Utilities_EventSetScaleCodeRsp(SetScaleCodeRespStatus tObject)
        {
            // This runs in both the old and new flows; any step other than these two ignores the
            // reply.
            if (currHandler is InstallInkCartridgeHandler)
            {
                mainForm.OnEventSetScaleCodeRsp_iic(tObject);
            }
            else if (currHandler is SetupAccessoriesHandler)
            {
                mainForm.OnEventSetScaleCodeRsp_sa(tObject);
            }
        }
    }
}
