namespace DM100OutOfBox
{
  public partial class OutofBoxMainForDM100 : System.Windows.Forms.Form
  {
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutofBoxMainForDM100));
      this.labelCom_InstallSoftware = new System.Windows.Forms.Label();
      this.labelCom_CheckMeterConnections = new System.Windows.Forms.Label();
      this.labelCom_InstallPrintHead = new System.Windows.Forms.Label();
      this.labelCom_InstallInkCartridge = new System.Windows.Forms.Label();
      this.labelCom_ContactDataCenter = new System.Windows.Forms.Label();
      this.labelCom_TransferPostageToMeter = new System.Windows.Forms.Label();
      this.pictureBoxInstallSoftware = new System.Windows.Forms.PictureBox();
      this.pictureBoxCheckMeterConnections = new System.Windows.Forms.PictureBox();
      this.pictureBoxInstallPrintHead = new System.Windows.Forms.PictureBox();
      this.pictureBoxInstallInkCartridge = new System.Windows.Forms.PictureBox();
      this.pictureBoxContactDataCenter = new System.Windows.Forms.PictureBox();
      this.pictureBoxTransferPostageToMeter = new System.Windows.Forms.PictureBox();
      this.panelCheckMeterConnections5 = new System.Windows.Forms.Panel();
      this.labelCom_CMC_3_Next = new System.Windows.Forms.Label();
      this.labelCom_CMC_3_Continue = new System.Windows.Forms.Label();
      this.labelCom_CMC_3_Wait = new System.Windows.Forms.Label();
      this.pictureBoxMeterDetected = new System.Windows.Forms.PictureBox();
      this.pictureBoxCheckingForMeter = new System.Windows.Forms.PictureBox();
      this.labelCom_CMC_3_3 = new System.Windows.Forms.Label();
      this.labelCom_CMC_3_2 = new System.Windows.Forms.Label();
      this.labelCom_CMC_3_MeterDetected = new System.Windows.Forms.Label();
      this.labelCom_CMC_3_1 = new System.Windows.Forms.Label();
      this.panelInstallPrintHead2 = new System.Windows.Forms.Panel();
      this.label91 = new System.Windows.Forms.Label();
      this.label53 = new System.Windows.Forms.Label();
      this.label55 = new System.Windows.Forms.Label();
      this.labelInk1 = new System.Windows.Forms.Label();
      this.panelInstallPrintHead3 = new System.Windows.Forms.Panel();
      this.label49 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label19 = new System.Windows.Forms.Label();
      this.labelInk2 = new System.Windows.Forms.Label();
      this.panelInstallInkCartridge1 = new System.Windows.Forms.Panel();
      this.label106 = new System.Windows.Forms.Label();
      this.label48 = new System.Windows.Forms.Label();
      this.label22 = new System.Windows.Forms.Label();
      this.labelInk3 = new System.Windows.Forms.Label();
      this.panelInstallInkCartridge2 = new System.Windows.Forms.Panel();
      this.label47 = new System.Windows.Forms.Label();
      this.label25 = new System.Windows.Forms.Label();
      this.label24 = new System.Windows.Forms.Label();
      this.labelInk4 = new System.Windows.Forms.Label();
      this.panelInstallInkCartridge3 = new System.Windows.Forms.Panel();
      this.label107 = new System.Windows.Forms.Label();
      this.label45 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.labelInk5 = new System.Windows.Forms.Label();
      this.panelInstallInkCartridge4 = new System.Windows.Forms.Panel();
      this.label108 = new System.Windows.Forms.Label();
      this.label17 = new System.Windows.Forms.Label();
      this.labelInk6 = new System.Windows.Forms.Label();
      this.panelInstallPrintHead1 = new System.Windows.Forms.Panel();
      this.lblNext0 = new System.Windows.Forms.Label();
      this.lblContinue0 = new System.Windows.Forms.Label();
      this.label33 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.panelInstallInkCartridge6 = new System.Windows.Forms.Panel();
      this.label114 = new System.Windows.Forms.Label();
      this.label109 = new System.Windows.Forms.Label();
      this.label10 = new System.Windows.Forms.Label();
      this.label112 = new System.Windows.Forms.Label();
      this.labelInk7 = new System.Windows.Forms.Label();
      this.panelTransferPostageToMeter1 = new System.Windows.Forms.Panel();
      this.label115 = new System.Windows.Forms.Label();
      this.label116 = new System.Windows.Forms.Label();
      this.labelCredit = new System.Windows.Forms.Label();
      this.labelPrepared = new System.Windows.Forms.Label();
      this.label113 = new System.Windows.Forms.Label();
      this.labelPrepaidName = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.label29 = new System.Windows.Forms.Label();
      this.panelTransferPostageToMeter3 = new System.Windows.Forms.Panel();
      this.labelTPMRefillPostageAmount = new System.Windows.Forms.Label();
      this.labelCTANext = new System.Windows.Forms.Label();
      this.labelCTAClick = new System.Windows.Forms.Label();
      this.pictureBoxTPMComplete = new System.Windows.Forms.PictureBox();
      this.pictureBoxTPMAddingPostage = new System.Windows.Forms.PictureBox();
      this.pictureBoxTPMConnecting = new System.Windows.Forms.PictureBox();
      this.labelTPMComplete = new System.Windows.Forms.Label();
      this.labelTPMAddingPostage = new System.Windows.Forms.Label();
      this.labelTPMConnecting = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.panelSetupAccessories2 = new System.Windows.Forms.Panel();
      this.label56 = new System.Windows.Forms.Label();
      this.label57 = new System.Windows.Forms.Label();
      this.label23 = new System.Windows.Forms.Label();
      this.label18 = new System.Windows.Forms.Label();
      this.panelSetupAccessories6 = new System.Windows.Forms.Panel();
      this.label66 = new System.Windows.Forms.Label();
      this.label67 = new System.Windows.Forms.Label();
      this.label68 = new System.Windows.Forms.Label();
      this.label75 = new System.Windows.Forms.Label();
      this.panelSetupAccessories5 = new System.Windows.Forms.Panel();
      this.panelSCDetailSelect = new System.Windows.Forms.Panel();
      this.comboBoxSCScaleLocatonCodeOther = new System.Windows.Forms.ComboBox();
      this.pictureBoxSCPicture = new System.Windows.Forms.PictureBox();
      this.labelSCSupportLocations = new System.Windows.Forms.Label();
      this.labelSCScaleLocatonCode = new System.Windows.Forms.Label();
      this.comboBoxSCSupportLocations = new System.Windows.Forms.ComboBox();
      this.comboBoxSCScaleLocatonCode = new System.Windows.Forms.ComboBox();
      this.panelSCInputValue = new System.Windows.Forms.Panel();
      this.comboBoxSCInputValue = new System.Windows.Forms.ComboBox();
      this.label15 = new System.Windows.Forms.Label();
      this.label63 = new System.Windows.Forms.Label();
      this.label64 = new System.Windows.Forms.Label();
      this.label74 = new System.Windows.Forms.Label();
      this.panelContactDataCenter1 = new System.Windows.Forms.Panel();
      this.pictureBoxCheckingBalance = new System.Windows.Forms.PictureBox();
      this.pictureBoxCheckingInternetConnection = new System.Windows.Forms.PictureBox();
      this.label71 = new System.Windows.Forms.Label();
      this.label72 = new System.Windows.Forms.Label();
      this.label73 = new System.Windows.Forms.Label();
      this.label14 = new System.Windows.Forms.Label();
      this.panelCheckMeterConnections3 = new System.Windows.Forms.Panel();
      this.labelCom_CMC_1_4 = new System.Windows.Forms.Label();
      this.labelCom_CMC_1_3 = new System.Windows.Forms.Label();
      this.labelCom_CMC_1_2 = new System.Windows.Forms.Label();
      this.labelCom_CMC_1_1 = new System.Windows.Forms.Label();
      this.panelFinalizeInstallation1 = new System.Windows.Forms.Panel();
      this.label11 = new System.Windows.Forms.Label();
      this.label13 = new System.Windows.Forms.Label();
      this.labelChecking = new System.Windows.Forms.Label();
      this.labelUpdateMeter = new System.Windows.Forms.Label();
      this.panelTransferPostageToMeter4 = new System.Windows.Forms.Panel();
      this.labelTPMNotReceiveReceipt = new System.Windows.Forms.Label();
      this.k700ButtonSkip = new K700Button.k700Button();
      this.k700ButtonPrintReceipt = new K700Button.k700Button();
      this.labelTPMRefillMessage = new System.Windows.Forms.Label();
      this.labelTransferComplete = new System.Windows.Forms.Label();
      this.panelInstallInkCartridge5 = new System.Windows.Forms.Panel();
      this.label110 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.timerProgress = new System.Windows.Forms.Timer(this.components);
      this.panelTransferPostageToMeter2 = new System.Windows.Forms.Panel();
      this.panelTransferPostageToMeterEnterAmount = new System.Windows.Forms.Panel();
      this.textBoxEnterAmountAnotherAmount = new System.Windows.Forms.TextBox();
      this.lblEnterAmountCents = new System.Windows.Forms.Label();
      this.lblEnterAmountSymbol = new System.Windows.Forms.Label();
      this.radioButtonTransferPostageToMeter4 = new System.Windows.Forms.RadioButton();
      this.radioButtonTransferPostageToMeter3 = new System.Windows.Forms.RadioButton();
      this.radioButtonTransferPostageToMeter2 = new System.Windows.Forms.RadioButton();
      this.radioButtonTransferPostageToMeter1 = new System.Windows.Forms.RadioButton();
      this.label117 = new System.Windows.Forms.Label();
      this.label118 = new System.Windows.Forms.Label();
      this.label119 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.labelProgress = new System.Windows.Forms.Label();
      this.labelElapsedTime = new System.Windows.Forms.Label();
      this.labelCom_Steps = new System.Windows.Forms.Label();
      this.panelSetupAccessories1 = new System.Windows.Forms.Panel();
      this.label59 = new System.Windows.Forms.Label();
      this.label60 = new System.Windows.Forms.Label();
      this.panelSetupAccessories3 = new System.Windows.Forms.Panel();
      this.label27 = new System.Windows.Forms.Label();
      this.label30 = new System.Windows.Forms.Label();
      this.label32 = new System.Windows.Forms.Label();
      this.label65 = new System.Windows.Forms.Label();
      this.panelCheckMeterConnections4 = new System.Windows.Forms.Panel();
      this.labelCom_CMC_2_2 = new System.Windows.Forms.TextBox();
      this.labelCom_CMC_2_4 = new System.Windows.Forms.Label();
      this.labelCom_CMC_2_3 = new System.Windows.Forms.Label();
      this.labelCom_CMC_2_1 = new System.Windows.Forms.Label();
      this.panelCheckMeterConnections6 = new System.Windows.Forms.Panel();
      this.pictureBoxCheckMeterConnections6 = new System.Windows.Forms.PictureBox();
      this.label80 = new System.Windows.Forms.Label();
      this.label81 = new System.Windows.Forms.Label();
      this.label82 = new System.Windows.Forms.Label();
      this.label83 = new System.Windows.Forms.Label();
      this.panelCheckMeterConnections7 = new System.Windows.Forms.Panel();
      this.panelCheckMeterConnections7Attention = new System.Windows.Forms.Panel();
      this.pictureBoxCheckMeterConnections7Attention = new System.Windows.Forms.PictureBox();
      this.label88 = new System.Windows.Forms.Label();
      this.panelSetTimeControls = new System.Windows.Forms.Panel();
      this.labelTimeSeparator = new System.Windows.Forms.Label();
      this.textBoxAMorPM = new System.Windows.Forms.TextBox();
      this.textBoxMinutes = new System.Windows.Forms.TextBox();
      this.vScrollBarSetTime = new System.Windows.Forms.VScrollBar();
      this.textBoxHours = new System.Windows.Forms.TextBox();
      this.label86 = new System.Windows.Forms.Label();
      this.label87 = new System.Windows.Forms.Label();
      this.label105 = new System.Windows.Forms.Label();
      this.label92 = new System.Windows.Forms.Label();
      this.panelFinalizeInstallation2 = new System.Windows.Forms.Panel();
      this.label16 = new System.Windows.Forms.Label();
      this.label26 = new System.Windows.Forms.Label();
      this.label89 = new System.Windows.Forms.Label();
      this.label93 = new System.Windows.Forms.Label();
      this.labelCom_Title = new System.Windows.Forms.Label();
      this.panelSetupAccessories7 = new System.Windows.Forms.Panel();
      this.label28 = new System.Windows.Forms.Label();
      this.label44 = new System.Windows.Forms.Label();
      this.label50 = new System.Windows.Forms.Label();
      this.label97 = new System.Windows.Forms.Label();
      this.panelSetupAccessories8 = new System.Windows.Forms.Panel();
      this.label69 = new System.Windows.Forms.Label();
      this.label102 = new System.Windows.Forms.Label();
      this.pictureBoxSetupAccessories = new System.Windows.Forms.PictureBox();
      this.pictureBoxFinalizeInstallation = new System.Windows.Forms.PictureBox();
      this.labelCom_SetupAccessories = new System.Windows.Forms.Label();
      this.labelCom_FinalizeInstallation = new System.Windows.Forms.Label();
      this.panelCheckMeterConnections8 = new System.Windows.Forms.Panel();
      this.k700ButtonConfirmTimeNotOK = new K700Button.k700Button();
      this.k700ButtonConfirmTimeOK = new K700Button.k700Button();
      this.labelConfirmTime = new System.Windows.Forms.Label();
      this.label84 = new System.Windows.Forms.Label();
      this.label85 = new System.Windows.Forms.Label();
      this.panelCheckMeterConnectionsSelectLanguage = new System.Windows.Forms.Panel();
      this.OptionPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label70 = new System.Windows.Forms.Label();
      this.panelOldVerCheckInternetConnection = new System.Windows.Forms.Panel();
      this.label98 = new System.Windows.Forms.Label();
      this.pictureBoxOldVerCICCheckInternetConnection = new System.Windows.Forms.PictureBox();
      this.labelOldVerCICCheckInternetConnection = new System.Windows.Forms.Label();
      this.label96 = new System.Windows.Forms.Label();
      this.labelOldVerCICPleaseWait = new System.Windows.Forms.Label();
      this.panelOldVerInstallationComplete = new System.Windows.Forms.Panel();
      this.pictureBoxOldVerCompleteIcon = new System.Windows.Forms.PictureBox();
      this.label90 = new System.Windows.Forms.Label();
      this.label99 = new System.Windows.Forms.Label();
      this.label100 = new System.Windows.Forms.Label();
      this.label101 = new System.Windows.Forms.Label();
      this.label120 = new System.Windows.Forms.Label();
      this.timerForSetTimes = new System.Windows.Forms.Timer(this.components);
      this.panelCheckInternetConnection1 = new System.Windows.Forms.Panel();
      this.labelCom_CIC_2 = new System.Windows.Forms.Label();
      this.pictureBoxCIC_CPBS = new System.Windows.Forms.PictureBox();
      this.pictureBoxCIC_CIC = new System.Windows.Forms.PictureBox();
      this.labelCom_CIC_4 = new System.Windows.Forms.Label();
      this.labelCom_CIC_3 = new System.Windows.Forms.Label();
      this.labelCom_CIC_Title = new System.Windows.Forms.Label();
      this.labelCom_CIC_1 = new System.Windows.Forms.Label();
      this.pictureBoxCheckInternetConnection = new System.Windows.Forms.PictureBox();
      this.labelCom_CheckInternetConnection = new System.Windows.Forms.Label();
      this.panelFinalizeInstallationUserGuide = new System.Windows.Forms.Panel();
      this.checkBoxFinalizeInstallationUserGuide = new System.Windows.Forms.CheckBox();
      this.labelFinalizeInstallationUserGuide = new System.Windows.Forms.Label();
      this.label58 = new System.Windows.Forms.Label();
      this.label61 = new System.Windows.Forms.Label();
      this.label62 = new System.Windows.Forms.Label();
      this.label95 = new System.Windows.Forms.Label();
      this.k700ButtonDummy = new K700Button.k700Button();
      this.k700ButtonClose = new K700Button.k700Button();
      this.k700ButtonFinished = new K700Button.k700Button();
      this.k700ButtonCancel = new K700Button.k700Button();
      this.k700ButtonNext = new K700Button.k700Button();
      this.k700ButtonBack = new K700Button.k700Button();
      this.panelCheckMeterConnections6ForOldVersion = new System.Windows.Forms.Panel();
      this.labelCom_FIForOld_2 = new System.Windows.Forms.TextBox();
      this.checkBoxFinalizeInstallationForOldUserGuide = new System.Windows.Forms.CheckBox();
      this.labelFinalizeInstallationForOldUserGuide = new System.Windows.Forms.Label();
      this.labelCom_FIForOld_4 = new System.Windows.Forms.Label();
      this.labelCom_FIForOld_3 = new System.Windows.Forms.Label();
      this.labelCom_FIForOld_1 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallSoftware)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMeterConnections)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallPrintHead)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallInkCartridge)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContactDataCenter)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTransferPostageToMeter)).BeginInit();
      this.panelCheckMeterConnections5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeterDetected)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingForMeter)).BeginInit();
      this.panelInstallPrintHead2.SuspendLayout();
      this.panelInstallPrintHead3.SuspendLayout();
      this.panelInstallInkCartridge1.SuspendLayout();
      this.panelInstallInkCartridge2.SuspendLayout();
      this.panelInstallInkCartridge3.SuspendLayout();
      this.panelInstallInkCartridge4.SuspendLayout();
      this.panelInstallPrintHead1.SuspendLayout();
      this.panelInstallInkCartridge6.SuspendLayout();
      this.panelTransferPostageToMeter1.SuspendLayout();
      this.panelTransferPostageToMeter3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTPMComplete)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTPMAddingPostage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTPMConnecting)).BeginInit();
      this.panelSetupAccessories2.SuspendLayout();
      this.panelSetupAccessories6.SuspendLayout();
      this.panelSetupAccessories5.SuspendLayout();
      this.panelSCDetailSelect.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSCPicture)).BeginInit();
      this.panelSCInputValue.SuspendLayout();
      this.panelContactDataCenter1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingBalance)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingInternetConnection)).BeginInit();
      this.panelCheckMeterConnections3.SuspendLayout();
      this.panelFinalizeInstallation1.SuspendLayout();
      this.panelTransferPostageToMeter4.SuspendLayout();
      this.panelInstallInkCartridge5.SuspendLayout();
      this.panelTransferPostageToMeter2.SuspendLayout();
      this.panelTransferPostageToMeterEnterAmount.SuspendLayout();
      this.panelSetupAccessories1.SuspendLayout();
      this.panelSetupAccessories3.SuspendLayout();
      this.panelCheckMeterConnections4.SuspendLayout();
      this.panelCheckMeterConnections6.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMeterConnections6)).BeginInit();
      this.panelCheckMeterConnections7.SuspendLayout();
      this.panelCheckMeterConnections7Attention.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMeterConnections7Attention)).BeginInit();
      this.panelSetTimeControls.SuspendLayout();
      this.panelFinalizeInstallation2.SuspendLayout();
      this.panelSetupAccessories7.SuspendLayout();
      this.panelSetupAccessories8.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSetupAccessories)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFinalizeInstallation)).BeginInit();
      this.panelCheckMeterConnections8.SuspendLayout();
      this.panelCheckMeterConnectionsSelectLanguage.SuspendLayout();
      this.panelOldVerCheckInternetConnection.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOldVerCICCheckInternetConnection)).BeginInit();
      this.panelOldVerInstallationComplete.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOldVerCompleteIcon)).BeginInit();
      this.panelCheckInternetConnection1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CPBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CIC)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckInternetConnection)).BeginInit();
      this.panelFinalizeInstallationUserGuide.SuspendLayout();
      this.panelCheckMeterConnections6ForOldVersion.SuspendLayout();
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
      // labelCom_InstallPrintHead
      // 
      this.labelCom_InstallPrintHead.AccessibleDescription = null;
      this.labelCom_InstallPrintHead.AccessibleName = null;
      resources.ApplyResources(this.labelCom_InstallPrintHead, "labelCom_InstallPrintHead");
      this.labelCom_InstallPrintHead.BackColor = System.Drawing.Color.Transparent;
      this.labelCom_InstallPrintHead.ForeColor = System.Drawing.SystemColors.ButtonShadow;
      this.labelCom_InstallPrintHead.Name = "labelCom_InstallPrintHead";
      // 
      // labelCom_InstallInkCartridge
      // 
      this.labelCom_InstallInkCartridge.AccessibleDescription = null;
      this.labelCom_InstallInkCartridge.AccessibleName = null;
      resources.ApplyResources(this.labelCom_InstallInkCartridge, "labelCom_InstallInkCartridge");
      this.labelCom_InstallInkCartridge.BackColor = System.Drawing.Color.Transparent;
      this.labelCom_InstallInkCartridge.ForeColor = System.Drawing.SystemColors.ButtonShadow;
      this.labelCom_InstallInkCartridge.Name = "labelCom_InstallInkCartridge";
      // 
      // labelCom_ContactDataCenter
      // 
      this.labelCom_ContactDataCenter.AccessibleDescription = null;
      this.labelCom_ContactDataCenter.AccessibleName = null;
      resources.ApplyResources(this.labelCom_ContactDataCenter, "labelCom_ContactDataCenter");
      this.labelCom_ContactDataCenter.BackColor = System.Drawing.Color.Transparent;
      this.labelCom_ContactDataCenter.ForeColor = System.Drawing.SystemColors.ButtonShadow;
      this.labelCom_ContactDataCenter.Name = "labelCom_ContactDataCenter";
      // 
      // labelCom_TransferPostageToMeter
      // 
      this.labelCom_TransferPostageToMeter.AccessibleDescription = null;
      this.labelCom_TransferPostageToMeter.AccessibleName = null;
      resources.ApplyResources(this.labelCom_TransferPostageToMeter, "labelCom_TransferPostageToMeter");
      this.labelCom_TransferPostageToMeter.BackColor = System.Drawing.Color.Transparent;
      this.labelCom_TransferPostageToMeter.ForeColor = System.Drawing.SystemColors.ButtonShadow;
      this.labelCom_TransferPostageToMeter.Name = "labelCom_TransferPostageToMeter";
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
      // pictureBoxInstallPrintHead
      // 
      this.pictureBoxInstallPrintHead.AccessibleDescription = null;
      this.pictureBoxInstallPrintHead.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxInstallPrintHead, "pictureBoxInstallPrintHead");
      this.pictureBoxInstallPrintHead.BackColor = System.Drawing.Color.Transparent;
      this.pictureBoxInstallPrintHead.BackgroundImage = null;
      this.pictureBoxInstallPrintHead.ErrorImage = null;
      this.pictureBoxInstallPrintHead.Font = null;
      this.pictureBoxInstallPrintHead.ImageLocation = null;
      this.pictureBoxInstallPrintHead.InitialImage = null;
      this.pictureBoxInstallPrintHead.Name = "pictureBoxInstallPrintHead";
      this.pictureBoxInstallPrintHead.TabStop = false;
      // 
      // pictureBoxInstallInkCartridge
      // 
      this.pictureBoxInstallInkCartridge.AccessibleDescription = null;
      this.pictureBoxInstallInkCartridge.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxInstallInkCartridge, "pictureBoxInstallInkCartridge");
      this.pictureBoxInstallInkCartridge.BackColor = System.Drawing.Color.Transparent;
      this.pictureBoxInstallInkCartridge.BackgroundImage = null;
      this.pictureBoxInstallInkCartridge.ErrorImage = null;
      this.pictureBoxInstallInkCartridge.Font = null;
      this.pictureBoxInstallInkCartridge.ImageLocation = null;
      this.pictureBoxInstallInkCartridge.InitialImage = null;
      this.pictureBoxInstallInkCartridge.Name = "pictureBoxInstallInkCartridge";
      this.pictureBoxInstallInkCartridge.TabStop = false;
      // 
      // pictureBoxContactDataCenter
      // 
      this.pictureBoxContactDataCenter.AccessibleDescription = null;
      this.pictureBoxContactDataCenter.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxContactDataCenter, "pictureBoxContactDataCenter");
      this.pictureBoxContactDataCenter.BackColor = System.Drawing.Color.Transparent;
      this.pictureBoxContactDataCenter.BackgroundImage = null;
      this.pictureBoxContactDataCenter.ErrorImage = null;
      this.pictureBoxContactDataCenter.Font = null;
      this.pictureBoxContactDataCenter.ImageLocation = null;
      this.pictureBoxContactDataCenter.InitialImage = null;
      this.pictureBoxContactDataCenter.Name = "pictureBoxContactDataCenter";
      this.pictureBoxContactDataCenter.TabStop = false;
      // 
      // pictureBoxTransferPostageToMeter
      // 
      this.pictureBoxTransferPostageToMeter.AccessibleDescription = null;
      this.pictureBoxTransferPostageToMeter.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxTransferPostageToMeter, "pictureBoxTransferPostageToMeter");
      this.pictureBoxTransferPostageToMeter.BackColor = System.Drawing.Color.Transparent;
      this.pictureBoxTransferPostageToMeter.BackgroundImage = null;
      this.pictureBoxTransferPostageToMeter.ErrorImage = null;
      this.pictureBoxTransferPostageToMeter.Font = null;
      this.pictureBoxTransferPostageToMeter.ImageLocation = null;
      this.pictureBoxTransferPostageToMeter.InitialImage = null;
      this.pictureBoxTransferPostageToMeter.Name = "pictureBoxTransferPostageToMeter";
      this.pictureBoxTransferPostageToMeter.TabStop = false;
      // 
      // panelCheckMeterConnections5
      // 
      this.panelCheckMeterConnections5.AccessibleDescription = null;
      this.panelCheckMeterConnections5.AccessibleName = null;
      resources.ApplyResources(this.panelCheckMeterConnections5, "panelCheckMeterConnections5");
      this.panelCheckMeterConnections5.BackColor = System.Drawing.Color.White;
      this.panelCheckMeterConnections5.BackgroundImage = null;
      this.panelCheckMeterConnections5.Controls.Add(this.labelCom_CMC_3_Next);
      this.panelCheckMeterConnections5.Controls.Add(this.labelCom_CMC_3_Continue);
      this.panelCheckMeterConnections5.Controls.Add(this.labelCom_CMC_3_Wait);
      this.panelCheckMeterConnections5.Controls.Add(this.pictureBoxMeterDetected);
      this.panelCheckMeterConnections5.Controls.Add(this.pictureBoxCheckingForMeter);
      this.panelCheckMeterConnections5.Controls.Add(this.labelCom_CMC_3_3);
      this.panelCheckMeterConnections5.Controls.Add(this.labelCom_CMC_3_2);
      this.panelCheckMeterConnections5.Controls.Add(this.labelCom_CMC_3_MeterDetected);
      this.panelCheckMeterConnections5.Controls.Add(this.labelCom_CMC_3_1);
      this.panelCheckMeterConnections5.Font = null;
      this.panelCheckMeterConnections5.Name = "panelCheckMeterConnections5";
      // 
      // labelCom_CMC_3_Next
      // 
      this.labelCom_CMC_3_Next.AccessibleDescription = null;
      this.labelCom_CMC_3_Next.AccessibleName = null;
      resources.ApplyResources(this.labelCom_CMC_3_Next, "labelCom_CMC_3_Next");
      this.labelCom_CMC_3_Next.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelCom_CMC_3_Next.Name = "labelCom_CMC_3_Next";
      // 
      // labelCom_CMC_3_Continue
      // 
      this.labelCom_CMC_3_Continue.AccessibleDescription = null;
      this.labelCom_CMC_3_Continue.AccessibleName = null;
      resources.ApplyResources(this.labelCom_CMC_3_Continue, "labelCom_CMC_3_Continue");
      this.labelCom_CMC_3_Continue.ForeColor = System.Drawing.SystemColors.ControlText;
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
      this.labelCom_CMC_3_3.ForeColor = System.Drawing.Color.FromArgb(0, 84, 166);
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
      this.labelCom_CMC_3_MeterDetected.ForeColor = System.Drawing.Color.FromArgb(0, 84, 166);
      this.labelCom_CMC_3_MeterDetected.Name = "labelCom_CMC_3_MeterDetected";
      // 
      // labelCom_CMC_3_1
      // 
      this.labelCom_CMC_3_1.AccessibleDescription = null;
      this.labelCom_CMC_3_1.AccessibleName = null;
      resources.ApplyResources(this.labelCom_CMC_3_1, "labelCom_CMC_3_1");
      this.labelCom_CMC_3_1.Name = "labelCom_CMC_3_1";
      // 
      // panelInstallPrintHead2
      // 
      this.panelInstallPrintHead2.AccessibleDescription = null;
      this.panelInstallPrintHead2.AccessibleName = null;
      resources.ApplyResources(this.panelInstallPrintHead2, "panelInstallPrintHead2");
      this.panelInstallPrintHead2.BackgroundImage = null;
      this.panelInstallPrintHead2.Controls.Add(this.label91);
      this.panelInstallPrintHead2.Controls.Add(this.label53);
      this.panelInstallPrintHead2.Controls.Add(this.label55);
      this.panelInstallPrintHead2.Controls.Add(this.labelInk1);
      this.panelInstallPrintHead2.Font = null;
      this.panelInstallPrintHead2.Name = "panelInstallPrintHead2";
      // 
      // label91
      // 
      this.label91.AccessibleDescription = null;
      this.label91.AccessibleName = null;
      resources.ApplyResources(this.label91, "label91");
      this.label91.BackColor = System.Drawing.Color.White;
      this.label91.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label91.Name = "label91";
      // 
      // label53
      // 
      this.label53.AccessibleDescription = null;
      this.label53.AccessibleName = null;
      resources.ApplyResources(this.label53, "label53");
      this.label53.BackColor = System.Drawing.Color.White;
      this.label53.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label53.Name = "label53";
      // 
      // label55
      // 
      this.label55.AccessibleDescription = null;
      this.label55.AccessibleName = null;
      resources.ApplyResources(this.label55, "label55");
      this.label55.BackColor = System.Drawing.Color.White;
      this.label55.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label55.Name = "label55";
      // 
      // labelInk1
      // 
      this.labelInk1.AccessibleDescription = null;
      this.labelInk1.AccessibleName = null;
      resources.ApplyResources(this.labelInk1, "labelInk1");
      this.labelInk1.BackColor = System.Drawing.Color.White;
      this.labelInk1.Name = "labelInk1";
      // 
      // panelInstallPrintHead3
      // 
      this.panelInstallPrintHead3.AccessibleDescription = null;
      this.panelInstallPrintHead3.AccessibleName = null;
      resources.ApplyResources(this.panelInstallPrintHead3, "panelInstallPrintHead3");
      this.panelInstallPrintHead3.BackgroundImage = null;
      this.panelInstallPrintHead3.Controls.Add(this.label49);
      this.panelInstallPrintHead3.Controls.Add(this.label2);
      this.panelInstallPrintHead3.Controls.Add(this.label19);
      this.panelInstallPrintHead3.Controls.Add(this.labelInk2);
      this.panelInstallPrintHead3.Font = null;
      this.panelInstallPrintHead3.Name = "panelInstallPrintHead3";
      // 
      // label49
      // 
      this.label49.AccessibleDescription = null;
      this.label49.AccessibleName = null;
      resources.ApplyResources(this.label49, "label49");
      this.label49.BackColor = System.Drawing.SystemColors.Window;
      this.label49.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label49.Name = "label49";
      // 
      // label2
      // 
      this.label2.AccessibleDescription = null;
      this.label2.AccessibleName = null;
      resources.ApplyResources(this.label2, "label2");
      this.label2.BackColor = System.Drawing.SystemColors.Window;
      this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label2.Name = "label2";
      // 
      // label19
      // 
      this.label19.AccessibleDescription = null;
      this.label19.AccessibleName = null;
      resources.ApplyResources(this.label19, "label19");
      this.label19.BackColor = System.Drawing.Color.White;
      this.label19.Name = "label19";
      // 
      // labelInk2
      // 
      this.labelInk2.AccessibleDescription = null;
      this.labelInk2.AccessibleName = null;
      resources.ApplyResources(this.labelInk2, "labelInk2");
      this.labelInk2.BackColor = System.Drawing.Color.White;
      this.labelInk2.Name = "labelInk2";
      // 
      // panelInstallInkCartridge1
      // 
      this.panelInstallInkCartridge1.AccessibleDescription = null;
      this.panelInstallInkCartridge1.AccessibleName = null;
      resources.ApplyResources(this.panelInstallInkCartridge1, "panelInstallInkCartridge1");
      this.panelInstallInkCartridge1.BackgroundImage = null;
      this.panelInstallInkCartridge1.Controls.Add(this.label106);
      this.panelInstallInkCartridge1.Controls.Add(this.label48);
      this.panelInstallInkCartridge1.Controls.Add(this.label22);
      this.panelInstallInkCartridge1.Controls.Add(this.labelInk3);
      this.panelInstallInkCartridge1.Font = null;
      this.panelInstallInkCartridge1.Name = "panelInstallInkCartridge1";
      // 
      // label106
      // 
      this.label106.AccessibleDescription = null;
      this.label106.AccessibleName = null;
      resources.ApplyResources(this.label106, "label106");
      this.label106.BackColor = System.Drawing.Color.White;
      this.label106.Name = "label106";
      // 
      // label48
      // 
      this.label48.AccessibleDescription = null;
      this.label48.AccessibleName = null;
      resources.ApplyResources(this.label48, "label48");
      this.label48.BackColor = System.Drawing.SystemColors.Window;
      this.label48.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label48.Name = "label48";
      // 
      // label22
      // 
      this.label22.AccessibleDescription = null;
      this.label22.AccessibleName = null;
      resources.ApplyResources(this.label22, "label22");
      this.label22.BackColor = System.Drawing.Color.White;
      this.label22.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label22.Name = "label22";
      // 
      // labelInk3
      // 
      this.labelInk3.AccessibleDescription = null;
      this.labelInk3.AccessibleName = null;
      resources.ApplyResources(this.labelInk3, "labelInk3");
      this.labelInk3.BackColor = System.Drawing.Color.White;
      this.labelInk3.Name = "labelInk3";
      // 
      // panelInstallInkCartridge2
      // 
      this.panelInstallInkCartridge2.AccessibleDescription = null;
      this.panelInstallInkCartridge2.AccessibleName = null;
      resources.ApplyResources(this.panelInstallInkCartridge2, "panelInstallInkCartridge2");
      this.panelInstallInkCartridge2.BackgroundImage = null;
      this.panelInstallInkCartridge2.Controls.Add(this.label47);
      this.panelInstallInkCartridge2.Controls.Add(this.label25);
      this.panelInstallInkCartridge2.Controls.Add(this.label24);
      this.panelInstallInkCartridge2.Controls.Add(this.labelInk4);
      this.panelInstallInkCartridge2.Font = null;
      this.panelInstallInkCartridge2.Name = "panelInstallInkCartridge2";
      // 
      // label47
      // 
      this.label47.AccessibleDescription = null;
      this.label47.AccessibleName = null;
      resources.ApplyResources(this.label47, "label47");
      this.label47.BackColor = System.Drawing.SystemColors.Window;
      this.label47.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label47.Name = "label47";
      // 
      // label25
      // 
      this.label25.AccessibleDescription = null;
      this.label25.AccessibleName = null;
      resources.ApplyResources(this.label25, "label25");
      this.label25.BackColor = System.Drawing.Color.White;
      this.label25.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label25.Name = "label25";
      // 
      // label24
      // 
      this.label24.AccessibleDescription = null;
      this.label24.AccessibleName = null;
      resources.ApplyResources(this.label24, "label24");
      this.label24.BackColor = System.Drawing.Color.White;
      this.label24.Name = "label24";
      // 
      // labelInk4
      // 
      this.labelInk4.AccessibleDescription = null;
      this.labelInk4.AccessibleName = null;
      resources.ApplyResources(this.labelInk4, "labelInk4");
      this.labelInk4.BackColor = System.Drawing.Color.White;
      this.labelInk4.Name = "labelInk4";
      // 
      // panelInstallInkCartridge3
      // 
      this.panelInstallInkCartridge3.AccessibleDescription = null;
      this.panelInstallInkCartridge3.AccessibleName = null;
      resources.ApplyResources(this.panelInstallInkCartridge3, "panelInstallInkCartridge3");
      this.panelInstallInkCartridge3.BackgroundImage = null;
      this.panelInstallInkCartridge3.Controls.Add(this.label107);
      this.panelInstallInkCartridge3.Controls.Add(this.label45);
      this.panelInstallInkCartridge3.Controls.Add(this.label3);
      this.panelInstallInkCartridge3.Controls.Add(this.labelInk5);
      this.panelInstallInkCartridge3.Font = null;
      this.panelInstallInkCartridge3.Name = "panelInstallInkCartridge3";
      // 
      // label107
      // 
      this.label107.AccessibleDescription = null;
      this.label107.AccessibleName = null;
      resources.ApplyResources(this.label107, "label107");
      this.label107.BackColor = System.Drawing.Color.White;
      this.label107.Name = "label107";
      // 
      // label45
      // 
      this.label45.AccessibleDescription = null;
      this.label45.AccessibleName = null;
      resources.ApplyResources(this.label45, "label45");
      this.label45.BackColor = System.Drawing.SystemColors.Window;
      this.label45.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label45.Name = "label45";
      // 
      // label3
      // 
      this.label3.AccessibleDescription = null;
      this.label3.AccessibleName = null;
      resources.ApplyResources(this.label3, "label3");
      this.label3.BackColor = System.Drawing.SystemColors.Window;
      this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label3.Name = "label3";
      // 
      // labelInk5
      // 
      this.labelInk5.AccessibleDescription = null;
      this.labelInk5.AccessibleName = null;
      resources.ApplyResources(this.labelInk5, "labelInk5");
      this.labelInk5.BackColor = System.Drawing.Color.White;
      this.labelInk5.Name = "labelInk5";
      // 
      // panelInstallInkCartridge4
      // 
      this.panelInstallInkCartridge4.AccessibleDescription = null;
      this.panelInstallInkCartridge4.AccessibleName = null;
      resources.ApplyResources(this.panelInstallInkCartridge4, "panelInstallInkCartridge4");
      this.panelInstallInkCartridge4.BackgroundImage = null;
      this.panelInstallInkCartridge4.Controls.Add(this.label108);
      this.panelInstallInkCartridge4.Controls.Add(this.label17);
      this.panelInstallInkCartridge4.Controls.Add(this.labelInk6);
      this.panelInstallInkCartridge4.Font = null;
      this.panelInstallInkCartridge4.Name = "panelInstallInkCartridge4";
      // 
      // label108
      // 
      this.label108.AccessibleDescription = null;
      this.label108.AccessibleName = null;
      resources.ApplyResources(this.label108, "label108");
      this.label108.BackColor = System.Drawing.Color.White;
      this.label108.Name = "label108";
      // 
      // label17
      // 
      this.label17.AccessibleDescription = null;
      this.label17.AccessibleName = null;
      resources.ApplyResources(this.label17, "label17");
      this.label17.BackColor = System.Drawing.Color.White;
      this.label17.Name = "label17";
      // 
      // labelInk6
      // 
      this.labelInk6.AccessibleDescription = null;
      this.labelInk6.AccessibleName = null;
      resources.ApplyResources(this.labelInk6, "labelInk6");
      this.labelInk6.BackColor = System.Drawing.Color.White;
      this.labelInk6.Name = "labelInk6";
      // 
      // panelInstallPrintHead1
      // 
      this.panelInstallPrintHead1.AccessibleDescription = null;
      this.panelInstallPrintHead1.AccessibleName = null;
      resources.ApplyResources(this.panelInstallPrintHead1, "panelInstallPrintHead1");
      this.panelInstallPrintHead1.BackColor = System.Drawing.Color.White;
      this.panelInstallPrintHead1.BackgroundImage = null;
      this.panelInstallPrintHead1.Controls.Add(this.lblNext0);
      this.panelInstallPrintHead1.Controls.Add(this.lblContinue0);
      this.panelInstallPrintHead1.Controls.Add(this.label33);
      this.panelInstallPrintHead1.Controls.Add(this.label9);
      this.panelInstallPrintHead1.Font = null;
      this.panelInstallPrintHead1.Name = "panelInstallPrintHead1";
      // 
      // lblNext0
      // 
      this.lblNext0.AccessibleDescription = null;
      this.lblNext0.AccessibleName = null;
      resources.ApplyResources(this.lblNext0, "lblNext0");
      this.lblNext0.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblNext0.Name = "lblNext0";
      // 
      // lblContinue0
      // 
      this.lblContinue0.AccessibleDescription = null;
      this.lblContinue0.AccessibleName = null;
      resources.ApplyResources(this.lblContinue0, "lblContinue0");
      this.lblContinue0.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblContinue0.Name = "lblContinue0";
      // 
      // label33
      // 
      this.label33.AccessibleDescription = null;
      this.label33.AccessibleName = null;
      resources.ApplyResources(this.label33, "label33");
      this.label33.Name = "label33";
      // 
      // label9
      // 
      this.label9.AccessibleDescription = null;
      this.label9.AccessibleName = null;
      resources.ApplyResources(this.label9, "label9");
      this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label9.Name = "label9";
      // 
      // panelInstallInkCartridge6
      // 
      this.panelInstallInkCartridge6.AccessibleDescription = null;
      this.panelInstallInkCartridge6.AccessibleName = null;
      resources.ApplyResources(this.panelInstallInkCartridge6, "panelInstallInkCartridge6");
      this.panelInstallInkCartridge6.BackColor = System.Drawing.SystemColors.Control;
      this.panelInstallInkCartridge6.BackgroundImage = null;
      this.panelInstallInkCartridge6.Controls.Add(this.label114);
      this.panelInstallInkCartridge6.Controls.Add(this.label109);
      this.panelInstallInkCartridge6.Controls.Add(this.label10);
      this.panelInstallInkCartridge6.Controls.Add(this.label112);
      this.panelInstallInkCartridge6.Controls.Add(this.labelInk7);
      this.panelInstallInkCartridge6.Font = null;
      this.panelInstallInkCartridge6.Name = "panelInstallInkCartridge6";
      // 
      // label114
      // 
      this.label114.AccessibleDescription = null;
      this.label114.AccessibleName = null;
      resources.ApplyResources(this.label114, "label114");
      this.label114.BackColor = System.Drawing.Color.White;
      this.label114.Name = "label114";
      // 
      // label109
      // 
      this.label109.AccessibleDescription = null;
      this.label109.AccessibleName = null;
      resources.ApplyResources(this.label109, "label109");
      this.label109.BackColor = System.Drawing.Color.White;
      this.label109.Name = "label109";
      // 
      // label10
      // 
      this.label10.AccessibleDescription = null;
      this.label10.AccessibleName = null;
      resources.ApplyResources(this.label10, "label10");
      this.label10.BackColor = System.Drawing.Color.White;
      this.label10.Name = "label10";
      // 
      // label112
      // 
      this.label112.AccessibleDescription = null;
      this.label112.AccessibleName = null;
      resources.ApplyResources(this.label112, "label112");
      this.label112.BackColor = System.Drawing.Color.White;
      this.label112.Name = "label112";
      // 
      // labelInk7
      // 
      this.labelInk7.AccessibleDescription = null;
      this.labelInk7.AccessibleName = null;
      resources.ApplyResources(this.labelInk7, "labelInk7");
      this.labelInk7.BackColor = System.Drawing.Color.White;
      this.labelInk7.Name = "labelInk7";
      // 
      // panelTransferPostageToMeter1
      // 
      this.panelTransferPostageToMeter1.AccessibleDescription = null;
      this.panelTransferPostageToMeter1.AccessibleName = null;
      resources.ApplyResources(this.panelTransferPostageToMeter1, "panelTransferPostageToMeter1");
      this.panelTransferPostageToMeter1.BackColor = System.Drawing.Color.White;
      this.panelTransferPostageToMeter1.BackgroundImage = null;
      this.panelTransferPostageToMeter1.Controls.Add(this.label115);
      this.panelTransferPostageToMeter1.Controls.Add(this.label116);
      this.panelTransferPostageToMeter1.Controls.Add(this.labelCredit);
      this.panelTransferPostageToMeter1.Controls.Add(this.labelPrepared);
      this.panelTransferPostageToMeter1.Controls.Add(this.label113);
      this.panelTransferPostageToMeter1.Controls.Add(this.labelPrepaidName);
      this.panelTransferPostageToMeter1.Controls.Add(this.label6);
      this.panelTransferPostageToMeter1.Controls.Add(this.label29);
      this.panelTransferPostageToMeter1.Font = null;
      this.panelTransferPostageToMeter1.Name = "panelTransferPostageToMeter1";
      // 
      // label115
      // 
      this.label115.AccessibleDescription = null;
      this.label115.AccessibleName = null;
      resources.ApplyResources(this.label115, "label115");
      this.label115.BackColor = System.Drawing.SystemColors.Window;
      this.label115.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label115.Name = "label115";
      // 
      // label116
      // 
      this.label116.AccessibleDescription = null;
      this.label116.AccessibleName = null;
      resources.ApplyResources(this.label116, "label116");
      this.label116.BackColor = System.Drawing.SystemColors.Window;
      this.label116.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label116.Name = "label116";
      // 
      // labelCredit
      // 
      this.labelCredit.AccessibleDescription = null;
      this.labelCredit.AccessibleName = null;
      resources.ApplyResources(this.labelCredit, "labelCredit");
      this.labelCredit.ForeColor = System.Drawing.Color.Black;
      this.labelCredit.Name = "labelCredit";
      // 
      // labelPrepared
      // 
      this.labelPrepared.AccessibleDescription = null;
      this.labelPrepared.AccessibleName = null;
      resources.ApplyResources(this.labelPrepared, "labelPrepared");
      this.labelPrepared.ForeColor = System.Drawing.Color.Black;
      this.labelPrepared.Name = "labelPrepared";
      // 
      // label113
      // 
      this.label113.AccessibleDescription = null;
      this.label113.AccessibleName = null;
      resources.ApplyResources(this.label113, "label113");
      this.label113.ForeColor = System.Drawing.Color.Black;
      this.label113.Name = "label113";
      // 
      // labelPrepaidName
      // 
      this.labelPrepaidName.AccessibleDescription = null;
      this.labelPrepaidName.AccessibleName = null;
      resources.ApplyResources(this.labelPrepaidName, "labelPrepaidName");
      this.labelPrepaidName.ForeColor = System.Drawing.Color.Black;
      this.labelPrepaidName.Name = "labelPrepaidName";
      // 
      // label6
      // 
      this.label6.AccessibleDescription = null;
      this.label6.AccessibleName = null;
      resources.ApplyResources(this.label6, "label6");
      this.label6.BackColor = System.Drawing.Color.White;
      this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label6.Name = "label6";
      // 
      // label29
      // 
      this.label29.AccessibleDescription = null;
      this.label29.AccessibleName = null;
      resources.ApplyResources(this.label29, "label29");
      this.label29.BackColor = System.Drawing.Color.White;
      this.label29.Name = "label29";
      // 
      // panelTransferPostageToMeter3
      // 
      this.panelTransferPostageToMeter3.AccessibleDescription = null;
      this.panelTransferPostageToMeter3.AccessibleName = null;
      resources.ApplyResources(this.panelTransferPostageToMeter3, "panelTransferPostageToMeter3");
      this.panelTransferPostageToMeter3.BackColor = System.Drawing.Color.White;
      this.panelTransferPostageToMeter3.BackgroundImage = null;
      this.panelTransferPostageToMeter3.Controls.Add(this.labelTPMRefillPostageAmount);
      this.panelTransferPostageToMeter3.Controls.Add(this.labelCTANext);
      this.panelTransferPostageToMeter3.Controls.Add(this.labelCTAClick);
      this.panelTransferPostageToMeter3.Controls.Add(this.pictureBoxTPMComplete);
      this.panelTransferPostageToMeter3.Controls.Add(this.pictureBoxTPMAddingPostage);
      this.panelTransferPostageToMeter3.Controls.Add(this.pictureBoxTPMConnecting);
      this.panelTransferPostageToMeter3.Controls.Add(this.labelTPMComplete);
      this.panelTransferPostageToMeter3.Controls.Add(this.labelTPMAddingPostage);
      this.panelTransferPostageToMeter3.Controls.Add(this.labelTPMConnecting);
      this.panelTransferPostageToMeter3.Controls.Add(this.label12);
      this.panelTransferPostageToMeter3.Font = null;
      this.panelTransferPostageToMeter3.Name = "panelTransferPostageToMeter3";
      // 
      // labelTPMRefillPostageAmount
      // 
      this.labelTPMRefillPostageAmount.AccessibleDescription = null;
      this.labelTPMRefillPostageAmount.AccessibleName = null;
      resources.ApplyResources(this.labelTPMRefillPostageAmount, "labelTPMRefillPostageAmount");
      this.labelTPMRefillPostageAmount.BackColor = System.Drawing.Color.White;
      this.labelTPMRefillPostageAmount.ForeColor = System.Drawing.Color.Black;
      this.labelTPMRefillPostageAmount.Name = "labelTPMRefillPostageAmount";
      // 
      // labelCTANext
      // 
      this.labelCTANext.AccessibleDescription = null;
      this.labelCTANext.AccessibleName = null;
      resources.ApplyResources(this.labelCTANext, "labelCTANext");
      this.labelCTANext.BackColor = System.Drawing.Color.White;
      this.labelCTANext.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelCTANext.Name = "labelCTANext";
      // 
      // labelCTAClick
      // 
      this.labelCTAClick.AccessibleDescription = null;
      this.labelCTAClick.AccessibleName = null;
      resources.ApplyResources(this.labelCTAClick, "labelCTAClick");
      this.labelCTAClick.BackColor = System.Drawing.Color.White;
      this.labelCTAClick.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelCTAClick.Name = "labelCTAClick";
      // 
      // pictureBoxTPMComplete
      // 
      this.pictureBoxTPMComplete.AccessibleDescription = null;
      this.pictureBoxTPMComplete.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxTPMComplete, "pictureBoxTPMComplete");
      this.pictureBoxTPMComplete.BackgroundImage = null;
      this.pictureBoxTPMComplete.Font = null;
      this.pictureBoxTPMComplete.ImageLocation = null;
      this.pictureBoxTPMComplete.Name = "pictureBoxTPMComplete";
      this.pictureBoxTPMComplete.TabStop = false;
      // 
      // pictureBoxTPMAddingPostage
      // 
      this.pictureBoxTPMAddingPostage.AccessibleDescription = null;
      this.pictureBoxTPMAddingPostage.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxTPMAddingPostage, "pictureBoxTPMAddingPostage");
      this.pictureBoxTPMAddingPostage.BackgroundImage = null;
      this.pictureBoxTPMAddingPostage.Font = null;
      this.pictureBoxTPMAddingPostage.ImageLocation = null;
      this.pictureBoxTPMAddingPostage.Name = "pictureBoxTPMAddingPostage";
      this.pictureBoxTPMAddingPostage.TabStop = false;
      // 
      // pictureBoxTPMConnecting
      // 
      this.pictureBoxTPMConnecting.AccessibleDescription = null;
      this.pictureBoxTPMConnecting.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxTPMConnecting, "pictureBoxTPMConnecting");
      this.pictureBoxTPMConnecting.BackgroundImage = null;
      this.pictureBoxTPMConnecting.Font = null;
      this.pictureBoxTPMConnecting.ImageLocation = null;
      this.pictureBoxTPMConnecting.Name = "pictureBoxTPMConnecting";
      this.pictureBoxTPMConnecting.TabStop = false;
      // 
      // labelTPMComplete
      // 
      this.labelTPMComplete.AccessibleDescription = null;
      this.labelTPMComplete.AccessibleName = null;
      resources.ApplyResources(this.labelTPMComplete, "labelTPMComplete");
      this.labelTPMComplete.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelTPMComplete.Name = "labelTPMComplete";
      // 
      // labelTPMAddingPostage
      // 
      this.labelTPMAddingPostage.AccessibleDescription = null;
      this.labelTPMAddingPostage.AccessibleName = null;
      resources.ApplyResources(this.labelTPMAddingPostage, "labelTPMAddingPostage");
      this.labelTPMAddingPostage.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelTPMAddingPostage.Name = "labelTPMAddingPostage";
      this.labelTPMAddingPostage.Tag = "Adding #Amount# Postage";
      // 
      // labelTPMConnecting
      // 
      this.labelTPMConnecting.AccessibleDescription = null;
      this.labelTPMConnecting.AccessibleName = null;
      resources.ApplyResources(this.labelTPMConnecting, "labelTPMConnecting");
      this.labelTPMConnecting.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelTPMConnecting.Name = "labelTPMConnecting";
      // 
      // label12
      // 
      this.label12.AccessibleDescription = null;
      this.label12.AccessibleName = null;
      resources.ApplyResources(this.label12, "label12");
      this.label12.BackColor = System.Drawing.Color.White;
      this.label12.Name = "label12";
      // 
      // panelSetupAccessories2
      // 
      this.panelSetupAccessories2.AccessibleDescription = null;
      this.panelSetupAccessories2.AccessibleName = null;
      resources.ApplyResources(this.panelSetupAccessories2, "panelSetupAccessories2");
      this.panelSetupAccessories2.BackColor = System.Drawing.SystemColors.Control;
      this.panelSetupAccessories2.BackgroundImage = null;
      this.panelSetupAccessories2.Controls.Add(this.label56);
      this.panelSetupAccessories2.Controls.Add(this.label57);
      this.panelSetupAccessories2.Controls.Add(this.label23);
      this.panelSetupAccessories2.Controls.Add(this.label18);
      this.panelSetupAccessories2.Font = null;
      this.panelSetupAccessories2.Name = "panelSetupAccessories2";
      // 
      // label56
      // 
      this.label56.AccessibleDescription = null;
      this.label56.AccessibleName = null;
      resources.ApplyResources(this.label56, "label56");
      this.label56.BackColor = System.Drawing.Color.White;
      this.label56.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label56.Name = "label56";
      // 
      // label57
      // 
      this.label57.AccessibleDescription = null;
      this.label57.AccessibleName = null;
      resources.ApplyResources(this.label57, "label57");
      this.label57.BackColor = System.Drawing.Color.White;
      this.label57.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label57.Name = "label57";
      // 
      // label23
      // 
      this.label23.AccessibleDescription = null;
      this.label23.AccessibleName = null;
      resources.ApplyResources(this.label23, "label23");
      this.label23.BackColor = System.Drawing.Color.White;
      this.label23.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label23.Name = "label23";
      this.label23.UseMnemonic = false;
      // 
      // label18
      // 
      this.label18.AccessibleDescription = null;
      this.label18.AccessibleName = null;
      resources.ApplyResources(this.label18, "label18");
      this.label18.BackColor = System.Drawing.Color.White;
      this.label18.Name = "label18";
      // 
      // panelSetupAccessories6
      // 
      this.panelSetupAccessories6.AccessibleDescription = null;
      this.panelSetupAccessories6.AccessibleName = null;
      resources.ApplyResources(this.panelSetupAccessories6, "panelSetupAccessories6");
      this.panelSetupAccessories6.BackColor = System.Drawing.SystemColors.Control;
      this.panelSetupAccessories6.BackgroundImage = null;
      this.panelSetupAccessories6.Controls.Add(this.label66);
      this.panelSetupAccessories6.Controls.Add(this.label67);
      this.panelSetupAccessories6.Controls.Add(this.label68);
      this.panelSetupAccessories6.Controls.Add(this.label75);
      this.panelSetupAccessories6.Font = null;
      this.panelSetupAccessories6.Name = "panelSetupAccessories6";
      // 
      // label66
      // 
      this.label66.AccessibleDescription = null;
      this.label66.AccessibleName = null;
      resources.ApplyResources(this.label66, "label66");
      this.label66.BackColor = System.Drawing.Color.White;
      this.label66.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label66.Name = "label66";
      // 
      // label67
      // 
      this.label67.AccessibleDescription = null;
      this.label67.AccessibleName = null;
      resources.ApplyResources(this.label67, "label67");
      this.label67.BackColor = System.Drawing.Color.White;
      this.label67.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label67.Name = "label67";
      // 
      // label68
      // 
      this.label68.AccessibleDescription = null;
      this.label68.AccessibleName = null;
      resources.ApplyResources(this.label68, "label68");
      this.label68.BackColor = System.Drawing.Color.White;
      this.label68.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label68.Name = "label68";
      this.label68.UseMnemonic = false;
      // 
      // label75
      // 
      this.label75.AccessibleDescription = null;
      this.label75.AccessibleName = null;
      resources.ApplyResources(this.label75, "label75");
      this.label75.BackColor = System.Drawing.Color.White;
      this.label75.Name = "label75";
      // 
      // panelSetupAccessories5
      // 
      this.panelSetupAccessories5.AccessibleDescription = null;
      this.panelSetupAccessories5.AccessibleName = null;
      resources.ApplyResources(this.panelSetupAccessories5, "panelSetupAccessories5");
      this.panelSetupAccessories5.BackColor = System.Drawing.Color.White;
      this.panelSetupAccessories5.BackgroundImage = null;
      this.panelSetupAccessories5.Controls.Add(this.panelSCDetailSelect);
      this.panelSetupAccessories5.Controls.Add(this.panelSCInputValue);
      this.panelSetupAccessories5.Controls.Add(this.label15);
      this.panelSetupAccessories5.Controls.Add(this.label63);
      this.panelSetupAccessories5.Controls.Add(this.label64);
      this.panelSetupAccessories5.Controls.Add(this.label74);
      this.panelSetupAccessories5.Font = null;
      this.panelSetupAccessories5.Name = "panelSetupAccessories5";
      // 
      // panelSCDetailSelect
      // 
      this.panelSCDetailSelect.AccessibleDescription = null;
      this.panelSCDetailSelect.AccessibleName = null;
      resources.ApplyResources(this.panelSCDetailSelect, "panelSCDetailSelect");
      this.panelSCDetailSelect.BackgroundImage = null;
      this.panelSCDetailSelect.Controls.Add(this.comboBoxSCScaleLocatonCodeOther);
      this.panelSCDetailSelect.Controls.Add(this.pictureBoxSCPicture);
      this.panelSCDetailSelect.Controls.Add(this.labelSCSupportLocations);
      this.panelSCDetailSelect.Controls.Add(this.labelSCScaleLocatonCode);
      this.panelSCDetailSelect.Controls.Add(this.comboBoxSCSupportLocations);
      this.panelSCDetailSelect.Controls.Add(this.comboBoxSCScaleLocatonCode);
      this.panelSCDetailSelect.Font = null;
      this.panelSCDetailSelect.Name = "panelSCDetailSelect";
      // 
      // comboBoxSCScaleLocatonCodeOther
      // 
      this.comboBoxSCScaleLocatonCodeOther.AccessibleDescription = null;
      this.comboBoxSCScaleLocatonCodeOther.AccessibleName = null;
      resources.ApplyResources(this.comboBoxSCScaleLocatonCodeOther, "comboBoxSCScaleLocatonCodeOther");
      this.comboBoxSCScaleLocatonCodeOther.BackgroundImage = null;
      this.comboBoxSCScaleLocatonCodeOther.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxSCScaleLocatonCodeOther.Font = null;
      this.comboBoxSCScaleLocatonCodeOther.FormattingEnabled = true;
      this.comboBoxSCScaleLocatonCodeOther.Name = "comboBoxSCScaleLocatonCodeOther";
      this.comboBoxSCScaleLocatonCodeOther.SelectedIndexChanged += new System.EventHandler(this.comboBoxSCScaleLocatonCodeOther_SelectedIndexChanged);
      // 
      // pictureBoxSCPicture
      // 
      this.pictureBoxSCPicture.AccessibleDescription = null;
      this.pictureBoxSCPicture.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxSCPicture, "pictureBoxSCPicture");
      this.pictureBoxSCPicture.BackgroundImage = null;
      this.pictureBoxSCPicture.Font = null;
      this.pictureBoxSCPicture.ImageLocation = null;
      this.pictureBoxSCPicture.Name = "pictureBoxSCPicture";
      this.pictureBoxSCPicture.TabStop = false;
      // 
      // labelSCSupportLocations
      // 
      this.labelSCSupportLocations.AccessibleDescription = null;
      this.labelSCSupportLocations.AccessibleName = null;
      resources.ApplyResources(this.labelSCSupportLocations, "labelSCSupportLocations");
      this.labelSCSupportLocations.Font = null;
      this.labelSCSupportLocations.Name = "labelSCSupportLocations";
      // 
      // labelSCScaleLocatonCode
      // 
      this.labelSCScaleLocatonCode.AccessibleDescription = null;
      this.labelSCScaleLocatonCode.AccessibleName = null;
      resources.ApplyResources(this.labelSCScaleLocatonCode, "labelSCScaleLocatonCode");
      this.labelSCScaleLocatonCode.Font = null;
      this.labelSCScaleLocatonCode.Name = "labelSCScaleLocatonCode";
      // 
      // comboBoxSCSupportLocations
      // 
      this.comboBoxSCSupportLocations.AccessibleDescription = null;
      this.comboBoxSCSupportLocations.AccessibleName = null;
      resources.ApplyResources(this.comboBoxSCSupportLocations, "comboBoxSCSupportLocations");
      this.comboBoxSCSupportLocations.BackgroundImage = null;
      this.comboBoxSCSupportLocations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxSCSupportLocations.Font = null;
      this.comboBoxSCSupportLocations.FormattingEnabled = true;
      this.comboBoxSCSupportLocations.Name = "comboBoxSCSupportLocations";
      this.comboBoxSCSupportLocations.SelectedIndexChanged += new System.EventHandler(this.comboBoxSCSupportLocations_SelectedIndexChanged);
      // 
      // comboBoxSCScaleLocatonCode
      // 
      this.comboBoxSCScaleLocatonCode.AccessibleDescription = null;
      this.comboBoxSCScaleLocatonCode.AccessibleName = null;
      resources.ApplyResources(this.comboBoxSCScaleLocatonCode, "comboBoxSCScaleLocatonCode");
      this.comboBoxSCScaleLocatonCode.BackgroundImage = null;
      this.comboBoxSCScaleLocatonCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxSCScaleLocatonCode.Font = null;
      this.comboBoxSCScaleLocatonCode.FormattingEnabled = true;
      this.comboBoxSCScaleLocatonCode.Name = "comboBoxSCScaleLocatonCode";
      this.comboBoxSCScaleLocatonCode.SelectedIndexChanged += new System.EventHandler(this.comboBoxSCScaleLocatonCode_SelectedIndexChanged);
      // 
      // panelSCInputValue
      // 
      this.panelSCInputValue.AccessibleDescription = null;
      this.panelSCInputValue.AccessibleName = null;
      resources.ApplyResources(this.panelSCInputValue, "panelSCInputValue");
      this.panelSCInputValue.BackgroundImage = null;
      this.panelSCInputValue.Controls.Add(this.comboBoxSCInputValue);
      this.panelSCInputValue.Font = null;
      this.panelSCInputValue.Name = "panelSCInputValue";
      // 
      // comboBoxSCInputValue
      // 
      this.comboBoxSCInputValue.AccessibleDescription = null;
      this.comboBoxSCInputValue.AccessibleName = null;
      resources.ApplyResources(this.comboBoxSCInputValue, "comboBoxSCInputValue");
      this.comboBoxSCInputValue.BackgroundImage = null;
      this.comboBoxSCInputValue.Font = null;
      this.comboBoxSCInputValue.FormattingEnabled = true;
      this.comboBoxSCInputValue.Name = "comboBoxSCInputValue";
      this.comboBoxSCInputValue.SelectedIndexChanged += new System.EventHandler(this.comboBoxSCInputValue_SelectedIndexChanged);
      // 
      // label15
      // 
      this.label15.AccessibleDescription = null;
      this.label15.AccessibleName = null;
      resources.ApplyResources(this.label15, "label15");
      this.label15.BackColor = System.Drawing.Color.White;
      this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label15.Name = "label15";
      this.label15.UseMnemonic = false;
      // 
      // label63
      // 
      this.label63.AccessibleDescription = null;
      this.label63.AccessibleName = null;
      resources.ApplyResources(this.label63, "label63");
      this.label63.BackColor = System.Drawing.Color.White;
      this.label63.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label63.Name = "label63";
      // 
      // label64
      // 
      this.label64.AccessibleDescription = null;
      this.label64.AccessibleName = null;
      resources.ApplyResources(this.label64, "label64");
      this.label64.BackColor = System.Drawing.Color.White;
      this.label64.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label64.Name = "label64";
      // 
      // label74
      // 
      this.label74.AccessibleDescription = null;
      this.label74.AccessibleName = null;
      resources.ApplyResources(this.label74, "label74");
      this.label74.Name = "label74";
      // 
      // panelContactDataCenter1
      // 
      this.panelContactDataCenter1.AccessibleDescription = null;
      this.panelContactDataCenter1.AccessibleName = null;
      resources.ApplyResources(this.panelContactDataCenter1, "panelContactDataCenter1");
      this.panelContactDataCenter1.BackColor = System.Drawing.Color.White;
      this.panelContactDataCenter1.BackgroundImage = null;
      this.panelContactDataCenter1.Controls.Add(this.pictureBoxCheckingBalance);
      this.panelContactDataCenter1.Controls.Add(this.pictureBoxCheckingInternetConnection);
      this.panelContactDataCenter1.Controls.Add(this.label71);
      this.panelContactDataCenter1.Controls.Add(this.label72);
      this.panelContactDataCenter1.Controls.Add(this.label73);
      this.panelContactDataCenter1.Controls.Add(this.label14);
      this.panelContactDataCenter1.Font = null;
      this.panelContactDataCenter1.Name = "panelContactDataCenter1";
      // 
      // pictureBoxCheckingBalance
      // 
      this.pictureBoxCheckingBalance.AccessibleDescription = null;
      this.pictureBoxCheckingBalance.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxCheckingBalance, "pictureBoxCheckingBalance");
      this.pictureBoxCheckingBalance.BackgroundImage = null;
      this.pictureBoxCheckingBalance.Font = null;
      this.pictureBoxCheckingBalance.ImageLocation = null;
      this.pictureBoxCheckingBalance.Name = "pictureBoxCheckingBalance";
      this.pictureBoxCheckingBalance.TabStop = false;
      // 
      // pictureBoxCheckingInternetConnection
      // 
      this.pictureBoxCheckingInternetConnection.AccessibleDescription = null;
      this.pictureBoxCheckingInternetConnection.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxCheckingInternetConnection, "pictureBoxCheckingInternetConnection");
      this.pictureBoxCheckingInternetConnection.BackgroundImage = null;
      this.pictureBoxCheckingInternetConnection.Font = null;
      this.pictureBoxCheckingInternetConnection.ImageLocation = null;
      this.pictureBoxCheckingInternetConnection.Name = "pictureBoxCheckingInternetConnection";
      this.pictureBoxCheckingInternetConnection.TabStop = false;
      // 
      // label71
      // 
      this.label71.AccessibleDescription = null;
      this.label71.AccessibleName = null;
      resources.ApplyResources(this.label71, "label71");
      this.label71.ForeColor = System.Drawing.Color.Black;
      this.label71.Name = "label71";
      // 
      // label72
      // 
      this.label72.AccessibleDescription = null;
      this.label72.AccessibleName = null;
      resources.ApplyResources(this.label72, "label72");
      this.label72.ForeColor = System.Drawing.Color.Black;
      this.label72.Name = "label72";
      // 
      // label73
      // 
      this.label73.AccessibleDescription = null;
      this.label73.AccessibleName = null;
      resources.ApplyResources(this.label73, "label73");
      this.label73.Name = "label73";
      // 
      // label14
      // 
      this.label14.AccessibleDescription = null;
      this.label14.AccessibleName = null;
      resources.ApplyResources(this.label14, "label14");
      this.label14.Name = "label14";
      // 
      // panelCheckMeterConnections3
      // 
      this.panelCheckMeterConnections3.AccessibleDescription = null;
      this.panelCheckMeterConnections3.AccessibleName = null;
      resources.ApplyResources(this.panelCheckMeterConnections3, "panelCheckMeterConnections3");
      this.panelCheckMeterConnections3.BackgroundImage = null;
      this.panelCheckMeterConnections3.Controls.Add(this.labelCom_CMC_1_4);
      this.panelCheckMeterConnections3.Controls.Add(this.labelCom_CMC_1_3);
      this.panelCheckMeterConnections3.Controls.Add(this.labelCom_CMC_1_2);
      this.panelCheckMeterConnections3.Controls.Add(this.labelCom_CMC_1_1);
      this.panelCheckMeterConnections3.Font = null;
      this.panelCheckMeterConnections3.Name = "panelCheckMeterConnections3";
      // 
      // labelCom_CMC_1_4
      // 
      this.labelCom_CMC_1_4.AccessibleDescription = null;
      this.labelCom_CMC_1_4.AccessibleName = null;
      resources.ApplyResources(this.labelCom_CMC_1_4, "labelCom_CMC_1_4");
      this.labelCom_CMC_1_4.BackColor = System.Drawing.SystemColors.Window;
      this.labelCom_CMC_1_4.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelCom_CMC_1_4.Name = "labelCom_CMC_1_4";
      // 
      // labelCom_CMC_1_3
      // 
      this.labelCom_CMC_1_3.AccessibleDescription = null;
      this.labelCom_CMC_1_3.AccessibleName = null;
      resources.ApplyResources(this.labelCom_CMC_1_3, "labelCom_CMC_1_3");
      this.labelCom_CMC_1_3.BackColor = System.Drawing.SystemColors.Window;
      this.labelCom_CMC_1_3.ForeColor = System.Drawing.SystemColors.ControlText;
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
      // panelFinalizeInstallation1
      // 
      this.panelFinalizeInstallation1.AccessibleDescription = null;
      this.panelFinalizeInstallation1.AccessibleName = null;
      resources.ApplyResources(this.panelFinalizeInstallation1, "panelFinalizeInstallation1");
      this.panelFinalizeInstallation1.BackColor = System.Drawing.Color.White;
      this.panelFinalizeInstallation1.BackgroundImage = null;
      this.panelFinalizeInstallation1.Controls.Add(this.label11);
      this.panelFinalizeInstallation1.Controls.Add(this.label13);
      this.panelFinalizeInstallation1.Controls.Add(this.labelChecking);
      this.panelFinalizeInstallation1.Controls.Add(this.labelUpdateMeter);
      this.panelFinalizeInstallation1.Font = null;
      this.panelFinalizeInstallation1.Name = "panelFinalizeInstallation1";
      // 
      // label11
      // 
      this.label11.AccessibleDescription = null;
      this.label11.AccessibleName = null;
      resources.ApplyResources(this.label11, "label11");
      this.label11.BackColor = System.Drawing.SystemColors.Window;
      this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label11.Name = "label11";
      // 
      // label13
      // 
      this.label13.AccessibleDescription = null;
      this.label13.AccessibleName = null;
      resources.ApplyResources(this.label13, "label13");
      this.label13.BackColor = System.Drawing.Color.White;
      this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label13.Name = "label13";
      // 
      // labelChecking
      // 
      this.labelChecking.AccessibleDescription = null;
      this.labelChecking.AccessibleName = null;
      resources.ApplyResources(this.labelChecking, "labelChecking");
      this.labelChecking.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelChecking.Name = "labelChecking";
      // 
      // labelUpdateMeter
      // 
      this.labelUpdateMeter.AccessibleDescription = null;
      this.labelUpdateMeter.AccessibleName = null;
      resources.ApplyResources(this.labelUpdateMeter, "labelUpdateMeter");
      this.labelUpdateMeter.Name = "labelUpdateMeter";
      // 
      // panelTransferPostageToMeter4
      // 
      this.panelTransferPostageToMeter4.AccessibleDescription = null;
      this.panelTransferPostageToMeter4.AccessibleName = null;
      resources.ApplyResources(this.panelTransferPostageToMeter4, "panelTransferPostageToMeter4");
      this.panelTransferPostageToMeter4.BackColor = System.Drawing.Color.White;
      this.panelTransferPostageToMeter4.BackgroundImage = null;
      this.panelTransferPostageToMeter4.Controls.Add(this.labelTPMNotReceiveReceipt);
      this.panelTransferPostageToMeter4.Controls.Add(this.k700ButtonSkip);
      this.panelTransferPostageToMeter4.Controls.Add(this.k700ButtonPrintReceipt);
      this.panelTransferPostageToMeter4.Controls.Add(this.labelTPMRefillMessage);
      this.panelTransferPostageToMeter4.Controls.Add(this.labelTransferComplete);
      this.panelTransferPostageToMeter4.Font = null;
      this.panelTransferPostageToMeter4.Name = "panelTransferPostageToMeter4";
      // 
      // labelTPMNotReceiveReceipt
      // 
      this.labelTPMNotReceiveReceipt.AccessibleDescription = null;
      this.labelTPMNotReceiveReceipt.AccessibleName = null;
      resources.ApplyResources(this.labelTPMNotReceiveReceipt, "labelTPMNotReceiveReceipt");
      this.labelTPMNotReceiveReceipt.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelTPMNotReceiveReceipt.Name = "labelTPMNotReceiveReceipt";
      // 
      // k700ButtonSkip
      // 
      this.k700ButtonSkip.AccessibleDescription = null;
      this.k700ButtonSkip.AccessibleName = null;
      resources.ApplyResources(this.k700ButtonSkip, "k700ButtonSkip");
      this.k700ButtonSkip.BackColor = System.Drawing.Color.Transparent;
      this.k700ButtonSkip.BackgroundImage = null;
      this.k700ButtonSkip.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
      this.k700ButtonSkip.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
      this.k700ButtonSkip.DownColor = System.Drawing.Color.Blue;
      this.k700ButtonSkip.FocusColor = System.Drawing.Color.RoyalBlue;
      this.k700ButtonSkip.ForeColor = System.Drawing.Color.White;
      this.k700ButtonSkip.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
      this.k700ButtonSkip.Name = "k700ButtonSkip";
      this.k700ButtonSkip.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
      this.k700ButtonSkip.ButtonClick += new System.EventHandler(this.OnPrintReceiptClick);
      // 
      // k700ButtonPrintReceipt
      // 
      this.k700ButtonPrintReceipt.AccessibleDescription = null;
      this.k700ButtonPrintReceipt.AccessibleName = null;
      resources.ApplyResources(this.k700ButtonPrintReceipt, "k700ButtonPrintReceipt");
      this.k700ButtonPrintReceipt.BackColor = System.Drawing.Color.Transparent;
      this.k700ButtonPrintReceipt.BackgroundImage = null;
      this.k700ButtonPrintReceipt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
      this.k700ButtonPrintReceipt.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
      this.k700ButtonPrintReceipt.DownColor = System.Drawing.Color.Blue;
      this.k700ButtonPrintReceipt.FocusColor = System.Drawing.Color.RoyalBlue;
      this.k700ButtonPrintReceipt.ForeColor = System.Drawing.Color.White;
      this.k700ButtonPrintReceipt.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
      this.k700ButtonPrintReceipt.Name = "k700ButtonPrintReceipt";
      this.k700ButtonPrintReceipt.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
      this.k700ButtonPrintReceipt.ButtonClick += new System.EventHandler(this.OnPrintReceiptClick);
      // 
      // labelTPMRefillMessage
      // 
      this.labelTPMRefillMessage.AccessibleDescription = null;
      this.labelTPMRefillMessage.AccessibleName = null;
      resources.ApplyResources(this.labelTPMRefillMessage, "labelTPMRefillMessage");
      this.labelTPMRefillMessage.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelTPMRefillMessage.Name = "labelTPMRefillMessage";
      // 
      // labelTransferComplete
      // 
      this.labelTransferComplete.AccessibleDescription = null;
      this.labelTransferComplete.AccessibleName = null;
      resources.ApplyResources(this.labelTransferComplete, "labelTransferComplete");
      this.labelTransferComplete.Name = "labelTransferComplete";
      // 
      // panelInstallInkCartridge5
      // 
      this.panelInstallInkCartridge5.AccessibleDescription = null;
      this.panelInstallInkCartridge5.AccessibleName = null;
      resources.ApplyResources(this.panelInstallInkCartridge5, "panelInstallInkCartridge5");
      this.panelInstallInkCartridge5.BackColor = System.Drawing.SystemColors.Control;
      this.panelInstallInkCartridge5.BackgroundImage = null;
      this.panelInstallInkCartridge5.Controls.Add(this.label110);
      this.panelInstallInkCartridge5.Controls.Add(this.label4);
      this.panelInstallInkCartridge5.Font = null;
      this.panelInstallInkCartridge5.Name = "panelInstallInkCartridge5";
      // 
      // label110
      // 
      this.label110.AccessibleDescription = null;
      this.label110.AccessibleName = null;
      resources.ApplyResources(this.label110, "label110");
      this.label110.BackColor = System.Drawing.Color.White;
      this.label110.Name = "label110";
      // 
      // label4
      // 
      this.label4.AccessibleDescription = null;
      this.label4.AccessibleName = null;
      resources.ApplyResources(this.label4, "label4");
      this.label4.BackColor = System.Drawing.Color.White;
      this.label4.Name = "label4";
      // 
      // timerProgress
      // 
      this.timerProgress.Interval = 500;
      this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
      // 
      // panelTransferPostageToMeter2
      // 
      this.panelTransferPostageToMeter2.AccessibleDescription = null;
      this.panelTransferPostageToMeter2.AccessibleName = null;
      resources.ApplyResources(this.panelTransferPostageToMeter2, "panelTransferPostageToMeter2");
      this.panelTransferPostageToMeter2.BackColor = System.Drawing.SystemColors.Window;
      this.panelTransferPostageToMeter2.BackgroundImage = null;
      this.panelTransferPostageToMeter2.Controls.Add(this.panelTransferPostageToMeterEnterAmount);
      this.panelTransferPostageToMeter2.Controls.Add(this.radioButtonTransferPostageToMeter4);
      this.panelTransferPostageToMeter2.Controls.Add(this.radioButtonTransferPostageToMeter3);
      this.panelTransferPostageToMeter2.Controls.Add(this.radioButtonTransferPostageToMeter2);
      this.panelTransferPostageToMeter2.Controls.Add(this.radioButtonTransferPostageToMeter1);
      this.panelTransferPostageToMeter2.Controls.Add(this.label117);
      this.panelTransferPostageToMeter2.Controls.Add(this.label118);
      this.panelTransferPostageToMeter2.Controls.Add(this.label119);
      this.panelTransferPostageToMeter2.Controls.Add(this.label7);
      this.panelTransferPostageToMeter2.Font = null;
      this.panelTransferPostageToMeter2.Name = "panelTransferPostageToMeter2";
      // 
      // panelTransferPostageToMeterEnterAmount
      // 
      this.panelTransferPostageToMeterEnterAmount.AccessibleDescription = null;
      this.panelTransferPostageToMeterEnterAmount.AccessibleName = null;
      resources.ApplyResources(this.panelTransferPostageToMeterEnterAmount, "panelTransferPostageToMeterEnterAmount");
      this.panelTransferPostageToMeterEnterAmount.BackgroundImage = null;
      this.panelTransferPostageToMeterEnterAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelTransferPostageToMeterEnterAmount.Controls.Add(this.textBoxEnterAmountAnotherAmount);
      this.panelTransferPostageToMeterEnterAmount.Controls.Add(this.lblEnterAmountCents);
      this.panelTransferPostageToMeterEnterAmount.Controls.Add(this.lblEnterAmountSymbol);
      this.panelTransferPostageToMeterEnterAmount.Font = null;
      this.panelTransferPostageToMeterEnterAmount.Name = "panelTransferPostageToMeterEnterAmount";
      // 
      // textBoxEnterAmountAnotherAmount
      // 
      this.textBoxEnterAmountAnotherAmount.AccessibleDescription = null;
      this.textBoxEnterAmountAnotherAmount.AccessibleName = null;
      resources.ApplyResources(this.textBoxEnterAmountAnotherAmount, "textBoxEnterAmountAnotherAmount");
      this.textBoxEnterAmountAnotherAmount.BackgroundImage = null;
      this.textBoxEnterAmountAnotherAmount.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBoxEnterAmountAnotherAmount.Name = "textBoxEnterAmountAnotherAmount";
      this.textBoxEnterAmountAnotherAmount.TextChanged += new System.EventHandler(this.textBoxEnterAmountAnotherAmount_TextChanged);
      this.textBoxEnterAmountAnotherAmount.Click += new System.EventHandler(this.textBoxEnterAmountAnotherAmount_Click);
      this.textBoxEnterAmountAnotherAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxEnterAmountAnotherAmount_KeyPress);
      // 
      // lblEnterAmountCents
      // 
      this.lblEnterAmountCents.AccessibleDescription = null;
      this.lblEnterAmountCents.AccessibleName = null;
      resources.ApplyResources(this.lblEnterAmountCents, "lblEnterAmountCents");
      this.lblEnterAmountCents.Name = "lblEnterAmountCents";
      this.lblEnterAmountCents.Click += new System.EventHandler(this.lblEnterAmountCents_Click);
      // 
      // lblEnterAmountSymbol
      // 
      this.lblEnterAmountSymbol.AccessibleDescription = null;
      this.lblEnterAmountSymbol.AccessibleName = null;
      resources.ApplyResources(this.lblEnterAmountSymbol, "lblEnterAmountSymbol");
      this.lblEnterAmountSymbol.Name = "lblEnterAmountSymbol";
      // 
      // radioButtonTransferPostageToMeter4
      // 
      this.radioButtonTransferPostageToMeter4.AccessibleDescription = null;
      this.radioButtonTransferPostageToMeter4.AccessibleName = null;
      resources.ApplyResources(this.radioButtonTransferPostageToMeter4, "radioButtonTransferPostageToMeter4");
      this.radioButtonTransferPostageToMeter4.BackgroundImage = null;
      this.radioButtonTransferPostageToMeter4.Name = "radioButtonTransferPostageToMeter4";
      this.radioButtonTransferPostageToMeter4.UseVisualStyleBackColor = true;
      this.radioButtonTransferPostageToMeter4.CheckedChanged += new System.EventHandler(this.OnAmountRadioButtonClicked);
      // 
      // radioButtonTransferPostageToMeter3
      // 
      this.radioButtonTransferPostageToMeter3.AccessibleDescription = null;
      this.radioButtonTransferPostageToMeter3.AccessibleName = null;
      resources.ApplyResources(this.radioButtonTransferPostageToMeter3, "radioButtonTransferPostageToMeter3");
      this.radioButtonTransferPostageToMeter3.BackgroundImage = null;
      this.radioButtonTransferPostageToMeter3.Name = "radioButtonTransferPostageToMeter3";
      this.radioButtonTransferPostageToMeter3.UseVisualStyleBackColor = true;
      this.radioButtonTransferPostageToMeter3.CheckedChanged += new System.EventHandler(this.OnAmountRadioButtonClicked);
      // 
      // radioButtonTransferPostageToMeter2
      // 
      this.radioButtonTransferPostageToMeter2.AccessibleDescription = null;
      this.radioButtonTransferPostageToMeter2.AccessibleName = null;
      resources.ApplyResources(this.radioButtonTransferPostageToMeter2, "radioButtonTransferPostageToMeter2");
      this.radioButtonTransferPostageToMeter2.BackgroundImage = null;
      this.radioButtonTransferPostageToMeter2.Name = "radioButtonTransferPostageToMeter2";
      this.radioButtonTransferPostageToMeter2.UseVisualStyleBackColor = true;
      this.radioButtonTransferPostageToMeter2.CheckedChanged += new System.EventHandler(this.OnAmountRadioButtonClicked);
      // 
      // radioButtonTransferPostageToMeter1
      // 
      this.radioButtonTransferPostageToMeter1.AccessibleDescription = null;
      this.radioButtonTransferPostageToMeter1.AccessibleName = null;
      resources.ApplyResources(this.radioButtonTransferPostageToMeter1, "radioButtonTransferPostageToMeter1");
      this.radioButtonTransferPostageToMeter1.BackgroundImage = null;
      this.radioButtonTransferPostageToMeter1.Checked = true;
      this.radioButtonTransferPostageToMeter1.Name = "radioButtonTransferPostageToMeter1";
      this.radioButtonTransferPostageToMeter1.TabStop = true;
      this.radioButtonTransferPostageToMeter1.UseVisualStyleBackColor = true;
      this.radioButtonTransferPostageToMeter1.CheckedChanged += new System.EventHandler(this.OnAmountRadioButtonClicked);
      // 
      // label117
      // 
      this.label117.AccessibleDescription = null;
      this.label117.AccessibleName = null;
      resources.ApplyResources(this.label117, "label117");
      this.label117.BackColor = System.Drawing.Color.White;
      this.label117.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label117.Name = "label117";
      // 
      // label118
      // 
      this.label118.AccessibleDescription = null;
      this.label118.AccessibleName = null;
      resources.ApplyResources(this.label118, "label118");
      this.label118.BackColor = System.Drawing.Color.White;
      this.label118.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label118.Name = "label118";
      // 
      // label119
      // 
      this.label119.AccessibleDescription = null;
      this.label119.AccessibleName = null;
      resources.ApplyResources(this.label119, "label119");
      this.label119.BackColor = System.Drawing.Color.White;
      this.label119.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label119.Name = "label119";
      // 
      // label7
      // 
      this.label7.AccessibleDescription = null;
      this.label7.AccessibleName = null;
      resources.ApplyResources(this.label7, "label7");
      this.label7.Name = "label7";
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
      // panelSetupAccessories1
      // 
      this.panelSetupAccessories1.AccessibleDescription = null;
      this.panelSetupAccessories1.AccessibleName = null;
      resources.ApplyResources(this.panelSetupAccessories1, "panelSetupAccessories1");
      this.panelSetupAccessories1.BackColor = System.Drawing.Color.White;
      this.panelSetupAccessories1.BackgroundImage = null;
      this.panelSetupAccessories1.Controls.Add(this.label59);
      this.panelSetupAccessories1.Controls.Add(this.label60);
      this.panelSetupAccessories1.Font = null;
      this.panelSetupAccessories1.Name = "panelSetupAccessories1";
      // 
      // label59
      // 
      this.label59.AccessibleDescription = null;
      this.label59.AccessibleName = null;
      resources.ApplyResources(this.label59, "label59");
      this.label59.Name = "label59";
      // 
      // label60
      // 
      this.label60.AccessibleDescription = null;
      this.label60.AccessibleName = null;
      resources.ApplyResources(this.label60, "label60");
      this.label60.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label60.Name = "label60";
      // 
      // panelSetupAccessories3
      // 
      this.panelSetupAccessories3.AccessibleDescription = null;
      this.panelSetupAccessories3.AccessibleName = null;
      resources.ApplyResources(this.panelSetupAccessories3, "panelSetupAccessories3");
      this.panelSetupAccessories3.BackColor = System.Drawing.SystemColors.Control;
      this.panelSetupAccessories3.BackgroundImage = null;
      this.panelSetupAccessories3.Controls.Add(this.label27);
      this.panelSetupAccessories3.Controls.Add(this.label30);
      this.panelSetupAccessories3.Controls.Add(this.label32);
      this.panelSetupAccessories3.Controls.Add(this.label65);
      this.panelSetupAccessories3.Font = null;
      this.panelSetupAccessories3.Name = "panelSetupAccessories3";
      // 
      // label27
      // 
      this.label27.AccessibleDescription = null;
      this.label27.AccessibleName = null;
      resources.ApplyResources(this.label27, "label27");
      this.label27.BackColor = System.Drawing.Color.White;
      this.label27.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label27.Name = "label27";
      // 
      // label30
      // 
      this.label30.AccessibleDescription = null;
      this.label30.AccessibleName = null;
      resources.ApplyResources(this.label30, "label30");
      this.label30.BackColor = System.Drawing.Color.White;
      this.label30.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label30.Name = "label30";
      // 
      // label32
      // 
      this.label32.AccessibleDescription = null;
      this.label32.AccessibleName = null;
      resources.ApplyResources(this.label32, "label32");
      this.label32.BackColor = System.Drawing.Color.White;
      this.label32.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label32.Name = "label32";
      this.label32.UseMnemonic = false;
      // 
      // label65
      // 
      this.label65.AccessibleDescription = null;
      this.label65.AccessibleName = null;
      resources.ApplyResources(this.label65, "label65");
      this.label65.BackColor = System.Drawing.Color.White;
      this.label65.Name = "label65";
      // 
      // panelCheckMeterConnections4
      // 
      this.panelCheckMeterConnections4.AccessibleDescription = null;
      this.panelCheckMeterConnections4.AccessibleName = null;
      resources.ApplyResources(this.panelCheckMeterConnections4, "panelCheckMeterConnections4");
      this.panelCheckMeterConnections4.BackColor = System.Drawing.Color.White;
      this.panelCheckMeterConnections4.BackgroundImage = null;
      this.panelCheckMeterConnections4.Controls.Add(this.labelCom_CMC_2_2);
      this.panelCheckMeterConnections4.Controls.Add(this.labelCom_CMC_2_4);
      this.panelCheckMeterConnections4.Controls.Add(this.labelCom_CMC_2_3);
      this.panelCheckMeterConnections4.Controls.Add(this.labelCom_CMC_2_1);
      this.panelCheckMeterConnections4.Font = null;
      this.panelCheckMeterConnections4.Name = "panelCheckMeterConnections4";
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
      this.labelCom_CMC_2_4.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelCom_CMC_2_4.Name = "labelCom_CMC_2_4";
      // 
      // labelCom_CMC_2_3
      // 
      this.labelCom_CMC_2_3.AccessibleDescription = null;
      this.labelCom_CMC_2_3.AccessibleName = null;
      resources.ApplyResources(this.labelCom_CMC_2_3, "labelCom_CMC_2_3");
      this.labelCom_CMC_2_3.BackColor = System.Drawing.SystemColors.Window;
      this.labelCom_CMC_2_3.ForeColor = System.Drawing.SystemColors.ControlText;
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
      // panelCheckMeterConnections6
      // 
      this.panelCheckMeterConnections6.AccessibleDescription = null;
      this.panelCheckMeterConnections6.AccessibleName = null;
      resources.ApplyResources(this.panelCheckMeterConnections6, "panelCheckMeterConnections6");
      this.panelCheckMeterConnections6.BackColor = System.Drawing.Color.White;
      this.panelCheckMeterConnections6.BackgroundImage = null;
      this.panelCheckMeterConnections6.Controls.Add(this.pictureBoxCheckMeterConnections6);
      this.panelCheckMeterConnections6.Controls.Add(this.label80);
      this.panelCheckMeterConnections6.Controls.Add(this.label81);
      this.panelCheckMeterConnections6.Controls.Add(this.label82);
      this.panelCheckMeterConnections6.Controls.Add(this.label83);
      this.panelCheckMeterConnections6.Font = null;
      this.panelCheckMeterConnections6.Name = "panelCheckMeterConnections6";
      // 
      // pictureBoxCheckMeterConnections6
      // 
      this.pictureBoxCheckMeterConnections6.AccessibleDescription = null;
      this.pictureBoxCheckMeterConnections6.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxCheckMeterConnections6, "pictureBoxCheckMeterConnections6");
      this.pictureBoxCheckMeterConnections6.BackgroundImage = null;
      this.pictureBoxCheckMeterConnections6.Font = null;
      this.pictureBoxCheckMeterConnections6.ImageLocation = null;
      this.pictureBoxCheckMeterConnections6.Name = "pictureBoxCheckMeterConnections6";
      this.pictureBoxCheckMeterConnections6.TabStop = false;
      // 
      // label80
      // 
      this.label80.AccessibleDescription = null;
      this.label80.AccessibleName = null;
      resources.ApplyResources(this.label80, "label80");
      this.label80.BackColor = System.Drawing.SystemColors.Window;
      this.label80.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label80.Name = "label80";
      // 
      // label81
      // 
      this.label81.AccessibleDescription = null;
      this.label81.AccessibleName = null;
      resources.ApplyResources(this.label81, "label81");
      this.label81.BackColor = System.Drawing.SystemColors.Window;
      this.label81.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label81.Name = "label81";
      // 
      // label82
      // 
      this.label82.AccessibleDescription = null;
      this.label82.AccessibleName = null;
      resources.ApplyResources(this.label82, "label82");
      this.label82.BackColor = System.Drawing.SystemColors.Window;
      this.label82.Name = "label82";
      // 
      // label83
      // 
      this.label83.AccessibleDescription = null;
      this.label83.AccessibleName = null;
      resources.ApplyResources(this.label83, "label83");
      this.label83.BackColor = System.Drawing.SystemColors.Window;
      this.label83.Name = "label83";
      // 
      // panelCheckMeterConnections7
      // 
      this.panelCheckMeterConnections7.AccessibleDescription = null;
      this.panelCheckMeterConnections7.AccessibleName = null;
      resources.ApplyResources(this.panelCheckMeterConnections7, "panelCheckMeterConnections7");
      this.panelCheckMeterConnections7.BackColor = System.Drawing.Color.White;
      this.panelCheckMeterConnections7.BackgroundImage = null;
      this.panelCheckMeterConnections7.Controls.Add(this.panelCheckMeterConnections7Attention);
      this.panelCheckMeterConnections7.Controls.Add(this.panelSetTimeControls);
      this.panelCheckMeterConnections7.Controls.Add(this.label86);
      this.panelCheckMeterConnections7.Controls.Add(this.label87);
      this.panelCheckMeterConnections7.Controls.Add(this.label105);
      this.panelCheckMeterConnections7.Controls.Add(this.label92);
      this.panelCheckMeterConnections7.Font = null;
      this.panelCheckMeterConnections7.Name = "panelCheckMeterConnections7";
      // 
      // panelCheckMeterConnections7Attention
      // 
      this.panelCheckMeterConnections7Attention.AccessibleDescription = null;
      this.panelCheckMeterConnections7Attention.AccessibleName = null;
      resources.ApplyResources(this.panelCheckMeterConnections7Attention, "panelCheckMeterConnections7Attention");
      this.panelCheckMeterConnections7Attention.BackColor = System.Drawing.Color.White;
      this.panelCheckMeterConnections7Attention.BackgroundImage = null;
      this.panelCheckMeterConnections7Attention.Controls.Add(this.pictureBoxCheckMeterConnections7Attention);
      this.panelCheckMeterConnections7Attention.Controls.Add(this.label88);
      this.panelCheckMeterConnections7Attention.Font = null;
      this.panelCheckMeterConnections7Attention.Name = "panelCheckMeterConnections7Attention";
      // 
      // pictureBoxCheckMeterConnections7Attention
      // 
      this.pictureBoxCheckMeterConnections7Attention.AccessibleDescription = null;
      this.pictureBoxCheckMeterConnections7Attention.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxCheckMeterConnections7Attention, "pictureBoxCheckMeterConnections7Attention");
      this.pictureBoxCheckMeterConnections7Attention.BackgroundImage = null;
      this.pictureBoxCheckMeterConnections7Attention.Font = null;
      this.pictureBoxCheckMeterConnections7Attention.ImageLocation = null;
      this.pictureBoxCheckMeterConnections7Attention.Name = "pictureBoxCheckMeterConnections7Attention";
      this.pictureBoxCheckMeterConnections7Attention.TabStop = false;
      // 
      // label88
      // 
      this.label88.AccessibleDescription = null;
      this.label88.AccessibleName = null;
      resources.ApplyResources(this.label88, "label88");
      this.label88.BackColor = System.Drawing.Color.Transparent;
      this.label88.Name = "label88";
      // 
      // panelSetTimeControls
      // 
      this.panelSetTimeControls.AccessibleDescription = null;
      this.panelSetTimeControls.AccessibleName = null;
      resources.ApplyResources(this.panelSetTimeControls, "panelSetTimeControls");
      this.panelSetTimeControls.BackColor = System.Drawing.Color.Transparent;
      this.panelSetTimeControls.BackgroundImage = null;
      this.panelSetTimeControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelSetTimeControls.Controls.Add(this.labelTimeSeparator);
      this.panelSetTimeControls.Controls.Add(this.textBoxAMorPM);
      this.panelSetTimeControls.Controls.Add(this.textBoxMinutes);
      this.panelSetTimeControls.Controls.Add(this.vScrollBarSetTime);
      this.panelSetTimeControls.Controls.Add(this.textBoxHours);
      this.panelSetTimeControls.Font = null;
      this.panelSetTimeControls.Name = "panelSetTimeControls";
      // 
      // labelTimeSeparator
      // 
      this.labelTimeSeparator.AccessibleDescription = null;
      this.labelTimeSeparator.AccessibleName = null;
      resources.ApplyResources(this.labelTimeSeparator, "labelTimeSeparator");
      this.labelTimeSeparator.Name = "labelTimeSeparator";
      // 
      // textBoxAMorPM
      // 
      this.textBoxAMorPM.AccessibleDescription = null;
      this.textBoxAMorPM.AccessibleName = null;
      resources.ApplyResources(this.textBoxAMorPM, "textBoxAMorPM");
      this.textBoxAMorPM.BackColor = System.Drawing.Color.White;
      this.textBoxAMorPM.BackgroundImage = null;
      this.textBoxAMorPM.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBoxAMorPM.Name = "textBoxAMorPM";
      this.textBoxAMorPM.ReadOnly = true;
      this.textBoxAMorPM.Click += new System.EventHandler(this.TimeControls_Click);
      // 
      // textBoxMinutes
      // 
      this.textBoxMinutes.AccessibleDescription = null;
      this.textBoxMinutes.AccessibleName = null;
      resources.ApplyResources(this.textBoxMinutes, "textBoxMinutes");
      this.textBoxMinutes.BackgroundImage = null;
      this.textBoxMinutes.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBoxMinutes.Name = "textBoxMinutes";
      this.textBoxMinutes.Click += new System.EventHandler(this.TimeControls_Click);
      this.textBoxMinutes.Leave += new System.EventHandler(this.textBoxMinutes_Leave);
      this.textBoxMinutes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMinutes_KeyPress);
      // 
      // vScrollBarSetTime
      // 
      this.vScrollBarSetTime.AccessibleDescription = null;
      this.vScrollBarSetTime.AccessibleName = null;
      resources.ApplyResources(this.vScrollBarSetTime, "vScrollBarSetTime");
      this.vScrollBarSetTime.BackgroundImage = null;
      this.vScrollBarSetTime.Font = null;
      this.vScrollBarSetTime.Name = "vScrollBarSetTime";
      this.vScrollBarSetTime.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBarSetTime_Scroll);
      // 
      // textBoxHours
      // 
      this.textBoxHours.AccessibleDescription = null;
      this.textBoxHours.AccessibleName = null;
      resources.ApplyResources(this.textBoxHours, "textBoxHours");
      this.textBoxHours.BackgroundImage = null;
      this.textBoxHours.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBoxHours.Name = "textBoxHours";
      this.textBoxHours.Click += new System.EventHandler(this.TimeControls_Click);
      this.textBoxHours.Leave += new System.EventHandler(this.textBoxHours_Leave);
      this.textBoxHours.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxHours_KeyPress);
      // 
      // label86
      // 
      this.label86.AccessibleDescription = null;
      this.label86.AccessibleName = null;
      resources.ApplyResources(this.label86, "label86");
      this.label86.BackColor = System.Drawing.SystemColors.Window;
      this.label86.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label86.Name = "label86";
      // 
      // label87
      // 
      this.label87.AccessibleDescription = null;
      this.label87.AccessibleName = null;
      resources.ApplyResources(this.label87, "label87");
      this.label87.BackColor = System.Drawing.SystemColors.Window;
      this.label87.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label87.Name = "label87";
      // 
      // label105
      // 
      this.label105.AccessibleDescription = null;
      this.label105.AccessibleName = null;
      resources.ApplyResources(this.label105, "label105");
      this.label105.BackColor = System.Drawing.SystemColors.Window;
      this.label105.Name = "label105";
      // 
      // label92
      // 
      this.label92.AccessibleDescription = null;
      this.label92.AccessibleName = null;
      resources.ApplyResources(this.label92, "label92");
      this.label92.Name = "label92";
      // 
      // panelFinalizeInstallation2
      // 
      this.panelFinalizeInstallation2.AccessibleDescription = null;
      this.panelFinalizeInstallation2.AccessibleName = null;
      resources.ApplyResources(this.panelFinalizeInstallation2, "panelFinalizeInstallation2");
      this.panelFinalizeInstallation2.BackColor = System.Drawing.SystemColors.Window;
      this.panelFinalizeInstallation2.BackgroundImage = null;
      this.panelFinalizeInstallation2.Controls.Add(this.label16);
      this.panelFinalizeInstallation2.Controls.Add(this.label26);
      this.panelFinalizeInstallation2.Controls.Add(this.label89);
      this.panelFinalizeInstallation2.Controls.Add(this.label93);
      this.panelFinalizeInstallation2.Font = null;
      this.panelFinalizeInstallation2.Name = "panelFinalizeInstallation2";
      // 
      // label16
      // 
      this.label16.AccessibleDescription = null;
      this.label16.AccessibleName = null;
      resources.ApplyResources(this.label16, "label16");
      this.label16.BackColor = System.Drawing.SystemColors.Window;
      this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label16.Name = "label16";
      // 
      // label26
      // 
      this.label26.AccessibleDescription = null;
      this.label26.AccessibleName = null;
      resources.ApplyResources(this.label26, "label26");
      this.label26.BackColor = System.Drawing.Color.White;
      this.label26.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label26.Name = "label26";
      // 
      // label89
      // 
      this.label89.AccessibleDescription = null;
      this.label89.AccessibleName = null;
      resources.ApplyResources(this.label89, "label89");
      this.label89.Name = "label89";
      this.label89.UseMnemonic = false;
      // 
      // label93
      // 
      this.label93.AccessibleDescription = null;
      this.label93.AccessibleName = null;
      resources.ApplyResources(this.label93, "label93");
      this.label93.Name = "label93";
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
      // panelSetupAccessories7
      // 
      this.panelSetupAccessories7.AccessibleDescription = null;
      this.panelSetupAccessories7.AccessibleName = null;
      resources.ApplyResources(this.panelSetupAccessories7, "panelSetupAccessories7");
      this.panelSetupAccessories7.BackColor = System.Drawing.SystemColors.Control;
      this.panelSetupAccessories7.BackgroundImage = null;
      this.panelSetupAccessories7.Controls.Add(this.label28);
      this.panelSetupAccessories7.Controls.Add(this.label44);
      this.panelSetupAccessories7.Controls.Add(this.label50);
      this.panelSetupAccessories7.Controls.Add(this.label97);
      this.panelSetupAccessories7.Font = null;
      this.panelSetupAccessories7.Name = "panelSetupAccessories7";
      // 
      // label28
      // 
      this.label28.AccessibleDescription = null;
      this.label28.AccessibleName = null;
      resources.ApplyResources(this.label28, "label28");
      this.label28.BackColor = System.Drawing.Color.White;
      this.label28.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label28.Name = "label28";
      // 
      // label44
      // 
      this.label44.AccessibleDescription = null;
      this.label44.AccessibleName = null;
      resources.ApplyResources(this.label44, "label44");
      this.label44.BackColor = System.Drawing.Color.White;
      this.label44.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label44.Name = "label44";
      // 
      // label50
      // 
      this.label50.AccessibleDescription = null;
      this.label50.AccessibleName = null;
      resources.ApplyResources(this.label50, "label50");
      this.label50.BackColor = System.Drawing.Color.White;
      this.label50.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label50.Name = "label50";
      this.label50.UseMnemonic = false;
      // 
      // label97
      // 
      this.label97.AccessibleDescription = null;
      this.label97.AccessibleName = null;
      resources.ApplyResources(this.label97, "label97");
      this.label97.BackColor = System.Drawing.Color.White;
      this.label97.Name = "label97";
      // 
      // panelSetupAccessories8
      // 
      this.panelSetupAccessories8.AccessibleDescription = null;
      this.panelSetupAccessories8.AccessibleName = null;
      resources.ApplyResources(this.panelSetupAccessories8, "panelSetupAccessories8");
      this.panelSetupAccessories8.BackColor = System.Drawing.Color.White;
      this.panelSetupAccessories8.BackgroundImage = null;
      this.panelSetupAccessories8.Controls.Add(this.label69);
      this.panelSetupAccessories8.Controls.Add(this.label102);
      this.panelSetupAccessories8.Font = null;
      this.panelSetupAccessories8.Name = "panelSetupAccessories8";
      // 
      // label69
      // 
      this.label69.AccessibleDescription = null;
      this.label69.AccessibleName = null;
      resources.ApplyResources(this.label69, "label69");
      this.label69.BackColor = System.Drawing.Color.White;
      this.label69.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label69.Name = "label69";
      this.label69.UseMnemonic = false;
      // 
      // label102
      // 
      this.label102.AccessibleDescription = null;
      this.label102.AccessibleName = null;
      resources.ApplyResources(this.label102, "label102");
      this.label102.BackColor = System.Drawing.Color.White;
      this.label102.Name = "label102";
      // 
      // pictureBoxSetupAccessories
      // 
      this.pictureBoxSetupAccessories.AccessibleDescription = null;
      this.pictureBoxSetupAccessories.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxSetupAccessories, "pictureBoxSetupAccessories");
      this.pictureBoxSetupAccessories.BackColor = System.Drawing.Color.Transparent;
      this.pictureBoxSetupAccessories.BackgroundImage = null;
      this.pictureBoxSetupAccessories.ErrorImage = null;
      this.pictureBoxSetupAccessories.Font = null;
      this.pictureBoxSetupAccessories.ImageLocation = null;
      this.pictureBoxSetupAccessories.InitialImage = null;
      this.pictureBoxSetupAccessories.Name = "pictureBoxSetupAccessories";
      this.pictureBoxSetupAccessories.TabStop = false;
      // 
      // pictureBoxFinalizeInstallation
      // 
      this.pictureBoxFinalizeInstallation.AccessibleDescription = null;
      this.pictureBoxFinalizeInstallation.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxFinalizeInstallation, "pictureBoxFinalizeInstallation");
      this.pictureBoxFinalizeInstallation.BackColor = System.Drawing.Color.Transparent;
      this.pictureBoxFinalizeInstallation.BackgroundImage = null;
      this.pictureBoxFinalizeInstallation.ErrorImage = null;
      this.pictureBoxFinalizeInstallation.Font = null;
      this.pictureBoxFinalizeInstallation.ImageLocation = null;
      this.pictureBoxFinalizeInstallation.InitialImage = null;
      this.pictureBoxFinalizeInstallation.Name = "pictureBoxFinalizeInstallation";
      this.pictureBoxFinalizeInstallation.TabStop = false;
      // 
      // labelCom_SetupAccessories
      // 
      this.labelCom_SetupAccessories.AccessibleDescription = null;
      this.labelCom_SetupAccessories.AccessibleName = null;
      resources.ApplyResources(this.labelCom_SetupAccessories, "labelCom_SetupAccessories");
      this.labelCom_SetupAccessories.BackColor = System.Drawing.Color.Transparent;
      this.labelCom_SetupAccessories.ForeColor = System.Drawing.SystemColors.ButtonShadow;
      this.labelCom_SetupAccessories.Name = "labelCom_SetupAccessories";
      // 
      // labelCom_FinalizeInstallation
      // 
      this.labelCom_FinalizeInstallation.AccessibleDescription = null;
      this.labelCom_FinalizeInstallation.AccessibleName = null;
      resources.ApplyResources(this.labelCom_FinalizeInstallation, "labelCom_FinalizeInstallation");
      this.labelCom_FinalizeInstallation.BackColor = System.Drawing.Color.Transparent;
      this.labelCom_FinalizeInstallation.ForeColor = System.Drawing.SystemColors.ButtonShadow;
      this.labelCom_FinalizeInstallation.Name = "labelCom_FinalizeInstallation";
      // 
      // panelCheckMeterConnections8
      // 
      this.panelCheckMeterConnections8.AccessibleDescription = null;
      this.panelCheckMeterConnections8.AccessibleName = null;
      resources.ApplyResources(this.panelCheckMeterConnections8, "panelCheckMeterConnections8");
      this.panelCheckMeterConnections8.BackColor = System.Drawing.Color.White;
      this.panelCheckMeterConnections8.BackgroundImage = null;
      this.panelCheckMeterConnections8.Controls.Add(this.k700ButtonConfirmTimeNotOK);
      this.panelCheckMeterConnections8.Controls.Add(this.k700ButtonConfirmTimeOK);
      this.panelCheckMeterConnections8.Controls.Add(this.labelConfirmTime);
      this.panelCheckMeterConnections8.Controls.Add(this.label84);
      this.panelCheckMeterConnections8.Controls.Add(this.label85);
      this.panelCheckMeterConnections8.Font = null;
      this.panelCheckMeterConnections8.Name = "panelCheckMeterConnections8";
      // 
      // k700ButtonConfirmTimeNotOK
      // 
      this.k700ButtonConfirmTimeNotOK.AccessibleDescription = null;
      this.k700ButtonConfirmTimeNotOK.AccessibleName = null;
      resources.ApplyResources(this.k700ButtonConfirmTimeNotOK, "k700ButtonConfirmTimeNotOK");
      this.k700ButtonConfirmTimeNotOK.BackColor = System.Drawing.Color.Transparent;
      this.k700ButtonConfirmTimeNotOK.BackgroundImage = null;
      this.k700ButtonConfirmTimeNotOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
      this.k700ButtonConfirmTimeNotOK.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
      this.k700ButtonConfirmTimeNotOK.DownColor = System.Drawing.Color.Blue;
      this.k700ButtonConfirmTimeNotOK.FocusColor = System.Drawing.Color.RoyalBlue;
      this.k700ButtonConfirmTimeNotOK.ForeColor = System.Drawing.Color.White;
      this.k700ButtonConfirmTimeNotOK.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
      this.k700ButtonConfirmTimeNotOK.Name = "k700ButtonConfirmTimeNotOK";
      this.k700ButtonConfirmTimeNotOK.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
      this.k700ButtonConfirmTimeNotOK.ButtonClick += new System.EventHandler(this.OnConfirmTimeOK);
      // 
      // k700ButtonConfirmTimeOK
      // 
      this.k700ButtonConfirmTimeOK.AccessibleDescription = null;
      this.k700ButtonConfirmTimeOK.AccessibleName = null;
      resources.ApplyResources(this.k700ButtonConfirmTimeOK, "k700ButtonConfirmTimeOK");
      this.k700ButtonConfirmTimeOK.BackColor = System.Drawing.Color.Transparent;
      this.k700ButtonConfirmTimeOK.BackgroundImage = null;
      this.k700ButtonConfirmTimeOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
      this.k700ButtonConfirmTimeOK.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
      this.k700ButtonConfirmTimeOK.DownColor = System.Drawing.Color.Blue;
      this.k700ButtonConfirmTimeOK.FocusColor = System.Drawing.Color.RoyalBlue;
      this.k700ButtonConfirmTimeOK.ForeColor = System.Drawing.Color.White;
      this.k700ButtonConfirmTimeOK.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
      this.k700ButtonConfirmTimeOK.Name = "k700ButtonConfirmTimeOK";
      this.k700ButtonConfirmTimeOK.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
      this.k700ButtonConfirmTimeOK.ButtonClick += new System.EventHandler(this.OnConfirmTimeOK);
      // 
      // labelConfirmTime
      // 
      this.labelConfirmTime.AccessibleDescription = null;
      this.labelConfirmTime.AccessibleName = null;
      resources.ApplyResources(this.labelConfirmTime, "labelConfirmTime");
      this.labelConfirmTime.Name = "labelConfirmTime";
      // 
      // label84
      // 
      this.label84.AccessibleDescription = null;
      this.label84.AccessibleName = null;
      resources.ApplyResources(this.label84, "label84");
      this.label84.BackColor = System.Drawing.SystemColors.Window;
      this.label84.Name = "label84";
      // 
      // label85
      // 
      this.label85.AccessibleDescription = null;
      this.label85.AccessibleName = null;
      resources.ApplyResources(this.label85, "label85");
      this.label85.Name = "label85";
      // 
      // panelCheckMeterConnectionsSelectLanguage
      // 
      this.panelCheckMeterConnectionsSelectLanguage.AccessibleDescription = null;
      this.panelCheckMeterConnectionsSelectLanguage.AccessibleName = null;
      resources.ApplyResources(this.panelCheckMeterConnectionsSelectLanguage, "panelCheckMeterConnectionsSelectLanguage");
      this.panelCheckMeterConnectionsSelectLanguage.BackColor = System.Drawing.Color.White;
      this.panelCheckMeterConnectionsSelectLanguage.BackgroundImage = null;
      this.panelCheckMeterConnectionsSelectLanguage.Controls.Add(this.OptionPanel);
      this.panelCheckMeterConnectionsSelectLanguage.Controls.Add(this.label70);
      this.panelCheckMeterConnectionsSelectLanguage.Font = null;
      this.panelCheckMeterConnectionsSelectLanguage.Name = "panelCheckMeterConnectionsSelectLanguage";
      // 
      // OptionPanel
      // 
      this.OptionPanel.AccessibleDescription = null;
      this.OptionPanel.AccessibleName = null;
      resources.ApplyResources(this.OptionPanel, "OptionPanel");
      this.OptionPanel.BackgroundImage = null;
      this.OptionPanel.Font = null;
      this.OptionPanel.Name = "OptionPanel";
      // 
      // label70
      // 
      this.label70.AccessibleDescription = null;
      this.label70.AccessibleName = null;
      resources.ApplyResources(this.label70, "label70");
      this.label70.ForeColor = System.Drawing.Color.DarkBlue;
      this.label70.Name = "label70";
      // 
      // panelOldVerCheckInternetConnection
      // 
      this.panelOldVerCheckInternetConnection.AccessibleDescription = null;
      this.panelOldVerCheckInternetConnection.AccessibleName = null;
      resources.ApplyResources(this.panelOldVerCheckInternetConnection, "panelOldVerCheckInternetConnection");
      this.panelOldVerCheckInternetConnection.BackColor = System.Drawing.Color.White;
      this.panelOldVerCheckInternetConnection.BackgroundImage = null;
      this.panelOldVerCheckInternetConnection.Controls.Add(this.label98);
      this.panelOldVerCheckInternetConnection.Controls.Add(this.pictureBoxOldVerCICCheckInternetConnection);
      this.panelOldVerCheckInternetConnection.Controls.Add(this.labelOldVerCICCheckInternetConnection);
      this.panelOldVerCheckInternetConnection.Controls.Add(this.label96);
      this.panelOldVerCheckInternetConnection.Controls.Add(this.labelOldVerCICPleaseWait);
      this.panelOldVerCheckInternetConnection.Font = null;
      this.panelOldVerCheckInternetConnection.Name = "panelOldVerCheckInternetConnection";
      // 
      // label98
      // 
      this.label98.AccessibleDescription = null;
      this.label98.AccessibleName = null;
      resources.ApplyResources(this.label98, "label98");
      this.label98.Name = "label98";
      // 
      // pictureBoxOldVerCICCheckInternetConnection
      // 
      this.pictureBoxOldVerCICCheckInternetConnection.AccessibleDescription = null;
      this.pictureBoxOldVerCICCheckInternetConnection.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxOldVerCICCheckInternetConnection, "pictureBoxOldVerCICCheckInternetConnection");
      this.pictureBoxOldVerCICCheckInternetConnection.BackgroundImage = null;
      this.pictureBoxOldVerCICCheckInternetConnection.Font = null;
      this.pictureBoxOldVerCICCheckInternetConnection.ImageLocation = null;
      this.pictureBoxOldVerCICCheckInternetConnection.Name = "pictureBoxOldVerCICCheckInternetConnection";
      this.pictureBoxOldVerCICCheckInternetConnection.TabStop = false;
      // 
      // labelOldVerCICCheckInternetConnection
      // 
      this.labelOldVerCICCheckInternetConnection.AccessibleDescription = null;
      this.labelOldVerCICCheckInternetConnection.AccessibleName = null;
      resources.ApplyResources(this.labelOldVerCICCheckInternetConnection, "labelOldVerCICCheckInternetConnection");
      this.labelOldVerCICCheckInternetConnection.ForeColor = System.Drawing.Color.MediumBlue;
      this.labelOldVerCICCheckInternetConnection.Name = "labelOldVerCICCheckInternetConnection";
      // 
      // label96
      // 
      this.label96.AccessibleDescription = null;
      this.label96.AccessibleName = null;
      resources.ApplyResources(this.label96, "label96");
      this.label96.Name = "label96";
      // 
      // labelOldVerCICPleaseWait
      // 
      this.labelOldVerCICPleaseWait.AccessibleDescription = null;
      this.labelOldVerCICPleaseWait.AccessibleName = null;
      resources.ApplyResources(this.labelOldVerCICPleaseWait, "labelOldVerCICPleaseWait");
      this.labelOldVerCICPleaseWait.ForeColor = System.Drawing.Color.MediumBlue;
      this.labelOldVerCICPleaseWait.Name = "labelOldVerCICPleaseWait";
      // 
      // panelOldVerInstallationComplete
      // 
      this.panelOldVerInstallationComplete.AccessibleDescription = null;
      this.panelOldVerInstallationComplete.AccessibleName = null;
      resources.ApplyResources(this.panelOldVerInstallationComplete, "panelOldVerInstallationComplete");
      this.panelOldVerInstallationComplete.BackColor = System.Drawing.SystemColors.Window;
      this.panelOldVerInstallationComplete.BackgroundImage = null;
      this.panelOldVerInstallationComplete.Controls.Add(this.pictureBoxOldVerCompleteIcon);
      this.panelOldVerInstallationComplete.Controls.Add(this.label90);
      this.panelOldVerInstallationComplete.Controls.Add(this.label99);
      this.panelOldVerInstallationComplete.Controls.Add(this.label100);
      this.panelOldVerInstallationComplete.Controls.Add(this.label101);
      this.panelOldVerInstallationComplete.Controls.Add(this.label120);
      this.panelOldVerInstallationComplete.Font = null;
      this.panelOldVerInstallationComplete.Name = "panelOldVerInstallationComplete";
      // 
      // pictureBoxOldVerCompleteIcon
      // 
      this.pictureBoxOldVerCompleteIcon.AccessibleDescription = null;
      this.pictureBoxOldVerCompleteIcon.AccessibleName = null;
      resources.ApplyResources(this.pictureBoxOldVerCompleteIcon, "pictureBoxOldVerCompleteIcon");
      this.pictureBoxOldVerCompleteIcon.BackgroundImage = null;
      this.pictureBoxOldVerCompleteIcon.Font = null;
      this.pictureBoxOldVerCompleteIcon.ImageLocation = null;
      this.pictureBoxOldVerCompleteIcon.Name = "pictureBoxOldVerCompleteIcon";
      this.pictureBoxOldVerCompleteIcon.TabStop = false;
      // 
      // label90
      // 
      this.label90.AccessibleDescription = null;
      this.label90.AccessibleName = null;
      resources.ApplyResources(this.label90, "label90");
      this.label90.Name = "label90";
      // 
      // label99
      // 
      this.label99.AccessibleDescription = null;
      this.label99.AccessibleName = null;
      resources.ApplyResources(this.label99, "label99");
      this.label99.Name = "label99";
      // 
      // label100
      // 
      this.label100.AccessibleDescription = null;
      this.label100.AccessibleName = null;
      resources.ApplyResources(this.label100, "label100");
      this.label100.Name = "label100";
      this.label100.UseMnemonic = false;
      // 
      // label101
      // 
      this.label101.AccessibleDescription = null;
      this.label101.AccessibleName = null;
      resources.ApplyResources(this.label101, "label101");
      this.label101.ForeColor = System.Drawing.Color.MediumBlue;
      this.label101.Name = "label101";
      this.label101.UseMnemonic = false;
      // 
      // label120
      // 
      this.label120.AccessibleDescription = null;
      this.label120.AccessibleName = null;
      resources.ApplyResources(this.label120, "label120");
      this.label120.Name = "label120";
      // 
      // timerForSetTimes
      // 
      this.timerForSetTimes.Interval = 10000;
      this.timerForSetTimes.Tick += new System.EventHandler(this.timerForSetTimes_Tick);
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
      this.panelCheckInternetConnection1.Controls.Add(this.labelCom_CIC_4);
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
      // labelCom_CIC_4
      // 
      this.labelCom_CIC_4.AccessibleDescription = null;
      this.labelCom_CIC_4.AccessibleName = null;
      resources.ApplyResources(this.labelCom_CIC_4, "labelCom_CIC_4");
      this.labelCom_CIC_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(84)))), ((int)(((byte)(166)))));
      this.labelCom_CIC_4.Name = "labelCom_CIC_4";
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
      // labelCom_CheckInternetConnection
      // 
      this.labelCom_CheckInternetConnection.AccessibleDescription = null;
      this.labelCom_CheckInternetConnection.AccessibleName = null;
      resources.ApplyResources(this.labelCom_CheckInternetConnection, "labelCom_CheckInternetConnection");
      this.labelCom_CheckInternetConnection.BackColor = System.Drawing.Color.Transparent;
      this.labelCom_CheckInternetConnection.ForeColor = System.Drawing.SystemColors.ButtonShadow;
      this.labelCom_CheckInternetConnection.Name = "labelCom_CheckInternetConnection";
      // 
      // panelFinalizeInstallationUserGuide
      // 
      this.panelFinalizeInstallationUserGuide.AccessibleDescription = null;
      this.panelFinalizeInstallationUserGuide.AccessibleName = null;
      resources.ApplyResources(this.panelFinalizeInstallationUserGuide, "panelFinalizeInstallationUserGuide");
      this.panelFinalizeInstallationUserGuide.BackColor = System.Drawing.Color.White;
      this.panelFinalizeInstallationUserGuide.BackgroundImage = null;
      this.panelFinalizeInstallationUserGuide.Controls.Add(this.checkBoxFinalizeInstallationUserGuide);
      this.panelFinalizeInstallationUserGuide.Controls.Add(this.labelFinalizeInstallationUserGuide);
      this.panelFinalizeInstallationUserGuide.Controls.Add(this.label58);
      this.panelFinalizeInstallationUserGuide.Controls.Add(this.label61);
      this.panelFinalizeInstallationUserGuide.Controls.Add(this.label62);
      this.panelFinalizeInstallationUserGuide.Controls.Add(this.label95);
      this.panelFinalizeInstallationUserGuide.Font = null;
      this.panelFinalizeInstallationUserGuide.Name = "panelFinalizeInstallationUserGuide";
      // 
      // checkBoxFinalizeInstallationUserGuide
      // 
      this.checkBoxFinalizeInstallationUserGuide.AccessibleDescription = null;
      this.checkBoxFinalizeInstallationUserGuide.AccessibleName = null;
      resources.ApplyResources(this.checkBoxFinalizeInstallationUserGuide, "checkBoxFinalizeInstallationUserGuide");
      this.checkBoxFinalizeInstallationUserGuide.BackgroundImage = null;
      this.checkBoxFinalizeInstallationUserGuide.Font = null;
      this.checkBoxFinalizeInstallationUserGuide.Name = "checkBoxFinalizeInstallationUserGuide";
      this.checkBoxFinalizeInstallationUserGuide.UseVisualStyleBackColor = true;
      this.checkBoxFinalizeInstallationUserGuide.CheckedChanged += new System.EventHandler(this.checkBoxFinalizeInstallationUserGuide_CheckedChanged);
      // 
      // labelFinalizeInstallationUserGuide
      // 
      this.labelFinalizeInstallationUserGuide.AccessibleDescription = null;
      this.labelFinalizeInstallationUserGuide.AccessibleName = null;
      resources.ApplyResources(this.labelFinalizeInstallationUserGuide, "labelFinalizeInstallationUserGuide");
      this.labelFinalizeInstallationUserGuide.Name = "labelFinalizeInstallationUserGuide";
      this.labelFinalizeInstallationUserGuide.UseMnemonic = false;
      // 
      // label58
      // 
      this.label58.AccessibleDescription = null;
      this.label58.AccessibleName = null;
      resources.ApplyResources(this.label58, "label58");
      this.label58.BackColor = System.Drawing.SystemColors.Window;
      this.label58.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label58.Name = "label58";
      // 
      // label61
      // 
      this.label61.AccessibleDescription = null;
      this.label61.AccessibleName = null;
      resources.ApplyResources(this.label61, "label61");
      this.label61.BackColor = System.Drawing.Color.White;
      this.label61.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label61.Name = "label61";
      // 
      // label62
      // 
      this.label62.AccessibleDescription = null;
      this.label62.AccessibleName = null;
      resources.ApplyResources(this.label62, "label62");
      this.label62.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label62.Name = "label62";
      // 
      // label95
      // 
      this.label95.AccessibleDescription = null;
      this.label95.AccessibleName = null;
      resources.ApplyResources(this.label95, "label95");
      this.label95.Name = "label95";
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
      // panelCheckMeterConnections6ForOldVersion
      // 
      this.panelCheckMeterConnections6ForOldVersion.AccessibleDescription = null;
      this.panelCheckMeterConnections6ForOldVersion.AccessibleName = null;
      resources.ApplyResources(this.panelCheckMeterConnections6ForOldVersion, "panelCheckMeterConnections6ForOldVersion");
      this.panelCheckMeterConnections6ForOldVersion.BackColor = System.Drawing.Color.White;
      this.panelCheckMeterConnections6ForOldVersion.BackgroundImage = null;
      this.panelCheckMeterConnections6ForOldVersion.Controls.Add(this.labelCom_FIForOld_2);
      this.panelCheckMeterConnections6ForOldVersion.Controls.Add(this.checkBoxFinalizeInstallationForOldUserGuide);
      this.panelCheckMeterConnections6ForOldVersion.Controls.Add(this.labelFinalizeInstallationForOldUserGuide);
      this.panelCheckMeterConnections6ForOldVersion.Controls.Add(this.labelCom_FIForOld_4);
      this.panelCheckMeterConnections6ForOldVersion.Controls.Add(this.labelCom_FIForOld_3);
      this.panelCheckMeterConnections6ForOldVersion.Controls.Add(this.labelCom_FIForOld_1);
      this.panelCheckMeterConnections6ForOldVersion.Font = null;
      this.panelCheckMeterConnections6ForOldVersion.Name = "panelCheckMeterConnections6ForOldVersion";
      // 
      // labelCom_FIForOld_2
      // 
      this.labelCom_FIForOld_2.AccessibleDescription = null;
      this.labelCom_FIForOld_2.AccessibleName = null;
      resources.ApplyResources(this.labelCom_FIForOld_2, "labelCom_FIForOld_2");
      this.labelCom_FIForOld_2.BackColor = System.Drawing.Color.White;
      this.labelCom_FIForOld_2.BackgroundImage = null;
      this.labelCom_FIForOld_2.Cursor = System.Windows.Forms.Cursors.Default;
      this.labelCom_FIForOld_2.Name = "labelCom_FIForOld_2";
      this.labelCom_FIForOld_2.ReadOnly = true;
      // 
      // checkBoxFinalizeInstallationForOldUserGuide
      // 
      this.checkBoxFinalizeInstallationForOldUserGuide.AccessibleDescription = null;
      this.checkBoxFinalizeInstallationForOldUserGuide.AccessibleName = null;
      resources.ApplyResources(this.checkBoxFinalizeInstallationForOldUserGuide, "checkBoxFinalizeInstallationForOldUserGuide");
      this.checkBoxFinalizeInstallationForOldUserGuide.BackgroundImage = null;
      this.checkBoxFinalizeInstallationForOldUserGuide.Name = "checkBoxFinalizeInstallationForOldUserGuide";
      this.checkBoxFinalizeInstallationForOldUserGuide.UseVisualStyleBackColor = true;
      this.checkBoxFinalizeInstallationForOldUserGuide.CheckedChanged += new System.EventHandler(this.checkBoxFinalizeInstallationUserGuide_CheckedChanged);
      // 
      // labelFinalizeInstallationForOldUserGuide
      // 
      this.labelFinalizeInstallationForOldUserGuide.AccessibleDescription = null;
      this.labelFinalizeInstallationForOldUserGuide.AccessibleName = null;
      resources.ApplyResources(this.labelFinalizeInstallationForOldUserGuide, "labelFinalizeInstallationForOldUserGuide");
      this.labelFinalizeInstallationForOldUserGuide.Name = "labelFinalizeInstallationForOldUserGuide";
      this.labelFinalizeInstallationForOldUserGuide.UseMnemonic = false;
      // 
      // labelCom_FIForOld_4
      // 
      this.labelCom_FIForOld_4.AccessibleDescription = null;
      this.labelCom_FIForOld_4.AccessibleName = null;
      resources.ApplyResources(this.labelCom_FIForOld_4, "labelCom_FIForOld_4");
      this.labelCom_FIForOld_4.BackColor = System.Drawing.SystemColors.Window;
      this.labelCom_FIForOld_4.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelCom_FIForOld_4.Name = "labelCom_FIForOld_4";
      // 
      // labelCom_FIForOld_3
      // 
      this.labelCom_FIForOld_3.AccessibleDescription = null;
      this.labelCom_FIForOld_3.AccessibleName = null;
      resources.ApplyResources(this.labelCom_FIForOld_3, "labelCom_FIForOld_3");
      this.labelCom_FIForOld_3.BackColor = System.Drawing.SystemColors.Window;
      this.labelCom_FIForOld_3.ForeColor = System.Drawing.SystemColors.ControlText;
      this.labelCom_FIForOld_3.Name = "labelCom_FIForOld_3";
      // 
      // labelCom_FIForOld_1
      // 
      this.labelCom_FIForOld_1.AccessibleDescription = null;
      this.labelCom_FIForOld_1.AccessibleName = null;
      resources.ApplyResources(this.labelCom_FIForOld_1, "labelCom_FIForOld_1");
      this.labelCom_FIForOld_1.BackColor = System.Drawing.SystemColors.Window;
      this.labelCom_FIForOld_1.Name = "labelCom_FIForOld_1";
      // 
      // OutofBoxMainForDM100
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      this.Controls.Add(this.panelCheckMeterConnections4);
      this.Controls.Add(this.panelCheckMeterConnections6ForOldVersion);
      this.Controls.Add(this.panelCheckMeterConnections5);
      this.Controls.Add(this.panelCheckInternetConnection1);
      this.Controls.Add(this.panelFinalizeInstallationUserGuide);
      this.Controls.Add(this.panelCheckMeterConnections3);
      this.Controls.Add(this.panelInstallInkCartridge3);
      this.Controls.Add(this.panelFinalizeInstallation1);
      this.Controls.Add(this.panelCheckMeterConnections6);
      this.Controls.Add(this.panelSetupAccessories7);
      this.Controls.Add(this.panelSetupAccessories6);
      this.Controls.Add(this.panelTransferPostageToMeter4);
      this.Controls.Add(this.panelTransferPostageToMeter2);
      this.Controls.Add(this.panelCheckMeterConnections7);
      this.Controls.Add(this.pictureBoxCheckInternetConnection);
      this.Controls.Add(this.labelCom_CheckInternetConnection);
      this.Controls.Add(this.k700ButtonDummy);
      this.Controls.Add(this.pictureBoxSetupAccessories);
      this.Controls.Add(this.pictureBoxFinalizeInstallation);
      this.Controls.Add(this.labelCom_SetupAccessories);
      this.Controls.Add(this.labelCom_FinalizeInstallation);
      this.Controls.Add(this.k700ButtonClose);
      this.Controls.Add(this.labelCom_Steps);
      this.Controls.Add(this.labelElapsedTime);
      this.Controls.Add(this.labelProgress);
      this.Controls.Add(this.k700ButtonFinished);
      this.Controls.Add(this.k700ButtonCancel);
      this.Controls.Add(this.k700ButtonNext);
      this.Controls.Add(this.k700ButtonBack);
      this.Controls.Add(this.pictureBoxTransferPostageToMeter);
      this.Controls.Add(this.pictureBoxContactDataCenter);
      this.Controls.Add(this.pictureBoxInstallInkCartridge);
      this.Controls.Add(this.pictureBoxInstallPrintHead);
      this.Controls.Add(this.pictureBoxCheckMeterConnections);
      this.Controls.Add(this.pictureBoxInstallSoftware);
      this.Controls.Add(this.labelCom_TransferPostageToMeter);
      this.Controls.Add(this.labelCom_ContactDataCenter);
      this.Controls.Add(this.labelCom_InstallInkCartridge);
      this.Controls.Add(this.labelCom_InstallPrintHead);
      this.Controls.Add(this.labelCom_CheckMeterConnections);
      this.Controls.Add(this.labelCom_InstallSoftware);
      this.Controls.Add(this.labelCom_Title);
      this.Controls.Add(this.panelCheckMeterConnectionsSelectLanguage);
      this.Controls.Add(this.panelContactDataCenter1);
      this.Controls.Add(this.panelInstallInkCartridge5);
      this.Controls.Add(this.panelInstallInkCartridge6);
      this.Controls.Add(this.panelTransferPostageToMeter1);
      this.Controls.Add(this.panelTransferPostageToMeter3);
      this.Controls.Add(this.panelSetupAccessories8);
      this.Controls.Add(this.panelSetupAccessories5);
      this.Controls.Add(this.panelSetupAccessories3);
      this.Controls.Add(this.panelSetupAccessories2);
      this.Controls.Add(this.panelSetupAccessories1);
      this.Controls.Add(this.panelFinalizeInstallation2);
      this.Controls.Add(this.panelOldVerCheckInternetConnection);
      this.Controls.Add(this.panelInstallInkCartridge4);
      this.Controls.Add(this.panelInstallInkCartridge2);
      this.Controls.Add(this.panelInstallInkCartridge1);
      this.Controls.Add(this.panelInstallPrintHead3);
      this.Controls.Add(this.panelInstallPrintHead2);
      this.Controls.Add(this.panelInstallPrintHead1);
      this.Controls.Add(this.panelCheckMeterConnections8);
      this.Controls.Add(this.panelOldVerInstallationComplete);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.Name = "OutofBoxMainForDM100";
      this.Load += new System.EventHandler(this.OutofBoxMainForDM100_Load);
      this.Shown += new System.EventHandler(this.OutofBoxMainForDM100_Shown);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OutofBoxMainForDM100_FormClosed);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OutofBoxMainForDM100_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallSoftware)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMeterConnections)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallPrintHead)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstallInkCartridge)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContactDataCenter)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTransferPostageToMeter)).EndInit();
      this.panelCheckMeterConnections5.ResumeLayout(false);
      this.panelCheckMeterConnections5.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMeterDetected)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingForMeter)).EndInit();
      this.panelInstallPrintHead2.ResumeLayout(false);
      this.panelInstallPrintHead3.ResumeLayout(false);
      this.panelInstallInkCartridge1.ResumeLayout(false);
      this.panelInstallInkCartridge2.ResumeLayout(false);
      this.panelInstallInkCartridge3.ResumeLayout(false);
      this.panelInstallInkCartridge4.ResumeLayout(false);
      this.panelInstallPrintHead1.ResumeLayout(false);
      this.panelInstallInkCartridge6.ResumeLayout(false);
      this.panelTransferPostageToMeter1.ResumeLayout(false);
      this.panelTransferPostageToMeter3.ResumeLayout(false);
      this.panelTransferPostageToMeter3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTPMComplete)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTPMAddingPostage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTPMConnecting)).EndInit();
      this.panelSetupAccessories2.ResumeLayout(false);
      this.panelSetupAccessories6.ResumeLayout(false);
      this.panelSetupAccessories5.ResumeLayout(false);
      this.panelSCDetailSelect.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSCPicture)).EndInit();
      this.panelSCInputValue.ResumeLayout(false);
      this.panelContactDataCenter1.ResumeLayout(false);
      this.panelContactDataCenter1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingBalance)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckingInternetConnection)).EndInit();
      this.panelCheckMeterConnections3.ResumeLayout(false);
      this.panelFinalizeInstallation1.ResumeLayout(false);
      this.panelTransferPostageToMeter4.ResumeLayout(false);
      this.panelInstallInkCartridge5.ResumeLayout(false);
      this.panelTransferPostageToMeter2.ResumeLayout(false);
      this.panelTransferPostageToMeterEnterAmount.ResumeLayout(false);
      this.panelTransferPostageToMeterEnterAmount.PerformLayout();
      this.panelSetupAccessories1.ResumeLayout(false);
      this.panelSetupAccessories3.ResumeLayout(false);
      this.panelCheckMeterConnections4.ResumeLayout(false);
      this.panelCheckMeterConnections4.PerformLayout();
      this.panelCheckMeterConnections6.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMeterConnections6)).EndInit();
      this.panelCheckMeterConnections7.ResumeLayout(false);
      this.panelCheckMeterConnections7Attention.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckMeterConnections7Attention)).EndInit();
      this.panelSetTimeControls.ResumeLayout(false);
      this.panelSetTimeControls.PerformLayout();
      this.panelFinalizeInstallation2.ResumeLayout(false);
      this.panelSetupAccessories7.ResumeLayout(false);
      this.panelSetupAccessories8.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSetupAccessories)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFinalizeInstallation)).EndInit();
      this.panelCheckMeterConnections8.ResumeLayout(false);
      this.panelCheckMeterConnectionsSelectLanguage.ResumeLayout(false);
      this.panelOldVerCheckInternetConnection.ResumeLayout(false);
      this.panelOldVerCheckInternetConnection.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOldVerCICCheckInternetConnection)).EndInit();
      this.panelOldVerInstallationComplete.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOldVerCompleteIcon)).EndInit();
      this.panelCheckInternetConnection1.ResumeLayout(false);
      this.panelCheckInternetConnection1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CPBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCIC_CIC)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheckInternetConnection)).EndInit();
      this.panelFinalizeInstallationUserGuide.ResumeLayout(false);
      this.panelCheckMeterConnections6ForOldVersion.ResumeLayout(false);
      this.panelCheckMeterConnections6ForOldVersion.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
