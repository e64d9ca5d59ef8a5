namespace K700OutofBox
{
    partial class OutofBoxMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutofBoxMain));
            this.labelCom_InstallFiles = new System.Windows.Forms.Label();
            this.labelCom_CheckMeterConnections = new System.Windows.Forms.Label();
            this.labelCom_InstallandTestInk = new System.Windows.Forms.Label();
            this.labelCom_AddPostageToMeter = new System.Windows.Forms.Label();
            this.labelCom_InitializeMeter = new System.Windows.Forms.Label();
            this.pictureBoxInstallSoftware = new System.Windows.Forms.PictureBox();
            this.pictureBoxCheckMeterConnections = new System.Windows.Forms.PictureBox();
            this.pictureBoxInstallInk = new System.Windows.Forms.PictureBox();
            this.pictureBoxAddPostageToMeter = new System.Windows.Forms.PictureBox();
            this.pictureBoxInitializeMeter = new System.Windows.Forms.PictureBox();
            this.panelCheckMeterConnection = new System.Windows.Forms.Panel();
            this.labelCom_CMC_3_Next = new System.Windows.Forms.Label();
            this.labelCom_CMC_3_Continue = new System.Windows.Forms.Label();
            this.labelCom_CMC_3_Wait = new System.Windows.Forms.Label();
            this.pictureBoxMeterDetected = new System.Windows.Forms.PictureBox();
            this.pictureBoxCheckingForMeter = new System.Windows.Forms.PictureBox();
            this.labelCom_CMC_3_3 = new System.Windows.Forms.Label();
            this.labelCom_CMC_3_2 = new System.Windows.Forms.Label();
            this.labelCom_CMC_3_MeterDetected = new System.Windows.Forms.Label();
            this.labelCom_CMC_3_1 = new System.Windows.Forms.Label();
            this.panelInstallInk1 = new System.Windows.Forms.Panel();
            this.label53 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.labelInk1 = new System.Windows.Forms.Label();
            this.panelInstallInk2 = new System.Windows.Forms.Panel();
            this.label49 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.labelInk2 = new System.Windows.Forms.Label();
            this.panelInstallInk3 = new System.Windows.Forms.Panel();
            this.label48 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.labelInk3 = new System.Windows.Forms.Label();
            this.panelInstallInk4 = new System.Windows.Forms.Panel();
            this.label47 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.labelInk4 = new System.Windows.Forms.Label();
            this.panelInstallInk5 = new System.Windows.Forms.Panel();
            this.label45 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelInk5 = new System.Windows.Forms.Label();
            this.panelInstallInk6 = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.labelInk6 = new System.Windows.Forms.Label();
            this.panelInstallInk0 = new System.Windows.Forms.Panel();
            this.lblNext0 = new System.Windows.Forms.Label();
            this.lblContinue0 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.panelInstallInk8 = new System.Windows.Forms.Panel();
            this.k700ButtonInkNo = new K700Button.k700Button();
            this.k700ButtonInkYes = new K700Button.k700Button();
            this.labelInk7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panelInstallInk9 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.panelInstallInk10 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.panelInstallationCompleteFullUI = new System.Windows.Forms.Panel();
            this.checkBoxICFullUIUserGuide = new System.Windows.Forms.CheckBox();
            this.labelICFullUIUserGuide = new System.Windows.Forms.Label();
            this.radioButtonUseFullUI = new System.Windows.Forms.RadioButton();
            this.radioButtonLearnFullUI = new System.Windows.Forms.RadioButton();
            this.label54 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.labelProductNameFullUI = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.panelServiceDialogInstallAndTestInk = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.panelServiceDialogAssemble = new System.Windows.Forms.Panel();
            this.label66 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.panelInstallInk12 = new System.Windows.Forms.Panel();
            this.labelTestPrintNotOK = new System.Windows.Forms.Label();
            this.labelTestPrintOK = new System.Windows.Forms.Label();
            this.k700ButtonNo2 = new K700Button.k700Button();
            this.k700ButtonYes2 = new K700Button.k700Button();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.panelInitializeMeter = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.pictureBoxFinishingUp = new System.Windows.Forms.PictureBox();
            this.pictureBoxUpdatingMeter = new System.Windows.Forms.PictureBox();
            this.pictureBoxCheckingForUpdates = new System.Windows.Forms.PictureBox();
            this.labelFinishingUp = new System.Windows.Forms.Label();
            this.labelUpdatingMeter = new System.Windows.Forms.Label();
            this.labelCheckingForUpdates = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.labelChecking = new System.Windows.Forms.Label();
            this.labelUpdateMeter = new System.Windows.Forms.Label();
            this.panelAddPostage1 = new System.Windows.Forms.Panel();
            this.k700ButtonSkip = new K700Button.k700Button();
            this.k700ButtonPrintReceipt = new K700Button.k700Button();
            this.labelRefillMessage2 = new System.Windows.Forms.Label();
            this.lblAddPostageNote = new System.Windows.Forms.Label();
            this.labelRefillMessage1 = new System.Windows.Forms.Label();
            this.labelRefillAmount = new System.Windows.Forms.Label();
            this.labelPleaseWait = new System.Windows.Forms.Label();
            this.labelAddingPostage = new System.Windows.Forms.Label();
            this.pictureBoxComplete = new System.Windows.Forms.PictureBox();
            this.pictureBoxAddingPostage = new System.Windows.Forms.PictureBox();
            this.pictureBoxCheckingBalabce = new System.Windows.Forms.PictureBox();
            this.pictureBoxCheckingInternetConnection = new System.Windows.Forms.PictureBox();
            this.labelComplete = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.labelAddPostage = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.labelAddingPostageError = new System.Windows.Forms.Label();
            this.panelInstallInk7 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.panelInstallInk11 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.labelProgress = new System.Windows.Forms.Label();
            this.labelElapsedTime = new System.Windows.Forms.Label();
            this.labelCom_Steps = new System.Windows.Forms.Label();
            this.panelInkExtra = new System.Windows.Forms.Panel();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.panelInstallationCompleteProxyOnly = new System.Windows.Forms.Panel();
            this.checkBoxICProxyOnlyUserGuide = new System.Windows.Forms.CheckBox();
            this.labelICProxyOnlyUserGuide = new System.Windows.Forms.Label();
            this.radioButtonViewProxyOnly = new System.Windows.Forms.RadioButton();
            this.radioButtonLearnProxyOnly = new System.Windows.Forms.RadioButton();
            this.label61 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.labelProductNameProxyOnly = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.labelCom_Title = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.panelSelectLanguage = new System.Windows.Forms.Panel();
            this.label28 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.OptionPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label64 = new System.Windows.Forms.Label();
            this.k700ButtonClose = new K700Button.k700Button();
            this.k700ButtonDummy = new K700Button.k700Button();
            this.k700ButtonFinished = new K700Button.k700Button();
            this.k700ButtonCancel = new K700Button.k700Button();
            this.k700ButtonNext = new K700Button.k700Button();
            this.k700ButtonBack = new K700Button.k700Button();
            this.panelInstallationCompleteProxyOnlyNoDemos = new System.Windows.Forms.Panel();
            this.checkBoxICProxyOnlyNoDemosUserGuide = new System.Windows.Forms.CheckBox();
            this.labelICProxyOnlyNoDemosUserGuide = new System.Windows.Forms.Label();
            this.pictureBoxInstallationCompleteProxyOnlyNoDemos = new System.Windows.Forms.PictureBox();
            this.label99 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.labelProductNameProxyOnlyNoDemos = new System.Windows.Forms.Label();
            this.label98 = new System.Windows.Forms.Label();
            this.k700ButtonOverview = new K700Button.k700Button();
            this.panelInstallationCompleteFullUINoDemos = new System.Windows.Forms.Panel();
            this.checkBoxICFullUINoDemosUserGuide = new System.Windows.Forms.CheckBox();
            this.labelICFullUINoDemosUserGuide = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.labelProductNameFullUINoDemos = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.panelCheckInternetConnection1 = new System.Windows.Forms.Panel();
            this.labelCom_CIC_2 = new System.Windows.Forms.Label();
            this.pictureBoxCIC_CPBS = new System.Windows.Forms.PictureBox();
            this.pictureBoxCIC_CIC = new System.Windows.Forms.PictureBox();
            this.labelCom_CIC_CPBS = new System.Windows.Forms.Label();
            this.labelCom_CIC_3 = new System.Windows.Forms.Label();
            this.labelCom_CIC_Title = new System.Windows.Forms.Label();
            this.labelCom_CIC_1 = new System.Windows.Forms.Label();
            this.pictureBoxCheckInternetConnection = new System.Windows.Forms.PictureBox();
            this.labelCom_CheckInternetConnection = new System.Windows.Forms.Label();
            this.panelAddPostage2 = new System.Windows.Forms.Panel();
            this.label117 = new System.Windows.Forms.Label();
            this.label118 = new System.Windows.Forms.Label();
            this.labelAddPostage2CreditValue = new System.Windows.Forms.Label();
            this.labelAddPostage2PrepaidBalanceValue = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.labelAddPostage2PrepaidBalance = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.label108 = new System.Windows.Forms.Label();
            this.panelAddPostage3 = new System.Windows.Forms.Panel();
            this.label120 = new System.Windows.Forms.Label();
            this.label121 = new System.Windows.Forms.Label();
            this.panelAddPostage3EnterAmount = new System.Windows.Forms.Panel();
            this.textBoxAddPostage3AmountValue = new System.Windows.Forms.TextBox();
            this.labelAddPostage3Cents = new System.Windows.Forms.Label();
            this.labelAddPostage3Symbol = new System.Windows.Forms.Label();
            this.label105 = new System.Windows.Forms.Label();
            this.label109 = new System.Windows.Forms.Label();
            this.label111 = new System.Windows.Forms.Label();
            this.labelAddPostage3CreditValue = new System.Windows.Forms.Label();
            this.labelAddPostage3PrepaidBalanceValue = new System.Windows.Forms.Label();
            this.label110 = new System.Windows.Forms.Label();
            this.labelAddPostage3PrepaidBalance = new System.Windows.Forms.Label();
            this.label112 = new System.Windows.Forms.Label();
            this.label113 = new System.Windows.Forms.Label();
            this.panelAddPostage4 = new System.Windows.Forms.Panel();
            this.label114 = new System.Windows.Forms.Label();
            this.labelAddPostage4Amount = new System.Windows.Forms.Label();
            this.labelCTANext = new System.Windows.Forms.Label();
            this.labelCTAClick = new System.Windows.Forms.Label();
            this.label124 = new System.Windows.Forms.Label();
            this.panelInstallationCompleteForUK = new System.Windows.Forms.Panel();
            this.linkLabelLandingToPB = new System.Windows.Forms.LinkLabel();
            this.label115 = new System.Windows.Forms.Label();
            this.label116 = new System.Windows.Forms.Label();
            this.labelLandingToPB = new System.Windows.Forms.Label();
            this.labelProductNameForUK = new System.Windows.Forms.Label();
            this.label119 = new System.Windows.Forms.Label();
            this.panelConnectMeter1 = new System.Windows.Forms.Panel();
            this.labelCom_CMC_1_4 = new System.Windows.Forms.Label();
            this.labelCom_CMC_1_3 = new System.Windows.Forms.Label();
            this.labelCom_CMC_1_2 = new System.Windows.Forms.Label();
            this.labelCom_CMC_1_1 = new System.Windows.Forms.Label();
            this.panelConnectMeter2 = new System.Windows.Forms.Panel();
            this.labelCom_CMC_2_2 = new System.Windows.Forms.TextBox();
            this.labelCom_CMC_2_4 = new System.Windows.Forms.Label();
            this.labelCom_CMC_2_3 = new System.Windows.Forms.Label();
            this.labelCom_CMC_2_1 = new System.Windows.Forms.Label();
            this.panelInstallationCompleteForSimple = new System.Windows.Forms.Panel();
            this.labelCom_FI_2 = new System.Windows.Forms.TextBox();
            this.checkBoxCom_ICForSimpleUserGuide = new System.Windows.Forms.CheckBox();
            this.labelCom_ICForSimpleUserGuide = new System.Windows.Forms.Label();
            this.labelCom_FI_1 = new System.Windows.Forms.Label();
            this.labelCom_FI_4 = new System.Windows.Forms.Label();
            this.labelCom_FI_3 = new System.Windows.Forms.Label();
            this.panelConnectMeterAttachScale = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallSoftware)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMeterConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallInk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddPostageToMeter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInitializeMeter)).BeginInit();
            this.panelCheckMeterConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeterDetected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingForMeter)).BeginInit();
            this.panelInstallInk1.SuspendLayout();
            this.panelInstallInk2.SuspendLayout();
            this.panelInstallInk3.SuspendLayout();
            this.panelInstallInk4.SuspendLayout();
            this.panelInstallInk5.SuspendLayout();
            this.panelInstallInk6.SuspendLayout();
            this.panelInstallInk0.SuspendLayout();
            this.panelInstallInk8.SuspendLayout();
            this.panelInstallInk9.SuspendLayout();
            this.panelInstallInk10.SuspendLayout();
            this.panelInstallationCompleteFullUI.SuspendLayout();
            this.panelServiceDialogInstallAndTestInk.SuspendLayout();
            this.panelServiceDialogAssemble.SuspendLayout();
            this.panelInstallInk12.SuspendLayout();
            this.panelInitializeMeter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFinishingUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdatingMeter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingForUpdates)).BeginInit();
            this.panelAddPostage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxComplete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddingPostage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingBalabce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingInternetConnection)).BeginInit();
            this.panelInstallInk7.SuspendLayout();
            this.panelInstallInk11.SuspendLayout();
            this.panelInkExtra.SuspendLayout();
            this.panelInstallationCompleteProxyOnly.SuspendLayout();
            this.panelSelectLanguage.SuspendLayout();
            this.panelInstallationCompleteProxyOnlyNoDemos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallationCompleteProxyOnlyNoDemos)).BeginInit();
            this.panelInstallationCompleteFullUINoDemos.SuspendLayout();
            this.panelCheckInternetConnection1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CPBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CIC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckInternetConnection)).BeginInit();
            this.panelAddPostage2.SuspendLayout();
            this.panelAddPostage3.SuspendLayout();
            this.panelAddPostage3EnterAmount.SuspendLayout();
            this.panelAddPostage4.SuspendLayout();
            this.panelInstallationCompleteForUK.SuspendLayout();
            this.panelConnectMeter1.SuspendLayout();
            this.panelConnectMeter2.SuspendLayout();
            this.panelInstallationCompleteForSimple.SuspendLayout();
            this.panelConnectMeterAttachScale.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCom_InstallFiles
            // 
            this.labelCom_InstallFiles.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCom_InstallFiles, "labelCom_InstallFiles");
            this.labelCom_InstallFiles.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCom_InstallFiles.Name = "labelCom_InstallFiles";
            // 
            // labelCom_CheckMeterConnections
            // 
            this.labelCom_CheckMeterConnections.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCom_CheckMeterConnections, "labelCom_CheckMeterConnections");
            this.labelCom_CheckMeterConnections.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.labelCom_CheckMeterConnections.Name = "labelCom_CheckMeterConnections";
            // 
            // labelCom_InstallandTestInk
            // 
            this.labelCom_InstallandTestInk.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCom_InstallandTestInk, "labelCom_InstallandTestInk");
            this.labelCom_InstallandTestInk.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.labelCom_InstallandTestInk.Name = "labelCom_InstallandTestInk";
            // 
            // labelCom_AddPostageToMeter
            // 
            this.labelCom_AddPostageToMeter.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCom_AddPostageToMeter, "labelCom_AddPostageToMeter");
            this.labelCom_AddPostageToMeter.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.labelCom_AddPostageToMeter.Name = "labelCom_AddPostageToMeter";
            // 
            // labelCom_InitializeMeter
            // 
            this.labelCom_InitializeMeter.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCom_InitializeMeter, "labelCom_InitializeMeter");
            this.labelCom_InitializeMeter.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.labelCom_InitializeMeter.Name = "labelCom_InitializeMeter";
            // 
            // pictureBoxInstallSoftware
            // 
            this.pictureBoxInstallSoftware.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxInstallSoftware.ErrorImage = null;
            resources.ApplyResources(this.pictureBoxInstallSoftware, "pictureBoxInstallSoftware");
            this.pictureBoxInstallSoftware.InitialImage = null;
            this.pictureBoxInstallSoftware.Name = "pictureBoxInstallSoftware";
            this.pictureBoxInstallSoftware.TabStop = false;
            // 
            // pictureBoxCheckMeterConnections
            // 
            this.pictureBoxCheckMeterConnections.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxCheckMeterConnections.ErrorImage = null;
            resources.ApplyResources(this.pictureBoxCheckMeterConnections, "pictureBoxCheckMeterConnections");
            this.pictureBoxCheckMeterConnections.InitialImage = null;
            this.pictureBoxCheckMeterConnections.Name = "pictureBoxCheckMeterConnections";
            this.pictureBoxCheckMeterConnections.TabStop = false;
            // 
            // pictureBoxInstallInk
            // 
            this.pictureBoxInstallInk.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxInstallInk.ErrorImage = null;
            resources.ApplyResources(this.pictureBoxInstallInk, "pictureBoxInstallInk");
            this.pictureBoxInstallInk.InitialImage = null;
            this.pictureBoxInstallInk.Name = "pictureBoxInstallInk";
            this.pictureBoxInstallInk.TabStop = false;
            // 
            // pictureBoxAddPostageToMeter
            // 
            this.pictureBoxAddPostageToMeter.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAddPostageToMeter.ErrorImage = null;
            resources.ApplyResources(this.pictureBoxAddPostageToMeter, "pictureBoxAddPostageToMeter");
            this.pictureBoxAddPostageToMeter.InitialImage = null;
            this.pictureBoxAddPostageToMeter.Name = "pictureBoxAddPostageToMeter";
            this.pictureBoxAddPostageToMeter.TabStop = false;
            // 
            // pictureBoxInitializeMeter
            // 
            this.pictureBoxInitializeMeter.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxInitializeMeter.ErrorImage = null;
            resources.ApplyResources(this.pictureBoxInitializeMeter, "pictureBoxInitializeMeter");
            this.pictureBoxInitializeMeter.InitialImage = null;
            this.pictureBoxInitializeMeter.Name = "pictureBoxInitializeMeter";
            this.pictureBoxInitializeMeter.TabStop = false;
            // 
            // panelCheckMeterConnection
            // 
            resources.ApplyResources(this.panelCheckMeterConnection, "panelCheckMeterConnection");
            this.panelCheckMeterConnection.BackColor = System.Drawing.Color.White;
            this.panelCheckMeterConnection.Controls.Add(this.labelCom_CMC_3_Next);
            this.panelCheckMeterConnection.Controls.Add(this.labelCom_CMC_3_Continue);
            this.panelCheckMeterConnection.Controls.Add(this.labelCom_CMC_3_Wait);
            this.panelCheckMeterConnection.Controls.Add(this.pictureBoxMeterDetected);
            this.panelCheckMeterConnection.Controls.Add(this.pictureBoxCheckingForMeter);
            this.panelCheckMeterConnection.Controls.Add(this.labelCom_CMC_3_3);
            this.panelCheckMeterConnection.Controls.Add(this.labelCom_CMC_3_2);
            this.panelCheckMeterConnection.Controls.Add(this.labelCom_CMC_3_MeterDetected);
            this.panelCheckMeterConnection.Controls.Add(this.labelCom_CMC_3_1);
            this.panelCheckMeterConnection.Name = "panelCheckMeterConnection";
            // 
            // labelCom_CMC_3_Next
            // 
            resources.ApplyResources(this.labelCom_CMC_3_Next, "labelCom_CMC_3_Next");
            this.labelCom_CMC_3_Next.Name = "labelCom_CMC_3_Next";
            // 
            // labelCom_CMC_3_Continue
            // 
            resources.ApplyResources(this.labelCom_CMC_3_Continue, "labelCom_CMC_3_Continue");
            this.labelCom_CMC_3_Continue.Name = "labelCom_CMC_3_Continue";
            // 
            // labelCom_CMC_3_Wait
            // 
            resources.ApplyResources(this.labelCom_CMC_3_Wait, "labelCom_CMC_3_Wait");
            this.labelCom_CMC_3_Wait.Name = "labelCom_CMC_3_Wait";
            // 
            // pictureBoxMeterDetected
            // 
            resources.ApplyResources(this.pictureBoxMeterDetected, "pictureBoxMeterDetected");
            this.pictureBoxMeterDetected.Name = "pictureBoxMeterDetected";
            this.pictureBoxMeterDetected.TabStop = false;
            // 
            // pictureBoxCheckingForMeter
            // 
            resources.ApplyResources(this.pictureBoxCheckingForMeter, "pictureBoxCheckingForMeter");
            this.pictureBoxCheckingForMeter.Name = "pictureBoxCheckingForMeter";
            this.pictureBoxCheckingForMeter.TabStop = false;
            // 
            // labelCom_CMC_3_3
            // 
            resources.ApplyResources(this.labelCom_CMC_3_3, "labelCom_CMC_3_3");
            this.labelCom_CMC_3_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.labelCom_CMC_3_3.Name = "labelCom_CMC_3_3";
            // 
            // labelCom_CMC_3_2
            // 
            resources.ApplyResources(this.labelCom_CMC_3_2, "labelCom_CMC_3_2");
            this.labelCom_CMC_3_2.Name = "labelCom_CMC_3_2";
            // 
            // labelCom_CMC_3_MeterDetected
            // 
            resources.ApplyResources(this.labelCom_CMC_3_MeterDetected, "labelCom_CMC_3_MeterDetected");
            this.labelCom_CMC_3_MeterDetected.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.labelCom_CMC_3_MeterDetected.Name = "labelCom_CMC_3_MeterDetected";
            // 
            // labelCom_CMC_3_1
            // 
            resources.ApplyResources(this.labelCom_CMC_3_1, "labelCom_CMC_3_1");
            this.labelCom_CMC_3_1.Name = "labelCom_CMC_3_1";
            // 
            // panelInstallInk1
            // 
            resources.ApplyResources(this.panelInstallInk1, "panelInstallInk1");
            this.panelInstallInk1.Controls.Add(this.label53);
            this.panelInstallInk1.Controls.Add(this.label55);
            this.panelInstallInk1.Controls.Add(this.labelInk1);
            this.panelInstallInk1.Name = "panelInstallInk1";
            // 
            // label53
            // 
            this.label53.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // label55
            // 
            this.label55.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // labelInk1
            // 
            this.labelInk1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelInk1, "labelInk1");
            this.labelInk1.Name = "labelInk1";
            // 
            // panelInstallInk2
            // 
            resources.ApplyResources(this.panelInstallInk2, "panelInstallInk2");
            this.panelInstallInk2.Controls.Add(this.label49);
            this.panelInstallInk2.Controls.Add(this.label2);
            this.panelInstallInk2.Controls.Add(this.label19);
            this.panelInstallInk2.Controls.Add(this.labelInk2);
            this.panelInstallInk2.Name = "panelInstallInk2";
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // labelInk2
            // 
            this.labelInk2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelInk2, "labelInk2");
            this.labelInk2.Name = "labelInk2";
            // 
            // panelInstallInk3
            // 
            resources.ApplyResources(this.panelInstallInk3, "panelInstallInk3");
            this.panelInstallInk3.Controls.Add(this.label48);
            this.panelInstallInk3.Controls.Add(this.label22);
            this.panelInstallInk3.Controls.Add(this.labelInk3);
            this.panelInstallInk3.Name = "panelInstallInk3";
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // labelInk3
            // 
            this.labelInk3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelInk3, "labelInk3");
            this.labelInk3.Name = "labelInk3";
            // 
            // panelInstallInk4
            // 
            resources.ApplyResources(this.panelInstallInk4, "panelInstallInk4");
            this.panelInstallInk4.Controls.Add(this.label47);
            this.panelInstallInk4.Controls.Add(this.label25);
            this.panelInstallInk4.Controls.Add(this.label24);
            this.panelInstallInk4.Controls.Add(this.labelInk4);
            this.panelInstallInk4.Name = "panelInstallInk4";
            // 
            // label47
            // 
            this.label47.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // labelInk4
            // 
            this.labelInk4.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelInk4, "labelInk4");
            this.labelInk4.Name = "labelInk4";
            // 
            // panelInstallInk5
            // 
            resources.ApplyResources(this.panelInstallInk5, "panelInstallInk5");
            this.panelInstallInk5.Controls.Add(this.label45);
            this.panelInstallInk5.Controls.Add(this.label3);
            this.panelInstallInk5.Controls.Add(this.labelInk5);
            this.panelInstallInk5.Name = "panelInstallInk5";
            // 
            // label45
            // 
            this.label45.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelInk5
            // 
            this.labelInk5.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelInk5, "labelInk5");
            this.labelInk5.Name = "labelInk5";
            // 
            // panelInstallInk6
            // 
            resources.ApplyResources(this.panelInstallInk6, "panelInstallInk6");
            this.panelInstallInk6.Controls.Add(this.label21);
            this.panelInstallInk6.Controls.Add(this.label31);
            this.panelInstallInk6.Controls.Add(this.label17);
            this.panelInstallInk6.Controls.Add(this.labelInk6);
            this.panelInstallInk6.Name = "panelInstallInk6";
            this.panelInstallInk6.Paint += new System.Windows.Forms.PaintEventHandler(this.panelInstallInk6_Paint);
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // labelInk6
            // 
            this.labelInk6.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelInk6, "labelInk6");
            this.labelInk6.Name = "labelInk6";
            // 
            // panelInstallInk0
            // 
            resources.ApplyResources(this.panelInstallInk0, "panelInstallInk0");
            this.panelInstallInk0.BackColor = System.Drawing.Color.White;
            this.panelInstallInk0.Controls.Add(this.lblNext0);
            this.panelInstallInk0.Controls.Add(this.lblContinue0);
            this.panelInstallInk0.Controls.Add(this.label33);
            this.panelInstallInk0.Controls.Add(this.label9);
            this.panelInstallInk0.Name = "panelInstallInk0";
            // 
            // lblNext0
            // 
            resources.ApplyResources(this.lblNext0, "lblNext0");
            this.lblNext0.Name = "lblNext0";
            // 
            // lblContinue0
            // 
            resources.ApplyResources(this.lblContinue0, "lblContinue0");
            this.lblContinue0.Name = "lblContinue0";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.MediumBlue;
            this.label9.Name = "label9";
            // 
            // panelInstallInk8
            // 
            resources.ApplyResources(this.panelInstallInk8, "panelInstallInk8");
            this.panelInstallInk8.BackColor = System.Drawing.Color.White;
            this.panelInstallInk8.Controls.Add(this.k700ButtonInkNo);
            this.panelInstallInk8.Controls.Add(this.k700ButtonInkYes);
            this.panelInstallInk8.Controls.Add(this.labelInk7);
            this.panelInstallInk8.Controls.Add(this.label10);
            this.panelInstallInk8.Name = "panelInstallInk8";
            // 
            // k700ButtonInkNo
            // 
            this.k700ButtonInkNo.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonInkNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonInkNo.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonInkNo.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonInkNo.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonInkNo, "k700ButtonInkNo");
            this.k700ButtonInkNo.ForeColor = System.Drawing.Color.White;
            this.k700ButtonInkNo.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonInkNo.Name = "k700ButtonInkNo";
            this.k700ButtonInkNo.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonInkNo.ButtonClick += new System.EventHandler(this.k700ButtonInkNo_ButtonClick);
            // 
            // k700ButtonInkYes
            // 
            this.k700ButtonInkYes.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonInkYes.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonInkYes.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonInkYes.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonInkYes.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonInkYes, "k700ButtonInkYes");
            this.k700ButtonInkYes.ForeColor = System.Drawing.Color.White;
            this.k700ButtonInkYes.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonInkYes.Name = "k700ButtonInkYes";
            this.k700ButtonInkYes.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonInkYes.ButtonClick += new System.EventHandler(this.k700ButtonInkYes_ButtonClick);
            // 
            // labelInk7
            // 
            resources.ApplyResources(this.labelInk7, "labelInk7");
            this.labelInk7.Name = "labelInk7";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.MediumBlue;
            this.label10.Name = "label10";
            // 
            // panelInstallInk9
            // 
            resources.ApplyResources(this.panelInstallInk9, "panelInstallInk9");
            this.panelInstallInk9.BackColor = System.Drawing.Color.White;
            this.panelInstallInk9.Controls.Add(this.label6);
            this.panelInstallInk9.Controls.Add(this.label29);
            this.panelInstallInk9.Name = "panelInstallInk9";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label6.Name = "label6";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // panelInstallInk10
            // 
            resources.ApplyResources(this.panelInstallInk10, "panelInstallInk10");
            this.panelInstallInk10.Controls.Add(this.label13);
            this.panelInstallInk10.Controls.Add(this.label12);
            this.panelInstallInk10.Name = "panelInstallInk10";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // panelInstallationCompleteFullUI
            // 
            resources.ApplyResources(this.panelInstallationCompleteFullUI, "panelInstallationCompleteFullUI");
            this.panelInstallationCompleteFullUI.BackColor = System.Drawing.SystemColors.Window;
            this.panelInstallationCompleteFullUI.Controls.Add(this.checkBoxICFullUIUserGuide);
            this.panelInstallationCompleteFullUI.Controls.Add(this.labelICFullUIUserGuide);
            this.panelInstallationCompleteFullUI.Controls.Add(this.radioButtonUseFullUI);
            this.panelInstallationCompleteFullUI.Controls.Add(this.radioButtonLearnFullUI);
            this.panelInstallationCompleteFullUI.Controls.Add(this.label54);
            this.panelInstallationCompleteFullUI.Controls.Add(this.label32);
            this.panelInstallationCompleteFullUI.Controls.Add(this.label30);
            this.panelInstallationCompleteFullUI.Controls.Add(this.labelProductNameFullUI);
            this.panelInstallationCompleteFullUI.Controls.Add(this.label18);
            this.panelInstallationCompleteFullUI.Name = "panelInstallationCompleteFullUI";
            // 
            // checkBoxICFullUIUserGuide
            // 
            resources.ApplyResources(this.checkBoxICFullUIUserGuide, "checkBoxICFullUIUserGuide");
            this.checkBoxICFullUIUserGuide.Name = "checkBoxICFullUIUserGuide";
            this.checkBoxICFullUIUserGuide.UseVisualStyleBackColor = true;
            this.checkBoxICFullUIUserGuide.CheckedChanged += new System.EventHandler(this.checkBoxICUserGuide_CheckedChanged);
            // 
            // labelICFullUIUserGuide
            // 
            resources.ApplyResources(this.labelICFullUIUserGuide, "labelICFullUIUserGuide");
            this.labelICFullUIUserGuide.Name = "labelICFullUIUserGuide";
            this.labelICFullUIUserGuide.UseMnemonic = false;
            // 
            // radioButtonUseFullUI
            // 
            this.radioButtonUseFullUI.Checked = true;
            resources.ApplyResources(this.radioButtonUseFullUI, "radioButtonUseFullUI");
            this.radioButtonUseFullUI.Name = "radioButtonUseFullUI";
            this.radioButtonUseFullUI.TabStop = true;
            this.radioButtonUseFullUI.UseVisualStyleBackColor = true;
            this.radioButtonUseFullUI.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // radioButtonLearnFullUI
            // 
            resources.ApplyResources(this.radioButtonLearnFullUI, "radioButtonLearnFullUI");
            this.radioButtonLearnFullUI.Name = "radioButtonLearnFullUI";
            this.radioButtonLearnFullUI.UseVisualStyleBackColor = true;
            this.radioButtonLearnFullUI.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            this.label30.UseMnemonic = false;
            // 
            // labelProductNameFullUI
            // 
            resources.ApplyResources(this.labelProductNameFullUI, "labelProductNameFullUI");
            this.labelProductNameFullUI.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelProductNameFullUI.Name = "labelProductNameFullUI";
            this.labelProductNameFullUI.UseMnemonic = false;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // panelServiceDialogInstallAndTestInk
            // 
            resources.ApplyResources(this.panelServiceDialogInstallAndTestInk, "panelServiceDialogInstallAndTestInk");
            this.panelServiceDialogInstallAndTestInk.BackColor = System.Drawing.Color.White;
            this.panelServiceDialogInstallAndTestInk.Controls.Add(this.label1);
            this.panelServiceDialogInstallAndTestInk.Controls.Add(this.label67);
            this.panelServiceDialogInstallAndTestInk.Controls.Add(this.label68);
            this.panelServiceDialogInstallAndTestInk.Controls.Add(this.label71);
            this.panelServiceDialogInstallAndTestInk.Controls.Add(this.label72);
            this.panelServiceDialogInstallAndTestInk.Controls.Add(this.label75);
            this.panelServiceDialogInstallAndTestInk.Name = "panelServiceDialogInstallAndTestInk";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.label1.Name = "label1";
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.label67.Name = "label67";
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.label68.Name = "label68";
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            // 
            // label72
            // 
            resources.ApplyResources(this.label72, "label72");
            this.label72.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.label72.Name = "label72";
            // 
            // label75
            // 
            resources.ApplyResources(this.label75, "label75");
            this.label75.Name = "label75";
            // 
            // panelServiceDialogAssemble
            // 
            resources.ApplyResources(this.panelServiceDialogAssemble, "panelServiceDialogAssemble");
            this.panelServiceDialogAssemble.BackColor = System.Drawing.Color.White;
            this.panelServiceDialogAssemble.Controls.Add(this.label66);
            this.panelServiceDialogAssemble.Controls.Add(this.label70);
            this.panelServiceDialogAssemble.Controls.Add(this.label73);
            this.panelServiceDialogAssemble.Controls.Add(this.label74);
            this.panelServiceDialogAssemble.Name = "panelServiceDialogAssemble";
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.label66.Name = "label66";
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            // 
            // label73
            // 
            resources.ApplyResources(this.label73, "label73");
            this.label73.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.label73.Name = "label73";
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            // 
            // panelInstallInk12
            // 
            resources.ApplyResources(this.panelInstallInk12, "panelInstallInk12");
            this.panelInstallInk12.BackColor = System.Drawing.Color.White;
            this.panelInstallInk12.Controls.Add(this.labelTestPrintNotOK);
            this.panelInstallInk12.Controls.Add(this.labelTestPrintOK);
            this.panelInstallInk12.Controls.Add(this.k700ButtonNo2);
            this.panelInstallInk12.Controls.Add(this.k700ButtonYes2);
            this.panelInstallInk12.Controls.Add(this.label15);
            this.panelInstallInk12.Controls.Add(this.label14);
            this.panelInstallInk12.Name = "panelInstallInk12";
            // 
            // labelTestPrintNotOK
            // 
            resources.ApplyResources(this.labelTestPrintNotOK, "labelTestPrintNotOK");
            this.labelTestPrintNotOK.Name = "labelTestPrintNotOK";
            // 
            // labelTestPrintOK
            // 
            resources.ApplyResources(this.labelTestPrintOK, "labelTestPrintOK");
            this.labelTestPrintOK.Name = "labelTestPrintOK";
            // 
            // k700ButtonNo2
            // 
            this.k700ButtonNo2.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonNo2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonNo2.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonNo2.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonNo2.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonNo2, "k700ButtonNo2");
            this.k700ButtonNo2.ForeColor = System.Drawing.Color.White;
            this.k700ButtonNo2.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonNo2.Name = "k700ButtonNo2";
            this.k700ButtonNo2.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonNo2.ButtonClick += new System.EventHandler(this.OnTestPrintOk);
            // 
            // k700ButtonYes2
            // 
            this.k700ButtonYes2.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonYes2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonYes2.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonYes2.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonYes2.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonYes2, "k700ButtonYes2");
            this.k700ButtonYes2.ForeColor = System.Drawing.Color.White;
            this.k700ButtonYes2.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonYes2.Name = "k700ButtonYes2";
            this.k700ButtonYes2.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonYes2.ButtonClick += new System.EventHandler(this.OnTestPrintOk);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // panelInitializeMeter
            // 
            resources.ApplyResources(this.panelInitializeMeter, "panelInitializeMeter");
            this.panelInitializeMeter.BackColor = System.Drawing.Color.White;
            this.panelInitializeMeter.Controls.Add(this.label26);
            this.panelInitializeMeter.Controls.Add(this.pictureBoxFinishingUp);
            this.panelInitializeMeter.Controls.Add(this.pictureBoxUpdatingMeter);
            this.panelInitializeMeter.Controls.Add(this.pictureBoxCheckingForUpdates);
            this.panelInitializeMeter.Controls.Add(this.labelFinishingUp);
            this.panelInitializeMeter.Controls.Add(this.labelUpdatingMeter);
            this.panelInitializeMeter.Controls.Add(this.labelCheckingForUpdates);
            this.panelInitializeMeter.Controls.Add(this.label27);
            this.panelInitializeMeter.Controls.Add(this.labelChecking);
            this.panelInitializeMeter.Controls.Add(this.labelUpdateMeter);
            this.panelInitializeMeter.Name = "panelInitializeMeter";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // pictureBoxFinishingUp
            // 
            resources.ApplyResources(this.pictureBoxFinishingUp, "pictureBoxFinishingUp");
            this.pictureBoxFinishingUp.Name = "pictureBoxFinishingUp";
            this.pictureBoxFinishingUp.TabStop = false;
            // 
            // pictureBoxUpdatingMeter
            // 
            resources.ApplyResources(this.pictureBoxUpdatingMeter, "pictureBoxUpdatingMeter");
            this.pictureBoxUpdatingMeter.Name = "pictureBoxUpdatingMeter";
            this.pictureBoxUpdatingMeter.TabStop = false;
            // 
            // pictureBoxCheckingForUpdates
            // 
            resources.ApplyResources(this.pictureBoxCheckingForUpdates, "pictureBoxCheckingForUpdates");
            this.pictureBoxCheckingForUpdates.Name = "pictureBoxCheckingForUpdates";
            this.pictureBoxCheckingForUpdates.TabStop = false;
            // 
            // labelFinishingUp
            // 
            resources.ApplyResources(this.labelFinishingUp, "labelFinishingUp");
            this.labelFinishingUp.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelFinishingUp.Name = "labelFinishingUp";
            // 
            // labelUpdatingMeter
            // 
            resources.ApplyResources(this.labelUpdatingMeter, "labelUpdatingMeter");
            this.labelUpdatingMeter.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelUpdatingMeter.Name = "labelUpdatingMeter";
            // 
            // labelCheckingForUpdates
            // 
            resources.ApplyResources(this.labelCheckingForUpdates, "labelCheckingForUpdates");
            this.labelCheckingForUpdates.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelCheckingForUpdates.Name = "labelCheckingForUpdates";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // labelChecking
            // 
            resources.ApplyResources(this.labelChecking, "labelChecking");
            this.labelChecking.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelChecking.Name = "labelChecking";
            // 
            // labelUpdateMeter
            // 
            resources.ApplyResources(this.labelUpdateMeter, "labelUpdateMeter");
            this.labelUpdateMeter.Name = "labelUpdateMeter";
            // 
            // panelAddPostage1
            // 
            resources.ApplyResources(this.panelAddPostage1, "panelAddPostage1");
            this.panelAddPostage1.BackColor = System.Drawing.Color.White;
            this.panelAddPostage1.Controls.Add(this.k700ButtonSkip);
            this.panelAddPostage1.Controls.Add(this.k700ButtonPrintReceipt);
            this.panelAddPostage1.Controls.Add(this.labelRefillMessage2);
            this.panelAddPostage1.Controls.Add(this.lblAddPostageNote);
            this.panelAddPostage1.Controls.Add(this.labelRefillMessage1);
            this.panelAddPostage1.Controls.Add(this.labelRefillAmount);
            this.panelAddPostage1.Controls.Add(this.labelPleaseWait);
            this.panelAddPostage1.Controls.Add(this.labelAddingPostage);
            this.panelAddPostage1.Controls.Add(this.pictureBoxComplete);
            this.panelAddPostage1.Controls.Add(this.pictureBoxAddingPostage);
            this.panelAddPostage1.Controls.Add(this.pictureBoxCheckingBalabce);
            this.panelAddPostage1.Controls.Add(this.pictureBoxCheckingInternetConnection);
            this.panelAddPostage1.Controls.Add(this.labelComplete);
            this.panelAddPostage1.Controls.Add(this.label58);
            this.panelAddPostage1.Controls.Add(this.labelAddPostage);
            this.panelAddPostage1.Controls.Add(this.label16);
            this.panelAddPostage1.Controls.Add(this.label11);
            this.panelAddPostage1.Controls.Add(this.labelAddingPostageError);
            this.panelAddPostage1.Name = "panelAddPostage1";
            // 
            // k700ButtonSkip
            // 
            this.k700ButtonSkip.BackColor = System.Drawing.Color.Transparent;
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
            this.k700ButtonPrintReceipt.BackColor = System.Drawing.Color.Transparent;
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
            // labelRefillMessage2
            // 
            resources.ApplyResources(this.labelRefillMessage2, "labelRefillMessage2");
            this.labelRefillMessage2.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelRefillMessage2.Name = "labelRefillMessage2";
            // 
            // lblAddPostageNote
            // 
            resources.ApplyResources(this.lblAddPostageNote, "lblAddPostageNote");
            this.lblAddPostageNote.Name = "lblAddPostageNote";
            // 
            // labelRefillMessage1
            // 
            resources.ApplyResources(this.labelRefillMessage1, "labelRefillMessage1");
            this.labelRefillMessage1.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelRefillMessage1.Name = "labelRefillMessage1";
            // 
            // labelRefillAmount
            // 
            resources.ApplyResources(this.labelRefillAmount, "labelRefillAmount");
            this.labelRefillAmount.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelRefillAmount.Name = "labelRefillAmount";
            // 
            // labelPleaseWait
            // 
            resources.ApplyResources(this.labelPleaseWait, "labelPleaseWait");
            this.labelPleaseWait.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelPleaseWait.Name = "labelPleaseWait";
            // 
            // labelAddingPostage
            // 
            resources.ApplyResources(this.labelAddingPostage, "labelAddingPostage");
            this.labelAddingPostage.Name = "labelAddingPostage";
            // 
            // pictureBoxComplete
            // 
            resources.ApplyResources(this.pictureBoxComplete, "pictureBoxComplete");
            this.pictureBoxComplete.Name = "pictureBoxComplete";
            this.pictureBoxComplete.TabStop = false;
            // 
            // pictureBoxAddingPostage
            // 
            resources.ApplyResources(this.pictureBoxAddingPostage, "pictureBoxAddingPostage");
            this.pictureBoxAddingPostage.Name = "pictureBoxAddingPostage";
            this.pictureBoxAddingPostage.TabStop = false;
            // 
            // pictureBoxCheckingBalabce
            // 
            resources.ApplyResources(this.pictureBoxCheckingBalabce, "pictureBoxCheckingBalabce");
            this.pictureBoxCheckingBalabce.Name = "pictureBoxCheckingBalabce";
            this.pictureBoxCheckingBalabce.TabStop = false;
            // 
            // pictureBoxCheckingInternetConnection
            // 
            resources.ApplyResources(this.pictureBoxCheckingInternetConnection, "pictureBoxCheckingInternetConnection");
            this.pictureBoxCheckingInternetConnection.Name = "pictureBoxCheckingInternetConnection";
            this.pictureBoxCheckingInternetConnection.TabStop = false;
            // 
            // labelComplete
            // 
            resources.ApplyResources(this.labelComplete, "labelComplete");
            this.labelComplete.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelComplete.Name = "labelComplete";
            // 
            // label58
            // 
            resources.ApplyResources(this.label58, "label58");
            this.label58.ForeColor = System.Drawing.Color.MediumBlue;
            this.label58.Name = "label58";
            // 
            // labelAddPostage
            // 
            resources.ApplyResources(this.labelAddPostage, "labelAddPostage");
            this.labelAddPostage.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelAddPostage.Name = "labelAddPostage";
            this.labelAddPostage.Tag = "Adding #Amount# Postage";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.MediumBlue;
            this.label16.Name = "label16";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // labelAddingPostageError
            // 
            resources.ApplyResources(this.labelAddingPostageError, "labelAddingPostageError");
            this.labelAddingPostageError.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelAddingPostageError.Name = "labelAddingPostageError";
            // 
            // panelInstallInk7
            // 
            resources.ApplyResources(this.panelInstallInk7, "panelInstallInk7");
            this.panelInstallInk7.BackColor = System.Drawing.SystemColors.Window;
            this.panelInstallInk7.Controls.Add(this.label5);
            this.panelInstallInk7.Controls.Add(this.label4);
            this.panelInstallInk7.Name = "panelInstallInk7";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // timerProgress
            // 
            this.timerProgress.Interval = 500;
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // panelInstallInk11
            // 
            resources.ApplyResources(this.panelInstallInk11, "panelInstallInk11");
            this.panelInstallInk11.BackColor = System.Drawing.SystemColors.Window;
            this.panelInstallInk11.Controls.Add(this.label7);
            this.panelInstallInk11.Name = "panelInstallInk11";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // labelProgress
            // 
            this.labelProgress.BackColor = System.Drawing.SystemColors.Window;
            this.labelProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelProgress, "labelProgress");
            this.labelProgress.Name = "labelProgress";
            // 
            // labelElapsedTime
            // 
            resources.ApplyResources(this.labelElapsedTime, "labelElapsedTime");
            this.labelElapsedTime.BackColor = System.Drawing.SystemColors.Window;
            this.labelElapsedTime.Name = "labelElapsedTime";
            // 
            // labelCom_Steps
            // 
            this.labelCom_Steps.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCom_Steps, "labelCom_Steps");
            this.labelCom_Steps.Name = "labelCom_Steps";
            // 
            // panelInkExtra
            // 
            resources.ApplyResources(this.panelInkExtra, "panelInkExtra");
            this.panelInkExtra.BackColor = System.Drawing.Color.White;
            this.panelInkExtra.Controls.Add(this.label56);
            this.panelInkExtra.Controls.Add(this.label57);
            this.panelInkExtra.Controls.Add(this.label59);
            this.panelInkExtra.Controls.Add(this.label60);
            this.panelInkExtra.Name = "panelInkExtra";
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.ForeColor = System.Drawing.Color.MediumBlue;
            this.label60.Name = "label60";
            // 
            // panelInstallationCompleteProxyOnly
            // 
            resources.ApplyResources(this.panelInstallationCompleteProxyOnly, "panelInstallationCompleteProxyOnly");
            this.panelInstallationCompleteProxyOnly.BackColor = System.Drawing.SystemColors.Window;
            this.panelInstallationCompleteProxyOnly.Controls.Add(this.checkBoxICProxyOnlyUserGuide);
            this.panelInstallationCompleteProxyOnly.Controls.Add(this.labelICProxyOnlyUserGuide);
            this.panelInstallationCompleteProxyOnly.Controls.Add(this.radioButtonViewProxyOnly);
            this.panelInstallationCompleteProxyOnly.Controls.Add(this.radioButtonLearnProxyOnly);
            this.panelInstallationCompleteProxyOnly.Controls.Add(this.label61);
            this.panelInstallationCompleteProxyOnly.Controls.Add(this.label62);
            this.panelInstallationCompleteProxyOnly.Controls.Add(this.label63);
            this.panelInstallationCompleteProxyOnly.Controls.Add(this.labelProductNameProxyOnly);
            this.panelInstallationCompleteProxyOnly.Controls.Add(this.label65);
            this.panelInstallationCompleteProxyOnly.Name = "panelInstallationCompleteProxyOnly";
            // 
            // checkBoxICProxyOnlyUserGuide
            // 
            resources.ApplyResources(this.checkBoxICProxyOnlyUserGuide, "checkBoxICProxyOnlyUserGuide");
            this.checkBoxICProxyOnlyUserGuide.Name = "checkBoxICProxyOnlyUserGuide";
            this.checkBoxICProxyOnlyUserGuide.UseVisualStyleBackColor = true;
            this.checkBoxICProxyOnlyUserGuide.CheckedChanged += new System.EventHandler(this.checkBoxICUserGuide_CheckedChanged);
            // 
            // labelICProxyOnlyUserGuide
            // 
            resources.ApplyResources(this.labelICProxyOnlyUserGuide, "labelICProxyOnlyUserGuide");
            this.labelICProxyOnlyUserGuide.Name = "labelICProxyOnlyUserGuide";
            this.labelICProxyOnlyUserGuide.UseMnemonic = false;
            // 
            // radioButtonViewProxyOnly
            // 
            this.radioButtonViewProxyOnly.Checked = true;
            resources.ApplyResources(this.radioButtonViewProxyOnly, "radioButtonViewProxyOnly");
            this.radioButtonViewProxyOnly.Name = "radioButtonViewProxyOnly";
            this.radioButtonViewProxyOnly.TabStop = true;
            this.radioButtonViewProxyOnly.UseVisualStyleBackColor = true;
            this.radioButtonViewProxyOnly.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // radioButtonLearnProxyOnly
            // 
            resources.ApplyResources(this.radioButtonLearnProxyOnly, "radioButtonLearnProxyOnly");
            this.radioButtonLearnProxyOnly.Name = "radioButtonLearnProxyOnly";
            this.radioButtonLearnProxyOnly.UseVisualStyleBackColor = true;
            this.radioButtonLearnProxyOnly.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            this.label63.UseMnemonic = false;
            // 
            // labelProductNameProxyOnly
            // 
            resources.ApplyResources(this.labelProductNameProxyOnly, "labelProductNameProxyOnly");
            this.labelProductNameProxyOnly.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelProductNameProxyOnly.Name = "labelProductNameProxyOnly";
            this.labelProductNameProxyOnly.UseMnemonic = false;
            // 
            // label65
            // 
            resources.ApplyResources(this.label65, "label65");
            this.label65.Name = "label65";
            // 
            // labelCom_Title
            // 
            this.labelCom_Title.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCom_Title, "labelCom_Title");
            this.labelCom_Title.ForeColor = System.Drawing.Color.Black;
            this.labelCom_Title.Name = "labelCom_Title";
            // 
            // label95
            // 
            resources.ApplyResources(this.label95, "label95");
            this.label95.BackColor = System.Drawing.Color.Transparent;
            this.label95.ForeColor = System.Drawing.Color.Navy;
            this.label95.Name = "label95";
            // 
            // panelSelectLanguage
            // 
            this.panelSelectLanguage.BackColor = System.Drawing.Color.White;
            this.panelSelectLanguage.Controls.Add(this.label28);
            this.panelSelectLanguage.Controls.Add(this.label44);
            this.panelSelectLanguage.Controls.Add(this.OptionPanel);
            this.panelSelectLanguage.Controls.Add(this.label64);
            resources.ApplyResources(this.panelSelectLanguage, "panelSelectLanguage");
            this.panelSelectLanguage.Name = "panelSelectLanguage";
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // OptionPanel
            // 
            resources.ApplyResources(this.OptionPanel, "OptionPanel");
            this.OptionPanel.Name = "OptionPanel";
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.ForeColor = System.Drawing.Color.DarkBlue;
            this.label64.Name = "label64";
            // 
            // k700ButtonClose
            // 
            this.k700ButtonClose.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonClose.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonClose.DownColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.k700ButtonClose, "k700ButtonClose");
            this.k700ButtonClose.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonClose.ForeColor = System.Drawing.Color.White;
            this.k700ButtonClose.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonClose.Name = "k700ButtonClose";
            this.k700ButtonClose.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonClose.TabStop = false;
            this.k700ButtonClose.ButtonClick += new System.EventHandler(this.k700ButtonClose_ButtonClick);
            // 
            // k700ButtonDummy
            // 
            this.k700ButtonDummy.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonDummy.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonDummy.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonDummy.DownColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.k700ButtonDummy, "k700ButtonDummy");
            this.k700ButtonDummy.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonDummy.ForeColor = System.Drawing.Color.White;
            this.k700ButtonDummy.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonDummy.Name = "k700ButtonDummy";
            this.k700ButtonDummy.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonDummy.TabStop = false;
            // 
            // k700ButtonFinished
            // 
            this.k700ButtonFinished.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonFinished.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonFinished.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonFinished.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonFinished.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonFinished, "k700ButtonFinished");
            this.k700ButtonFinished.ForeColor = System.Drawing.Color.White;
            this.k700ButtonFinished.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonFinished.Name = "k700ButtonFinished";
            this.k700ButtonFinished.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonFinished.ButtonClick += new System.EventHandler(this.OnFinished);
            // 
            // k700ButtonCancel
            // 
            this.k700ButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonCancel.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonCancel.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonCancel.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonCancel, "k700ButtonCancel");
            this.k700ButtonCancel.ForeColor = System.Drawing.Color.White;
            this.k700ButtonCancel.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonCancel.Name = "k700ButtonCancel";
            this.k700ButtonCancel.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonCancel.ButtonClick += new System.EventHandler(this.OnButtonClicked);
            // 
            // k700ButtonNext
            // 
            this.k700ButtonNext.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonNext.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonNext.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonNext.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonNext, "k700ButtonNext");
            this.k700ButtonNext.ForeColor = System.Drawing.Color.White;
            this.k700ButtonNext.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonNext.Name = "k700ButtonNext";
            this.k700ButtonNext.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonNext.ButtonClick += new System.EventHandler(this.OnButtonClicked);
            // 
            // k700ButtonBack
            // 
            this.k700ButtonBack.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonBack.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonBack.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonBack.DownColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.k700ButtonBack, "k700ButtonBack");
            this.k700ButtonBack.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonBack.ForeColor = System.Drawing.Color.White;
            this.k700ButtonBack.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonBack.Name = "k700ButtonBack";
            this.k700ButtonBack.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonBack.ButtonClick += new System.EventHandler(this.OnButtonClicked);
            // 
            // panelInstallationCompleteProxyOnlyNoDemos
            // 
            resources.ApplyResources(this.panelInstallationCompleteProxyOnlyNoDemos, "panelInstallationCompleteProxyOnlyNoDemos");
            this.panelInstallationCompleteProxyOnlyNoDemos.BackColor = System.Drawing.SystemColors.Window;
            this.panelInstallationCompleteProxyOnlyNoDemos.Controls.Add(this.checkBoxICProxyOnlyNoDemosUserGuide);
            this.panelInstallationCompleteProxyOnlyNoDemos.Controls.Add(this.labelICProxyOnlyNoDemosUserGuide);
            this.panelInstallationCompleteProxyOnlyNoDemos.Controls.Add(this.pictureBoxInstallationCompleteProxyOnlyNoDemos);
            this.panelInstallationCompleteProxyOnlyNoDemos.Controls.Add(this.label99);
            this.panelInstallationCompleteProxyOnlyNoDemos.Controls.Add(this.label50);
            this.panelInstallationCompleteProxyOnlyNoDemos.Controls.Add(this.label96);
            this.panelInstallationCompleteProxyOnlyNoDemos.Controls.Add(this.labelProductNameProxyOnlyNoDemos);
            this.panelInstallationCompleteProxyOnlyNoDemos.Controls.Add(this.label98);
            this.panelInstallationCompleteProxyOnlyNoDemos.Name = "panelInstallationCompleteProxyOnlyNoDemos";
            // 
            // checkBoxICProxyOnlyNoDemosUserGuide
            // 
            resources.ApplyResources(this.checkBoxICProxyOnlyNoDemosUserGuide, "checkBoxICProxyOnlyNoDemosUserGuide");
            this.checkBoxICProxyOnlyNoDemosUserGuide.Name = "checkBoxICProxyOnlyNoDemosUserGuide";
            this.checkBoxICProxyOnlyNoDemosUserGuide.UseVisualStyleBackColor = true;
            this.checkBoxICProxyOnlyNoDemosUserGuide.CheckedChanged += new System.EventHandler(this.checkBoxICUserGuide_CheckedChanged);
            // 
            // labelICProxyOnlyNoDemosUserGuide
            // 
            resources.ApplyResources(this.labelICProxyOnlyNoDemosUserGuide, "labelICProxyOnlyNoDemosUserGuide");
            this.labelICProxyOnlyNoDemosUserGuide.Name = "labelICProxyOnlyNoDemosUserGuide";
            this.labelICProxyOnlyNoDemosUserGuide.UseMnemonic = false;
            // 
            // pictureBoxInstallationCompleteProxyOnlyNoDemos
            // 
            resources.ApplyResources(this.pictureBoxInstallationCompleteProxyOnlyNoDemos, "pictureBoxInstallationCompleteProxyOnlyNoDemos");
            this.pictureBoxInstallationCompleteProxyOnlyNoDemos.Name = "pictureBoxInstallationCompleteProxyOnlyNoDemos";
            this.pictureBoxInstallationCompleteProxyOnlyNoDemos.TabStop = false;
            // 
            // label99
            // 
            resources.ApplyResources(this.label99, "label99");
            this.label99.Name = "label99";
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // label96
            // 
            resources.ApplyResources(this.label96, "label96");
            this.label96.Name = "label96";
            this.label96.UseMnemonic = false;
            // 
            // labelProductNameProxyOnlyNoDemos
            // 
            resources.ApplyResources(this.labelProductNameProxyOnlyNoDemos, "labelProductNameProxyOnlyNoDemos");
            this.labelProductNameProxyOnlyNoDemos.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelProductNameProxyOnlyNoDemos.Name = "labelProductNameProxyOnlyNoDemos";
            this.labelProductNameProxyOnlyNoDemos.UseMnemonic = false;
            // 
            // label98
            // 
            resources.ApplyResources(this.label98, "label98");
            this.label98.Name = "label98";
            // 
            // k700ButtonOverview
            // 
            this.k700ButtonOverview.BackColor = System.Drawing.Color.Transparent;
            this.k700ButtonOverview.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonOverview.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonOverview.DownColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.k700ButtonOverview, "k700ButtonOverview");
            this.k700ButtonOverview.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonOverview.ForeColor = System.Drawing.Color.White;
            this.k700ButtonOverview.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonOverview.Name = "k700ButtonOverview";
            this.k700ButtonOverview.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonOverview.ButtonClick += new System.EventHandler(this.k700ButtonOverview_ButtonClick);
            // 
            // panelInstallationCompleteFullUINoDemos
            // 
            resources.ApplyResources(this.panelInstallationCompleteFullUINoDemos, "panelInstallationCompleteFullUINoDemos");
            this.panelInstallationCompleteFullUINoDemos.BackColor = System.Drawing.SystemColors.Window;
            this.panelInstallationCompleteFullUINoDemos.Controls.Add(this.checkBoxICFullUINoDemosUserGuide);
            this.panelInstallationCompleteFullUINoDemos.Controls.Add(this.labelICFullUINoDemosUserGuide);
            this.panelInstallationCompleteFullUINoDemos.Controls.Add(this.label101);
            this.panelInstallationCompleteFullUINoDemos.Controls.Add(this.label104);
            this.panelInstallationCompleteFullUINoDemos.Controls.Add(this.labelProductNameFullUINoDemos);
            this.panelInstallationCompleteFullUINoDemos.Controls.Add(this.label106);
            this.panelInstallationCompleteFullUINoDemos.Name = "panelInstallationCompleteFullUINoDemos";
            // 
            // checkBoxICFullUINoDemosUserGuide
            // 
            resources.ApplyResources(this.checkBoxICFullUINoDemosUserGuide, "checkBoxICFullUINoDemosUserGuide");
            this.checkBoxICFullUINoDemosUserGuide.Name = "checkBoxICFullUINoDemosUserGuide";
            this.checkBoxICFullUINoDemosUserGuide.UseVisualStyleBackColor = true;
            this.checkBoxICFullUINoDemosUserGuide.CheckedChanged += new System.EventHandler(this.checkBoxICUserGuide_CheckedChanged);
            // 
            // labelICFullUINoDemosUserGuide
            // 
            resources.ApplyResources(this.labelICFullUINoDemosUserGuide, "labelICFullUINoDemosUserGuide");
            this.labelICFullUINoDemosUserGuide.Name = "labelICFullUINoDemosUserGuide";
            this.labelICFullUINoDemosUserGuide.UseMnemonic = false;
            // 
            // label101
            // 
            resources.ApplyResources(this.label101, "label101");
            this.label101.Name = "label101";
            // 
            // label104
            // 
            resources.ApplyResources(this.label104, "label104");
            this.label104.Name = "label104";
            this.label104.UseMnemonic = false;
            // 
            // labelProductNameFullUINoDemos
            // 
            resources.ApplyResources(this.labelProductNameFullUINoDemos, "labelProductNameFullUINoDemos");
            this.labelProductNameFullUINoDemos.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelProductNameFullUINoDemos.Name = "labelProductNameFullUINoDemos";
            this.labelProductNameFullUINoDemos.UseMnemonic = false;
            // 
            // label106
            // 
            resources.ApplyResources(this.label106, "label106");
            this.label106.Name = "label106";
            // 
            // panelCheckInternetConnection1
            // 
            resources.ApplyResources(this.panelCheckInternetConnection1, "panelCheckInternetConnection1");
            this.panelCheckInternetConnection1.BackColor = System.Drawing.Color.White;
            this.panelCheckInternetConnection1.Controls.Add(this.labelCom_CIC_2);
            this.panelCheckInternetConnection1.Controls.Add(this.pictureBoxCIC_CPBS);
            this.panelCheckInternetConnection1.Controls.Add(this.pictureBoxCIC_CIC);
            this.panelCheckInternetConnection1.Controls.Add(this.labelCom_CIC_CPBS);
            this.panelCheckInternetConnection1.Controls.Add(this.labelCom_CIC_3);
            this.panelCheckInternetConnection1.Controls.Add(this.labelCom_CIC_Title);
            this.panelCheckInternetConnection1.Controls.Add(this.labelCom_CIC_1);
            this.panelCheckInternetConnection1.Name = "panelCheckInternetConnection1";
            // 
            // labelCom_CIC_2
            // 
            resources.ApplyResources(this.labelCom_CIC_2, "labelCom_CIC_2");
            this.labelCom_CIC_2.Name = "labelCom_CIC_2";
            // 
            // pictureBoxCIC_CPBS
            // 
            resources.ApplyResources(this.pictureBoxCIC_CPBS, "pictureBoxCIC_CPBS");
            this.pictureBoxCIC_CPBS.Name = "pictureBoxCIC_CPBS";
            this.pictureBoxCIC_CPBS.TabStop = false;
            // 
            // pictureBoxCIC_CIC
            // 
            resources.ApplyResources(this.pictureBoxCIC_CIC, "pictureBoxCIC_CIC");
            this.pictureBoxCIC_CIC.Name = "pictureBoxCIC_CIC";
            this.pictureBoxCIC_CIC.TabStop = false;
            // 
            // labelCom_CIC_CPBS
            // 
            resources.ApplyResources(this.labelCom_CIC_CPBS, "labelCom_CIC_CPBS");
            this.labelCom_CIC_CPBS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.labelCom_CIC_CPBS.Name = "labelCom_CIC_CPBS";
            // 
            // labelCom_CIC_3
            // 
            resources.ApplyResources(this.labelCom_CIC_3, "labelCom_CIC_3");
            this.labelCom_CIC_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.labelCom_CIC_3.Name = "labelCom_CIC_3";
            // 
            // labelCom_CIC_Title
            // 
            resources.ApplyResources(this.labelCom_CIC_Title, "labelCom_CIC_Title");
            this.labelCom_CIC_Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
            this.labelCom_CIC_Title.Name = "labelCom_CIC_Title";
            // 
            // labelCom_CIC_1
            // 
            resources.ApplyResources(this.labelCom_CIC_1, "labelCom_CIC_1");
            this.labelCom_CIC_1.Name = "labelCom_CIC_1";
            // 
            // pictureBoxCheckInternetConnection
            // 
            this.pictureBoxCheckInternetConnection.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxCheckInternetConnection, "pictureBoxCheckInternetConnection");
            this.pictureBoxCheckInternetConnection.ErrorImage = null;
            this.pictureBoxCheckInternetConnection.InitialImage = null;
            this.pictureBoxCheckInternetConnection.Name = "pictureBoxCheckInternetConnection";
            this.pictureBoxCheckInternetConnection.TabStop = false;
            // 
            // labelCom_CheckInternetConnection
            // 
            this.labelCom_CheckInternetConnection.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCom_CheckInternetConnection, "labelCom_CheckInternetConnection");
            this.labelCom_CheckInternetConnection.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.labelCom_CheckInternetConnection.Name = "labelCom_CheckInternetConnection";
            // 
            // panelAddPostage2
            // 
            resources.ApplyResources(this.panelAddPostage2, "panelAddPostage2");
            this.panelAddPostage2.BackColor = System.Drawing.Color.White;
            this.panelAddPostage2.Controls.Add(this.label117);
            this.panelAddPostage2.Controls.Add(this.label118);
            this.panelAddPostage2.Controls.Add(this.labelAddPostage2CreditValue);
            this.panelAddPostage2.Controls.Add(this.labelAddPostage2PrepaidBalanceValue);
            this.panelAddPostage2.Controls.Add(this.label103);
            this.panelAddPostage2.Controls.Add(this.labelAddPostage2PrepaidBalance);
            this.panelAddPostage2.Controls.Add(this.label107);
            this.panelAddPostage2.Controls.Add(this.label108);
            this.panelAddPostage2.Name = "panelAddPostage2";
            // 
            // label117
            // 
            this.label117.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label117, "label117");
            this.label117.Name = "label117";
            // 
            // label118
            // 
            this.label118.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label118, "label118");
            this.label118.Name = "label118";
            // 
            // labelAddPostage2CreditValue
            // 
            resources.ApplyResources(this.labelAddPostage2CreditValue, "labelAddPostage2CreditValue");
            this.labelAddPostage2CreditValue.Name = "labelAddPostage2CreditValue";
            // 
            // labelAddPostage2PrepaidBalanceValue
            // 
            resources.ApplyResources(this.labelAddPostage2PrepaidBalanceValue, "labelAddPostage2PrepaidBalanceValue");
            this.labelAddPostage2PrepaidBalanceValue.Name = "labelAddPostage2PrepaidBalanceValue";
            // 
            // label103
            // 
            resources.ApplyResources(this.label103, "label103");
            this.label103.Name = "label103";
            // 
            // labelAddPostage2PrepaidBalance
            // 
            resources.ApplyResources(this.labelAddPostage2PrepaidBalance, "labelAddPostage2PrepaidBalance");
            this.labelAddPostage2PrepaidBalance.Name = "labelAddPostage2PrepaidBalance";
            // 
            // label107
            // 
            resources.ApplyResources(this.label107, "label107");
            this.label107.Name = "label107";
            // 
            // label108
            // 
            resources.ApplyResources(this.label108, "label108");
            this.label108.Name = "label108";
            // 
            // panelAddPostage3
            // 
            resources.ApplyResources(this.panelAddPostage3, "panelAddPostage3");
            this.panelAddPostage3.BackColor = System.Drawing.Color.White;
            this.panelAddPostage3.Controls.Add(this.label120);
            this.panelAddPostage3.Controls.Add(this.label121);
            this.panelAddPostage3.Controls.Add(this.panelAddPostage3EnterAmount);
            this.panelAddPostage3.Controls.Add(this.label105);
            this.panelAddPostage3.Controls.Add(this.label109);
            this.panelAddPostage3.Controls.Add(this.label111);
            this.panelAddPostage3.Controls.Add(this.labelAddPostage3CreditValue);
            this.panelAddPostage3.Controls.Add(this.labelAddPostage3PrepaidBalanceValue);
            this.panelAddPostage3.Controls.Add(this.label110);
            this.panelAddPostage3.Controls.Add(this.labelAddPostage3PrepaidBalance);
            this.panelAddPostage3.Controls.Add(this.label112);
            this.panelAddPostage3.Controls.Add(this.label113);
            this.panelAddPostage3.Name = "panelAddPostage3";
            // 
            // label120
            // 
            this.label120.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label120, "label120");
            this.label120.Name = "label120";
            // 
            // label121
            // 
            this.label121.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label121, "label121");
            this.label121.Name = "label121";
            // 
            // panelAddPostage3EnterAmount
            // 
            this.panelAddPostage3EnterAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAddPostage3EnterAmount.Controls.Add(this.textBoxAddPostage3AmountValue);
            this.panelAddPostage3EnterAmount.Controls.Add(this.labelAddPostage3Cents);
            this.panelAddPostage3EnterAmount.Controls.Add(this.labelAddPostage3Symbol);
            resources.ApplyResources(this.panelAddPostage3EnterAmount, "panelAddPostage3EnterAmount");
            this.panelAddPostage3EnterAmount.Name = "panelAddPostage3EnterAmount";
            // 
            // textBoxAddPostage3AmountValue
            // 
            this.textBoxAddPostage3AmountValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxAddPostage3AmountValue, "textBoxAddPostage3AmountValue");
            this.textBoxAddPostage3AmountValue.Name = "textBoxAddPostage3AmountValue";
            this.textBoxAddPostage3AmountValue.TextChanged += new System.EventHandler(this.textBoxAddPostage3AmountValue_TextChanged);
            this.textBoxAddPostage3AmountValue.Click += new System.EventHandler(this.textBoxAddPostage3AmountValue_Click);
            this.textBoxAddPostage3AmountValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAddPostage3AmountValue_KeyPress);
            // 
            // labelAddPostage3Cents
            // 
            resources.ApplyResources(this.labelAddPostage3Cents, "labelAddPostage3Cents");
            this.labelAddPostage3Cents.Name = "labelAddPostage3Cents";
            this.labelAddPostage3Cents.Click += new System.EventHandler(this.labelAddPostage3Cents_Click);
            // 
            // labelAddPostage3Symbol
            // 
            resources.ApplyResources(this.labelAddPostage3Symbol, "labelAddPostage3Symbol");
            this.labelAddPostage3Symbol.Name = "labelAddPostage3Symbol";
            // 
            // label105
            // 
            resources.ApplyResources(this.label105, "label105");
            this.label105.Name = "label105";
            // 
            // label109
            // 
            resources.ApplyResources(this.label109, "label109");
            this.label109.Name = "label109";
            // 
            // label111
            // 
            resources.ApplyResources(this.label111, "label111");
            this.label111.Name = "label111";
            // 
            // labelAddPostage3CreditValue
            // 
            resources.ApplyResources(this.labelAddPostage3CreditValue, "labelAddPostage3CreditValue");
            this.labelAddPostage3CreditValue.Name = "labelAddPostage3CreditValue";
            // 
            // labelAddPostage3PrepaidBalanceValue
            // 
            resources.ApplyResources(this.labelAddPostage3PrepaidBalanceValue, "labelAddPostage3PrepaidBalanceValue");
            this.labelAddPostage3PrepaidBalanceValue.Name = "labelAddPostage3PrepaidBalanceValue";
            // 
            // label110
            // 
            resources.ApplyResources(this.label110, "label110");
            this.label110.Name = "label110";
            // 
            // labelAddPostage3PrepaidBalance
            // 
            resources.ApplyResources(this.labelAddPostage3PrepaidBalance, "labelAddPostage3PrepaidBalance");
            this.labelAddPostage3PrepaidBalance.Name = "labelAddPostage3PrepaidBalance";
            // 
            // label112
            // 
            resources.ApplyResources(this.label112, "label112");
            this.label112.Name = "label112";
            // 
            // label113
            // 
            resources.ApplyResources(this.label113, "label113");
            this.label113.Name = "label113";
            // 
            // panelAddPostage4
            // 
            resources.ApplyResources(this.panelAddPostage4, "panelAddPostage4");
            this.panelAddPostage4.BackColor = System.Drawing.Color.White;
            this.panelAddPostage4.Controls.Add(this.label114);
            this.panelAddPostage4.Controls.Add(this.labelAddPostage4Amount);
            this.panelAddPostage4.Controls.Add(this.labelCTANext);
            this.panelAddPostage4.Controls.Add(this.labelCTAClick);
            this.panelAddPostage4.Controls.Add(this.label124);
            this.panelAddPostage4.Name = "panelAddPostage4";
            // 
            // label114
            // 
            this.label114.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label114, "label114");
            this.label114.ForeColor = System.Drawing.Color.MediumBlue;
            this.label114.Name = "label114";
            // 
            // labelAddPostage4Amount
            // 
            this.labelAddPostage4Amount.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelAddPostage4Amount, "labelAddPostage4Amount");
            this.labelAddPostage4Amount.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelAddPostage4Amount.Name = "labelAddPostage4Amount";
            // 
            // labelCTANext
            // 
            this.labelCTANext.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelCTANext, "labelCTANext");
            this.labelCTANext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCTANext.Name = "labelCTANext";
            // 
            // labelCTAClick
            // 
            this.labelCTAClick.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelCTAClick, "labelCTAClick");
            this.labelCTAClick.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCTAClick.Name = "labelCTAClick";
            // 
            // label124
            // 
            resources.ApplyResources(this.label124, "label124");
            this.label124.Name = "label124";
            // 
            // panelInstallationCompleteForUK
            // 
            resources.ApplyResources(this.panelInstallationCompleteForUK, "panelInstallationCompleteForUK");
            this.panelInstallationCompleteForUK.BackColor = System.Drawing.SystemColors.Window;
            this.panelInstallationCompleteForUK.Controls.Add(this.linkLabelLandingToPB);
            this.panelInstallationCompleteForUK.Controls.Add(this.label115);
            this.panelInstallationCompleteForUK.Controls.Add(this.label116);
            this.panelInstallationCompleteForUK.Controls.Add(this.labelLandingToPB);
            this.panelInstallationCompleteForUK.Controls.Add(this.labelProductNameForUK);
            this.panelInstallationCompleteForUK.Controls.Add(this.label119);
            this.panelInstallationCompleteForUK.Name = "panelInstallationCompleteForUK";
            // 
            // linkLabelLandingToPB
            // 
            resources.ApplyResources(this.linkLabelLandingToPB, "linkLabelLandingToPB");
            this.linkLabelLandingToPB.Name = "linkLabelLandingToPB";
            this.linkLabelLandingToPB.TabStop = true;
            this.linkLabelLandingToPB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLandingToPB_LinkClicked);
            // 
            // label115
            // 
            resources.ApplyResources(this.label115, "label115");
            this.label115.Name = "label115";
            // 
            // label116
            // 
            resources.ApplyResources(this.label116, "label116");
            this.label116.Name = "label116";
            // 
            // labelLandingToPB
            // 
            resources.ApplyResources(this.labelLandingToPB, "labelLandingToPB");
            this.labelLandingToPB.Name = "labelLandingToPB";
            this.labelLandingToPB.UseMnemonic = false;
            // 
            // labelProductNameForUK
            // 
            resources.ApplyResources(this.labelProductNameForUK, "labelProductNameForUK");
            this.labelProductNameForUK.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelProductNameForUK.Name = "labelProductNameForUK";
            this.labelProductNameForUK.UseMnemonic = false;
            // 
            // label119
            // 
            resources.ApplyResources(this.label119, "label119");
            this.label119.Name = "label119";
            // 
            // panelConnectMeter1
            // 
            resources.ApplyResources(this.panelConnectMeter1, "panelConnectMeter1");
            this.panelConnectMeter1.Controls.Add(this.labelCom_CMC_1_4);
            this.panelConnectMeter1.Controls.Add(this.labelCom_CMC_1_3);
            this.panelConnectMeter1.Controls.Add(this.labelCom_CMC_1_2);
            this.panelConnectMeter1.Controls.Add(this.labelCom_CMC_1_1);
            this.panelConnectMeter1.Name = "panelConnectMeter1";
            // 
            // labelCom_CMC_1_4
            // 
            this.labelCom_CMC_1_4.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.labelCom_CMC_1_4, "labelCom_CMC_1_4");
            this.labelCom_CMC_1_4.ForeColor = System.Drawing.Color.Black;
            this.labelCom_CMC_1_4.Name = "labelCom_CMC_1_4";
            // 
            // labelCom_CMC_1_3
            // 
            this.labelCom_CMC_1_3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.labelCom_CMC_1_3, "labelCom_CMC_1_3");
            this.labelCom_CMC_1_3.ForeColor = System.Drawing.Color.Black;
            this.labelCom_CMC_1_3.Name = "labelCom_CMC_1_3";
            // 
            // labelCom_CMC_1_2
            // 
            this.labelCom_CMC_1_2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.labelCom_CMC_1_2, "labelCom_CMC_1_2");
            this.labelCom_CMC_1_2.Name = "labelCom_CMC_1_2";
            // 
            // labelCom_CMC_1_1
            // 
            this.labelCom_CMC_1_1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.labelCom_CMC_1_1, "labelCom_CMC_1_1");
            this.labelCom_CMC_1_1.Name = "labelCom_CMC_1_1";
            // 
            // panelConnectMeter2
            // 
            resources.ApplyResources(this.panelConnectMeter2, "panelConnectMeter2");
            this.panelConnectMeter2.BackColor = System.Drawing.Color.White;
            this.panelConnectMeter2.Controls.Add(this.labelCom_CMC_2_2);
            this.panelConnectMeter2.Controls.Add(this.labelCom_CMC_2_4);
            this.panelConnectMeter2.Controls.Add(this.labelCom_CMC_2_3);
            this.panelConnectMeter2.Controls.Add(this.labelCom_CMC_2_1);
            this.panelConnectMeter2.Name = "panelConnectMeter2";
            // 
            // labelCom_CMC_2_2
            // 
            this.labelCom_CMC_2_2.BackColor = System.Drawing.Color.White;
            this.labelCom_CMC_2_2.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labelCom_CMC_2_2, "labelCom_CMC_2_2");
            this.labelCom_CMC_2_2.Name = "labelCom_CMC_2_2";
            this.labelCom_CMC_2_2.ReadOnly = true;
            // 
            // labelCom_CMC_2_4
            // 
            this.labelCom_CMC_2_4.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.labelCom_CMC_2_4, "labelCom_CMC_2_4");
            this.labelCom_CMC_2_4.ForeColor = System.Drawing.Color.Black;
            this.labelCom_CMC_2_4.Name = "labelCom_CMC_2_4";
            // 
            // labelCom_CMC_2_3
            // 
            this.labelCom_CMC_2_3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.labelCom_CMC_2_3, "labelCom_CMC_2_3");
            this.labelCom_CMC_2_3.ForeColor = System.Drawing.Color.Black;
            this.labelCom_CMC_2_3.Name = "labelCom_CMC_2_3";
            // 
            // labelCom_CMC_2_1
            // 
            this.labelCom_CMC_2_1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.labelCom_CMC_2_1, "labelCom_CMC_2_1");
            this.labelCom_CMC_2_1.Name = "labelCom_CMC_2_1";
            // 
            // panelInstallationCompleteForSimple
            // 
            resources.ApplyResources(this.panelInstallationCompleteForSimple, "panelInstallationCompleteForSimple");
            this.panelInstallationCompleteForSimple.BackColor = System.Drawing.Color.White;
            this.panelInstallationCompleteForSimple.Controls.Add(this.labelCom_FI_2);
            this.panelInstallationCompleteForSimple.Controls.Add(this.checkBoxCom_ICForSimpleUserGuide);
            this.panelInstallationCompleteForSimple.Controls.Add(this.labelCom_ICForSimpleUserGuide);
            this.panelInstallationCompleteForSimple.Controls.Add(this.labelCom_FI_1);
            this.panelInstallationCompleteForSimple.Controls.Add(this.labelCom_FI_4);
            this.panelInstallationCompleteForSimple.Controls.Add(this.labelCom_FI_3);
            this.panelInstallationCompleteForSimple.Name = "panelInstallationCompleteForSimple";
            // 
            // labelCom_FI_2
            // 
            this.labelCom_FI_2.BackColor = System.Drawing.Color.White;
            this.labelCom_FI_2.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labelCom_FI_2, "labelCom_FI_2");
            this.labelCom_FI_2.Name = "labelCom_FI_2";
            this.labelCom_FI_2.ReadOnly = true;
            // 
            // checkBoxCom_ICForSimpleUserGuide
            // 
            resources.ApplyResources(this.checkBoxCom_ICForSimpleUserGuide, "checkBoxCom_ICForSimpleUserGuide");
            this.checkBoxCom_ICForSimpleUserGuide.Name = "checkBoxCom_ICForSimpleUserGuide";
            this.checkBoxCom_ICForSimpleUserGuide.UseVisualStyleBackColor = true;
            this.checkBoxCom_ICForSimpleUserGuide.CheckedChanged += new System.EventHandler(this.checkBoxCom_ICForSimpleUserGuide_CheckedChanged);
            // 
            // labelCom_ICForSimpleUserGuide
            // 
            resources.ApplyResources(this.labelCom_ICForSimpleUserGuide, "labelCom_ICForSimpleUserGuide");
            this.labelCom_ICForSimpleUserGuide.Name = "labelCom_ICForSimpleUserGuide";
            this.labelCom_ICForSimpleUserGuide.UseMnemonic = false;
            // 
            // labelCom_FI_1
            // 
            this.labelCom_FI_1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.labelCom_FI_1, "labelCom_FI_1");
            this.labelCom_FI_1.Name = "labelCom_FI_1";
            // 
            // labelCom_FI_4
            // 
            this.labelCom_FI_4.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.labelCom_FI_4, "labelCom_FI_4");
            this.labelCom_FI_4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCom_FI_4.Name = "labelCom_FI_4";
            // 
            // labelCom_FI_3
            // 
            this.labelCom_FI_3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelCom_FI_3, "labelCom_FI_3");
            this.labelCom_FI_3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelCom_FI_3.Name = "labelCom_FI_3";
            // 
            // panelConnectMeterAttachScale
            // 
            resources.ApplyResources(this.panelConnectMeterAttachScale, "panelConnectMeterAttachScale");
            this.panelConnectMeterAttachScale.BackColor = System.Drawing.Color.White;
            this.panelConnectMeterAttachScale.Controls.Add(this.label20);
            this.panelConnectMeterAttachScale.Controls.Add(this.label23);
            this.panelConnectMeterAttachScale.Controls.Add(this.label8);
            this.panelConnectMeterAttachScale.Controls.Add(this.label34);
            this.panelConnectMeterAttachScale.Name = "panelConnectMeterAttachScale";
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label20, "label20");
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Name = "label20";
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.label23, "label23");
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Name = "label23";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // OutofBoxMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelInstallationCompleteForSimple);
            this.Controls.Add(this.panelAddPostage4);
            this.Controls.Add(this.panelAddPostage3);
            this.Controls.Add(this.panelAddPostage2);
            this.Controls.Add(this.panelAddPostage1);
            this.Controls.Add(this.panelInstallInk10);
            this.Controls.Add(this.panelConnectMeter2);
            this.Controls.Add(this.panelConnectMeterAttachScale);
            this.Controls.Add(this.panelServiceDialogAssemble);
            this.Controls.Add(this.panelServiceDialogInstallAndTestInk);
            this.Controls.Add(this.panelCheckMeterConnection);
            this.Controls.Add(this.panelConnectMeter1);
            this.Controls.Add(this.panelCheckInternetConnection1);
            this.Controls.Add(this.panelInkExtra);
            this.Controls.Add(this.panelInitializeMeter);
            this.Controls.Add(this.panelInstallationCompleteForUK);
            this.Controls.Add(this.panelInstallationCompleteFullUI);
            this.Controls.Add(this.panelInstallationCompleteFullUINoDemos);
            this.Controls.Add(this.panelInstallationCompleteProxyOnly);
            this.Controls.Add(this.panelInstallationCompleteProxyOnlyNoDemos);
            this.Controls.Add(this.panelInstallInk12);
            this.Controls.Add(this.pictureBoxCheckInternetConnection);
            this.Controls.Add(this.labelCom_CheckInternetConnection);
            this.Controls.Add(this.k700ButtonOverview);
            this.Controls.Add(this.label95);
            this.Controls.Add(this.labelCom_Title);
            this.Controls.Add(this.k700ButtonClose);
            this.Controls.Add(this.k700ButtonDummy);
            this.Controls.Add(this.labelCom_Steps);
            this.Controls.Add(this.labelElapsedTime);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.k700ButtonFinished);
            this.Controls.Add(this.k700ButtonCancel);
            this.Controls.Add(this.k700ButtonNext);
            this.Controls.Add(this.k700ButtonBack);
            this.Controls.Add(this.pictureBoxInitializeMeter);
            this.Controls.Add(this.pictureBoxAddPostageToMeter);
            this.Controls.Add(this.pictureBoxInstallInk);
            this.Controls.Add(this.pictureBoxCheckMeterConnections);
            this.Controls.Add(this.pictureBoxInstallSoftware);
            this.Controls.Add(this.labelCom_InitializeMeter);
            this.Controls.Add(this.labelCom_AddPostageToMeter);
            this.Controls.Add(this.labelCom_InstallandTestInk);
            this.Controls.Add(this.labelCom_CheckMeterConnections);
            this.Controls.Add(this.labelCom_InstallFiles);
            this.Controls.Add(this.panelInstallInk5);
            this.Controls.Add(this.panelInstallInk6);
            this.Controls.Add(this.panelInstallInk4);
            this.Controls.Add(this.panelInstallInk3);
            this.Controls.Add(this.panelInstallInk2);
            this.Controls.Add(this.panelInstallInk11);
            this.Controls.Add(this.panelInstallInk1);
            this.Controls.Add(this.panelInstallInk0);
            this.Controls.Add(this.panelSelectLanguage);
            this.Controls.Add(this.panelInstallInk7);
            this.Controls.Add(this.panelInstallInk8);
            this.Controls.Add(this.panelInstallInk9);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "OutofBoxMain";
            this.Load += new System.EventHandler(this.OutofBoxMain_Load);
            this.Shown += new System.EventHandler(this.OutofBoxMain_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OutofBoxMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OutofBoxMain_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OutofBoxMain_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallSoftware)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMeterConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallInk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddPostageToMeter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInitializeMeter)).EndInit();
            this.panelCheckMeterConnection.ResumeLayout(false);
            this.panelCheckMeterConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeterDetected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingForMeter)).EndInit();
            this.panelInstallInk1.ResumeLayout(false);
            this.panelInstallInk2.ResumeLayout(false);
            this.panelInstallInk3.ResumeLayout(false);
            this.panelInstallInk4.ResumeLayout(false);
            this.panelInstallInk5.ResumeLayout(false);
            this.panelInstallInk6.ResumeLayout(false);
            this.panelInstallInk0.ResumeLayout(false);
            this.panelInstallInk8.ResumeLayout(false);
            this.panelInstallInk9.ResumeLayout(false);
            this.panelInstallInk10.ResumeLayout(false);
            this.panelInstallationCompleteFullUI.ResumeLayout(false);
            this.panelServiceDialogInstallAndTestInk.ResumeLayout(false);
            this.panelServiceDialogInstallAndTestInk.PerformLayout();
            this.panelServiceDialogAssemble.ResumeLayout(false);
            this.panelServiceDialogAssemble.PerformLayout();
            this.panelInstallInk12.ResumeLayout(false);
            this.panelInitializeMeter.ResumeLayout(false);
            this.panelInitializeMeter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFinishingUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxUpdatingMeter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingForUpdates)).EndInit();
            this.panelAddPostage1.ResumeLayout(false);
            this.panelAddPostage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxComplete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddingPostage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingBalabce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingInternetConnection)).EndInit();
            this.panelInstallInk7.ResumeLayout(false);
            this.panelInstallInk11.ResumeLayout(false);
            this.panelInkExtra.ResumeLayout(false);
            this.panelInstallationCompleteProxyOnly.ResumeLayout(false);
            this.panelSelectLanguage.ResumeLayout(false);
            this.panelInstallationCompleteProxyOnlyNoDemos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallationCompleteProxyOnlyNoDemos)).EndInit();
            this.panelInstallationCompleteFullUINoDemos.ResumeLayout(false);
            this.panelCheckInternetConnection1.ResumeLayout(false);
            this.panelCheckInternetConnection1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CPBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CIC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckInternetConnection)).EndInit();
            this.panelAddPostage2.ResumeLayout(false);
            this.panelAddPostage3.ResumeLayout(false);
            this.panelAddPostage3EnterAmount.ResumeLayout(false);
            this.panelAddPostage3EnterAmount.PerformLayout();
            this.panelAddPostage4.ResumeLayout(false);
            this.panelInstallationCompleteForUK.ResumeLayout(false);
            this.panelConnectMeter1.ResumeLayout(false);
            this.panelConnectMeter2.ResumeLayout(false);
            this.panelConnectMeter2.PerformLayout();
            this.panelInstallationCompleteForSimple.ResumeLayout(false);
            this.panelInstallationCompleteForSimple.PerformLayout();
            this.panelConnectMeterAttachScale.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelCom_InstallFiles;
        internal System.Windows.Forms.Label labelCom_CheckMeterConnections;
        internal System.Windows.Forms.Label labelCom_InstallandTestInk;
        internal System.Windows.Forms.Label labelCom_AddPostageToMeter;
        internal System.Windows.Forms.Label labelCom_InitializeMeter;
        internal System.Windows.Forms.PictureBox pictureBoxInstallSoftware;
        internal System.Windows.Forms.PictureBox pictureBoxCheckMeterConnections;
        internal System.Windows.Forms.PictureBox pictureBoxInstallInk;
        internal System.Windows.Forms.PictureBox pictureBoxAddPostageToMeter;
        internal System.Windows.Forms.PictureBox pictureBoxInitializeMeter;
        internal System.Windows.Forms.Panel panelCheckMeterConnection;
        private System.Windows.Forms.Label labelCom_CMC_3_1;
        internal System.Windows.Forms.Label labelCom_CMC_3_MeterDetected;
        internal System.Windows.Forms.Panel panelInstallInk1;
        internal System.Windows.Forms.Panel panelInstallInk2;
        internal System.Windows.Forms.Panel panelInstallInk3;
        internal System.Windows.Forms.Panel panelInstallInk4;
        internal System.Windows.Forms.Panel panelInstallInk5;
        internal System.Windows.Forms.Panel panelInstallInk6;
        internal System.Windows.Forms.Panel panelInstallInk0;
        private System.Windows.Forms.Label label9;
        internal System.Windows.Forms.Panel panelInstallInk8;
        private System.Windows.Forms.Label label10;
        internal System.Windows.Forms.Panel panelInstallInk9;
        internal System.Windows.Forms.Panel panelInstallInk10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        internal System.Windows.Forms.Panel panelInstallInk12;
        private System.Windows.Forms.Label label15;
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
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label labelInk6;        
        internal K700Button.k700Button k700ButtonBack;
        internal K700Button.k700Button k700ButtonNext;       
        internal K700Button.k700Button k700ButtonInkYes;
        internal K700Button.k700Button k700ButtonInkNo;
        private K700Button.k700Button k700ButtonNo2;
        internal K700Button.k700Button k700ButtonYes2;
        internal System.Windows.Forms.Panel panelInitializeMeter;
        internal System.Windows.Forms.Label labelUpdateMeter;
        internal System.Windows.Forms.Panel panelAddPostage1;
        internal System.Windows.Forms.Label labelPleaseWait;
        internal System.Windows.Forms.Label labelAddingPostage;
        private System.Windows.Forms.Label labelCom_CMC_3_3;
        private System.Windows.Forms.Label labelCom_CMC_3_2;
        internal System.Windows.Forms.PictureBox pictureBoxMeterDetected;
        internal System.Windows.Forms.PictureBox pictureBoxCheckingForMeter;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Panel panelInstallInk7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Timer timerProgress;
        internal System.Windows.Forms.Panel panelInstallInk11;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        internal System.Windows.Forms.Label labelAddPostage;
        private System.Windows.Forms.Label label16;
        internal System.Windows.Forms.Label labelComplete;
        internal System.Windows.Forms.PictureBox pictureBoxCheckingInternetConnection;
        internal System.Windows.Forms.PictureBox pictureBoxComplete;
        internal System.Windows.Forms.PictureBox pictureBoxAddingPostage;
        internal System.Windows.Forms.Label labelRefillAmount;
        internal System.Windows.Forms.Label labelRefillMessage1;
        internal System.Windows.Forms.Label labelRefillMessage2;        
        internal K700Button.k700Button k700ButtonSkip;
        internal K700Button.k700Button k700ButtonPrintReceipt;
        internal System.Windows.Forms.Label labelChecking;
        internal System.Windows.Forms.PictureBox pictureBoxFinishingUp;
        internal System.Windows.Forms.PictureBox pictureBoxUpdatingMeter;
        internal System.Windows.Forms.PictureBox pictureBoxCheckingForUpdates;
        internal System.Windows.Forms.Label labelFinishingUp;
        internal System.Windows.Forms.Label labelUpdatingMeter;
        private System.Windows.Forms.Label labelCheckingForUpdates;
        private System.Windows.Forms.Label label27;        
        internal K700Button.k700Button k700ButtonFinished;
        internal System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.Label labelElapsedTime;
        private System.Windows.Forms.Label labelCom_Steps;
        internal System.Windows.Forms.Label labelAddingPostageError;
        internal System.Windows.Forms.Label labelCom_CMC_3_Wait;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label21;
        internal K700Button.k700Button k700ButtonDummy;
        private System.Windows.Forms.Label label26;
        internal K700Button.k700Button k700ButtonClose;
        internal System.Windows.Forms.Label labelCom_CMC_3_Next;
        internal System.Windows.Forms.Label labelCom_CMC_3_Continue;
        internal System.Windows.Forms.Label lblNext0;
        internal System.Windows.Forms.Label lblContinue0;
        internal System.Windows.Forms.Label label53;
        internal System.Windows.Forms.Label label55;
        internal System.Windows.Forms.Panel panelInkExtra;
        internal System.Windows.Forms.Label label56;
        internal System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        internal System.Windows.Forms.Label lblAddPostageNote;
        internal System.Windows.Forms.Label label58;
        internal System.Windows.Forms.PictureBox pictureBoxCheckingBalabce;
        internal System.Windows.Forms.Panel panelServiceDialogAssemble;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label70;
        internal System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label74;
        internal System.Windows.Forms.Panel panelInstallationCompleteProxyOnly;
        internal System.Windows.Forms.RadioButton radioButtonViewProxyOnly;        
        internal System.Windows.Forms.RadioButton radioButtonLearnProxyOnly;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label65;
        internal System.Windows.Forms.Panel panelInstallationCompleteFullUI;
        internal System.Windows.Forms.RadioButton radioButtonUseFullUI;
        internal System.Windows.Forms.RadioButton radioButtonLearnFullUI;        
        internal System.Windows.Forms.Panel panelServiceDialogInstallAndTestInk;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label71;
        internal System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label30;
        internal System.Windows.Forms.Label labelProductNameFullUI;
        private System.Windows.Forms.Label label18;        
        private System.Windows.Forms.Label labelCom_Title;
        private System.Windows.Forms.Label label95;
        internal System.Windows.Forms.Label labelProductNameProxyOnly;
        private System.Windows.Forms.Label label64;
        internal System.Windows.Forms.Panel panelSelectLanguage;
        internal System.Windows.Forms.FlowLayoutPanel OptionPanel;
        internal K700Button.k700Button k700ButtonCancel;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label labelTestPrintNotOK;
        private System.Windows.Forms.Label labelTestPrintOK;
        internal System.Windows.Forms.Panel panelInstallationCompleteProxyOnlyNoDemos;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label96;
        internal System.Windows.Forms.Label labelProductNameProxyOnlyNoDemos;
        private System.Windows.Forms.Label label98;        
        private System.Windows.Forms.Label label99;
        internal System.Windows.Forms.PictureBox pictureBoxInstallationCompleteProxyOnlyNoDemos;
        internal K700Button.k700Button k700ButtonOverview;
        internal System.Windows.Forms.Panel panelInstallationCompleteFullUINoDemos;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.Label label104;
        internal System.Windows.Forms.Label labelProductNameFullUINoDemos;
        private System.Windows.Forms.Label label106;        
        internal System.Windows.Forms.Panel panelCheckInternetConnection1;
        private System.Windows.Forms.Label labelCom_CIC_2;
        internal System.Windows.Forms.PictureBox pictureBoxCIC_CPBS;
        internal System.Windows.Forms.PictureBox pictureBoxCIC_CIC;
        internal System.Windows.Forms.Label labelCom_CIC_CPBS;
        private System.Windows.Forms.Label labelCom_CIC_3;
        internal System.Windows.Forms.Label labelCom_CIC_Title;
        private System.Windows.Forms.Label labelCom_CIC_1;
        internal System.Windows.Forms.PictureBox pictureBoxCheckInternetConnection;
        internal System.Windows.Forms.Label labelCom_CheckInternetConnection;
        internal System.Windows.Forms.Panel panelAddPostage2;
        internal System.Windows.Forms.Label labelAddPostage2CreditValue;
        internal System.Windows.Forms.Label labelAddPostage2PrepaidBalanceValue;
        private System.Windows.Forms.Label label103;
        internal System.Windows.Forms.Label labelAddPostage2PrepaidBalance;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.Label label108;
        internal System.Windows.Forms.Panel panelAddPostage3;
        internal System.Windows.Forms.Label labelAddPostage3CreditValue;
        internal System.Windows.Forms.Label labelAddPostage3PrepaidBalanceValue;
        private System.Windows.Forms.Label label110;
        internal System.Windows.Forms.Label labelAddPostage3PrepaidBalance;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.Label label113;
        internal System.Windows.Forms.Panel panelAddPostage3EnterAmount;
        internal System.Windows.Forms.TextBox textBoxAddPostage3AmountValue;
        internal System.Windows.Forms.Label labelAddPostage3Cents;
        internal System.Windows.Forms.Label labelAddPostage3Symbol;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.Label label109;
        private System.Windows.Forms.Label label111;
        internal System.Windows.Forms.Panel panelAddPostage4;
        private System.Windows.Forms.Label label124;
        internal System.Windows.Forms.Label labelAddPostage4Amount;
        internal System.Windows.Forms.Label labelCTANext;
        internal System.Windows.Forms.Label labelCTAClick;
        internal System.Windows.Forms.Label label114;
        internal System.Windows.Forms.Panel panelInstallationCompleteForUK;
        private System.Windows.Forms.Label label115;
        private System.Windows.Forms.Label label116;
        internal System.Windows.Forms.Label labelLandingToPB;
        internal System.Windows.Forms.Label labelProductNameForUK;
        private System.Windows.Forms.Label label119;
        internal System.Windows.Forms.LinkLabel linkLabelLandingToPB;
        private System.Windows.Forms.Label label117;
        private System.Windows.Forms.Label label118;
        private System.Windows.Forms.Label label120;
        private System.Windows.Forms.Label label121;
        internal System.Windows.Forms.CheckBox checkBoxICFullUIUserGuide;
        internal System.Windows.Forms.Label labelICFullUIUserGuide;
        internal System.Windows.Forms.CheckBox checkBoxICProxyOnlyUserGuide;
        internal System.Windows.Forms.Label labelICProxyOnlyUserGuide;
        internal System.Windows.Forms.CheckBox checkBoxICFullUINoDemosUserGuide;
        internal System.Windows.Forms.Label labelICFullUINoDemosUserGuide;
        internal System.Windows.Forms.CheckBox checkBoxICProxyOnlyNoDemosUserGuide;
        internal System.Windows.Forms.Label labelICProxyOnlyNoDemosUserGuide;
        internal System.Windows.Forms.Panel panelConnectMeter1;
        private System.Windows.Forms.Label labelCom_CMC_1_4;
        private System.Windows.Forms.Label labelCom_CMC_1_3;
        private System.Windows.Forms.Label labelCom_CMC_1_2;
        private System.Windows.Forms.Label labelCom_CMC_1_1;
        internal System.Windows.Forms.Panel panelConnectMeter2;
        private System.Windows.Forms.Label labelCom_CMC_2_4;
        private System.Windows.Forms.Label labelCom_CMC_2_3;
        private System.Windows.Forms.Label labelCom_CMC_2_1;
        internal System.Windows.Forms.Panel panelInstallationCompleteForSimple;
        internal System.Windows.Forms.CheckBox checkBoxCom_ICForSimpleUserGuide;
        internal System.Windows.Forms.Label labelCom_ICForSimpleUserGuide;
        private System.Windows.Forms.Label labelCom_FI_1;
        internal System.Windows.Forms.Label labelCom_FI_4;
        internal System.Windows.Forms.Label labelCom_FI_3;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Panel panelConnectMeterAttachScale;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox labelCom_FI_2;
        private System.Windows.Forms.TextBox labelCom_CMC_2_2;
    }
}
