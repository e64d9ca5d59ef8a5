using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;


using System.Globalization;
using System.Resources;

using K700PCGateway;
using ELDALIA.K700.UI.K700PCGateway;

namespace PostagePanel
{
    public class PostagePanel : UserControl, IContainerControl
    {
        private Panel panel1;
        private PictureBox picAddPostage;
        private IContainer components;

        private K700Label.k700Label k700LabelAddPostage;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label6;
        private Label labelPostageInMeter;
        private Label label5;
        private Label label8;
        private Label labelPostageByPhone;
        private Label labelBalance;
        private Label labelPrepaidBalance;
        private Label label9;
        private Label labelPurchasePower;
        private Panel panel2;
        private PictureBox picLastRefillAmount;
        private PictureBox pic50;
        private PictureBox pic100;
        private PictureBox pic500;
        private Label labelAnotherAmount;
        private Label labelCurrencySymbol;
        private Panel panel3;
        private Label labelConfirmAmount;
        private Panel panel4;
        private Label labelAddingPostage;
        private Label labelTransferring;
        private PictureBox picTransferring;
        private Panel panelEnterAmount;
        private Label labelCents;
        private K700Label.k700Label k700LabelLastRefillAmount;
        private K700Label.k700Label k700Label50;
        private K700Label.k700Label k700Label100;
        private K700Label.k700Label k700Label500;
        private K700Button.k700Button k700ButtonGetBalance;
        private K700Button.k700Button k700ButtonEnter;
        private K700Button.k700Button k700ButtonBack;
        private K700Button.k700Button k700ButtonConfirm;
        private K700Button.k700Button k700ButtonCancel;
        private Label labelAvailableCredit;
        private PictureBox picPrintReceipt;
        private K700Button.k700Button k700ButtonPrintReceipt;
        private Label labelPrintReceipt;
        private K700Button.k700Button k700ButtonSkip;
        private double refillPostageAmount;
        private double previousPostage;
        private double postageInMeter;
        private PictureBox pictureBoxCheckMark;
        private PictureBox pictureBoxArrow;
        private Label labelBalancesUpdated;
        private Timer timer1;
        private Label labelPrevious;
        private Label labelPostageAdded;
        private Label labelLine;
        private Label labelPreviousPostage;
        private Label labelPostageAddedAmount;
        private Label labelPreviousPostageAmount;
        private K700Button.k700Button k700ButtonDone;
        private Label labelLine2;
        #region prpperty
        private k700Form mainForm;
        #endregion

        private PictureBox picConnect;
        private Label label7;
        private TextBox textBoxAnotherAmount;
        private Label labelCurrent;
        private RetrieveBalance dlgRetrieveBalance;
        private ToolTip toolTip1;
        private K700Label.k700Label selectedChoice;

        private Label labelMaxRefill;

        private ELDALIA.K700.MeterInterface.K700DriverCommands currentCommandToMeter;
        private bool disposed;

        public PostagePanel()
        {
            InitializeComponent();

            picAddPostage.Tag = k700LabelAddPostage ;
            k700LabelAddPostage.Tag = picAddPostage;
            picLastRefillAmount.Tag = k700LabelLastRefillAmount;
            k700LabelLastRefillAmount.Tag = picLastRefillAmount;
            pic50.Tag = k700Label50;
            k700Label50.Tag = pic50;
            pic100.Tag = k700Label100;
            k700Label100.Tag = pic100;
            pic500.Tag = k700Label500;
            k700Label500.Tag = pic500;

            K700Utilities.USBConnectionEvent += new YesNo(OnConnected);
            K700Utilities.OpInProgressEvent += new YesNo(OnOperationInProgress);
            K700Utilities.InternetConnectionChanged += new YesNo(OnConnected);
            K700PCGateway.K700Utilities.MeterExceptionEvent += new MeterExceptionEventHandler(OnMeterException);
            K700PCGateway.K700Utilities.ServerExceptionEvent += new ServerExceptionEventHandler(OnServerException);

            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
            K700Utilities.MeterInitiatedPCSoftwareUpdateEvent += new YesNo(OnMeterInitiatedPCSoftwareUpdate);
        }
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    UnHookEvents();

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
        private void UnHookEvents()
        {
            K700Utilities.USBConnectionEvent -= new YesNo(OnConnected);
            K700Utilities.OpInProgressEvent -= new YesNo(OnOperationInProgress);
            K700Utilities.InternetConnectionChanged -= new YesNo(OnConnected);
            K700PCGateway.K700Utilities.MeterExceptionEvent -= new MeterExceptionEventHandler(OnMeterException);
            K700PCGateway.K700Utilities.ServerExceptionEvent -= new ServerExceptionEventHandler(OnServerException);

            K700PCGateway.K700Utilities.MeterStatusEvent -= new MeterStatusEventHandler(OnMeterStatus);
            K700PCGateway.K700Utilities.AccountBalancesEvent -= new AccountBalancesEventHandler(OnAccountBalances);

            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent -= new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
            K700Utilities.MeterInitiatedPCSoftwareUpdateEvent -= new YesNo(OnMeterInitiatedPCSoftwareUpdate);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PostagePanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.k700LabelAddPostage = new K700Label.k700Label();
            this.picAddPostage = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelPostageInMeter = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelPostageByPhone = new System.Windows.Forms.Label();
            this.labelBalance = new System.Windows.Forms.Label();
            this.labelPrepaidBalance = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelPurchasePower = new System.Windows.Forms.Label();
            this.labelAvailableCredit = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelMaxRefill = new System.Windows.Forms.Label();
            this.k700ButtonBack = new K700Button.k700Button();
            this.k700ButtonEnter = new K700Button.k700Button();
            this.k700Label500 = new K700Label.k700Label();
            this.k700Label100 = new K700Label.k700Label();
            this.k700Label50 = new K700Label.k700Label();
            this.k700LabelLastRefillAmount = new K700Label.k700Label();
            this.panelEnterAmount = new System.Windows.Forms.Panel();
            this.textBoxAnotherAmount = new System.Windows.Forms.TextBox();
            this.labelCents = new System.Windows.Forms.Label();
            this.labelCurrencySymbol = new System.Windows.Forms.Label();
            this.labelAnotherAmount = new System.Windows.Forms.Label();
            this.pic500 = new System.Windows.Forms.PictureBox();
            this.pic100 = new System.Windows.Forms.PictureBox();
            this.pic50 = new System.Windows.Forms.PictureBox();
            this.picLastRefillAmount = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.k700ButtonCancel = new K700Button.k700Button();
            this.k700ButtonConfirm = new K700Button.k700Button();
            this.labelConfirmAmount = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.picConnect = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.k700ButtonDone = new K700Button.k700Button();
            this.k700ButtonSkip = new K700Button.k700Button();
            this.k700ButtonPrintReceipt = new K700Button.k700Button();
            this.labelPrintReceipt = new System.Windows.Forms.Label();
            this.picPrintReceipt = new System.Windows.Forms.PictureBox();
            this.picTransferring = new System.Windows.Forms.PictureBox();
            this.labelTransferring = new System.Windows.Forms.Label();
            this.labelAddingPostage = new System.Windows.Forms.Label();
            this.labelBalancesUpdated = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelPrevious = new System.Windows.Forms.Label();
            this.labelPostageAdded = new System.Windows.Forms.Label();
            this.labelLine = new System.Windows.Forms.Label();
            this.labelPreviousPostage = new System.Windows.Forms.Label();
            this.labelPostageAddedAmount = new System.Windows.Forms.Label();
            this.labelPreviousPostageAmount = new System.Windows.Forms.Label();
            this.labelLine2 = new System.Windows.Forms.Label();
            this.labelCurrent = new System.Windows.Forms.Label();
            this.pictureBoxCheckMark = new System.Windows.Forms.PictureBox();
            this.pictureBoxArrow = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.k700ButtonGetBalance = new K700Button.k700Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAddPostage)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelEnterAmount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic500)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic100)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic50)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLastRefillAmount)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrintReceipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTransferring)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArrow)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.k700LabelAddPostage);
            this.panel1.Controls.Add(this.picAddPostage);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.TabStop = true;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // k700LabelAddPostage
            // 
            resources.ApplyResources(this.k700LabelAddPostage, "k700LabelAddPostage");
            this.k700LabelAddPostage.Name = "k700LabelAddPostage";
            this.k700LabelAddPostage.Tag = "";
            this.k700LabelAddPostage.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelAddPostage.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelAddPostage.LabelClick += new System.EventHandler(this.k700LabelAddPostage_Click);
            this.k700LabelAddPostage.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700LabelAddPostage.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // picAddPostage
            // 
            resources.ApplyResources(this.picAddPostage, "picAddPostage");
            this.picAddPostage.Name = "picAddPostage";
            this.picAddPostage.TabStop = false;
            this.picAddPostage.Tag = "";
            this.picAddPostage.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.picAddPostage.Click += new System.EventHandler(this.k700LabelAddPostage_Click);
            this.picAddPostage.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(65)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // labelPostageInMeter
            // 
            resources.ApplyResources(this.labelPostageInMeter, "labelPostageInMeter");
            this.labelPostageInMeter.Name = "labelPostageInMeter";
            this.labelPostageInMeter.Tag = "";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(65)))), ((int)(((byte)(98)))));
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Name = "label5";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // labelPostageByPhone
            // 
            resources.ApplyResources(this.labelPostageByPhone, "labelPostageByPhone");
            this.labelPostageByPhone.Name = "labelPostageByPhone";
            this.labelPostageByPhone.Tag = "";
            this.toolTip1.SetToolTip(this.labelPostageByPhone, resources.GetString("labelPostageByPhone.ToolTip"));
            // 
            // labelBalance
            // 
            resources.ApplyResources(this.labelBalance, "labelBalance");
            this.labelBalance.Name = "labelBalance";
            this.labelBalance.Tag = "";
            this.toolTip1.SetToolTip(this.labelBalance, resources.GetString("labelBalance.ToolTip"));
            // 
            // labelPrepaidBalance
            // 
            resources.ApplyResources(this.labelPrepaidBalance, "labelPrepaidBalance");
            this.labelPrepaidBalance.Name = "labelPrepaidBalance";
            this.labelPrepaidBalance.Tag = "";
            this.toolTip1.SetToolTip(this.labelPrepaidBalance, resources.GetString("labelPrepaidBalance.ToolTip"));
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // labelPurchasePower
            // 
            resources.ApplyResources(this.labelPurchasePower, "labelPurchasePower");
            this.labelPurchasePower.Name = "labelPurchasePower";
            this.labelPurchasePower.Tag = "";
            this.toolTip1.SetToolTip(this.labelPurchasePower, resources.GetString("labelPurchasePower.ToolTip"));
            // 
            // labelAvailableCredit
            // 
            resources.ApplyResources(this.labelAvailableCredit, "labelAvailableCredit");
            this.labelAvailableCredit.Name = "labelAvailableCredit";
            this.labelAvailableCredit.Tag = "";
            this.toolTip1.SetToolTip(this.labelAvailableCredit, resources.GetString("labelAvailableCredit.ToolTip"));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelMaxRefill);
            this.panel2.Controls.Add(this.k700ButtonBack);
            this.panel2.Controls.Add(this.k700ButtonEnter);
            this.panel2.Controls.Add(this.k700Label500);
            this.panel2.Controls.Add(this.k700Label100);
            this.panel2.Controls.Add(this.k700Label50);
            this.panel2.Controls.Add(this.k700LabelLastRefillAmount);
            this.panel2.Controls.Add(this.panelEnterAmount);
            this.panel2.Controls.Add(this.labelAnotherAmount);
            this.panel2.Controls.Add(this.pic500);
            this.panel2.Controls.Add(this.pic100);
            this.panel2.Controls.Add(this.pic50);
            this.panel2.Controls.Add(this.picLastRefillAmount);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.TabStop = true;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // labelMaxRefill
            // 
            resources.ApplyResources(this.labelMaxRefill, "labelMaxRefill");
            this.labelMaxRefill.Name = "labelMaxRefill";
            // 
            // k700ButtonBack
            // 
            this.k700ButtonBack.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonBack.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonBack.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonBack.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonBack, "k700ButtonBack");
            this.k700ButtonBack.ForeColor = System.Drawing.Color.White;
            this.k700ButtonBack.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonBack.Name = "k700ButtonBack";
            this.k700ButtonBack.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonBack.ButtonClick += new System.EventHandler(this.k700ButtonBack_Click);
            this.k700ButtonBack.Enter += new System.EventHandler(this.OnButtonEnter);
            // 
            // k700ButtonEnter
            // 
            this.k700ButtonEnter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonEnter.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonEnter.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonEnter.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonEnter, "k700ButtonEnter");
            this.k700ButtonEnter.ForeColor = System.Drawing.Color.White;
            this.k700ButtonEnter.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonEnter.Name = "k700ButtonEnter";
            this.k700ButtonEnter.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonEnter.ButtonClick += new System.EventHandler(this.OnAmountClicked);
            this.k700ButtonEnter.Enter += new System.EventHandler(this.OnButtonEnter);
            // 
            // k700Label500
            // 
            resources.ApplyResources(this.k700Label500, "k700Label500");
            this.k700Label500.Name = "k700Label500";
            this.k700Label500.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700Label500.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700Label500.LabelClick += new System.EventHandler(this.OnAmountClicked);
            this.k700Label500.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700Label500.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // k700Label100
            // 
            resources.ApplyResources(this.k700Label100, "k700Label100");
            this.k700Label100.Name = "k700Label100";
            this.k700Label100.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700Label100.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700Label100.LabelClick += new System.EventHandler(this.OnAmountClicked);
            this.k700Label100.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700Label100.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // k700Label50
            // 
            resources.ApplyResources(this.k700Label50, "k700Label50");
            this.k700Label50.Name = "k700Label50";
            this.k700Label50.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700Label50.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700Label50.LabelClick += new System.EventHandler(this.OnAmountClicked);
            this.k700Label50.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700Label50.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // k700LabelLastRefillAmount
            // 
            resources.ApplyResources(this.k700LabelLastRefillAmount, "k700LabelLastRefillAmount");
            this.k700LabelLastRefillAmount.Name = "k700LabelLastRefillAmount";
            this.k700LabelLastRefillAmount.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelLastRefillAmount.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelLastRefillAmount.LabelClick += new System.EventHandler(this.OnAmountClicked);
            this.k700LabelLastRefillAmount.Enter += new System.EventHandler(this.OnEnterChoiceLast);
            this.k700LabelLastRefillAmount.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // panelEnterAmount
            // 
            this.panelEnterAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEnterAmount.Controls.Add(this.textBoxAnotherAmount);
            this.panelEnterAmount.Controls.Add(this.labelCents);
            this.panelEnterAmount.Controls.Add(this.labelCurrencySymbol);
            resources.ApplyResources(this.panelEnterAmount, "panelEnterAmount");
            this.panelEnterAmount.Name = "panelEnterAmount";
            // 
            // textBoxAnotherAmount
            // 
            this.textBoxAnotherAmount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxAnotherAmount, "textBoxAnotherAmount");
            this.textBoxAnotherAmount.Name = "textBoxAnotherAmount";
            this.textBoxAnotherAmount.TextChanged += new System.EventHandler(this.textBoxAnotherAmount_TextChanged);
            this.textBoxAnotherAmount.Click += new System.EventHandler(this.textBoxAnotherAmount_Click);
            this.textBoxAnotherAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAnotherAmount_KeyPress);
            // 
            // labelCents
            // 
            resources.ApplyResources(this.labelCents, "labelCents");
            this.labelCents.Name = "labelCents";
            this.labelCents.Click += new System.EventHandler(this.labelCents_Click);
            // 
            // labelCurrencySymbol
            // 
            resources.ApplyResources(this.labelCurrencySymbol, "labelCurrencySymbol");
            this.labelCurrencySymbol.Name = "labelCurrencySymbol";
            // 
            // labelAnotherAmount
            // 
            resources.ApplyResources(this.labelAnotherAmount, "labelAnotherAmount");
            this.labelAnotherAmount.Name = "labelAnotherAmount";
            // 
            // pic500
            // 
            resources.ApplyResources(this.pic500, "pic500");
            this.pic500.Name = "pic500";
            this.pic500.TabStop = false;
            this.pic500.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.pic500.Click += new System.EventHandler(this.OnAmountClicked);
            this.pic500.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // pic100
            // 
            resources.ApplyResources(this.pic100, "pic100");
            this.pic100.Name = "pic100";
            this.pic100.TabStop = false;
            this.pic100.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.pic100.Click += new System.EventHandler(this.OnAmountClicked);
            this.pic100.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // pic50
            // 
            resources.ApplyResources(this.pic50, "pic50");
            this.pic50.Name = "pic50";
            this.pic50.TabStop = false;
            this.pic50.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.pic50.Click += new System.EventHandler(this.OnAmountClicked);
            this.pic50.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // picLastRefillAmount
            // 
            resources.ApplyResources(this.picLastRefillAmount, "picLastRefillAmount");
            this.picLastRefillAmount.Name = "picLastRefillAmount";
            this.picLastRefillAmount.TabStop = false;
            this.picLastRefillAmount.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.picLastRefillAmount.Click += new System.EventHandler(this.OnAmountClicked);
            this.picLastRefillAmount.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.k700ButtonCancel);
            this.panel3.Controls.Add(this.k700ButtonConfirm);
            this.panel3.Controls.Add(this.labelConfirmAmount);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.panel3.TabStop = true;
            // 
            // k700ButtonCancel
            // 
            this.k700ButtonCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonCancel.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonCancel.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonCancel.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonCancel, "k700ButtonCancel");
            this.k700ButtonCancel.ForeColor = System.Drawing.Color.White;
            this.k700ButtonCancel.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonCancel.Name = "k700ButtonCancel";
            this.k700ButtonCancel.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonCancel.ButtonClick += new System.EventHandler(this.k700ButtonCancel_Click);
            // 
            // k700ButtonConfirm
            // 
            this.k700ButtonConfirm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonConfirm.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonConfirm.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonConfirm.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonConfirm, "k700ButtonConfirm");
            this.k700ButtonConfirm.ForeColor = System.Drawing.Color.White;
            this.k700ButtonConfirm.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonConfirm.Name = "k700ButtonConfirm";
            this.k700ButtonConfirm.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonConfirm.ButtonClick += new System.EventHandler(this.k700ButtonConfirm_Click);
            // 
            // labelConfirmAmount
            // 
            resources.ApplyResources(this.labelConfirmAmount, "labelConfirmAmount");
            this.labelConfirmAmount.Name = "labelConfirmAmount";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.picConnect);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.k700ButtonDone);
            this.panel4.Controls.Add(this.k700ButtonSkip);
            this.panel4.Controls.Add(this.k700ButtonPrintReceipt);
            this.panel4.Controls.Add(this.labelPrintReceipt);
            this.panel4.Controls.Add(this.picPrintReceipt);
            this.panel4.Controls.Add(this.picTransferring);
            this.panel4.Controls.Add(this.labelTransferring);
            this.panel4.Controls.Add(this.labelAddingPostage);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.panel4.TabStop = true;
            // 
            // picConnect
            // 
            this.picConnect.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.picConnect, "picConnect");
            this.picConnect.Name = "picConnect";
            this.picConnect.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // k700ButtonDone
            // 
            this.k700ButtonDone.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonDone.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonDone.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonDone.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonDone, "k700ButtonDone");
            this.k700ButtonDone.ForeColor = System.Drawing.Color.White;
            this.k700ButtonDone.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonDone.Name = "k700ButtonDone";
            this.k700ButtonDone.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonDone.ButtonClick += new System.EventHandler(this.k700ButtonDone_ButtonClick);
            // 
            // k700ButtonSkip
            // 
            this.k700ButtonSkip.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonSkip.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonSkip.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonSkip.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonSkip, "k700ButtonSkip");
            this.k700ButtonSkip.ForeColor = System.Drawing.Color.White;
            this.k700ButtonSkip.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonSkip.Name = "k700ButtonSkip";
            this.k700ButtonSkip.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonSkip.ButtonClick += new System.EventHandler(this.OnPrintReceipt);
            // 
            // k700ButtonPrintReceipt
            // 
            this.k700ButtonPrintReceipt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonPrintReceipt.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonPrintReceipt.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonPrintReceipt.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonPrintReceipt, "k700ButtonPrintReceipt");
            this.k700ButtonPrintReceipt.ForeColor = System.Drawing.Color.White;
            this.k700ButtonPrintReceipt.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonPrintReceipt.Name = "k700ButtonPrintReceipt";
            this.k700ButtonPrintReceipt.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonPrintReceipt.ButtonClick += new System.EventHandler(this.OnPrintReceipt);
            // 
            // labelPrintReceipt
            // 
            resources.ApplyResources(this.labelPrintReceipt, "labelPrintReceipt");
            this.labelPrintReceipt.Name = "labelPrintReceipt";
            // 
            // picPrintReceipt
            // 
            this.picPrintReceipt.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.picPrintReceipt, "picPrintReceipt");
            this.picPrintReceipt.Name = "picPrintReceipt";
            this.picPrintReceipt.TabStop = false;
            // 
            // picTransferring
            // 
            this.picTransferring.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.picTransferring, "picTransferring");
            this.picTransferring.Name = "picTransferring";
            this.picTransferring.TabStop = false;
            // 
            // labelTransferring
            // 
            resources.ApplyResources(this.labelTransferring, "labelTransferring");
            this.labelTransferring.Name = "labelTransferring";
            // 
            // labelAddingPostage
            // 
            resources.ApplyResources(this.labelAddingPostage, "labelAddingPostage");
            this.labelAddingPostage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.labelAddingPostage.Name = "labelAddingPostage";
            // 
            // labelBalancesUpdated
            // 
            resources.ApplyResources(this.labelBalancesUpdated, "labelBalancesUpdated");
            this.labelBalancesUpdated.ForeColor = System.Drawing.Color.Navy;
            this.labelBalancesUpdated.Name = "labelBalancesUpdated";
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labelPrevious
            // 
            resources.ApplyResources(this.labelPrevious, "labelPrevious");
            this.labelPrevious.Name = "labelPrevious";
            // 
            // labelPostageAdded
            // 
            resources.ApplyResources(this.labelPostageAdded, "labelPostageAdded");
            this.labelPostageAdded.Name = "labelPostageAdded";
            // 
            // labelLine
            // 
            this.labelLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelLine, "labelLine");
            this.labelLine.Name = "labelLine";
            // 
            // labelPreviousPostage
            // 
            resources.ApplyResources(this.labelPreviousPostage, "labelPreviousPostage");
            this.labelPreviousPostage.Name = "labelPreviousPostage";
            // 
            // labelPostageAddedAmount
            // 
            resources.ApplyResources(this.labelPostageAddedAmount, "labelPostageAddedAmount");
            this.labelPostageAddedAmount.Name = "labelPostageAddedAmount";
            this.labelPostageAddedAmount.Tag = "";
            // 
            // labelPreviousPostageAmount
            // 
            resources.ApplyResources(this.labelPreviousPostageAmount, "labelPreviousPostageAmount");
            this.labelPreviousPostageAmount.Name = "labelPreviousPostageAmount";
            this.labelPreviousPostageAmount.Tag = "";
            // 
            // labelLine2
            // 
            this.labelLine2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelLine2, "labelLine2");
            this.labelLine2.Name = "labelLine2";
            // 
            // labelCurrent
            // 
            resources.ApplyResources(this.labelCurrent, "labelCurrent");
            this.labelCurrent.Name = "labelCurrent";
            // 
            // pictureBoxCheckMark
            // 
            resources.ApplyResources(this.pictureBoxCheckMark, "pictureBoxCheckMark");
            this.pictureBoxCheckMark.Name = "pictureBoxCheckMark";
            this.pictureBoxCheckMark.TabStop = false;
            // 
            // pictureBoxArrow
            // 
            resources.ApplyResources(this.pictureBoxArrow, "pictureBoxArrow");
            this.pictureBoxArrow.Name = "pictureBoxArrow";
            this.pictureBoxArrow.TabStop = false;
            // 
            // k700ButtonGetBalance
            // 
            this.k700ButtonGetBalance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonGetBalance.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonGetBalance.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonGetBalance.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonGetBalance, "k700ButtonGetBalance");
            this.k700ButtonGetBalance.ForeColor = System.Drawing.Color.White;
            this.k700ButtonGetBalance.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonGetBalance.Name = "k700ButtonGetBalance";
            this.k700ButtonGetBalance.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonGetBalance.ButtonClick += new System.EventHandler(this.k700ButtonGetBalance_Click);
            // 
            // PostagePanel
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.labelCurrent);
            this.Controls.Add(this.labelLine2);
            this.Controls.Add(this.labelPreviousPostageAmount);
            this.Controls.Add(this.labelPostageAddedAmount);
            this.Controls.Add(this.labelLine);
            this.Controls.Add(this.labelPostageAdded);
            this.Controls.Add(this.labelPreviousPostage);
            this.Controls.Add(this.labelPrevious);
            this.Controls.Add(this.labelBalancesUpdated);
            this.Controls.Add(this.k700ButtonGetBalance);
            this.Controls.Add(this.pictureBoxCheckMark);
            this.Controls.Add(this.pictureBoxArrow);
            this.Controls.Add(this.labelAvailableCredit);
            this.Controls.Add(this.labelPurchasePower);
            this.Controls.Add(this.labelPrepaidBalance);
            this.Controls.Add(this.labelBalance);
            this.Controls.Add(this.labelPostageByPhone);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelPostageInMeter);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "PostagePanel";
            this.Load += new System.EventHandler(this.PostagePanel_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAddPostage)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panelEnterAmount.ResumeLayout(false);
            this.panelEnterAmount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic500)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic100)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLastRefillAmount)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPrintReceipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTransferring)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArrow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void PostagePanel_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                mainForm = (k700Form)(this.Parent);
                Init();
                if (K700PCGateway.K700Utilities.objSetting != null)
                {
                    labelPurchasePower.Text = K700PCGateway.K700Utilities.GetContentPerLocale(K700PCGateway.K700Utilities.objSetting.PurchasePower);
                    labelPostageByPhone.Text = K700PCGateway.K700Utilities.GetContentPerLocale(K700PCGateway.K700Utilities.objSetting.PostageByPhone);
                }

                ReSetControlText();
                panel2Rectangle = new Rectangle(new Point(80, 16), new Size(200, 136));
            }
            if (!this.DesignMode)
            {
                K700Utilities.MeterStatusEvent += new MeterStatusEventHandler(OnMeterStatus);
                K700Utilities.AccountBalancesEvent += new AccountBalancesEventHandler(OnAccountBalances);
                K700Utilities.RefillReceiptEvent += new AccountBalancesEventHandler(OnAccountBalances);

                OnMeterStatus(K700Utilities.K700MeterStatus);
                OnConnected(K700Utilities.USBConnection);

            }
        }
        public void Init()
        {
            picTransferring.Image = null;
            picPrintReceipt.Image = null;

            panel1.Visible = true;
            panel2.Visible = false;
            panel3.Visible = false;
            panel4.Visible = false;

            textBoxAnotherAmount.Text = "";
            labelAddingPostage.Text = "";
            k700ButtonEnter.Enabled = false;
            k700ButtonGetBalance.Enabled = true;
            k700ButtonPrintReceipt.Visible = false;
            k700ButtonSkip.Visible = false;
            k700ButtonDone.Visible = false;
            k700ButtonConfirm.Enabled = true;
            k700ButtonCancel.Enabled = true;
        }

        private void ReSetControlText()
        {
            if (K700Utilities.objSetting != null)
            {
                double value = K700Utilities.objSetting.PostageFirstItem;
                k700Label50.Text = K700Utilities.GetCurrencyString(value, K700Utilities.CurrencyStringFormat.All);
                value = K700Utilities.objSetting.PostageSecondItem;
                k700Label100.Text = K700Utilities.GetCurrencyString(value, K700Utilities.CurrencyStringFormat.All);
                value = K700Utilities.objSetting.PostageThirdItem;
                k700Label500.Text = K700Utilities.GetCurrencyString(value, K700Utilities.CurrencyStringFormat.All);
            }
            else
            {
                //retranslate what could be code page issues.
                double value = Convert.ToDouble(k700Label50.Text.Substring(1), System.Globalization.CultureInfo.InvariantCulture);
                k700Label50.Text = K700Utilities.GetCurrencyString(value, K700Utilities.CurrencyStringFormat.All);
                value = Convert.ToDouble(k700Label100.Text.Substring(1), System.Globalization.CultureInfo.InvariantCulture);
                k700Label100.Text = K700Utilities.GetCurrencyString(value, K700Utilities.CurrencyStringFormat.All);
                value = Convert.ToDouble(k700Label500.Text.Substring(1), System.Globalization.CultureInfo.InvariantCulture);
                k700Label500.Text = K700Utilities.GetCurrencyString(value, K700Utilities.CurrencyStringFormat.All);
            }
            if (K700Utilities.objSetting != null)
            {
                labelCents.Text = K700Utilities.GetCurrencyExt(K700Utilities.CurrencyExtFormat.All);
            }
            labelCurrencySymbol.Text = K700Utilities.configInfo.MeterInfo.currencySymbol;

            if (K700Utilities.K700MeterInfo.refillMaxAmount == 0)
            {
                ELDALIA.K700.MeterInterface.MeterInfo updateMeterInfo = K700Utilities.K700MeterInfo;
                updateMeterInfo.refillMaxAmount = ELDALIA.K700.UI.Properties.Settings.Default.OldVersionDefaultMaxRefillValue;
                K700Utilities.k700Driver.K700MeterInfo = updateMeterInfo;
            }
            labelMaxRefill.Text = K700Utilities.GetResource(ELDALIA.K700.UI.Properties.Resources.Infor_MaxRefillValue, K700Utilities.GetCurrencyString(K700Utilities.configInfo.MeterInfo.refillMaxAmount, K700Utilities.CurrencyStringFormat.All));
        }
        private void OnOperationInProgress(bool toggle)
        {
            k700ButtonGetBalance.Enabled = !toggle;
        }

        private void OnMeterInitiatedPCSoftwareUpdate(bool toggle)
        {
            this.Enabled = !toggle;
        }

        private void OnConnected(bool toggle)
        {
            if (!toggle)
            {
                if (!K700Utilities.USBConnection)
                {
                    labelPostageInMeter.Text = ELDALIA.K700.UI.Properties.Resources.Infor_NotConnected;
                }
                if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.RefillMeter)
                {
                    OnRefillException();
                }
                else if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.GetAccountBalances)
                {
                    OnGetBalancesException();
                }
            }
        }

        private void OnServerException(ELDALIA.K700.MeterInterface.MeterCommandResult obj)
        {
            OnMeterException(obj );
        }
        private void OnMeterException(ELDALIA.K700.MeterInterface.MeterCommandResult meterCommandResult)
        {
            
            if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.RefillMeter)
            {
                OnRefillException();
            }
            else if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.GetAccountBalances)
            {
                OnGetBalancesException();
            }
        }
        private void OnMeterStatus(ELDALIA.K700.MeterInterface.MeterStatus meterStatus)
        {
            ReSetControlText();

            if (meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.K700_STS_USB_DISCONNECTED)
            {
                labelPostageInMeter.Text = ELDALIA.K700.UI.Properties.Resources.Infor_NotConnected;
            }
            else
            {
                postageInMeter = meterStatus.postageInMeter;
                labelPostageInMeter.Text = K700PCGateway.K700Utilities.GetCurrencyString(postageInMeter, K700Utilities.CurrencyStringFormat.All); ;
                hideRefillDetail();
            }


            if (K700Utilities.CheckMeterUnableStatus())
            {
                K700Utilities.PopupMeterUnableDialog();
                k700ButtonGetBalance.Enabled = true;
                K700Utilities.OperationInProgress = false;
            }
            else if ((meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.K700_STS_READY)
                || ((int)meterStatus.status >= (int)ELDALIA.K700.MeterInterface.K700StatusEnum.K700_CMD_CHECK_DM
               && (int)meterStatus.status <= (int)ELDALIA.K700.MeterInterface.K700StatusEnum.K700_CMD_CHECK_ABORT))
            {
                if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.RefillReceiptDone)
                {
                    K700Utilities.OperationInProgress = false;
                    k700ButtonGetBalance.Enabled = false;
                    currentCommandToMeter = ELDALIA.K700.MeterInterface.K700DriverCommands.None;
                    PrintReceipt();
                }
            }
            else if (meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.K700_STS_REFILL_VALUE)
            {
                if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.RefillMeter)
                {
                    panel3.Visible = false;
                    labelAddingPostage.Text = ELDALIA.K700.UI.Properties.Resources.Infor_ConnectingToPB;
                    picConnect.Image = pictureBoxArrow.Image;
                    mainForm.ShowProgress(new Point(448, Top + 68), true);
                    panel4.Visible = true;

                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1000);

                    picConnect.Image = pictureBoxCheckMark.Image;

                    previousPostage = postageInMeter;
                    labelAddingPostage.Text = K700PCGateway.K700Utilities.GetResource(ELDALIA.K700.UI.Properties.Resources.Infor_AddingValueToMeter, K700Utilities.GetCurrencyString(refillPostageAmount, K700Utilities.CurrencyStringFormat.All));
                    picTransferring.Image = pictureBoxArrow.Image;
                    Application.DoEvents();
                }
            }
            else if (meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.K700_STS_GET_BALANCE_DONE)
            {
                if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.GetAccountBalances)
                {
                    dateTimeEnd = DateTime.Now;
                    dateTimeEnd.Subtract(dateTimeStart);
                    dlgRetrieveBalance = new RetrieveBalance(false);
                    dlgRetrieveBalance.ShowDialog(this);
                    if (dlgRetrieveBalance != null)
                    {
                       dlgRetrieveBalance.Dispose();
                       dlgRetrieveBalance = null;
                    }
                    currentCommandToMeter = ELDALIA.K700.MeterInterface.K700DriverCommands.None;
                    K700Utilities.OperationInProgress = false;
                    k700ButtonGetBalance.Select();
                }
            }
            else if (meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.K700_STS_CMD_ABORTED)
            {
                if (currentCommandToMeter != ELDALIA.K700.MeterInterface.K700DriverCommands.None)
                {
                    K700Utilities.OperationInProgress = false;
                    if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.RefillMeter)
                    {
                        mainForm.DisplayMeterBusy();
                    }
					else if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.RefillReceiptDone)
                    {
                        mainForm.DisplayMeterBusy();
                    }
                    else
                    {
                        mainForm.DisplayMeterBusy();
                    }
                    if (currentCommandToMeter != ELDALIA.K700.MeterInterface.K700DriverCommands.GetAccountBalances)
                    {
                        mainForm.ShowProgress(false);
                        K700Utilities.gotoTab(K700PCGateway.tabButton.enumSameTab);
                    }
                    currentCommandToMeter = ELDALIA.K700.MeterInterface.K700DriverCommands.None;
                }
            }
            else if (meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.K700_STS_EXCEP_USB_HW_ERROR
                || meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.K700_STS_EXCEP_REFILL_INVALID_DM
                || meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.K700_STS_EXCEP_REFILL_INVALID_VALUE
                || meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.K700_STS_EXCEP_SOAP_FAULT)
            {
                if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.RefillMeter)
                {
                    OnRefillException();
                }
                else if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.GetAccountBalances)
                {
                    OnGetBalancesException();
                }
            }
            else if (meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.K700_STS_SLEEP
                || meterStatus.status == ELDALIA.K700.MeterInterface.K700StatusEnum.K700_STS_MET_AUTO_SLEEP)
            {
                if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.GetAccountBalances)
                {
                    mainForm.DisplayMeterSleeping();
                    K700Utilities.GetAccountBalances();
                }
                else if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.RefillMeter)
                {
                    mainForm.DisplayMeterSleeping();
                    K700Utilities.RefillMeter(refillPostageAmount);
                }
            }
        }

        private void OnAccountBalances(ELDALIA.K700.MeterInterface.MeterBalances meterBalances)
        {
            labelPrepaidBalance.Text = K700Utilities.GetCurrencyString(meterBalances.accountBalance, K700Utilities.CurrencyStringFormat.All);
            labelAvailableCredit.Text = K700Utilities.GetCurrencyString(meterBalances.creditAvailable, K700Utilities.CurrencyStringFormat.All);
            postageInMeter = meterBalances.postage;
            labelPostageInMeter.Text = K700Utilities.GetCurrencyString(postageInMeter, K700Utilities.CurrencyStringFormat.All);

            labelBalancesUpdated.Visible = true;
            timer1.Enabled = true;
            if (currentCommandToMeter == ELDALIA.K700.MeterInterface.K700DriverCommands.RefillMeter)
            {
                currentCommandToMeter = ELDALIA.K700.MeterInterface.K700DriverCommands.None;
                mainForm.ShowProgress(false);			
                K700PCGateway.K700Utilities.OperationInProgress = true;
                currentCommandToMeter = ELDALIA.K700.MeterInterface.K700DriverCommands.RefillReceiptDone;
                K700Utilities.RefillReceiptDone();
            }
            else
            {
                currentCommandToMeter = ELDALIA.K700.MeterInterface.K700DriverCommands.None;
            }
        }

        private void OnGetBalancesException()
        {
            currentCommandToMeter = ELDALIA.K700.MeterInterface.K700DriverCommands.None;
            if (dlgRetrieveBalance != null)
            {
                dlgRetrieveBalance.DialogResult = DialogResult.Cancel;
            }
            mainForm.LabelError = ELDALIA.K700.UI.Properties.Resources.Error_GetBalanceUnsuccessful;
            K700Utilities.OperationInProgress = false;
        }

        private void OnRefillException()
        {
            if (panel3.Visible)
            {
                panel3.Visible = false;
                panel4.Visible = true;
            }
            currentCommandToMeter = ELDALIA.K700.MeterInterface.K700DriverCommands.None;
            mainForm.ShowProgress(false);
            mainForm.LabelError = ELDALIA.K700.UI.Properties.Resources.Error_AddPostageUnsuccessful;
            if (picConnect.Image != pictureBoxCheckMark.Image)
            {
                picConnect.Image = picConnect.ErrorImage;
            }
            if (picTransferring.Image != pictureBoxCheckMark.Image)
            {
                picTransferring.Image = picTransferring.ErrorImage;
            }
            if (picPrintReceipt.Image != pictureBoxCheckMark.Image)
            {
                picPrintReceipt.Image = picPrintReceipt.ErrorImage;
            }
            k700ButtonDone.Visible = true;
            k700ButtonDone.Select();
            Application.DoEvents();
        }

        private void k700LabelAddPostage_Click(object sender, EventArgs e)
        {
            mainForm.LabelError = "";
            panel1.Visible = false;
            if (K700PCGateway.K700Utilities.LastRefillPostageAmount > 0)
            {
                k700LabelLastRefillAmount.Enabled = true;
                picLastRefillAmount.Enabled = true;

                k700LabelLastRefillAmount.Text = K700PCGateway.K700Utilities.GetResource(ELDALIA.K700.UI.Properties.Resources.Infor_LastRefillAmountValue, K700PCGateway.K700Utilities.GetCurrencyString(K700PCGateway.K700Utilities.LastRefillPostageAmount , K700PCGateway.K700Utilities.CurrencyStringFormat .All ));
            }
            else
            {
                k700LabelLastRefillAmount.Enabled = false;
                picLastRefillAmount.Enabled = false;
                k700LabelLastRefillAmount.Text = ELDALIA.K700.UI.Properties.Resources.Infor_LastRefillAmountNone;
            }
            panel2.Visible = true;
            refillPostageAmount = 0;
            k700ButtonGetBalance.Enabled = false;
            k700ButtonBack.Select();
            K700PCGateway.K700Utilities.tabLabel.Text = ELDALIA.K700.UI.Properties.Resources.Infor_TablePostageRefill ;
        }

        private void OnAmountClicked(object sender, EventArgs e)
        {
            if (refillPostageAmount == 0)
            {
                if (sender.Equals(k700LabelLastRefillAmount)
                    || sender.Equals(picLastRefillAmount))
                {
                    refillPostageAmount = K700PCGateway.K700Utilities.LastRefillPostageAmount;
                }

                else if (sender.Equals(k700Label50)
                    || sender.Equals(pic50))
                {
                    refillPostageAmount = K700PCGateway.K700Utilities.objSetting.PostageFirstItem;
                }
                else
                    if (sender.Equals(k700Label100)
                        || sender.Equals(pic100))
                    {
                        refillPostageAmount = K700PCGateway.K700Utilities.objSetting.PostageSecondItem;
                    }
                    else if (sender.Equals(k700Label500)
                        || sender.Equals(pic500))
                    {
                        refillPostageAmount = K700PCGateway.K700Utilities.objSetting.PostageThirdItem;
                    }
                    else if (sender.Equals(k700ButtonEnter))
                    {
                        refillPostageAmount = double.Parse(textBoxAnotherAmount.Text, CultureInfo.InvariantCulture);
                    }

                panel2.Visible = false;
                labelConfirmAmount.Text = K700PCGateway.K700Utilities.GetResource(ELDALIA.K700.UI.Properties.Resources.Infor_QAddValueToMeter, K700PCGateway.K700Utilities.GetCurrencyString(refillPostageAmount, K700PCGateway.K700Utilities.CurrencyStringFormat.All));
                panel3.Visible = true;
                k700ButtonCancel.Select();
            }
        }

        private void k700ButtonCancel_Click(object sender, EventArgs e)
        {
            panel3.Visible = false;
            refillPostageAmount = 0;
            textBoxAnotherAmount.Text = "";
            panel2.Visible = true;
        }

        private void k700ButtonConfirm_Click(object sender, EventArgs e)
        {
            k700ButtonCancel.Enabled = false ;
            k700ButtonConfirm.Enabled = false ;
	
            try
            {
                string errMsg = "";
				K700PCGateway.K700Utilities.CheckForMailstationFolders();
                if (!K700PCGateway.K700Utilities.OperationInProgress)
                {
                    if (K700PCGateway.K700Utilities.CheckMeterSleeping())
                    {
                        mainForm.DisplayMeterSleeping();
                    }
                    if (K700Utilities.CheckMeterLocked())
                    {
                        mainForm.DisplayMeterLocked();
                    }
                    if (K700Utilities.CheckMeterReady(out errMsg))
                    {
                        K700Utilities.OperationInProgress = true;
                        k700ButtonGetBalance.Enabled = false;
                        K700PCGateway.K700Utilities.tabLabel.Text = ELDALIA.K700.UI.Properties.Resources.Info_PostageRefill;
                        currentCommandToMeter = ELDALIA.K700.MeterInterface.K700DriverCommands.RefillMeter;
                        K700PCGateway.K700Utilities.RefillMeter(refillPostageAmount);
                    }
                    else
                    {
                        if (errMsg == ELDALIA.K700.UI.Properties.Resources.Error_MeterNotDetected)
                            mainForm.DisplayUSBException(true);
                        else if (errMsg != "")
                            mainForm.DisplayMeterBusy();
                        else if (errMsg == "")
                            mainForm.DisplayMeterBusy();
                        K700PCGateway.K700Utilities.gotoTab(K700PCGateway.tabButton.enumSameTab);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, ELDALIA.K700.UI.Properties.Resources.Infor_AddPostageToMeter);
            }
        }

        private void textBoxAnotherAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')//Enter key
            {
                if (k700ButtonEnter.Enabled)
                {
                    OnAmountClicked(k700ButtonEnter, new EventArgs());
                }
                e.Handled = true;
            }
            else
            {
                if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void textBoxAnotherAmount_TextChanged(object sender, EventArgs e)
        {
            if (textBoxAnotherAmount.Text != "")
            {
                int value;
                if (Int32.TryParse(textBoxAnotherAmount.Text, out value) && value > 0 && value <= K700PCGateway.K700Utilities .configInfo.MeterInfo.refillMaxAmount)
                {
                    k700ButtonEnter.Enabled = true;

                    panelEnterAmount.BackColor = System.Drawing.SystemColors.Window;
                    textBoxAnotherAmount.BackColor = System.Drawing.SystemColors.Window;
                    labelCents.BackColor = System.Drawing.SystemColors.Window;
                }
                else
                {
                    k700ButtonEnter.Enabled = false;

                    panelEnterAmount.BackColor = System.Drawing.Color.Pink;
                    textBoxAnotherAmount.BackColor = System.Drawing.Color.Pink;
                    labelCents.BackColor = System.Drawing.Color.Pink;
                    Console.Beep();
                }
            }
            else
            {
                k700ButtonEnter.Enabled = false;

                panelEnterAmount.BackColor = System.Drawing.SystemColors.Window;
                textBoxAnotherAmount.BackColor = System.Drawing.SystemColors.Window;
                labelCents.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        private void PrintReceipt()
        {
            picTransferring.Image = pictureBoxCheckMark.Image;
            picPrintReceipt.Image = pictureBoxArrow.Image;
            labelPostageInMeter.Text = K700Utilities.GetCurrencyString(postageInMeter, K700Utilities.CurrencyStringFormat.All); ;

            k700ButtonPrintReceipt.Visible = true;
			k700ButtonSkip.Visible = true; 

            Application.DoEvents();
            showRefillDetail();
            k700ButtonPrintReceipt.Focus();

            labelAddingPostage.Text = K700PCGateway.K700Utilities.GetResource(ELDALIA.K700.UI.Properties.Resources.Infor_TransferOfValueCompletedSuccessfully , K700PCGateway.K700Utilities .GetCurrencyString (refillPostageAmount , K700PCGateway.K700Utilities .CurrencyStringFormat .All ));
            Application.DoEvents();
        }

        private void OnPrintReceipt(object sender, EventArgs e)
        {
            if (sender.Equals(k700ButtonPrintReceipt ))
            {
                K700Utilities.PrintReceipt();
            }
            PrintReceiptDone();
        }

        private void PrintReceiptDone()
        {
            picPrintReceipt.Image = pictureBoxCheckMark.Image;

            k700ButtonPrintReceipt.Visible = false;
            k700ButtonSkip.Visible = false;
            k700ButtonDone.Visible = true;
            k700ButtonDone.Select();
        }

        private void k700ButtonDone_ButtonClick(object sender, EventArgs e)
        {
            k700ButtonGetBalance.Enabled = true ;
            hideRefillDetail();
            K700PCGateway.K700Utilities.tabLabel.Text = ELDALIA.K700.UI.Properties.Resources.Infor_Postage;
            K700PCGateway.K700Utilities.OperationInProgress = false;
            currentCommandToMeter = ELDALIA.K700.MeterInterface.K700DriverCommands.None;
            K700PCGateway.K700Utilities.gotoTab(K700PCGateway.tabButton.enumSameTab);
        }

        private void OnButtonEnter(object sender, EventArgs e)
        {
            selectedChoice = null;
            panel2.Invalidate();
        }

        private void k700ButtonBack_Click(object sender, EventArgs e)
        {
            K700PCGateway.K700Utilities.gotoTab(K700PCGateway.tabButton.enumSameTab);
        }

        private void k700ButtonGetBalance_Click(object sender, EventArgs e)
        {
            try
            {
                dateTimeStart = DateTime.Now;
                K700Utilities.CheckForMailstationFolders();
                if (K700Utilities.CheckMeterUnableStatus())
                {
                    K700Utilities.PopupMeterUnableDialog();
                    k700ButtonGetBalance.Enabled = true;
                    K700Utilities.OperationInProgress = false;
                }
                else
                {
                    if (!K700PCGateway.K700Utilities.OperationInProgress)
                    {
                        mainForm.LabelError = "";
                        if (K700PCGateway.K700Utilities.CheckMeterSleeping())
                        {
                            mainForm.DisplayMeterSleeping();
                        }
                        if (K700Utilities.CheckMeterLocked())
                        {
                            mainForm.DisplayMeterLocked();
                        }
                        string errMsg;
                        if (K700PCGateway.K700Utilities.CheckMeterReady(out errMsg))
                        {
                            K700Utilities.OperationInProgress = true;
                            currentCommandToMeter = ELDALIA.K700.MeterInterface.K700DriverCommands.GetAccountBalances;
                            K700Utilities.GetAccountBalances();
                        }
                        else
                        {
                            if (errMsg == ELDALIA.K700.UI.Properties.Resources.Error_MeterNotDetected)
                                mainForm.DisplayUSBException(true);
                            else if (errMsg != "")
                            {
                                mainForm.DisplayMeterBusy();
                                k700ButtonGetBalance.Select();
                            }
                            else if (errMsg == "")
                                mainForm.DisplayMeterBusy();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, ELDALIA.K700.UI.Properties.Resources.Infor_GetBalance);
            }
        }
        private void showRefillDetail()
        {
            labelPrevious.Visible = true;
            labelCurrent.Visible = true;
            labelPreviousPostage.Visible = true;
            labelPostageAdded.Visible = true;
            labelPostageAddedAmount.Text = "+" + K700Utilities.GetCurrencyString(refillPostageAmount, K700Utilities.CurrencyStringFormat.All);
            labelPostageAddedAmount.Visible = true;
            labelPreviousPostageAmount.Text = K700Utilities.GetCurrencyString(previousPostage, K700Utilities.CurrencyStringFormat.All);
            labelPreviousPostageAmount.Visible = true;
            labelLine.Visible = true;
            labelLine2.Visible = true;
        }


        private void hideRefillDetail()
        {
            if (labelPrevious.Visible == true)
            {
                labelPrevious.Visible = false;
                labelCurrent.Visible = false;
                labelPreviousPostage.Visible = false;
                labelPostageAdded.Visible = false;
                labelPreviousPostageAmount.Visible = false;
                labelPostageAddedAmount.Visible = false;
                labelLine.Visible = false;
                labelLine2.Visible = false;
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            foreach (Control ctrl in panel1.Controls)
            {
                if (ctrl is K700Label.k700Label)
                {
                    if (ctrl == selectedChoice)
                        K700Utilities.HighlightChoice((K700Label.k700Label)ctrl, Highlight.highlighted);
                    else
                        K700Utilities.HighlightChoice((K700Label.k700Label)ctrl, Highlight.notHighlighted);
                }
            }
        }

        private Rectangle panel2Rectangle;
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            foreach (Control ctrl in panel2.Controls)
            {
                if (ctrl is K700Label.k700Label)
                {
                    if (ctrl == selectedChoice)
                        K700Utilities.HighlightChoice((K700Label.k700Label)ctrl, Highlight.highlighted);
                    else
                        K700Utilities.HighlightChoice((K700Label.k700Label)ctrl, Highlight.notHighlighted);
                }
            }
        }

        private void OnEnterChoiceLast(object sender, EventArgs e)
        {
            if (K700PCGateway.K700Utilities.LastRefillPostageAmount > 0)
            {
                OnEnterChoice(sender, e);
            }
            else
            {
                k700Label50.Focus();
            }
        }

        private void OnEnterChoice(object sender, EventArgs e)
        {
            if (sender is K700Label.k700Label)
            {
                selectedChoice = (K700Label.k700Label)sender;
            }
            else
            {
                selectedChoice = (K700Label.k700Label)((PictureBox)sender).Tag;
            }

            if (panel1.Visible)
                panel1.Invalidate();
            else
                panel2.Invalidate(panel2Rectangle);
        }

        private void OnLeaveChoice(object sender, EventArgs e)
        {
            selectedChoice = null;
            if (panel1.Visible)
                panel1.Invalidate();
            else
                panel2.Invalidate(panel2Rectangle);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            labelBalancesUpdated.Visible = false;
            timer1.Enabled = false;
        }

        private void labelCents_Click(object sender, EventArgs e)
        {
            textBoxAnotherAmount.Select();
        }

        private void textBoxAnotherAmount_Click(object sender, EventArgs e)
        {
            textBoxAnotherAmount.Select();
        }

        private void Program_ChangeLanguageEvent()
        {
            K700PCGateway.K700Utilities.ApplyResource(this);
        }

        private Control activeControl;
        #region IContainerControl Members
        bool System.Windows.Forms.IContainerControl.ActivateControl(System.Windows.Forms.Control active)
        {
            bool rslt = false;
            if (activeControl != null)
            {
                activeControl.Focus();
                rslt = true;
            }
            else if (this.Controls.Count > 0)
            {
                this.Controls[0].Focus();
                rslt = true;
            }
            return rslt;
        }

        System.Windows.Forms.Control System.Windows.Forms.IContainerControl.ActiveControl
        {
            get
            {
                return activeControl;
            }

            set
            {
                if (this.Contains(value))
                {
                    activeControl = value;
                }
            }
        }
        #endregion //IContainerControl Members

        #region UI Accessability
        private DateTime dateTimeStart;
        private DateTime dateTimeEnd;
        #endregion

    }
}
