/*
 * Runs the out-of-box setup wizard for the meter. It builds one handler per wizard stage, gives
 * them to a setupController, and routes the Back, Next, Cancel and in-panel buttons to that
 * controller or to the handler that owns the click. Each handler reports button state through its
 * buttonStatus event, which onButtonStatusChanged turns into visibility, enabled state and focus.
 * Handlers call the internal Display and On methods to swap panels and show modal error dialogs.
 * Each dialog field doubles as a guard against re-entry while its dialog is open. The flags
 * ErrorClose, finishClose and IsOldVersion decide how FormClosing treats a close before the
 * owner's OutOfBoxClosed callback runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using ELDALIA.K700.UI.K700PCGateway;
using System.Collections.Generic;
using System.IO;
using K700Exception;
using ELDALIA.K700.UI.Reports;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI;
using ELDALIA.K700.UI.OutofBoxSetup;
using K700PCGateway;
using Settings = ELDALIA.K700.UI.Properties.Settings;
using Resources = ELDALIA.K700.UI.Properties.Resources;

namespace K700OutofBox
{
    /// <summary>
    /// Signature of the closing callback; the two flags are the form's launchAdobe and
    /// launchMailstation values, which OnFinished sets from the completion page.
    /// </summary>
    public delegate void outOfBoxDelegate(bool launchAdobe, bool launchMailstation);

    public partial class OutofBoxMain : Form
    {
        #region Variables

        /// <summary>
        /// Raised once from OutofBoxMain_FormClosed and reached from outside only through the
        /// OutOfBoxClosed accessor further down.
        /// </summary>
        private event outOfBoxDelegate outOfBoxClosed;

        /// <summary>
        /// Meter status code compared against the cast K700StatusEnum in AskUserYesNo and
        /// FormClosing to decide which remote key to send.
        /// </summary>
        private const int MechanismCoverOpenStatus = 1002;
        /// <summary>
        /// Key codes passed to K700Utilities.RemoteKeyPress: RetryKey on a confirming answer,
        /// EscKey on a declining one.
        /// </summary>
        private const string RetryKey = "101";
        private const string EscKey = "69";

        #region Handlers

        /// <summary>
        /// Holds every stage handler in a fixed order; the same list is handed to setupController
        /// in the constructor.
        /// </summary>
        internal List<SetupHandler> setupHandlers;
        private setupController mainController;
        private CheckMeterConnectionHandler cmcHandler;
        private InstallAndTestInkHandler inkHandler;
        private AddPostageHandler postageHandler;
        private InitializeMeterHandler initHandler;
        private InstallationCompleteHandler completeHander;
        private ServiceDialogHandler sdHandler;
        private SelectLanguageHandler slhandler;
        private CheckInternetConnectionHandler cicHandler;
        private InstallationCompleteForSimpleHandler completeForSimpleHandler;

        #endregion

        internal bool finishingUp = false;
        /// <summary>
        /// Read only when the form closes, as the arguments of outOfBoxClosed.
        /// </summary>
        internal bool launchAdobe = false;
        internal bool launchMailstation = false;
        /// <summary>
        /// startTime is set when the progress indicator starts with elapsed time on; currentTime is
        /// refreshed on each timer tick.
        /// </summary>
        DateTime startTime;
        DateTime currentTime;
        private bool showElapsedTime;

        #region Dialogs

        private UsbException usb;
        private Warning dlgWarning;
        private MeterError dlgError;
        private ServerException dlgServerException;
        private MeterBusy dlgMeterBusy;
        /// <summary>
        /// Index of the next progress frame, cycling 0 to 12 to match the 13 images in
        /// progressImages.
        /// </summary>
        private int tick;
        private List<Bitmap> progressImages;
        private OOBInternetConnection dlgInternetConnection;
        private AskUserYesNo dlgYesNo;
        /// <summary>
        /// Button that should hold keyboard focus; onButtonStatusChanged moves it when it becomes
        /// disabled.
        /// </summary>
        private K700Button.k700Button focusButton;
        internal OOBDownloadFileFail dlgDownloadFileFail;
        internal OOBSelectLanguage dlgSelectLanguage;

        internal bool bMiddleStatus;
        internal bool bCanGobacktoChooseLanguage;
        /// <summary>
        /// While true, DisplayUSBException(true) shows no USB dialog; DisplayUSBException(false)
        /// resets it.
        /// </summary>
        internal bool rebootInProgress = false;
        /// <summary>
        /// Set just before a close caused by an error answer, so FormClosing skips the
        /// install-not-complete prompt.
        /// </summary>
        internal bool ErrorClose = false;
        /// <summary>
        /// Set on the first Ctrl+F11; this file never clears it, so the service dialog can be
        /// entered only once per form.
        /// </summary>
        private bool isInServiceDialog = false;

        private InstallNotComplete dlgInstallNotComplete;
        private OOBUnableConnectPBServer dlgUnableConnectPBServer;
        private OOBUnableCompleteTransaction dlgUnableCompleteTransaction;
        /// <summary>
        /// Whole-number amount typed on the third add-postage panel, updated on every non-empty
        /// text change, valid or not.
        /// </summary>
        internal double refillPostageAmount = 0;
        private OOBProxyAuthenticationSetting dlgOOBProxyAuthenticationSetting;
        /// <summary>
        /// Set only by OnFinished; FormClosing then records setup as complete instead of asking for
        /// confirmation.
        /// </summary>
        private bool finishClose = false;
        /// <summary>
        /// Set through ReInit; when true, FormClosing closes without the install-not-complete
        /// prompt.
        /// </summary>
        internal bool IsOldVersion = false;

        #endregion

        #endregion Variables

        #region Application Events

        /// <summary>
        /// Order matters: controls must exist before handlers Init against this form, and all
        /// handlers must be wired before the controller and ReInit run.
        /// </summary>
        public OutofBoxMain()
        {
            InitializeComponent();

            // On Windows 2000 only, the icon is replaced from a file next to the executable; a
            // missing file throws here, out of the constructor.
            if (K700Utilities.IsWindows2000())
            {
                string fileName = Application.StartupPath + Path.DirectorySeparatorChar + Settings.Default.FileName_OOBFormIcon_White;

                Icon f = new Icon(fileName);
                this.Icon = f;
            }

            // Loaded before any handler can start the progress timer, whose tick handler indexes
            // this list.
            LoadProgressImages();

            #region init Handlers
          
            // Each handler gets Init(this) and then has its buttonStatus event routed to
            // onButtonStatusChanged, the single place that changes the shared navigation buttons.
            cicHandler = new CheckInternetConnectionHandler();
            cicHandler.Init(this);
            cicHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            cmcHandler = new CheckMeterConnectionHandler();
            cmcHandler.Init(this);
            cmcHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            slhandler = new SelectLanguageHandler();
            slhandler.Init(this);
            slhandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            inkHandler = new InstallAndTestInkHandler();
            inkHandler.Init(this);
            inkHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            postageHandler = new AddPostageHandler();
            postageHandler.Init(this);
            postageHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            initHandler = new InitializeMeterHandler();
            initHandler.Init(this);
            initHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            completeHander = new InstallationCompleteHandler();
            completeHander.Init(this);
            completeHander.buttonStatus += onButtonStatusChanged;

            sdHandler = new ServiceDialogHandler();
            sdHandler.Init(this);
            sdHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            completeForSimpleHandler = new InstallationCompleteForSimpleHandler();
            completeForSimpleHandler.Init(this);
            completeForSimpleHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);


            // This order is the order setupController receives; the controller is created from
            // this list right after.
            setupHandlers = new List<SetupHandler>(
                new SetupHandler[]
                {
                    cicHandler,
                    cmcHandler,
                    slhandler,
                    inkHandler, 
                    postageHandler,
                    initHandler,
                    completeHander,
                    sdHandler,
                    completeForSimpleHandler
                });

            // Created after all handlers are wired but not started here; OutofBoxMain_Shown calls
            // Start once the form is visible.
            mainController = new setupController(setupHandlers);


            // Initial navigation state: Back disabled, Next focused, and focusButton pointing at
            // Next so the fallback logic in onButtonStatusChanged has a starting point.
            this.k700ButtonBack.State = K700Button.K700ButtonState.disabled;
            this.k700ButtonNext.State = K700Button.K700ButtonState.focus;
            this.k700ButtonCancel.State = K700Button.K700ButtonState.normal;
            this.focusButton = this.k700ButtonNext;

            // Moved off-screen so it can take focus when Back and Next are both disabled without
            // being visible.
            this.k700ButtonDummy.Location = new Point(-200, -200);

            #endregion

            // Starts in the reduced layout with the ink, postage and initialize step indicators
            // hidden; another call to ReInit(false) shows them.
            ReInit(true);

            // Static event on the gateway program; removed again in FormClosing so the closed form
            // is not re-localized.
            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
        }

        /// <summary>
        /// Shows one wizard page by hiding every other panel; only controls placed directly on the
        /// form are visited, so nested panels such as panelAddPostage3EnterAmount keep their own
        /// visibility.
        /// </summary>
        internal void DisplayPanel(Panel panel)
        {
            // Non-panel controls such as the step labels and navigation buttons are skipped; a
            // null or nested argument hides every top-level panel.
            foreach (Control control in this.Controls)
            {
                if (control is Panel)
                {
                    if ((Panel)control == panel)
                    {
                        control.Visible = true;
                    }
                    else
                    {
                        control.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the language picker modally; a null dlgSelectLanguage is the guard, and this
        /// method does not clear the field afterward, so a second call does nothing while it stays
        /// set.
        /// </summary>
        internal void DisplaySelectLanguage(LanguageList ll)
        {
            try
            {
                if (dlgSelectLanguage == null)
                {
                    dlgSelectLanguage = new OOBSelectLanguage(ll);

                    DialogResult dg = dlgSelectLanguage.ShowDialog(this);

                    // Any answer other than OK closes the whole wizard, going through FormClosing
                    // with ErrorClose unchanged.
                    if (dg != DialogResult.OK)
                    {
                        this.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.Message);
            }
        }

        /// <summary>
        /// Modal busy notice; the field is non-null only while the dialog is open, so a nested call
        /// during the modal loop is ignored, and failures are swallowed.
        /// </summary>
        internal void ShowMeterBusy()
        {
            try
            {
                if (this.dlgMeterBusy == null)
                {
                    this.dlgMeterBusy = new MeterBusy();

                    this.dlgMeterBusy.ShowDialog(this);
                    this.dlgMeterBusy.Dispose();
                    this.dlgMeterBusy = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Asks the user about a meter status and answers the meter by remote key press; the field
        /// guards against a second prompt while one is open.
        /// </summary>
        internal void AskUserYesNo(K700StatusEnum status)
        {
            try
            {
                if (this.dlgYesNo == null)
                {
                    this.dlgYesNo = new AskUserYesNo();
                    this.dlgYesNo.Status = status;
                    this.dlgYesNo.Owner = this;
                    this.dlgYesNo.ShowDialog();

                    // The result is read before Dispose, because the dialog object is released and
                    // the field cleared before the answer is acted on.
                    DialogResult result = this.dlgYesNo.DialogResult;

                    this.dlgYesNo.Dispose();
                    this.dlgYesNo = null;

                    // Yes sends the retry key; if the status is the cover-open code, the form then
                    // closes as an error close, skipping the confirmation prompt.
                    if (DialogResult.Yes.Equals(result))
                    {
                        K700Utilities.RemoteKeyPress(RetryKey);

                        if ((int)status == MechanismCoverOpenStatus)
                        {
                            this.ErrorClose = true;
                            this.Close();
                        }
                    }
                    else if (DialogResult.No.Equals(result))
                    {
                        // No sends the escape key; for the cover-open code the normal Cancel
                        // button comes back in place of Close. Any other result sends nothing.
                        K700Utilities.RemoteKeyPress(EscKey);

                        if ((int)status == MechanismCoverOpenStatus)
                        {
                            this.k700ButtonCancel.Visible = true;
                            this.k700ButtonClose.Visible = false;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows or dismisses the internet-connection error dialog; toggle true opens it when none
        /// is open, toggle false closes an open one so its pending ShowDialog returns.
        /// </summary>
        internal void DisplayInternetException(bool toggle)
        {
            try
            {
                if (toggle)
                {
                    if (this.dlgInternetConnection == null)
                    {
                        this.k700ButtonCancel.Visible = false;
                        // While the error is up, Cancel is swapped for a Close button at a fixed
                        // position, so the user can leave without going through the wizard.
                        this.k700ButtonClose.Location = new Point(468, 360);
                        this.k700ButtonClose.Visible = true;
                        this.k700ButtonClose.Enabled = true;

                        this.dlgInternetConnection = new OOBInternetConnection();

                        DialogResult result = this.dlgInternetConnection.ShowDialog(this);
                        this.dlgInternetConnection.Dispose();
                        this.dlgInternetConnection = null;

                        // No or Cancel ends setup as an error close; any other answer sends the
                        // retry key to the meter.
                        if (result == DialogResult.No || result == DialogResult.Cancel)
                        {
                            this.ErrorClose = true;
                            this.Close();
                        }
                        else
                        {
                            K700Utilities.RemoteKeyPress(RetryKey);
                        }
                    }
                }
                else
                {
                    // Closing from here ends the modal loop of the call that opened it, which then
                    // disposes and clears the field itself.
                    if (this.dlgInternetConnection != null)
                    {
                        this.dlgInternetConnection.Close();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Variant used while checking connectivity: it disables Back and Next, and instead of a
        /// key press it restarts at the internet-check stage.
        /// </summary>
        internal void DisplayInternetException_ForChecking()
        {
            try
            {
                if (this.dlgInternetConnection == null)
                {
                    this.k700ButtonBack.Enabled = false;
                    this.k700ButtonNext.Enabled = false;
                    this.k700ButtonCancel.Visible = false;
                    // Close takes Cancel's current position rather than the fixed point the other
                    // dialogs use.
                    this.k700ButtonClose.Location = this.k700ButtonCancel.Location;
                    this.k700ButtonClose.Visible = true;
                    this.k700ButtonClose.Enabled = true;

                    this.dlgInternetConnection = new OOBInternetConnection();

                    DialogResult result = this.dlgInternetConnection.ShowDialog(this);
                    this.dlgInternetConnection.Dispose();
                    this.dlgInternetConnection = null;

                    // Only Cancel ends the wizard; every other result sends the controller back to
                    // step 0 of the internet-check handler.
                    if (result == DialogResult.Cancel)
                    {
                        this.ErrorClose = true;
                        this.Close();
                    }
                    else
                    {
                        this.mainController.gotoHandler(HandlerIndexes.CheckInternetConnectionIndex, 0);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same button swap as the connectivity dialog; No closes as an error close, OK restarts
        /// the internet check, and any other result leaves Back and Next disabled with Close
        /// showing.
        /// </summary>
        internal void DisplayUnableConnectToPBServer()
        {
            try
            {
                if (this.dlgUnableConnectPBServer == null)
                {
                    this.k700ButtonBack.Enabled = false;
                    this.k700ButtonNext.Enabled = false;
                    this.k700ButtonCancel.Visible = false;
                    this.k700ButtonClose.Location = this.k700ButtonCancel.Location;
                    this.k700ButtonClose.Visible = true;
                    this.k700ButtonClose.Enabled = true;

                    this.dlgUnableConnectPBServer = new OOBUnableConnectPBServer();

                    DialogResult result = this.dlgUnableConnectPBServer.ShowDialog(this);
                    this.dlgUnableConnectPBServer.Dispose();
                    this.dlgUnableConnectPBServer = null;

                    if (result == DialogResult.No)
                    {
                        this.ErrorClose = true;
                        this.Close();
                    }
                    else if (result == DialogResult.OK)
                    {
                        this.mainController.gotoHandler(HandlerIndexes.CheckInternetConnectionIndex, 0);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Proxy credential dialog; here Retry is the result that closes the wizard as an error
        /// close, while OK restarts the internet check.
        /// </summary>
        internal void DisplayProxyAuthenticationSetting()
        {
            try
            {
                if (this.dlgOOBProxyAuthenticationSetting == null)
                {
                    this.k700ButtonBack.Enabled = false;
                    this.k700ButtonNext.Enabled = false;
                    this.k700ButtonCancel.Visible = false;
                    this.k700ButtonClose.Location = this.k700ButtonCancel.Location;
                    this.k700ButtonClose.Visible = true;
                    this.k700ButtonClose.Enabled = true;

                    this.dlgOOBProxyAuthenticationSetting = new OOBProxyAuthenticationSetting();

                    DialogResult result = this.dlgOOBProxyAuthenticationSetting.ShowDialog(this);
                    this.dlgOOBProxyAuthenticationSetting.Dispose();
                    this.dlgOOBProxyAuthenticationSetting = null;

                    if (result == DialogResult.Retry)
                    {
                        this.ErrorClose = true;
                        this.Close();
                    }
                    else if (result == DialogResult.OK)
                    {
                        this.mainController.gotoHandler(HandlerIndexes.CheckInternetConnectionIndex, 0);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Only No ends the wizard; other results leave Back and Next disabled and the Close button
        /// in Cancel's place.
        /// </summary>
        internal void DisplayOOBUnableCompleteTransaction()
        {
            try
            {
                if (this.dlgUnableCompleteTransaction == null)
                {
                    this.k700ButtonBack.Enabled = false;
                    this.k700ButtonNext.Enabled = false;
                    this.k700ButtonCancel.Visible = false;
                    this.k700ButtonClose.Location = this.k700ButtonCancel.Location;
                    this.k700ButtonClose.Visible = true;
                    this.k700ButtonClose.Enabled = true;

                    this.dlgUnableCompleteTransaction = new OOBUnableCompleteTransaction();

                    DialogResult result = this.dlgUnableCompleteTransaction.ShowDialog(this);
                    this.dlgUnableCompleteTransaction.Dispose();
                    this.dlgUnableCompleteTransaction = null;

                    if (result == DialogResult.No)
                    {
                        this.ErrorClose = true;
                        this.Close();
                    }                    
                }
            }
            catch { }
        }

        /// <summary>
        /// Entry point for both USB loss and USB recovery; false undoes everything true sets up.
        /// </summary>
        internal void DisplayUSBException(bool usbException)
        {
            // Recovery: disposing the USB and install-not-complete dialogs ends their modal loops
            // if they are open, and Cancel replaces Close again.
            if (!usbException)
            {
                rebootInProgress = false;

                if (this.usb != null)
                {
                    this.usb.Dispose();
                    this.usb = null;
                }

                if (dlgInstallNotComplete != null)
                {
                    dlgInstallNotComplete.Dispose();
                    dlgInstallNotComplete = null;
                }

                this.k700ButtonCancel.Visible = true;
                this.k700ButtonClose.Visible = false;
            }
            else
            {
                // Loss: other open dialogs are dismissed first so the USB dialog is the only one
                // the user sees.
                DismissActiveDialog();

                // No dialog appears during a reboot; Cancel and Close are left as they are.
                if (!rebootInProgress)
                {
                    this.k700ButtonCancel.Visible = false;
                    this.k700ButtonClose.Location = new Point(468, 360);
                    this.k700ButtonClose.Visible = true;
                    this.k700ButtonClose.Enabled = true;

                    if (this.usb == null)
                    {
                        try
                        {
                            this.usb = new UsbException();
                            this.usb.ShowDialog(this);

                            // The field is checked again because a recovery call to
                            // DisplayUSBException(false) can dispose and clear it while ShowDialog
                            // is still running; the result is then not read.
                            if (this.usb != null)
                            {
                                DialogResult result = this.usb.DialogResult;
                                this.usb.Dispose();
                                this.usb = null;

                                // No closes the form without ErrorClose, so FormClosing may still
                                // ask whether to abandon setup.
                                if (DialogResult.No.Equals(result))
                                {
                                    this.Close();
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes whichever of these dialogs are open, ending their ShowDialog calls; the
        /// internet, meter-busy and language dialogs are not touched.
        /// </summary>
        private void DismissActiveDialog()
        {
            if (dlgWarning != null)
            {
                dlgWarning.Dispose();
            }

            if (dlgError != null)
            {
                dlgError.Dispose();
            }

            if (dlgServerException != null)
            {
                dlgServerException.Dispose();
            }

            if (dlgYesNo != null)
            {
                dlgYesNo.Dispose();
            }

            if (dlgDownloadFileFail != null)
            {
                dlgDownloadFileFail.Dispose();
            }

            // Only these two fields are cleared here; the others are cleared by the methods that
            // opened them once ShowDialog returns.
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
        /// Hides the progress indicator: whatever toggle holds, it passes false to the
        /// three-argument overload.
        /// </summary>
        internal void ShowProgress(bool toggle)
        {
            Point location = new Point(0, 0);
            ShowProgress(location, false, false);
        }

        /// <summary>
        /// Starts or stops the animated progress label at loc, optionally with an elapsed-time
        /// label below it.
        /// </summary>
        internal void ShowProgress(Point loc, bool toggle, bool showElapsedTime)
        {
            if (toggle)
            {
                // If the timer is already running the call is ignored, so a second start cannot
                // move the label or reset the start time.
                if (!this.timerProgress.Enabled)
                {
                    this.showElapsedTime = showElapsedTime;

                    if (this.showElapsedTime)
                    {
                        this.startTime = DateTime.Now;

                        // The elapsed-time label sits 20 pixels below the progress label; for loc
                        // (100, 200) it goes to (100, 220).
                        this.labelElapsedTime.Location = new Point(loc.X, loc.Y + 20);
                        this.labelElapsedTime.BringToFront();
                        this.labelElapsedTime.Visible = true;
                    }

                    this.labelProgress.Location = loc;
                    this.labelProgress.Visible = true;
                    this.labelProgress.BringToFront();
                    this.timerProgress.Enabled = true;

                }
            }
            else
            {
                // Stopping does not reset tick, so the next start continues from the frame where
                // the animation stopped.
                this.timerProgress.Enabled = false;
                this.labelProgress.Visible = false;
                this.labelElapsedTime.Visible = false;
            }
        }

        /// <summary>
        /// The meter status description is parsed as an integer warning code; a non-numeric
        /// description throws and the warning is silently dropped.
        /// </summary>
        internal void OnMeterWarning(MeterStatus meterStatus)
        {
            try
            {
                this.dlgWarning = new Warning(K700Utilities.GetWarningMessageText(int.Parse(meterStatus.description)));
                this.dlgWarning.ShowDialog(this);
                this.dlgWarning.Dispose();
                this.dlgWarning = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shown only when no internet or server-error dialog is open; OK sends the escape key to
        /// the meter and any other answer closes the wizard.
        /// </summary>
        internal void OnDownloadFileError()
        {
            if (this.dlgInternetConnection == null && this.dlgServerException == null)
            {
                this.dlgDownloadFileFail = new OOBDownloadFileFail();
                this.k700ButtonClose.Location = new Point(468, 360);
                this.k700ButtonClose.Visible = true;
                this.k700ButtonClose.Enabled = true;
                this.k700ButtonCancel.Visible = false;

                // The dialog is disposed and cleared only after the answer is handled, so
                // dlgDownloadFileFail stays set during this.Close() and blocks OnMeterError.
                if (this.dlgDownloadFileFail.ShowDialog(this) == DialogResult.OK)
                {
                    K700Utilities.RemoteKeyPress(EscKey);
                }
                else
                {
                    this.Close();
                }

                this.dlgDownloadFileFail.Dispose();
                this.dlgDownloadFileFail = null;
            }
        }

        /// <summary>
        /// Suppressed while an internet, server-error or download-failure dialog is open, so one
        /// failure does not stack several dialogs.
        /// </summary>
        internal void OnMeterError(MeterStatus meterStatus)
        {
            try
            {
                if (this.dlgInternetConnection == null && this.dlgServerException == null && this.dlgDownloadFileFail == null)
                {
                    this.dlgError = new MeterError(meterStatus);
                    this.k700ButtonClose.Location = new Point(468, 360);
                    this.k700ButtonClose.Visible = true;
                    this.k700ButtonClose.Enabled = true;
                    this.k700ButtonCancel.Visible = false;
                    DialogResult result = this.dlgError.ShowDialog(this);
                    this.dlgError.Dispose();
                    this.dlgError = null;


                    // Yes ends setup as an error close; other answers leave the Close button in
                    // place of Cancel.
                    if (DialogResult.Yes.Equals(result))
                    {
                        this.ErrorClose = true;
                        this.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The field stays set until the dialog closes, which blocks OnDownloadFileError and
        /// OnMeterError meanwhile; afterwards the meter status is requested again.
        /// </summary>
        internal void OnServerException(MeterCommandResult obj)
        {
            try
            {
                this.dlgServerException = new ServerException(obj);
                this.dlgServerException.ShowDialog();
                this.dlgServerException.Dispose();
                this.k700ButtonClose.Location = new Point(468, 360);
                this.k700ButtonClose.Visible = true;
                this.k700ButtonClose.Enabled = true;
                this.k700ButtonCancel.Visible = false;
                this.dlgServerException = null;

                K700Utilities.GetMeterStatus();
            }
            catch
            {
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Shared by Back, Next and Cancel; anything other than Back or Next is treated as Cancel.
        /// </summary>
        private void OnButtonClicked(object sender, EventArgs e)
        {
            if (sender.Equals(this.k700ButtonBack))
            {
                this.mainController.previous();
            }
            else if (sender.Equals(this.k700ButtonNext))
            {
                this.mainController.next();
            }
            else
            {
                // Cancel on the completion stage still creates the user-guide shortcut if the
                // checkbox asked for it, then closes through FormClosing.
                if (this.mainController.CurrentHandler is InstallationCompleteHandler)
                {
                    if (K700Utilities.bUserGuideShortcutOnDesktop)
                    {
                        K700Utilities.CreateShortcutForUserGuide();
                    }
                }

                this.Close();
            }
        }

        /// <summary>
        /// Applies a handler's request for the three navigation buttons: null leaves a button
        /// alone, Resources.Status_Hide hides it, and any other text must parse with bool.Parse as
        /// its enabled state.
        /// </summary>
        private void onButtonStatusChanged(string backButton, string nextButton, string cancelButton)
        {

            // Example: ("False", "True", null) shows Back disabled, shows Next enabled and leaves
            // Cancel unchanged; text such as "yes" would throw FormatException.
            if (nextButton != null)
            {
                if (!nextButton.Equals(Resources.Status_Hide))
                {
                    if (this.k700ButtonNext.Visible == false)
                    {
                        this.k700ButtonNext.Visible = true;
                    }

                    this.k700ButtonNext.Enabled = bool.Parse(nextButton);
                }
                else
                {
                    this.k700ButtonNext.Visible = false;
                }
            }

            if (backButton != null)
            {
                if (!backButton.Equals(Resources.Status_Hide))
                {
                    if (this.k700ButtonBack.Visible == false)
                    {
                        this.k700ButtonBack.Visible = true;
                    }

                    this.k700ButtonBack.Enabled = bool.Parse(backButton);
                }
                else
                {
                    this.k700ButtonBack.Visible = false;
                }
            }

            if (cancelButton != null)
            {
                // Bringing Cancel back from hidden also hides the Close button that error dialogs
                // put in its place.
                if (!cancelButton.Equals(Resources.Status_Hide))
                {
                    if (this.k700ButtonCancel.Visible == false)
                    {
                        this.k700ButtonCancel.Visible = true;
                        this.k700ButtonClose.Visible = false;
                    }

                    this.k700ButtonCancel.Enabled = bool.Parse(cancelButton);
                }
                else
                {
                    this.k700ButtonCancel.Visible = false;
                }
            }
            
            // Keeps keyboard focus on a usable button: Next first, then Back, otherwise the
            // off-screen dummy.
            if (!this.focusButton.Enabled)
            {
                if (this.k700ButtonNext.Enabled)
                {
                    this.k700ButtonNext.Select();
                    this.focusButton = this.k700ButtonNext;
                }
                else if (this.k700ButtonBack.Enabled)
                {
                    this.k700ButtonBack.Select();
                    this.focusButton = this.k700ButtonBack;
                }
                else
                {
                    this.focusButton = this.k700ButtonDummy;
                    this.k700ButtonDummy.Select();
                }
            }
        }

        /// <summary>
        /// The ink Yes and No buttons only forward the answer to the ink handler.
        /// </summary>
        private void k700ButtonInkYes_ButtonClick(object sender, EventArgs e)
        {
            this.inkHandler.OnButtonClickInk(true);
        }

        private void k700ButtonInkNo_ButtonClick(object sender, EventArgs e)
        {
            this.inkHandler.OnButtonClickInk(false);
        }
        
        /// <summary>
        /// Loads the 13 animation frames; the array is built before AddRange, so one unreadable
        /// file leaves the list empty.
        /// </summary>
        private void LoadProgressImages()
        {
            try
            {
                this.progressImages = new List<Bitmap>();
                this.progressImages.AddRange(
                    new Bitmap[]
                    {
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_2)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_3)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_4)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_5)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_6)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_7)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_8)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_9)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_10)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_11)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_12)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_13)),
                        new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageProgressionBar_14))
                    }
                );

            }
            catch (Exception ex)
            {
                // The failure is both logged and shown in a message box; the wizard carries on
                // without frames.
                string result = "Error : " + ex.Message + "From : " + ex.Source + "StackTrace: " + ex.StackTrace;
                K700Utilities.WriteMessage(result);
                MessageBox.Show(result);
            }
        }

        /// <summary>
        /// Runs every 500 ms while the progress indicator is shown.
        /// </summary>
        private void timerProgress_Tick(object sender, EventArgs e)
        {
            if (showElapsedTime)
            {
                currentTime = DateTime.Now;
                TimeSpan ts = currentTime.Subtract(startTime);

                // Only the minute and second parts of the span are shown: after 1 h 2 min 5 s the
                // text uses 2 and 5.
                this.labelElapsedTime.Text = K700Utilities.GetResource(Resources.Infor_ElapsedTimeMinSec, ts.Minutes.ToString(), ts.Seconds.ToString());
            }

            // Needs all 13 frames: tick runs 0 to 12 and wraps when it reaches 13, one full cycle
            // taking 6.5 seconds.
            this.labelProgress.Image = progressImages[this.tick];
            this.tick++;
            if (this.tick == 13)
            {
                this.tick = 0;
            }

            // DoEvents pumps pending messages here, so other event handlers can run inside this
            // tick.
            Application.DoEvents();
        }

       
        /// <summary>
        /// Shared by Print Receipt and Skip; both are disabled first so a second click cannot run
        /// this twice.
        /// </summary>
        private void OnPrintReceipt(object sender, EventArgs e)
        {
            k700ButtonPrintReceipt.Enabled = false;
            k700ButtonSkip.Enabled = false;
            // Only Print Receipt prints; both buttons then let the postage handler move on.
            if (sender.Equals(this.k700ButtonPrintReceipt))
            {
                K700Utilities.PrintReceipt();
            }

            this.postageHandler.OnPrintReceipt();
            
        }

        /// <summary>
        /// Yes passes true; No2 or any other sender passes false.
        /// </summary>
        private void OnTestPrintOk(object sender, EventArgs e)
        {
            if (sender.Equals(this.k700ButtonYes2))
            {
                this.inkHandler.OnTestPatternOK(true);
            }
            else
            {
                this.inkHandler.OnTestPatternOK(false);
            }
        }

        /// <summary>
        /// Records the completion-page choice in the launch flags, then closes as a finished run.
        /// </summary>
        private void OnFinished(object sender, EventArgs e)
        {
            try
            {
                if (K700Utilities.bUserGuideShortcutOnDesktop)
                {
                    K700Utilities.CreateShortcutForUserGuide();
                }

                // The checks run in this order, so a Learn choice in either completion panel wins
                // over the Use and View choices.
                if (radioButtonLearnFullUI.Checked || radioButtonLearnProxyOnly.Checked)
                {
                    this.launchAdobe = true;
                }
                else if (radioButtonUseFullUI.Checked)
                {
                    this.launchMailstation = true;
                }
                else if (radioButtonViewProxyOnly.Checked)
                {
                    this.launchMailstation = false;
                    OOBIconMenuView dlgIconMenus = new OOBIconMenuView();
                    dlgIconMenus.ShowDialog(this);
                }

                // Set before Close so FormClosing marks setup complete instead of asking for
                // confirmation.
                finishClose = true;
                this.Close();
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Loads the wizard artwork from the application data folder; all loads share one try, so
        /// the first missing file stops the rest and only a log entry remains.
        /// </summary>
        private void OutofBoxMain_Load(object sender, EventArgs e)
        {
            this.pictureBoxInstallSoftware.Image = (Image)ELDALIA.K700.UI.OutofBoxSetup.Properties.Resources.ListCheck;

            try
            {
                this.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardBackBoxTitle);
                panelConnectMeter1.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardUSBConect);

                // For the listed UI languages the power-connection page gets its picture and a
                // short text box without scrollbars; other languages use a taller, scrollable box
                // and no picture.
                if (ELDALIA.K700.UI.Properties.Settings.Default.LanguageList_NeedImageInOOBConnectPower.Contains(Thread.CurrentThread.CurrentUICulture.Name))
                {
                    panelConnectMeter2.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardPowerConect);
                    labelCom_CMC_2_2.Height = 97;
                    labelCom_CMC_2_2.ScrollBars = ScrollBars.None;
                }
                else
                {
                    panelConnectMeter2.BackgroundImage = null;
                    labelCom_CMC_2_2.Height = 240;
                    labelCom_CMC_2_2.ScrollBars = ScrollBars.Vertical;
                }

                panelConnectMeterAttachScale.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardScaleInstall);
                
                panelInstallInk1.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardInk1);
                panelInstallInk2.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardInk2);
                panelInstallInk3.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardInk3);
                panelInstallInk4.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardInk4);
                panelInstallInk5.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardInk5);
                panelInstallInk6.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardInk6);
                panelInstallInk7.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardInk7);
                panelInstallInk10.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardPrint);
                panelInstallInk11.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardRemoveEnv);
                panelInstallInk12.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.WizardTest);

                // The icon file is turned into a bitmap for the picture on the proxy-only, no-demo
                // completion page.
                string fileName = Application.StartupPath + "\\" + Settings.Default.IconNormal;
                Icon bk = new Icon(fileName);
                this.pictureBoxInstallationCompleteProxyOnlyNoDemos.Image = (Image)(bk.ToBitmap());
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.Message);
            }
        }

        /// <summary>
        /// The main program window is hidden and the controller started only once this form is on
        /// screen.
        /// </summary>
        private void OutofBoxMain_Shown(object sender, EventArgs e)
        {
            K700Utilities.mainProgram.HideForm();
            this.mainController.Start(this);
            this.Activate();
        }

        /// <summary>
        /// Decides whether a close goes ahead; setting e.Cancel keeps the wizard open.
        /// </summary>
        private void OutofBoxMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // This runs before the close can be cancelled below, so a form that stays open
                // after a cancelled close no longer gets language changes.
                ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent -= new ChangeLanguageDelegate(Program_ChangeLanguageEvent);


                    // Once setup is recorded as complete, every close passes without questions.
                    if (!K700Utilities.OutofBoxComplete)
                    {
                        // finishClose comes only from OnFinished; in that case the else branch
                        // marks setup complete.
                        if (!finishClose)
                        {
                            if (!this.ErrorClose)
                            {
                                // A plain user close asks for confirmation, except in the
                                // old-version layout or when the dialog is already open.
                                if (!IsOldVersion && dlgInstallNotComplete == null)
                                {
                                    dlgInstallNotComplete = new InstallNotComplete();
                                    dlgInstallNotComplete.ShowDialog(this);

                                    // Re-checked because DisplayUSBException(false) can dispose
                                    // and clear this dialog during its modal loop; the close then
                                    // goes ahead with no answer read.
                                    if (dlgInstallNotComplete != null)
                                    {
                                        DialogResult result = dlgInstallNotComplete.DialogResult;
                                        dlgInstallNotComplete.Close();
                                        dlgInstallNotComplete.Dispose();
                                        dlgInstallNotComplete = null;

                                        // Yes lets the close proceed, sending the retry key first
                                        // when the meter reports the cover-open code.
                                        if (result == DialogResult.Yes)
                                        {
                                            if ((int)K700Utilities.K700MeterStatus.status == MechanismCoverOpenStatus)
                                            {
                                                K700Utilities.RemoteKeyPress(RetryKey);
                                            }
                                        }
                                        else
                                        {
                                            // Any other answer cancels the close, sends the escape
                                            // key for the cover-open code, restores Cancel and
                                            // puts focus on the first enabled button.
                                            e.Cancel = true;

                                            if ((int)K700Utilities.K700MeterStatus.status == MechanismCoverOpenStatus)
                                            {
                                                K700Utilities.RemoteKeyPress(EscKey);
                                            }

                                            this.k700ButtonCancel.Visible = true;
                                            this.k700ButtonClose.Visible = false;
                                            this.k700ButtonClose.Enabled = false;

                                            if (this.k700ButtonNext.Enabled)
                                            {
                                                this.k700ButtonNext.Select();
                                            }
                                            else if (this.k700ButtonBack.Enabled)
                                            {
                                                this.k700ButtonBack.Select();
                                            }
                                            else
                                            {
                                                this.k700ButtonDummy.Select();
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Error closes need no prompt; only the cover-open code gets the
                                // retry key.
                                if ((int)K700Utilities.K700MeterStatus.status == MechanismCoverOpenStatus)
                                {
                                    K700Utilities.RemoteKeyPress(RetryKey);
                                }
                            }
                        }
                        else
                        {
                            // The finished path is the only place in this file that sets
                            // OutofBoxComplete.
                            K700Utilities.OutofBoxComplete = true;
                        }
                    }
                
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Releases the meter, stops and drops the controller, then tells the owner which program
        /// to launch.
        /// </summary>
        private void OutofBoxMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // After this the controller is null, which SelectHandler guards against.
                K700Utilities.ReleaseMeter();

                if (this.mainController != null)
                {
                    this.mainController.Stop();
                    this.mainController = null;
                }

                // The flags passed are whatever OnFinished set; other closes pass the defaults,
                // false and false.
                if (this.outOfBoxClosed != null)
                {
                    this.outOfBoxClosed(this.launchAdobe, this.launchMailstation);
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.Message);
            }
        }

        /// <summary>
        /// Internal accessor over the private event, so only this assembly can subscribe.
        /// </summary>
        internal event outOfBoxDelegate OutOfBoxClosed
        {
            add
            {
                this.outOfBoxClosed += value;
            }

            remove
            {
                this.outOfBoxClosed -= value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Ctrl+F11 enters the service dialog; KeyPreview is on, so the form sees the keys before
        /// the focused control.
        /// </summary>
        private void OutofBoxMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The flag is set before the stage check, so pressing the keys at any other stage
                // also blocks later use.
                if (e.Control && (e.KeyCode == Keys.F11) && !this.isInServiceDialog)
                {
                    this.isInServiceDialog = true;

                    // Allowed only before any stage is current or while on the meter-connection
                    // stage; the controller's current handler is then replaced and the assemble
                    // panel shown.
                    if (this.mainController.CurrentHandler == null
                            || this.mainController.CurrentHandler.Equals(this.cmcHandler))
                    {
                        mainController.CurrentHandler = this.sdHandler;
                        sdHandler.DisplayPanel((int)Handler_11_ServiceDialog.PanelAssemble);
                    }
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        #endregion


        /// <summary>
        /// Enter or Space on a completion radio button finishes the wizard as if Finished were
        /// clicked.
        /// </summary>
        private void radioButton_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' || e.KeyChar == ' ')
            {
                this.OnFinished(sender, e);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Closes with the current ErrorClose value, so FormClosing decides whether to prompt.
        /// </summary>
        private void k700ButtonClose_ButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void panelInstallInk6_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Read-only access to the controller and two handlers for other classes in this assembly.
        /// </summary>
        internal setupController K700MainController
        {
            get
            {
                return mainController;
            }
        }

        internal CheckMeterConnectionHandler K700cmcHandler
        {
            get
            {
                return cmcHandler;
            }
        }

        internal InstallAndTestInkHandler K700inkHandler
        {
            get
            {
                return inkHandler;
            }
        }

        /// <summary>
        /// Re-applies localized resources to this form when the program switches language.
        /// </summary>
        void Program_ChangeLanguageEvent()
        {
            K700Utilities.ApplyResource(this);
        }
        /// <summary>
        /// Shows the icon menu view, then closes without setting finishClose, so FormClosing treats
        /// this as an unfinished close.
        /// </summary>
        private void k700ButtonOverview_ButtonClick(object sender, EventArgs e)
        {
            launchMailstation = false;
            OOBIconMenuView dlgIconMenus = new OOBIconMenuView();
            dlgIconMenus.ShowDialog(this);
            this.Close();
        }

        /// <summary>
        /// Balance and refill-amount notifications are passed straight to the postage handler.
        /// </summary>
        internal void OnAccountBalances(MeterBalances meterBalances)
        {
            postageHandler.OnAccountBalances(meterBalances);
        }

        internal void K700Utilities_EventCurrentRefillAmount(string tObject)
        {
            postageHandler.K700Utilities_EventCurrentRefillAmount(tObject);
        }

        /// <summary>
        /// Clicking the box or the label beside it puts the caret in the amount box.
        /// </summary>
        private void textBoxAddPostage3AmountValue_Click(object sender, EventArgs e)
        {
            this.textBoxAddPostage3AmountValue.Select();
        }

        private void labelAddPostage3Cents_Click(object sender, EventArgs e)
        {
            this.textBoxAddPostage3AmountValue.Select();
        }

        /// <summary>
        /// Only digits and Backspace can be typed; pasted text skips this check, which is why
        /// TextChanged parses again.
        /// </summary>
        private void textBoxAddPostage3AmountValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsDigit(e.KeyChar))
                && (e.KeyChar != (char)Keys.Back))
            {
                e.Handled = true;
                return;
            }

            e.Handled = false;
        }

        /// <summary>
        /// Validates the typed amount on every change and drives the Next button from it.
        /// </summary>
        private void textBoxAddPostage3AmountValue_TextChanged(object sender, EventArgs e)
        {
            // An empty box is neutral, not an error: normal colors, Next disabled and
            // refillPostageAmount left as it was.
            if (this.textBoxAddPostage3AmountValue.Text != "")
            {
                int value;
                // Text that does not parse, such as a number too large for int, counts as 0 and so
                // fails the range check.
                if (!int.TryParse(this.textBoxAddPostage3AmountValue.Text, out value))
                {
                    value = 0;
                }
                refillPostageAmount = (double)value;

                // Valid range is 1 to refillMaxAmount inclusive: with a maximum of 500, "500"
                // enables Next and "501" does not.
                if (value > 0 && value <= K700Utilities.configInfo.MeterInfo.refillMaxAmount)
                {
                    this.panelAddPostage3EnterAmount.BackColor = SystemColors.Window;
                    this.textBoxAddPostage3AmountValue.BackColor = SystemColors.Window;
                    this.labelAddPostage3Cents.BackColor = SystemColors.Window;
                    this.k700ButtonNext.Enabled = true;
                }
                else
                {
                    // Out-of-range input turns the entry area pink, beeps and disables Next;
                    // refillPostageAmount still holds the rejected value.
                    this.panelAddPostage3EnterAmount.BackColor = Color.Pink;
                    this.textBoxAddPostage3AmountValue.BackColor = Color.Pink;
                    this.labelAddPostage3Cents.BackColor = Color.Pink;
                    Console.Beep();
                    this.k700ButtonNext.Enabled = false;
                }
            }
            else
            {
                this.panelAddPostage3EnterAmount.BackColor = SystemColors.Window;
                this.textBoxAddPostage3AmountValue.BackColor = SystemColors.Window;
                this.labelAddPostage3Cents.BackColor = SystemColors.Window;
                this.k700ButtonNext.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the configured completion URL with the system's default handler; any failure is
        /// ignored.
        /// </summary>
        private void linkLabelLandingToPB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(ELDALIA.K700.UI.Properties.Settings.Default.UK_InstallationComplete_URL);
            }
            catch
            { }
        }

        /// <summary>
        /// All four completion-page checkboxes share this one flag, so whichever was toggled last
        /// decides whether the shortcut is created.
        /// </summary>
        private void checkBoxICUserGuide_CheckedChanged(object sender, EventArgs e)
        {
            K700Utilities.bUserGuideShortcutOnDesktop = ((CheckBox)sender).Checked;
        }

        /// <summary>
        /// Choosing either radio option on a completion page enables the Finished button.
        /// </summary>
        private void radioButton_Click(object sender, EventArgs e)
        {
            k700ButtonFinished.Enabled = true;
        }

        /// <summary>
        /// Switches between the reduced and full step list; isOldVersion true hides the ink,
        /// postage and initialize indicators and also turns off the close prompt in FormClosing.
        /// </summary>
        internal void ReInit(bool isOldVersion)
        {
            this.IsOldVersion = isOldVersion;
            bool en = !isOldVersion;

            this.pictureBoxInstallInk.Visible = en;
            this.pictureBoxAddPostageToMeter.Visible = en;
            this.pictureBoxInitializeMeter.Visible = en;

            this.labelCom_InstallandTestInk.Visible = en;
            this.labelCom_AddPostageToMeter.Visible = en;
            this.labelCom_InitializeMeter.Visible = en;
        }

        private void checkBoxCom_ICForSimpleUserGuide_CheckedChanged(object sender, EventArgs e)
        {
            K700Utilities.bUserGuideShortcutOnDesktop = ((CheckBox)sender).Checked;
        }

        /// <summary>
        /// Forwards a meter status to the controller; does nothing after FormClosed has cleared it.
        /// </summary>
        internal void SelectHandler(K700StatusEnum status)
        {
            if (mainController != null)
            {
                mainController.SelectHandler(status);
            }
        }

        /// <summary>
        /// The disposed flag makes a second call a no-op, so base.Dispose runs once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {

                    // Only custom buttons placed directly on the form are disposed here, before
                    // base.Dispose releases the remaining controls.
                    foreach (Control c in Controls)
                    {
                        if (c is K700Button.k700Button)
                        {
                            c.Dispose();
                        }
                    }

                    if (components != null)
                    {
                        components.Dispose();
                    }

                }

                base.Dispose(disposing);
            }
            // Set outside the check, so it also holds after a first call with disposing false.
            this.disposed = true;
        }

        private bool disposed;
  
    }
}
