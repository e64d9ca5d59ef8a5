/*
 * Hosts a setup wizard whose three step handlers are run by a controller. The constructor builds
 * and subscribes the handlers, Shown starts the controller, and the Back and Next buttons call
 * previous and next. Handlers set the shared Back, Next and Cancel buttons through string status
 * reports, and the form offers DisplayPanel and ShowProgress for switching pages and animating
 * progress. Error paths disable Back and Next, put Close in Cancel's place, and set ErrorClose
 * before closing so FormClosing skips the confirmation. FormClosed then releases the meter, stops
 * the controller and tells subscribers whether Finished was used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using K700Button;
using K700PCGateway;


namespace G900OutOfBox
{
    /// <summary>
    /// Members marked internal can be reached by other types in the assembly, including the
    /// handlers that receive this instance through Init.
    /// </summary>
    public class OutofBoxMainForG900 : System.Windows.Forms.Form
    {
        /// <summary>
        /// The constructor fills this list in a fixed order: the internet check handler, the meter
        /// check handler, then the completion handler. The same list is handed to the controller.
        /// </summary>
        internal List<SetupHandlerForG900> setupHandlers;
        /// <summary>
        /// Set to null in FormClosed after Stop. Any path that calls it after the form has closed
        /// would find null.
        /// </summary>
        private setupControllerForG900 mainController;
        private CheckInternetConnectionHandlerNew cicNewHandler;
        private CheckMeterConnectionHandler cmcHandler;
        private InstallationCompleteHandler completeHander;
        /// <summary>
        /// Each dialog field from here down is non-null only while its dialog is being shown. Most
        /// show methods test the field first so that only one copy of that dialog opens, and
        /// DismissActiveDialog uses these fields to cancel open ones.
        /// </summary>
        private K700OutofBox.UsbException usb;
        private ELDALIA.K700.UI.K700PCGateway.ServerException dlgServerException;
        private K700PCGateway.MeterBusy dlgMeterBusy; // response to set processing state
        private ELDALIA.K700.UI.K700PCGateway.AskUserYesNo dlgYesNo;
        private K700OutofBox.OOBInternetConnection dlgInternetConnection;
        private ELDALIA.K700.UI.K700PCGateway.Warning dlgWarning;
        private ELDALIA.K700.UI.K700PCGateway.MeterError dlgError;
        private ELDALIA.K700.UI.K700PCGateway.BuziMessageBox dlgBuziMessageBox;
        private K700OutofBox.OOBUnableConnectPBServer dlgUnableConnectPBServer;
        private K700OutofBox.OOBProxyAuthenticationSetting dlgOOBProxyAuthenticationSetting;

        /// <summary>
        /// Index of the next progress frame to draw. It is not reset when the bar is stopped or
        /// restarted, so a restarted bar resumes from the frame where it stopped.
        /// </summary>
        private int tick;
        /// <summary>
        /// Filled once by LoadProgressImages in the constructor. It holds 13 frames, or none if
        /// loading failed.
        /// </summary>
        List<System.Drawing.Bitmap> progressImages;

        /// <summary>
        /// startTime is set only when a progress run starts with the elapsed time shown.
        /// currentTime is refreshed on each tick.
        /// </summary>
        private DateTime startTime, currentTime;
        /// <summary>
        /// Copy of the ShowProgress argument for the current run. The tick handler reads it to
        /// decide whether to update the time label.
        /// </summary>
        private bool showElapsedTime;
        /// <summary>
        /// Number of frames the current run cycles through: 9 for the short bar, 13 for the long
        /// bar.
        /// </summary>
        private int shownImageNumber;
        /// <summary>
        /// The button expected to hold keyboard focus. It starts as Next and changes only in
        /// onButtonStatusChanged, when the current one becomes disabled.
        /// </summary>
        private k700Button focusButton;

        internal bool finishingUp;
        /// <summary>
        /// Set only by OnFinished. FormClosed passes it to OutOfBoxClosedForG900 subscribers.
        /// </summary>
        internal bool launchMailstation;
        /// <summary>
        /// While true, DisplayUSBException(true) leaves the buttons alone and shows no USB dialog.
        /// DisplayUSBException(false) clears it.
        /// </summary>
        internal bool rebootInProgress;
        /// <summary>
        /// Set by every error exit and by the Close button. When true, FormClosing shows no close
        /// confirmation.
        /// </summary>
        internal bool ErrorClose;
        /// <summary>
        /// Set only by OnFinished. FormClosing then marks setup complete instead of asking for
        /// confirmation.
        /// </summary>
        private bool finishClose;
        /// <summary>
        /// Designer container. It owns timerProgress and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer controls. The five panels added directly to the form are the pages that
        /// DisplayPanel switches between, and labelProgress and labelElapsedTime make up the
        /// progress display.
        /// </summary>
        private System.Windows.Forms.Label labelCom_InstallSoftware;
        internal System.Windows.Forms.Label labelCom_CheckMeterConnections;
        internal System.Windows.Forms.Label labelCom_CheckInternetConnection;
        internal System.Windows.Forms.PictureBox pictureBoxInstallSoftware;
        internal System.Windows.Forms.PictureBox pictureBoxCheckMeterConnections;
        internal System.Windows.Forms.PictureBox pictureBoxCheckInternetConnection;
        internal System.Windows.Forms.Panel panelCheckMeterConnections1;
        private System.Windows.Forms.Label labelCom_CMC_3_1;
        internal System.Windows.Forms.Label labelCom_CMC_3_MeterDetected;
        internal System.Windows.Forms.Panel panelConnectMeter1;
        internal K700Button.k700Button k700ButtonBack;
        internal K700Button.k700Button k700ButtonNext;
        private System.Windows.Forms.Label labelCom_CMC_1_1;
        private System.Windows.Forms.Label labelCom_CMC_1_2;
        private System.Windows.Forms.Label labelCom_CMC_1_3;
        private System.Windows.Forms.Label labelCom_CMC_3_3;
        private System.Windows.Forms.Label labelCom_CMC_3_2;
        internal System.Windows.Forms.PictureBox pictureBoxMeterDetected;
        internal System.Windows.Forms.PictureBox pictureBoxCheckingForMeter;
        internal System.Windows.Forms.Timer timerProgress;
        internal K700Button.k700Button k700ButtonFinished;
        internal System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.Label labelElapsedTime;
        private System.Windows.Forms.Label labelCom_Steps;
        internal System.Windows.Forms.Label labelCom_CMC_3_Wait;
        private System.Windows.Forms.Label labelCom_CMC_1_4;
        /// <summary>
        /// Kept off-screen at run time. It takes focus when neither Next nor Back is enabled.
        /// </summary>
        internal K700Button.k700Button k700ButtonDummy;
        /// <summary>
        /// Hidden at first. Error paths move it onto Cancel's location and show it in Cancel's
        /// place.
        /// </summary>
        internal K700Button.k700Button k700ButtonClose;
        internal System.Windows.Forms.Panel panelConnectMeter2;
        private System.Windows.Forms.Label labelCom_CMC_2_4;
        private System.Windows.Forms.Label labelCom_CMC_2_3;
        private System.Windows.Forms.Label labelCom_CMC_2_1;
        internal K700Button.k700Button k700ButtonCancel;
        private System.Windows.Forms.Label labelCom_Title;
        internal System.Windows.Forms.Panel panelCheckInternetConnection1;
        private System.Windows.Forms.Label labelCom_CIC_2;
        internal System.Windows.Forms.PictureBox pictureBoxCIC_CPBS;
        internal System.Windows.Forms.PictureBox pictureBoxCIC_CIC;
        internal System.Windows.Forms.Label labelCom_CIC_CPBS;
        private System.Windows.Forms.Label labelCom_CIC_3;
        internal System.Windows.Forms.Label labelCom_CIC_Title;
        private System.Windows.Forms.Label labelCom_CIC_1;
        internal System.Windows.Forms.Panel panelInstallationCompleteUserGuide;
        internal System.Windows.Forms.Label labelCom_FI_4;
        internal System.Windows.Forms.Label labelCom_FI_3;
        internal System.Windows.Forms.CheckBox checkBoxCom_FinalizeInstallstionUserGuide;
        internal System.Windows.Forms.Label labelCom_FinalizeInstallstionUserGuide;
        private System.Windows.Forms.Label labelCom_FI_1;
        internal System.Windows.Forms.Label labelCom_CMC_3_Next;
        internal System.Windows.Forms.Label labelCom_CMC_3_Continue;
        /// <summary>
        /// A read-only TextBox rather than a Label, so long text in this field can scroll.
        /// </summary>
        private System.Windows.Forms.TextBox labelCom_FI_2;
        /// <summary>
        /// Also a read-only TextBox. The Load handler sets its height and scroll bars for the
        /// current culture.
        /// </summary>
        private System.Windows.Forms.TextBox labelCom_CMC_2_2;

        /// <summary>
        /// Raised once from FormClosed with the launchMailstation flag. It is not raised if
        /// releasing the meter or stopping the controller throws first.
        /// </summary>
        internal event outOfBoxDelegateForG900 OutOfBoxClosedForG900;

		/// <summary>
		/// InitializeComponent must run first, because every later step uses the designer controls,
		/// including the buttons whose states are set below.
		/// </summary>
		public OutofBoxMainForG900()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The white icon file is loaded from the startup folder only on Windows 2000. Other
            // systems keep the designer icon.
            if (K700Utilities.IsWindows2000())
            {
                // Unlike the image paths elsewhere, this path puts a directory separator between
                // the startup folder and the settings file name.
                string sLauncherIconPath = Application.StartupPath + System.IO.Path.DirectorySeparatorChar 
                                                               + ELDALIA.K700.UI.Properties.Settings.Default.FileName_OOBFormIcon_White;
                Icon icon = new Icon(sLauncherIconPath);
                this.Icon = icon;
            }

            // initialize the progress image sequence
            LoadProgressImages ();
            // Each handler is initialized with this form, then subscribed so it can drive the
            // Back, Next and Cancel buttons.
            cicNewHandler = new CheckInternetConnectionHandlerNew ();
            cicNewHandler.Init(this);
            // hook button status notification from handler
            cicNewHandler.buttonStatus += new ButtonStatus(this.onButtonStatusChanged);

            // Each handler follows the same two steps: Init with this form, then a subscription of
            // onButtonStatusChanged to its buttonStatus event.
            cmcHandler = new CheckMeterConnectionHandler ();
            cmcHandler.Init (this);
            // hook button status notification from handler
            cmcHandler.buttonStatus += new ButtonStatus (this.onButtonStatusChanged);

            completeHander = new InstallationCompleteHandler();
            completeHander.Init(this);
            completeHander.buttonStatus += new ButtonStatus(this.onButtonStatusChanged);

            // setup the vector of available state handlers
            setupHandlers = new List<SetupHandlerForG900>(new SetupHandlerForG900[]
                                                                {
                                                                    this.cicNewHandler, 
                                                                    this.cmcHandler, 
                                                                    this.completeHander
                                                                }
                                                        );

            // create the a controller for the vector of state handlers
            mainController = new setupControllerForG900 (setupHandlers);

            // The wizard opens with Back disabled and Next holding focus. focusButton tracks the
            // button that focus falls back from.
            k700ButtonBack.State = K700Button.K700ButtonState.disabled;
            // The custom button's State sets how it looks. Enabled and Visible are managed
            // separately by onButtonStatusChanged.
            k700ButtonNext.State = K700Button.K700ButtonState.focus;
            k700ButtonCancel.State = K700Button.K700ButtonState.normal;
            // onButtonStatusChanged compares against this field, so it must point to a real button
            // before any handler reports.
            focusButton = k700ButtonNext;

            // move the dummy button out of direct key focus. This will allow us to get key
            // press events at the form level.
            k700ButtonDummy.Location = new Point (-200, -200);
            // The form reapplies its localized resources whenever the program language changes.
            // The subscription is removed in FormClosing.
            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
        }

        /// <summary>
        /// Shows the given panel and hides every other panel placed directly on the form. Panels
        /// nested inside another panel are not touched. Passing null, or a panel that is not on the
        /// form, hides them all.
        /// </summary>
        internal void DisplayPanel (Panel panel)
        {
            // Only this.Controls is walked. Panels nested inside another panel are not in this
            // collection, so they keep their own Visible value.
            foreach (Control control in this.Controls)
            {
                if(control is Panel)
                {
                    // Panels are compared by reference, so only the exact instance passed in is
                    // shown.
                    if(((control as Panel) == panel))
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
        /// Change current language
        /// </summary>
        private void Program_ChangeLanguageEvent()
        {
            // Wired in the constructor to the program-wide language event, and removed again in
            // FormClosing.
            K700Utilities.ApplyResource(this);
        }

        /// <summary>
        /// Passes false as the toggle, so this overload always stops the timer and hides the
        /// progress and elapsed-time labels, whatever argument it is given.
        /// </summary>
        internal void ShowProgress (bool toggle)
        {
            Point loc = new Point (0, 0);
            // With a false toggle, the callee goes straight to its stop branch, so the location,
            // the elapsed-time flag and NeedLong are never used.
            ShowProgress(loc, false, false, true);
        }

        /// <summary>
        /// Starts or stops the animated progress bar at loc. A start request while the timer is
        /// already running changes nothing, so size, length and location stay as they were. With
        /// showElapsedTime, the elapsed-time label sits 20 pixels below loc, and its clock starts
        /// from this call.
        /// </summary>
        internal void ShowProgress (Point loc, bool toggle, bool showElapsedTime, bool NeedLong)
        {
            // The caller decides the mode. true starts the bar, false stops it and hides both
            // labels.
            if (toggle)
            {
                if (timerProgress.Enabled == false)
                {
                    // A short bar is 165 pixels wide and cycles through the first 9 frames. A long
                    // bar is 249 pixels wide and uses all 13 loaded frames.
                    if (!NeedLong)
                    {
                        labelProgress.Size = new System.Drawing.Size(165, 20);
                        this.shownImageNumber = 9;
                    }
                    else
                    {
                        labelProgress.Size = new System.Drawing.Size(249, 20);
                        this.shownImageNumber = 13;
                    }
                    // The parameter has the same name as the field, so this. is needed to store it
                    // for the tick handler.
                    this.showElapsedTime = showElapsedTime;

                    if (this.showElapsedTime)
                    {
                        // Without the elapsed time, startTime keeps whatever value an earlier run
                        // left, and the tick handler ignores it.
                        this.startTime = System.DateTime.Now;
                        
                        // The extra 20 pixels matches the progress label's height of 20, so the
                        // time label sits directly underneath it.
                        this.labelElapsedTime.Location = new Point(loc.X,loc.Y+20);
                        this.labelElapsedTime.BringToFront();
                        this.labelElapsedTime.Visible = true;
                    }

                    // The bar's location is set on every start, so each caller places it where its
                    // page needs it.
                    labelProgress.Location = loc;

                    labelProgress.Visible = true;
                    // The panels were added to the form before this label, so they sit above it in
                    // z-order. BringToFront lifts the bar over them.
                    labelProgress.BringToFront();
                    // The timer is enabled last, so the first tick already sees the size, frame
                    // count and clock set above.
                    timerProgress.Enabled = true;
                }
            }
            else
            {
                // Stopping keeps tick, the size and shownImageNumber. The next start sets the size
                // and frame count again, but not tick.
                timerProgress.Enabled = false;
                labelProgress.Visible = false;
                labelElapsedTime.Visible = false;
            }
        }

        /// <summary>
        /// Loads the 13 progress frames in the order they play. Any failure leaves the list with no
        /// frames, and only logs the error and shows it in a message box. The tick handler indexes
        /// this list directly.
        /// </summary>
        private void LoadProgressImages ()
        {
            // Each entry pairs the application data folder with a file name from settings, joined
            // with no separator in between.
            try
            {
                // The list is created before any file is read. If a file fails, the array is never
                // finished and AddRange never runs, so the list stays empty rather than partly
                // filled.
                progressImages = new List<System.Drawing.Bitmap>();
                progressImages.AddRange(new System.Drawing.Bitmap[] 
                                            { 
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_2)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_3)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_4)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_5)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_6)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_7)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_8)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_9)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_10)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_11)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_12)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_13)),
                                                new Bitmap(System.Drawing.Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.ImageProgressionBar_14))
                                            }
                );
            }
            catch (Exception ex)
            {
                // The message and stack trace go to both the log and the user, because the
                // animation cannot run without these frames.
                string strMessage = "Error : " + ex.Message + "From : " + ex.Source + "StackTrace: " + ex.StackTrace;
                // The combined text is logged first, then shown, so the log keeps a copy even if
                // the message box fails.
                K700Utilities.WriteMessage(strMessage);
                MessageBox.Show(strMessage);
            }
        }


        /// <summary>
        /// Runs every 500 ms while the timer is enabled. It advances one frame and refreshes the
        /// elapsed time.
        /// </summary>
        private void timerProgress_Tick(object sender, System.EventArgs e)
        {
            // The time label is updated only for runs started with showElapsedTime. Other runs
            // leave it hidden and unchanged.
            if (this.showElapsedTime)
            {
                this.currentTime = System.DateTime.Now;
                // Both times come from DateTime.Now, so the difference follows the local clock.
                TimeSpan timeDiff = this.currentTime.Subtract(this.startTime);

                // Only the Minutes and Seconds parts of the TimeSpan are shown, so the display
                // wraps each hour. For example, 1 h 2 min 5 s reads as 2 min 5 s.
                this.labelElapsedTime.Text = K700Utilities.GetResource(ELDALIA.K700.UI.Properties.Resources.Infor_ElapsedTimeMinSec, timeDiff.Minutes.ToString(), timeDiff.Seconds.ToString());
            }

            // tick stays below 13, because it resets once it reaches shownImageNumber, which is at
            // most 13. A value left over from a long run, such as 11, is still a valid index when
            // the short mode is on, and it wraps back to 0 on the next tick.
            labelProgress.Image = progressImages[tick];
            // Worked example for the short bar: frames 0 to 8 are drawn. After frame 8, tick
            // becomes 9, which equals shownImageNumber, so it resets to 0. The long bar does the
            // same with 13, drawing frames 0 to 12.
            tick++;

            if (tick >= this.shownImageNumber)
            {
                tick = 0;
            }
            // Pumps pending messages, so the new frame and time are painted even when the UI
            // thread is busy between ticks.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Handlers report button states as strings. A null value leaves that button as it is.
        /// Status_Hide hides it. Any other value must parse with bool.Parse, such as "true" or
        /// "false", and sets Enabled. Any other text throws.
        /// </summary>
        private void onButtonStatusChanged (string backButton, string nextButton, string cancelButton)
        {
            // Worked example: a report of ("false", "true", null) shows Back disabled, shows Next
            // enabled, and leaves Cancel exactly as it was. Next is handled first, then Back, then
            // Cancel, and the focus check runs last with all three updated.
            if(nextButton != null)
            {
                // The status string is compared by value with the localized Status_Hide resource.
                if (nextButton != ELDALIA.K700.UI.Properties.Resources.Status_Hide)
                {
                    // A hidden button is shown again before its Enabled value is applied, so any
                    // non-hide status makes it visible.
                    if (k700ButtonNext.Visible == false)
                    {
                        k700ButtonNext.Visible = true;
                    }
                    // bool.Parse ignores case and surrounding white space, so "True" and " false "
                    // are accepted.
                    k700ButtonNext.Enabled = bool.Parse (nextButton);
                }
                else
                {
                    // Hiding leaves Enabled as it was, so the focus check below can still see this
                    // button as enabled.
                    k700ButtonNext.Visible = false;
                }
            }
            if(backButton != null)
            {
                if (backButton != ELDALIA.K700.UI.Properties.Resources.Status_Hide)
                {
                    if (k700ButtonBack.Visible == false)
                    {
                        k700ButtonBack.Visible = true;
                    }
                    k700ButtonBack.Enabled = bool.Parse (backButton);
                }
                else
                {
                    // Hiding Back does not show Close, and neither does hiding Cancel below. Only
                    // the error paths bring Close forward.
                    k700ButtonBack.Visible = false;
                }
            }
            if(cancelButton != null)
            {
                if (cancelButton != ELDALIA.K700.UI.Properties.Resources.Status_Hide)
                {
                    // The Close button is hidden only when Cancel comes back from being hidden,
                    // because the error paths put Close in Cancel's place.
                    if (k700ButtonCancel.Visible == false)
                    {
                        k700ButtonCancel.Visible = true;
                        k700ButtonClose.Visible = false;
                    }
                    k700ButtonCancel.Enabled = bool.Parse (cancelButton);
                }
                else
                {
                    // Cancel is hidden here without showing Close, so the user can be left with
                    // neither button until a later report.
                    k700ButtonCancel.Visible = false;
                }
            }
            // When the button that had focus becomes disabled, focus moves to Next, then to Back,
            // and otherwise to the off-screen dummy button. Key presses still reach the form
            // through KeyPreview.
            if(focusButton.Enabled == false)
            {
                if(k700ButtonNext.Enabled)
                {
                    // Select moves keyboard focus now. Updating focusButton keeps the next check
                    // pointed at the button that really has it.
                    k700ButtonNext.Select();
                    focusButton = k700ButtonNext;
                }
                else if(k700ButtonBack.Enabled)
                {
                    k700ButtonBack.Select();
                    focusButton = k700ButtonBack;
                }
                else
                {
                    // The dummy is visible but off-screen, so Select can still give it focus, and
                    // KeyPreview sends keys to the form.
                    focusButton = k700ButtonDummy;
                    k700ButtonDummy.Select();
                }
            }
        }

        #region WindowsForm

        /// <summary>
        /// Runs before the form is first shown, after the constructor has already set up the
        /// handlers and the controller.
        /// </summary>
        private void OutofBoxMainForG900_Load(object sender, System.EventArgs e)
        {
            // The check image comes from an embedded resource and is set before the try block, so
            // it appears even if the file-based images below fail.
            this.pictureBoxInstallSoftware.Image = ELDALIA.K700.UI.OutOfBoxSetupForG900.ResourceForG900OOB.ListCheck;
            try
            {
                // As with the progress frames, the folder and the settings file name are joined
                // with no separator in between.
                this.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.WizardBackBoxTitle);
                this.panelConnectMeter1.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.G900PanelConnectMeter1);
                // Cultures in this settings list get the illustration, with a 97-pixel text box
                // and no scroll bar. All other cultures get no image, with a 240-pixel text box
                // that scrolls vertically. A failure while loading any image is only logged, which
                // leaves the remaining backgrounds unset.
                if (ELDALIA.K700.UI.Properties.Settings.Default.LanguageList_NeedImageInOOBConnectPower.Contains(Thread.CurrentThread.CurrentUICulture.Name))
                {
                    this.panelConnectMeter2.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.G900PanelConnectMeter2);
                    this.labelCom_CMC_2_2.Height = 97;
                    this.labelCom_CMC_2_2.ScrollBars = ScrollBars.None;
                }
                else
                {
                    // The background is cleared explicitly, so no illustration from the designer
                    // or from an earlier load stays behind.
                    this.panelConnectMeter2.BackgroundImage = null;
                    this.labelCom_CMC_2_2.Height = 240;
                    this.labelCom_CMC_2_2.ScrollBars = ScrollBars.Vertical;                                        
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.Message);
            }
        }

        /// <summary>
        /// The main program window is hidden before the controller starts, so only the wizard is
        /// visible while the first handler runs. Activate brings the wizard back to the front
        /// afterwards.
        /// </summary>
        private void OutofBoxMainForG900_Shown(object sender, System.EventArgs e)
        {
            // HideForm is called on the main program, which hides its window while the wizard is
            // up.
            K700Utilities.mainProgram.HideForm();
            // The controller receives the form as well as the handler list it got in the
            // constructor. This is the first point at which a handler runs.
            mainController.Start(this);

            this.Activate();
        }

        /// <summary>
        /// The meter is released and the controller is stopped before subscribers hear of the
        /// close. launchMailstation is true only when the user left through Finished.
        /// </summary>
        private void OutofBoxMainForG900_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Every step here is inside one try block. A failure is logged, and the steps after it
            // are skipped.
            try
            {
                // The meter is released before the controller stops, so a handler that is still
                // running no longer holds it.
                K700Utilities.ReleaseMeter();

                // Setting the controller to null means a second FormClosed cannot stop it twice.
                if (mainController != null)
                {
                    mainController.Stop();
                    mainController = null;
                }

                // The copy-free null check is enough here, because subscribers change only on the
                // UI thread, where this handler also runs.
                if (OutOfBoxClosedForG900 != null)
                {
                    OutOfBoxClosedForG900(launchMailstation);
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.Message);
            }
        }

        /// <summary>
        /// The close confirmation appears only while setup is incomplete, when the user did not use
        /// Finished, when no error path asked for the close, and when no message box is already
        /// open. Only a No answer cancels the close. Yes or any other result lets it go through.
        /// </summary>
        private void OutofBoxMainForG900_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The language handler is removed on every close attempt, including one the user
            // cancels below.
            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent -= new ChangeLanguageDelegate(Program_ChangeLanguageEvent);

            // Once OutofBoxComplete is true, any later close passes through with no dialog and no
            // further change.
            if (K700Utilities.OutofBoxComplete == false)
            {
                if (finishClose == false)
                {
                    if (ErrorClose == false && dlgBuziMessageBox == null)
                    {
                        // The confirmation uses the same field as ShowBuziMessageBox, so while it
                        // is open ShowBuziMessageBox shows nothing.
                        dlgBuziMessageBox = new ELDALIA.K700.UI.K700PCGateway.BuziMessageBox(ELDALIA.K700.UI.Properties.Resources.DM100_OOB_CloseConfirm, 1);

                        dlgBuziMessageBox.ShowDialog(this); // Form Modal
                        // While the modal dialog runs, a USB error can end it through DismissActiveDialog,
                        // which sets the field to null. The result is read only if it is still present.
                        DialogResult result = DialogResult.None;
                        if (dlgBuziMessageBox != null)
                        {
                            result = dlgBuziMessageBox.DialogResult;
                            dlgBuziMessageBox.Close();
                            dlgBuziMessageBox.Dispose();
                            dlgBuziMessageBox = null;
                        }

                        // Yes falls through and the close proceeds. A result of None, left when
                        // DismissActiveDialog cleared the field, proceeds the same way.
                        if (result == DialogResult.Yes)
                        {
                            ;
                        }
                        else if (result == DialogResult.No)
                        {
                            // Cancelling stops the close. The language subscription removed above
                            // is not restored, so this form no longer follows language changes.
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                else
                {
                    // A close through Finished marks setup as complete. Later closes, and the rest
                    // of the program, can rely on that.
                    K700Utilities.OutofBoxComplete = true;
                }
            }
        }

        #endregion

//####################################################################
#region Function

        internal void ShowMeterBusy ()
        {
            // The null check means only one busy dialog is shown at a time. A nested call made
            // while it is open does nothing.
            try
            {
                // The dialog blocks here until it is dismissed. The field is then disposed and
                // cleared, so a later call can show it again.
                if(dlgMeterBusy == null)
                {
                    dlgMeterBusy = new K700PCGateway.MeterBusy();
                    dlgMeterBusy.ShowDialog(this); // Form Modal
                    dlgMeterBusy.Dispose();
                    dlgMeterBusy = null;
                }
            }
            catch(Exception ex)
            {
                // Only the stack trace is logged, not the message.
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// This does nothing while any message box is already open, including the close
        /// confirmation.
        /// </summary>
        internal void ShowBuziMessageBox(string msg)
        {
            try
            {
                // DismissActiveDialog can clear this field while the dialog is open, which lets a
                // second message box open before the first call returns.
                if(dlgBuziMessageBox == null)
                {
                    dlgBuziMessageBox = new ELDALIA.K700.UI.K700PCGateway.BuziMessageBox(msg);
                    dlgBuziMessageBox.ShowDialog(this);
                    dlgBuziMessageBox.Dispose();
                    dlgBuziMessageBox = null;
                }
            }
            catch(Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// With toggle set, it shows the internet-failure dialog once, and a No answer ends setup
        /// without confirmation. With toggle cleared, it closes a dialog that is still open. All
        /// exceptions are swallowed.
        /// </summary>
        internal void DisplayInternetException (bool toggle)
        {
            try
            {
                // true opens the dialog and false closes it. The two calls pair up through the
                // dlgInternetConnection field.
                if (toggle)
                {
                    if(dlgInternetConnection == null)
                    {
                        // While the dialog is up, Back and Next are disabled, and Close takes
                        // Cancel's place. From then on, closing the form skips the confirmation.
                        this.k700ButtonBack.Enabled = false;
                        this.k700ButtonNext.Enabled = false;
                        this.k700ButtonCancel.Visible = false;
                        // Close takes Cancel's exact location, so the swap is not visible as a
                        // movement on screen.
                        this.k700ButtonClose.Location = this.k700ButtonCancel.Location;
                        this.k700ButtonClose.Visible = true;
                        this.k700ButtonClose.Enabled = true;

                        dlgInternetConnection = new K700OutofBox.OOBInternetConnection();
                        // The layout changes above stay in place after the dialog closes. Only a
                        // later button status report or DisplayUSBException(false) restores
                        // Cancel.
                        DialogResult response = dlgInternetConnection.ShowDialog(this); // Form Modal
                        dlgInternetConnection.Dispose();
                        dlgInternetConnection = null;

                        if (response == DialogResult.No)
                        {
                            // close OOB and exit without doing anything!
                            ErrorClose = true;
                            // ErrorClose is set before Close, so FormClosing skips the
                            // confirmation. launchMailstation stays false, so subscribers are told
                            // not to launch.
                            this.Close();
                        }
                    }
                }
                else if  (dlgInternetConnection != null)
                {
                    // Closing a modal form ends its ShowDialog. The call that opened it then
                    // resumes, disposes the dialog and clears the field.
                    dlgInternetConnection.Close ();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same dialog as above, but Cancel ends setup. Any other answer restarts the internet
        /// check at its handler index.
        /// </summary>
        internal void DisplayInternetException_ForChecking()
        {
            try
            {
                // Nothing happens if an internet dialog is already open from either this method or
                // DisplayInternetException.
                if (dlgInternetConnection == null)
                {
                    this.k700ButtonBack.Enabled = false;
                    this.k700ButtonNext.Enabled = false;
                    this.k700ButtonCancel.Visible = false;
                    this.k700ButtonClose.Location = this.k700ButtonCancel.Location;
                    this.k700ButtonClose.Visible = true;
                    this.k700ButtonClose.Enabled = true;

                    dlgInternetConnection = new K700OutofBox.OOBInternetConnection();
                    DialogResult response = dlgInternetConnection.ShowDialog(this); // Form Modal
                    dlgInternetConnection.Dispose();
                    dlgInternetConnection = null;

                    // Here Cancel is the answer that exits, not No as in DisplayInternetException.
                    if (response == DialogResult.Cancel)
                    {
                        // close OOB and exit without doing anything!
                        ErrorClose = true;
                        this.Close();
                    }
                    else
                    {
                        // The controller is sent back to the internet check handler by its index.
                        // The second argument is passed as 0, as in the other retry paths.
                        mainController.gotoHandler(G900HandlerIndexes.CheckInternetConnectionNewIndex, 0);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// No ends setup, and OK retries the internet check. Any other answer leaves the wizard on
        /// the error layout with Close showing.
        /// </summary>
        internal void DisplayUnableConnectToPBServer ()
        {
            try
            {
                // The field is cleared by DismissActiveDialog as well as here, so a USB error can
                // close this dialog.
                if (dlgUnableConnectPBServer == null)
                {
                    this.k700ButtonBack.Enabled = false;
                    this.k700ButtonNext.Enabled = false;
                    this.k700ButtonCancel.Visible = false;
                    this.k700ButtonClose.Location = this.k700ButtonCancel.Location;
                    this.k700ButtonClose.Visible = true;
                    this.k700ButtonClose.Enabled = true;

                    dlgUnableConnectPBServer = new K700OutofBox.OOBUnableConnectPBServer();
                    DialogResult response = dlgUnableConnectPBServer.ShowDialog(this); // Form Modal
                    dlgUnableConnectPBServer.Dispose();
                    dlgUnableConnectPBServer = null;

                    // No ends setup without the confirmation, as in DisplayInternetException.
                    if (response == DialogResult.No)
                    {
                        // close OOB and exit without doing anything!
                        ErrorClose = true;
                        this.Close();
                    }
                    else if(response == DialogResult.OK)
                    {
                        // OK sends the wizard back to the internet check. The error layout set
                        // above stays until a handler reports new button states.
                        mainController.gotoHandler(G900HandlerIndexes.CheckInternetConnectionNewIndex, 0);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Retry ends setup here, and OK reruns the internet check. Any other answer leaves the
        /// error layout in place.
        /// </summary>
        internal void DisplayProxyAuthenticationSetting()
        {
            try
            {
                // The null check means only one proxy settings dialog is open at a time.
                if (dlgOOBProxyAuthenticationSetting == null)
                {
                    this.k700ButtonBack.Enabled = false;
                    this.k700ButtonNext.Enabled = false;
                    this.k700ButtonCancel.Visible = false;
                    this.k700ButtonClose.Location = this.k700ButtonCancel.Location;
                    this.k700ButtonClose.Visible = true;
                    this.k700ButtonClose.Enabled = true;

                    dlgOOBProxyAuthenticationSetting = new K700OutofBox.OOBProxyAuthenticationSetting();
                    DialogResult response = dlgOOBProxyAuthenticationSetting.ShowDialog(this); // Form Modal
                    dlgOOBProxyAuthenticationSetting.Dispose();
                    dlgOOBProxyAuthenticationSetting = null;

                    // Here Retry is the result that ends setup. Each of these dialogs maps a
                    // different DialogResult to the exit path.
                    if (response == DialogResult.Retry)
                    {
                        // close OOB and exit without doing anything!
                        ErrorClose = true;
                        this.Close();
                    }
                    else if (response == DialogResult.OK)
                    {
                        // OK goes back to the internet check, as in the server dialog above.
                        mainController.gotoHandler(G900HandlerIndexes.CheckInternetConnectionNewIndex, 0);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passing false clears the USB error: it ends any reboot state, drops the USB dialog, and
        /// restores Cancel. Passing true first dismisses the other dialogs. It then shows the USB
        /// dialog unless a reboot is in progress or the dialog is already up.
        /// </summary>
        internal void DisplayUSBException (bool usbException)
        {
            // false is the recovery call. true reports a USB failure.
            if (!usbException)
            {
                // Clearing the flag means a later USB failure shows the dialog again.
                rebootInProgress = false;
                if (usb != null)
                {
                    // Disposing a dialog that is still open ends its ShowDialog. The true call
                    // waiting on it then finds usb null and skips its result handling.
                    usb.Dispose ();
                    usb = null;
                }
                // Only Cancel and Close are restored here. Back and Next keep whatever state they
                // had.
                this.k700ButtonCancel.Visible = true;
                this.k700ButtonClose.Visible = false;
            }
            else
            {
                // dismiss any active dialog
                DismissActiveDialog ();

                // During a reboot the dismissal above still happens, but the buttons and the USB
                // dialog are left alone.
                if (!rebootInProgress)
                {
                    this.k700ButtonBack.Enabled = false;
                    this.k700ButtonNext.Enabled = false;
                    this.k700ButtonCancel.Visible = false;
                    this.k700ButtonClose.Location = this.k700ButtonCancel.Location;
                    this.k700ButtonClose.Visible = true;
                    this.k700ButtonClose.Enabled = true;

                    // A second failure report while the dialog is open only repeats the dismissal
                    // and the layout change.
                    if (usb == null)
                    {
                        try
                        {
                            usb = new K700OutofBox.UsbException ();
                            usb.ShowDialog(this); // Form Modal
                            // While the modal dialog runs, a call with false can dispose of usb
                            // and set it to null. The result is read only if the dialog is still
                            // present.
                            if (usb != null)
                            {
                                DialogResult response = usb.DialogResult;
                                usb.Dispose ();
                                usb = null;

                                // Only No ends setup. Any other result leaves the error layout,
                                // with Close showing.
                                if (response == DialogResult.No)
                                {
                                    // close OOB and exit without doing anything!
                                    ErrorClose = true;
                                    this.Close();
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancels every tracked dialog so that the USB error or a close can take over. Only the last three
        /// fields are cleared here. The first four are set to null by their own show methods.
        /// </summary>
        internal void DismissActiveDialog ()
        {
            // The internet dialog, the meter busy dialog and the USB dialog are not touched here.
            if (dlgWarning != null)
            {
                // Assigning DialogResult to a form shown modally closes it, so the blocked
                // ShowDialog in its show method returns Cancel.
                dlgWarning.DialogResult = DialogResult.Cancel;			
            }
            if (dlgError != null)
            {
                dlgError.DialogResult = DialogResult.Cancel;			
            }
            if (dlgServerException != null)
            {
                dlgServerException.DialogResult = DialogResult.Cancel;			
            }
            if (dlgYesNo != null)
            {
                dlgYesNo.DialogResult = DialogResult.Cancel;			
            }
            if(dlgBuziMessageBox != null)
            {
                dlgBuziMessageBox.DialogResult = DialogResult.Cancel;
                // With the field cleared, the close confirmation reads a result of None, which is
                // neither Yes nor No, so the close it guarded goes ahead.
                dlgBuziMessageBox = null;
            }
            if (dlgUnableConnectPBServer != null)
            {
                dlgUnableConnectPBServer.DialogResult = DialogResult.Cancel;
                // Clearing the field lets a new server-failure dialog open before the cancelled
                // one's show method has finished.
                dlgUnableConnectPBServer = null;
            }
            if (dlgOOBProxyAuthenticationSetting != null)
            {
                dlgOOBProxyAuthenticationSetting.DialogResult = DialogResult.Cancel;
                // The same applies to the proxy dialog. Its Cancel result matches neither Retry
                // nor OK, so no exit and no retry follow.
                dlgOOBProxyAuthenticationSetting = null;
            }
        }

        /// <summary>
        /// Unlike most of the show methods, this one has no open-dialog check before it creates the
        /// dialog.
        /// </summary>
        internal void OnMeterWarning (ELDALIA.K700.MeterInterface.MeterStatus meterStatus)
        {
            try
            {
                // The meter status description is parsed as an integer code for the warning text.
                // A parse failure, or any other failure, is swallowed, and no warning is shown.
                dlgWarning = new ELDALIA.K700.UI.K700PCGateway.Warning (K700Utilities.GetWarningMessageText (int.Parse (meterStatus.description)));
                // The warning has this form as its owner, and the call blocks until the user
                // dismisses it.
                dlgWarning.ShowDialog(this); // Form Modal
                dlgWarning.Dispose ();
                dlgWarning = null;
            } 
            catch
            {
            }
        }
	
        /// <summary>
        /// While a meter error dialog is open, DismissActiveDialog can cancel it. The response is
        /// then Cancel, which takes no action below.
        /// </summary>
        internal void OnMeterError (ELDALIA.K700.MeterInterface.MeterStatus meterStatus)
        {
            try
            {
                // Meter errors are not shown while the internet or server dialog is open, so only
                // one modal error dialog is active at a time.
                if(this.dlgInternetConnection == null && this.dlgServerException == null)
                {
                    // The dialog is built from the whole status object, while the warning above
                    // uses only its description.
                    this.dlgError = new ELDALIA.K700.UI.K700PCGateway.MeterError (meterStatus);
                    this.k700ButtonBack.Enabled = false;
                    this.k700ButtonNext.Enabled = false;
                    this.k700ButtonClose.Location = this.k700ButtonCancel.Location;
                    this.k700ButtonClose.Visible = true;
                    this.k700ButtonClose.Enabled = true;
                    this.k700ButtonCancel.Visible = false;
                    // The Close layout is applied before the dialog opens, so it is already in
                    // place when the user answers.
                    DialogResult response = dlgError.ShowDialog (this); // Form Modal
                    dlgError.Dispose ();
                    dlgError = null;

                    // Ignore forwards key "2" to the meter. Yes ends setup without the close
                    // confirmation.
                    if (response == DialogResult.Ignore)
                    {
                        K700Utilities.RemoteKeyPress("2"); 
                    }
                    else if(response == DialogResult.Yes)
                    {
                        this.ErrorClose = true;
                        this.Close();
                    }
                }
            }
            catch(Exception ex)
            {
                K700Utilities.WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// The error layout with Close showing is applied after the dialog is dismissed, and the
        /// meter status is then requested again. Unlike the other dialogs, this one is shown
        /// without an owner form.
        /// </summary>
        internal void OnServerException (ELDALIA.K700.MeterInterface.MeterCommandResult obj)
        {
            try
            {
                // While this field is set, OnMeterError shows nothing. The field is cleared only
                // after the layout below has been applied.
                dlgServerException = new ELDALIA.K700.UI.K700PCGateway.ServerException (obj);
                dlgServerException.ShowDialog();
                dlgServerException.Dispose ();

                this.k700ButtonBack.Enabled = false;
                this.k700ButtonNext.Enabled = false;
                this.k700ButtonClose.Location = this.k700ButtonCancel.Location;
                this.k700ButtonClose.Visible = true;
                this.k700ButtonClose.Enabled = true;
                this.k700ButtonCancel.Visible = false;
                dlgServerException = null;

                // The status request runs after the field is cleared, so a meter error it reports
                // can open a dialog.
                K700Utilities.GetMeterStatus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Back and Next step the controller. Any other sender wired here, which is Cancel, closes
        /// the form and goes through the close confirmation.
        /// </summary>
        private void OnButtonClicked(object sender, System.EventArgs e)
        {
            // Equals on a control compares references, so only the actual button instance matches.
            if (sender.Equals(k700ButtonBack))
            {
                mainController.previous();
            }
            else if (sender.Equals(k700ButtonNext))
            {
                mainController.next();
            }
            else
            {
                // This plain Close leaves ErrorClose and finishClose false, so FormClosing asks
                // for confirmation while setup is incomplete.
                Close();
            }
        }

        /// <summary>
        /// Both flags are set before Close, so FormClosing skips the confirmation and FormClosed
        /// reports that the main application should launch.
        /// </summary>
        private void OnFinished(object sender, System.EventArgs e)
        {
            // Traced through the close: FormClosing sees finishClose and sets OutofBoxComplete,
            // and FormClosed then passes true to the event.
            finishClose = true;
            launchMailstation = true;
            Close();
        }

        /// <summary>
        /// Marks the close as an error close, so the confirmation is skipped and the main
        /// application is not launched.
        /// </summary>
        private void k700ButtonClose_ButtonClick(object sender, System.EventArgs e)
        {
            // ErrorClose is set before Close, so FormClosing does not ask, and launchMailstation
            // stays false for the closed event.
            ErrorClose =  true;
            Close();
        }

        private void checkBoxInstallationCompleteUserGuide_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both check boxes write the same setting, so whichever changed last decides whether
            // the desktop shortcut is created.
            K700Utilities.bUserGuideShortcutOnDesktop = ((CheckBox)sender).Checked;
        }
        
        /// <summary>
        /// Wired in InitializeComponent to the completion panel's check box. Every change writes
        /// the global flag, so its state at close is what counts.
        /// </summary>
        private void checkBoxFinalizeInstallstionUserGuide_CheckedChanged(object sender, System.EventArgs e)
        {
            K700Utilities.bUserGuideShortcutOnDesktop = ((CheckBox)sender).Checked;
        }

		#endregion

#region Assets

        /// <summary>
        /// Guards against running the cleanup twice when Dispose is called more than once.
        /// </summary>
        private bool disposed = false;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
            // The disposed flag makes repeated Dispose calls do nothing. The custom buttons are
            // disposed explicitly, alongside the designer components.
            if (!disposed)
            {
                if (disposing)
                {
                    // Only controls placed directly on the form are checked. Every k700Button from
                    // the designer is added to the form itself, so all six match.
                    foreach (Control control in this.Controls)
                    {
                        if(control is k700Button)
                        {
                            control.Dispose();
                        }
                    }

                    // components is null only if InitializeComponent never created it. Disposing
                    // it also disposes timerProgress.
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                // base.Dispose runs only on the first call, together with the explicit cleanup
                // above.
                base.Dispose(disposing);
            }
            // The flag is set after the base call, so every later Dispose skips all of the work
            // above.
            disposed = true;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutofBoxMainForG900));
            this.labelCom_InstallSoftware = new System.Windows.Forms.Label();
            this.labelCom_CheckMeterConnections = new System.Windows.Forms.Label();
            this.labelCom_CheckInternetConnection = new System.Windows.Forms.Label();
            this.pictureBoxInstallSoftware = new System.Windows.Forms.PictureBox();
            this.pictureBoxCheckMeterConnections = new System.Windows.Forms.PictureBox();
            this.pictureBoxCheckInternetConnection = new System.Windows.Forms.PictureBox();
            this.panelCheckMeterConnections1 = new System.Windows.Forms.Panel();
            this.labelCom_CMC_3_Next = new System.Windows.Forms.Label();
            this.labelCom_CMC_3_Continue = new System.Windows.Forms.Label();
            this.labelCom_CMC_3_Wait = new System.Windows.Forms.Label();
            this.pictureBoxMeterDetected = new System.Windows.Forms.PictureBox();
            this.pictureBoxCheckingForMeter = new System.Windows.Forms.PictureBox();
            this.labelCom_CMC_3_3 = new System.Windows.Forms.Label();
            this.labelCom_CMC_3_2 = new System.Windows.Forms.Label();
            this.labelCom_CMC_3_MeterDetected = new System.Windows.Forms.Label();
            this.labelCom_CMC_3_1 = new System.Windows.Forms.Label();
            this.panelConnectMeter1 = new System.Windows.Forms.Panel();
            this.labelCom_CMC_1_4 = new System.Windows.Forms.Label();
            this.labelCom_CMC_1_3 = new System.Windows.Forms.Label();
            this.labelCom_CMC_1_2 = new System.Windows.Forms.Label();
            this.labelCom_CMC_1_1 = new System.Windows.Forms.Label();
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.labelProgress = new System.Windows.Forms.Label();
            this.labelElapsedTime = new System.Windows.Forms.Label();
            this.labelCom_Steps = new System.Windows.Forms.Label();
            this.panelConnectMeter2 = new System.Windows.Forms.Panel();
            this.labelCom_CMC_2_2 = new System.Windows.Forms.TextBox();
            this.labelCom_CMC_2_4 = new System.Windows.Forms.Label();
            this.labelCom_CMC_2_3 = new System.Windows.Forms.Label();
            this.labelCom_CMC_2_1 = new System.Windows.Forms.Label();
            this.labelCom_Title = new System.Windows.Forms.Label();
            this.k700ButtonDummy = new K700Button.k700Button();
            this.k700ButtonClose = new K700Button.k700Button();
            this.k700ButtonFinished = new K700Button.k700Button();
            this.k700ButtonCancel = new K700Button.k700Button();
            this.k700ButtonNext = new K700Button.k700Button();
            this.k700ButtonBack = new K700Button.k700Button();
            this.panelCheckInternetConnection1 = new System.Windows.Forms.Panel();
            this.labelCom_CIC_2 = new System.Windows.Forms.Label();
            this.pictureBoxCIC_CPBS = new System.Windows.Forms.PictureBox();
            this.pictureBoxCIC_CIC = new System.Windows.Forms.PictureBox();
            this.labelCom_CIC_CPBS = new System.Windows.Forms.Label();
            this.labelCom_CIC_3 = new System.Windows.Forms.Label();
            this.labelCom_CIC_Title = new System.Windows.Forms.Label();
            this.labelCom_CIC_1 = new System.Windows.Forms.Label();
            this.panelInstallationCompleteUserGuide = new System.Windows.Forms.Panel();
            this.labelCom_FI_2 = new System.Windows.Forms.TextBox();
            this.checkBoxCom_FinalizeInstallstionUserGuide = new System.Windows.Forms.CheckBox();
            this.labelCom_FinalizeInstallstionUserGuide = new System.Windows.Forms.Label();
            this.labelCom_FI_1 = new System.Windows.Forms.Label();
            this.labelCom_FI_4 = new System.Windows.Forms.Label();
            this.labelCom_FI_3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallSoftware)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMeterConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckInternetConnection)).BeginInit();
            this.panelCheckMeterConnections1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeterDetected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingForMeter)).BeginInit();
            this.panelConnectMeter1.SuspendLayout();
            this.panelConnectMeter2.SuspendLayout();
            this.panelCheckInternetConnection1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CPBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CIC)).BeginInit();
            this.panelInstallationCompleteUserGuide.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCom_InstallSoftware
            // 
            this.labelCom_InstallSoftware.AccessibleDescription = null;
            this.labelCom_InstallSoftware.AccessibleName = null;
            resources.ApplyResources(this.labelCom_InstallSoftware, "labelCom_InstallSoftware");
            this.labelCom_InstallSoftware.BackColor = System.Drawing.Color.Transparent;
            this.labelCom_InstallSoftware.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCom_InstallSoftware.Name = "labelCom_InstallSoftware";
            // 
            // labelCom_CheckMeterConnections
            // 
            this.labelCom_CheckMeterConnections.AccessibleDescription = null;
            this.labelCom_CheckMeterConnections.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CheckMeterConnections, "labelCom_CheckMeterConnections");
            this.labelCom_CheckMeterConnections.BackColor = System.Drawing.Color.Transparent;
            this.labelCom_CheckMeterConnections.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.labelCom_CheckMeterConnections.Name = "labelCom_CheckMeterConnections";
            // 
            // labelCom_CheckInternetConnection
            // 
            this.labelCom_CheckInternetConnection.AccessibleDescription = null;
            this.labelCom_CheckInternetConnection.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CheckInternetConnection, "labelCom_CheckInternetConnection");
            this.labelCom_CheckInternetConnection.BackColor = System.Drawing.Color.Transparent;
            this.labelCom_CheckInternetConnection.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.labelCom_CheckInternetConnection.Name = "labelCom_CheckInternetConnection";
            // 
            // pictureBoxInstallSoftware
            // 
            this.pictureBoxInstallSoftware.AccessibleDescription = null;
            this.pictureBoxInstallSoftware.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxInstallSoftware, "pictureBoxInstallSoftware");
            this.pictureBoxInstallSoftware.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxInstallSoftware.BackgroundImage = null;
            this.pictureBoxInstallSoftware.ErrorImage = null;
            this.pictureBoxInstallSoftware.Font = null;
            this.pictureBoxInstallSoftware.ImageLocation = null;
            this.pictureBoxInstallSoftware.InitialImage = null;
            this.pictureBoxInstallSoftware.Name = "pictureBoxInstallSoftware";
            this.pictureBoxInstallSoftware.TabStop = false;
            // 
            // pictureBoxCheckMeterConnections
            // 
            this.pictureBoxCheckMeterConnections.AccessibleDescription = null;
            this.pictureBoxCheckMeterConnections.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxCheckMeterConnections, "pictureBoxCheckMeterConnections");
            this.pictureBoxCheckMeterConnections.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxCheckMeterConnections.BackgroundImage = null;
            this.pictureBoxCheckMeterConnections.ErrorImage = null;
            this.pictureBoxCheckMeterConnections.Font = null;
            this.pictureBoxCheckMeterConnections.ImageLocation = null;
            this.pictureBoxCheckMeterConnections.InitialImage = null;
            this.pictureBoxCheckMeterConnections.Name = "pictureBoxCheckMeterConnections";
            this.pictureBoxCheckMeterConnections.TabStop = false;
            // 
            // pictureBoxCheckInternetConnection
            // 
            this.pictureBoxCheckInternetConnection.AccessibleDescription = null;
            this.pictureBoxCheckInternetConnection.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxCheckInternetConnection, "pictureBoxCheckInternetConnection");
            this.pictureBoxCheckInternetConnection.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxCheckInternetConnection.BackgroundImage = null;
            this.pictureBoxCheckInternetConnection.ErrorImage = null;
            this.pictureBoxCheckInternetConnection.Font = null;
            this.pictureBoxCheckInternetConnection.ImageLocation = null;
            this.pictureBoxCheckInternetConnection.InitialImage = null;
            this.pictureBoxCheckInternetConnection.Name = "pictureBoxCheckInternetConnection";
            this.pictureBoxCheckInternetConnection.TabStop = false;
            // 
            // panelCheckMeterConnections1
            // 
            this.panelCheckMeterConnections1.AccessibleDescription = null;
            this.panelCheckMeterConnections1.AccessibleName = null;
            resources.ApplyResources(this.panelCheckMeterConnections1, "panelCheckMeterConnections1");
            this.panelCheckMeterConnections1.BackColor = System.Drawing.Color.White;
            this.panelCheckMeterConnections1.BackgroundImage = null;
            this.panelCheckMeterConnections1.Controls.Add(this.labelCom_CMC_3_Next);
            this.panelCheckMeterConnections1.Controls.Add(this.labelCom_CMC_3_Continue);
            this.panelCheckMeterConnections1.Controls.Add(this.labelCom_CMC_3_Wait);
            this.panelCheckMeterConnections1.Controls.Add(this.pictureBoxMeterDetected);
            this.panelCheckMeterConnections1.Controls.Add(this.pictureBoxCheckingForMeter);
            this.panelCheckMeterConnections1.Controls.Add(this.labelCom_CMC_3_3);
            this.panelCheckMeterConnections1.Controls.Add(this.labelCom_CMC_3_2);
            this.panelCheckMeterConnections1.Controls.Add(this.labelCom_CMC_3_MeterDetected);
            this.panelCheckMeterConnections1.Controls.Add(this.labelCom_CMC_3_1);
            this.panelCheckMeterConnections1.Font = null;
            this.panelCheckMeterConnections1.Name = "panelCheckMeterConnections1";
            // 
            // labelCom_CMC_3_Next
            // 
            this.labelCom_CMC_3_Next.AccessibleDescription = null;
            this.labelCom_CMC_3_Next.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_3_Next, "labelCom_CMC_3_Next");
            this.labelCom_CMC_3_Next.BackColor = System.Drawing.SystemColors.Window;
            this.labelCom_CMC_3_Next.ForeColor = System.Drawing.Color.Black;
            this.labelCom_CMC_3_Next.Name = "labelCom_CMC_3_Next";
            // 
            // labelCom_CMC_3_Continue
            // 
            this.labelCom_CMC_3_Continue.AccessibleDescription = null;
            this.labelCom_CMC_3_Continue.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_3_Continue, "labelCom_CMC_3_Continue");
            this.labelCom_CMC_3_Continue.BackColor = System.Drawing.SystemColors.Window;
            this.labelCom_CMC_3_Continue.ForeColor = System.Drawing.Color.Black;
            this.labelCom_CMC_3_Continue.Name = "labelCom_CMC_3_Continue";
            // 
            // labelCom_CMC_3_Wait
            // 
            this.labelCom_CMC_3_Wait.AccessibleDescription = null;
            this.labelCom_CMC_3_Wait.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_3_Wait, "labelCom_CMC_3_Wait");
            this.labelCom_CMC_3_Wait.Name = "labelCom_CMC_3_Wait";
            // 
            // pictureBoxMeterDetected
            // 
            this.pictureBoxMeterDetected.AccessibleDescription = null;
            this.pictureBoxMeterDetected.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxMeterDetected, "pictureBoxMeterDetected");
            this.pictureBoxMeterDetected.BackgroundImage = null;
            this.pictureBoxMeterDetected.Font = null;
            this.pictureBoxMeterDetected.ImageLocation = null;
            this.pictureBoxMeterDetected.Name = "pictureBoxMeterDetected";
            this.pictureBoxMeterDetected.TabStop = false;
            // 
            // pictureBoxCheckingForMeter
            // 
            this.pictureBoxCheckingForMeter.AccessibleDescription = null;
            this.pictureBoxCheckingForMeter.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxCheckingForMeter, "pictureBoxCheckingForMeter");
            this.pictureBoxCheckingForMeter.BackgroundImage = null;
            this.pictureBoxCheckingForMeter.Font = null;
            this.pictureBoxCheckingForMeter.ImageLocation = null;
            this.pictureBoxCheckingForMeter.Name = "pictureBoxCheckingForMeter";
            this.pictureBoxCheckingForMeter.TabStop = false;
            // 
            // labelCom_CMC_3_3
            // 
            this.labelCom_CMC_3_3.AccessibleDescription = null;
            this.labelCom_CMC_3_3.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_3_3, "labelCom_CMC_3_3");
            this.labelCom_CMC_3_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.labelCom_CMC_3_3.Name = "labelCom_CMC_3_3";
            // 
            // labelCom_CMC_3_2
            // 
            this.labelCom_CMC_3_2.AccessibleDescription = null;
            this.labelCom_CMC_3_2.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_3_2, "labelCom_CMC_3_2");
            this.labelCom_CMC_3_2.Name = "labelCom_CMC_3_2";
            // 
            // labelCom_CMC_3_MeterDetected
            // 
            this.labelCom_CMC_3_MeterDetected.AccessibleDescription = null;
            this.labelCom_CMC_3_MeterDetected.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_3_MeterDetected, "labelCom_CMC_3_MeterDetected");
            this.labelCom_CMC_3_MeterDetected.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.labelCom_CMC_3_MeterDetected.Name = "labelCom_CMC_3_MeterDetected";
            // 
            // labelCom_CMC_3_1
            // 
            this.labelCom_CMC_3_1.AccessibleDescription = null;
            this.labelCom_CMC_3_1.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_3_1, "labelCom_CMC_3_1");
            this.labelCom_CMC_3_1.Name = "labelCom_CMC_3_1";
            // 
            // panelConnectMeter1
            // 
            this.panelConnectMeter1.AccessibleDescription = null;
            this.panelConnectMeter1.AccessibleName = null;
            resources.ApplyResources(this.panelConnectMeter1, "panelConnectMeter1");
            this.panelConnectMeter1.BackgroundImage = null;
            this.panelConnectMeter1.Controls.Add(this.labelCom_CMC_1_4);
            this.panelConnectMeter1.Controls.Add(this.labelCom_CMC_1_3);
            this.panelConnectMeter1.Controls.Add(this.labelCom_CMC_1_2);
            this.panelConnectMeter1.Controls.Add(this.labelCom_CMC_1_1);
            this.panelConnectMeter1.Font = null;
            this.panelConnectMeter1.Name = "panelConnectMeter1";
            // 
            // labelCom_CMC_1_4
            // 
            this.labelCom_CMC_1_4.AccessibleDescription = null;
            this.labelCom_CMC_1_4.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_1_4, "labelCom_CMC_1_4");
            this.labelCom_CMC_1_4.BackColor = System.Drawing.SystemColors.Window;
            this.labelCom_CMC_1_4.ForeColor = System.Drawing.Color.Black;
            this.labelCom_CMC_1_4.Name = "labelCom_CMC_1_4";
            // 
            // labelCom_CMC_1_3
            // 
            this.labelCom_CMC_1_3.AccessibleDescription = null;
            this.labelCom_CMC_1_3.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_1_3, "labelCom_CMC_1_3");
            this.labelCom_CMC_1_3.BackColor = System.Drawing.SystemColors.Window;
            this.labelCom_CMC_1_3.ForeColor = System.Drawing.Color.Black;
            this.labelCom_CMC_1_3.Name = "labelCom_CMC_1_3";
            // 
            // labelCom_CMC_1_2
            // 
            this.labelCom_CMC_1_2.AccessibleDescription = null;
            this.labelCom_CMC_1_2.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_1_2, "labelCom_CMC_1_2");
            this.labelCom_CMC_1_2.BackColor = System.Drawing.SystemColors.Window;
            this.labelCom_CMC_1_2.Name = "labelCom_CMC_1_2";
            // 
            // labelCom_CMC_1_1
            // 
            this.labelCom_CMC_1_1.AccessibleDescription = null;
            this.labelCom_CMC_1_1.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_1_1, "labelCom_CMC_1_1");
            this.labelCom_CMC_1_1.BackColor = System.Drawing.SystemColors.Window;
            this.labelCom_CMC_1_1.Name = "labelCom_CMC_1_1";
            // 
            // timerProgress
            // 
            this.timerProgress.Interval = 500;
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // labelProgress
            // 
            this.labelProgress.AccessibleDescription = null;
            this.labelProgress.AccessibleName = null;
            resources.ApplyResources(this.labelProgress, "labelProgress");
            this.labelProgress.BackColor = System.Drawing.SystemColors.Window;
            this.labelProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelProgress.Font = null;
            this.labelProgress.Name = "labelProgress";
            // 
            // labelElapsedTime
            // 
            this.labelElapsedTime.AccessibleDescription = null;
            this.labelElapsedTime.AccessibleName = null;
            resources.ApplyResources(this.labelElapsedTime, "labelElapsedTime");
            this.labelElapsedTime.BackColor = System.Drawing.SystemColors.Window;
            this.labelElapsedTime.Name = "labelElapsedTime";
            // 
            // labelCom_Steps
            // 
            this.labelCom_Steps.AccessibleDescription = null;
            this.labelCom_Steps.AccessibleName = null;
            resources.ApplyResources(this.labelCom_Steps, "labelCom_Steps");
            this.labelCom_Steps.BackColor = System.Drawing.Color.Transparent;
            this.labelCom_Steps.Name = "labelCom_Steps";
            // 
            // panelConnectMeter2
            // 
            this.panelConnectMeter2.AccessibleDescription = null;
            this.panelConnectMeter2.AccessibleName = null;
            resources.ApplyResources(this.panelConnectMeter2, "panelConnectMeter2");
            this.panelConnectMeter2.BackColor = System.Drawing.Color.White;
            this.panelConnectMeter2.BackgroundImage = null;
            this.panelConnectMeter2.Controls.Add(this.labelCom_CMC_2_2);
            this.panelConnectMeter2.Controls.Add(this.labelCom_CMC_2_4);
            this.panelConnectMeter2.Controls.Add(this.labelCom_CMC_2_3);
            this.panelConnectMeter2.Controls.Add(this.labelCom_CMC_2_1);
            this.panelConnectMeter2.Font = null;
            this.panelConnectMeter2.Name = "panelConnectMeter2";
            // 
            // labelCom_CMC_2_2
            // 
            this.labelCom_CMC_2_2.AccessibleDescription = null;
            this.labelCom_CMC_2_2.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_2_2, "labelCom_CMC_2_2");
            this.labelCom_CMC_2_2.BackColor = System.Drawing.Color.White;
            this.labelCom_CMC_2_2.BackgroundImage = null;
            this.labelCom_CMC_2_2.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelCom_CMC_2_2.Name = "labelCom_CMC_2_2";
            this.labelCom_CMC_2_2.ReadOnly = true;
            // 
            // labelCom_CMC_2_4
            // 
            this.labelCom_CMC_2_4.AccessibleDescription = null;
            this.labelCom_CMC_2_4.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_2_4, "labelCom_CMC_2_4");
            this.labelCom_CMC_2_4.BackColor = System.Drawing.SystemColors.Window;
            this.labelCom_CMC_2_4.ForeColor = System.Drawing.Color.Black;
            this.labelCom_CMC_2_4.Name = "labelCom_CMC_2_4";
            // 
            // labelCom_CMC_2_3
            // 
            this.labelCom_CMC_2_3.AccessibleDescription = null;
            this.labelCom_CMC_2_3.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_2_3, "labelCom_CMC_2_3");
            this.labelCom_CMC_2_3.BackColor = System.Drawing.SystemColors.Window;
            this.labelCom_CMC_2_3.ForeColor = System.Drawing.Color.Black;
            this.labelCom_CMC_2_3.Name = "labelCom_CMC_2_3";
            // 
            // labelCom_CMC_2_1
            // 
            this.labelCom_CMC_2_1.AccessibleDescription = null;
            this.labelCom_CMC_2_1.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CMC_2_1, "labelCom_CMC_2_1");
            this.labelCom_CMC_2_1.BackColor = System.Drawing.SystemColors.Window;
            this.labelCom_CMC_2_1.Name = "labelCom_CMC_2_1";
            // 
            // labelCom_Title
            // 
            this.labelCom_Title.AccessibleDescription = null;
            this.labelCom_Title.AccessibleName = null;
            resources.ApplyResources(this.labelCom_Title, "labelCom_Title");
            this.labelCom_Title.BackColor = System.Drawing.Color.Transparent;
            this.labelCom_Title.ForeColor = System.Drawing.Color.Black;
            this.labelCom_Title.Name = "labelCom_Title";
            // 
            // k700ButtonDummy
            // 
            this.k700ButtonDummy.AccessibleDescription = null;
            this.k700ButtonDummy.AccessibleName = null;
            resources.ApplyResources(this.k700ButtonDummy, "k700ButtonDummy");
            this.k700ButtonDummy.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonDummy.BackgroundImage = null;
            this.k700ButtonDummy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonDummy.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonDummy.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonDummy.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonDummy.ForeColor = System.Drawing.Color.White;
            this.k700ButtonDummy.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonDummy.Name = "k700ButtonDummy";
            this.k700ButtonDummy.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonDummy.TabStop = false;
            // 
            // k700ButtonClose
            // 
            this.k700ButtonClose.AccessibleDescription = null;
            this.k700ButtonClose.AccessibleName = null;
            resources.ApplyResources(this.k700ButtonClose, "k700ButtonClose");
            this.k700ButtonClose.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonClose.BackgroundImage = null;
            this.k700ButtonClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonClose.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonClose.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonClose.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonClose.ForeColor = System.Drawing.Color.White;
            this.k700ButtonClose.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonClose.Name = "k700ButtonClose";
            this.k700ButtonClose.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonClose.TabStop = false;
            this.k700ButtonClose.ButtonClick += new System.EventHandler(this.k700ButtonClose_ButtonClick);
            // 
            // k700ButtonFinished
            // 
            this.k700ButtonFinished.AccessibleDescription = null;
            this.k700ButtonFinished.AccessibleName = null;
            resources.ApplyResources(this.k700ButtonFinished, "k700ButtonFinished");
            this.k700ButtonFinished.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonFinished.BackgroundImage = null;
            this.k700ButtonFinished.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonFinished.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonFinished.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonFinished.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonFinished.ForeColor = System.Drawing.Color.White;
            this.k700ButtonFinished.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonFinished.Name = "k700ButtonFinished";
            this.k700ButtonFinished.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonFinished.ButtonClick += new System.EventHandler(this.OnFinished);
            // 
            // k700ButtonCancel
            // 
            this.k700ButtonCancel.AccessibleDescription = null;
            this.k700ButtonCancel.AccessibleName = null;
            resources.ApplyResources(this.k700ButtonCancel, "k700ButtonCancel");
            this.k700ButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonCancel.BackgroundImage = null;
            this.k700ButtonCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonCancel.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonCancel.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonCancel.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonCancel.ForeColor = System.Drawing.Color.White;
            this.k700ButtonCancel.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonCancel.Name = "k700ButtonCancel";
            this.k700ButtonCancel.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonCancel.ButtonClick += new System.EventHandler(this.OnButtonClicked);
            // 
            // k700ButtonNext
            // 
            this.k700ButtonNext.AccessibleDescription = null;
            this.k700ButtonNext.AccessibleName = null;
            resources.ApplyResources(this.k700ButtonNext, "k700ButtonNext");
            this.k700ButtonNext.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonNext.BackgroundImage = null;
            this.k700ButtonNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonNext.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonNext.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonNext.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonNext.ForeColor = System.Drawing.Color.White;
            this.k700ButtonNext.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonNext.Name = "k700ButtonNext";
            this.k700ButtonNext.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonNext.ButtonClick += new System.EventHandler(this.OnButtonClicked);
            // 
            // k700ButtonBack
            // 
            this.k700ButtonBack.AccessibleDescription = null;
            this.k700ButtonBack.AccessibleName = null;
            resources.ApplyResources(this.k700ButtonBack, "k700ButtonBack");
            this.k700ButtonBack.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonBack.BackgroundImage = null;
            this.k700ButtonBack.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonBack.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonBack.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonBack.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonBack.ForeColor = System.Drawing.Color.White;
            this.k700ButtonBack.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonBack.Name = "k700ButtonBack";
            this.k700ButtonBack.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonBack.ButtonClick += new System.EventHandler(this.OnButtonClicked);
            // 
            // panelCheckInternetConnection1
            // 
            this.panelCheckInternetConnection1.AccessibleDescription = null;
            this.panelCheckInternetConnection1.AccessibleName = null;
            resources.ApplyResources(this.panelCheckInternetConnection1, "panelCheckInternetConnection1");
            this.panelCheckInternetConnection1.BackColor = System.Drawing.Color.White;
            this.panelCheckInternetConnection1.BackgroundImage = null;
            this.panelCheckInternetConnection1.Controls.Add(this.labelCom_CIC_2);
            this.panelCheckInternetConnection1.Controls.Add(this.pictureBoxCIC_CPBS);
            this.panelCheckInternetConnection1.Controls.Add(this.pictureBoxCIC_CIC);
            this.panelCheckInternetConnection1.Controls.Add(this.labelCom_CIC_CPBS);
            this.panelCheckInternetConnection1.Controls.Add(this.labelCom_CIC_3);
            this.panelCheckInternetConnection1.Controls.Add(this.labelCom_CIC_Title);
            this.panelCheckInternetConnection1.Controls.Add(this.labelCom_CIC_1);
            this.panelCheckInternetConnection1.Font = null;
            this.panelCheckInternetConnection1.Name = "panelCheckInternetConnection1";
            // 
            // labelCom_CIC_2
            // 
            this.labelCom_CIC_2.AccessibleDescription = null;
            this.labelCom_CIC_2.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CIC_2, "labelCom_CIC_2");
            this.labelCom_CIC_2.Name = "labelCom_CIC_2";
            // 
            // pictureBoxCIC_CPBS
            // 
            this.pictureBoxCIC_CPBS.AccessibleDescription = null;
            this.pictureBoxCIC_CPBS.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxCIC_CPBS, "pictureBoxCIC_CPBS");
            this.pictureBoxCIC_CPBS.BackgroundImage = null;
            this.pictureBoxCIC_CPBS.Font = null;
            this.pictureBoxCIC_CPBS.ImageLocation = null;
            this.pictureBoxCIC_CPBS.Name = "pictureBoxCIC_CPBS";
            this.pictureBoxCIC_CPBS.TabStop = false;
            // 
            // pictureBoxCIC_CIC
            // 
            this.pictureBoxCIC_CIC.AccessibleDescription = null;
            this.pictureBoxCIC_CIC.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxCIC_CIC, "pictureBoxCIC_CIC");
            this.pictureBoxCIC_CIC.BackgroundImage = null;
            this.pictureBoxCIC_CIC.Font = null;
            this.pictureBoxCIC_CIC.ImageLocation = null;
            this.pictureBoxCIC_CIC.Name = "pictureBoxCIC_CIC";
            this.pictureBoxCIC_CIC.TabStop = false;
            // 
            // labelCom_CIC_CPBS
            // 
            this.labelCom_CIC_CPBS.AccessibleDescription = null;
            this.labelCom_CIC_CPBS.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CIC_CPBS, "labelCom_CIC_CPBS");
            this.labelCom_CIC_CPBS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.labelCom_CIC_CPBS.Name = "labelCom_CIC_CPBS";
            // 
            // labelCom_CIC_3
            // 
            this.labelCom_CIC_3.AccessibleDescription = null;
            this.labelCom_CIC_3.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CIC_3, "labelCom_CIC_3");
            this.labelCom_CIC_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.labelCom_CIC_3.Name = "labelCom_CIC_3";
            // 
            // labelCom_CIC_Title
            // 
            this.labelCom_CIC_Title.AccessibleDescription = null;
            this.labelCom_CIC_Title.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CIC_Title, "labelCom_CIC_Title");
            this.labelCom_CIC_Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.labelCom_CIC_Title.Name = "labelCom_CIC_Title";
            // 
            // labelCom_CIC_1
            // 
            this.labelCom_CIC_1.AccessibleDescription = null;
            this.labelCom_CIC_1.AccessibleName = null;
            resources.ApplyResources(this.labelCom_CIC_1, "labelCom_CIC_1");
            this.labelCom_CIC_1.Name = "labelCom_CIC_1";
            // 
            // panelInstallationCompleteUserGuide
            // 
            this.panelInstallationCompleteUserGuide.AccessibleDescription = null;
            this.panelInstallationCompleteUserGuide.AccessibleName = null;
            resources.ApplyResources(this.panelInstallationCompleteUserGuide, "panelInstallationCompleteUserGuide");
            this.panelInstallationCompleteUserGuide.BackColor = System.Drawing.Color.White;
            this.panelInstallationCompleteUserGuide.BackgroundImage = null;
            this.panelInstallationCompleteUserGuide.Controls.Add(this.labelCom_FI_2);
            this.panelInstallationCompleteUserGuide.Controls.Add(this.checkBoxCom_FinalizeInstallstionUserGuide);
            this.panelInstallationCompleteUserGuide.Controls.Add(this.labelCom_FinalizeInstallstionUserGuide);
            this.panelInstallationCompleteUserGuide.Controls.Add(this.labelCom_FI_1);
            this.panelInstallationCompleteUserGuide.Controls.Add(this.labelCom_FI_4);
            this.panelInstallationCompleteUserGuide.Controls.Add(this.labelCom_FI_3);
            this.panelInstallationCompleteUserGuide.Font = null;
            this.panelInstallationCompleteUserGuide.Name = "panelInstallationCompleteUserGuide";
            // 
            // labelCom_FI_2
            // 
            this.labelCom_FI_2.AccessibleDescription = null;
            this.labelCom_FI_2.AccessibleName = null;
            resources.ApplyResources(this.labelCom_FI_2, "labelCom_FI_2");
            this.labelCom_FI_2.BackColor = System.Drawing.Color.White;
            this.labelCom_FI_2.BackgroundImage = null;
            this.labelCom_FI_2.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelCom_FI_2.Name = "labelCom_FI_2";
            this.labelCom_FI_2.ReadOnly = true;
            // 
            // checkBoxCom_FinalizeInstallstionUserGuide
            // 
            this.checkBoxCom_FinalizeInstallstionUserGuide.AccessibleDescription = null;
            this.checkBoxCom_FinalizeInstallstionUserGuide.AccessibleName = null;
            resources.ApplyResources(this.checkBoxCom_FinalizeInstallstionUserGuide, "checkBoxCom_FinalizeInstallstionUserGuide");
            this.checkBoxCom_FinalizeInstallstionUserGuide.BackgroundImage = null;
            this.checkBoxCom_FinalizeInstallstionUserGuide.Name = "checkBoxCom_FinalizeInstallstionUserGuide";
            this.checkBoxCom_FinalizeInstallstionUserGuide.UseVisualStyleBackColor = true;
            this.checkBoxCom_FinalizeInstallstionUserGuide.CheckedChanged += new System.EventHandler(this.checkBoxFinalizeInstallstionUserGuide_CheckedChanged);
            // 
            // labelCom_FinalizeInstallstionUserGuide
            // 
            this.labelCom_FinalizeInstallstionUserGuide.AccessibleDescription = null;
            this.labelCom_FinalizeInstallstionUserGuide.AccessibleName = null;
            resources.ApplyResources(this.labelCom_FinalizeInstallstionUserGuide, "labelCom_FinalizeInstallstionUserGuide");
            this.labelCom_FinalizeInstallstionUserGuide.Name = "labelCom_FinalizeInstallstionUserGuide";
            this.labelCom_FinalizeInstallstionUserGuide.UseMnemonic = false;
            // 
            // labelCom_FI_1
            // 
            this.labelCom_FI_1.AccessibleDescription = null;
            this.labelCom_FI_1.AccessibleName = null;
            resources.ApplyResources(this.labelCom_FI_1, "labelCom_FI_1");
            this.labelCom_FI_1.BackColor = System.Drawing.SystemColors.Window;
            this.labelCom_FI_1.Name = "labelCom_FI_1";
            // 
            // labelCom_FI_4
            // 
            this.labelCom_FI_4.AccessibleDescription = null;
            this.labelCom_FI_4.AccessibleName = null;
            resources.ApplyResources(this.labelCom_FI_4, "labelCom_FI_4");
            this.labelCom_FI_4.BackColor = System.Drawing.SystemColors.Window;
            this.labelCom_FI_4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCom_FI_4.Name = "labelCom_FI_4";
            // 
            // labelCom_FI_3
            // 
            this.labelCom_FI_3.AccessibleDescription = null;
            this.labelCom_FI_3.AccessibleName = null;
            resources.ApplyResources(this.labelCom_FI_3, "labelCom_FI_3");
            this.labelCom_FI_3.BackColor = System.Drawing.Color.White;
            this.labelCom_FI_3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCom_FI_3.Name = "labelCom_FI_3";
            // 
            // OutofBoxMainForG900
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.panelConnectMeter2);
            this.Controls.Add(this.panelInstallationCompleteUserGuide);
            this.Controls.Add(this.panelCheckMeterConnections1);
            this.Controls.Add(this.panelCheckInternetConnection1);
            this.Controls.Add(this.panelConnectMeter1);
            this.Controls.Add(this.labelCom_Title);
            this.Controls.Add(this.k700ButtonDummy);
            this.Controls.Add(this.k700ButtonClose);
            this.Controls.Add(this.labelCom_Steps);
            this.Controls.Add(this.labelElapsedTime);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.k700ButtonFinished);
            this.Controls.Add(this.k700ButtonCancel);
            this.Controls.Add(this.k700ButtonNext);
            this.Controls.Add(this.k700ButtonBack);
            this.Controls.Add(this.pictureBoxCheckInternetConnection);
            this.Controls.Add(this.pictureBoxCheckMeterConnections);
            this.Controls.Add(this.pictureBoxInstallSoftware);
            this.Controls.Add(this.labelCom_CheckInternetConnection);
            this.Controls.Add(this.labelCom_CheckMeterConnections);
            this.Controls.Add(this.labelCom_InstallSoftware);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "OutofBoxMainForG900";
            this.Load += new System.EventHandler(this.OutofBoxMainForG900_Load);
            this.Shown += new System.EventHandler(this.OutofBoxMainForG900_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OutofBoxMainForG900_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OutofBoxMainForG900_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallSoftware)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMeterConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckInternetConnection)).EndInit();
            this.panelCheckMeterConnections1.ResumeLayout(false);
            this.panelCheckMeterConnections1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeterDetected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingForMeter)).EndInit();
            this.panelConnectMeter1.ResumeLayout(false);
            this.panelConnectMeter2.ResumeLayout(false);
            this.panelConnectMeter2.PerformLayout();
            this.panelCheckInternetConnection1.ResumeLayout(false);
            this.panelCheckInternetConnection1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CPBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CIC)).EndInit();
            this.panelInstallationCompleteUserGuide.ResumeLayout(false);
            this.panelInstallationCompleteUserGuide.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
	}
}
