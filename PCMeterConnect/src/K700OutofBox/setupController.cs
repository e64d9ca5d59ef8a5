/*
 * Runs the out-of-box setup wizard as a list of setup handlers, moving among them in response to
 * meter, USB, internet and install events from K700Utilities and to the user's Next and Previous
 * clicks. Start must come first: it stores the form, opens the internet-check handler, subscribes
 * to the static events and replays the current meter info and status. Meter status events are the
 * main driver. Each status goes to the current handler first, and if that handler does not claim
 * it, SelectHandler maps it to a handler index and panel through gotoHandler. handlerIndex and
 * currHandler are shared by all of these paths, and Stop removes every subscription that Start
 * added.
 */
using System;
using System.Collections.Generic;
using ELDALIA.K700.UI.OutofBoxSetup;
using ELDALIA.K700.UI;
using ELDALIA.K700.MeterInterface;
using System.Drawing;
using ELDALIA.K700.UI.OutofBoxSetup.Properties;
using K700PCGateway;
using System.Windows.Forms;
namespace K700OutofBox
{
    class setupController
    {
        /// <summary>
        /// Indexed by the integer value of HandlerIndexes, so the order of this list must match
        /// that enum; some entries may be null and are skipped when leaving or resetting.
        /// </summary>
        List<SetupHandler> setupHandlers;
        /// <summary>
        /// Position of currHandler in setupHandlers, kept in step with it by gotoHandler, next and
        /// previous.
        /// </summary>
        int handlerIndex;
        SetupHandler currHandler;
        OutofBoxMain mainForm;
        /// <summary>
        /// Set when the meter reports a Power_ErrorCode2 or Printer_ErrorCode2 status, so the USB
        /// drop that follows does not raise the USB exception; cleared when USB reconnects.
        /// </summary>
        bool rebootInProgress;
        /// <summary>
        /// Becomes true on the first meter status handled and is never cleared; Start checks it
        /// before sending the remote key press.
        /// </summary>
        private bool firstStatusReceived = false;
        /// <summary>
        /// True only while the most recent handled status had the raw value -3. An OOBAddPostage
        /// status leaves it as it was; OnInstallComplete reads it after a failed install.
        /// </summary>
        private bool isDownloadFailed;
        OOBLoadPCNSpecificFile frmLoadPCNSpecificFile;
        /// <summary>
        /// Last status passed to OnMeterStatus; next reads it to decide whether to skip the
        /// add-postage handler.
        /// </summary>
        MeterStatus _meterStatus;
        internal setupController(List<SetupHandler> handlers)
        {
            setupHandlers = handlers;
        }
        /// <summary>
        /// mainForm is assigned before gotoHandler because gotoHandler reads mainForm.IsOldVersion.
        /// </summary>
        internal void Start(OutofBoxMain aForm)
        {
            mainForm = aForm;
            // Opens the internet-check handler on its first panel, so currHandler is non-null
            // before any replayed status arrives.
            gotoHandler(HandlerIndexes.CheckInternetConnectionIndex, 0);

            K700Utilities.MeterStatusEvent += new MeterStatusEventHandler(OnMeterStatus);
            K700Utilities.MeterInfoEvent += new MeterInfoEventHandler(K700Utilities_MeterInfoEvent);
            K700Utilities.AccountBalancesEvent += new AccountBalancesEventHandler(OnAccountBalances);
            K700Utilities.RefillReceiptEvent += new AccountBalancesEventHandler(K700Utilities_RefillReceiptEvent);
            K700Utilities.EventCurrentRefillAmount += K700Utilities_EventCurrentRefillAmount;


            K700Utilities.USBConnectionEvent += new YesNo(OnUSBConnected);
            K700Utilities.InternetConnectionChanged += new YesNo(OnInternetConnection);
            K700Utilities.MeterExceptionEvent += new MeterExceptionEventHandler(OnMeterException);
            K700Utilities.ServerExceptionEvent += new ServerExceptionEventHandler(OnServerException);
            K700Utilities.InstallCompleteEvent += new InstallCompleteEventHandler(OnInstallComplete);

            K700Utilities.FileDownloadErrorEvent += new YesNo(K700Utilities_FileDownloadErrorEvent);
            //if AddPostage page is getting loaded and the screen is already on the refill please wait screen, it will be missed
            //so user need to manually come to the refill screen after the power up screen, to avoid this issue lets 
            //send a remote key press to go the refill page.
            if (!firstStatusReceived)
            {
                // The key press goes out only if no status event has been handled between
                // subscribing and this check.
                if (K700Utilities.K700MeterStatus.status == K700StatusEnum.OOBAddPostage)
                {
                    K700Utilities.RemoteKeyPress("69");
                }
            }

            // Replays the meter info and status already held by K700Utilities, so the form and the
            // selected handler match the meter without waiting for the next event.
            K700Utilities_MeterInfoEvent(K700Utilities.K700MeterInfo);

            OnMeterStatus(K700Utilities.K700MeterStatus);            
        }

        /// <summary>
        /// Applies only to K700 meters. With the WindowsOOB feature and the PC OOB flow setting, an
        /// old-version form is reinitialised with false and pending window messages are pumped.
        /// Otherwise the form is flagged as finishing up and reinitialised with true. Any exception
        /// is swallowed, so a failure here never reaches the event source or Start.
        /// </summary>
        private void K700Utilities_MeterInfoEvent(MeterInfo meterInfo)
        {
            try
            {
                if (K700Utilities.configInfo.meterType == MeterTypes.K700)
                {
                    if (K700Utilities.configInfo.ConfiguredMeterFeatures.Equals(ConfiguredFeatures.WindowsOOB) && K700Utilities.objSetting.NeedOOBFlowInPC)
                    {
                        if (mainForm.IsOldVersion)
                            mainForm.ReInit(false);
                        Application.DoEvents();
                    }
                    else
                    {
                        mainForm.finishingUp = true;
                        mainForm.ReInit(true);
                    }   
                }
            }
            catch { }
        }

        /// <summary>
        /// A download error stops the progress display of whichever handler is current; no
        /// navigation happens.
        /// </summary>
        void K700Utilities_FileDownloadErrorEvent(bool toggle)
        {
            setupHandlers[handlerIndex].StopProgress();
        }

        /// <summary>
        /// Each removal builds a new delegate over the same method and instance, which delegate
        /// equality matches to the one added in Start; every event subscribed there is removed
        /// here.
        /// </summary>
        internal void Stop()
        {
            K700Utilities.MeterStatusEvent -= new MeterStatusEventHandler(OnMeterStatus);
            K700Utilities.MeterInfoEvent -= new MeterInfoEventHandler(K700Utilities_MeterInfoEvent);
            K700Utilities.AccountBalancesEvent -= new AccountBalancesEventHandler(OnAccountBalances);
            K700Utilities.RefillReceiptEvent -= new AccountBalancesEventHandler(K700Utilities_RefillReceiptEvent);
            K700Utilities.EventCurrentRefillAmount -= K700Utilities_EventCurrentRefillAmount;

            K700Utilities.USBConnectionEvent -= new YesNo(OnUSBConnected);
            K700Utilities.InternetConnectionChanged -= new YesNo(OnInternetConnection);
            K700Utilities.MeterExceptionEvent -= new MeterExceptionEventHandler(OnMeterException);
            K700Utilities.ServerExceptionEvent -= new ServerExceptionEventHandler(OnServerException);
            K700Utilities.InstallCompleteEvent -= new InstallCompleteEventHandler(OnInstallComplete);
            K700Utilities.FileDownloadErrorEvent -= new YesNo(K700Utilities_FileDownloadErrorEvent);
        }

        /// <summary>
        /// A successful install does nothing here. On failure the current handler's progress stops,
        /// and the form is told of a download error only if the last status had the raw value -3.
        /// </summary>
        private void OnInstallComplete(InstallComplete installComplete)
        {
            if (!installComplete.success)
            {
                setupHandlers[handlerIndex].StopProgress();
                if (isDownloadFailed)
                    mainForm.OnDownloadFileError();
            }
        }


        /// <summary>
        /// Stops the current handler's progress and passes the result to the form for display.
        /// </summary>
        void OnServerException(MeterCommandResult obj)
        {
            setupHandlers[handlerIndex].StopProgress();
            mainForm.OnServerException(obj);
        }

        private void OnMeterException(MeterCommandResult meterCommandResult)
        {
            setupHandlers[handlerIndex].StopProgress();
        }
        /// <summary>
        /// Losing the connection stops progress only at handler positions 4 and 5, but the internet
        /// exception is shown at every position. Regaining it does nothing here; the
        /// DownloadToMeter status hides the exception.
        /// </summary>
        private void OnInternetConnection(bool toggle)
        {
            if (!toggle)
            {
                if (handlerIndex == 5 || handlerIndex == 4)
                   setupHandlers[handlerIndex].StopProgress();
                mainForm.DisplayInternetException(true);
            }
        }
        /// <summary>
        /// On reconnect the reboot flag is cleared and the USB exception hidden. On disconnect
        /// position 0 is ignored, progress stops at positions 3 to 5, and the exception is
        /// suppressed while a meter reboot is expected.
        /// </summary>
        private void OnUSBConnected(bool toggle)
        {
            if (toggle)
            {
                rebootInProgress = false;
                mainForm.DisplayUSBException(false);
            }
            else
            {
                if (handlerIndex > 0)
                {
                    if (handlerIndex == 5 || handlerIndex == 4 || handlerIndex == 3)
                        setupHandlers[handlerIndex].StopProgress();
                    if(!rebootInProgress)
                        mainForm.DisplayUSBException(true);
                }
            }
        }

        /// <summary>
        /// Switches to the handler for index and then always shows the given panel, even when that
        /// handler is already current, so repeated statuses re-show their panel.
        /// </summary>
        internal void gotoHandler(HandlerIndexes index, int panel)
        {
            // Old-version path: entering the meter-connection check resets handler 8, and entering
            // the simple completion page leaves handler 1, before the target is entered.
            if (mainForm.IsOldVersion)
            {
                if (currHandler != setupHandlers[(int)index])
                {
                    if (index == HandlerIndexes.CheckMeterConnectionIndex)
                        setupHandlers[8].Reset();
                    else if (index == HandlerIndexes.InstallationCompleteForSimpleIndex)
                        setupHandlers[1].Leave();

                    handlerIndex = (int)index;
                    currHandler = setupHandlers[handlerIndex];

                    currHandler.Enter();
                }
            }
            else
            {
                if (currHandler != setupHandlers[(int)index])
                {
                    // Forward: every handler below the target is left, not just the current one.
                    // For example, going from 1 to 4 calls Leave on 0, 1, 2 and 3.
                    if ((int)index > handlerIndex)
                    {
                        for (int i = 0; i < ((int)index); i++)
                        {
                            if (setupHandlers[i] != null)
                                setupHandlers[i].Leave();
                        }
                    }
                    else if ((int)index < handlerIndex)
                    {
                        for (int i = handlerIndex; i >= (int)index; i--)
                        {
                            if (setupHandlers[i] != null)
                                setupHandlers[i].Reset();
                        }
                    }
                    handlerIndex = (int)index;
                    currHandler = setupHandlers[handlerIndex];
                    currHandler.Enter();
                }
            }
            currHandler.DisplayPanel(panel);
        }

        /// <summary>
        /// Tries the next panel inside the current handler first and moves to the next handler only
        /// when the handler has no more panels.
        /// </summary>
        internal void next()
        {
            try
            {
                if (!currHandler.DisplayNext())
                {
                    // The bound keeps the final handler in the list out of reach of Next. With 10
                    // handlers, position 7 can move to 8, but from 8 the test 9 < 9 fails and
                    // nothing changes.
                    if (handlerIndex + 1 < setupHandlers.Count - 1)
                    {
                        currHandler.Leave();
                        currHandler = setupHandlers[handlerIndex = handlerIndex + 1];
                        // Handler 2 is skipped unless the last meter status was OOBAddPostageDone,
                        // so postage pages appear only after postage was added.
                        if (currHandler == setupHandlers[2] && _meterStatus.status != K700StatusEnum.OOBAddPostageDone)
                        currHandler = setupHandlers[handlerIndex = handlerIndex + 1];//skip add postage
                        currHandler.Enter();
                        currHandler.DisplayPanel(0);
                    }
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message, ELDALIA.K700.UI.Properties.Resources.Error_SetupControllerNext); }
        }

        /// <summary>
        /// Unlike gotoHandler, stepping back only leaves the current handler and enters the
        /// previous one, without resetting either.
        /// </summary>
        internal void previous()
        {
            if (!currHandler.DisplayPrevious())
            {
                if (handlerIndex - 1 >= 0)
                {
                    currHandler.Leave();
                    currHandler = setupHandlers[handlerIndex = handlerIndex - 1];
                    currHandler.Enter();
                    currHandler.DisplayPanel(0);
                }
            }

            // This check runs whether or not the page changed; a Reopen meter status sends a
            // remote key press to the meter.
            if (K700Utilities.K700MeterStatus.status == K700StatusEnum.Reopen)
            {
                K700Utilities.RemoteKeyPress("98");
            }
        }

        /// <summary>
        /// Sorts each status into warnings, errors or normal progress. For warnings and errors, the
        /// meter-connection handler is opened if no handler exists yet, and the form shows the
        /// warning or error.
        /// </summary>
        void OnMeterStatus(MeterStatus meterStatus)
        {
            _meterStatus = meterStatus;
            firstStatusReceived = true;
            if (meterStatus.status == K700StatusEnum.Power_ErrorCode1 || meterStatus.status == K700StatusEnum.Printer_ErrorCode1)
            {
                if (currHandler == null)
                {
                    gotoHandler(HandlerIndexes.CheckMeterConnectionIndex, 0);
                }
                mainForm.OnMeterWarning(meterStatus);
            }
            else if (meterStatus.status == K700StatusEnum.NoMeterFound || meterStatus.status == K700StatusEnum.NoModule
                    || meterStatus.status == K700StatusEnum.NoScale || meterStatus.status == K700StatusEnum.NoMethod
                    || meterStatus.status == K700StatusEnum.NoScaleNoModule || meterStatus.status == K700StatusEnum.Power_ErrorCode2
                    || meterStatus.status == K700StatusEnum.Printer_ErrorCode2 || meterStatus.status == K700StatusEnum.Printer_ErrorCode3)
            {
                // When a handler is already active it keeps its page and only stops its progress;
                // the Code2 power and printer errors also mark a reboot as expected.
                if (currHandler == null)
                {
                    gotoHandler(HandlerIndexes.CheckMeterConnectionIndex, 0);
                }
                else
                {
                    setupHandlers[handlerIndex].StopProgress();
                    if ((meterStatus.status == K700StatusEnum.Power_ErrorCode2 || meterStatus.status == K700StatusEnum.Printer_ErrorCode2))
                        rebootInProgress = true;
                }
                mainForm.OnMeterError(meterStatus);
            }
            else
            {
                if (currHandler != null)
                {

                    if (meterStatus.status != K700StatusEnum.UpdatingMeter)
                    {
                        //doing this here because need meter status param but not sharing on meter so doing this
                        if (meterStatus.status == K700StatusEnum.DownloadCheck || meterStatus.status == K700StatusEnum.BreakCheck
                            || meterStatus.status == K700StatusEnum.DownloadComplete)
                        {
                            mainForm.bMiddleStatus = false;
                        }
                    }
                    // The current handler sees the status first; a true result means it handled
                    // the status itself, and SelectHandler is then skipped.
                    bool currHandlerInterrupted = currHandler.OnMeterStatus(meterStatus);

                    if (!currHandlerInterrupted)
                    {
                        SelectHandler(meterStatus.status);
                    }


                    if ((int)meterStatus.status == -3)
                    {
                        isDownloadFailed = true;
                    }
                    else if (meterStatus.status != K700StatusEnum.OOBAddPostage)
                    {
                        isDownloadFailed = false;
                    }
                }
                else
                {
                    // With no handler yet, SelectHandler must create one first; the handler's
                    // result is ignored here.
                    SelectHandler(meterStatus.status);
                    currHandler.OnMeterStatus(meterStatus);
                }
            }
        }

        /// <summary>
        /// Maps a meter status to a handler and panel; statuses not named in the switch change
        /// nothing.
        /// </summary>
        internal void SelectHandler(K700StatusEnum status)
        {
            if (mainForm.IsOldVersion)
            {
                // Old-version forms have two destinations, chosen by comparing the raw status
                // value with GotoConfigureMeter.
                if ((int)status >= (int)K700StatusEnum.GotoConfigureMeter)//=1
                    gotoHandler(HandlerIndexes.InstallationCompleteForSimpleIndex, 0);
                else
                    gotoHandler(HandlerIndexes.CheckMeterConnectionIndex, 0);
            }
            else
            {
                switch (status)
                {
                    case K700StatusEnum.NoError1:
                    case K700StatusEnum.NotConnected:
                        // Returns to the meter-connection check only from the start of the wizard,
                        // so later pages are not pulled back when the meter reports these
                        // statuses.
                        if (currHandler == null || currHandler is CheckInternetConnectionHandler)
                            gotoHandler(HandlerIndexes.CheckMeterConnectionIndex, 0);
                        break;
                    case K700StatusEnum.Finishing:
                    case K700StatusEnum.NoError2:
                        // The meter is busy, so the wizard's navigation buttons are disabled and
                        // the busy indicator shown. Completion is opened only if handler 5 is
                        // current and the form is already finishing up.
                        mainForm.k700ButtonBack.Enabled = false;
                        mainForm.k700ButtonNext.Enabled = false;
                        mainForm.k700ButtonCancel.Enabled = false;

                        if (status == K700StatusEnum.Finishing || status == K700StatusEnum.NoError2 || status == K700StatusEnum.PostageTransactionProcessing)
                            mainForm.ShowMeterBusy();


                        if (currHandler == setupHandlers[5] && mainForm.finishingUp)
                            gotoHandler(HandlerIndexes.InstallationCompleteIndex, 0);

                        break;
                    case K700StatusEnum.LanguageButton:
                        gotoHandler(HandlerIndexes.SelectLanguageIndex, 0);
                        break;
                    // Both check statuses make sure a handler exists and then ask the user a yes
                    // or no question about that status.
                    case K700StatusEnum.BreakCheck:
                        if (currHandler == null)
                            gotoHandler(HandlerIndexes.CheckMeterConnectionIndex, 0);

                        mainForm.AskUserYesNo(status);
                        break;
                    case K700StatusEnum.DownloadCheck:
                        if (currHandler == null)
                            gotoHandler(HandlerIndexes.CheckMeterConnectionIndex, 0);

                        mainForm.AskUserYesNo(status);
                        break;
                    // Each ink nudge status opens the ink handler on its own panel: 0, 2, 9, 10,
                    // 11 and 13 in order.
                    case K700StatusEnum.NudgeStartWithInk1:
                        gotoHandler(HandlerIndexes.InstallInkIndex, 0);
                        break;
                    case K700StatusEnum.NudgeStartWithInk2:
                        gotoHandler(HandlerIndexes.InstallInkIndex, 2);
                        break;
                    case K700StatusEnum.NudgeStartWithInk3:
                        gotoHandler(HandlerIndexes.InstallInkIndex, 9);
                        break;
                    case K700StatusEnum.NudgeStartWithInk4:
                        gotoHandler(HandlerIndexes.InstallInkIndex, 10);
                        break;
                    case K700StatusEnum.NudgeStartWithInk5:
                        gotoHandler(HandlerIndexes.InstallInkIndex, 11);
                        break;
                    case K700StatusEnum.NudgeStartWithInk6:
                        gotoHandler(HandlerIndexes.InstallInkIndex, 13);
                        break;
                    // Start of a postage download: hides the internet exception, puts the arrow on
                    // the first step, and clears the other step icons and notes so an earlier
                    // failed attempt does not show.
                    case K700StatusEnum.DownloadToMeter:
                        mainForm.DisplayInternetException(false);
                        mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeArrow;
                        mainForm.pictureBoxAddingPostage.Image = null;
                        mainForm.pictureBoxCheckingBalabce.Image = null;
                        mainForm.lblAddPostageNote.Visible = false;
                        mainForm.labelAddingPostageError.Visible = false;
                        mainForm.pictureBoxComplete.Image = null;
                        gotoHandler(HandlerIndexes.AddPostageIndex, 0);
                        break;
                    // Marks the internet step done and moves the arrow to the balance check.
                    case K700StatusEnum.DownloadComplete:
                        gotoHandler(HandlerIndexes.AddPostageIndex, 0);
                        mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeCheck;
                        mainForm.pictureBoxCheckingBalabce.Image = Resources.LargeArrow;
                        break;
                    case K700StatusEnum.ReceivingPCNFiles:
                        gotoHandler(HandlerIndexes.AddPostageIndex, 1);
                        break;
                    case K700StatusEnum.UpdatingMeter:
                        gotoHandler(HandlerIndexes.AddPostageIndex, 2);
                        break;
                    case K700StatusEnum.DownloadFailed:
                        gotoHandler(HandlerIndexes.AddPostageIndex, 3);
                        break;
                    case K700StatusEnum.DownloadFileNotReceived:
                        gotoHandler(HandlerIndexes.AddPostageIndex, 0);
                        break;
                    // Several postage statuses share panel 4 and differ only in which step icons,
                    // labels and progress they show.
                    case K700StatusEnum.PostagePurchaseRequested:
                        gotoHandler(HandlerIndexes.AddPostageIndex, 4);
                        mainForm.DisplayInternetException(false);
                        mainForm.labelPleaseWait.Visible = false;
                        mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeCheck;
                        mainForm.pictureBoxCheckingBalabce.Image = Resources.LargeCheck;
                        mainForm.pictureBoxAddingPostage.Image = Resources.LargeArrow;//so it gets replaced with arrow even if previous attempt failed
                        mainForm.ShowProgress(new Point(268, 91), true, false);
                        break;
                    case K700StatusEnum.PostagePurchaseProcessed:
                        gotoHandler(HandlerIndexes.AddPostageIndex, 4);
                        mainForm.pictureBoxAddingPostage.Image = Resources.LargeCheck;
                        break;
                    case K700StatusEnum.PostageAdded:
                        gotoHandler(HandlerIndexes.AddPostageIndex, 4);
                        mainForm.ShowProgress(false);
                        mainForm.labelAddingPostageError.Visible = false;
                        mainForm.lblAddPostageNote.Visible = false;
                        mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeCheck;
                        mainForm.pictureBoxCheckingBalabce.Image = Resources.LargeCheck;
                        mainForm.pictureBoxAddingPostage.Image = Resources.LargeCheck;
                        mainForm.pictureBoxComplete.Image = Resources.LargeArrow;
                        // The refill amount comes from the meter's OOB balances, formatted with
                        // every currency part and followed by a postage note from resources.
                        mainForm.labelRefillAmount.Text = K700Utilities.GetCurrencyString(K700Utilities.K700OOBMeterBalances.refillPostageAmount,
                            K700Utilities.CurrencyStringFormat.All) + " " + ELDALIA.K700.UI.Properties.Resources.INFO_PostageOOB;
                        mainForm.labelRefillAmount.Visible = true;
                        mainForm.labelRefillAmount.BringToFront();
                        mainForm.labelRefillMessage2.Visible = true;

                        break;
                    // Postage waits on the user: the refill amount is shown, and the print-receipt
                    // and skip buttons appear with focus on print receipt;
                    // PostageTransactionProcessing hides them again.
                    case K700StatusEnum.PostageNeedsProcessing:
                        gotoHandler(HandlerIndexes.AddPostageIndex, 4);
                        mainForm.labelRefillAmount.Text = K700Utilities.GetCurrencyString(K700Utilities.K700OOBMeterBalances.refillPostageAmount,
                            K700Utilities.CurrencyStringFormat.All) + " " + ELDALIA.K700.UI.Properties.Resources.INFO_PostageOOB;
                        mainForm.labelRefillAmount.Visible = true;
                        mainForm.labelRefillMessage2.Visible = true;
                        mainForm.pictureBoxCheckingInternetConnection.Image = Resources.LargeCheck;
                        mainForm.pictureBoxAddingPostage.Image = Resources.LargeCheck;
                        mainForm.pictureBoxCheckingBalabce.Image = Resources.LargeCheck;
                        mainForm.k700ButtonPrintReceipt.Visible = true;
                        mainForm.k700ButtonSkip.Visible = true;
                        mainForm.k700ButtonPrintReceipt.Enabled = true;
                        mainForm.k700ButtonSkip.Enabled = true;
                        mainForm.k700ButtonPrintReceipt.Select();
                        break;
                    case K700StatusEnum.PostageTransactionProcessing:
                        gotoHandler(HandlerIndexes.AddPostageIndex, 4);
                        mainForm.k700ButtonPrintReceipt.Visible = false;
                        mainForm.k700ButtonSkip.Visible = false;
                        break;


                    // These banner and OOB postage statuses all return to the meter initialisation
                    // handler.
                    case K700StatusEnum.BannerHasReceived:
                    case K700StatusEnum.OOBAddPostageStart:
                    case K700StatusEnum.OOBAddPostage:
                        gotoHandler(HandlerIndexes.InitializeMeterIndex, 0);
                        break;
                    // Completion statuses only set finishingUp; the completion page opens later on
                    // the Exit button status or on a Finishing or NoError2 status while handler 5
                    // is current.
                    case K700StatusEnum.OOBComplete:
                    case K700StatusEnum.OOBCompleteNoPostage:
                        mainForm.finishingUp = true;
                        break;
                    case K700StatusEnum.ExitButton:
                        if (mainForm.finishingUp)
                        {
                            gotoHandler(HandlerIndexes.InstallationCompleteIndex, 0);
                        }
                        break;
                }
            }
        }
        
        /// <summary>
        /// The setter replaces the handler without updating handlerIndex or calling Enter or Leave,
        /// so position-based checks elsewhere still use the old index.
        /// </summary>
        internal SetupHandler CurrentHandler
        {
            get { return currHandler; }
            set { currHandler = value; }
        }

        void OnAccountBalances(MeterBalances meterBalances)
        {
            mainForm.OnAccountBalances(meterBalances);
        }

        /// <summary>
        /// A refill receipt counts as added postage only on the add-postage handler. The made-up
        /// status goes to that handler alone, so SelectHandler does not run and _meterStatus is
        /// unchanged; the balances argument is not read.
        /// </summary>
        internal void K700Utilities_RefillReceiptEvent(MeterBalances meterBalances)
        {
            if (currHandler is AddPostageHandler)
            {
                MeterStatus meterStatus = new MeterStatus();
                meterStatus.status = K700StatusEnum.PostageAdded;

                currHandler.OnMeterStatus(meterStatus);
            }

        }
        /// <summary>
        /// Passes the refill amount text through to the form unchanged.
        /// </summary>
        private void K700Utilities_EventCurrentRefillAmount(string tObject)
        {
            mainForm.K700Utilities_EventCurrentRefillAmount(tObject);
        }
    }
}
