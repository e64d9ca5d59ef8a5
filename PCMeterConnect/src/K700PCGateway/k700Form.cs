/*
 * Main window that links a postage meter on USB and an internet connection to the PC, and keeps
 * the user informed about both. It shows five panels, one at a time, chosen from the tab control,
 * arrow keys or code that calls K700Utilities.gotoTab. It shows the postage balance, link icons
 * for internet and meter, a warnings list and timed error text. Its handlers react to static
 * events raised by K700Utilities. Three subscriptions are made in the constructor and three more
 * in Shown, after Load has loaded the images those handlers use. All six are removed in
 * FormClosing. Each modal dialog it opens is kept in a field while it is up, and the field is set
 * back to null afterwards. That field blocks a second copy of the dialog and lets the Dismiss
 * methods cancel it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;
using k700TabControl;
using SupportPanel;
using SuppliesPanel;
using UpdatesPanel;
using System.Diagnostics;
using ELDALIA.K700.MeterInterface;
using System.Text;

namespace K700PCGateway
{
    /// <summary>
    /// Summary description for k700Form.
    /// </summary>
    public class k700Form : Form
    {
        #region Variables

        private SupportPanel.SupportPanel supportPanel;
        private Label panelDivider;
        private Label tabLabel;
        private PictureBox picGlobe;
        private PictureBox picMonitor;
        private PictureBox picMeter;
        private PictureBox picLink1;
        private PictureBox picLink2;
        private PictureBox picLinkInternet;
        private PictureBox picLinkMeter;
        private Label label2;
        private Label labelPostageInMeter;
        private IContainer components;
        private PictureBox picX;
        private PictureBox picCheck;
        private SuppliesPanel.SuppliesPanel suppliesPanel;
        internal UpdatesPanel.UpdatesPanel updatesPanel;
        private PostagePanel.PostagePanel postagePanel;
        private MenuStrip menuStripMain;
        internal Label labelProgress;
        internal Timer timerProgress;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem contactGalvatoBrivetoToolStripMenuItem;
        private ToolStripMenuItem aboutMailstationToolStripMenuItem;
        /// <summary>
        /// Splash dialog shown from the Shown handler. It is non-null only while ShowDialog is
        /// running, which is when DismissActiveDialog can cancel it.
        /// </summary>
        internal splashscreen dlgSS;
        /// <summary>
        /// Captured in the constructor from the postage label's bounds and used only by the Paint
        /// handler to frame that label.
        /// </summary>
        private Point roundedRectLocation;
        private ListBox listBoxWarnings;
        private Size roundedRectSize;
        /// <summary>
        /// Shared by every warning path in OnMeterStatus. While a warning is modal this stays
        /// non-null, so a later status either skips the dialog or only updates its message text.
        /// </summary>
        private Warning dlgWarning;
        private WarningAd dlgAd;
        private MeterError dlgError;
        private ServerException dlgServerException;
        /// <summary>
        /// While this internet dialog is open, OnServerException shows nothing, so only the
        /// connection prompt is on screen.
        /// </summary>
        InternetConnection dlgInternetConnection;
        USBConnection dlgUSB;
        Sleeping dlgSleeping;
        Locked dlgLocked;
        MeterBusy dlgMeterBusy;
        YourMeter dlgYM;

        /// <summary>
        /// Backing delegate for K700MainClosed. It is invoked once from the FormClosed handler if
        /// anyone subscribed.
        /// </summary>
        private k700MainDelegate ah;
        /// <summary>
        /// Custom accessors combine and remove handlers on the private field, so the form can raise
        /// the event itself with a null check.
        /// </summary>
        internal event k700MainDelegate K700MainClosed
        {
            add { ah = (k700MainDelegate)System.Delegate.Combine(ah, value); }
            remove { ah = (k700MainDelegate)System.Delegate.Remove(ah, value); }
        }

        private Label labelError;

        /// <summary>
        /// Index of the next progress frame. The progress timer keeps it in the range 0 to 12.
        /// </summary>
        private int tick;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem yourMeterToolStripMenuItem;
        /// <summary>
        /// Thirteen frames loaded by LoadProgressImages, from settings ImageProgressionBar_2 to
        /// ImageProgressionBar_14.
        /// </summary>
        List<Bitmap> progressImages;

        /// <summary>
        /// The handlers are stored in fields so that FormClosing can unsubscribe the same delegate
        /// instances it subscribed.
        /// </summary>
        private MeterStatusEventHandler hOnMeterStatus;
        private YesNo hOnUSBConnected;
        private YesNo hOnInternetConnectionChanged;
        private AccountBalancesEventHandler hOnAccountBalances;
        private ServerExceptionEventHandler hOnServerException;
        private YesNo hOnOperationInProgress;
        private ToolStripMenuItem internetSettingToolStripMenuItem;
        private Label lblStatus;
        private MyMeterPanel.MyMeterPanel myMeterPanel;
        private k700TabControl.K700TabControl k700TabControl1;
        private Label label1;
        private Label label5;
        private Timer timer1;
        /// <summary>
        /// Makes Dispose idempotent: a second call skips disposing the components and the base
        /// form.
        /// </summary>
        private bool disposed = false;
        #endregion

        #region Properties

        /// <summary>
        /// Starts as the postage panel in the constructor. OnTabClicked replaces it with whichever
        /// panel it makes visible.
        /// </summary>
        private UserControl currentPanel = null;

        /// <summary>
        /// Returns the control Name of the visible panel. It relies on currentPanel having been set
        /// in the constructor.
        /// </summary>
        internal string CurrentPanel
        {
            get { return currentPanel.Name; }
        }

        /// <summary>
        /// Setting this shows the text and restarts timer1 with the settings timeout. timer1_Tick
        /// then blanks the label and stops the timer, so every message disappears after that delay.
        /// Setting an empty string also restarts the timer.
        /// </summary>
        internal string LabelError
        {
            get { return labelError.Text.ToString(); }
            set
            {
                this.labelError.Text = value;
                this.timer1.Interval = Settings.Default.MainformErrorTimeout;
                this.timer1.Enabled = true;

            }
        }

        #endregion

        #region Initialization

        public k700Form()
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                // Set right after the designer code, because CurrentPanel dereferences this field.
                currentPanel = postagePanel;
                LoadProgressImages();

                // Taken after InitializeComponent, because the label's bounds come from the
                // resource file applied there.
                roundedRectLocation = new Point(labelPostageInMeter.Left, labelPostageInMeter.Top);
                roundedRectSize = new Size(labelPostageInMeter.Width, labelPostageInMeter.Height);
                // Tab clicks are routed to OnTabClicked. FormClosing removes this subscription
                // again.
                k700TabControl1.tabClicked += new k700TabControl.tabClick(OnTabClicked);
                if (K700Utilities.objSetting != null)
                {
                    k700TabControl1.displayMyMeter(K700Utilities.objSetting.MyMeter);
                }
                // The contact menu item is enabled only when pbContactInfo is a non-empty string.
                // When objSetting or pbContactInfo is null, it keeps the state the designer gave
                // it.
                if ((K700Utilities.objSetting != null) && ((K700Utilities.objSetting.pbContactInfo != null)))
                {
                    if (K700Utilities.objSetting.pbContactInfo.Equals(String.Empty))
                    {
                        this.contactGalvatoBrivetoToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        this.contactGalvatoBrivetoToolStripMenuItem.Enabled = true;
                    }
                }
                
                
                // any files/updates available from meter?
                K700Utilities.pcUpdatesAvailable = false;

                this.tabLabel.BringToFront();
                // Publishes the caption label through a static field, so code outside this form
                // can reach it.
                K700Utilities.tabLabel = this.tabLabel;
                // Removes the placeholder items that the resource file put into the warnings list.
                this.listBoxWarnings.Items.Clear();

                // These three events are subscribed at construction, so balance, busy-state and
                // server-error updates are handled even before the form is shown.
                this.hOnAccountBalances = new AccountBalancesEventHandler(OnAccountBalances);
                K700Utilities.AccountBalancesEvent += this.hOnAccountBalances;

                this.hOnOperationInProgress = new YesNo(OnOperationInProgress);
                K700Utilities.OpInProgressEvent += this.hOnOperationInProgress;

                this.hOnServerException = new ServerExceptionEventHandler(OnServerException);
                K700Utilities.ServerExceptionEvent += this.hOnServerException;
                Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
            }
            catch (Exception ex)
            {
                // Any failure during setup is rethrown as a plain Exception. Its message carries
                // the original message, source and stack trace, but not the original exception
                // type.
                throw new Exception("K700Form() : " + ex.Message + "=== Source: " + ex.Source + " === StackTrace: " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Handles a language change. It reapplies localized resources to the form, then to each
        /// top-level menu item and its drop-down items by their Name keys. The foreach loops cast
        /// every item to ToolStripMenuItem, so any other item type in these menus would throw
        /// InvalidCastException.
        /// </summary>
        private void Program_ChangeLanguageEvent()
        {
            K700Utilities.ApplyResource(this);
            ComponentResourceManager resource = new ComponentResourceManager(GetType());            
            foreach (ToolStripMenuItem item in this.menuStripMain.Items)
            {
                resource.ApplyResources(item, item.Name);
                foreach (ToolStripMenuItem subitem in item.DropDownItems)
                {
                    resource.ApplyResources(subitem, subitem.Name);
                }
            }
            
        }

        /// <summary>
        /// The flag is set even when the body is skipped, so repeated calls are harmless.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }
            disposed = true;
        }


        /// <summary>
        /// Designer-generated layout: text, sizes and positions come from the resource file by
        /// control name, so they follow the current culture. timerProgress ticks every 500 ms.
        /// timer1's 7000 ms is replaced whenever LabelError is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(k700Form));
            this.panelDivider = new System.Windows.Forms.Label();
            this.tabLabel = new System.Windows.Forms.Label();
            this.picGlobe = new System.Windows.Forms.PictureBox();
            this.picMonitor = new System.Windows.Forms.PictureBox();
            this.picMeter = new System.Windows.Forms.PictureBox();
            this.picLink1 = new System.Windows.Forms.PictureBox();
            this.picLink2 = new System.Windows.Forms.PictureBox();
            this.picLinkInternet = new System.Windows.Forms.PictureBox();
            this.picLinkMeter = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelPostageInMeter = new System.Windows.Forms.Label();
            this.picX = new System.Windows.Forms.PictureBox();
            this.picCheck = new System.Windows.Forms.PictureBox();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.internetSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yourMeterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMailstationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactGalvatoBrivetoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelProgress = new System.Windows.Forms.Label();
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.updatesPanel = new UpdatesPanel.UpdatesPanel();
            this.postagePanel = new PostagePanel.PostagePanel();
            this.supportPanel = new SupportPanel.SupportPanel();
            this.suppliesPanel = new SuppliesPanel.SuppliesPanel();
            this.listBoxWarnings = new System.Windows.Forms.ListBox();
            this.labelError = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.myMeterPanel = new MyMeterPanel.MyMeterPanel();
            this.k700TabControl1 = new k700TabControl.K700TabControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picGlobe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMonitor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMeter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLink1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLink2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLinkInternet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLinkMeter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCheck)).BeginInit();
            this.menuStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDivider
            // 
            this.panelDivider.BackColor = System.Drawing.Color.FromArgb(132, 169, 196);
            resources.ApplyResources(this.panelDivider, "panelDivider");
            this.panelDivider.Name = "panelDivider";
            // 
            // tabLabel
            // 
            resources.ApplyResources(this.tabLabel, "tabLabel");
            this.tabLabel.BackColor = System.Drawing.Color.White;
            this.tabLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(65)))), ((int)(((byte)(98)))));
            this.tabLabel.Name = "tabLabel";
            // 
            // picGlobe
            // 
            resources.ApplyResources(this.picGlobe, "picGlobe");
            this.picGlobe.Name = "picGlobe";
            this.picGlobe.TabStop = false;
            // 
            // picMonitor
            // 
            resources.ApplyResources(this.picMonitor, "picMonitor");
            this.picMonitor.Name = "picMonitor";
            this.picMonitor.TabStop = false;
            // 
            // picMeter
            // 
            resources.ApplyResources(this.picMeter, "picMeter");
            this.picMeter.Name = "picMeter";
            this.picMeter.TabStop = false;
            // 
            // picLink1
            // 
            resources.ApplyResources(this.picLink1, "picLink1");
            this.picLink1.Name = "picLink1";
            this.picLink1.TabStop = false;
            // 
            // picLink2
            // 
            resources.ApplyResources(this.picLink2, "picLink2");
            this.picLink2.Name = "picLink2";
            this.picLink2.TabStop = false;
            // 
            // picLinkInternet
            // 
            resources.ApplyResources(this.picLinkInternet, "picLinkInternet");
            this.picLinkInternet.Name = "picLinkInternet";
            this.picLinkInternet.TabStop = false;
            // 
            // picLinkMeter
            // 
            resources.ApplyResources(this.picLinkMeter, "picLinkMeter");
            this.picLinkMeter.Name = "picLinkMeter";
            this.picLinkMeter.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(65)))), ((int)(((byte)(98)))));
            this.label2.Name = "label2";
            // 
            // labelPostageInMeter
            // 
            this.labelPostageInMeter.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelPostageInMeter, "labelPostageInMeter");
            this.labelPostageInMeter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.labelPostageInMeter.Name = "labelPostageInMeter";
            // 
            // picX
            // 
            resources.ApplyResources(this.picX, "picX");
            this.picX.Name = "picX";
            this.picX.TabStop = false;
            // 
            // picCheck
            // 
            resources.ApplyResources(this.picCheck, "picCheck");
            this.picCheck.Name = "picCheck";
            this.picCheck.TabStop = false;
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.menuStripMain, "menuStripMain");
            this.menuStripMain.Name = "menuStripMain";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem,
            this.internetSettingToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // internetSettingToolStripMenuItem
            // 
            this.internetSettingToolStripMenuItem.Name = "internetSettingToolStripMenuItem";
            resources.ApplyResources(this.internetSettingToolStripMenuItem, "internetSettingToolStripMenuItem");
            this.internetSettingToolStripMenuItem.Click += new System.EventHandler(this.internetSettingToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.yourMeterToolStripMenuItem,
            this.aboutMailstationToolStripMenuItem,
            this.contactGalvatoBrivetoToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // yourMeterToolStripMenuItem
            // 
            this.yourMeterToolStripMenuItem.Name = "yourMeterToolStripMenuItem";
            resources.ApplyResources(this.yourMeterToolStripMenuItem, "yourMeterToolStripMenuItem");
            this.yourMeterToolStripMenuItem.Click += new System.EventHandler(this.yourMeterToolStripMenuItem_Click);
            // 
            // aboutMailstationToolStripMenuItem
            // 
            this.aboutMailstationToolStripMenuItem.Name = "aboutMailstationToolStripMenuItem";
            resources.ApplyResources(this.aboutMailstationToolStripMenuItem, "aboutMailstationToolStripMenuItem");
            this.aboutMailstationToolStripMenuItem.Click += new System.EventHandler(this.aboutMailstationToolStripMenuItem_Click);
            // 
            // contactGalvatoBrivetoToolStripMenuItem
            // 
            this.contactGalvatoBrivetoToolStripMenuItem.Name = "contactGalvatoBrivetoToolStripMenuItem";
            resources.ApplyResources(this.contactGalvatoBrivetoToolStripMenuItem, "contactGalvatoBrivetoToolStripMenuItem");
            this.contactGalvatoBrivetoToolStripMenuItem.Click += new System.EventHandler(this.contactGalvatoBrivetoToolStripMenuItem_Click);
            // 
            // labelProgress
            // 
            this.labelProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelProgress, "labelProgress");
            this.labelProgress.Name = "labelProgress";
            // 
            // timerProgress
            // 
            this.timerProgress.Interval = 500;
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // updatesPanel
            // 
            this.updatesPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.updatesPanel, "updatesPanel");
            this.updatesPanel.Name = "updatesPanel";
            // 
            // postagePanel
            // 
            this.postagePanel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.postagePanel, "postagePanel");
            this.postagePanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.postagePanel.Name = "postagePanel";
            // 
            // supportPanel
            // 
            this.supportPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.supportPanel, "supportPanel");
            this.supportPanel.Name = "supportPanel";
            // 
            // suppliesPanel
            // 
            this.suppliesPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.suppliesPanel, "suppliesPanel");
            this.suppliesPanel.Name = "suppliesPanel";
            // 
            // listBoxWarnings
            // 
            this.listBoxWarnings.BackColor = System.Drawing.Color.Yellow;
            this.listBoxWarnings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.listBoxWarnings, "listBoxWarnings");
            this.listBoxWarnings.FormattingEnabled = true;
            this.listBoxWarnings.Items.AddRange(new object[] {
            resources.GetString("listBoxWarnings.Items"),
            resources.GetString("listBoxWarnings.Items1"),
            resources.GetString("listBoxWarnings.Items2")});
            this.listBoxWarnings.Name = "listBoxWarnings";
            this.listBoxWarnings.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxWarnings.TabStop = false;
            this.listBoxWarnings.Click += new System.EventHandler(this.listBoxWarnings_Click);
            // 
            // labelError
            // 
            this.labelError.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelError, "labelError");
            this.labelError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelError.Name = "labelError";
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Yellow;
            this.lblStatus.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // myMeterPanel
            // 
            this.myMeterPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.myMeterPanel, "myMeterPanel");
            this.myMeterPanel.Name = "myMeterPanel";
            // 
            // k700TabControl1
            // 
            this.k700TabControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.k700TabControl1, "k700TabControl1");
            this.k700TabControl1.Name = "k700TabControl1";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(65)))), ((int)(((byte)(98)))));
            this.label5.Name = "label5";
            // 
            // timer1
            // 
            this.timer1.Interval = 7000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // k700Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.k700TabControl1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.listBoxWarnings);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.panelDivider);
            this.Controls.Add(this.picCheck);
            this.Controls.Add(this.picX);
            this.Controls.Add(this.labelPostageInMeter);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tabLabel);
            this.Controls.Add(this.picLinkMeter);
            this.Controls.Add(this.picLinkInternet);
            this.Controls.Add(this.picLink2);
            this.Controls.Add(this.picLink1);
            this.Controls.Add(this.picMeter);
            this.Controls.Add(this.picMonitor);
            this.Controls.Add(this.picGlobe);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.postagePanel);
            this.Controls.Add(this.supportPanel);
            this.Controls.Add(this.suppliesPanel);
            this.Controls.Add(this.updatesPanel);
            this.Controls.Add(this.myMeterPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStripMain;
            this.MaximizeBox = false;
            this.Name = "k700Form";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.k700Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.k700Form_FormClosed);
            this.Load += new System.EventHandler(this.k700Form_Load);
            this.Shown += new System.EventHandler(this.k700Form_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.k700Form_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.k700Form_KeyDown);
            this.Resize += new System.EventHandler(this.k700Form_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picGlobe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMonitor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMeter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLink1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLink2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLinkInternet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLinkMeter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCheck)).EndInit();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Applies a meter status to the balance label, the warnings list and the modal dialogs. It
        /// runs in four stages: the balance text, a status-range check, a MeterWarning override,
        /// and error handling. Each dialog it opens blocks here until it closes. Any exception it
        /// does not catch more locally, including a failed parse, ends the method silently.
        /// </summary>
        private void OnMeterStatus(MeterStatus meterStatus)
        {
            try
            {
                // With no response from the meter, the label shows the not-connected text in 10 pt
                // italic. Otherwise it shows the postage amount in 12 pt bold.
                if (meterStatus.status == StatusCodes.NoResponseEvt)
                {
                    Font font = new Font(labelPostageInMeter.Font.FontFamily.Name, 10F, FontStyle.Italic);
                    labelPostageInMeter.Font = font;
                    labelPostageInMeter.Text = Resources.Infor_NotConnected;
                }
                else
                {
                    Font font = new Font(labelPostageInMeter.Font.FontFamily.Name, 12F, FontStyle.Bold);
                    labelPostageInMeter.Font = font;
                    labelPostageInMeter.Text = K700Utilities.GetCurrencyString(meterStatus.postageInMeter, K700Utilities.CurrencyStringFormat.All);
                }
                // Resets the list to a single 15-pixel row before the branches below decide its
                // content.
                listBoxWarnings.Items.Clear();
                listBoxWarnings.Height = 15;
                listBoxWarnings.Visible = true;

                // Relies on the enum order: every status code from MejetsHandling to DisplayReady,
                // both ends included, is treated as a state to show by name.
                if (meterStatus.status >= StatusCodes.MejetsHandling && meterStatus.status <= StatusCodes.DisplayReady)
                {
                    System.Collections.ArrayList statusItems = new System.Collections.ArrayList();                    
                    statusItems.Add(meterStatus.status.ToString());                 
                    
                    listBoxWarnings.Items.AddRange(statusItems.ToArray());

                    try
                    {
                        // Only one warning dialog at a time. If one is already up, this status is
                        // listed but gets no second dialog.
                        if (dlgWarning == null)
                        {
                            dlgWarning = new Warning(K700Utilities.GetStatusMessageText((int)meterStatus.status));
                            dlgWarning.Owner = this;
                            dlgWarning.ShowDialog(this);
                            dlgWarning.Dispose(); dlgWarning = null;
                        }

                        //by pass further error display , to prevent operation in progress to be True 
                        K700Utilities.OperationInProgress = false;                      
                    }
                    catch (Exception)
                    {
                        // Any failure while showing or clearing the warning falls back to the
                        // meter-busy dialog.
                        DisplayMeterBusy();
                    }

                }
                else
                {
                    // For every other status, the list shows the text of each warning the meter
                    // reports. It is one row (15 px) for a single message and two rows (30 px) for
                    // more, and it is hidden when there are no warnings.
                    listBoxWarnings.Items.Clear();
                    if (meterStatus.warnings != null && meterStatus.warnings.Count > 0)
                    {
                        System.Collections.ArrayList messages = K700Utilities.GetWarningMessagesText(meterStatus.warnings);
                        if (messages.Count == 1)
                            listBoxWarnings.Height = 15;
                        else
                            listBoxWarnings.Height = 30;

                        listBoxWarnings.Items.AddRange(messages.ToArray());
                        listBoxWarnings.Visible = true;
                    }
                    else
                        listBoxWarnings.Visible = false;
                }



                // A MeterWarning replaces whatever the list just received. Its description must be
                // a decimal index; non-numeric text throws here and the outer catch drops the rest
                // of the update.
                if (meterStatus.status == K700StatusEnum.MeterWarning)
                {
                    int index = int.Parse(meterStatus.description);

                    listBoxWarnings.Items.Clear();

                    System.Collections.ArrayList meterDescStatus = new System.Collections.ArrayList();
                    meterDescStatus.Add(meterStatus.description);

                    System.Collections.ArrayList messages = K700Utilities.GetWarningMessagesText(meterDescStatus);

                    listBoxWarnings.Height = 15;//190618
                    listBoxWarnings.Items.AddRange(messages.ToArray());
                    listBoxWarnings.Visible = true;

                    // Warning index 1 uses the ad-style dialog, and only when CheckInkAddDisplayed
                    // reports false. Every other index uses the plain warning dialog.
                    if (index == 1)
                    {
                        if (K700Utilities.CheckInkAddDisplayed() == false)
                        {
                            if (dlgAd == null)
                            {
                                try
                                {
                                    dlgAd = new WarningAd(K700Utilities.GetWarningMessageText(index));
                                    dlgAd.Owner = this;
                                    dlgAd.ShowDialog();
                                    dlgAd.Dispose(); dlgAd = null;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        // If a warning dialog is already modal, its text is replaced instead of
                        // opening another.
                        if (dlgWarning == null)
                        {
                            try
                            {
                                dlgWarning = new Warning(K700Utilities.GetWarningMessageText(index));
                                dlgWarning.Owner = this;
                                dlgWarning.ShowDialog();
                                dlgWarning.Dispose(); dlgWarning = null;
                            }
                            catch
                            {
                            }
                        }
                        else
                            dlgWarning.WarningMessage = K700Utilities.GetWarningMessageText(index);
                    }
                }
                else if (meterStatus.status == StatusCodes.GenericError ||
                    meterStatus.status == StatusCodes.MechanicalError ||
                    meterStatus.status == StatusCodes.ElectronicError ||
                    meterStatus.status == StatusCodes.NetworkError)
                {
                    // A fresh Settings instance is used only to read OutOfInkErrorCode for the
                    // comparison below.
                    Settings settings = new Settings();

                    // When the error code matches, the error is shown as warning text 10 rather
                    // than the meter error dialog.
                    if (meterStatus.errorCode == settings.OutOfInkErrorCode)
                    {
                        if (dlgWarning == null)
                        {
                            try
                            {
                                dlgWarning = new Warning(K700Utilities.GetWarningMessageText(10));
                                dlgWarning.Owner = this;
                                dlgWarning.ShowDialog();
                                dlgWarning.Dispose(); dlgWarning = null;
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        if (meterStatus.status == StatusCodes.MechanicalError ||
                            meterStatus.status == StatusCodes.ElectronicError)
                        {
                            // Mechanical and electronic errors set RebootInProgress.
                            // DisplayUSBException then opens no USB dialog until the flag is
                            // cleared on reconnect.
                            K700Utilities.RebootInProgress = true;
                        }

                        // The meter error dialog receives the whole status object and is limited
                        // to one instance.
                        if (dlgError == null)
                        {
                            try
                            {
                                dlgError = new MeterError(meterStatus);
                                dlgError.Owner = this;
                                dlgError.ShowDialog();
                                dlgError.Dispose(); dlgError = null;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates only the text. The font is left as the last status update set it.
        /// </summary>
        private void OnAccountBalances(MeterBalances meterBalances)
        {
            labelPostageInMeter.Text = K700Utilities.GetCurrencyString(meterBalances.postage, K700Utilities.CurrencyStringFormat.All);
        }

        /// <summary>
        /// While an operation runs, the menu and the window's control box are disabled and the
        /// error text is cleared. Both come back when the flag goes false.
        /// </summary>
        private void OnOperationInProgress(bool toggle)
        {

            menuStripMain.Enabled = !toggle;
            if (toggle)
                this.LabelError = "";
            ControlBox = !toggle;
        }

        /// <summary>
        /// Shown only when neither the internet dialog nor another server-exception dialog is open.
        /// </summary>
        private void OnServerException(MeterCommandResult obj)
        {
            if (this.dlgInternetConnection == null && dlgServerException == null)
            {
                try
                {
                    dlgServerException = new ServerException(obj);
                    dlgServerException.ShowDialog(this);
                    dlgServerException.Dispose(); dlgServerException = null;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Updates the meter link icon, the menu text, the balance label and the status banner when
        /// USB connects or disconnects. On disconnect it also opens the USB dialog.
        /// </summary>
        internal void OnUSBConnected(bool toggle)
        {
            if (!toggle)
            {
              
                this.yourMeterToolStripMenuItem.Text = Resources.Infor_AboutYourMeterNotConnected;
                this.yourMeterToolStripMenuItem.Enabled = false;
                this.picLinkMeter.Image = picX.Image;

                Font font = new Font(labelPostageInMeter.Font.FontFamily.Name, 10F, FontStyle.Italic);
                labelPostageInMeter.Font = font;
                labelPostageInMeter.Text = Resources.Infor_NotConnected;

                // Lets the label and icon changes paint before the modal USB dialog below takes
                // over.
                Application.DoEvents();

                lblStatus.Visible = true;
                lblStatus.Text = Resources.Infor_MeterNotDetected;
                // Open meter dialogs are closed and the in-progress flag is dropped, because no
                // meter operation can finish without USB.
                DismissActiveDialog();
                K700Utilities.OperationInProgress = false;
                // Blocks in the USB dialog until it is closed by the user or cancelled by a
                // reconnect.
                DisplayUSBException(true);
            }
            else
            {
                yourMeterToolStripMenuItem.Text = Resources.Infor_AboutYourMeter;
                yourMeterToolStripMenuItem.Enabled = true;
                picLinkMeter.Image = picCheck.Image;
                // The banner is hidden only if it still shows the meter-not-detected text, so an
                // internet message stays visible.
                if (lblStatus.Text.Trim().Equals(Resources.Infor_MeterNotDetected.Trim()))
                    lblStatus.Visible = false;
                DisplayUSBException(false);
            }

        }

        /// <summary>
        /// With true, opens the modal USB dialog unless a reboot is in progress or one is already
        /// open. With false, cancels any open one, which returns the pending ShowDialog, and clears
        /// the reboot flag.
        /// </summary>
        internal void DisplayUSBException(bool toggle)
        {
            if (toggle)
            {
                if (!K700Utilities.RebootInProgress && dlgUSB == null)
                {
                    try
                    {
                        this.dlgUSB = new USBConnection();
                        this.dlgUSB.ShowDialog(this);
                        this.dlgUSB.Dispose(); this.dlgUSB = null;
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                if (dlgUSB != null)
                    this.dlgUSB.DialogResult = DialogResult.Cancel;
                K700Utilities.RebootInProgress = false;
            }
        }

        /// <summary>
        /// Sets the meter link icon from the current USB state, using the check and cross images
        /// loaded in Load.
        /// </summary>
        private void DisplayUSBConnection()
        {
            if (K700Utilities.USBConnection)
                picLinkMeter.Image = picCheck.Image;
            else
                picLinkMeter.Image = picX.Image;
        }

        /// <summary>
        /// Updates the internet icon and the status banner. On loss it shows a modal prompt, and a
        /// No answer from that prompt closes this form and calls OnApplicationExit. Exceptions are
        /// swallowed.
        /// </summary>
        private void OnInternetConnectionChanged(bool toggle)
        {
            try
            {

                if (toggle)
                {
                    // The banner is hidden only when it shows the internet-not-detected text, so a
                    // meter message stays visible.
                    if (lblStatus.Text.Trim().Equals(Resources.Info_InternetNotDetected.Trim()) &&
                      lblStatus.Visible == true)
                        lblStatus.Visible = false;


                    picLinkInternet.Image = picCheck.Image;
                    if (dlgInternetConnection != null)
                    {

                        // Closing the open prompt ends the ShowDialog call still pending in the
                        // loss branch. That call then disposes the prompt and clears the field.
                        dlgInternetConnection.Close();
                    }
                }
                else
                {
                    picLinkInternet.Image = picX.Image;

                    //BUG 122930
                    DismissSpecificDialog(typeof(ServerException));
                    // When the internet drops, the server-exception and splash dialogs are
                    // closed first so the connection dialog is the only one left up.
                    DismissSpecificDialog(typeof(splashscreen));

                    lblStatus.Text = Resources.Info_InternetNotDetected;
                    lblStatus.Visible = true;

                    // Only one connection prompt at a time. Repeated loss events while it is open
                    // only refresh the icon and banner.
                    if (dlgInternetConnection == null)
                    {
                        dlgInternetConnection = new InternetConnection();
                        dlgInternetConnection.Owner = this;
                        DialogResult dlgRes = dlgInternetConnection.ShowDialog();

                        // After ShowDialog returns, the prompt is disposed and the field cleared,
                        // and only then is its result acted on.
                        if (dlgInternetConnection != null)
                        {
                            dlgInternetConnection.Dispose();
                            dlgInternetConnection = null;

                            if (dlgRes == System.Windows.Forms.DialogResult.No)
                            {
                                Close();
                                K700Utilities.mainProgram.OnApplicationExit();
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Not guarded by a null check: each call creates a new dialog and overwrites the field
        /// while it is modal.
        /// </summary>
        internal void DisplayMeterSleeping()
        {
            try
            {
                dlgSleeping = new Sleeping();
                dlgSleeping.Owner = this;
                dlgSleeping.ShowDialog();
                dlgSleeping.Dispose(); dlgSleeping = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pattern as the sleeping dialog: no open-check, and the field is cleared after the
        /// dialog closes.
        /// </summary>
        internal void DisplayMeterLocked()
        {
            try
            {
                dlgLocked = new Locked();
                dlgLocked.Owner = this;
                dlgLocked.ShowDialog();
                dlgLocked.Dispose(); dlgLocked = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Limited to one busy dialog. A call while it is open does nothing.
        /// </summary>
        internal void DisplayMeterBusy()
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
            catch
            {
            }

        }

        /// <summary>
        /// Ends every tracked modal dialog as its Cancel would. Each open ShowDialog call then returns in
        /// its own handler, which disposes it and clears its own field.
        /// </summary>
        public void DismissActiveDialog()
        {
            // Setting DialogResult on a modal form ends its ShowDialog, so each opener continues,
            // disposes the dialog and clears its own field.
            try
            {
                if (dlgWarning != null)
                    dlgWarning.DialogResult = DialogResult.Cancel;
                if (dlgAd != null)
                    dlgAd.DialogResult = DialogResult.Cancel;
                if (dlgError != null)
                    dlgError.DialogResult = DialogResult.Cancel;
                if (dlgServerException != null)
                    dlgServerException.DialogResult = DialogResult.Cancel;
                if (dlgLocked != null)
                    dlgLocked.DialogResult = DialogResult.Cancel;
                if (dlgSleeping != null)
                    dlgSleeping.DialogResult = DialogResult.Cancel;
                if (dlgSS != null)
                    dlgSS.DialogResult = DialogResult.Cancel;
                if (dlgYM != null)
                    dlgYM.DialogResult = DialogResult.Cancel;
                if (dlgUSB != null)
                    dlgUSB.DialogResult = DialogResult.Cancel;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Cancels one tracked dialog selected by its exact type. Only the six types tested here
        /// are matched; any other type changes nothing.
        /// </summary>
        private void DismissSpecificDialog(System.Type dialogType)
        {
            try
            {
                if (dialogType == typeof(Sleeping))
                {
                    if (dlgSleeping != null)
                        dlgSleeping.DialogResult = DialogResult.Cancel;
                }
                else if (dialogType == typeof(Locked))
                {
                    if (dlgLocked != null)
                        dlgLocked.DialogResult = DialogResult.Cancel;
                }
                else if (dialogType == typeof(Warning))
                {
                    if (dlgWarning != null)
                        dlgWarning.DialogResult = DialogResult.Cancel;
                }
                else if (dialogType == typeof(WarningAd))
                {
                    if (dlgAd != null)
                        dlgAd.DialogResult = DialogResult.Cancel;
                }
                else if (dialogType == typeof(USBConnection))
                {
                    if (dlgUSB != null)
                        dlgUSB.DialogResult = DialogResult.Cancel;
                }
                else if (dialogType == typeof(ServerException))
                {
                    if (dlgServerException != null)
                        dlgServerException.DialogResult = DialogResult.Cancel;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Tab numbers 1 to 5 map to Postage, Supplies, Updates, Support and My Meter. Each case
        /// shows its panel, hides the other four, records it as currentPanel and sets the caption.
        /// Other numbers change nothing.
        /// </summary>
        private void OnTabClicked(int tab)
        {
            switch (tab)
            {
                case 1: // Postage
                    this.postagePanel.Init();
                    this.postagePanel.Visible = true;

                    this.updatesPanel.Visible = false;
                    this.suppliesPanel.Visible = false;
                    this.supportPanel.Visible = false;
                    this.myMeterPanel.Visible = false;

                    currentPanel = this.postagePanel;
                    this.tabLabel.Text = Resources.Infor_Postage;

                    break;
                case 2: // Supplies
                    this.postagePanel.Visible = false;

                    this.updatesPanel.Visible = false;
                    this.suppliesPanel.Visible = true;
                    this.supportPanel.Visible = false;
                    this.myMeterPanel.Visible = false;

                    currentPanel = this.suppliesPanel;
                    this.tabLabel.Text = Resources.Infor_Supplies;
                    break;
                case 3: // Updates
                    this.postagePanel.Visible = false;

                    this.updatesPanel.Visible = true;
                    this.suppliesPanel.Visible = false;
                    this.supportPanel.Visible = false;
                    this.myMeterPanel.Visible = false;
                    currentPanel = this.updatesPanel;
                    // Unlike the postage and support cases, the updates panel is initialised after
                    // it becomes visible.
                    this.updatesPanel.Init();
                    this.tabLabel.Text = Resources.Infor_Updates;

                    break;
                case 4: // Support
                    this.supportPanel.Init();
                    this.postagePanel.Visible = false;

                    this.updatesPanel.Visible = false;
                    this.suppliesPanel.Visible = false;
                    this.supportPanel.Visible = true;
                    this.myMeterPanel.Visible = false;
                    currentPanel = this.supportPanel;
                    this.tabLabel.Text = Resources.Infor_Support;

                    break;
                case 5:  // My Meter
                    this.myMeterPanel.Focus();
                    this.myMeterPanel.Init();
                    this.postagePanel.Visible = false;

                    this.updatesPanel.Visible = false;
                    this.suppliesPanel.Visible = false;
                    this.supportPanel.Visible = false;
                    this.myMeterPanel.Visible = true;
                    // Scale status is requested only when the meter is on USB.
                    if (K700Utilities.USBConnection)
                    {
                        K700Utilities.ReportScaleStatus();
                    }
                    currentPanel = this.myMeterPanel;
                    this.tabLabel.Text = Resources.Infor_MyMeter;

                    break;
            }
        }

        /// <summary>
        /// Loads the 13 progress frames from the application data folder. If any file fails to
        /// load, AddRange never runs, so the list stays empty, and the error is logged and shown in
        /// a message box.
        /// </summary>
        private void LoadProgressImages()
        {
            try
            {
                progressImages = new List<Bitmap>();
                progressImages.AddRange(new Bitmap[]{
          
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_2)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_3)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_4)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_5)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_6)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_7)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_8)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_9)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_10)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_11)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_12)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_13)),
          new Bitmap(Image.FromFile(K700Utilities.ApplicationDataFolder+Settings.Default.ImageProgressionBar_14))
          });
            }
            catch (Exception ex)
            {
                string message = "Error : " + ex.Message + "From : " + ex.Source + "StackTrace: " + ex.StackTrace;
                K700Utilities.WriteMessage(message);
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Left and Right arrows switch to the previous or next tab. This is skipped when the inner
        /// focused control is a TextBox, MonthCalendar or DateTimePicker, so those controls keep
        /// their arrow keys.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //190618:stop processing left/right arrow key when textbox has focus and is active
            System.Type activeControlType = null;
           
            // The focused control is read as the active control's own active control, so only
            // controls one container level down are checked.
            if (this.ActiveControl != null && (this.ActiveControl is System.Windows.Forms.IContainerControl))
            {
                try
                {
                    if (((System.Windows.Forms.IContainerControl)this.ActiveControl).ActiveControl != null)
                    {
                        activeControlType = ((System.Windows.Forms.IContainerControl)this.ActiveControl).ActiveControl.GetType();
                    }
                }
                catch (Exception ex)
                {
                    K700Utilities.WriteMessage(ex.Message);                       
                }
            }
            if(activeControlType == null ||
                 (
                    activeControlType != typeof(System.Windows.Forms.TextBox) &&
                    activeControlType != typeof(System.Windows.Forms.MonthCalendar) &&
                    activeControlType != typeof(System.Windows.Forms.DateTimePicker))
                
                )
            
            {
                // Equals compares the whole key value, so Shift+Left or Ctrl+Right do not match
                // and pass to the base class.
                if (keyData.Equals(Keys.Left))
                {
                    K700Utilities.gotoTab(tabButton.enumPreviousTab);
                    return true;
                }
                else if (keyData.Equals(Keys.Right))
                {
                    K700Utilities.gotoTab(tabButton.enumNextTab);
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Event Handlers

        /// <summary>
        /// Runs once the form is first shown. It subscribes the meter, USB and internet events,
        /// replays the current USB and meter states, then opens any sleeping, locked, busy or
        /// splash dialogs in turn. Each of these dialogs blocks before the next step.
        /// </summary>
        private void k700Form_Shown(object sender, System.EventArgs e)
        {
            try
            {
                DisplayUSBConnection();

                hOnMeterStatus = new MeterStatusEventHandler(OnMeterStatus);
                hOnUSBConnected = new YesNo(OnUSBConnected);
                hOnInternetConnectionChanged = new YesNo(OnInternetConnectionChanged);

                K700Utilities.MeterStatusEvent += hOnMeterStatus;
                K700Utilities.USBConnectionEvent += hOnUSBConnected;
                K700Utilities.InternetConnectionChanged += hOnInternetConnectionChanged;

                // Called after the three subscriptions above and before the current state is
                // replayed.
                K700Utilities.mainProgram.HideForm();

                bool IC = K700Utilities.InternetConnected;
                // Replays the present state, so the form starts correct even if no event fires
                // afterwards.
                OnUSBConnected(K700Utilities.USBConnection);
                OnMeterStatus(K700Utilities.K700MeterStatus);

                this.postagePanel.Visible = true;
                this.myMeterPanel.Visible = false;
                bool isVisible = K700Utilities.isMeterAvailable;
          
                // Sleeping and locked are checked separately, so both dialogs can appear one after
                // the other.
                if (K700Utilities.CheckMeterSleeping())
                {
                    DisplayMeterSleeping();
                }

                if (K700Utilities.CheckMeterLocked())
                {
                    DisplayMeterLocked();
                }

                // check for meter updates
                string meterStatus;
                // When this returns true, the splash runs first. Then a pending restart message
                // wins. Otherwise, with USB, meter updates take priority over PC updates. Without
                // USB, only PC updates are offered.
                if (K700Utilities.CheckMeterReadyUnableStatus(out meterStatus) == true)
                {
                    dlgSS = new splashscreen();
                    dlgSS.Owner = this;
                    dlgSS.ShowDialog();
                    dlgSS.Dispose(); dlgSS = null;

                    if (K700Utilities.restartAfterPCUpdate)
                    {
                        K700Utilities.restartAfterPCUpdate = false;
                        this.updatesPanel.ShowUpdateSuccessfulOnStartup();
                    }
                    else if (K700Utilities.USBConnection)
                    {
                        if (K700Utilities.K700MeterUpdates.availableUpdates.Count > 0)
                            updatesPanel.PerformUpdateOnStartup();
                        else if (K700Utilities.pcUpdatesAvailable)
                            updatesPanel.PerformPCUpdateOnStartup();
                    }
                    else if (K700Utilities.pcUpdatesAvailable)
                        updatesPanel.PerformPCUpdateOnStartup();
                }
                else
                {                  
                    // In the other case, a non-empty status string with the meter on USB shows the
                    // busy dialog. The restart message is still shown afterwards.
                    if (meterStatus != "" && K700Utilities.USBConnection)
                    {
                        DisplayMeterBusy();
                    }

                    if (K700Utilities.restartAfterPCUpdate)
                    {
                        K700Utilities.restartAfterPCUpdate = false;
                        this.updatesPanel.ShowUpdateSuccessfulOnStartup();
                    }   
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Repaints the tab control whenever the form is resized.
        /// </summary>
        private void k700Form_Resize(object sender, System.EventArgs e)
        {
            this.k700TabControl1.Invalidate();
        }

        /// <summary>
        /// Removes every subscription made in the constructor and in Shown. Removing a new delegate
        /// works because delegates are equal when target and method match.
        /// </summary>
        private void k700Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            K700Utilities.MeterStatusEvent -= hOnMeterStatus;
            K700Utilities.USBConnectionEvent -= hOnUSBConnected;
            K700Utilities.InternetConnectionChanged -= hOnInternetConnectionChanged;
            K700Utilities.AccountBalancesEvent -= this.hOnAccountBalances;
            K700Utilities.OpInProgressEvent -= this.hOnOperationInProgress;
            K700Utilities.ServerExceptionEvent -= this.hOnServerException;
            k700TabControl1.tabClicked -= new k700TabControl.tabClick(OnTabClicked);
            Program.ChangeLanguageEvent -= new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
        }

        /// <summary>
        /// Clears the UI flag, releases the meter and then notifies K700MainClosed subscribers, in
        /// that order.
        /// </summary>
        private void k700Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            K700Utilities.bDoWeNeedtoBringupUI = false;
            K700Utilities.ReleaseMeter();

            if (ah != null)
                ah();
        }
        /// <summary>
        /// Draws a dark blue rounded frame 2 px outside the postage label with corner radius 6. For
        /// example, a label at (100,50) sized 120×20 gives a frame at (98,48) sized 124×24.
        /// </summary>
        private void k700Form_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Pen pen1 = new Pen(Color.DarkBlue, 1.0F);

            // draw the rounded rectangle
            ExtendedGraphics g = new ExtendedGraphics(e.Graphics);
            g.DrawRoundRectangle(pen1, roundedRectLocation.X - 2, roundedRectLocation.Y - 2, roundedRectSize.Width + 4, roundedRectSize.Height + 4, 6, GraphicsRounds.fourRound);

            pen1.Dispose();
        }


        internal void ShowProgress(bool toggle)
        {
            ShowProgress(new Point(0, 0), false);
        }
        /// <summary>
        /// With true, starts the animation at the given location only if it is not already running,
        /// resetting the frame index and clearing the old image. With false, stops the timer and
        /// hides the label.
        /// </summary>
        internal void ShowProgress(Point location, bool toggle)
        {
            if (toggle)
            {
                if (!timerProgress.Enabled)
                {
                    tick = 0;
                    labelProgress.Image = null;
                    labelProgress.Location = new Point(location.X, location.Y);
                    labelProgress.BringToFront();
                    labelProgress.Visible = true;
                    labelProgress.BringToFront();
                    timerProgress.Enabled = true;
                    Application.DoEvents();
                }
            }
            else
            {
                timerProgress.Enabled = false;
                labelProgress.Visible = false;
            }
        }
        /// <summary>
        /// Shows frame tick, then advances and wraps at 13, matching the 13 loaded images. At 500
        /// ms per tick a full cycle takes 6.5 seconds.
        /// </summary>
        private void timerProgress_Tick(object sender, System.EventArgs e)
        {
            labelProgress.Image = progressImages[tick];
            tick++;
            if (tick == 13)
                tick = 0;
            Application.DoEvents();
        }

        /// <summary>
        /// Closing here goes through FormClosing and FormClosed, which unsubscribe the events and
        /// release the meter.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The YourMeter dialog is kept in dlgYM while modal, so DismissActiveDialog can cancel it.
        /// </summary>
        private void yourMeterToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                dlgYM = new YourMeter();
                dlgYM.Owner = this;
                dlgYM.ShowDialog(this);
                dlgYM.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the contact dialog modally and disposes it afterwards. It is not tracked in any
        /// field.
        /// </summary>
        private void contactGalvatoBrivetoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                ContactUs dlg = new ContactUs();
                dlg.Owner = this;
                dlg.ShowDialog();
                dlg.Dispose(); dlg = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The about box is held in a static field on Program, so only one can be open through this
        /// path. Errors are logged by stack trace.
        /// </summary>
        private void aboutMailstationToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Program.dlgAboutBox == null)
                {
                    Program.dlgAboutBox = new AboutBox();
                    Program.dlgAboutBox.Owner = this;
                    Program.dlgAboutBox.ShowDialog();
                    Program.dlgAboutBox.Dispose();
                    Program.dlgAboutBox = null;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens the internet settings dialog modally.
        /// </summary>
        private void internetSettingToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            InternetSetting ins = new InternetSetting();
            ins.Owner = this;
            ins.ShowDialog();
        }

        /// <summary>
        /// Loads the background and status images from the application data folder by the file
        /// names in settings. Shown runs after this, and its USB and internet handlers rely on the
        /// check and cross images being set here.
        /// </summary>
        private void k700Form_Load(object sender, System.EventArgs e)
        {
            //hide this label till the connection status is known
            lblStatus.Visible = false;

            this.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.MainBG);
            picCheck.Image = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageCheck);
            picGlobe.Image = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageGlobe);
            picMonitor.Image = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageMonitor);
          
            //Bug120403
            if (K700Utilities.objSetting != null)
            {
                // Uses the meter icon named in objSetting when that file exists. Otherwise, and
                // when objSetting is null, it falls back to the default meter image.
                if ( File.Exists(K700Utilities.ApplicationDataFolder + Settings.Default.ImageFileFolder + K700Utilities.objSetting.MeterIconImageName))
                {
                    picMeter.Image = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageFileFolder + K700Utilities.objSetting.MeterIconImageName);
                }                    
                else
                {
                    picMeter.Image = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageMeter);
                }
            }
            else
            {
                picMeter.Image = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageMeter);
            }

            picLink1.Image = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageLink);
            picLink2.Image = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageLink);
            picLinkInternet.Image = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageCheck);
            // Both link icons start as checks until the USB and internet handlers set their real
            // state.
            picLinkMeter.Image = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageCheck);
            picX.Image = Image.FromFile(K700Utilities.ApplicationDataFolder + Settings.Default.ImageX);
        }

        /// <summary>
        /// Ends the timeout started by the LabelError setter: it blanks the text and stops the
        /// timer until the next message.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            this.labelError.Text = string.Empty;
            this.timer1.Enabled = false;
        }

        /// <summary>
        /// A click anywhere on the list runs the updates panel's meter-inspection action if any
        /// item equals the inspection-due text. Each item is cast to string, so a non-string item
        /// throws InvalidCastException.
        /// </summary>
        private void listBoxWarnings_Click(object sender, EventArgs e)
        {
            foreach (object errorEntry in this.listBoxWarnings.Items)
            {
                if (((string)errorEntry).Equals(Resources.InspectionDueShortDesc))
                {
                    this.updatesPanel.k700LabelPerformMeterInspection_Click(sender, e);
                    break;
                }
            }

        }


        #endregion

        /// <summary>
        /// KeyPreview lets the form see keys first. Alt+F4 during an operation shows an in-progress
        /// message and marks the key handled.
        /// </summary>
        private void k700Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt)
            {
                if (e.KeyCode == Keys.F4)
                {
                    if (K700Utilities.OperationInProgress)
                    {
                        BuziMessageBox dlgInProgress = new BuziMessageBox(Resources.Infor_OperationInProgress);
                        dlgInProgress.ShowDialog(this);
                        dlgInProgress.Dispose(); dlgInProgress = null;
                        e.Handled = true;
                    }
                }
            }

        }
    }
}
