using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using K700PCGateway;
using ELDALIA.K700.MeterInterface;

namespace MyMeterPanel
{
    /// <summary>
    /// Values of MeterStatus.status that end a My Meter operation, next to Idle. They lie outside
    /// the K700StatusEnum values.
    /// </summary>
    public enum MyMeterStatus
    {
        GetAdsInsc = 40,
        GetWarning = 41,
        GetDate = 42,
        GetPresetValue = 43
    }

    /// <summary>
    /// Designer part: controls, state fields, constructor, Dispose and Init. The panel holds two
    /// pages: panelControls (My Meter menu with refill history, account reports and scale) and
    /// panelMyMeter (meter settings menu with date and time, ads and inscriptions, warnings,
    /// weight hold and presets). Each menu choice opens its sub-panel to the right of the menu.
    /// </summary>
    public partial class MyMeterPanel
    {
        private System.ComponentModel.IContainer components;
        private bool disposed;

        #region State
        private k700Form mainForm;
        private K700Label.k700Label selectedChoice;
        private Control activeControl;
        private bool bHasScale;
        private bool bAd;
        private bool bInscription;
        private bool bGettingImage;
        private bool bInitAdInsc;
        private bool _bGetInscriptionDuringList;
        private bool m_IsHandledLow;
        private bool m_IsHandledHigh;
        private bool m_bGettingMeterSetting;
        private bool m_bSetDateSuccess;
        private bool _SetTimeFailed;
        private byte[] _tmpBytes;
        private AdList _adList = new AdList();
        private InscriptionList _inscList = new InscriptionList();
        private FundsReport _fundsReport = new FundsReport();
        private DateTime MeterCurrentDate = DateTime.Today;
        private string datePickerDateFormat = "MM/dd/yyyy";
        #endregion

        #region Controls
        private Panel panelControls;
        private Panel panelMyMeter;
        private Panel panelMeterSettings;
        private Panel panelRefillHistory;
        private Panel panelAccountReports;
        private Panel panelScale;
        private Panel panelDateTime;
        private Panel panelAdInscription;
        private Panel panelWarning;
        private Panel panelWeightHold;
        private Panel panelPreset;
        private Panel panelPresetDetails;
        private K700Label.k700Label k700LabelMeterSettings;
        private K700Label.k700Label k700LabelResetScaleToZero;
        private K700Label.k700Label k700LabelRefillHistory;
        private K700Label.k700Label k700LabelAccountReports;
        private K700Label.k700Label k700LabelDateAndTime;
        private K700Label.k700Label k700LabelAdsAndInc;
        private K700Label.k700Label k700LabelWarning;
        private K700Label.k700Label k700LabelWeightHold;
        private K700Label.k700Label k700LabelPresetView;
        private K700Label.k700Label k700LabelPresetChange;
        private K700Label.k700Label k700LabelInView;
        private K700Label.k700Label k700LabelProgress;
        private K700Label.k700Label k700LabelEnvelopeAd;
        private K700Label.k700Label k700Label1;
        private K700Label.k700Label k700LabelSetWeightHolderSuccess;
        private K700Label.k700Label k700LabelSetFundsSuccess;
        private K700Label.k700Label k700LabelADInscChangeAccepted;
        private K700Label.k700Label k700LabelTimeBetween;
        private PictureBox picMeterSettings;
        private PictureBox picResetScaleToZero;
        private PictureBox picRefillHistory;
        private PictureBox picAccountReports;
        private PictureBox pictureBoxDateTime;
        private PictureBox pictureBoxAdInscription;
        private PictureBox pictureBoxWarning;
        private PictureBox pictureBoxWeightHold;
        private PictureBox pictureBoxPresetView;
        private PictureBox pictureBoxPresetChange;
        private PictureBox pictureBoxAd;
        private PictureBox pictureBoxInc;
        private K700Button.k700Button k700ButtonBack;
        private K700Button.k700Button k700ButtonApplyDateTime;
        private K700Button.k700Button k700ButtonResetDateTime;
        private K700Button.k700Button k700ButtonApplyAdInsc;
        private K700Button.k700Button k700ButtonApplyWarning;
        private K700Button.k700Button k700ButtonResetWarning;
        private K700Button.k700Button k700ButtonApplyWeightHold;
        private K700Button.k700Button k700ButtonSavePreset;
        private K700Button.k700Button k700ButtonPrintRefillHistory;
        private K700Button.k700Button k700ButtonPrintAcctReport;
        private ComboBox comboBoxAdList;
        private ComboBox comboBoxInscriptionList;
        private ComboBox comboBoxWeightHold;
        private ComboBox comboBoxPresetValue;
        private ComboBox datePicker;
        private MonthCalendar datePickerCalendar;
        private DateTimePicker timePicker;
        private TextBox textBoxLow;
        private TextBox textBoxHigh;
        private ListView listViewRefillHistory;
        private ListView listViewAccountReports;
        private ProgressBar progressBar;
        private ProgressBar progressBarGettingImage;
        private Timer timer;
        private Label labelDateFormat;
        private Label labelTimeValueFormat;
        private Label LabelSystemDateFormat;
        private Label lblCurrencyLow;
        private Label label4;
        private Label labelScale;
        private Label labelRefillHistoryAccountNOValue;
        private Label labelRefillHistoryMeterNOValue;
        private Label labelReportsMeterNOValue;
        private Label labelAccountingReportsDateValue;
        private Label labelAcceptDateTime;
        private Label labelLowFundsRange;
        private Label labelHighValueRange;
        private Label labelTypeofPresetValue;
        private Label labelClassValue;
        private Label labelPostage;
        private Label labelPostageValue;
        private Label labelRefillHistoryMeterNO;
        private Label labelRefillHistoryAccountNO;
        private Label labelReportsMeterNO;
        private Label labelAccountingReportsDate;
        private Label labelDate;
        private Label labelTime;
        private Label labelLowFunds;
        private Label labelHighValue;
        private Label labelWeightHold;
        private Label labelPreset;
        private Label labelTypeofPreset;
        private Label labelClass;
        #endregion

        public MyMeterPanel()
        {
            InitializeComponent();

            // Link each menu picture with its label, both ways, for the highlight painting.
            picMeterSettings.Tag = k700LabelMeterSettings;
            k700LabelMeterSettings.Tag = picMeterSettings;
            picResetScaleToZero.Tag = k700LabelResetScaleToZero;
            k700LabelResetScaleToZero.Tag = picResetScaleToZero;
            picRefillHistory.Tag = k700LabelRefillHistory;
            k700LabelRefillHistory.Tag = picRefillHistory;
            picAccountReports.Tag = k700LabelAccountReports;
            k700LabelAccountReports.Tag = picAccountReports;
            pictureBoxDateTime.Tag = k700LabelDateAndTime;
            k700LabelDateAndTime.Tag = pictureBoxDateTime;
            pictureBoxAdInscription.Tag = k700LabelAdsAndInc;
            k700LabelAdsAndInc.Tag = pictureBoxAdInscription;
            pictureBoxWarning.Tag = k700LabelWarning;
            k700LabelWarning.Tag = pictureBoxWarning;
            pictureBoxWeightHold.Tag = k700LabelWeightHold;
            k700LabelWeightHold.Tag = pictureBoxWeightHold;
            pictureBoxPresetView.Tag = k700LabelPresetView;
            k700LabelPresetView.Tag = pictureBoxPresetView;
            pictureBoxPresetChange.Tag = k700LabelPresetChange;
            k700LabelPresetChange.Tag = pictureBoxPresetChange;

            K700Utilities.MeterStatusEvent += new MeterStatusEventHandler(K700Utilities_MeterStatusEvent);
            K700Utilities.MeterExceptionEvent += new MeterExceptionEventHandler(K700Utilities_MeterExceptionEvent);
            K700Utilities.USBConnectionEvent += new YesNo(K700Utilities_USBConnectionEvent);
            K700Utilities.MeterInfoEvent += new MeterInfoEventHandler(K700Utilities_MeterInfoEvent);
            K700Utilities.ResetScaleEvent += new OverallEventHandler<ScaleResetStatus>(K700Utilities_ResetScaleEvent);
            K700Utilities.RefillReportEvent += new OverallEventHandler<RefillReport>(K700Utilities_RefillReportEvent);
            K700Utilities.AccountReportEvent += new OverallEventHandler<AccountReport>(K700Utilities_AccountReportEvent);
            K700Utilities.OpInProgressEvent += new YesNo(onOperationInProgress);
            K700Utilities.MeterInitiatedPCSoftwareUpdateEvent += new YesNo(OnMeterInitiatedPCSoftwareUpdate);
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    K700Utilities.MeterStatusEvent -= new MeterStatusEventHandler(K700Utilities_MeterStatusEvent);
                    K700Utilities.MeterExceptionEvent -= new MeterExceptionEventHandler(K700Utilities_MeterExceptionEvent);
                    K700Utilities.USBConnectionEvent -= new YesNo(K700Utilities_USBConnectionEvent);
                    K700Utilities.MeterInfoEvent -= new MeterInfoEventHandler(K700Utilities_MeterInfoEvent);
                    K700Utilities.ResetScaleEvent -= new OverallEventHandler<ScaleResetStatus>(K700Utilities_ResetScaleEvent);
                    K700Utilities.RefillReportEvent -= new OverallEventHandler<RefillReport>(K700Utilities_RefillReportEvent);
                    K700Utilities.AccountReportEvent -= new OverallEventHandler<AccountReport>(K700Utilities_AccountReportEvent);
                    K700Utilities.OpInProgressEvent -= new YesNo(onOperationInProgress);
                    K700Utilities.MeterInitiatedPCSoftwareUpdateEvent -= new YesNo(OnMeterInitiatedPCSoftwareUpdate);
                    K700Utilities.ReportScaleEvent -= new OverallEventHandler<MeterScale>(K700Utilities_ReportScaleEvent);

                    mainForm = null;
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
        /// Brings the panel back to the My Meter menu: every sub-panel is hidden, the confirmation
        /// labels are cleared and the menu choices are enabled again.
        /// </summary>
        public void Init()
        {
            this.selectedChoice = null;
            this.panelMyMeter.Visible = false;
            this.panelControls.Visible = true;
            this.panelMeterSettings.Visible = true;
            this.panelRefillHistory.Visible = false;
            this.panelAccountReports.Visible = false;
            this.panelScale.Visible = false;
            this.panelDateTime.Visible = false;
            this.panelAdInscription.Visible = false;
            this.panelWarning.Visible = false;
            this.panelWeightHold.Visible = false;
            this.panelPreset.Visible = false;
            this.datePickerCalendar.Visible = false;
            this.progressBar.Visible = false;
            this.k700LabelProgress.Visible = false;
            this.progressBarGettingImage.Visible = false;
            this.k700LabelSetWeightHolderSuccess.Visible = false;
            this.k700LabelSetFundsSuccess.Visible = false;
            this.k700LabelADInscChangeAccepted.Visible = false;
            this.labelAcceptDateTime.Visible = false;
            if (K700Utilities.objSetting != null)
            {
                this.DisableOrEnableMyMeterLabels(true);
            }
            this.DisableOrEnableLabels(true);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControls = new Panel();
            this.panelMyMeter = new Panel();
            this.panelMeterSettings = new Panel();
            this.panelRefillHistory = new Panel();
            this.panelAccountReports = new Panel();
            this.panelScale = new Panel();
            this.panelDateTime = new Panel();
            this.panelAdInscription = new Panel();
            this.panelWarning = new Panel();
            this.panelWeightHold = new Panel();
            this.panelPreset = new Panel();
            this.panelPresetDetails = new Panel();
            this.k700LabelMeterSettings = new K700Label.k700Label();
            this.k700LabelResetScaleToZero = new K700Label.k700Label();
            this.k700LabelRefillHistory = new K700Label.k700Label();
            this.k700LabelAccountReports = new K700Label.k700Label();
            this.k700LabelDateAndTime = new K700Label.k700Label();
            this.k700LabelAdsAndInc = new K700Label.k700Label();
            this.k700LabelWarning = new K700Label.k700Label();
            this.k700LabelWeightHold = new K700Label.k700Label();
            this.k700LabelPresetView = new K700Label.k700Label();
            this.k700LabelPresetChange = new K700Label.k700Label();
            this.k700LabelInView = new K700Label.k700Label();
            this.k700LabelProgress = new K700Label.k700Label();
            this.k700LabelEnvelopeAd = new K700Label.k700Label();
            this.k700Label1 = new K700Label.k700Label();
            this.k700LabelSetWeightHolderSuccess = new K700Label.k700Label();
            this.k700LabelSetFundsSuccess = new K700Label.k700Label();
            this.k700LabelADInscChangeAccepted = new K700Label.k700Label();
            this.k700LabelTimeBetween = new K700Label.k700Label();
            this.picMeterSettings = new PictureBox();
            this.picResetScaleToZero = new PictureBox();
            this.picRefillHistory = new PictureBox();
            this.picAccountReports = new PictureBox();
            this.pictureBoxDateTime = new PictureBox();
            this.pictureBoxAdInscription = new PictureBox();
            this.pictureBoxWarning = new PictureBox();
            this.pictureBoxWeightHold = new PictureBox();
            this.pictureBoxPresetView = new PictureBox();
            this.pictureBoxPresetChange = new PictureBox();
            this.pictureBoxAd = new PictureBox();
            this.pictureBoxInc = new PictureBox();
            this.k700ButtonBack = new K700Button.k700Button();
            this.k700ButtonApplyDateTime = new K700Button.k700Button();
            this.k700ButtonResetDateTime = new K700Button.k700Button();
            this.k700ButtonApplyAdInsc = new K700Button.k700Button();
            this.k700ButtonApplyWarning = new K700Button.k700Button();
            this.k700ButtonResetWarning = new K700Button.k700Button();
            this.k700ButtonApplyWeightHold = new K700Button.k700Button();
            this.k700ButtonSavePreset = new K700Button.k700Button();
            this.k700ButtonPrintRefillHistory = new K700Button.k700Button();
            this.k700ButtonPrintAcctReport = new K700Button.k700Button();
            this.comboBoxAdList = new ComboBox();
            this.comboBoxInscriptionList = new ComboBox();
            this.comboBoxWeightHold = new ComboBox();
            this.comboBoxPresetValue = new ComboBox();
            this.datePicker = new ComboBox();
            this.datePickerCalendar = new MonthCalendar();
            this.timePicker = new DateTimePicker();
            this.textBoxLow = new TextBox();
            this.textBoxHigh = new TextBox();
            this.listViewRefillHistory = new ListView();
            this.listViewAccountReports = new ListView();
            this.progressBar = new ProgressBar();
            this.progressBarGettingImage = new ProgressBar();
            this.timer = new Timer(this.components);
            this.labelDateFormat = new Label();
            this.labelTimeValueFormat = new Label();
            this.LabelSystemDateFormat = new Label();
            this.lblCurrencyLow = new Label();
            this.label4 = new Label();
            this.labelScale = new Label();
            this.labelRefillHistoryAccountNOValue = new Label();
            this.labelRefillHistoryMeterNOValue = new Label();
            this.labelReportsMeterNOValue = new Label();
            this.labelAccountingReportsDateValue = new Label();
            this.labelAcceptDateTime = new Label();
            this.labelLowFundsRange = new Label();
            this.labelHighValueRange = new Label();
            this.labelTypeofPresetValue = new Label();
            this.labelClassValue = new Label();
            this.labelPostage = new Label();
            this.labelPostageValue = new Label();
            this.labelRefillHistoryMeterNO = new Label();
            this.labelRefillHistoryAccountNO = new Label();
            this.labelReportsMeterNO = new Label();
            this.labelAccountingReportsDate = new Label();
            this.labelDate = new Label();
            this.labelTime = new Label();
            this.labelLowFunds = new Label();
            this.labelHighValue = new Label();
            this.labelWeightHold = new Label();
            this.labelPreset = new Label();
            this.labelTypeofPreset = new Label();
            this.labelClass = new Label();
            this.panelControls.SuspendLayout();
            this.panelMyMeter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControls: My Meter menu and its sub-panels
            // 
            // Sized as the panel itself before the anchored sub-panels go in: a docked panel keeps its
            // default size until it is first laid out.
            this.panelControls.Size = new Size(560, 300);
            this.panelControls.Controls.Add(this.panelMeterSettings);
            this.panelControls.Controls.Add(this.panelRefillHistory);
            this.panelControls.Controls.Add(this.panelAccountReports);
            this.panelControls.Controls.Add(this.panelScale);
            this.panelControls.Controls.Add(this.picMeterSettings);
            this.panelControls.Controls.Add(this.k700LabelMeterSettings);
            this.panelControls.Controls.Add(this.picResetScaleToZero);
            this.panelControls.Controls.Add(this.k700LabelResetScaleToZero);
            this.panelControls.Controls.Add(this.picRefillHistory);
            this.panelControls.Controls.Add(this.k700LabelRefillHistory);
            this.panelControls.Controls.Add(this.picAccountReports);
            this.panelControls.Controls.Add(this.k700LabelAccountReports);
            this.panelControls.Controls.Add(this.k700LabelInView);
            this.panelControls.Dock = DockStyle.Fill;
            this.panelControls.Name = "panelControls";
            this.panelControls.TabStop = true;
            this.panelControls.Paint += new PaintEventHandler(this.panelControls_Paint);
            this.SetChoice(this.picMeterSettings, "picMeterSettings", this.k700LabelMeterSettings, "k700LabelMeterSettings", "Meter Settings", 16, new EventHandler(this.k700LabelMeterSettings_LabelClick));
            this.SetChoice(this.picResetScaleToZero, "picResetScaleToZero", this.k700LabelResetScaleToZero, "k700LabelResetScaleToZero", "Reset Scale to Zero", 51, new EventHandler(this.k700LabelResetScaleToZero_LabelClick));
            this.SetChoice(this.picRefillHistory, "picRefillHistory", this.k700LabelRefillHistory, "k700LabelRefillHistory", "Refill History", 86, new EventHandler(this.k700LabelRefillHistory_LabelClick));
            this.SetChoice(this.picAccountReports, "picAccountReports", this.k700LabelAccountReports, "k700LabelAccountReports", "Account Reports", 120, new EventHandler(this.k700LabelAccountReports_LabelClick));
            this.k700LabelInView.Location = new Point(48, 170);
            this.k700LabelInView.Size = new Size(160, 20);
            this.k700LabelInView.Name = "k700LabelInView";
            this.k700LabelInView.Text = "My Account (InView)";
            this.k700LabelInView.LabelClick += new EventHandler(this.k700LabelInView_LabelClick);
            // 
            // panelMeterSettings, panelScale
            // 
            this.SetContentPanel(this.panelMeterSettings, "panelMeterSettings");
            this.SetContentPanel(this.panelScale, "panelScale");
            this.panelScale.Controls.Add(this.labelScale);
            this.SetLabel(this.labelScale, "labelScale", "", 8, 16, 300);
            // 
            // panelRefillHistory
            // 
            this.SetContentPanel(this.panelRefillHistory, "panelRefillHistory");
            this.panelRefillHistory.Controls.Add(this.labelRefillHistoryMeterNO);
            this.panelRefillHistory.Controls.Add(this.labelRefillHistoryMeterNOValue);
            this.panelRefillHistory.Controls.Add(this.labelRefillHistoryAccountNO);
            this.panelRefillHistory.Controls.Add(this.labelRefillHistoryAccountNOValue);
            this.panelRefillHistory.Controls.Add(this.listViewRefillHistory);
            this.panelRefillHistory.Controls.Add(this.k700ButtonPrintRefillHistory);
            this.SetLabel(this.labelRefillHistoryMeterNO, "labelRefillHistoryMeterNO", "Meter No.:", 0, 4, 90);
            this.SetLabel(this.labelRefillHistoryMeterNOValue, "labelRefillHistoryMeterNOValue", "", 92, 4, 200);
            this.SetLabel(this.labelRefillHistoryAccountNO, "labelRefillHistoryAccountNO", "Account No.:", 0, 24, 90);
            this.SetLabel(this.labelRefillHistoryAccountNOValue, "labelRefillHistoryAccountNOValue", "", 92, 24, 200);
            this.SetListView(this.listViewRefillHistory, "listViewRefillHistory", 3);
            this.SetButton(this.k700ButtonPrintRefillHistory, "k700ButtonPrintRefillHistory", "Print", new EventHandler(this.k700ButtonPrintRefillHistory_ButtonClick));
            // 
            // panelAccountReports
            // 
            this.SetContentPanel(this.panelAccountReports, "panelAccountReports");
            this.panelAccountReports.Controls.Add(this.labelReportsMeterNO);
            this.panelAccountReports.Controls.Add(this.labelReportsMeterNOValue);
            this.panelAccountReports.Controls.Add(this.labelAccountingReportsDate);
            this.panelAccountReports.Controls.Add(this.labelAccountingReportsDateValue);
            this.panelAccountReports.Controls.Add(this.listViewAccountReports);
            this.panelAccountReports.Controls.Add(this.progressBar);
            this.panelAccountReports.Controls.Add(this.k700ButtonPrintAcctReport);
            this.SetLabel(this.labelReportsMeterNO, "labelReportsMeterNO", "Meter No.:", 0, 4, 90);
            this.SetLabel(this.labelReportsMeterNOValue, "labelReportsMeterNOValue", "", 92, 4, 200);
            this.SetLabel(this.labelAccountingReportsDate, "labelAccountingReportsDate", "Date:", 0, 24, 90);
            this.SetLabel(this.labelAccountingReportsDateValue, "labelAccountingReportsDateValue", "", 92, 24, 200);
            this.SetListView(this.listViewAccountReports, "listViewAccountReports", 4);
            this.progressBar.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.progressBar.Location = new Point(0, 262);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(150, 16);
            this.progressBar.Visible = false;
            this.SetButton(this.k700ButtonPrintAcctReport, "k700ButtonPrintAcctReport", "Print", new EventHandler(this.k700ButtonPrintAcctReport_ButtonClick));
            // 
            // panelMyMeter: meter settings menu and its sub-panels
            // 
            this.panelMyMeter.Size = new Size(560, 300);
            this.panelMyMeter.Controls.Add(this.panelDateTime);
            this.panelMyMeter.Controls.Add(this.panelAdInscription);
            this.panelMyMeter.Controls.Add(this.panelWarning);
            this.panelMyMeter.Controls.Add(this.panelWeightHold);
            this.panelMyMeter.Controls.Add(this.panelPreset);
            this.panelMyMeter.Controls.Add(this.pictureBoxDateTime);
            this.panelMyMeter.Controls.Add(this.k700LabelDateAndTime);
            this.panelMyMeter.Controls.Add(this.pictureBoxAdInscription);
            this.panelMyMeter.Controls.Add(this.k700LabelAdsAndInc);
            this.panelMyMeter.Controls.Add(this.pictureBoxWarning);
            this.panelMyMeter.Controls.Add(this.k700LabelWarning);
            this.panelMyMeter.Controls.Add(this.pictureBoxWeightHold);
            this.panelMyMeter.Controls.Add(this.k700LabelWeightHold);
            this.panelMyMeter.Controls.Add(this.pictureBoxPresetView);
            this.panelMyMeter.Controls.Add(this.k700LabelPresetView);
            this.panelMyMeter.Controls.Add(this.pictureBoxPresetChange);
            this.panelMyMeter.Controls.Add(this.k700LabelPresetChange);
            this.panelMyMeter.Controls.Add(this.k700ButtonBack);
            this.panelMyMeter.Dock = DockStyle.Fill;
            this.panelMyMeter.Name = "panelMyMeter";
            this.panelMyMeter.TabStop = true;
            this.panelMyMeter.Visible = false;
            this.panelMyMeter.Paint += new PaintEventHandler(this.panelMyMeter_Paint);
            this.SetChoice(this.pictureBoxDateTime, "pictureBoxDateTime", this.k700LabelDateAndTime, "k700LabelDateAndTime", "Date and Time", 16, new EventHandler(this.k700LabelDateAndTime_LabelClick));
            this.SetChoice(this.pictureBoxAdInscription, "pictureBoxAdInscription", this.k700LabelAdsAndInc, "k700LabelAdsAndInc", "Ads and Inscriptions", 51, new EventHandler(this.k700LabelAdsAndInc_LabelClick));
            this.SetChoice(this.pictureBoxWarning, "pictureBoxWarning", this.k700LabelWarning, "k700LabelWarning", "Funds Warnings", 86, new EventHandler(this.k700LabelWarning_LabelClick));
            this.SetChoice(this.pictureBoxWeightHold, "pictureBoxWeightHold", this.k700LabelWeightHold, "k700LabelWeightHold", "Weight Hold", 120, new EventHandler(this.k700LabelWeightHold_LabelClick));
            this.SetChoice(this.pictureBoxPresetView, "pictureBoxPresetView", this.k700LabelPresetView, "k700LabelPresetView", "View Presets", 155, new EventHandler(this.k700LabelPresetView_LabelClick));
            this.SetChoice(this.pictureBoxPresetChange, "pictureBoxPresetChange", this.k700LabelPresetChange, "k700LabelPresetChange", "Change Preset", 190, new EventHandler(this.k700LabelPreset_LabelClick));
            this.k700ButtonBack.Location = new Point(48, 240);
            this.k700ButtonBack.Name = "k700ButtonBack";
            this.k700ButtonBack.Text = "Back";
            this.k700ButtonBack.ButtonClick += new EventHandler(this.k700ButtonBack_ButtonClick);
            // 
            // panelDateTime
            // 
            this.SetContentPanel(this.panelDateTime, "panelDateTime");
            this.panelDateTime.Controls.Add(this.datePickerCalendar);
            this.panelDateTime.Controls.Add(this.labelDate);
            this.panelDateTime.Controls.Add(this.datePicker);
            this.panelDateTime.Controls.Add(this.labelDateFormat);
            this.panelDateTime.Controls.Add(this.labelTime);
            this.panelDateTime.Controls.Add(this.timePicker);
            this.panelDateTime.Controls.Add(this.LabelSystemDateFormat);
            this.panelDateTime.Controls.Add(this.labelTimeValueFormat);
            this.panelDateTime.Controls.Add(this.k700LabelTimeBetween);
            this.panelDateTime.Controls.Add(this.labelAcceptDateTime);
            this.panelDateTime.Controls.Add(this.k700ButtonApplyDateTime);
            this.panelDateTime.Controls.Add(this.k700ButtonResetDateTime);
            this.SetLabel(this.labelDate, "labelDate", "Printed date:", 0, 10, 90);
            this.datePicker.Location = new Point(92, 6);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new Size(120, 21);
            this.datePicker.TextChanged += new EventHandler(this.datePicker_TextChanged);
            this.datePicker.Click += new EventHandler(this.datePicker_Click);
            this.SetLabel(this.labelDateFormat, "labelDateFormat", "", 218, 10, 100);
            this.datePickerCalendar.Location = new Point(92, 29);
            this.datePickerCalendar.MaxSelectionCount = 1;
            this.datePickerCalendar.Name = "datePickerCalendar";
            this.datePickerCalendar.Visible = false;
            this.datePickerCalendar.DateSelected += new DateRangeEventHandler(this.datePickerCalendar_DateSelected);
            this.SetLabel(this.labelTime, "labelTime", "Meter date and time:", 0, 52, 90);
            this.labelTime.Height = 30;
            this.timePicker.Format = DateTimePickerFormat.Custom;
            this.timePicker.CustomFormat = "HH:mm";
            this.timePicker.Location = new Point(92, 50);
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Size = new Size(180, 21);
            this.timePicker.MouseEnter += new EventHandler(this.timePicker_MouseEnter);
            this.timePicker.ValueChanged += new EventHandler(this.timePicker_ValueChanged);
            this.SetLabel(this.LabelSystemDateFormat, "LabelSystemDateFormat", "", 92, 74, 90);
            this.SetLabel(this.labelTimeValueFormat, "labelTimeValueFormat", "", 184, 74, 90);
            this.k700LabelTimeBetween.Location = new Point(0, 100);
            this.k700LabelTimeBetween.Name = "k700LabelTimeBetween";
            this.k700LabelTimeBetween.Size = new Size(320, 20);
            this.SetLabel(this.labelAcceptDateTime, "labelAcceptDateTime", "The meter accepted the new date and time.", 0, 130, 320);
            this.labelAcceptDateTime.ForeColor = Color.Green;
            this.labelAcceptDateTime.Visible = false;
            this.SetButton(this.k700ButtonApplyDateTime, "k700ButtonApplyDateTime", "Apply", new EventHandler(this.k700ButtonApplyDateTime_ButtonClick));
            this.SetButton(this.k700ButtonResetDateTime, "k700ButtonResetDateTime", "Reset", new EventHandler(this.k700ButtonResetDateTime_ButtonClick));
            this.k700ButtonResetDateTime.Left -= 90;
            // 
            // panelAdInscription
            // 
            this.SetContentPanel(this.panelAdInscription, "panelAdInscription");
            this.panelAdInscription.Controls.Add(this.k700LabelEnvelopeAd);
            this.panelAdInscription.Controls.Add(this.comboBoxAdList);
            this.panelAdInscription.Controls.Add(this.pictureBoxAd);
            this.panelAdInscription.Controls.Add(this.k700Label1);
            this.panelAdInscription.Controls.Add(this.comboBoxInscriptionList);
            this.panelAdInscription.Controls.Add(this.pictureBoxInc);
            this.panelAdInscription.Controls.Add(this.k700LabelProgress);
            this.panelAdInscription.Controls.Add(this.progressBarGettingImage);
            this.panelAdInscription.Controls.Add(this.k700LabelADInscChangeAccepted);
            this.panelAdInscription.Controls.Add(this.k700ButtonApplyAdInsc);
            this.k700LabelEnvelopeAd.Location = new Point(0, 8);
            this.k700LabelEnvelopeAd.Name = "k700LabelEnvelopeAd";
            this.k700LabelEnvelopeAd.Size = new Size(90, 20);
            this.k700LabelEnvelopeAd.Text = "Envelope ad:";
            this.comboBoxAdList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxAdList.Location = new Point(92, 5);
            this.comboBoxAdList.Name = "comboBoxAdList";
            this.comboBoxAdList.Size = new Size(200, 21);
            this.SetPreview(this.pictureBoxAd, "pictureBoxAd", 30);
            this.k700Label1.Location = new Point(0, 104);
            this.k700Label1.Name = "k700Label1";
            this.k700Label1.Size = new Size(90, 20);
            this.k700Label1.Text = "Inscription:";
            this.comboBoxInscriptionList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxInscriptionList.Location = new Point(92, 101);
            this.comboBoxInscriptionList.Name = "comboBoxInscriptionList";
            this.comboBoxInscriptionList.Size = new Size(200, 21);
            this.SetPreview(this.pictureBoxInc, "pictureBoxInc", 126);
            this.k700LabelProgress.Location = new Point(0, 200);
            this.k700LabelProgress.Name = "k700LabelProgress";
            this.k700LabelProgress.Size = new Size(90, 20);
            this.k700LabelProgress.Text = "Loading image";
            this.k700LabelProgress.Visible = false;
            this.progressBarGettingImage.Location = new Point(92, 200);
            this.progressBarGettingImage.Name = "progressBarGettingImage";
            this.progressBarGettingImage.Size = new Size(200, 16);
            this.progressBarGettingImage.Visible = false;
            this.k700LabelADInscChangeAccepted.ForeColor = Color.Green;
            this.k700LabelADInscChangeAccepted.Location = new Point(0, 224);
            this.k700LabelADInscChangeAccepted.Name = "k700LabelADInscChangeAccepted";
            this.k700LabelADInscChangeAccepted.Size = new Size(320, 20);
            this.k700LabelADInscChangeAccepted.Text = "The meter accepted the change.";
            this.k700LabelADInscChangeAccepted.Visible = false;
            this.SetButton(this.k700ButtonApplyAdInsc, "k700ButtonApplyAdInsc", "Apply", new EventHandler(this.k700ButtonApplyAdInsc_ButtonClick));
            // 
            // panelWarning
            // 
            this.SetContentPanel(this.panelWarning, "panelWarning");
            this.panelWarning.Controls.Add(this.labelLowFunds);
            this.panelWarning.Controls.Add(this.lblCurrencyLow);
            this.panelWarning.Controls.Add(this.textBoxLow);
            this.panelWarning.Controls.Add(this.labelLowFundsRange);
            this.panelWarning.Controls.Add(this.labelHighValue);
            this.panelWarning.Controls.Add(this.label4);
            this.panelWarning.Controls.Add(this.textBoxHigh);
            this.panelWarning.Controls.Add(this.labelHighValueRange);
            this.panelWarning.Controls.Add(this.k700LabelSetFundsSuccess);
            this.panelWarning.Controls.Add(this.k700ButtonApplyWarning);
            this.panelWarning.Controls.Add(this.k700ButtonResetWarning);
            this.SetLabel(this.labelLowFunds, "labelLowFunds", "Low funds warning:", 0, 10, 130);
            this.SetLabel(this.lblCurrencyLow, "lblCurrencyLow", "", 132, 10, 16);
            this.SetAmountBox(this.textBoxLow, "textBoxLow", 7);
            this.textBoxLow.TextChanged += new EventHandler(this.textBoxLow_TextChanged);
            this.textBoxLow.KeyDown += new KeyEventHandler(this.textBoxLow_KeyDown);
            this.textBoxLow.KeyPress += new KeyPressEventHandler(this.textBoxLow_KeyPress);
            this.textBoxLow.Click += new EventHandler(this.textBoxLow_Click);
            this.SetLabel(this.labelLowFundsRange, "labelLowFundsRange", "", 0, 32, 320);
            this.SetLabel(this.labelHighValue, "labelHighValue", "High value warning:", 0, 66, 130);
            this.SetLabel(this.label4, "label4", "", 132, 66, 16);
            this.SetAmountBox(this.textBoxHigh, "textBoxHigh", 63);
            this.textBoxHigh.TextChanged += new EventHandler(this.textBoxHigh_TextChanged);
            this.textBoxHigh.KeyDown += new KeyEventHandler(this.textBoxHigh_KeyDown);
            this.textBoxHigh.KeyPress += new KeyPressEventHandler(this.textBoxHigh_KeyPress);
            this.textBoxHigh.Click += new EventHandler(this.textBoxHigh_Click);
            this.SetLabel(this.labelHighValueRange, "labelHighValueRange", "", 0, 88, 320);
            this.k700LabelSetFundsSuccess.ForeColor = Color.Green;
            this.k700LabelSetFundsSuccess.Location = new Point(0, 120);
            this.k700LabelSetFundsSuccess.Name = "k700LabelSetFundsSuccess";
            this.k700LabelSetFundsSuccess.Size = new Size(320, 20);
            this.k700LabelSetFundsSuccess.Text = "The meter accepted the funds warnings.";
            this.k700LabelSetFundsSuccess.Visible = false;
            this.SetButton(this.k700ButtonApplyWarning, "k700ButtonApplyWarning", "Apply", new EventHandler(this.k700ButtonApplyWarning_ButtonClick));
            this.SetButton(this.k700ButtonResetWarning, "k700ButtonResetWarning", "Reset", new EventHandler(this.k700ButtonResetWarning_ButtonClick));
            this.k700ButtonResetWarning.Left -= 90;
            // 
            // panelWeightHold
            // 
            this.SetContentPanel(this.panelWeightHold, "panelWeightHold");
            this.panelWeightHold.Controls.Add(this.labelWeightHold);
            this.panelWeightHold.Controls.Add(this.comboBoxWeightHold);
            this.panelWeightHold.Controls.Add(this.k700LabelSetWeightHolderSuccess);
            this.panelWeightHold.Controls.Add(this.k700ButtonApplyWeightHold);
            this.SetLabel(this.labelWeightHold, "labelWeightHold", "Weight hold:", 0, 10, 90);
            this.comboBoxWeightHold.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxWeightHold.Location = new Point(92, 6);
            this.comboBoxWeightHold.Name = "comboBoxWeightHold";
            this.comboBoxWeightHold.Size = new Size(100, 21);
            this.comboBoxWeightHold.SelectedIndexChanged += new EventHandler(this.comboBoxWeightHold_SelectedIndexChanged);
            this.k700LabelSetWeightHolderSuccess.ForeColor = Color.Green;
            this.k700LabelSetWeightHolderSuccess.Location = new Point(0, 44);
            this.k700LabelSetWeightHolderSuccess.Name = "k700LabelSetWeightHolderSuccess";
            this.k700LabelSetWeightHolderSuccess.Size = new Size(320, 20);
            this.k700LabelSetWeightHolderSuccess.Visible = false;
            this.SetButton(this.k700ButtonApplyWeightHold, "k700ButtonApplyWeightHold", "Apply", new EventHandler(this.k700ButtonApplyWeightHold_ButtonClick));
            // 
            // panelPreset, panelPresetDetails
            // 
            this.SetContentPanel(this.panelPreset, "panelPreset");
            this.panelPreset.Controls.Add(this.labelPreset);
            this.panelPreset.Controls.Add(this.comboBoxPresetValue);
            this.panelPreset.Controls.Add(this.panelPresetDetails);
            this.panelPreset.Controls.Add(this.k700ButtonSavePreset);
            this.SetLabel(this.labelPreset, "labelPreset", "Preset:", 0, 10, 90);
            this.comboBoxPresetValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPresetValue.Location = new Point(92, 6);
            this.comboBoxPresetValue.Name = "comboBoxPresetValue";
            this.comboBoxPresetValue.Size = new Size(100, 21);
            this.comboBoxPresetValue.SelectedIndexChanged += new EventHandler(this.comboBoxPresetValue_SelectedIndexChanged);
            this.panelPresetDetails.Controls.Add(this.labelTypeofPreset);
            this.panelPresetDetails.Controls.Add(this.labelTypeofPresetValue);
            this.panelPresetDetails.Controls.Add(this.labelClass);
            this.panelPresetDetails.Controls.Add(this.labelClassValue);
            this.panelPresetDetails.Controls.Add(this.labelPostage);
            this.panelPresetDetails.Controls.Add(this.labelPostageValue);
            this.panelPresetDetails.Location = new Point(0, 40);
            this.panelPresetDetails.Name = "panelPresetDetails";
            this.panelPresetDetails.Size = new Size(320, 80);
            this.panelPresetDetails.Visible = false;
            this.SetLabel(this.labelTypeofPreset, "labelTypeofPreset", "Type of preset:", 0, 4, 90);
            this.SetLabel(this.labelTypeofPresetValue, "labelTypeofPresetValue", "", 92, 4, 220);
            this.SetLabel(this.labelClass, "labelClass", "Class:", 0, 26, 90);
            this.SetLabel(this.labelClassValue, "labelClassValue", "", 92, 26, 220);
            this.SetLabel(this.labelPostage, "labelPostage", "Postage:", 0, 48, 90);
            this.SetLabel(this.labelPostageValue, "labelPostageValue", "", 92, 48, 220);
            this.SetButton(this.k700ButtonSavePreset, "k700ButtonSavePreset", "Save Preset", new EventHandler(this.k700ButtonSavePreset_ButtonClick));
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // MyMeterPanel
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.panelMyMeter);
            this.Controls.Add(this.panelControls);
            this.Name = "MyMeterPanel";
            this.Size = new Size(560, 300);
            this.Load += new EventHandler(this.MyMeterPanel_Load);
            this.panelControls.ResumeLayout(false);
            this.panelMyMeter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One menu choice: the arrow picture and its label on one row, both opening the same
        /// sub-panel and both raising the hover highlight.
        /// </summary>
        private void SetChoice(PictureBox pic, string picName, K700Label.k700Label label, string labelName, string text, int top, EventHandler click)
        {
            pic.Location = new Point(8, top);
            pic.Name = picName;
            pic.Size = new Size(32, 32);
            pic.SizeMode = PictureBoxSizeMode.CenterImage;
            pic.TabStop = false;
            pic.Click += click;
            pic.MouseEnter += new EventHandler(this.OnEnterChoice);
            pic.MouseLeave += new EventHandler(this.OnLeaveChoice);
            label.Location = new Point(48, top + 8);
            label.Name = labelName;
            label.Size = new Size(160, 20);
            label.Text = text;
            label.LabelClick += click;
            label.Enter += new EventHandler(this.OnEnterChoice);
            label.MouseEnter += new EventHandler(this.OnEnterChoice);
            label.Leave += new EventHandler(this.OnLeaveChoice);
            label.MouseLeave += new EventHandler(this.OnLeaveChoice);
        }

        private void SetContentPanel(Panel panel, string name)
        {
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel.Location = new Point(220, 8);
            panel.Name = name;
            panel.Size = new Size(330, 284);
            panel.Visible = false;
        }

        private void SetLabel(Label label, string name, string text, int left, int top, int width)
        {
            label.Location = new Point(left, top);
            label.Name = name;
            label.Size = new Size(width, 18);
            label.Text = text;
        }

        /// <summary>
        /// Report list: rows carry an empty first column and a bold header row of their own, so
        /// the list shows no column headers.
        /// </summary>
        private void SetListView(ListView list, string name, int columns)
        {
            list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            list.Columns.Add("", 4);
            for (int i = 0; i < columns; i++)
            {
                list.Columns.Add("", (326 - 4) / columns);
            }
            list.FullRowSelect = true;
            list.HeaderStyle = ColumnHeaderStyle.None;
            list.Location = new Point(0, 46);
            list.Name = name;
            list.Size = new Size(330, 196);
            list.View = View.Details;
        }

        private void SetButton(K700Button.k700Button button, string name, string text, EventHandler click)
        {
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button.Name = name;
            button.Text = text;
            button.Location = new Point(330 - 10 - button.Width, 284 - 4 - button.Height);
            button.ButtonClick += click;
        }

        private void SetPreview(PictureBox pic, string name, int top)
        {
            pic.BorderStyle = BorderStyle.FixedSingle;
            pic.Location = new Point(92, top);
            pic.Name = name;
            pic.Size = new Size(200, 66);
            pic.SizeMode = PictureBoxSizeMode.Zoom;
            pic.TabStop = false;
        }

        private void SetAmountBox(TextBox box, string name, int top)
        {
            box.Location = new Point(150, top);
            box.Name = name;
            box.Size = new Size(80, 20);
            box.TextAlign = HorizontalAlignment.Right;
        }
        #endregion
    }
}
