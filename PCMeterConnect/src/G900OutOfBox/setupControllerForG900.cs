using System;
using System.Collections.Generic;
using ELDALIA.K700.MeterInterface;
using System.Windows.Forms;
using ELDALIA.K700.UI.OutofBoxSetup;
using ELDALIA.K700.Logging;
using ELDALIA.K700.UI;
using ELDALIA.K700.UI.Properties;

namespace G900OutOfBox
{
    //====================================================
    // Setup Controller
    // Drives the sequence of handlers needed for initial 
    // setup.  Controls which pages are active and which
    // buttons are enabled.
    //  
    // Created by the Out of the Box Form.
    //====================================================
    class setupControllerForG900
    {
        /// <summary>
        /// Handlers run in list order; handlerIndex and currHandler always point at the same entry
        /// once a handler has been entered.
        /// </summary>
        private List<SetupHandlerForG900> setupHandlers;
        private int handlerIndex;
        private SetupHandlerForG900 currHandler;
        private OutofBoxMainForG900 mainForm;
        /// <summary>
        /// Set while the meter reports an image failure or a blink, so the USB drop that follows is
        /// not shown to the user as a disconnect.
        /// </summary>
        private bool rebootInProgress = false;
        private bool firstStatusReceived = false;

        /// <summary>
        /// Holds the last status received; it is also set by the forced status call at the end of
        /// Start.
        /// </summary>
        private MeterStatus _meterStatus;

        //====================================================
        // Constructor
        //====================================================
        internal setupControllerForG900(List<SetupHandlerForG900> handlers)
        {
            setupHandlers = handlers;
        }//End constructor

        //====================================================
        // start - Used to start the sequence of handlers
        // Called by the OOB form 
        //====================================================
        internal void Start(OutofBoxMainForG900 aForm)
        {

            mainForm = aForm;

            // When the earlier step has already been shown, the first handler is only marked done
            // and setup resumes at meter connection on panel 2.
            if (K700PCGateway.K700Utilities.bIsShown_OOBCIC)
            {
                setupHandlers[0].Leave();
                // Panel 2 is the third panel of the meter connection handler, so that handler must
                // have at least three panels.
                gotoHandler(G900HandlerIndexes.CheckMeterConnectionIndex, 2);
            }
            else
            {
                gotoHandler(G900HandlerIndexes.CheckInternetConnectionNewIndex, 0);
            }
            //in second round, won't show cipher check
            K700PCGateway.K700Utilities.bIsShown_OOBCIC = false;

            //Subscribe to events
            K700PCGateway.K700Utilities.MeterStatusEvent += new K700PCGateway.MeterStatusEventHandler(OnMeterStatus);
            K700PCGateway.K700Utilities.USBConnectionEvent += new K700PCGateway.YesNo(OnUSBConnected);
            K700PCGateway.K700Utilities.InternetConnectionChanged += new K700PCGateway.YesNo(OnInternetConnection);
            K700PCGateway.K700Utilities.MeterExceptionEvent += new K700PCGateway.MeterExceptionEventHandler(OnMeterException);
            K700PCGateway.K700Utilities.ServerExceptionEvent += new K700PCGateway.ServerExceptionEventHandler(OnServerException);

            //Subscribe to mete  r info event
            K700PCGateway.K700Utilities.MeterInfoEvent += new K700PCGateway.MeterInfoEventHandler(K700Utilities_MeterInfoEvent);
            // Called once by hand with the cached info, because an info event raised before the
            // subscription would otherwise be missed.
            K700Utilities_MeterInfoEvent(K700PCGateway.K700Utilities.K700MeterInfo);

            // The status is pushed through once by hand so that a handler is always selected, even
            // if the meter never raises another status event.
            OnMeterStatus(K700PCGateway.K700Utilities.K700MeterStatus);
        }//End start

        //====================================================
        // Stop - used to stop the sequence of handlers
        // Called by the OOB form 
        //====================================================
        internal void Stop()
        {

            //unsubscribe from events
            K700PCGateway.K700Utilities.MeterStatusEvent -= new K700PCGateway.MeterStatusEventHandler(OnMeterStatus);
            // A new delegate built on the same target and method removes the one added in Start,
            // since delegate equality compares target and method.
            K700PCGateway.K700Utilities.USBConnectionEvent -= new K700PCGateway.YesNo(OnUSBConnected);
            K700PCGateway.K700Utilities.InternetConnectionChanged -= new K700PCGateway.YesNo(OnInternetConnection);
            K700PCGateway.K700Utilities.MeterExceptionEvent -= new K700PCGateway.MeterExceptionEventHandler(OnMeterException);
            K700PCGateway.K700Utilities.ServerExceptionEvent -= new K700PCGateway.ServerExceptionEventHandler(OnServerException);

            //Unubscribe from meter info events
            K700PCGateway.K700Utilities.MeterInfoEvent -= new K700PCGateway.MeterInfoEventHandler(K700Utilities_MeterInfoEvent);

        }//End Stop


        /// <summary>
        /// Called whenever a server error is received from the server
        /// </summary>
        private void OnServerException(MeterCommandResult obj)
        {
            // This indexes by handlerIndex, not currHandler, so it depends on the two being kept
            // in step.
            setupHandlers[handlerIndex].StopProgress();

            mainForm.OnServerException(obj);
        }

        //====================================================
        // OnInternetConnection
        // 
        //====================================================
        private void OnInternetConnection(bool toggle)
        {
            // Only a lost connection is reported; regaining it dismisses nothing here.
            if (!toggle)
            {
                //Display the Internet active box
                mainForm.DisplayInternetException(true);
            }

        }//End OnInternetConnection

        //====================================================
        // OnUSBConnected
        //  
        //====================================================
        private void OnUSBConnected(bool toggle)
        {
            mainForm.ShowProgress(false);

            if (toggle)
            {
                // A reconnect ends any reboot, so a later unplug is reported again.
                rebootInProgress = false;
				
                //Hide the usb dialog box
                mainForm.DisplayUSBException(false);
            }
            else
            {
                setupHandlers[handlerIndex].StopProgress();
                // A drop that happens while a reboot is in progress is expected, so no USB dialog
                // is shown.
                if (!rebootInProgress)
                {
                    //Display the usb dialog box
                    mainForm.DisplayUSBException(true);
                }
            }
        }//End OnUSBConnected

        //====================================================
        // OnMeterException
        //
        //====================================================
        private void OnMeterException(MeterCommandResult meterCommandResult)
        {
            setupHandlers[handlerIndex].StopProgress();

        }//End OnMeterException

        //====================================================
        // gotoHandler
        // If the sent handler is not the current handler then
        // perform the reset on all of the handlers until the 
        // new handler is reached.
        //
        // Then close out the current handler and set the new
        // current handler.
        //
        // Then pass on the call to show the page.
        //====================================================
        internal void gotoHandler(G900HandlerIndexes index, int panel)
        {

            //If the new handler is different than the old handler
            if (currHandler != setupHandlers[(int)index])
            {

                //If the new handler index is past the current index, then 
                //call leave on all of the old handlers.  (Stop when we get to the new one).
                if (index > (G900HandlerIndexes)(handlerIndex))
                {
                    // Going forward marks every earlier handler as done, not only the one being
                    // left. A null entry is skipped.
                    for (int i = 0; i < (int)index; i++)
                    {
                        if (setupHandlers[i] != null)
                            setupHandlers[i].Leave();
                    }//next
                }

                //else we are going back in a sequence of handlers, 
                // So stuff is being undone. Call the reset on the handlers
                // that we are going back over so that they get reset.
                else if (index < (G900HandlerIndexes)handlerIndex)
                {
                    // Going back resets from the current handler down to and including the target.
                    // The target is then entered again with currPanel set to -1.
                    for (int i = handlerIndex; i >= (int)index; i--)
                    {
                        if (setupHandlers[i] != null)
                            setupHandlers[i].Reset();
                    }//next
                }

                //Set the new handler
                handlerIndex = (int)index;
                // handlerIndex changes only when the handler itself changes; if the handler stays
                // the same, only the panel is redisplayed.
                currHandler = setupHandlers[handlerIndex];

                //Initialize the new current handler
                currHandler.Enter();
            }//End not the current handler


            //Have the handle display the panel.
            currHandler.DisplayPanel(panel);

        }//End gotoHandler

        //====================================================
        // next
        // Display the next panel in the current handler
        // Or start the next handler and display its first panel
        //====================================================
        internal void next()
        {

            // Exceptions are caught only in next(). An exception thrown in previous() reaches the
            // caller.
            try
            {

                // DisplayNext returning false means this handler has no panels left, so the move
                // passes to the following handler. On the last handler nothing happens.
                if (!currHandler.DisplayNext())
                {
                    //If there are more handlers to follow
                    if ((handlerIndex + 1) < setupHandlers.Count)
                    {
                        //Close out the current handler
                        currHandler.Leave();

                        //Start the new current handler
                        currHandler = setupHandlers[++handlerIndex];
                        currHandler.Enter();

                        //Display the first panel
                        currHandler.DisplayPanel(0);

                    }//End if there are more handlers

                }//End if the next panel wasn't the next in the current handler

            }//End try

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Error_SetupControllerNext);

            }//End catch

        }//End next

        //====================================================
        // previous
        // Display the previous panel in the current handler
        // or start the previous handler and display its 
        // last panel.
        //====================================================
        internal void previous()
        {

            // Going back across a handler shows panel 0 of the earlier handler, not its last
            // panel.
            if (!currHandler.DisplayPrevious())
            {
                //If there are more handlers to get back to
                if ((handlerIndex - 1) >= 0)
                {
                    //Close out the current handler
                    currHandler.Reset();

                    //Start the new current handler
                    currHandler = setupHandlers[--handlerIndex];
                    // The handler being left is reset, not left, so its list entry goes back to
                    // the not-done look.
                    currHandler.Enter();

                    //Display the first panel and leave
                    currHandler.DisplayPanel(0);

                }//End if there are more handlers

            }//End if the prev panel wasn't the prev in the current handler
        }//End previous

        //====================================================
        // OnMeterStatus
        // Handler for the meter status event.  Fires, when 
        // the meter status changes.  
        //====================================================
        private void OnMeterStatus(MeterStatus meterStatus)
        {
            // Any status counts as received, including the warning and error states handled below.
            _meterStatus = meterStatus;
            firstStatusReceived = true;

            // other states
            // meter is not connectly correctly
            if (meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusCDCDisabled ||
                meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusCDCNotAvailable)
            {
                // If no handler is active yet, a warning still starts setup at meter connection.
                if (currHandler == null)
                {
                    //Go to the check meter connection step
                    gotoHandler(G900HandlerIndexes.CheckMeterConnectionIndex, 0);
                }
                mainForm.OnMeterWarning(meterStatus);
                return;
            }

            //Meter related errors
            if (meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusMeterClearFailed ||
                meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusMeterImageFailed ||
                meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusMeterBink ||
                meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusMeterDispBride ||
                meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusMeterClear ||
                meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusMeterImage ||
                meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusMeterVMCalDataFailed ||
                meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusMeterVMCalData)
            {
                // An error during the first status only selects meter connection. Progress and
                // reboot tracking apply only once a handler is active.
                if (currHandler == null)
                {
                    //Go to the check meter connection step
                    gotoHandler(G900HandlerIndexes.CheckMeterConnectionIndex, 0);
                }
                else
                {
                    //Stop the irritating progress bar
                    setupHandlers[handlerIndex].StopProgress();

                    //When the meter is going for a reboot...
                    if (meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusMeterImageFailed ||
                        meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.PB_K700_StatusMeterBink
                        )
                    {
                        // rebootInProgress is cleared only by a USB reconnect.
                        rebootInProgress = true;
                    }

                }//End If not connected
                mainForm.OnMeterError(meterStatus);
                return;

            }//End MeterClearFailed


            // Update the handler if it cares that the meter status 
            // changed.  If the handler doesn't use the status change to
            // update itself, then get the current meter status and
            // goto that handler.
            if (currHandler != null)
            {

                //The normal meter looks fine, so hide these dialogs if
                //they were displayed
                mainForm.DismissActiveDialog();

                //If the module didn't pick up on this meter status change then handle it here.
                if (!currHandler.OnMeterStatus(meterStatus))
                {

                    // A handler returns false when it does not act on the status itself; the
                    // controller then may jump to a different step.
                    SelectHandler(meterStatus.status);

                }//End if the handler didn't pick up the status change
            }
            else
            {

                //The normal meter looks fine, so hide these dialogs if
                //they were displayed
                mainForm.DismissActiveDialog();

                //Select and goto the right handler
                SelectHandler(meterStatus.status);

                //The handler should know at this point.
                currHandler.OnMeterStatus(meterStatus);
            }//End handler != null
        }//End OnMeter Status

        /// <summary>
        /// Relies on the K700StatusEnum order: every value at or above ReadyToConfigure counts as
        /// installed.
        /// </summary>
        private void SelectHandler(K700StatusEnum status)
        {
            // When are installed go to the complete step.
            if (status >= K700StatusEnum.PB_K700_StatusPostageReadyToConfigure)
            {
                gotoHandler(G900HandlerIndexes.InstallationCompleteIndex, 0);
            }
            else
            {
                //Go to the check meter connection step
                gotoHandler(G900HandlerIndexes.CheckMeterConnectionIndex, 0);
            }

        }//End SelectHandler

        /// <summary>
        /// Latch on meter info and determine if G900 or not.
        /// </summary>
        private void K700Utilities_MeterInfoEvent(ELDALIA.K700.MeterInterface.MeterInfo meterInfo)
        {
            // Decided from configInfo, not from the meterInfo argument, which is never read.
            if (K700PCGateway.K700Utilities.configInfo.meterType == K700PCGateway.MeterTypes.G900)
            {
                // finishingUp is cleared again when the installation complete handler is left.
                mainForm.finishingUp = true;
            }
        }//End K700Utilities_MeterInfoEvent
    }
}
