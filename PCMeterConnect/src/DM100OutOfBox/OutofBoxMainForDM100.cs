/*
 * Runs a multi-step setup screen in a WinForms form that owns the shared Back, Next and Cancel
 * buttons, one panel per screen, and an animated progress indicator. The constructor builds nine
 * setup handler objects, calls Init(this) on each so they can reach the form, routes every
 * handler's buttonStatus event into onButtonStatusChanged, and passes the same list to a
 * setupControllerForDM100. DisplayPanel switches screens by showing one top-level panel and hiding
 * the others. ShowProgress starts or stops a timer whose ticks cycle through bitmaps loaded once
 * at construction and can also show elapsed time. Internal flags, values and controls let any
 * assembly code holding the form, including the handlers given it through Init, read and change
 * its state.
 */
namespace DM100OutOfBox
{
    using DLAFileUploadService;
    using K700;
    using K700.Core;
    using K700.Core.MeterInterface;
    using K700Button;
    using K700OutofBox;
    using ELDALIA.K700.UI;
    using ELDALIA.K700.UI.K700PCGateway;
    using K700PCGateway;
    using ELDALIA.K700.UI.OTA;
    using ELDALIA.K700.UI.Plugins;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public partial class OutofBoxMainForDM100 : Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Built in the constructor in a fixed order: internet check, meter check, print head, ink,
        /// data center, postage transfer, finalize, accessories, and the old-version internet
        /// check. The controller receives this same list object.
        /// </summary>
        internal List<SetupHandlerForDM100> setupHandlers;
        /// <summary>
        /// Created only after setupHandlers is complete, because it is constructed from that list.
        /// </summary>
        private setupControllerForDM100 mainController;

        /// <summary>
        /// Each handler is also kept in its own field so the constructor can initialise it and
        /// subscribe to its buttonStatus event before the list is built.
        /// </summary>
        private CheckInternetConnectionHandler cicHandler;
        private CheckMeterConnectionHandler cmcHandler;
        private InstallPrintHeadHandler iphHandler;
        private InstallInkCartridgeHandler iicHandler;
        private ContactDataCenterHandler cdcHandler;
        private TransferPostageToMeterHandler tpmHandler;
        private FinalizeInstallationHandler fiHandler;
        private SetupAccessoriesHandler saHandler;
        /// <summary>
        /// Variant of the internet-check handler. It is set up like the others and placed last in
        /// setupHandlers.
        /// </summary>
        private OldVerCheckInternetConnectionHandler oldverCICHandler;
        private UsbException usb;
        private ServerException dlgServerException;
        private MeterBusy dlgMeterBusy;
        private ELDALIA.K700.UI.K700PCGateway.AskUserYesNo dlgYesNo;
        private OOBInternetConnection dlgInternetConnection;
        internal OOBDownloadFileFail dlgDownloadFileFail;
        private Warning dlgWarning;
        private MeterError dlgError;
        private OOBUnableConnectPBServer dlgUnableConnectPBServer;
        private OOBUnableCompleteTransaction dlgUnableCompleteTransaction;
        private OOBProxyAuthenticationSetting dlgOOBProxyAuthenticationSetting;
        /// <summary>
        /// Index of the next frame to show from progressImages. timerProgress_Tick wraps it back to
        /// 0 when it reaches shownImageNumber. It is not reset when the indicator stops, so a
        /// restarted animation resumes where it left off if the index is still in range.
        /// </summary>
        private int tick;
        /// <summary>
        /// Frames filled by LoadProgressImages, 13 when loading succeeds. The short animation
        /// cycles the first 9 and the long one all 13.
        /// </summary>
        private List<Bitmap> progressImages;
        /// <summary>
        /// Set when an elapsed-time display starts. Each tick subtracts it from currentTime to
        /// produce the label text.
        /// </summary>
        private DateTime startTime;
        private DateTime currentTime;
        /// <summary>
        /// Copied from the ShowProgress argument each time the indicator starts. It decides whether
        /// each tick also refreshes labelElapsedTime.
        /// </summary>
        private bool showElapsedTime;
        /// <summary>
        /// Number of frames in the current cycle: 9 for the short indicator, 13 for the long one,
        /// set by ShowProgress.
        /// </summary>
        private int shownImageNumber;
        /// <summary>
        /// Button the form treats as focused. onButtonStatusChanged moves focus elsewhere when this
        /// button becomes disabled.
        /// </summary>
        private k700Button focusButton;
        private bool disposed;

        internal event outOfBoxDelegateForDM100 OutOfBoxClosedForDM100;

        /// <summary>
        /// These members are internal, so any code in the assembly that holds this form, including
        /// the handlers passed it through Init, can read and set them.
        /// </summary>
        internal bool finishingUp;
        internal bool launchMailstation;
        internal bool rebootInProgress;
        internal bool ErrorClose;
        internal double refillPostageAmount;
        internal int scaleLocationCode;
        private DMOOBInstallNotComplete dlgInstallNotComplete;
        private DM100UpdateAvailable dlgUpdateAvailable;
        private BuziMessageBox dlgBuziMessageBox;

        internal bool bCanGobacktoChooseLanguage;
        internal bool IsEnterScaleCodeShown;
        internal bool ClickBackToPrevious;
        private bool finishClose;
        internal bool IsOldVersion;

        #region Set Time Controls

        /// <summary>
        /// Identifies which part of the time editor is selected. The values are numbered 0 to 2 in
        /// the order hours, minutes, AM/PM.
        /// </summary>
        private enum SetTimeControls
        {
            Hours = 0,
            Minutes = 1,
            AMorPM = 2
        }

        /// <summary>
        /// The time editor starts with the hours part selected.
        /// </summary>
        private SetTimeControls iSelectedText = SetTimeControls.Hours;

        #endregion

        public OutofBoxMainForDM100()
        {
            // Must run first: every later step reads or changes controls that InitializeComponent
            // creates.
            InitializeComponent();

            // Only on Windows 2000 is the icon replaced by one loaded from a file in the startup
            // folder; on other systems the form keeps the icon set by InitializeComponent.
            if (K700Utilities.IsWindows2000())
            {
                string temp = Application.StartupPath + Path.DirectorySeparatorChar + ELDALIA.K700.UI.Properties.Settings.Default.FileName_OOBFormIcon_White;
                Icon icon = new Icon(temp);
                this.Icon = icon;
            }
            // Frames are loaded once per form. A load failure is logged and shown in a message box
            // but does not stop construction.
            LoadProgressImages();

            // Each handler follows the same three steps: create it, give it this form through
            // Init, and route its buttonStatus event to onButtonStatusChanged. All nine therefore
            // share one path for changing the navigation buttons.
            cicHandler = new CheckInternetConnectionHandler();
            cicHandler.Init(this);
            cicHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            cmcHandler = new CheckMeterConnectionHandler();
            cmcHandler.Init(this);
            cmcHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            iphHandler = new InstallPrintHeadHandler();
            iphHandler.Init(this);
            iphHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            iicHandler = new InstallInkCartridgeHandler();
            iicHandler.Init(this);
            iicHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            cdcHandler = new ContactDataCenterHandler();
            cdcHandler.Init(this);
            cdcHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            tpmHandler = new TransferPostageToMeterHandler();
            tpmHandler.Init(this);
            tpmHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            fiHandler = new FinalizeInstallationHandler();
            fiHandler.Init(this);
            fiHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            saHandler = new SetupAccessoriesHandler();
            saHandler.Init(this);
            saHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            oldverCICHandler = new OldVerCheckInternetConnectionHandler();
            oldverCICHandler.Init(this);
            oldverCICHandler.buttonStatus += new ButtonStatus(onButtonStatusChanged);

            // The handler order here is the order the controller receives.
            setupHandlers = new List<SetupHandlerForDM100> { cicHandler, cmcHandler, iphHandler, iicHandler, cdcHandler, tpmHandler, fiHandler, saHandler, oldverCICHandler };

            mainController = new setupControllerForDM100(setupHandlers);

            // Initial navigation state: Back disabled, Next focused, Cancel normal. focusButton is
            // set to Next to match, so the first focus check in onButtonStatusChanged starts from
            // the right button.
            k700ButtonBack.State = K700ButtonState.disabled;
            k700ButtonNext.State = K700ButtonState.focus;
            k700ButtonCancel.State = K700ButtonState.normal;
            focusButton = k700ButtonNext;

            // Moving the dummy button off-screen lets it take focus without being seen, as the
            // last fallback when neither Next nor Back is enabled.
            k700ButtonDummy.Location = new Point(-200, -200);

            InitTimeControls();

            // The scale code area starts in plain value-entry mode. The detail-selection panel
            // stays hidden and the combo box offers the integers 0 to 31.
            panelSCDetailSelect.Visible = false;
            panelSCInputValue.Visible = true;
            comboBoxSCInputValue.Items.Clear();
            for (int i = 0; i < 32; i++)
            {
                comboBoxSCInputValue.Items.Add(i);
            }
            // Index 15 selects the item 15, because items were added in order starting at 0.
            comboBoxSCInputValue.SelectedIndex = 15;

            ReInit(true);

            // Subscribes to a static event so the form's text is re-applied whenever the language
            // changes while the form exists.
            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
        }


        /// <summary>
        /// Shows exactly one panel by walking only the form's direct child controls: the matching
        /// panel becomes visible and every other Panel is hidden. Panels nested inside other
        /// controls are not touched, and non-panel controls keep their visibility. Subclasses such
        /// as FlowLayoutPanel also count as Panel here. Passing null, or a panel that is not a
        /// direct child, hides every top-level panel.
        /// </summary>
        internal void DisplayPanel(Panel panel)
        {
            // iterate through all components in this form looking for components of Panel type
            foreach (Control ct in this.Controls)
            {
                if (ct is Panel)
                {
                    // when the component is the same as the argument, make it visible, otherwise invisible
                    if ((Panel)ct == panel)
                    {
                        ct.Visible = true;
                    }
                    else
                    {
                        ct.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Re-applies localized resources to the whole form when the static language-change event
        /// fires.
        /// </summary>
        private void Program_ChangeLanguageEvent()
        {
            K700Utilities.ApplyResource(this);
        }





        /// <summary>
        /// Forwards to the full overload with toggle set to false at location (0, 0). That call
        /// disables the timer and hides both the progress label and the elapsed-time label.
        /// </summary>
        internal void ShowProgress(bool toggle)
        {
            Point loc = new Point(0, 0);
            ShowProgress(loc, false, false, true);
        }

        /// <summary>
        /// With toggle true, the call starts the indicator only if the timer is not already
        /// running. A second start call does not move, resize or restart it. With toggle false, the
        /// timer is disabled and both labels are hidden, but tick keeps its value.
        /// </summary>
        internal void ShowProgress(Point loc, bool toggle, bool showElapsedTime, bool NeedLong)
        {
            if (toggle)
            {
                if (timerProgress.Enabled == false)
                {
                    // Chooses the label width and cycle length: short gives 165 pixels and 9
                    // frames, long gives 249 pixels and 13 frames.
                    if (NeedLong == false)
                    {
                        labelProgress.Size = new Size(165, 20);
                        this.shownImageNumber = 9;
                    }
                    else
                    {
                        labelProgress.Size = new Size(249, 20);
                        this.shownImageNumber = 13;
                    }
                    // Keeps tick inside the new cycle. Example: a long animation stopped at tick
                    // 11, then restarted as short, gives 11 >= 9, so it restarts at frame 0.
                    if (tick >= this.shownImageNumber)
                    {
                        tick = 0;
                    }
                    this.showElapsedTime = showElapsedTime;
                    if (this.showElapsedTime)
                    {
                        // The start time is captured only when a new elapsed display begins. The
                        // elapsed label sits 20 pixels below the progress label's location.
                        startTime = DateTime.Now;
                        labelElapsedTime.Location = new Point(loc.X, loc.Y + 20);
                        labelElapsedTime.BringToFront();
                        labelElapsedTime.Visible = true;
                    }

                    labelProgress.Location = loc;
                    labelProgress.Visible = true;
                    labelProgress.BringToFront();
                    // Enabling the timer last means the first tick already sees the chosen size,
                    // frame count and location.
                    timerProgress.Enabled = true;
                }
            }
            else
            {
                timerProgress.Enabled = false;
                labelProgress.Visible = false;
                labelElapsedTime.Visible = false;
            }
        }

        /// <summary>
        /// Builds all 13 frames from files in the application data folder, named by settings, and
        /// wraps each in a new Bitmap. The whole array is built before AddRange runs, so if any
        /// file fails to load, no frame is added and the list stays empty.
        /// </summary>
        private void LoadProgressImages()
        {
            try
            {
                progressImages = new List<Bitmap>();
                progressImages.AddRange(new Bitmap[]{
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_2)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_3)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_4)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_5)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_6)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_7)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_8)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_9)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_10)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_11)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_12)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_13)),
                new Bitmap(Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder+ ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_14))});
            }
            catch (Exception e)
            {
                // The error text combines the message, source and stack trace. It is written to
                // the log and shown to the user.
                string errorMsg = "Error : " + e.Message + "From : " + e.Source + "StackTrace: " + e.StackTrace;
                K700Utilities.WriteMessage(errorMsg);
                MessageBox.Show(errorMsg);
            }
        }

        /// <summary>
        /// Runs on each timerProgress tick while the indicator is on. It refreshes the elapsed-time
        /// text if requested, shows the current frame, then advances the frame index.
        /// </summary>
        private void timerProgress_Tick(object sender, EventArgs e)
        {
            if (showElapsedTime)
            {
                currentTime = DateTime.Now;
                TimeSpan span = currentTime.Subtract(startTime);
                // Uses the Minutes and Seconds components of the span. Example: 125 seconds since
                // startTime gives 2 and 5 to the formatted resource string.
                labelElapsedTime.Text = K700Utilities.GetResource(ELDALIA.K700.UI.Properties.Resources.Infor_ElapsedTimeMinSec, span.Minutes.ToString(), span.Seconds.ToString());
            }

            // Shows the frame, then advances. With 9 frames the index runs 0 to 8 and returns to 0
            // on the tick after frame 8 is shown.
            labelProgress.Image = progressImages[tick];
            tick++;
            if (tick == shownImageNumber)
            {
                tick = 0;
            }
            // Processes pending window messages, so the new frame and text are painted even while
            // other work keeps the message loop busy.
            Application.DoEvents();
        }

        /// <summary>
        /// Sets Next, Back and Cancel in that order, then repairs focus. For each button, a null
        /// argument leaves it unchanged, the Status_Hide resource string hides it, and any other
        /// value makes it visible and sets Enabled from bool.Parse. bool.Parse accepts True or
        /// False in any letter case and throws FormatException for other text.
        /// </summary>
        private void onButtonStatusChanged(string backButton, string nextButton, string cancelButton) // 'null' means do nothing
        {
            if (nextButton != null)
            {
                if (nextButton != ELDALIA.K700.UI.Properties.Resources.Status_Hide)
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
                if (backButton != ELDALIA.K700.UI.Properties.Resources.Status_Hide)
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
                if (cancelButton != ELDALIA.K700.UI.Properties.Resources.Status_Hide)
                {
                    if (this.k700ButtonCancel.Visible == false)
                    {
                        // Showing Cancel after it was hidden also hides the Close button. If
                        // Cancel was already visible, Close is left as it is.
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

            // to avoid focus's lost caused by taking away an button's enable property
            if (focusButton.Enabled == false)
            {
                if (k700ButtonNext.Enabled == true)
                {
                    k700ButtonNext.Select();
                    focusButton = k700ButtonNext;
                }
                else if (k700ButtonBack.Enabled == true)
                {
                    k700ButtonBack.Select();
                    focusButton = k700ButtonBack;
                }
                else
                {
                    focusButton = this.k700ButtonDummy;
                    k700ButtonDummy.Select();
                }
            }

        }

        /// <summary>
        /// Designer-created controls for the screens. Many are internal so handlers holding the
        /// form can change their text, images and visibility.
        /// </summary>
        private System.Windows.Forms.Label labelCom_InstallSoftware;
        internal System.Windows.Forms.Label labelCom_CheckMeterConnections;
        internal System.Windows.Forms.Label labelCom_InstallPrintHead;
        internal System.Windows.Forms.Label labelCom_InstallInkCartridge;
        internal System.Windows.Forms.Label labelCom_ContactDataCenter;
        internal System.Windows.Forms.Label labelCom_TransferPostageToMeter;

        internal System.Windows.Forms.PictureBox pictureBoxInstallSoftware;
        internal System.Windows.Forms.PictureBox pictureBoxCheckMeterConnections;
        internal System.Windows.Forms.PictureBox pictureBoxInstallPrintHead;
        internal System.Windows.Forms.PictureBox pictureBoxInstallInkCartridge;
        internal System.Windows.Forms.PictureBox pictureBoxContactDataCenter;
        internal System.Windows.Forms.PictureBox pictureBoxTransferPostageToMeter;

        internal System.Windows.Forms.Panel panelCheckMeterConnections5;
        private System.Windows.Forms.Label labelCom_CMC_3_1;
        internal System.Windows.Forms.Label labelCom_CMC_3_MeterDetected;

        internal System.Windows.Forms.Panel panelInstallPrintHead2;

        internal System.Windows.Forms.Panel panelInstallPrintHead3;

        internal System.Windows.Forms.Panel panelInstallInkCartridge1;
        internal System.Windows.Forms.Panel panelInstallInkCartridge2;
        internal System.Windows.Forms.Panel panelInstallInkCartridge3;
        internal System.Windows.Forms.Panel panelInstallInkCartridge4;
        internal System.Windows.Forms.Panel panelInstallPrintHead1;
        private System.Windows.Forms.Label label9;
        internal System.Windows.Forms.Panel panelInstallInkCartridge6;
        internal System.Windows.Forms.Panel panelTransferPostageToMeter1;
        internal System.Windows.Forms.Panel panelTransferPostageToMeter3;
        private System.Windows.Forms.Label label12;
        internal System.Windows.Forms.Panel panelContactDataCenter1;

        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label labelInk2;
        private System.Windows.Forms.Label labelInk3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label labelInk4;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label labelInk5;
        private System.Windows.Forms.Label labelInk1;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label labelInk7;
        internal System.Windows.Forms.Panel panelCheckMeterConnections3;

        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label labelInk6;
        /// <summary>
        /// The three navigation buttons are shared by all steps. Their visibility and Enabled state
        /// change through onButtonStatusChanged.
        /// </summary>
        internal K700Button.k700Button k700ButtonBack;
        internal K700Button.k700Button k700ButtonNext;
        internal System.Windows.Forms.Panel panelFinalizeInstallation1;
        internal System.Windows.Forms.Label labelUpdateMeter;
        internal System.Windows.Forms.Panel panelTransferPostageToMeter4;

        internal System.Windows.Forms.Label labelTransferComplete;
        private System.Windows.Forms.Label labelCom_CMC_1_1;
        private System.Windows.Forms.Label labelCom_CMC_1_2;

        private System.Windows.Forms.Label labelCom_CMC_1_3;
        private System.Windows.Forms.Label labelCom_CMC_3_3;
        private System.Windows.Forms.Label labelCom_CMC_3_2;
        internal System.Windows.Forms.PictureBox pictureBoxMeterDetected;
        internal System.Windows.Forms.PictureBox pictureBoxCheckingForMeter;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Panel panelInstallInkCartridge5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// In the shown code, only ShowProgress enables or disables this timer. Each tick calls
        /// timerProgress_Tick.
        /// </summary>
        internal System.Windows.Forms.Timer timerProgress;
        internal System.Windows.Forms.Panel panelTransferPostageToMeter2;
        private System.Windows.Forms.Label label7;
        internal System.Windows.Forms.Label labelTPMRefillMessage;
        internal K700Button.k700Button k700ButtonSkip;
        internal K700Button.k700Button k700ButtonPrintReceipt;
        internal System.Windows.Forms.Label labelChecking;

        internal K700Button.k700Button k700ButtonFinished;
        /// <summary>
        /// Shows the current animation frame. ShowProgress sets its width to 165 or 249 pixels and
        /// its location.
        /// </summary>
        internal System.Windows.Forms.Label labelProgress;
        /// <summary>
        /// Placed 20 pixels below labelProgress when elapsed time is requested, and hidden whenever
        /// the indicator stops.
        /// </summary>
        private System.Windows.Forms.Label labelElapsedTime;
        private System.Windows.Forms.Label labelCom_Steps;

        internal System.Windows.Forms.Label labelCom_CMC_3_Wait;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label49;

        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label labelCom_CMC_1_4;

        /// <summary>
        /// Off-screen focus holder, positioned at (-200, -200) in the constructor.
        /// </summary>
        internal K700Button.k700Button k700ButtonDummy;
        /// <summary>
        /// Hidden when Cancel is made visible again by onButtonStatusChanged.
        /// </summary>
        internal K700Button.k700Button k700ButtonClose;
        internal System.Windows.Forms.Label labelCom_CMC_3_Next;
        internal System.Windows.Forms.Label labelCom_CMC_3_Continue;
        internal System.Windows.Forms.Label lblNext0;
        internal System.Windows.Forms.Label lblContinue0;
        internal System.Windows.Forms.Label label53;
        internal System.Windows.Forms.Label label55;
        internal System.Windows.Forms.Panel panelSetupAccessories1;

        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        internal System.Windows.Forms.Panel panelSetupAccessories5;
        private System.Windows.Forms.Label label74;
        internal System.Windows.Forms.Panel panelSetupAccessories3;
        private System.Windows.Forms.Label label65;
        internal System.Windows.Forms.Panel panelSetupAccessories2;
        internal System.Windows.Forms.Panel panelSetupAccessories6;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label18;
        internal System.Windows.Forms.Panel panelCheckMeterConnections4;
        private System.Windows.Forms.Label labelCom_CMC_2_4;
        private System.Windows.Forms.Label labelCom_CMC_2_3;
        private System.Windows.Forms.Label labelCom_CMC_2_1;
        internal System.Windows.Forms.Panel panelCheckMeterConnections6;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.Label label81;

        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label label83;

        internal System.Windows.Forms.Panel panelCheckMeterConnections7;
        private System.Windows.Forms.Label label92;
        internal System.Windows.Forms.Panel panelFinalizeInstallation2;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Label labelCom_Title;
        /// <summary>
        /// Starts in the normal state. A null cancel argument to onButtonStatusChanged leaves it as
        /// it is.
        /// </summary>
        internal K700Button.k700Button k700ButtonCancel;
        internal System.Windows.Forms.Panel panelSetupAccessories7;
        private System.Windows.Forms.Label label97;
        internal System.Windows.Forms.Panel panelSetupAccessories8;
        private System.Windows.Forms.Label label102;
        internal System.Windows.Forms.PictureBox pictureBoxSetupAccessories;
        internal System.Windows.Forms.PictureBox pictureBoxFinalizeInstallation;
        internal System.Windows.Forms.Label labelCom_SetupAccessories;
        internal System.Windows.Forms.Label labelCom_FinalizeInstallation;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.Label label108;
        private System.Windows.Forms.Label label110;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.Label label115;
        private System.Windows.Forms.Label label116;
        internal System.Windows.Forms.Label labelCredit;
        internal System.Windows.Forms.Label labelPrepared;
        private System.Windows.Forms.Label label113;
        internal System.Windows.Forms.Label labelPrepaidName;
        private System.Windows.Forms.Label label117;
        internal System.Windows.Forms.Label label118;
        internal System.Windows.Forms.Label label119;
        internal System.Windows.Forms.RadioButton radioButtonTransferPostageToMeter4;
        internal System.Windows.Forms.RadioButton radioButtonTransferPostageToMeter3;
        internal System.Windows.Forms.RadioButton radioButtonTransferPostageToMeter2;
        internal System.Windows.Forms.RadioButton radioButtonTransferPostageToMeter1;
        internal System.Windows.Forms.Panel panelTransferPostageToMeterEnterAmount;

        internal System.Windows.Forms.TextBox textBoxEnterAmountAnotherAmount;
        internal System.Windows.Forms.Label lblEnterAmountCents;
        internal System.Windows.Forms.Label lblEnterAmountSymbol;
        internal System.Windows.Forms.Label labelTPMRefillPostageAmount;

        internal System.Windows.Forms.Label labelCTANext;
        internal System.Windows.Forms.Label labelCTAClick;
        internal System.Windows.Forms.PictureBox pictureBoxTPMComplete;
        internal System.Windows.Forms.PictureBox pictureBoxTPMAddingPostage;
        internal System.Windows.Forms.PictureBox pictureBoxTPMConnecting;
        internal System.Windows.Forms.Label labelTPMComplete;
        internal System.Windows.Forms.Label labelTPMAddingPostage;
        internal System.Windows.Forms.Label labelTPMConnecting;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label26;
        internal System.Windows.Forms.Label label56;
        internal System.Windows.Forms.Label label57;
        internal System.Windows.Forms.Label label27;
        internal System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label32;
        internal System.Windows.Forms.Label label63;
        internal System.Windows.Forms.Label label64;
        internal System.Windows.Forms.Label label66;
        internal System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        internal System.Windows.Forms.Label label28;
        internal System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label69;
        internal System.Windows.Forms.Panel panelCheckMeterConnections8;
        internal System.Windows.Forms.Label labelConfirmTime;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label85;

        private K700Button.k700Button k700ButtonConfirmTimeNotOK;
        private K700Button.k700Button k700ButtonConfirmTimeOK;
        internal System.Windows.Forms.Panel panelCheckMeterConnectionsSelectLanguage;
        /// <summary>
        /// As a Panel subtype, it is hidden by DisplayPanel like any other panel if it is a direct
        /// child of the form.
        /// </summary>
        internal System.Windows.Forms.FlowLayoutPanel OptionPanel;
        private System.Windows.Forms.Label label70;
        internal System.Windows.Forms.PictureBox pictureBoxCheckingBalance;
        internal System.Windows.Forms.PictureBox pictureBoxCheckingInternetConnection;
        internal System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label73;

        private System.Windows.Forms.Panel panelSetTimeControls;
        internal System.Windows.Forms.Label labelTimeSeparator;
        internal System.Windows.Forms.TextBox textBoxAMorPM;
        internal System.Windows.Forms.TextBox textBoxMinutes;
        private System.Windows.Forms.VScrollBar vScrollBarSetTime;
        internal System.Windows.Forms.TextBox textBoxHours;
        private System.Windows.Forms.Label label15;
        internal System.Windows.Forms.Label labelTPMNotReceiveReceipt;
        internal System.Windows.Forms.Panel panelOldVerCheckInternetConnection;
        private System.Windows.Forms.Label label98;
        internal System.Windows.Forms.PictureBox pictureBoxOldVerCICCheckInternetConnection;
        private System.Windows.Forms.Label labelOldVerCICCheckInternetConnection;
        private System.Windows.Forms.Label label96;
        internal System.Windows.Forms.Label labelOldVerCICPleaseWait;
        internal System.Windows.Forms.Panel panelOldVerInstallationComplete;
        internal System.Windows.Forms.PictureBox pictureBoxOldVerCompleteIcon;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.Label label120;
        /// <summary>
        /// Hidden at construction. The scale code screen opens on panelSCInputValue instead.
        /// </summary>
        private System.Windows.Forms.Panel panelSCDetailSelect;
        private System.Windows.Forms.ComboBox comboBoxSCScaleLocatonCodeOther;
        private System.Windows.Forms.PictureBox pictureBoxSCPicture;
        private System.Windows.Forms.Label labelSCSupportLocations;
        private System.Windows.Forms.Label labelSCScaleLocatonCode;
        private System.Windows.Forms.ComboBox comboBoxSCSupportLocations;
        private System.Windows.Forms.ComboBox comboBoxSCScaleLocatonCode;
        private System.Windows.Forms.Panel panelSCInputValue;
        /// <summary>
        /// Filled in the constructor with the integers 0 to 31, with 15 selected.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxSCInputValue;
        private System.Windows.Forms.Label label114;
        private System.Windows.Forms.Label label109;
        internal System.Windows.Forms.Timer timerForSetTimes;
        private System.Windows.Forms.PictureBox pictureBoxCheckMeterConnections6;
        private System.Windows.Forms.Panel panelCheckMeterConnections7Attention;
        internal System.Windows.Forms.Label label88;
        private System.Windows.Forms.PictureBox pictureBoxCheckMeterConnections7Attention;
        internal System.Windows.Forms.Panel panelCheckInternetConnection1;
        internal System.Windows.Forms.PictureBox pictureBoxCIC_CPBS;
        internal System.Windows.Forms.PictureBox pictureBoxCIC_CIC;
        internal System.Windows.Forms.Label labelCom_CIC_4;
        private System.Windows.Forms.Label labelCom_CIC_3;
        internal System.Windows.Forms.Label labelCom_CIC_Title;
        private System.Windows.Forms.Label labelCom_CIC_1;
        internal System.Windows.Forms.PictureBox pictureBoxCheckInternetConnection;
        internal System.Windows.Forms.Label labelCom_CheckInternetConnection;
        private System.Windows.Forms.Label labelCom_CIC_2;
        internal System.Windows.Forms.Panel panelFinalizeInstallationUserGuide;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label61;
        internal System.Windows.Forms.Label label62;
        internal System.Windows.Forms.Label label95;
        internal System.Windows.Forms.CheckBox checkBoxFinalizeInstallationUserGuide;
        internal System.Windows.Forms.Label labelFinalizeInstallationUserGuide;
        internal System.Windows.Forms.Panel panelCheckMeterConnections6ForOldVersion;
        private System.Windows.Forms.Label labelCom_FIForOld_1;
        internal System.Windows.Forms.CheckBox checkBoxFinalizeInstallationForOldUserGuide;
        internal System.Windows.Forms.Label labelFinalizeInstallationForOldUserGuide;
        internal System.Windows.Forms.Label labelCom_FIForOld_4;
        internal System.Windows.Forms.Label labelCom_FIForOld_3;
        private System.Windows.Forms.TextBox labelCom_FIForOld_2;
        private System.Windows.Forms.TextBox labelCom_CMC_2_2;
    }
}
