/*
 * Runs the DM100 out-of-box setup window: its open and close lifecycle, the modal dialogs it
 * raises for meter, network and USB problems, its navigation buttons, and the hour and minute
 * fields used to set the meter time. Load fills panel backgrounds from image files under the
 * application data folder. Shown hands the form to mainController, which moves between steps
 * through next, previous and gotoHandler. Closing stops the controller and raises
 * OutOfBoxClosedForDM100. Most dialog methods keep the open dialog in a field and skip the request
 * while that field is set, and DismissActiveDialog disposes many of them at once. The flags
 * ErrorClose, finishClose and IsOldVersion decide whether FormClosing asks the user before the
 * window goes, and the time fields pass their results to cmcHandler.
 */
namespace DM100OutOfBox
{
    using ELDALIA.K700.MeterInterface;
    using ELDALIA.K700.UI.OutofBoxSetupForDM100;
    using K700OutofBox;
    using K700PCGateway;
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Management;
    using System.Threading;
    using System.Windows.Forms;

    public partial class OutofBoxMainForDM100 : Form
    {
        /// <summary>
        /// Loads every panel background from a file path built from the application data folder
        /// plus a settings entry. All loads share one try block, so the first Image.FromFile that
        /// throws (for example on a missing file) skips every assignment after it. Panels later in
        /// the list then keep whatever background they already had.
        /// </summary>
        private void OutofBoxMainForDM100_Load(object sender, EventArgs e)
        {
            // This image comes from embedded resources and is set before the try block, so it
            // appears even when the file-based images fail to load.
            this.pictureBoxInstallSoftware.Image = ResourceForDM100OOB.ListCheck;
            //put image into button and pannel object
            try
            {
                //fixed 10005984.
                this.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100OOBBackGround);

                panelCheckMeterConnections3.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelCheckMeterConnections3);
                
                #region CR 10006452
                // The connect-power picture is shown only when the current UI culture name is in
                // the LanguageList_NeedImageInOOBConnectPower setting. In that case the text box
                // shrinks to 97 pixels with no scroll bar to leave room for the picture. Otherwise
                // it grows to 240 pixels and scrolls vertically, because no picture shares the
                // panel.
                if(ELDALIA.K700.UI.Properties.Settings.Default.LanguageList_NeedImageInOOBConnectPower.Contains(Thread.CurrentThread.CurrentUICulture.Name))
                {
                      panelCheckMeterConnections4.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelCheckMeterConnections4);
                      this.labelCom_CMC_2_2.Height = 97;
                      this.labelCom_CMC_2_2.ScrollBars = ScrollBars.None;
                }
                else
                {
                    // Setting null explicitly removes any background the designer assigned, so
                    // cultures outside the list see only the taller text.
                    panelCheckMeterConnections4.BackgroundImage = null;
                    this.labelCom_CMC_2_2.Height = 240;
                    this.labelCom_CMC_2_2.ScrollBars = ScrollBars.Vertical;
                }
                #endregion

                panelInstallInkCartridge1.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelInstallInkCartridge1);
                panelInstallInkCartridge2.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelInstallInkCartridge2);
                panelInstallInkCartridge3.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelInstallInkCartridge3);
                panelInstallInkCartridge4.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelInstallInkCartridge4);
                panelInstallInkCartridge5.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelInstallInkCartridge5);
                panelInstallInkCartridge6.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelInstallInkCartridge6);
                panelInstallPrintHead1.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelInstallPrintHead1);
                panelInstallPrintHead2.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelInstallPrintHead2);
                panelInstallPrintHead3.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelInstallPrintHead3);
                panelSetupAccessories2.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelSetupAccessories2);
                panelSetupAccessories3.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelSetupAccessories3);
                panelSetupAccessories6.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelSetupAccessories6);
                panelSetupAccessories7.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.DM100PanelSetupAccessories7);
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the form keeps opening with whichever images
                // loaded before the failure.
                K700Utilities.WriteMessage(ex.Message);
            }
        }

        /// <summary>
        /// Runs once the window is first displayed. The main program's form is hidden before the
        /// controller starts driving this form's steps.
        /// </summary>
        private void OutofBoxMainForDM100_Shown(object sender, EventArgs e)
        {
            // Hiding the main program's form first leaves this wizard as the visible window while
            // the controller starts.
            K700Utilities.mainProgram.HideForm();
            mainController.Start(this);

            Activate();        //回到最上层
        }

        /// <summary>
        /// Releases the meter, then stops the controller and clears the reference. Finally it
        /// raises OutOfBoxClosedForDM100 with launchMailstation, which is true only when OnFinished
        /// caused the close. Any exception is logged, so a failure in one step does not propagate
        /// out of the closed event.
        /// </summary>
        private void OutofBoxMainForDM100_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                K700Utilities.ReleaseMeter();
                if (mainController != null)
                {
                    mainController.Stop();
                    mainController = null;
                }

                // The event is raised only when something has subscribed; the flag tells the
                // subscriber whether setup ended through the finish path.
                if (OutOfBoxClosedForDM100 != null)
                {
                    OutOfBoxClosedForDM100(launchMailstation);
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.Message);
            }
        }

        /// <summary>
        /// The language-change handler is removed before any close decision is made. While setup is
        /// incomplete and the finish path was not taken, the user is asked to confirm, except after
        /// an error close, for an old version, or while a message box is already open. Yes lets the
        /// close go ahead and No cancels it; any other result also lets the window close. When
        /// finishClose is set, the setup is marked complete instead.
        /// </summary>
        private void OutofBoxMainForDM100_FormClosing(object sender, FormClosingEventArgs e)
        {
            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent -= new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
            
            if (K700Utilities.OutofBoxComplete == false)
            {
                if (finishClose == false)
                {
                    if (ErrorClose == false && IsOldVersion == false && dlgBuziMessageBox == null)
                    {
                        // The confirmation is stored in dlgBuziMessageBox, so ShowBuziMessageBox
                        // ignores requests while it is open and DismissActiveDialog can dispose
                        // it.
                        dlgBuziMessageBox = new ELDALIA.K700.UI.K700PCGateway.BuziMessageBox(ELDALIA.K700.UI.Properties.Resources.DM100_OOB_CloseConfirm, 1);
                        dlgBuziMessageBox.ShowDialog(this);
                        // The result is read before Close and Dispose, and the field is cleared so
                        // a later close attempt can ask again.
                        DialogResult rs = dlgBuziMessageBox.DialogResult;
                        dlgBuziMessageBox.Close();
                        dlgBuziMessageBox.Dispose();
                        dlgBuziMessageBox = null;

                        if (rs == DialogResult.Yes)
                        {
                            return;
                        }
                        else if (rs == DialogResult.No)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                else
                {
                    // Reached only through OnFinished, so the OutofBoxComplete flag is set only
                    // when the wizard ends normally.
                    K700Utilities.OutofBoxComplete = true;
                }
            }
        }
        #region Internal functions
        /// <summary>
        /// Shows the meter-busy dialog modally and blocks until it is dismissed. A second call
        /// while one is open does nothing, because the field is cleared only after the dialog
        /// returns. Exceptions log the stack trace only.
        /// </summary>
        internal void ShowMeterBusy()
        {
            try
            {
                if (dlgMeterBusy == null)
                {
                    dlgMeterBusy = new MeterBusy();
                    dlgMeterBusy.ShowDialog(this);
                    dlgMeterBusy.Dispose();
                    dlgMeterBusy = null;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows msg in a modal message box unless one is already held in dlgBuziMessageBox. That
        /// field is shared with the close confirmation in FormClosing, so a message arriving while
        /// that confirmation is open is dropped.
        /// </summary>
        internal void ShowBuziMessageBox(string msg)
        {
            try
            {
                if (dlgBuziMessageBox == null)
                {
                    dlgBuziMessageBox = new ELDALIA.K700.UI.K700PCGateway.BuziMessageBox(msg);
                    dlgBuziMessageBox.ShowDialog(this);
                    dlgBuziMessageBox.Dispose();
                    dlgBuziMessageBox = null;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Asks about an update and answers the meter through RemoteKeyPress. A critical update
        /// sends "2" for both Yes and No. A non-critical one sends "1" on Yes and "2" on anything
        /// else. For example, bCritical false with Yes sends "1", and bCritical true with Yes sends
        /// "2".
        /// </summary>
        internal void ShowUpdateAvailable(bool bCritical)
        {
            try
            {
                if (dlgUpdateAvailable == null)
                {
                    dlgUpdateAvailable = new DM100UpdateAvailable(bCritical);
                    DialogResult drResult = dlgUpdateAvailable.ShowDialog(this);

                    if (drResult == DialogResult.Yes)
                    {
                        if (bCritical == true)      //yes
                        {
                            K700Utilities.RemoteKeyPress("2");
                        }
                        else
                        {
                            K700Utilities.RemoteKeyPress("1");
                        }
                    }
                    else  //no
                    {
                        K700Utilities.RemoteKeyPress("2");
                    }

                    // The dialog is disposed and the field cleared only after the key press, so
                    // the guard blocks a second update prompt until the answer has been sent.
                    dlgUpdateAvailable.Dispose();
                    dlgUpdateAvailable = null;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Disposes the dialog held in dlgUpdateAvailable and clears the field so a later
        /// ShowUpdateAvailable call can open a new one.
        /// </summary>
        internal void ClearUpdateAvailable()
        {
            if (dlgUpdateAvailable != null)
            {
                dlgUpdateAvailable.Dispose();
                dlgUpdateAvailable = null;
            }
        }

        /// <summary>
        /// With toggle true, shows the internet-connection dialog if none is open and switches the
        /// buttons to Close-only mode. A No result sets ErrorClose and closes the wizard without a
        /// confirmation. With toggle false, an open dialog is closed, which makes its ShowDialog in
        /// the earlier call return Cancel; that call then disposes it and clears the field without
        /// closing the wizard. All exceptions are swallowed.
        /// </summary>
        internal void DisplayInternetException(bool toggle)
        {
            try
            {
                if (toggle)
                {
                    if (dlgInternetConnection == null)
                    {
                        // Close-only mode, repeated by the other error dialogs: Back and Next are
                        // disabled, Cancel is hidden, and Close takes Cancel's position so only
                        // one exit button is visible.
                        k700ButtonBack.Enabled = false;
                        k700ButtonNext.Enabled = false;
                        k700ButtonCancel.Visible = false;
                        k700ButtonClose.Location = k700ButtonCancel.Location;
                        k700ButtonClose.Visible = true;
                        k700ButtonClose.Enabled = true;
                        dlgInternetConnection = new OOBInternetConnection();
                        DialogResult resultInternetException = dlgInternetConnection.ShowDialog(this);

                        dlgInternetConnection.Dispose();
                        dlgInternetConnection = null;
                        if (resultInternetException == DialogResult.No)
                        {
                            ErrorClose = true;
                            Close();
                        }
                    }
                }
                else
                {
                    if (dlgInternetConnection != null)
                    {
                        dlgInternetConnection.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same dialog and button switch as DisplayInternetException, but with different result
        /// handling. Cancel is the result that closes the wizard. Any other result sends the
        /// controller back to the internet-check handler with argument 0 to try again.
        /// </summary>
        internal void DisplayInternetException_ForChecking()
        {
            try
            {
                if (dlgInternetConnection == null)
                {
                    k700ButtonBack.Enabled = false;
                    k700ButtonNext.Enabled = false;
                    k700ButtonCancel.Visible = false;
                    k700ButtonClose.Location = k700ButtonCancel.Location;
                    k700ButtonClose.Visible = true;
                    k700ButtonClose.Enabled = true;
                    dlgInternetConnection = new OOBInternetConnection();
                    DialogResult resultInternetException = dlgInternetConnection.ShowDialog(this);

                    dlgInternetConnection.Dispose();
                    dlgInternetConnection = null;

                    if (resultInternetException == DialogResult.Cancel)
                    {
                        ErrorClose = true;
                        Close();
                    }
                    else
                    {
                        mainController.gotoHandler(DMHandlerIndexes.CheckInternetConnectionIndex, 0); 
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports that the server cannot be reached. No closes the wizard with ErrorClose set, and
        /// OK restarts at the internet-check handler. Any other result leaves the buttons in
        /// Close-only mode and does nothing further.
        /// </summary>
        internal void DisplayUnableConnectToPBServer()
        {
            try
            {
                if (dlgUnableConnectPBServer == null)
                {
                    k700ButtonBack.Enabled = false;
                    k700ButtonNext.Enabled = false;
                    k700ButtonCancel.Visible = false;
                    k700ButtonClose.Location = k700ButtonCancel.Location;
                    k700ButtonClose.Visible = true;
                    k700ButtonClose.Enabled = true;
                    dlgUnableConnectPBServer = new OOBUnableConnectPBServer();
                    DialogResult resultInternetException = dlgUnableConnectPBServer.ShowDialog(this);

                    dlgUnableConnectPBServer.Dispose();
                    dlgUnableConnectPBServer = null;

                    if (resultInternetException == DialogResult.No)
                    {
                        ErrorClose = true;
                        Close();
                    }
                    else if (resultInternetException == DialogResult.OK)
                    {
                        mainController.gotoHandler(DMHandlerIndexes.CheckInternetConnectionIndex, 0); 
                    }
                }

            }
            catch
            {
            }            
        }

        /// <summary>
        /// Shows the proxy authentication setting dialog. A Retry result closes the wizard with
        /// ErrorClose set, and an OK result goes back to the internet-check handler. Other results
        /// leave the Close-only buttons in place.
        /// </summary>
        internal void DisplayProxyAuthenticationSetting()
        {
            try
            {
                if (dlgOOBProxyAuthenticationSetting == null)
                {
                    k700ButtonBack.Enabled = false;
                    k700ButtonNext.Enabled = false;
                    k700ButtonCancel.Visible = false;
                    k700ButtonClose.Location = k700ButtonCancel.Location;
                    k700ButtonClose.Visible = true;
                    k700ButtonClose.Enabled = true;
                    dlgOOBProxyAuthenticationSetting = new OOBProxyAuthenticationSetting();
                    DialogResult resultInternetException = dlgOOBProxyAuthenticationSetting.ShowDialog(this);

                    dlgOOBProxyAuthenticationSetting.Dispose();
                    dlgOOBProxyAuthenticationSetting = null;

                    if (resultInternetException == DialogResult.Retry)
                    {
                        ErrorClose = true;
                        Close();
                    }
                    else if (resultInternetException == DialogResult.OK)
                    {
                        mainController.gotoHandler(DMHandlerIndexes.CheckInternetConnectionIndex, 0) ; 
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the transaction failure dialog. Only No ends setup; every other result returns
        /// with the wizard still open in Close-only mode.
        /// </summary>
        internal void DisplayOOBUnableCompleteTransaction()
        {
            try
            {
                if (dlgUnableCompleteTransaction == null)
                {
                    k700ButtonBack.Enabled = false;
                    k700ButtonNext.Enabled = false;
                    k700ButtonCancel.Visible = false;
                    k700ButtonClose.Location = k700ButtonCancel.Location;
                    k700ButtonClose.Visible = true;
                    k700ButtonClose.Enabled = true;
                    dlgUnableCompleteTransaction = new OOBUnableCompleteTransaction();
                    DialogResult msgDialogResult = dlgUnableCompleteTransaction.ShowDialog(this);

                    dlgUnableCompleteTransaction.Dispose();
                    dlgUnableCompleteTransaction = null;

                    if (msgDialogResult == DialogResult.No)  //cancel OOB
                    {
                        ErrorClose = true;
                        Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// With false, the USB link is treated as restored: rebootInProgress is cleared, any held
        /// USB dialog is disposed, and Cancel is shown in place of Close. Back and Next are not
        /// re-enabled here. With true, other dialogs are dismissed first, and then the USB dialog
        /// is shown unless a reboot is in progress.
        /// </summary>
        internal void DisplayUSBException(bool usbException)
        {
            if (!usbException)
            {
                rebootInProgress = false;
                if (usb != null)
                {
                    usb.Dispose();
                    usb = null;
                }
                this.k700ButtonCancel.Visible = true;
                this.k700ButtonClose.Visible = false;
                return;
            }
           
            //fixed 10005757.  Clear NO when USB removed but DM100 not activated.
            DismissActiveDialog();                       
            // While rebootInProgress is set, a disconnection only dismisses the other dialogs and
            // shows nothing, leaving the buttons unchanged.
            if (!rebootInProgress)
            {
                k700ButtonBack.Enabled = false;
                k700ButtonNext.Enabled = false;
                k700ButtonCancel.Visible = false;
                k700ButtonClose.Location = k700ButtonCancel.Location;
                k700ButtonClose.Visible = true;
                k700ButtonClose.Enabled = true;
                if (usb == null)
                {
                    try
                    {

                        usb = new UsbException();
                        usb.ShowDialog(this);
                        // usb is checked again because a call with false while this dialog is open
                        // disposes it and sets the field to null; in that case the result is
                        // ignored and the wizard stays open.
                        if (usb != null)
                        {
                            DialogResult drResult = usb.DialogResult;
                            usb.Dispose();
                            usb = null;
                            //fixed 10005757.  Clear NO when USB removed but DM100 not activated.
                            if (drResult == DialogResult.No)
                            {
                                ErrorClose = true;
                                Close();
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Disposes each of ten held dialogs and clears its field, so each guard in the methods
        /// above lets a new dialog open again. dlgInternetConnection, dlgUnableCompleteTransaction,
        /// dlgMeterBusy and usb are not touched here.
        /// </summary>
        internal void DismissActiveDialog()
        {
            if (dlgWarning != null)
            {
                dlgWarning.Dispose();
                dlgWarning = null;
            }
            if (dlgError != null)
            {
                dlgError.Dispose();
                dlgError = null;
            }
            if (dlgServerException != null)
            {
                dlgServerException.Dispose();
                dlgServerException = null;
            }
            if (dlgYesNo != null)
            {
                dlgYesNo.Dispose();
                dlgYesNo = null;
            }
            if (dlgDownloadFileFail != null)
            {
                dlgDownloadFileFail.Dispose();
                dlgDownloadFileFail = null;
            }
            if (dlgUpdateAvailable != null)
            {
                dlgUpdateAvailable.Dispose();
                dlgUpdateAvailable = null;
            }
            if (dlgInstallNotComplete != null)
            {
                dlgInstallNotComplete.Dispose();
                dlgInstallNotComplete = null;
            }
            if (dlgBuziMessageBox != null)
            {
                dlgBuziMessageBox.Dispose();
                dlgBuziMessageBox = null;
            }
            if (dlgUnableConnectPBServer != null)
            {
                dlgUnableConnectPBServer.Dispose();
                dlgUnableConnectPBServer = null;
            }
            if (dlgOOBProxyAuthenticationSetting != null)
            {
                dlgOOBProxyAuthenticationSetting.Dispose();
                dlgOOBProxyAuthenticationSetting = null;
            }
        }

        /// <summary>
        /// The status description is parsed as an integer and used to look up the warning text. A
        /// description that is not a number throws FormatException inside the try, so no warning is
        /// shown and nothing is logged.
        /// </summary>
        internal void OnMeterWarning(MeterStatus meterStatus)
        {
            try
            {
                dlgWarning = new ELDALIA.K700.UI.K700PCGateway.Warning(K700Utilities.GetWarningMessageText(int.Parse(meterStatus.description)));
                dlgWarning.ShowDialog(this);
                dlgWarning.Dispose();
                dlgWarning = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Skipped while an internet or server exception dialog is held, so those take precedence.
        /// OK sends remote key "69" to the meter. Any other result closes the wizard with
        /// ErrorClose set, which skips the confirmation.
        /// </summary>
        internal void OnDownloadFileError()
        {
            if (dlgInternetConnection == null && dlgServerException == null)
            {
                dlgDownloadFileFail = new OOBDownloadFileFail();

                k700ButtonBack.Enabled = false;
                k700ButtonNext.Enabled = false;
                k700ButtonClose.Location = k700ButtonCancel.Location;
                k700ButtonClose.Visible = true;
                k700ButtonClose.Enabled = true;
                k700ButtonCancel.Visible = false;

                if (dlgDownloadFileFail.ShowDialog(this) == DialogResult.OK)
                {
                    K700Utilities.RemoteKeyPress("69");
                }
                else
                {
                    ErrorClose = true;
                    this.Close();
                }
                // The null check covers DismissActiveDialog having already disposed and cleared
                // dlgDownloadFileFail while it was open.
                if (dlgDownloadFileFail != null)
                {
                    dlgDownloadFileFail.Dispose();
                    dlgDownloadFileFail = null;
                }
            }
        }


        /// <summary>
        /// 2011-11-24 this method called when meter got error info
        /// </summary>
        /// <param name="meterStatus"></param>
        internal void OnMeterError(MeterStatus meterStatus)
        {
            // Reached when the meter reports an error. The error dialog is suppressed while an
            // internet, server or download-failure dialog is held, so at most one of these shows
            // at a time. A Yes result closes the wizard with ErrorClose set; any other result
            // leaves it open in Close-only mode. The full exception text is logged.
            try
            {
                if (dlgInternetConnection == null && dlgServerException == null && dlgDownloadFileFail == null)
                {
                    dlgError = new ELDALIA.K700.UI.K700PCGateway.MeterError(meterStatus);
                    k700ButtonBack.Enabled = false;
                    k700ButtonNext.Enabled = false;
                    k700ButtonClose.Location = k700ButtonCancel.Location;
                    k700ButtonClose.Visible = true;
                    k700ButtonClose.Enabled = true;
                    k700ButtonCancel.Visible = false;

                    DialogResult rsErrorMsg = dlgError.ShowDialog(this);

                    dlgError.Dispose();
                    dlgError = null;

                    if (rsErrorMsg == DialogResult.Yes)
                    {
                        ErrorClose = true;
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Shows the server exception with no owner window and no guard of its own. The buttons
        /// switch to Close-only mode only after the dialog returns. The field is cleared last, so
        /// OnMeterError and OnDownloadFileError stay suppressed for the whole time it is open.
        /// </summary>
        internal void OnServerException(MeterCommandResult obj)
        {
            try
            {
                dlgServerException = new ELDALIA.K700.UI.K700PCGateway.ServerException(obj);
                dlgServerException.ShowDialog();
                dlgServerException.Dispose();
                k700ButtonBack.Enabled = false;
                k700ButtonNext.Enabled = false;
                k700ButtonClose.Location = k700ButtonCancel.Location;
                k700ButtonClose.Visible = true;
                k700ButtonClose.Enabled = true;
                k700ButtonCancel.Visible = false;
                dlgServerException = null;
            }
            catch
            {
            }
        }
        #endregion

        #region Event functions
        /// <summary>
        /// One handler serves Back, Next and Cancel. Both Back and Cancel call previous and differ
        /// only in ClickBackToPrevious, which is true for Back and false for Cancel. Any sender
        /// that is not Back or Next is treated as Cancel.
        /// </summary>
        private void OnButtonClicked(object sender, EventArgs e)
        {
            if (sender.Equals(k700ButtonBack))          //Back click
            {
                ClickBackToPrevious = true;
                mainController.previous();
            }
            else if (sender.Equals(k700ButtonNext))   //next click
            {
                mainController.next();
            }
            else                                         //cancel click 没有返回就说明点击Cancel
            {
                ClickBackToPrevious = false;
                mainController.previous();
            }
        }

        /// <summary>
        /// Both flags are set before Close. This makes FormClosing mark setup complete without a
        /// prompt, and makes FormClosed pass true to OutOfBoxClosedForDM100.
        /// </summary>
        private void OnFinished(object sender, EventArgs e)
        {
            finishClose = true;
            launchMailstation = true;
            Close();
        }

        /// <summary>
        /// ErrorClose makes FormClosing skip the confirmation, so the error Close button exits at
        /// once.
        /// </summary>
        private void k700ButtonClose_ButtonClick(object sender, EventArgs e)
        {
            ErrorClose = true;
            Close();
        }

        #endregion

        /// <summary>
        /// Sends true for the OK button and false for the Not OK button to cmcHandler; any other
        /// sender is ignored.
        /// </summary>
        private void OnConfirmTimeOK(object sender, EventArgs e)
        {
            if (sender.Equals(k700ButtonConfirmTimeOK))
            {
                cmcHandler.OnConfirmTimeOK(true);
                return;
            }
            if (sender.Equals(k700ButtonConfirmTimeNotOK))
            {
                cmcHandler.OnConfirmTimeOK(false);
                return;
            }
        }
        /// <summary>
        /// This and the next two methods pass meter time messages to cmcHandler without changes.
        /// </summary>
        internal void OnSetOOBTimeResp(SetOOBTimeRsp tObject)
        {
            cmcHandler.OnSetOOBTimeResp(tObject);
        }
        internal void OnConfirmTime(string tObject)
        {
            cmcHandler.OnConfirmTime(tObject);
        }
        internal void OnUpdateTime(UpdatedTimeFromMeter tObject)
        {
            cmcHandler.OnUpdateTime(tObject);
        }
        /// <summary>
        /// Fills the time fields from the PC clock in the meter's time format. In 12h mode, hour 0
        /// becomes 12 AM, hours 1 to 11 stay AM, 12 stays 12 PM, and 13 to 23 lose 12 and become
        /// PM. For example, 15:07 gives "3", PM and "07". In 24h mode the hour is written unpadded
        /// and the AM/PM box is hidden and emptied. When timeFormat is neither value, the hour
        /// field is left as it was.
        /// </summary>
        internal void InitTimeControls()
        {
            int hours;
            int minutes;
            //判断时间格式
            if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.t12h)
            {
                textBoxAMorPM.Enabled = true;
                textBoxAMorPM.Visible = true;
                hours = DateTime.Now.Hour;

                if (hours < 12 && hours > 0) //上午
                {
                    textBoxAMorPM.Text = ELDALIA.K700.UI.Properties.Resources.DM100_SetOOBTime_AM;
                }
                else if (hours >= 12)  //下午
                {
                    if(hours != 12)
                    {
                        hours = hours - 12;
                    }
                    textBoxAMorPM.Text = ELDALIA.K700.UI.Properties.Resources.DM100_SetOOBTime_PM;
                }
                else if(hours == 0)  //刚好在午夜
                {
                    hours = 12;
                    textBoxAMorPM.Text = ELDALIA.K700.UI.Properties.Resources.DM100_SetOOBTime_AM;
                }

                textBoxHours.Text = hours.ToString();
            }
            else if(K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.t24h)
            {
                textBoxHours.Text = DateTime.Now.Hour.ToString();
                textBoxAMorPM.Enabled = false;
                textBoxAMorPM.Visible = false;
                textBoxAMorPM.Text = string.Empty;
            }

            minutes = DateTime.Now.Minute;
            if (minutes < 10)
            {
                // Minutes are always two digits. For example, 5 becomes "05", matching the padding
                // that textBoxMinutes_Leave applies.
                textBoxMinutes.Text = "0" + DateTime.Now.Minute.ToString();
            }
            else
            {
                textBoxMinutes.Text = DateTime.Now.Minute.ToString();
            }

            // A null separator from the meter falls back to ":"; any other value is shown as
            // given.
            if (K700Utilities.configInfo.MeterInfo.timeSeparator == null)
            {
                labelTimeSeparator.Text = ":";
            }
            else
            {
                labelTimeSeparator.Text = K700Utilities.configInfo.MeterInfo.timeSeparator;
            }
        }
        /// <summary>
        /// 处理Slide Control的时间修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vScrollBarSetTime_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Turning off timerForSetTimes stops its tick from reloading the fields from the clock
            // and overwriting the value being adjusted. Any parse failure, such as an empty field,
            // is swallowed and leaves the text unchanged.
            try
            {
                timerForSetTimes.Enabled = false;

                #region  Hours .....................................
                // Hours wrap within the active format. In 12h mode they cycle from 1 to 12, so 12
                // up gives 1 and 1 down gives 12. In 24h mode they cycle from 0 to 23, so 23 up
                // gives 0 and 0 down gives 23.
                if (iSelectedText == SetTimeControls.Hours)
                {
                    //SmallDecrement = Up; SmallIncrement = Down
                    int hours = int.Parse(textBoxHours.Text);
                    if (e.Type == ScrollEventType.SmallDecrement)//Up
                    {
                        if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.t12h)
                        {
                            if (hours + 1 > 12)
                            {
                                hours = 1;
                            }
                            else
                            {
                                hours++;
                            }
                        }
                        else if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.t24h)
                        {
                            if (hours + 1 > 23)
                            {
                                hours = 0;
                            }
                            else
                            {
                                hours++;
                            }
                        }
                    }
                    else if (e.Type == ScrollEventType.SmallIncrement)//Down
                    {
                        if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.t12h)
                        {
                            if (hours - 1 < 1)
                            {
                                hours = 12;
                            }
                            else
                            {
                                hours--;
                            }
                        }
                        else if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.t24h)
                        {
                            if (hours - 1 < 0)
                            {
                                hours = 23;
                            }
                            else
                            {
                                hours--;
                            }
                        }
                    }
                    textBoxHours.Text = hours.ToString();
                }
                #endregion

                #region Minutes .................................
                // Minutes wrap from 59 to 0 and from 0 to 59. The result is written without
                // padding; for example, 01 down gives "0" until the Leave handler pads it to "00".
                if (iSelectedText == SetTimeControls.Minutes)
                {
                    //SmallDecrement = Up; SmallIncrement = Down
                    int minutes = int.Parse(textBoxMinutes.Text);
                    if (e.Type == ScrollEventType.SmallDecrement)//Up
                    {

                        if (minutes + 1 > 59)
                        {
                            minutes = 0;
                        }
                        else
                        {
                            minutes++;
                        }

                    }
                    else if (e.Type == ScrollEventType.SmallIncrement)//Down
                    {
                        if (minutes - 1 < 0)
                        {
                            minutes = 59;
                        }
                        else
                        {
                            minutes--;
                        }

                    }
                    textBoxMinutes.Text = minutes.ToString();
                }
                #endregion

                #region AM Or PM ...............................
                // Either scroll step swaps between the localized AM and PM strings. Text that
                // matches neither string is left as it is.
                if (iSelectedText == SetTimeControls.AMorPM)
                {
                    if (e.Type == ScrollEventType.SmallIncrement || e.Type == ScrollEventType.SmallDecrement)
                    {
                        if (textBoxAMorPM.Text.Equals(ELDALIA.K700.UI.Properties.Resources.DM100_SetOOBTime_AM))
                        {
                            textBoxAMorPM.Text = ELDALIA.K700.UI.Properties.Resources.DM100_SetOOBTime_PM;
                        }
                        else if (textBoxAMorPM.Text.Equals(ELDALIA.K700.UI.Properties.Resources.DM100_SetOOBTime_PM))
                        {
                            textBoxAMorPM.Text = ELDALIA.K700.UI.Properties.Resources.DM100_SetOOBTime_AM;
                        }
                    }
                }
                #endregion
            }
            catch
            {
            }
        }


        /// <summary>
        /// Filters each key typed into the hour field. Backspace (8) always passes and non-digits
        /// are rejected. KeyPress runs before the character is inserted, so the selection is
        /// removed from the current text to get what would remain around the new digit. The timer
        /// is stopped first so typing is not overwritten.
        /// </summary>
        private void textBoxHours_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            timerForSetTimes.Enabled = false;
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }
            else if (!Char.IsDigit(e.KeyChar))//if it is a not a char as sub string
            {
                e.Handled = true;
                return;
            }

            string fullTextWithCharAdded = textBoxHours.Text;
            //Remove the selected characters including the char we are dealing with now. 
            string textWithCharseSelectedRemoved = fullTextWithCharAdded.Remove(textBoxHours.SelectionStart, textBoxHours.SelectionLength);
            //For 12H and 24H, if the text is empty, it means you can input the value 1-9 without any limits.
            if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.t12h)
            {
                #region 12H
                // 12h mode. When the remainder is empty, any digit from 1 to 9 is allowed but 0 is
                // not. When the caret is at the start of a remainder of "0", "1" or "2", only 0 or
                // 1 may be typed in front, so "2" with 1 typed before it gives "12". Past the
                // start, only a remainder of "1" accepts a second digit, and only 0, 1 or 2,
                // giving "10", "11" or "12".
                if (textWithCharseSelectedRemoved == string.Empty)
                {
                    if (e.KeyChar.Equals('0'))
                    {
                        //So in this stage, it should be not ok with all the letters
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                        return;
                    }
                }
                else if (textBoxHours.SelectionStart == 0)//it is at the first item
                {
                    //OK with 0,1,2 (return)  K with others (handled = true)
                    //Dealing with the first char we have entered
                    if (textWithCharseSelectedRemoved.Equals("0") ||
                        textWithCharseSelectedRemoved.Equals("1") ||
                        textWithCharseSelectedRemoved.Equals("2"))
                    {
                        if (e.KeyChar.Equals('0') || e.KeyChar.Equals('1'))
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                        return;
                    }
                    else
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    //OK with 0,1,2 (Return)  OK with 1,2 after 1 (Return) Not OK with others.Return
                    //Dealing with the second char with input. 
                    if (textWithCharseSelectedRemoved == "1")
                    {
                        if (e.KeyChar.Equals('0') || e.KeyChar.Equals('1') || e.KeyChar.Equals('2'))
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                        return;
                    }
                    else
                    {
                        e.Handled = true;
                        return;
                    }
                }
                #endregion
            }
            else if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.t24h)
            {
                #region 24H
                // 24h mode. When the remainder is empty, any digit is accepted. When the caret is
                // at the start of "0" to "3", only 0, 1 or 2 may be typed in front; for example,
                // "3" with 2 typed first gives "23".
                if (textWithCharseSelectedRemoved == string.Empty)  //the first char
                {
                    e.Handled = false;
                    return;
                }
                else if (textBoxHours.SelectionStart == 0) //dealing with the first char
                {
                    if (textWithCharseSelectedRemoved.Equals("0") ||
                        textWithCharseSelectedRemoved.Equals("1") ||
                        textWithCharseSelectedRemoved.Equals("2") ||
                        textWithCharseSelectedRemoved.Equals("3"))
                    {
                        if (e.KeyChar.Equals('0') || e.KeyChar.Equals('1') || e.KeyChar.Equals('2'))
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                        return;
                    }
                }
                else //dealing with the Second char
                {
                    // Second digit in 24h mode: after "0" or "1" any digit is fine, as in "19".
                    // After "2" only 0 to 3 are allowed, giving at most "23". After any other
                    // first digit the key is rejected, so "5" followed by 7 never becomes "57".
                    if (textWithCharseSelectedRemoved == "0" || textWithCharseSelectedRemoved == "1") //we have entered '0' or '1'
                    {
                        e.Handled = false;
                    }
                    else if (textWithCharseSelectedRemoved == "2") // have entered '2'
                    {
                        if (e.KeyChar.Equals('0') || e.KeyChar.Equals('1') ||
                            e.KeyChar.Equals('2') || e.KeyChar.Equals('3'))
                        {
                            e.Handled = false;
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        e.Handled = true;
                    }
                    return;
                }
                #endregion
            }
        }

        /// <summary>
        /// Filters the minute field the same way as the hour field. An empty remainder takes any
        /// digit. At the caret start, only 0 to 5 may be typed as the tens digit. After a single
        /// remaining digit from 0 to 5 any digit is accepted, so "5" then 9 gives "59", while "7"
        /// followed by any digit is rejected.
        /// </summary>
        private void textBoxMinutes_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            timerForSetTimes.Enabled = false;
            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }
            else if (!Char.IsDigit(e.KeyChar))//if it is a not a char as sub string
            {
                e.Handled = true;
                return;
            }

            string fullTextWithCharAdded = textBoxMinutes.Text;
            //Remove the selected characters including the char we are dealing with now. 
            string textWithCharseSelectedRemoved = fullTextWithCharAdded.Remove(textBoxMinutes.SelectionStart, textBoxMinutes.SelectionLength);

            if (textWithCharseSelectedRemoved == string.Empty)  //first char
            {
                e.Handled = false;
                return;
            }
            else if (textBoxMinutes.SelectionStart == 0)  //dealing with the first char
            {
                if (e.KeyChar.Equals('0') || e.KeyChar.Equals('1') || e.KeyChar.Equals('2') ||
                    e.KeyChar.Equals('3') || e.KeyChar.Equals('4') || e.KeyChar.Equals('5'))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
                return;


            }
            else if (textWithCharseSelectedRemoved == "0" || textWithCharseSelectedRemoved == "1" || textWithCharseSelectedRemoved == "2" || textWithCharseSelectedRemoved == "3" || textWithCharseSelectedRemoved == "4" || textWithCharseSelectedRemoved == "5")
            {
                e.Handled = false;
                return;
            }
            else
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Records which field the scroll bar will change and selects that field's text so the next
        /// typed digit replaces it. When the AM/PM box is disabled in 24h mode, a click on it
        /// selects the minutes instead.
        /// </summary>
        private void TimeControls_Click(object sender, System.EventArgs e)
        {
            if (sender.Equals(textBoxHours))
            {
                iSelectedText = SetTimeControls.Hours;
                textBoxHours.SelectAll();
                return;
            }
            if (sender.Equals(textBoxMinutes))
            {
                iSelectedText = SetTimeControls.Minutes;
                textBoxMinutes.SelectAll();
                return;
            }
            if (sender.Equals(textBoxAMorPM))
            {
                if (textBoxAMorPM.Enabled)
                {
                    iSelectedText = SetTimeControls.AMorPM;
                    textBoxAMorPM.SelectAll();
                }
                else
                {
                    iSelectedText = SetTimeControls.Minutes;
                    textBoxMinutes.SelectAll();
                }
                return;
            }
        }

        /// <summary>
        /// An empty hour field becomes "1", a value that is valid in both the 12h and 24h formats.
        /// </summary>
        private void textBoxHours_Leave(object sender, System.EventArgs e)
        {
            if (textBoxHours.Text == string.Empty)
            {
                textBoxHours.Text = "1";
            }
        }

        /// <summary>
        /// An empty minute field becomes "00", and a single digit is padded, so "7" becomes "07".
        /// Two-digit text is written back unchanged.
        /// </summary>
        private void textBoxMinutes_Leave(object sender, System.EventArgs e)
        {
            if (textBoxMinutes.Text == string.Empty)
            {
                textBoxMinutes.Text = "00";
            }
            else
            {
                //如果值小于10没有按照格式补0的话，就自动加上0
                string strMin = textBoxMinutes.Text;
                if (strMin.Length == 1)
                {
                    textBoxMinutes.Text = "0" + strMin;
                }
                else
                {
                    textBoxMinutes.Text = strMin;
                }
            }
        }
 
        /// <summary>
        /// Each tick reloads every time field from the current clock through InitTimeControls. The
        /// edit handlers disable the timer so that user input survives.
        /// </summary>
        private void timerForSetTimes_Tick(object sender, System.EventArgs e)
        {
            InitTimeControls();
        }





        /// <summary>
        /// Passes the meter's language list to cmcHandler unchanged.
        /// </summary>
        internal void K700Utilities_EventLanguageList(LanguageList tObject)
        {
            cmcHandler.K700Utilities_EventLanguageList(tObject);
        }

        /// <summary>
        /// Passes the selected screen language status to cmcHandler unchanged.
        /// </summary>
        internal void K700Utilities_EventSelectScreenLanguage(LanguageStatus tObject)
        {
            cmcHandler.K700Utilities_EventSelectScreenLanguage(tObject);
        }
    }
}
