/*
 * Runs the gateway as a hidden splash form that owns a tray icon and decides which meter window to
 * show. Main installs a crash logger and starts the message loop. The first Shown event runs Init,
 * which turns away a second copy, applies the saved language and mode, and then calls Start to
 * subscribe to the K700Utilities events and connect to the meter. Those events drive OnMeterInfo,
 * OnMeterConfiguredFeatures and OnOutOfBoxComplete, which choose between an out-of-box wizard for
 * the meter type, the k700Form main window, or the tray alone. The static form fields,
 * configuredFeatures, firstOutOfBox, trayOnly and K700Utilities' shared flags carry state between
 * these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using Microsoft.Win32;
using System.Management;
using System.Runtime.Serialization.Formatters;
using System.Timers;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.Globalization;

using K700PCGateway;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.AutoUpdator;

namespace ELDALIA.K700.UI.K700PCGateway
{
    /// <summary>
    /// Serves as both the entry point and the application's main form. The form itself is only the
    /// startup splash: it is hidden or moved off screen later, but it is never closed until
    /// OnApplicationExit, so the message loop keeps running while the tray icon is the only visible
    /// part.
    /// </summary>
    public class Program : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set the first time the USB handler shows the software-update-successful balloon. That
        /// handler runs on every USB change, language change and tray refresh, so without this flag
        /// the balloon would repeat for the whole run after a restart with the DONE argument.
        /// </summary>
        bool bShownUpdateSuccessful = false;

        /// <summary>
        /// Holds the main window while it is open and null otherwise. Every path that creates it
        /// also subscribes OnK700MainClosed, which disposes it and sets the field back to null.
        /// Many branches test this field against null to decide whether a window is open, so
        /// anything that closes the window by another route must leave it null.
        /// </summary>
        private static global::K700PCGateway.k700Form k700Main = null;

        /// <summary>
        /// Holds the out-of-box wizard for each meter type (K700, DM100, G900), each null when that
        /// wizard is not open. Code that restores, closes or picks a dialog owner chooses the field
        /// that matches K700Utilities.configInfo.meterType, and each wizard's closed callback
        /// disposes it and sets its field to null.
        /// </summary>
        private static K700OutofBox.OutofBoxMain k700OutOfBox = null;
        private static DM100OutOfBox.OutofBoxMainForDM100 DM100OutOfBox = null;
        private static G900OutOfBox.OutofBoxMainForG900 G900OutOfBox = null;

        /// <summary>
        /// Non-null only while the About dialog is showing. The tray menu checks it so that a
        /// second click does not open another About box on top of the first.
        /// </summary>
        internal static  AboutBox dlgAboutBox = null;

        /// <summary>
        /// Non-null while the ExternalProgram dialog is showing. externalProgramException sets and
        /// clears it, and both of its callers check it first so only one such dialog is shown at a
        /// time.
        /// </summary>
        private global::K700PCGateway.ExternalProgram externalProgramDlg = null;

        /// <summary>
        /// The tray icon, whose menu is iconMenu. Several methods reach menu entries by index:
        /// Items[0] is the Open entry and Items[1] the separator below it, following the order
        /// given to AddRange in InitializeComponent. Reordering that list would change what those
        /// index-based lines show, hide or click.
        /// </summary>
        private NotifyIcon mailstationNotifyIcon;
        private ContextMenuStrip iconMenu;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem internetSettingsToolStripMenuItem;

        /// <summary>
        /// Start subscribes Program_ChangeLanguageEvent to this event, and the Default language
        /// menu entry raises it. Raising it with no subscriber would throw, which cannot happen
        /// from the menu because Start always runs before the menu can be used.
        /// </summary>
        static internal event ChangeLanguageDelegate ChangeLanguageEvent;

        /// <summary>
        /// InitializeComponent fills this container, and the constructor then replaces it with a
        /// new empty one. Disposing it therefore does not reach the designer components, which is
        /// why Dispose also disposes the tray icon directly.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip;
        private ToolStripMenuItem TSMIDefault;
        private ToolStripSeparator tsmiSeparatorDown;
        private ToolStripSeparator tsmiSeparatorUp;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem TSMIAboutApp;
        private ToolStripMenuItem TSMIAboutMeter;
        private ToolStripMenuItem TSMIContactUs;
        private ToolStripSeparator toolStripMenuItem4;
        /// <summary>
        /// The current mode, read in Init, where Unknown is replaced by ProxyOnly.
        /// OnMeterConfiguredFeatures compares a newly reported mode with this field to detect a
        /// switch between Mailstation and proxy-only, and stores the new value at its end.
        /// </summary>
        private ConfiguredFeatures configuredFeatures;
        /// <summary>
        /// Refers to the meter-not-compatible dialog. The code checks it for null before opening
        /// another such dialog and before opening wizards or the main window, so a pending
        /// compatibility problem blocks new windows.
        /// </summary>
        private MeterNotCompatible frmCompatible;
        /// <summary>
        /// Non-null while the mode-switch wait dialog is showing. This keeps a second mode report
        /// that arrives during ShowDialog from opening a second dialog.
        /// </summary>
        private frmSwitchMode dlgSwitch;
        /// <summary>
        /// Created by UpdatePCSoftware and driven through onAutoUpdateEvent, which disposes it when
        /// no update is found or the download fails. When an update is ready, it calls
        /// DoInstallation on it instead.
        /// </summary>
        private AutoUpdateManager autoUpdateManager = null;

        private ToolStripMenuItem TSMIUpdatePCSoftware;
        
        /// <summary>
        /// Non-null while the USB-write-failure box is showing. Repeated failure events during that
        /// time are ignored instead of stacking more modal boxes.
        /// </summary>
        private BuziMessageBox msgForEventUSBReadWrite;

        /// <summary>
        /// True until the first OnOutOfBoxComplete call, which marshals the proxy object and then
        /// clears it. OnMeterConfiguredFeatures also skips its Mailstation handling while this is
        /// still true, so the mode reported during Init does not start the out-of-box flow early.
        /// </summary>
        private static bool firstOutOfBox = true;
        /// <summary>
        /// Set when the program starts with exactly one argument other than DONE. In that case the
        /// splash is hidden at once, the main window is never opened automatically, and an
        /// incomplete out-of-box setup makes the program exit instead of starting the wizard.
        /// </summary>
        private static bool trayOnly = false;

        /// <summary>
        /// The wait animation on the splash. It is loaded asynchronously and shown only after
        /// loading ends.
        /// </summary>
        private PictureBox pictureBoxWait;
        /// <summary>
        /// Kept from Main because Init reads the command line later, on the first Shown event.
        /// </summary>
        private static string[] MainArgs;
        /// <summary>
        /// Guards Program_Shown so Init runs only once even if Shown is raised again.
        /// </summary>
        private bool initDone = false;

        /// <summary>
        /// STAThread is required for Windows Forms, its modal dialogs and its COM-based components.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Init runs later, on the first Shown event, and reads the arguments from this field.
            MainArgs = args;

            // Only terminating exceptions are handled. The handler writes the sender and the
            // exception text to the program log and shows the same text before the process ends;
            // non-terminating exceptions pass through untouched.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(delegate(object sender, UnhandledExceptionEventArgs e)
            {
                if (e.IsTerminating)
                {
                    Object ob = e.ExceptionObject;
                    K700Utilities.WriteMessage(sender.ToString() + "\n" + ob.ToString());
                    MessageBox.Show(sender.ToString() + "\n" + ob.ToString());
                }
            }
            );

            Application.EnableVisualStyles();
            // Must run before any window is created, which is why it precedes Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                // Creating an event source normally needs administrative rights. Any failure here
                // is swallowed so that startup continues, and the later WriteEntry in Init is
                // wrapped in its own try for the same reason.
                if (!System.Diagnostics.EventLog.SourceExists(Properties.Settings.Default.Source_MailstationAssistantTM))
                {
                    System.Diagnostics.EventLog.CreateEventSource(Properties.Settings.Default.Source_MailstationAssistantTM,
                        Properties.Settings.Default.LogName_Application);
                }
            }
            catch (Exception e)
            {
            }

            // Program is the main form, so the loop ends when OnApplicationExit closes it or when
            // Application.Exit is called.
            Application.Run(new Program());
        }

        /// <summary>
        /// Builds the designer controls, then paints the splash background and starts loading the
        /// wait animation. Both image file names come from settings and are resolved against the
        /// program's startup folder.
        /// </summary>
        public Program()
        {
            InitializeComponent();
            // Replaces the designer's container (see the components field), so components added to
            // the old container are not disposed through this one.
            this.components = new System.ComponentModel.Container();
            
            // Image.FromFile throws if the splash file is missing. That exception leaves the
            // constructor before Application.Run and is not caught in Main.
            this.BackgroundImage = Image.FromFile(System.IO.Path.Combine(Application.StartupPath, Properties.Settings.Default.FileName_Start_Splash));
            pictureBoxWait.Visible = false;
            // LoadAsync returns at once. pictureBoxWait_LoadCompleted makes the picture visible
            // when loading ends, so the splash appears first and the animation follows.
            pictureBoxWait.LoadAsync(System.IO.Path.Combine(Application.StartupPath, Properties.Settings.Default.FileName_Start_Wait));
        }

        /// <summary>
        /// Startup work runs in Program_Shown instead, so this handler is empty.
        /// </summary>
        private void Program_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on the UI thread when the asynchronous load of the wait animation finishes. It
        /// makes the picture visible and pumps pending messages so that it paints before the form
        /// goes back to its busy startup work.
        /// </summary>
        private void pictureBoxWait_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // After Application.Exit no form is open; Mono's DoEvents would then take the quit
            // message meant for the message loop, and the program would not end.
            if (Application.OpenForms.Count == 0)
                return;
            pictureBoxWait.Visible = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Runs startup from the first Shown event only; the guard keeps later Shown events from
        /// repeating Init.
        /// </summary>
        private void Program_Shown(object sender, EventArgs e)
        {
            // Startup work runs on Shown, not Load, so the splash is on screen before the long
            // checks and the meter connection begin. Mono raises Shown again each time the form is
            // shown (ApplyResource hides and shows it), so Init runs on the first Shown only.
            if (initDone)
                return;
            initDone = true;
            Init();
        }

        /// <summary>
        /// Runs the whole startup sequence. It checks the configuration files, registers the
        /// inter-instance message and reads the arguments. If another copy is running it explains
        /// that and exits; otherwise it prepares folders and language, applies the configured mode
        /// and calls Start. Any exception, including those rethrown by Start, ends in the catch at
        /// the bottom, which logs it and shows a fatal-error box while the splash form stays open.
        /// </summary>
        private void Init()
        {
            // Brings the splash to the front before the long checks begin.
            Activate();

            try
            {

                string missingFileName;

                // The name of the missing file goes into the exception text, which the outer catch
                // shows to the user.
                if (!K700Utilities.CheckForMailstationConfigFiles(out missingFileName))
                {
                    throw new Exception(K700Utilities.GetResource(Properties.Resources.Error_MissingCfgFile, missingFileName));
                }
                //
                // Register the windows Application message with the system.
                //
                K700Utilities.RegisterWindowMessage();

                // Arguments are read as follows: a single DONE, in any letter case because of
                // ToUpper, marks a restart after a PC software update, which later produces a
                // one-time success balloon. Any other single argument selects tray-only mode. Zero
                // arguments, or two or more, give a normal start.
                if (Program.MainArgs.Length == 1 && Program.MainArgs[0].ToUpper() == "DONE")
                {
                    K700Utilities.restartAfterPCUpdate = true;
                }
                else if (Program.MainArgs.Length == 1)
                {
                    trayOnly = true;
                }

                int count;
                int pid;

                // In this branch the program always ends at Application.Exit below. When count is
                // 2 and the start is not tray-only, it first picks a message for the user; any
                // other count, or a tray-only start, exits silently.
                if (K700Utilities.IsAppRunning(out count, out pid))
                {
                    try
                    {
                        // Sets the language for the dialogs this copy shows before quitting. The
                        // fallback is en-US when the registry value is missing or is not a known
                        // culture.
                        string setupLanguage = K700Utilities.GetLanguageFromRegistry(Settings.Default.RegistryKey_KeyName_SelectLanguage);
                        System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(setupLanguage);
                    }
                    catch (Exception e)
                    {
                        System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                    }

                    // The dialog depends on the running copy's owner and the configured mode. Same
                    // user and ProxyOnly shows ApplicationAlreadyRunning; same user and
                    // MailstationOnly sends the registered message so the running copy shows its
                    // window. A different user with ProxyOnly shows ApplicationAlreadyRunning, and
                    // with MailstationOnly it logs an event and shows
                    // AppAlreadyRunningAnotherAccount. An unreadable config shows
                    // ApplicationAlreadyRunning. Any other mode shows nothing.
                    if (count == 2 && !trayOnly)
                    {
                        // The user name and the owner of the running process are both trimmed
                        // before they are compared, so surrounding spaces do not cause a mismatch.
                        string ownedAccount = K700Utilities.GetProcessOwner(pid);
                        if (K700Utilities.GetConfigInfo())
                        {
                            if (Environment.UserName.Trim().Equals(ownedAccount.Trim()))
                            {
                                if (K700Utilities.configInfo.ConfiguredMeterFeatures == ConfiguredFeatures.ProxyOnly)
                                {
                                    //
                                    // MailstationAssistantTM is already running
                                    //
                                    ApplicationAlreadyRunning appDlg;
                                    appDlg = new ApplicationAlreadyRunning();
                                    appDlg.ShowDialog();
                                    appDlg.Dispose();
                                    appDlg = null;
                                }
                                else if (K700Utilities.configInfo.ConfiguredMeterFeatures == ConfiguredFeatures.MailstationOnly)
                                {
                                    // The running copy receives K700Utilities.windowMessageNumber
                                    // in WndProc, which restores or opens its window, so this copy
                                    // needs no dialog of its own.
                                    K700Utilities.SendMessage();
                                }
                            }
                            else
                            {
                                if (K700Utilities.configInfo.ConfiguredMeterFeatures == ConfiguredFeatures.ProxyOnly)
                                {
                                    //
                                    // MailstationAssistantTM is already running
                                    //
                                    ApplicationAlreadyRunning appDlg;
                                    appDlg = new ApplicationAlreadyRunning();
                                    appDlg.ShowDialog();
                                    appDlg.Dispose();
                                    appDlg = null;
                                }
                                else if (K700Utilities.configInfo.ConfiguredMeterFeatures == ConfiguredFeatures.MailstationOnly)
                                {
                                    try
                                    {
                                        EventLog log;
                                        // Writes an Information entry with event id 1 under the
                                        // source created in Main. If that source could not be
                                        // created, the write fails and the empty catch lets the
                                        // dialog still appear.
                                        log = new EventLog(Properties.Settings.Default.LogName_Application);
                                        log.Source = Properties.Settings.Default.Source_MailstationAssistantTM;
                                        log.WriteEntry(Properties.Resources.Error_AlreadyRunningOnOtherAcct,
                                                       EventLogEntryType.Information, 1);
                                        log.Dispose();
                                    }
                                    catch
                                    {
                                        ;
                                    }

                                    AppAlreadyRunningAnotherAccount appDlg;
                                    appDlg = new AppAlreadyRunningAnotherAccount();
                                    appDlg.ShowDialog();
                                    appDlg.Dispose();
                                    appDlg = null;
                                }
                            }
                        }
                        else
                        {
                            ApplicationAlreadyRunning appDlg;
                            appDlg = new ApplicationAlreadyRunning();
                            appDlg.ShowDialog();
                            appDlg.Dispose();
                            appDlg = null;
                        }
                    }

                    // Every path through the already-running branch ends here. Exit closes the
                    // forms and ends the message loop once Init returns.
                    Application.Exit();
                }
                else
                {
                    // From here on this is the only running copy, so the data folders must exist
                    // before any meter work starts.
                    if (!K700Utilities.CheckForMailstationFolders())
                    {
                        throw new Exception(Properties.Resources.Error_CantCreateMAFolders);
                    }

                    //
                    // figure out the language from registry
                    //
                    try
                    {
                        // The language saved under the SelectLanguage registry key becomes the
                        // current language. It is persisted in the config, made the default UI
                        // culture, and then applied to this form and to each tray menu entry.
                        string selectedLanguage = K700Utilities.GetLanguageFromRegistry(Settings.Default.RegistryKey_KeyName_SelectLanguage);

                        K700Utilities.configInfo.CurrentLanguage = selectedLanguage;
                        K700Utilities.UpdateConfigInfo();

                        System.Globalization.CultureInfo.DefaultThreadCurrentUICulture =
                                System.Globalization.CultureInfo.GetCultureInfo(selectedLanguage);

                        K700Utilities.ApplyResource(this);
                        // ApplyResources looks up each menu entry's text under its Name in this
                        // form's resources for the new culture. Separators are skipped, and every
                        // other entry is relabelled.
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(this.GetType());
                        foreach (ToolStripItem ti in iconMenu.Items)
                        {

                            if (!(ti is ToolStripSeparator))
                                resources.ApplyResources(ti, ti.Name);
                        }
                    }
                    catch (ArgumentException e)
                    {
                        // Only ArgumentException, for example from a culture name that is not
                        // recognised, lands here. The program shows it, falls back to en-US and
                        // persists that choice; any other exception reaches the outer catch.
                        System.Windows.Forms.MessageBox.Show(e.ToString());
                        String language = "en-US";
                        System.Globalization.CultureInfo.DefaultThreadCurrentUICulture =
                                System.Globalization.CultureInfo.GetCultureInfo(language);

                        K700Utilities.configInfo.CurrentLanguage = language;
                        K700Utilities.UpdateConfigInfo();
                    }
                    //
                    // Start to connect with the meter
                    //
                    configuredFeatures = K700Utilities.AppConfiguredFeature;

                    // Unknown is started as ProxyOnly, so the incompatible-meter branch of
                    // OnMeterConfiguredFeatures is not taken at startup. That call then sees
                    // firstOutOfBox still true (the Mailstation branch does nothing) and, for
                    // ProxyOnly, hides the Open entry, presets the proxy balloon text and hides
                    // the splash.
                    if (configuredFeatures == ConfiguredFeatures.Unknown)
                    {
                        configuredFeatures = ConfiguredFeatures.ProxyOnly;
                    }

                    //
                    // process the fetures configuration;
                    //
                    OnMeterConfiguredFeatures(configuredFeatures);

                    // A tray-only start hides the splash before the meter connection begins.
                    if (trayOnly)
                    {
                        HideForm();
                    }

                    // Start rethrows its exceptions, so a failed connection is reported by the
                    // catch below as a fatal error.
                    Start();
                }

            }
            catch (Exception e)
            {
                // Reports the error and leaves the splash form and message loop running; nothing
                // here exits the program.
                K700Utilities.WriteMessage(e.StackTrace);
                MessageBox.Show(e.Message + ":\n" + e.StackTrace,
                                Properties.Resources.Error_MAFatalError);
            }
        }

        /// <summary>
        /// The form is moved off screen as well as made invisible, so it does not show if something
        /// makes it visible again. It is never closed here, so the message loop keeps running.
        /// </summary>
        public void HideForm()
        {
            this.Left = -500;
            this.Top = -500;
            this.Visible = false;
        }

        // Dispose of resources that have been created.
        protected override void Dispose(bool disposing)
        {
            // The designer components are no longer in components (see the constructor), so the
            // tray icon is disposed separately below.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The tray icon is in no container here (the constructor replaces the designer's; Mono's
                // NotifyIcon joins none); left to its finalizer, it fails after Windows Forms has shut down.
                mailstationNotifyIcon.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles the message a second copy sends (see Init); all other messages go to the base
        /// form. For that message it restores, in this order: a minimized out-of-box wizard of the
        /// current meter type, then a minimized main window, and otherwise, while the tray icon is
        /// visible, it acts as if Open had been clicked in the tray menu. Exceptions are shown in a
        /// box rather than leaving the window procedure.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {

                if (m.Msg == K700Utilities.windowMessageNumber)
                {
                    bool brestoreWindow = false;

                    // Only the wizard matching configInfo.meterType is considered. A minimized
                    // wizard of another type is not restored here.
                    if (K700Utilities.configInfo.meterType == MeterTypes.K700)
                    {
                        brestoreWindow = k700OutOfBox != null && k700OutOfBox.WindowState == FormWindowState.Minimized;
                    }
                    else if (K700Utilities.configInfo.meterType == MeterTypes.DM100)
                    {
                        brestoreWindow = DM100OutOfBox != null && DM100OutOfBox.WindowState == FormWindowState.Minimized;
                    }
                    else if (K700Utilities.configInfo.meterType == MeterTypes.G900)
                    {
                        brestoreWindow = G900OutOfBox != null && G900OutOfBox.WindowState == FormWindowState.Minimized;
                    }

                    if (brestoreWindow)
                    {
                        if (K700Utilities.configInfo.meterType == MeterTypes.K700)
                        {
                            k700OutOfBox.WindowState = FormWindowState.Normal;
                        }
                        else if (K700Utilities.configInfo.meterType == MeterTypes.DM100)
                        {
                            DM100OutOfBox.WindowState = FormWindowState.Normal;
                        }
                        else if (K700Utilities.configInfo.meterType == MeterTypes.G900)
                        {
                            G900OutOfBox.WindowState = FormWindowState.Normal;
                        }
                    }
                    else if (k700Main != null && k700Main.WindowState == FormWindowState.Minimized)
                    {
                        // The main window is restored only when no minimized wizard was found
                        // first.
                        k700Main.WindowState = FormWindowState.Normal;
                    }
                    else if (mailstationNotifyIcon.Visible)
                    {
                        // Items[0] is the Open entry tagged tagOpen, so the click handler takes
                        // its Open branch. It still requires the meter to be available; otherwise
                        // it shows the ExternalProgram dialog.
                        ToolStripItem Tsi = this.mailstationNotifyIcon.ContextMenuStrip.Items[0];     // Open
                        ToolStripItemClickedEventArgs TscE = new ToolStripItemClickedEventArgs(Tsi);

                        // The handler does not read its sender, so a new object is enough here.
                        iconMenu_ItemClicked((object)(new object()), TscE);
                    }

                }
                else
                {
                    // The registered message is not passed on; only other messages reach the base
                    // class.
                    base.WndProc(ref m);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Program.WndProc");
            }
        }

        /// <summary>
        /// Rebuilds the dynamic part of the tray menu. It sets Contact Us from the settings,
        /// removes the old language entries and inserts one entry per language the meter settings
        /// support, plus the setup language if it is not in that list. It then checks the entry for
        /// the current language. Any exception is only logged, which can leave the language entries
        /// partly rebuilt.
        /// </summary>
        private void UpdateTrayIconMenuItems()
        {
            try
            {
                // Contact Us is enabled only when the settings object exists and its contact info
                // is non-null and non-empty; in every other case it is disabled.
                if (K700Utilities.objSetting != null && K700Utilities.objSetting.pbContactInfo != null)
                {
                    if (K700Utilities.objSetting.pbContactInfo.Equals(string.Empty))
                    {
                        TSMIContactUs.Enabled = false;
                    }
                    else
                    {
                        TSMIContactUs.Enabled = true;
                    }
                }
                else
                {
                    TSMIContactUs.Enabled = false;
                }

                if (K700Utilities.objSetting != null && K700Utilities.objSetting.SupportLanguages != null)
                {

                    // The loop walks backwards so that RemoveAt does not shift entries that are
                    // still to be checked.
                    for (int i = iconMenu.Items.Count - 1; i >= 0; i--)
                    {
                        ToolStripItem item = iconMenu.Items[i];
                        // Language entries carry tags such as Languages-fr-FR. Requiring more than
                        // 10 characters leaves out the fixed tags: tagDefault has exactly 10.
                        // Longer fixed tags fail the prefix test, because tagUpdatePCMC gives
                        // tagUpdate as its first nine characters.
                        if (item.Tag != null && item.Tag.ToString().Trim().Length > 10)
                        {
                            string tag = item.Tag.ToString().Trim();
                            if (tag.Substring(0, 9).Equals("Languages"))
                            {
                                iconMenu.Items.RemoveAt(i);
                            }
                        }
                    }

                    string strOperatingLanguages = K700Utilities.objSetting.SupportLanguages;
                    // The list is separated by the literal text @^,^@, escaped for the regex. For
                    // example, en-US@^,^@fr-FR splits into en-US and fr-FR, and each part is
                    // trimmed before use.
                    string[] spArrayForOperatingLanguages = Regex.Split(strOperatingLanguages, "\\@\\^\\,\\^\\@");

                    // The setup language comes from a different registry key (SetupLanguage) from
                    // the one Init reads (SelectLanguage). It is appended to the list when
                    // missing, so the menu always offers it.
                    string strCurrentLanguage = K700Utilities.GetLanguageFromRegistry(Settings.Default.RegistryKey_KeyName_SetupLanguage);
                    bool bFound = false;
                    foreach (string OperatingLanguage in spArrayForOperatingLanguages)
                    {
                        if (OperatingLanguage.Trim().Equals(strCurrentLanguage.Trim()))
                        {
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        strOperatingLanguages = strOperatingLanguages + "@^,^@" + strCurrentLanguage;
                    }
                    //
                    // these are the languages master supports
                    //
                    string[] spArray = Regex.Split(strOperatingLanguages, "\\@\\^\\,\\^\\@");

                    foreach (string lang in spArray)
                    {
                        string strLanguage = lang.Trim();
                        string nativeName = string.Empty;
                        try
                        {
                            // Each entry shows the language's native name. An unknown tag shows
                            // the exception, leaves the name empty, and the test below then skips
                            // that entry.
                            nativeName = CultureInfo.GetCultureInfoByIetfLanguageTag(strLanguage).NativeName;

                        }
                        catch (ArgumentException e)
                        {
                            MessageBox.Show(e.ToString());
                            nativeName = string.Empty;
                        }
                        if (!nativeName.Equals(string.Empty))
                        {
                            ToolStripMenuItem tsmi = new ToolStripMenuItem(nativeName);
                            tsmi.Tag = "Languages-" + strLanguage;
                            tsmi.DisplayStyle = ToolStripItemDisplayStyle.Text;
                            tsmi.CheckOnClick = false;
                            tsmi.CheckState = CheckState.Unchecked;

                            // Each new entry goes in at index 2, after Open and the upper
                            // separator and before Default, which pushes earlier ones down. The
                            // menu order is therefore the reverse of the list: en-US then fr-FR
                            // ends as fr-FR, en-US, Default.
                            iconMenu.Items.Insert(2, tsmi);

                            // The entry matching configInfo.CurrentLanguage is checked and Default
                            // is unchecked. If no entry matches, Default keeps the check state it
                            // had.
                            if (K700Utilities.configInfo.CurrentLanguage != null &&
                                strLanguage.Equals(K700Utilities.configInfo.CurrentLanguage))
                            {
                                tsmi.CheckState = CheckState.Checked;
                                TSMIDefault.CheckState = CheckState.Unchecked;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the stack trace is logged; the menu may have been partly rebuilt.
                K700Utilities.WriteMessage(e.StackTrace);
            }

        }

        /// <summary>
        /// Called once, from Init. It wires the K700Utilities, network, power and language events
        /// to this form's handlers, then loads the config and connects to the meter. A failed
        /// connection throws, and the exception is rethrown to Init. Because Start runs only once,
        /// each handler is attached only once.
        /// </summary>
        private void Start()
        {
            try
            {
                // Gives K700Utilities a reference to this form.
                K700Utilities.mainProgram = this;

                // The meter-side events feed the handlers below: status and exception balloons,
                // mode changes, meter identity, USB and internet state, balances, out-of-box
                // completion, install results and file transfers.
                K700Utilities.MeterStatusEvent += new MeterStatusEventHandler(K700Utilities_MeterStatusEvent);
                K700Utilities.MeterConfiguredFeatures += new MeterConfiguredFeaturesEventHandler(OnMeterConfiguredFeatures);
                K700Utilities.MeterInfoEvent += new MeterInfoEventHandler(OnMeterInfo);
                K700Utilities.USBConnectionEvent += new YesNo(K700Utilities_USBConnectionEvent);

                K700Utilities.InternetConnectionChanged += new YesNo(K700Utilities_InternetConnectionChanged);

                K700Utilities.MeterExceptionEvent += new MeterExceptionEventHandler(K700Utilities_MeterExceptionEvent);

                K700Utilities.AccountBalancesEvent += new AccountBalancesEventHandler(K700Utilities_AccountBalancesEvent);
                // A refill receipt is handled by the same method as a balance update, which only
                // rechecks the data folders.
                K700Utilities.RefillReceiptEvent += new AccountBalancesEventHandler(K700Utilities_AccountBalancesEvent);

                K700Utilities.UpdatesAvailable += new AvailableUpdatesEventHandler(K700Utilities_UpdatesAvailable);

                K700Utilities.OutofBoxCompleted += new YesNo(OnOutOfBoxComplete);

                K700Utilities.InstallCompleteEvent += new InstallCompleteEventHandler(K700Utilities_InstallCompleteEvent);

                K700Utilities.FileTransferStatus += new global::K700PCGateway.UpdateStatus(K700Utilities_FileTransferStatus);

                Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent);

                // Both network notifications lead to the same internet-state check.
                NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
                // Mono on Linux tells of an interface going down or up only as an availability change.
                NetworkChange.NetworkAvailabilityChanged += new NetworkAvailabilityChangedEventHandler(NetworkChange_NetworkAddressChanged);

                //for 32-bit 
                if (IntPtr.Size == 4)
                {
                    // Suspend and resume stop and restart the proxy, but only when the process is
                    // 32-bit (pointer size 4). A 64-bit process never subscribes.
                    Microsoft.Win32.SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
                }
                // USB read/write results are screened for a write failure, which opens a modal
                // notice.
                K700Utilities.EventUSBReadWrite += new OverallEventHandler<MeterCommandResult>(K700Utilities_EventUSBReadWrite);

                // The result is replaced on the next line by ConnectToMeter's result; only the
                // config loading done by this call matters.
                bool bolLicenseValid = K700Utilities.GetConfigInfo();

                // A false result from ConnectToMeter is reported as an inability to start the
                // proxy.
                bolLicenseValid = K700Utilities.ConnectToMeter();

                if (!bolLicenseValid)
                {
                    throw new Exception(Properties.Resources.Error_UnableStartProxy);
                }

                // Runs after the connection, so the menu is built from whatever
                // K700Utilities.objSetting holds at that point.
                UpdateTrayIconMenuItems();
            }
            catch (Exception e)
            {
                // Passes the exception on to Init's catch, which shows it as a fatal error.
                throw e;
            }
        }

        /// <summary>
        /// Acts only on a result whose description is exactly Usb Write Failed, with exact case. It
        /// shows a modal box asking the user to restart the meter and reconnect USB, owned by the
        /// first open window found among the K700, DM100 and G900 wizards, the main window and this
        /// form. The field stays set until the box closes, so further failures during that time are
        /// ignored.
        /// </summary>
        void K700Utilities_EventUSBReadWrite(MeterCommandResult tObject)
        {
            String strUsbFail = "Usb Write Failed"; 
            if (tObject.description.Equals(strUsbFail) && msgForEventUSBReadWrite == null)
            {
                msgForEventUSBReadWrite = new BuziMessageBox(Properties.Resources.Error_USBWriteFailed, Properties.Resources.Infor_RebootMeterAndReConnectUSB);

                if (k700OutOfBox != null)
                {
                    msgForEventUSBReadWrite.Owner = k700OutOfBox;
                }
                else if (DM100OutOfBox != null)
                {
                    msgForEventUSBReadWrite.Owner = DM100OutOfBox;
                }
                else if (G900OutOfBox != null)
                {
                    msgForEventUSBReadWrite.Owner = G900OutOfBox;
                }
                else if (k700Main != null)
                {
                    msgForEventUSBReadWrite.Owner = k700Main;
                }
                else
                {
                    msgForEventUSBReadWrite.Owner = this;
                }

                msgForEventUSBReadWrite.ShowDialog();
                msgForEventUSBReadWrite.Dispose();
                msgForEventUSBReadWrite = null;
            }
        }

        /// <summary>
        /// Runs on a thread other than the UI thread. The internet check is done here, and Invoke
        /// then blocks until the UI thread has raised the internet-state event with that result.
        /// Failures in either step are logged only.
        /// </summary>
        private void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            bool toggle = false;
            try
            {
                // NetworkAddressChanged is raised off the UI thread. The Invoke below runs
                // CheckInternetConnectionToRaiseEvent on the window thread.
                toggle = K700Utilities.CheckInternetConnectedState();

                // The delegate takes an object, so the bool is boxed here and unboxed in
                // CheckInternetConnectionToRaiseEvent.
                safeThread st = new safeThread(CheckInternetConnectionToRaiseEvent);
                Invoke(st, new object[] { toggle });

            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.ToString());
            }
        }

        private void CheckInternetConnectionToRaiseEvent(object toggle)
        {
            // The tray (its balloon), the main window, its Postage tab and an open wizard get the new state.
            K700Utilities.RaiseInternetConnectionChanged((bool)toggle);
        }

        /// <summary>
        /// Relabels this form and the tray menu for the current UI culture. It then replays the USB
        /// handler with the present USB state, which resets the icon, the About Meter entry, the
        /// tooltip and a balloon in the new language.
        /// </summary>
        void Program_ChangeLanguageEvent()
        {
            K700Utilities.ApplyResource(this);
            
            // ToolStripMenuItem don't Use ApplyResource(), maybe the menu is show, then user can switch to another language. So we need to update the text
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(this.GetType());
            foreach (ToolStripItem ti in iconMenu.Items)
            {
                if (!(ti is ToolStripSeparator))
                    resources.ApplyResources(ti, ti.Name);
            }

            // Invoke USB event to relaod notifyIncontext text
            K700Utilities_USBConnectionEvent(K700Utilities.USBConnection);

        }

        /// <summary>
        /// Both balance updates and refill receipts only recheck the data folders; the balances
        /// passed in are not read.
        /// </summary>
        void K700Utilities_AccountBalancesEvent(MeterBalances meterBalances)
        {
            K700Utilities.CheckForMailstationFolders();
        }

        /// <summary>
        /// Shows the meter error text followed by the description from the result; a failure to
        /// show it is only logged.
        /// </summary>
        void K700Utilities_MeterExceptionEvent(MeterCommandResult meterCommandResult)
        {
            try
            {
                DisplayBalloonMessage(Properties.Resources.Error_MeterIsError + meterCommandResult.description);
            }
            catch (System.Exception myE)
            {
                K700Utilities.WriteMessage("Error : " + myE.Message + "From : " + myE.Source);
            }
        }

        /// <summary>
        /// The icon is normal only when the internet is up and USB is connected; otherwise it shows
        /// the disconnected icon. When the internet is down, a balloon and the tooltip say so. When
        /// the internet is up but USB is missing, only the icon changes. In proxy-only mode the
        /// Update PC Software entry is enabled only when both are up.
        /// </summary>
        void K700Utilities_InternetConnectionChanged(bool toggle)
        {
            try
            {
                if (toggle && K700Utilities.USBConnection)
                {
                    string strIconFile = Application.StartupPath + "\\" + Properties.Settings.Default.IconNormal;
                    System.Drawing.Icon i = new System.Drawing.Icon(strIconFile);
                    mailstationNotifyIcon.Icon = i;

                    DisplayBalloonMessage(Properties.Resources.Infor_InternetDetected);
                    mailstationNotifyIcon.Text = Properties.Resources.Info_ProductName;

                    if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                    {
                        TSMIUpdatePCSoftware.Enabled = true;
                    }
                }
                else
                {
                    string strIconFile = Application.StartupPath + "\\" + Properties.Settings.Default.ICONX;
                    System.Drawing.Icon i = new System.Drawing.Icon(strIconFile);
                    mailstationNotifyIcon.Icon = i;

                    if (!toggle)
                    {
                        DisplayBalloonMessage(Properties.Resources.Info_InternetNotDetected);
                        mailstationNotifyIcon.Text = Properties.Resources.Info_InternetNotDetected;

                    }

                    if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                    {
                        TSMIUpdatePCSoftware.Enabled = false;
                    }
                }
            }

            catch (System.Exception myE)
            {
                K700Utilities.WriteMessage("Error : " + myE.Message + "From : " + myE.Source);
            }
        }

        /// <summary>
        /// Mirrors the internet handler from the USB side. With USB and internet both up, it shows
        /// the normal icon, enables About Meter, shows a meter-detected balloon and rebuilds the
        /// tray menu. With USB down, it disables About Meter and reports that no meter was found.
        /// With USB up but no internet, it keeps About Meter enabled without a balloon. It is also
        /// replayed by language changes and by the trayMenuItemEnabled setter.
        /// </summary>
        void K700Utilities_USBConnectionEvent(bool toggle)
        {
            try
            {
                if (toggle && K700Utilities.InternetConnected)
                {
                    string strIconFile = Application.StartupPath + "\\" + Properties.Settings.Default.IconNormal;
                    System.Drawing.Icon i = new System.Drawing.Icon(strIconFile);
                    mailstationNotifyIcon.Icon = i;

                    TSMIAboutMeter.Enabled = true;
                    TSMIAboutMeter.Text = Properties.Resources.Infor_AboutYourMeter;
                    DisplayBalloonMessage(Properties.Resources.Info_MeterDetected);
                    UpdateTrayIconMenuItems();

                    mailstationNotifyIcon.Text = Properties.Resources.Info_ProductName;

                    if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                    {
                        TSMIUpdatePCSoftware.Enabled = true;
                    }
                }
                else
                {
                    string strIconFile = Application.StartupPath + "\\" + Properties.Settings.Default.ICONX;
                    System.Drawing.Icon i = new System.Drawing.Icon(strIconFile);
                    mailstationNotifyIcon.Icon = i;

                    if (!toggle)
                    {
                        TSMIAboutMeter.Enabled = false;
                        TSMIAboutMeter.Text = Properties.Resources.Infor_AboutYourMeterNotConnected;
                        DisplayBalloonMessage(Properties.Resources.Infor_MeterNotDetected);
                        mailstationNotifyIcon.Text = Properties.Resources.Infor_MeterNotDetectedByPC;
                    }
                    else
                    {
                        TSMIAboutMeter.Enabled = true;
                        TSMIAboutMeter.Text = Properties.Resources.Infor_AboutYourMeter;
                    }

                    if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                    {
                        TSMIUpdatePCSoftware.Enabled = false;
                    }
                }

                // On a restart after a PC software update, the success balloon is shown once,
                // after the state balloon above.
                if (K700Utilities.restartAfterPCUpdate && !bShownUpdateSuccessful)
                {
                    bShownUpdateSuccessful = true;

                    DisplayBalloonMessage(Properties.Resources.Infor_SoftwareUpdateSuccessful);
                }

            }

            catch (System.Exception myE)
            {
                K700Utilities.WriteMessage("Error : " + myE.Message + "From : " + myE.Source);
            }

        }

        /// <summary>
        /// The getter reports whether the Open entry is enabled. The setter does nothing while the
        /// tray icon is hidden, so callers make the icon visible first. When it acts, it sets Open
        /// and the separator below it, recomputes the Update PC Software entry, and replays the USB
        /// handler, which can show a balloon.
        /// </summary>
        internal bool trayMenuItemEnabled
        {
            get
            {
                // Items[0] is the Open entry, following the AddRange order in InitializeComponent.
                return mailstationNotifyIcon.ContextMenuStrip.Items[0].Enabled;
            }
            set
            {
                if (mailstationNotifyIcon.Visible)
                {
                    //
                    // The open menu item follows the value only in
                    // Mailstation mode or while the out of box is not
                    // complete; otherwise it stays hidden.
                    //
                    if (configuredFeatures == ConfiguredFeatures.MailstationOnly || !K700Utilities.OutofBoxComplete)
                    {
                        mailstationNotifyIcon.ContextMenuStrip.Items[0].Enabled = value;
                        mailstationNotifyIcon.ContextMenuStrip.Items[0].Visible = value;
                        mailstationNotifyIcon.ContextMenuStrip.Items[1].Visible = value;
                    }
                    else
                    {
                        mailstationNotifyIcon.ContextMenuStrip.Items[0].Enabled = false;
                        mailstationNotifyIcon.ContextMenuStrip.Items[0].Visible = false;
                        mailstationNotifyIcon.ContextMenuStrip.Items[1].Visible = false;
                    }

                    // The Update PC Software entry appears only when the out-of-box setup is
                    // complete, the mode is proxy-only and the meter's PCN is supported. This is
                    // the same rule OnMeterConfiguredFeatures applies.
                    if (K700Utilities.OutofBoxComplete && 
                        configuredFeatures == ConfiguredFeatures.ProxyOnly &&
                        K700Utilities.IsPCNSupported(K700Utilities.configInfo.MeterInfo.meterPcn))
                    {
                        TSMIUpdatePCSoftware.Enabled = true;
                        TSMIUpdatePCSoftware.Visible = true;
                    }
                    else
                    {
                        TSMIUpdatePCSoftware.Enabled = false;
                        TSMIUpdatePCSoftware.Visible = false;
                    }

                    // Refreshes the icon, tooltip and About Meter entry from the current USB
                    // state.
                    K700Utilities_USBConnectionEvent(K700Utilities.USBConnection);
                }
            }
        }

        /// <summary>
        /// Shuts the program down. It closes either the main window or, if there is none, the open
        /// wizard for the current meter type, removing the closed callback first so it does not run
        /// during shutdown. It then detaches the completion events, disconnects the meter, removes
        /// the tray icon and closes this form, which ends Application.Run. Exceptions are only
        /// logged.
        /// </summary>
        internal void OnApplicationExit()
        {
            try
            {
                // Only the wizard that matches configInfo.meterType is considered here.
                bool isOutfOfBoxInitialized = false;
                if (K700Utilities.configInfo.meterType == MeterTypes.K700)
                {
                    isOutfOfBoxInitialized = (k700OutOfBox != null);
                }
                else if (K700Utilities.configInfo.meterType == MeterTypes.DM100)
                {
                    isOutfOfBoxInitialized = (DM100OutOfBox != null);
                }
                else if (K700Utilities.configInfo.meterType == MeterTypes.G900)
                {
                    isOutfOfBoxInitialized = (G900OutOfBox != null);
                }

                // The main window is handled first; if it is open, the wizards are not looked at.
                if (k700Main != null)
                {
                    k700Main.K700MainClosed -= new k700MainDelegate(OnK700MainClosed);
                    // In the Unknown mode, and for wizards also when the settings object is
                    // missing, the window is disposed rather than closed.
                    if (configuredFeatures == ConfiguredFeatures.Unknown)
                    {
                        k700Main.Dispose();
                    }
                    else
                    {
                        k700Main.Close();
                    }
                }
                else if (isOutfOfBoxInitialized)
                {
                    if (K700Utilities.configInfo.meterType == MeterTypes.K700)
                    {
                        k700OutOfBox.OutOfBoxClosed -= new K700OutofBox.outOfBoxDelegate(OnOutOfBoxClosed);
                        if (configuredFeatures == ConfiguredFeatures.Unknown || K700Utilities.objSetting == null)
                        {
                            k700OutOfBox.Dispose();
                        }
                        else
                        {
                            k700OutOfBox.Close();
                        }
                    }
                    else if (K700Utilities.configInfo.meterType == MeterTypes.DM100)
                    {
                        DM100OutOfBox.OutOfBoxClosedForDM100 -= new DM100OutOfBox.outOfBoxDelegateForDM100(DM100OutOfBox_OutOfBoxClosedForDM100);
                        if (configuredFeatures == ConfiguredFeatures.Unknown || K700Utilities.objSetting == null)
                        {
                            DM100OutOfBox.Dispose();
                        }
                        else
                        {
                            DM100OutOfBox.Close();
                        }
                    }
                    else if (K700Utilities.configInfo.meterType == MeterTypes.G900)
                    {
                        G900OutOfBox.OutOfBoxClosedForG900 -= new G900OutOfBox.outOfBoxDelegateForG900(G900OutOfBox_OutOfBoxClosedForG900);
                        if (configuredFeatures == ConfiguredFeatures.Unknown || K700Utilities.objSetting == null)
                        {
                            G900OutOfBox.Dispose();
                        }
                        else
                        {
                            G900OutOfBox.Close();
                        }
                    }
                }

                // Detached so that a late completion or install report does not try to open
                // windows while the program shuts down.
                K700Utilities.OutofBoxCompleted -= new YesNo(OnOutOfBoxComplete);

                K700Utilities.InstallCompleteEvent -= new InstallCompleteEventHandler(K700Utilities_InstallCompleteEvent);

                // The meter is released before the tray icon and the form go away.
                K700Utilities.DisconnnectFromMeter();

                // Disposing removes the icon from the notification area at once.
                mailstationNotifyIcon.Dispose();

                // Closing the main form ends the message loop started in Main.
                Close();
            }
            catch (Exception e)
            {
                K700Utilities.WriteMessage(e.Message);
            }
        }

        /// <summary>
        /// call back when out of box exit
        /// </summary>
        /// <param name="launchDemo">if true launch demo in browser</param>
        /// <param name="launchMailstation">if true launch mailstation screen</param>
        private void OnOutOfBoxClosed(bool launchDemo, bool launchMailstation)
        {
            // dispose
            k700OutOfBox.OutOfBoxClosed -= new K700OutofBox.outOfBoxDelegate(OnOutOfBoxClosed);
            // Runs when the K700 wizard closes. It always disposes the wizard and sets its field
            // to null. It then opens the demo in the browser, opens the main window (Mailstation
            // mode only, and only with the meter available), or returns to the tray.
            k700OutOfBox.Dispose();
            k700OutOfBox = null;

            // Demo handling tries the demo address from K700Utilities first. If that fails, it
            // tries the localized WeighingDemoURL from the settings, and if that also fails it
            // shows the error.
            if (launchDemo)
            {
                try
                {
                    String url = K700Utilities.WeighingAndPrintingPostageDemo;
                    // Starting a process with a web address opens it in the default browser.
                    System.Diagnostics.Process.Start(url);
                }
                catch
                {
                    try
                    {
                        String url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.WeighingDemoURL);
                        System.Diagnostics.Process.Start(url);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message, Properties.Resources.Info_ProductName);
                    }
                }
                // Has no effect if the tray icon is hidden at this point, because the setter acts
                // only while the icon is visible.
                trayMenuItemEnabled = true;

            }
            else if (launchMailstation && configuredFeatures == ConfiguredFeatures.MailstationOnly)
            {
                // The main window is created only when the meter answers. In either case the Open
                // entry is then disabled.
                bool meterAvailable = K700Utilities.isMeterAvailable;

                if (meterAvailable)
                {
                    k700Main = new global::K700PCGateway.k700Form();
                    k700Main.K700MainClosed += new k700MainDelegate(OnK700MainClosed);

                    k700Main.Show();
                }
                trayMenuItemEnabled = false;
            }
            else
            {
                // The icon is made visible before trayMenuItemEnabled is set, because that setter
                // acts only on a visible icon.
                mailstationNotifyIcon.Visible = true;

                // The preset proxy-only balloon is shown for 30000 ms, but only while its text is
                // non-empty. Any DisplayBalloonMessage call in between clears that text.
                if (configuredFeatures == ConfiguredFeatures.ProxyOnly && 
                    mailstationNotifyIcon.BalloonTipText.Trim().Length > 0)
                    mailstationNotifyIcon.ShowBalloonTip(30000);

                trayMenuItemEnabled = true;
            }
        }


        /// <summary>
        /// Same flow as OnOutOfBoxClosed for the DM100 wizard, without the demo option. It disposes
        /// the wizard, then opens the main window in Mailstation mode or returns to the tray.
        /// </summary>
        private void DM100OutOfBox_OutOfBoxClosedForDM100(bool launchMailstation)
        {
            // dispose
            DM100OutOfBox.OutOfBoxClosedForDM100 -= new DM100OutOfBox.outOfBoxDelegateForDM100(DM100OutOfBox_OutOfBoxClosedForDM100);
            DM100OutOfBox.Dispose();
            DM100OutOfBox = null;
            
            // In proxy-only mode the launchMailstation request is ignored and the tray path is
            // taken.
            if (launchMailstation && configuredFeatures == ConfiguredFeatures.MailstationOnly)
            {
                bool meterAvailable = K700Utilities.isMeterAvailable;

                if (meterAvailable)
                {
                    k700Main = new global::K700PCGateway.k700Form();
                    k700Main.K700MainClosed += new k700MainDelegate(OnK700MainClosed);

                    k700Main.Show();
                }
                trayMenuItemEnabled = false;
            }
            else
            {
                mailstationNotifyIcon.Visible = true;

                if (configuredFeatures == ConfiguredFeatures.ProxyOnly &&
                    mailstationNotifyIcon.BalloonTipText.Trim().Length > 0)
                    mailstationNotifyIcon.ShowBalloonTip(30000);

                trayMenuItemEnabled = true;
            }
        }


        /// <summary>
        /// Same flow as OnOutOfBoxClosed for the G900 wizard, without the demo option. It disposes
        /// the wizard, then opens the main window in Mailstation mode or returns to the tray.
        /// </summary>
        private void G900OutOfBox_OutOfBoxClosedForG900(bool launchMailstation)
        {
            // dispose
            G900OutOfBox.OutOfBoxClosedForG900 -= new G900OutOfBox.outOfBoxDelegateForG900(G900OutOfBox_OutOfBoxClosedForG900);
            G900OutOfBox.Dispose();
            G900OutOfBox = null;
            
            if (launchMailstation && configuredFeatures == ConfiguredFeatures.MailstationOnly)
            {
                bool meterAvailable = K700Utilities.isMeterAvailable;

                if (meterAvailable)
                {
                    k700Main = new global::K700PCGateway.k700Form();
                    k700Main.K700MainClosed += new k700MainDelegate(OnK700MainClosed);

                    k700Main.Show();
                }

                trayMenuItemEnabled = false;
            }
            else
            {
                mailstationNotifyIcon.Visible = true;

                if (configuredFeatures == ConfiguredFeatures.ProxyOnly &&
                    mailstationNotifyIcon.BalloonTipText.Trim().Length > 0)
                    mailstationNotifyIcon.ShowBalloonTip(30000);

                trayMenuItemEnabled = true;
            }
        }

        /// <summary>
        /// callback when main window is closed
        /// </summary>
        private void OnK700MainClosed()
        {
            // Removing the handler, disposing the window and setting the field to null let later
            // paths open a fresh main window. Re-enabling Open lets the user bring it back from
            // the tray.
            try
            {
                k700Main.K700MainClosed -= new k700MainDelegate(OnK700MainClosed);
                k700Main.Dispose();
                k700Main = null;

                // Acts only if the tray icon is visible (see the setter).
                trayMenuItemEnabled = true;
            }
            catch (Exception e)
            {
                K700Utilities.WriteMessage(e.StackTrace);
            }
        }

        /// <summary>
        /// Process meter feature information
        /// </summary>
        /// <param name="configuredFeatures"></param>
        private void OnMeterConfiguredFeatures(ConfiguredFeatures configuredFeatures)
        {
            // The parameter has the same name as the field, so this.configuredFeatures still holds
            // the previous mode until the end of the method, except where a switch branch sets it
            // earlier. This first block recomputes the Update PC Software entry from the new mode.
            if (K700Utilities.OutofBoxComplete && 
                configuredFeatures == ConfiguredFeatures.ProxyOnly && 
                K700Utilities.IsPCNSupported(K700Utilities.configInfo.MeterInfo.meterPcn))
            {
                TSMIUpdatePCSoftware.Enabled = true;
                TSMIUpdatePCSoftware.Visible = true;
            }
            else
            {
                TSMIUpdatePCSoftware.Enabled = false;
                TSMIUpdatePCSoftware.Visible = false;
            }

            // Read before the flag is cleared below, so a meter install completion gives exactly
            // one balloon and, where the branches allow it, one PC software update.
            bool valueConfiguredFeaturesAfterInstallComplete = K700Utilities.configuredFeaturesAfterInstallComplete;

            if (valueConfiguredFeaturesAfterInstallComplete)
			{
				DisplayBalloonMessage(Properties.Resources.Infor_InstallComplete);
			}
            K700Utilities.configuredFeaturesAfterInstallComplete = false;

            // A Mailstation report is ignored until the first OnOutOfBoxComplete call has run, so
            // it does nothing during Init.
            if (configuredFeatures == ConfiguredFeatures.MailstationOnly)
            {
                if (!firstOutOfBox)
                {              
                    // Moving from proxy-only to Mailstation after setup shows a wait dialog and
                    // sets bDoWeNeedtoBringupUI, which OnOutOfBoxComplete reads to open the main
                    // window.
                    if (this.configuredFeatures ==  ConfiguredFeatures.ProxyOnly && K700Utilities.OutofBoxComplete)
                    {
                        //
                        // We are switching from proxy only to Mailstation mode
                        // so display a wait screen.
                        //
                        this.configuredFeatures = configuredFeatures;
                        // The null check keeps a second report that arrives while the dialog is
                        // open from opening another dialog.
                        if (dlgSwitch == null)
                        {
                            dlgSwitch = new frmSwitchMode(configuredFeatures);
                            dlgSwitch.ShowDialog(this);
                            dlgSwitch.Dispose();
                            dlgSwitch = null;
                        }

                        // Tells OnOutOfBoxComplete that the main window should be opened.
                        K700Utilities.bDoWeNeedtoBringupUI = true;

                    }

                    //
                    // This is where we need to resume out of box
                    //
                    OnOutOfBoxComplete(K700Utilities.OutofBoxComplete);


                    // The PC software update starts after an install only when no window needs to
                    // come up, no other operation is running and setup is complete.
                    if (valueConfiguredFeaturesAfterInstallComplete && !(K700Utilities.bDoWeNeedtoBringupUI)
                        && !K700Utilities.OperationInProgress && K700Utilities.OutofBoxComplete)
                    {

                        UpdatePCSoftware();
                    }
                }
            }
            else if (configuredFeatures == ConfiguredFeatures.Unknown)
            {
                //
                // This is clearly a compatibility issues.
                // We stop everything and notify the PC user
                // about the issue.
                //
                if (frmCompatible == null)
                {
                    // The dialog is owned by the main window when it is open, otherwise by this
                    // form.
                    frmCompatible = new MeterNotCompatible();

                    if (k700Main != null)
                    {
                        frmCompatible.Owner = k700Main;
                    }
                    else
                    {
                        frmCompatible.Owner = this;
                    }

                    frmCompatible.ShowDialog();
                    frmCompatible.Dispose();

                    // After the incompatible-meter dialog is closed, the whole program shuts down.
                    this.OnApplicationExit();
                }
            }
            else if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
            {
                // Moving from Mailstation to proxy-only after setup shows the same wait dialog as
                // the opposite switch.
                if (this.configuredFeatures ==  ConfiguredFeatures.MailstationOnly && K700Utilities.OutofBoxComplete)
                {
                    //
                    // We are switching from Mailstation to proxy only mode
                    // so display a wait screen.
                    //
                    this.configuredFeatures = configuredFeatures;
                    if (dlgSwitch == null)
                    {
                        dlgSwitch = new frmSwitchMode(configuredFeatures);
                        dlgSwitch.ShowDialog(this);
                        dlgSwitch.Dispose();
                        dlgSwitch = null;
                    }

                }
                // Proxy-only mode has no main window: every path in this file that creates
                // k700Main requires MailstationOnly. Any open main window is disposed here.
                if (k700Main != null)
                {
                    // dispose
                    k700Main.Dispose();
                    k700Main = null;
                }

                // Open and its separator are hidden directly rather than through
                // trayMenuItemEnabled, whose setter would do nothing while the icon is hidden.
                mailstationNotifyIcon.ContextMenuStrip.Items[0].Enabled = false;
                mailstationNotifyIcon.ContextMenuStrip.Items[0].Visible = false;
                mailstationNotifyIcon.ContextMenuStrip.Items[1].Visible = false;

				// After a meter install, proxy-only mode starts the PC software update without the
				// extra conditions that Mailstation mode applies.
				if (valueConfiguredFeaturesAfterInstallComplete)
				{
					UpdatePCSoftware();
				}

                // Preset text that OnOutOfBoxComplete, the wizard-closed callbacks and
                // OperationsWhenPCNNotSupport show when they bring up the tray. Any later
                // DisplayBalloonMessage clears it, after which those checks skip the balloon.
                mailstationNotifyIcon.BalloonTipText = Properties.Resources.Info_ProxyOnly;
                mailstationNotifyIcon.BalloonTipTitle = Properties.Resources.Info_ProductName;

                // Proxy-only mode runs from the tray alone, so the splash is hidden.
                HideForm();
            }

            // Stored last so the branches above could compare the new mode with the previous one.
            this.configuredFeatures = configuredFeatures;

        }


        /// <summary>
        /// Process meter infomation
        /// </summary>
        /// <param name="meterInfo"></param>
        private void OnMeterInfo(MeterInfo meterInfo)
        {
            // Handles a report of which meter is attached. Reports without a PCN are ignored. For
            // the same meter, or the first one, it reloads the config and either closes the
            // program as incompatible or sets the meter type, language and supported-language
            // updates. For a different meter it first tears down every open window. Either path
            // can resume the out-of-box flow, and exceptions are only logged.
            try
            {
                if (meterInfo.meterPcn == null)
                {
                    return;
                }

                // PCNs are compared as string values. A null stored PCN means no meter has been
                // recorded yet, which is treated like the same meter.
                if (K700Utilities.configInfo.MeterInfo.meterPcn == null || K700Utilities.configInfo.MeterInfo.meterPcn == meterInfo.meterPcn)
				{
					K700Utilities.configInfo.MeterInfo = meterInfo;
                    // GetConfigInfo's return value is taken as the license check for the meter
                    // just stored.
                    bool bolLicenseValid = K700Utilities.GetConfigInfo();

                    if (!bolLicenseValid)
                    {
                        // When the config is invalid, the incompatible dialog is owned by a wizard
                        // while setup is incomplete, or by the main window once it is complete.
                        // Both cases end by shutting the program down.
                        if (!K700Utilities.OutofBoxComplete)
                        {
                            if (frmCompatible == null)
                            {
                                frmCompatible = new MeterNotCompatible();

                                if (k700OutOfBox != null)
                                {
                                    frmCompatible.Owner = k700OutOfBox;
                                }
                                else if (DM100OutOfBox != null)
                                {
                                    frmCompatible.Owner = DM100OutOfBox;
                                }
                                else if (G900OutOfBox != null)
                                {
                                    frmCompatible.Owner = G900OutOfBox;
                                }
                                else
                                {
                                    frmCompatible.Owner = this;
                                }

                                frmCompatible.ShowDialog();
                                frmCompatible.Dispose();
                                frmCompatible = null;
                                OnApplicationExit();
                            }
                        }
                        else if (K700Utilities.OutofBoxComplete)
                        {
                            if (frmCompatible == null)
                            {
                                frmCompatible = new MeterNotCompatible();

                                if (k700Main != null)
                                {
                                    frmCompatible.Owner = k700Main;
                                }
                                else
                                {
                                    frmCompatible.Owner = this;
                                }

                                frmCompatible.ShowDialog();
                                frmCompatible.Dispose();
                                frmCompatible = null;
                                OnApplicationExit();
                            }
                        }
                    }
                    else
                    {
                        // The meter type now comes from the settings object.
                        K700Utilities.configInfo.meterType = K700Utilities.objSetting.MeterType;

                        #region DestroyOutOfBoxAccordingToMeterType
                        // Wizards for other meter types are disposed, so only the wizard matching
                        // the new type can remain.
                        if (K700Utilities.configInfo.meterType == MeterTypes.DM100)
                        {
                            if (k700OutOfBox != null)
                            {
                                k700OutOfBox.Dispose();
                            }
                            if (G900OutOfBox != null)
                            {
                                G900OutOfBox.Dispose();
                            }
                        }
                        else if (K700Utilities.configInfo.meterType == MeterTypes.K700)
                        {
                            if (DM100OutOfBox != null)
                            {
                                DM100OutOfBox.Dispose();
                            }
                            if (G900OutOfBox != null) {
                                G900OutOfBox.Dispose();
                            }
                        }
                        else if (K700Utilities.configInfo.meterType == MeterTypes.G900)
                        {
                            if (DM100OutOfBox != null)
                            {
                                DM100OutOfBox.Dispose();
                            }
                            if (k700OutOfBox != null)
                            {
                                k700OutOfBox.Dispose();
                            }
                        }
                        #endregion


                        // The user's chosen language is reapplied. It is stored trimmed in the
                        // config, but the untrimmed value is passed to GetCultureInfo.
                        string selectedLanguage = K700Utilities.GetLanguageFromRegistry(Settings.Default.RegistryKey_KeyName_SelectLanguage);

                        K700Utilities.configInfo.CurrentLanguage = selectedLanguage.Trim();
                        K700Utilities.UpdateConfigInfo();
                        System.Globalization.CultureInfo.DefaultThreadCurrentUICulture =
                                System.Globalization.CultureInfo.GetCultureInfo(selectedLanguage);

                        // If the setup language is not among the languages the meter settings
                        // list, the PCN file and the program binaries are updated for it, and the
                        // tray menu is rebuilt.
                        string setupLanguage = K700Utilities.GetLanguageFromRegistry(Settings.Default.RegistryKey_KeyName_SetupLanguage);
                        bool bFound = false;
                        if (K700Utilities.objSetting != null)
                        {
                            string strOperatingLanguages = K700Utilities.objSetting.SupportLanguages;
                            
                            string[] spArray = Regex.Split(strOperatingLanguages, "\\@\\^\\,\\^\\@");

                            foreach (string langauge in spArray)
                            {
                                if (langauge.Trim().Equals(setupLanguage.Trim()))
                                {
                                    bFound = true;
                                    break;
                                }
                            }

                            if (!bFound)
                            {
                                K700Utilities.UpdatePCNFileForNewLanguage(setupLanguage.Trim());
                                K700Utilities.UpdateBinary();  // update software

                                UpdateTrayIconMenuItems();
                            }

                        }
                        // The out-of-box flow is resumed unless the meter status is already
                        // Complete.
                        if (K700Utilities.K700MeterStatus.status != K700StatusEnum.Complete)
                            OnOutOfBoxComplete(K700Utilities.OutofBoxComplete);
                    }
                }
                
                else
                {
                    //
                    // destory out of box
                    //
                    if (k700OutOfBox != null)
                    {
                        // A different meter was attached. Every wizard and the main window are
                        // disposed and set to null, and bDoWeNeedtoBringupUI is set whenever
                        // something was open, so the flow below can bring the user interface back
                        // for the new meter.
                        k700OutOfBox.Dispose();
                        k700OutOfBox = null;

                        K700Utilities.bDoWeNeedtoBringupUI = true;
                    }

                    if (DM100OutOfBox != null)
                    {
                        DM100OutOfBox.Dispose();
                        DM100OutOfBox = null;

                        K700Utilities.bDoWeNeedtoBringupUI = true;
                    }

                    if (G900OutOfBox != null)
                    {
                        G900OutOfBox.Dispose();
                        G900OutOfBox = null;

                        K700Utilities.bDoWeNeedtoBringupUI = true;
                    }
                    //
                    // PCN does not match close k700Main if opened.
                    //
                    if (k700Main != null)
                    {
                        k700Main.Dispose();
                        k700Main = null;

                        K700Utilities.bDoWeNeedtoBringupUI = true;
                    }
                    // The new meter's info is stored only after the windows tied to the old meter
                    // are gone.
                    K700Utilities.configInfo.MeterInfo = meterInfo;

                    bool bolLicenseValid = K700Utilities.GetConfigInfo();

                    if (!bolLicenseValid)
                    {
                        if (K700Utilities.OutofBoxComplete)
                        {
                            if (frmCompatible == null)
                            {
                                frmCompatible = new MeterNotCompatible();

                                // k700Main was set to null above, so in this branch the owner is
                                // always this form.
                                if (k700Main != null)
                                {
                                    frmCompatible.Owner = k700Main;
                                }
                                else
                                {
                                    frmCompatible.Owner = this;
                                }

                                frmCompatible.ShowDialog();
                                frmCompatible.Dispose();
                                frmCompatible = null;
                                OnApplicationExit();
                            }
                        }
                        else
                        {
                            // All wizards were set to null above, so the checks below always fall
                            // through to this form as owner.
                            frmCompatible = new MeterNotCompatible();
                            if (k700OutOfBox != null)
                            {
                                frmCompatible.Owner = k700OutOfBox;
                            }
                            else if (DM100OutOfBox != null)
                            {
                                frmCompatible.Owner = DM100OutOfBox;
                            }
                            else if (G900OutOfBox != null)
                            {
                                frmCompatible.Owner = G900OutOfBox;
                            }
                            else
                            {
                                frmCompatible.Owner = this;
                            }
                            frmCompatible.ShowDialog();
                            frmCompatible.Dispose();
                            frmCompatible = null;
                            OnApplicationExit();
                        }
                    }
                    else
					{      
						// For a valid new meter the setup language becomes the current one. Note
						// the order below: the culture in use before the switch is first saved
						// under the SelectLanguage key, and only then is the setup language
						// applied.
						K700Utilities.configInfo.meterType = K700Utilities.objSetting.MeterType;

                        string setupLanguage = K700Utilities.GetLanguageFromRegistry(Settings.Default.RegistryKey_KeyName_SetupLanguage);
                        K700Utilities.SaveLanguageSettingToRegistry(System.Threading.Thread.CurrentThread.CurrentUICulture, 
                            Settings.Default.RegistryKey_KeyName_SelectLanguage);


                        K700Utilities.configInfo.CurrentLanguage = setupLanguage.Trim();
                        K700Utilities.UpdateConfigInfo();
                        System.Globalization.CultureInfo.DefaultThreadCurrentUICulture =
                                System.Globalization.CultureInfo.GetCultureInfo(setupLanguage);

                        // Relabels this form and the tray menu in the setup language.
                        Program_ChangeLanguageEvent();
                        bool bFound = false;
                        if (K700Utilities.objSetting != null)
                        {
                            string strOperatingLanguages = K700Utilities.objSetting.SupportLanguages;
                            
                            string[] spArray = Regex.Split(strOperatingLanguages, "\\@\\^\\,\\^\\@");

                            foreach (string langauge in spArray)
                            {
                                if (langauge.Trim().Equals(setupLanguage.Trim()))
                                {
                                    bFound = true;
                                    break;
                                }
                            }

                            // As in the same-meter branch, a setup language missing from the list
                            // triggers the PCN file and binary updates, but here the tray menu is
                            // not rebuilt.
                            if (!bFound)
                            {
                                K700Utilities.UpdatePCNFileForNewLanguage(setupLanguage.Trim());
                                K700Utilities.UpdateBinary();  // update software
                            }

                        }
                        // Unlike the same-meter branch, the out-of-box flow is resumed whatever
                        // the meter status.
                        OnOutOfBoxComplete(K700Utilities.OutofBoxComplete);
                    }
                    // Persists the config again after all the changes above.
                    K700Utilities.UpdateConfigInfo();
                }
            }
            catch (Exception e)
            {
                K700Utilities.WriteMessage(e.StackTrace);
            }
        }

        /// <summary>
        /// call back when out of box complete
        /// </summary>
        /// <param name="toggle">true if out of box finished or false if out of box incomplete</param>
        private void OnOutOfBoxComplete(bool toggle)
        {
            //
            // First time we have to marshall the Proxy object because 
            // Proxy related functions can never be called unless it's
            // marshalled.
            //
            if (firstOutOfBox)
            {
                // Decides what to show once the out-of-box state is known, in three cases: the
                // first call, a later call that reports completion, and a later call that reports
                // an incomplete setup. The first call marshals the proxy object once, and
                // OnMeterConfiguredFeatures only acts after this flag is cleared.
                firstOutOfBox = false;
                // The proxy object is marshalled here, on the first call only.
                K700Utilities.MarshallProxyObject();

                    if (!toggle)
                    {
                        // With an incomplete setup and a tray-only start, the program exits
                        // instead of starting the wizard.
                        if (trayOnly)
                        {
                            Application.Exit();
                            return;
                        }

                        //
                        // Make sure meter is connected before attempting an
                        // out of box.
                        //
                        if (frmCompatible == null)
                        {
                            // The wizard opens only when the meter answers and no incompatible
                            // dialog is pending. Its type comes from the settings object if there
                            // is one, otherwise from the saved config.
                            bool meterAvailable = K700Utilities.isMeterAvailable;

                            if (meterAvailable)
                            {
                                // Open is disabled before the wizard appears.
                                trayMenuItemEnabled = false;

                                MeterTypes curOperatingMeter = MeterTypes.None;
                                // With an unsupported PCN, no wizard opens and the program drops
                                // to the tray state instead. The meter type saved below is then
                                // None.
                                if (K700Utilities.IsPCNSupported(K700Utilities.configInfo.MeterInfo.meterPcn))
                                {
                                    if (K700Utilities.objSetting != null)
                                    {
                                        curOperatingMeter = K700Utilities.objSetting.MeterType;
                                    }
                                    else
                                    {
                                        curOperatingMeter = K700Utilities.configInfo.meterType;
                                    }

                                    if (curOperatingMeter == MeterTypes.K700)
                                    {
                                        k700OutOfBox = new K700OutofBox.OutofBoxMain();
                                        k700OutOfBox.OutOfBoxClosed += new K700OutofBox.outOfBoxDelegate(OnOutOfBoxClosed);
                                        k700OutOfBox.Show();
                                    }
                                    else if (curOperatingMeter == MeterTypes.DM100)
                                    {
                                        DM100OutOfBox = new DM100OutOfBox.OutofBoxMainForDM100();
                                        DM100OutOfBox.OutOfBoxClosedForDM100 += new DM100OutOfBox.outOfBoxDelegateForDM100(DM100OutOfBox_OutOfBoxClosedForDM100);
                                        DM100OutOfBox.Show();
                                    }
                                    else if (curOperatingMeter == MeterTypes.G900)
                                    {
                                        G900OutOfBox = new G900OutOfBox.OutofBoxMainForG900();
                                        G900OutOfBox.OutOfBoxClosedForG900 += new G900OutOfBox.outOfBoxDelegateForG900(G900OutOfBox_OutOfBoxClosedForG900);
                                        G900OutOfBox.Show();
                                    }
                                }
                                else
                                {
                                    OperationsWhenPCNNotSupport();
                                }

                                K700Utilities.configInfo.meterType = curOperatingMeter;
                                K700Utilities.UpdateConfigInfo();
                            }
                        }

                    }
                   


                    else  // Out of box complete, now launch the main window
                    {
                        // Setup is complete on the first call. The tray icon is shown, proxy-only
                        // mode releases the meter and shows the preset balloon, and Mailstation
                        // mode opens the main window unless this is a tray-only start.
                        if (K700Utilities.IsPCNSupported(K700Utilities.configInfo.MeterInfo.meterPcn))
                        {


                            // The icon is made visible first, because trayMenuItemEnabled acts
                            // only on a visible icon.
                            mailstationNotifyIcon.Visible = true;
                            if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                            {
                                // Proxy-only mode does not keep the meter, so it is released here.
                                K700Utilities.ReleaseMeter();

                                if (mailstationNotifyIcon.BalloonTipText.Trim().Length > 0)
                                    mailstationNotifyIcon.ShowBalloonTip(1000);
                            }

                            if (!trayOnly && configuredFeatures == ConfiguredFeatures.MailstationOnly)
                            {
                                trayMenuItemEnabled = false;

                                // On this first call the main window also opens when the live
                                // meter's PCN is still null. Later calls require the PCNs to match
                                // exactly.
                                if ((K700Utilities.K700MeterInfo.meterPcn == K700Utilities.configInfo.MeterInfo.meterPcn ||
                                    K700Utilities.K700MeterInfo.meterPcn == null) &&
                                    frmCompatible == null)
                                {
                                    bool meterAvailable = K700Utilities.isMeterAvailable;

                                    if (meterAvailable)
                                    {
                                        k700Main = new global::K700PCGateway.k700Form();
                                        k700Main.K700MainClosed += new k700MainDelegate(OnK700MainClosed);
                                        k700Main.Show();
                                    }
                                }
                            }
                            else
                            {
                                // Proxy-only mode, or a tray-only start, leaves the user with an
                                // enabled Open entry in the tray.
                                trayMenuItemEnabled = true;
                            }
                        }
                        else
                        {
                            OperationsWhenPCNNotSupport();
                        }
                    }
            }

            else if (toggle)  // toggle indicates that Out of box has been completed.
            {
                // A later call reports completion. If a wizard for the current type is still open
                // and not finishing up, it is closed and, in Mailstation mode, the main window
                // opens. With no wizard, Mailstation mode opens the main window only when
                // bDoWeNeedtoBringupUI is set.
                if (K700Utilities.IsPCNSupported(K700Utilities.configInfo.MeterInfo.meterPcn))
                {

                    mailstationNotifyIcon.Visible = true;
                    if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                    {
                        K700Utilities.ReleaseMeter();

                        if (mailstationNotifyIcon.BalloonTipText.Trim().Length > 0)
                            mailstationNotifyIcon.ShowBalloonTip(1000);
                    }

                    //
                    // look for any out of boxes running.
                    //
                    bool bRunToFinish = false;
                    // Only the wizard matching configInfo.meterType counts as still running.
                    if (K700Utilities.configInfo.meterType == MeterTypes.K700)
                    {
                        if (k700OutOfBox != null)
                            bRunToFinish = true;
                    }
                    else if (K700Utilities.configInfo.meterType == MeterTypes.DM100)
                    {
                        if (DM100OutOfBox != null)
                            bRunToFinish = true;
                    }
                    else if (K700Utilities.configInfo.meterType == MeterTypes.G900)
                    {
                        if (G900OutOfBox != null)
                            bRunToFinish = true;
                    }

                    if (bRunToFinish)
                    {
                        // The type used to choose the branch below is read again, from the
                        // settings object when present.
                        MeterTypes curOperatingMeter = MeterTypes.None;
                        if (K700Utilities.objSetting != null)
                        {
                            curOperatingMeter = K700Utilities.objSetting.MeterType;
                        }
                        else
                        {
                            curOperatingMeter = K700Utilities.configInfo.meterType;
                        }

                        if (curOperatingMeter == MeterTypes.K700)
                        {
                            // A wizard whose finishingUp is set is left open; only Open is
                            // disabled. Otherwise the wizard is closed, and the main window may
                            // open.
                            if (!k700OutOfBox.finishingUp && frmCompatible == null)
                            {
                                //
                                // Tell out of box to close.
                                //
                                k700OutOfBox.Close();
                                //
                                // Safe side check if we need to enable
                                // tray menu functionality.
                                //
                                bool meterAvailable = false;

                                // Proxy-only mode skips the availability query, but the main
                                // window below still opens only in Mailstation mode.
                                if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                                    meterAvailable = true;
                                else
                                    meterAvailable = K700Utilities.isMeterAvailable;

                                trayMenuItemEnabled = false;
                                //
                                // Launch MailstationAssistantTM only if this is
                                // the real and final out of box
                                //
                                if (K700Utilities.K700MeterInfo.meterPcn == K700Utilities.configInfo.MeterInfo.meterPcn &&
                                    configuredFeatures == ConfiguredFeatures.MailstationOnly && frmCompatible == null)
                                {
                                    // The main window opens only for the meter whose PCN matches
                                    // the stored one, in Mailstation mode, with no incompatible
                                    // dialog pending.
                                    if (meterAvailable)
                                    {
                                        k700Main = new global::K700PCGateway.k700Form();
                                        k700Main.K700MainClosed += new k700MainDelegate(OnK700MainClosed);
                                        k700Main.Show();
                                    }
                                }
                            }
                           
                            else
                            {
                                trayMenuItemEnabled = false;
                            }
                            // Pending messages are pumped so the wizard's close is processed
                            // before returning.
                            Application.DoEvents();
                            return;
                        }
                        else if (curOperatingMeter == MeterTypes.DM100)
                        {
                            if (!DM100OutOfBox.finishingUp && frmCompatible == null)
                            {
                                //
                                // Tell out of box to close.
                                //
                                DM100OutOfBox.Close();
                                //
                                // Safe side check if we need to enable
                                // tray menu functionality.
                                //
                                bool meterAvailable = false;

                                if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                                    meterAvailable = true;
                                else
                                    meterAvailable = K700Utilities.isMeterAvailable;

                                trayMenuItemEnabled = false;
                                //
                                // Launch MailstationAssistantTM only if this is
                                // the real and final out of box
                                //
                                if (K700Utilities.K700MeterInfo.meterPcn == K700Utilities.configInfo.MeterInfo.meterPcn &&
                                    configuredFeatures == ConfiguredFeatures.MailstationOnly && frmCompatible == null)
                                {
                                    if (meterAvailable)
                                    {
                                        k700Main = new global::K700PCGateway.k700Form();
                                        k700Main.K700MainClosed += new k700MainDelegate(OnK700MainClosed);
                                        k700Main.Show();
                                    }
                                }
                            }
                            else
                            {
                                trayMenuItemEnabled = false;
                            }
                            Application.DoEvents();
                            return;
                        }
                        else if (curOperatingMeter == MeterTypes.G900)
                        {
                            // Same as the K700 branch, except that the G900 wizard first dismisses
                            // its active dialog and is then closed.
                            if (!G900OutOfBox.finishingUp && frmCompatible == null)
                            {
                                //
                                // Tell out of box to close.
                                //
                                G900OutOfBox.DismissActiveDialog();
                                G900OutOfBox.Close();
                                //
                                // Safe side check if we need to enable
                                // tray menu functionality.
                                //
                                bool meterAvailable = false;

                                if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                                    meterAvailable = true;
                                else
                                    meterAvailable = K700Utilities.isMeterAvailable;

                                trayMenuItemEnabled = false;
                                //
                                // Launch MailstationAssistantTM only if this is
                                // the real and final out of box
                                //
                                if (K700Utilities.K700MeterInfo.meterPcn == K700Utilities.configInfo.MeterInfo.meterPcn &&
                                    configuredFeatures == ConfiguredFeatures.MailstationOnly && frmCompatible == null)
                                {
                                    if (meterAvailable)
                                    {
                                        k700Main = new global::K700PCGateway.k700Form();
                                        k700Main.K700MainClosed += new k700MainDelegate(OnK700MainClosed);
                                        k700Main.Show();
                                    }
                                }
                            }
                            else
                            {
                                trayMenuItemEnabled = false;
                            }
                            Application.DoEvents();
                            return;
                        }
                    }
                    else if (configuredFeatures == ConfiguredFeatures.MailstationOnly) 
                    {
                        // With no wizard running, Mailstation mode opens the main window only when
                        // bDoWeNeedtoBringupUI was set by a mode switch, a meter change or a
                        // language change. This branch does not clear the flag.
                        if (k700Main==null && K700Utilities.bDoWeNeedtoBringupUI)
                        {
                            trayMenuItemEnabled = false;
                            //
                            // Out of box not running when we receive an out of box 
                            // complete true notification. Nothing else to do
                            // but to launch MailstationAssistantTM.
                            //
                            if (K700Utilities.K700MeterInfo.meterPcn == K700Utilities.configInfo.MeterInfo.meterPcn && frmCompatible==null)
                            {
                                bool meterAvailable = K700Utilities.isMeterAvailable;

                                if (meterAvailable)
                                {
                                    k700Main = new global::K700PCGateway.k700Form();
                                    k700Main.K700MainClosed += new k700MainDelegate(OnK700MainClosed);
                                    k700Main.Show();
                                }
                            }
                            // The return skips nothing that follows, since this is the end of the
                            // completed branch.
                            return;
                        }
                    }

                }
                else
                {
                    OperationsWhenPCNNotSupport();
                }
            }

            //
            // out of box not complete: start the out of box
            // for the operating meter type.
            //
            else
            {
                // A later call reports an incomplete setup. The tray icon is hidden, the main
                // window is closed and the wizard for the operating meter type is opened if it is
                // not already open.
                if (K700Utilities.IsPCNSupported(K700Utilities.configInfo.MeterInfo.meterPcn))
                {

                    // Hidden so the user works through the wizard rather than the tray while setup
                    // is incomplete.
                    this.mailstationNotifyIcon.Visible = false;

                    if (frmCompatible == null)
                    {
                        if (k700Main != null)
                        {
                            // The main window's active dialog is dismissed before the window
                            // itself is closed.
                            k700Main.DismissActiveDialog();
                            k700Main.Close();
                        }

                        trayMenuItemEnabled = false;

                        // As on the first call, the settings object takes precedence over the
                        // saved config in choosing the meter type.
                        MeterTypes curOperatingMeter = MeterTypes.None;
                        if (K700Utilities.objSetting != null)
                        {
                            curOperatingMeter = K700Utilities.objSetting.MeterType;
                        }
                        else
                        {
                            curOperatingMeter = K700Utilities.configInfo.meterType;
                        }

                        if (curOperatingMeter == MeterTypes.K700)
                        {
                            // A new wizard is created only when none of that type is open, so
                            // repeated incomplete reports reuse the open one.
                            if (k700OutOfBox == null)
                            {
                                bool meterAvailable = K700Utilities.isMeterAvailable;

                                k700OutOfBox = new K700OutofBox.OutofBoxMain();
                                k700OutOfBox.OutOfBoxClosed += new K700OutofBox.outOfBoxDelegate(OnOutOfBoxClosed);
                                k700OutOfBox.Show();

                            }
                        }
                        else if (curOperatingMeter == MeterTypes.DM100)
                        {
                            if (DM100OutOfBox == null)
                            {
                                bool meterAvailable = K700Utilities.isMeterAvailable;

                                DM100OutOfBox = new DM100OutOfBox.OutofBoxMainForDM100();
                                DM100OutOfBox.OutOfBoxClosedForDM100 += new DM100OutOfBox.outOfBoxDelegateForDM100(DM100OutOfBox_OutOfBoxClosedForDM100);
                                DM100OutOfBox.Show();
                            }
                        }
                        else if (curOperatingMeter == MeterTypes.G900)
                        {
                            if (G900OutOfBox == null)
                            {
                                bool meterAvailable = K700Utilities.isMeterAvailable;

                                G900OutOfBox = new G900OutOfBox.OutofBoxMainForG900();
                                G900OutOfBox.OutOfBoxClosedForG900 += new G900OutOfBox.outOfBoxDelegateForG900(G900OutOfBox_OutOfBoxClosedForG900);
                                G900OutOfBox.Show();
                            }
                        }

                        // The chosen type is saved so later lookups by configInfo.meterType find
                        // this wizard.
                        K700Utilities.configInfo.meterType = curOperatingMeter;
                        K700Utilities.UpdateConfigInfo();
                    }
                }
                else
                {
                    // With an unsupported PCN, no wizard opens; the program falls back to the tray
                    // state.
                    OperationsWhenPCNNotSupport();
                }
            }
        }

        /// <summary>
        /// This is to resume the default status of PC software and display the PCN not supported tool tip.
        /// </summary>
        private void OperationsWhenPCNNotSupport()
        {
            // Falls back to the tray for a meter whose PCN is not supported. The icon is shown,
            // the meter is released, the preset balloon is shown if its text is still set, Open is
            // hidden and the splash is hidden.
            mailstationNotifyIcon.Visible = true;
            K700Utilities.ReleaseMeter();

            if (mailstationNotifyIcon.BalloonTipText.Trim().Length > 0)
                mailstationNotifyIcon.ShowBalloonTip(1000);

            // The icon was made visible above, so the setter acts: it hides Open, recomputes the
            // update entry and replays the USB state.
            trayMenuItemEnabled = false;
            HideForm();
        }

        /// <summary>
        /// Call back when double click in notify icon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNotifyIconMouseDoubleClick(object sender, EventArgs e)
        {
            // A double-click on the tray icon works as follows. Once setup is complete, it opens
            // the main window (Mailstation mode with the meter available), shows the
            // ExternalProgram dialog if the meter is unavailable, or restores a main window that
            // is minimized or normal; a maximized window is left as it is. Before setup is
            // complete, it starts or keeps the wizard.
            if (K700Utilities.OutofBoxComplete)
            {
                if (k700Main == null)
                {
                    if (K700Utilities.isMeterAvailable == true)
                    {

                        if (configuredFeatures == ConfiguredFeatures.MailstationOnly)
                        {
                            trayMenuItemEnabled = false;
                            k700Main = new global::K700PCGateway.k700Form();
                            k700Main.K700MainClosed += new k700MainDelegate(OnK700MainClosed);
                            k700Main.Show();
                        }
                    }
                    else
                    {
                        
                        if (externalProgramDlg == null)
                        {
                            externalProgramException();
                        }
                    }
                }
                else if (k700Main.WindowState == FormWindowState.Minimized || k700Main.WindowState == FormWindowState.Normal)
                {
                    // Restoring and activating brings an already open main window forward instead
                    // of creating a second one.
                    k700Main.WindowState = FormWindowState.Normal;
                    k700Main.Activate();
                }
            }
            else
            {
                // Before setup is complete, the out-of-box flow is run as for an incomplete
                // report.
                OnOutOfBoxComplete(false);
            }
        }

        /// <summary>
        /// Call back when MS.NotifyIcon Menu Item was click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iconMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Every menu action requires the meter to be available. Otherwise the ExternalProgram
            // dialog is shown once at a time, and any exception is only logged. Entries are
            // recognised by the Tag strings set in InitializeComponent and by the Languages-
            // prefix of the dynamic language entries.
            try
            {
                if (K700Utilities.isMeterAvailable == true)
                {
                    // Order matters: the Languages test takes the first nine characters of the
                    // tag, so tags shorter than nine characters (tagOpen, tagExit) must be matched
                    // before it. tagDefault and tagUpdatePCMC come after it but are long enough,
                    // and their prefixes (tagDefaul, tagUpdate) do not match.
                    if (((string)(e.ClickedItem.Tag)) == "tagOpen")
                    {
                        // Open brings up the main window only after setup, in Mailstation mode,
                        // with none already open. Before setup it runs the out-of-box flow
                        // instead.
                        if (K700Utilities.OutofBoxComplete)
                        {
                            if (configuredFeatures == ConfiguredFeatures.MailstationOnly && k700Main == null)
                            {
                                trayMenuItemEnabled = false;
                                k700Main = new global::K700PCGateway.k700Form();
                                k700Main.K700MainClosed += new k700MainDelegate(OnK700MainClosed);
                                k700Main.Show();
                            }
                        }
                        else
                        {
                            OnOutOfBoxComplete(false);
                        }
                        
                    }
                  
                    else if (((string)(e.ClickedItem.Tag)) == "tagNetSetting")
                    {
                        // The internet settings dialog is shown modally.
                        InternetSetting frmInternet = new InternetSetting();
                        frmInternet.ShowDialog();
                    }
                    else if (((string)(e.ClickedItem.Tag)) == "tagAboutApp")
                    {
                        // The static field blocks a second About box while one is open and is
                        // cleared when it closes.
                        if (dlgAboutBox == null)
                        {
                            dlgAboutBox = new AboutBox();
                            dlgAboutBox.Owner = this;
                            dlgAboutBox.ShowDialog(this);
                            dlgAboutBox.Dispose();
                            dlgAboutBox = null;
                        }
                    }
                    else if (((string)e.ClickedItem.Tag) == "tagAboutMeter")
                    {
                        // The About Meter dialog is shown modally, owned by this form.
                        YourMeter dlg = new YourMeter();
                        dlg.Owner = this;
                        dlg.ShowDialog(this);
                    }
                    else if (((string)(e.ClickedItem.Tag)) == "tagLorriRa")
                    {
                        // The contact dialog is shown modally and disposed when it closes.
                        ContactUs ctrDlg = new global::K700PCGateway.ContactUs();
                        ctrDlg.Owner = this;
                        ctrDlg.ShowDialog(this);
                        ctrDlg.Dispose();
                        ctrDlg = null;
                    }
                    else if (((string)(e.ClickedItem.Tag)) == "tagExit")
                    {
                        // When K700Utilities.CanExit allows it, a Yes/No box asks for confirmation
                        // and only Yes exits. Otherwise frmOperating is shown, and the program
                        // exits only when that dialog returns Cancel.
                        if (K700Utilities.CanExit)
                        {
                            BuziMessageBox m = new BuziMessageBox(Properties.Resources.Infor_QExitMA, 1);
                            m.ShowDialog(this);
                            if (m.DialogResult == DialogResult.Yes)
                            {
                                m.Close();
                                m.Dispose();
                                m = null;
                                OnApplicationExit();
                            }
                            else if (m.DialogResult == DialogResult.No)
                            {
                                m.Close();
                                m.Dispose();
                                m = null;
                            }
                        }
                        else
                        {
                            frmOperating frmO = new frmOperating();
                            if (DialogResult.Cancel == frmO.ShowDialog())
                            {
                                OnApplicationExit();
                            }
                        }
                    }
                    else if (e.ClickedItem.Tag.ToString().Substring(0, 9) == "Languages")
                    {
                        try
                        {
                            // Removing the ten characters of Languages- leaves the culture name,
                            // for example Languages-fr-FR gives fr-FR.
                            string language = e.ClickedItem.Tag.ToString().Substring(10);
                            // Choosing a language that is already current only re-checks its entry
                            // (the entries do not check themselves on click).
                            if (!K700Utilities.configInfo.CurrentLanguage.Trim().Equals(language.Trim()))
                            {
                                // A new language is applied to the UI culture, the config and the
                                // SelectLanguage registry key. Then all language entries are
                                // unchecked and the clicked one is checked.
                                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(language);

                                K700Utilities.configInfo.CurrentLanguage = language;
                                K700Utilities.UpdateConfigInfo();
                                K700Utilities.SaveLanguageSettingToRegistry(System.Threading.Thread.CurrentThread.CurrentUICulture, 
                                    Settings.Default.RegistryKey_KeyName_SelectLanguage);
                                for (int i = iconMenu.Items.Count - 1; i >= 0; i--)
                                {
                                    ToolStripItem item = iconMenu.Items[i];
                                    if (item.Tag != null && item.Tag.ToString().Trim().Length > 10)
                                    {
                                        string tag = item.Tag.ToString().Trim();
                                        if (tag.Substring(0, 9).Equals("Languages"))
                                        {
                                            ((ToolStripMenuItem)item).CheckState = CheckState.Unchecked;
                                        }
                                    }
                                }

                                ((ToolStripMenuItem)e.ClickedItem).CheckState = CheckState.Checked;

                                // Open windows are closed so they can come back in the new
                                // language. Closing the main window sets bDoWeNeedtoBringupUI so
                                // it is reopened below.
                                if (k700Main != null)
                                {
                                    k700Main.Close();
                                    K700Utilities.bDoWeNeedtoBringupUI = true;
                                }

                                if (K700Utilities.configInfo.meterType == MeterTypes.K700)
                                {
                                    if (k700OutOfBox != null)
                                    {
                                        k700OutOfBox.Close();
                                    }
                                }
                                else if (K700Utilities.configInfo.meterType == MeterTypes.DM100)
                                {
                                    if (DM100OutOfBox != null)
                                    {
                                        DM100OutOfBox.Close();
                                    }
                                }
                                else if (K700Utilities.configInfo.meterType == MeterTypes.G900)
                                {
                                    if (G900OutOfBox != null)
                                    {
                                        G900OutOfBox.Close();
                                    }
                                }

                                // After setup, Mailstation mode reopens the main window if
                                // k700Main is null by this point, and proxy-only mode re-enables
                                // Open. Before setup, the out-of-box flow restarts the wizard.
                                if (K700Utilities.OutofBoxComplete)
                                {
                                    if (configuredFeatures == ConfiguredFeatures.MailstationOnly && K700Utilities.bDoWeNeedtoBringupUI)
                                    {
                                        if (k700Main == null)
                                        {
                                            trayMenuItemEnabled = false;
                                            k700Main = new global::K700PCGateway.k700Form();
                                            k700Main.K700MainClosed += new k700MainDelegate(OnK700MainClosed);
                                            k700Main.Show();

                                        }
                                    }
                                    else if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                                    {
                                        trayMenuItemEnabled = true;
                                    }
                                }
                                else
                                {
                                    OnOutOfBoxComplete(false);
                                }

                                // The tray texts are relabelled last, after the windows have been
                                // handled.
                                Program_ChangeLanguageEvent();
                            }
                            else
                            {
                                ToolStripMenuItem tsmi = (e.ClickedItem as ToolStripMenuItem);
                                tsmi.CheckState = CheckState.Checked;
                            }

                        }
                        catch (ArgumentException exc)
                        {
                            System.Windows.Forms.MessageBox.Show(exc.ToString());
                        }
                    }
                    else if (((string)e.ClickedItem.Tag) == "tagDefault")
                    {
                        // Default acts only when it is not already checked. It stores an empty
                        // language name in the config, checks itself and unchecks every language
                        // entry, then raises ChangeLanguageEvent to relabel the form and menu.
                        // Unlike the language entries, it does not write to the registry.
                        if (((ToolStripMenuItem)e.ClickedItem).CheckState == CheckState.Unchecked)
                        {
                            try
                            {
                                string language = String.Empty;
                                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(language);

                                K700Utilities.configInfo.CurrentLanguage = language;
                                K700Utilities.UpdateConfigInfo();
                                for (int i = iconMenu.Items.Count - 1; i >= 0; i--)
                                {
                                    ToolStripItem item = iconMenu.Items[i];
                                    if (item.Tag != null && item.Tag.ToString().Trim().Length > 10)
                                    {
                                        string tag = item.Tag.ToString().Trim();
                                        if (tag.Substring(0, 9).Equals("Languages"))
                                        {
                                            ((ToolStripMenuItem)item).CheckState = CheckState.Unchecked;
                                        }
                                    }
                                }

                                ((ToolStripMenuItem)e.ClickedItem).CheckState = CheckState.Checked;

                                ChangeLanguageEvent();
                            }
                            catch (ArgumentException exc)
                            {
                                System.Windows.Forms.MessageBox.Show(exc.ToString());
                            }
                        }
                    }
                    else if (((string)e.ClickedItem.Tag) == "tagUpdatePCMC")
                    {
                        // A PC software update starts from the menu only in proxy-only mode, with
                        // no operation running and no main window open.
                        if (!K700Utilities.OperationInProgress
                            && k700Main == null
                            && configuredFeatures == ConfiguredFeatures.ProxyOnly)
                        {
                            this.UpdatePCSoftware();
                        }
                    }
                    
                }
                else
                {
                    if (externalProgramDlg == null)
                    {
                        externalProgramException();
                    }
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.Message);
            }

        }

        /// <summary>
        /// Shows the ExternalProgram dialog modally. The field is set for as long as the dialog is
        /// open, which is what the callers' null checks rely on, and it is closed, disposed and
        /// cleared afterwards.
        /// </summary>
        private void externalProgramException()
        {
            externalProgramDlg = new global::K700PCGateway.ExternalProgram();
            externalProgramDlg.ShowDialog();
            externalProgramDlg.Close();
            externalProgramDlg.Dispose();
            externalProgramDlg = null;
        }

        /// <summary>
        /// Receives the update manager's state reports. Checking and downloading only show
        /// balloons. No update, or a download error, disposes the manager, clears the operation
        /// flags, resets the main window cursor, re-enables Open (Mailstation, no main window) or
        /// Update (proxy-only) and reports the result. A ready update does the same clean-up
        /// without disposing and then starts the installation.
        /// </summary>
        private void onAutoUpdateEvent(object eventArg)
        {
            if (eventArg is UpdateArguments)
            {
                UpdateArguments ua = (UpdateArguments)eventArg;
                switch (ua.state)
                {
                    case UpdateState.CheckingForUpdate:
                        {
                            DisplayUpdateBalloonMessage(Properties.Resources.Infor_CheckingForPCUpdates);
                        }
                        break;
                    case UpdateState.NoUpdate:
                        {
                            // The manager is disposed first, because nothing else will come from
                            // it after this report.
                            autoUpdateManager.Dispose();
                            K700Utilities.OperationInProgress = false;
                            K700Utilities.MeterInitiatedPCSoftwareUpdate = false;
                            if (k700Main != null)
                            {
                                k700Main.Cursor = System.Windows.Forms.Cursors.Default;
                            }

                            if (configuredFeatures == ConfiguredFeatures.MailstationOnly)
                            {
                                if (k700Main == null)
                                {
                                    openToolStripMenuItem.Enabled = true;
                                }
                            }
                            else if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                            {
                                TSMIUpdatePCSoftware.Enabled = true;
                            }
                            DisplayUpdateBalloonMessage(Properties.Resources.Infor_NoPCSoftwareUpdates);
                        }
                        break;
                    case UpdateState.DownloadingUpdate:
                        {
                            DisplayUpdateBalloonMessage(Properties.Resources.Infor_DownloadingPCFiles);
                        }
                        break;
                    case UpdateState.UpdateReady:
                        {
                            // The shutting-down balloon is shown, then the calling thread waits
                            // 2000 ms before the flags are cleared and the installation starts.
                            DisplayUpdateBalloonMessage(Properties.Resources.Infor_ProgramShuttingDown);
                            System.Threading.Thread.Sleep(2000);
                            K700Utilities.OperationInProgress = false;
                            K700Utilities.MeterInitiatedPCSoftwareUpdate = false;
                            if (k700Main != null)
                            {
                                k700Main.Cursor = System.Windows.Forms.Cursors.Default;
                            }

                            if (configuredFeatures == ConfiguredFeatures.MailstationOnly)
                            {
                                if (k700Main == null)
                                {
                                    openToolStripMenuItem.Enabled = true;
                                }
                            }
                            // Starts the installation. The existing comment below covers the case
                            // where this has already disposed the form.
                            autoUpdateManager.DoInstallation();
                        }
                        break;
                    case UpdateState.DownloadingError_Install:
                        {
                            // Same clean-up as the no-update case, followed by a failure balloon.
                            // Here the manager is disposed after the menu entries are re-enabled.
                            K700Utilities.OperationInProgress = false;
                            K700Utilities.MeterInitiatedPCSoftwareUpdate = false;
                            if (k700Main != null)
                            {
                                k700Main.Cursor = System.Windows.Forms.Cursors.Default;
                            }

                            if (configuredFeatures == ConfiguredFeatures.MailstationOnly)
                            {
                                if (k700Main == null)
                                {
                                    openToolStripMenuItem.Enabled = true;
                                }
                            }
                            else if (configuredFeatures == ConfiguredFeatures.ProxyOnly)
                            {
                                TSMIUpdatePCSoftware.Enabled = true;
                            }
                            autoUpdateManager.Dispose();
                            DisplayUpdateBalloonMessage(Properties.Resources.error_UpdatePCSoftwareUnsuccessful);
                        }
                        break;

                    default: break;

                }
            }
            // Once the installation has closed this form, Mono's DoEvents would take the quit message
            // meant for the message loop, and the program would not end.
            if (!IsDisposed)
                System.Windows.Forms.Application.DoEvents();
        }
        
        /// <summary>
        /// Builds the tray icon, its menu and the splash controls. The AddRange order fixes the
        /// indexes other code relies on (0 is Open, 1 the separator below it), and each Tag set
        /// here is a key that iconMenu_ItemClicked and UpdateTrayIconMenuItems test.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Program));
            this.mailstationNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.iconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSeparatorUp = new System.Windows.Forms.ToolStripSeparator();
            this.TSMIDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSeparatorDown = new System.Windows.Forms.ToolStripSeparator();
            this.TSMIUpdatePCSoftware = new System.Windows.Forms.ToolStripMenuItem();
            this.internetSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.TSMIAboutApp = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIAboutMeter = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIContactUs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxWait = new System.Windows.Forms.PictureBox();
            this.iconMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWait)).BeginInit();
            this.SuspendLayout();
            // 
            // mailstationNotifyIcon
            // 
            this.mailstationNotifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.mailstationNotifyIcon.ContextMenuStrip = this.iconMenu;
            resources.ApplyResources(this.mailstationNotifyIcon, "mailstationNotifyIcon");
            this.mailstationNotifyIcon.DoubleClick += new System.EventHandler(this.OnNotifyIconMouseDoubleClick);
            // 
            // iconMenu
            // 
            this.iconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.tsmiSeparatorUp,
            this.TSMIDefault,
            this.tsmiSeparatorDown,
            this.TSMIUpdatePCSoftware,
            this.internetSettingsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.TSMIAboutApp,
            this.TSMIAboutMeter,
            this.TSMIContactUs,
            this.toolStripMenuItem4,
            this.exitToolStripMenuItem});
            this.iconMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(this.iconMenu, "iconMenu");
            this.iconMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.iconMenu_ItemClicked);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Tag = "tagOpen";
            // 
            // tsmiSeparatorUp
            // 
            this.tsmiSeparatorUp.Name = "tsmiSeparatorUp";
            resources.ApplyResources(this.tsmiSeparatorUp, "tsmiSeparatorUp");
            // 
            // TSMIDefault
            // 
            this.TSMIDefault.Checked = true;
            this.TSMIDefault.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TSMIDefault.Name = "TSMIDefault";
            resources.ApplyResources(this.TSMIDefault, "TSMIDefault");
            this.TSMIDefault.Tag = "tagDefault";
            // 
            // tsmiSeparatorDown
            // 
            this.tsmiSeparatorDown.Name = "tsmiSeparatorDown";
            resources.ApplyResources(this.tsmiSeparatorDown, "tsmiSeparatorDown");
            // 
            // TSMIUpdatePCSoftware
            // 
            this.TSMIUpdatePCSoftware.Name = "TSMIUpdatePCSoftware";
            resources.ApplyResources(this.TSMIUpdatePCSoftware, "TSMIUpdatePCSoftware");
            this.TSMIUpdatePCSoftware.Tag = "tagUpdatePCMC";
            // 
            // internetSettingsToolStripMenuItem
            // 
            this.internetSettingsToolStripMenuItem.Name = "internetSettingsToolStripMenuItem";
            resources.ApplyResources(this.internetSettingsToolStripMenuItem, "internetSettingsToolStripMenuItem");
            this.internetSettingsToolStripMenuItem.Tag = "tagNetSetting";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // TSMIAboutApp
            // 
            this.TSMIAboutApp.Name = "TSMIAboutApp";
            resources.ApplyResources(this.TSMIAboutApp, "TSMIAboutApp");
            this.TSMIAboutApp.Tag = "tagAboutApp";
            // 
            // TSMIAboutMeter
            // 
            this.TSMIAboutMeter.Name = "TSMIAboutMeter";
            resources.ApplyResources(this.TSMIAboutMeter, "TSMIAboutMeter");
            this.TSMIAboutMeter.Tag = "tagAboutMeter";
            // 
            // TSMIContactUs
            // 
            this.TSMIContactUs.Name = "TSMIContactUs";
            resources.ApplyResources(this.TSMIContactUs, "TSMIContactUs");
            this.TSMIContactUs.Tag = "tagLorriRa";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Tag = "tagExit";
            // 
            // pictureBoxWait
            // 
            this.pictureBoxWait.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pictureBoxWait, "pictureBoxWait");
            this.pictureBoxWait.Name = "pictureBoxWait";
            this.pictureBoxWait.TabStop = false;
            this.pictureBoxWait.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.pictureBoxWait_LoadCompleted);
            // 
            // Program
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.pictureBoxWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Program";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Program_Load);
            this.Shown += new System.EventHandler(this.Program_Shown);
            this.iconMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWait)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// A successful meter install shows a balloon and sets the flag that
        /// OnMeterConfiguredFeatures reads. Once setup is complete, it also asks the meter for its
        /// feature code. A failed install only shows a failure balloon.
        /// </summary>
        void K700Utilities_InstallCompleteEvent(InstallComplete installComplete)
        {
            if (installComplete.success)
            {
                DisplayBalloonMessage(Properties.Resources.Infor_MeterUpdatedSuccessfully);
                K700Utilities.configuredFeaturesAfterInstallComplete = true;
                if (K700Utilities.OutofBoxComplete) 
                {
                    K700Utilities.QueryMeter(QueryMeterOnStartupStep.queryMeterFeatureCode);
                }
            }
            else
            {
                DisplayBalloonMessage(Properties.Resources.Error_UpdateMeterUnSuccess);
            }
        }

        /// <summary>
        /// Start subscribes this handler, but it takes no action on the reported updates.
        /// </summary>
        void K700Utilities_UpdatesAvailable(MeterUpdates meterUpdates)
        {
        }


        /// <summary>
        /// Shows a download-failure balloon only when the flag is true.
        /// </summary>
        void K700Utilities_FileDownloadErrorEvent(bool toggle)
        {
            if (toggle)
            {
                DisplayBalloonMessage(Properties.Resources.Error_FailedToDownloadFile);
            }
        }

        /// <summary>
        /// A transfer balloon appears only when the status is true and the user is not busy in the
        /// main window: no main window, a minimized one, or no operation running. The text passed
        /// in is not shown.
        /// </summary>
        void K700Utilities_FileTransferStatus(string s, bool status)
        {
            if (k700Main == null || k700Main.WindowState == System.Windows.Forms.FormWindowState.Minimized || !K700Utilities.OperationInProgress)
            {
                if (status)
                {
                    DisplayBalloonMessage(Properties.Resources.Infor_TransferringFiles);
                }
            }
        }

        /// <summary>
        /// Shows the text it is given unchanged.
        /// </summary>
        void K700Utilities_FtpStatus(string s, bool status)
        {
            DisplayBalloonMessage(s);
        }



        /// <summary>
        /// Maps meter status codes to balloons: balance retrieval, refill and the three update
        /// stages each get their own message. The pending-install and ready-to-install states show
        /// the error text with the meter's error code. Any other status shows nothing, and any
        /// exception is swallowed.
        /// </summary>
        void K700Utilities_MeterStatusEvent(MeterStatus meterStatus)
        {
            try
            {
                if (meterStatus.status == K700StatusEnum.RetrieveBalances)
                {
                    DisplayBalloonMessage(Properties.Resources.Infor_RetrievingBalancesDotDot);
                }
                else if (meterStatus.status == K700StatusEnum.Refill)
                {
                    DisplayBalloonMessage(Properties.Resources.Infor_Refilling);
                }
                //
                // we want user to be informed that something is going on.
                // Know wht is going on by getting status codes.
                // Status codes are as follows CheckingForUpdates,
                // DownloadingFiles and Installing Updates.
                //
                else if (meterStatus.status == K700StatusEnum.CheckingForUpdates)
                {
                    DisplayBalloonMessage(Properties.Resources.Infor_CheckingForUpdates);
                }
                else if (meterStatus.status == K700StatusEnum.DownloadingFiles)
                {
                    DisplayBalloonMessage(Properties.Resources.Infor_DownloadingFiles);
                }
                else if (meterStatus.status == K700StatusEnum.InstallingUpdates)
                {
                    DisplayBalloonMessage(Properties.Resources.Infor_InstallingUpdates);
                }
                //
                // Tell user if any error has happened 200-230
                //
                else if (meterStatus.status == K700StatusEnum.LocalPendingInstall1 ||
                         meterStatus.status ==  K700StatusEnum.LocalPendingInstall2 ||
                         meterStatus.status == K700StatusEnum.LocalPendingInstall3 ||
                         meterStatus.status == K700StatusEnum.LocalPendingInstall4 ||
                         meterStatus.status == K700StatusEnum.ReadyToInstall1 ||
                         meterStatus.status == K700StatusEnum.ReadyToInstall2 ||
                         meterStatus.status == K700StatusEnum.ReadyToInstall3 ||
                         meterStatus.status == K700StatusEnum.ReadyToInstall4)
                {
                    DisplayBalloonMessage(Properties.Resources.Error_MeterIsError + meterStatus.errorCode);

                   
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows a status balloon unless the user is working in the main window. It is shown in
        /// proxy-only mode, with no main window, with the main window minimized, or with no
        /// operation running and no dlgSS dialog open. The timeout is 2000 ms while the meter is
        /// installing updates and 1000 ms otherwise.
        /// </summary>
        private void DisplayBalloonMessage(string strContent)
        {
            mailstationNotifyIcon.BalloonTipText = strContent;
            mailstationNotifyIcon.BalloonTipTitle = Properties.Resources.Info_ProductName;

           
            if (configuredFeatures == ConfiguredFeatures.ProxyOnly ||
                k700Main == null ||
                k700Main.WindowState == System.Windows.Forms.FormWindowState.Minimized
                || (!K700Utilities.OperationInProgress && k700Main.dlgSS == null))
            {
                if (K700Utilities.K700MeterStatus.status == K700StatusEnum.InstallingUpdates)
                {
                    mailstationNotifyIcon.ShowBalloonTip(2000);
                }
                else
                {
                    mailstationNotifyIcon.ShowBalloonTip(1000);
                }
            }
            // The text is cleared after the balloon is shown, so later checks for non-empty
            // BalloonTipText (the preset proxy-only text) find it empty.
            mailstationNotifyIcon.BalloonTipText = string.Empty;
        }

        /// <summary>
        /// Update messages are shown for 30000 ms in every mode and at every window state. The text
        /// is then cleared in the same way as in DisplayBalloonMessage.
        /// </summary>
        private void DisplayUpdateBalloonMessage(string message)
        {
            mailstationNotifyIcon.BalloonTipText = message;
            mailstationNotifyIcon.BalloonTipTitle = Properties.Resources.Info_ProductName;
            mailstationNotifyIcon.ShowBalloonTip(30000);
            mailstationNotifyIcon.BalloonTipText = string.Empty;
        }


        /// <summary>
        /// Marks an operation in progress and disables the Update entry so the update cannot be
        /// started twice. The manager reports back through onAutoUpdateEvent, which clears the flag
        /// and re-enables the entry on every outcome except a ready update.
        /// </summary>
        private void UpdatePCSoftware()
        {
            K700Utilities.OperationInProgress = true;
            TSMIUpdatePCSoftware.Enabled = false;
            autoUpdateManager = new AutoUpdateManager(onAutoUpdateEvent);
        }

        /// <summary>
        /// Resume restarts the proxy and suspend stops it; other power modes are ignored. This
        /// handler is attached only in a 32-bit process (see Start).
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            switch (e.Mode)
            {
                case Microsoft.Win32.PowerModes.Resume:
                    {
                        K700Utilities.k700Driver.StartProxy();

                        break;

                    }

                case Microsoft.Win32.PowerModes.Suspend:
                    {
                        K700Utilities.k700Driver.StopProxy();

                        break;
                    }

            }
        }

    }
}
