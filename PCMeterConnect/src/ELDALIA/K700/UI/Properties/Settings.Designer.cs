namespace ELDALIA.K700.UI.Properties {

    /// <summary>
    /// The main program's application settings (values in its app.config, defaults below).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Galvato Briveto/PC Meter Connect")]
        public string mailstationAssistantDataFolderSuffix {
            get {
                return ((string)(this["mailstationAssistantDataFolderSuffix"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("mailstation.xml")]
        public string FileName_MailStationXML {
            get {
                return ((string)(this["FileName_MailStationXML"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UILanguage.xml")]
        public string FileName_UILanguageXML {
            get {
                return ((string)(this["FileName_UILanguageXML"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PCNS")]
        public string FolderName_PCNS {
            get {
                return ((string)(this["FolderName_PCNS"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PCNLists.xml")]
        public string FileName_PCNList {
            get {
                return ((string)(this["FileName_PCNList"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("log")]
        public string FolderName_Log {
            get {
                return ((string)(this["FolderName_Log"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ftp")]
        public string FolderName_Ftp {
            get {
                return ((string)(this["FolderName_Ftp"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Demos")]
        public string FolderName_Demos {
            get {
                return ((string)(this["FolderName_Demos"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Images")]
        public string FolderName_Images {
            get {
                return ((string)(this["FolderName_Images"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Images")]
        public string ImageFolderName {
            get {
                return ((string)(this["ImageFolderName"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PCMeterConnectUI.txt")]
        public string FileName_K700DriveMessagesTXTUI {
            get {
                return ((string)(this["FileName_K700DriveMessagesTXTUI"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("K700DriverMessages.txt")]
        public string FileName_K700DriveMessagesTXT {
            get {
                return ((string)(this["FileName_K700DriveMessagesTXT"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("K700Messaging.txt")]
        public string FileName_K700MessagingTXT {
            get {
                return ((string)(this["FileName_K700MessagingTXT"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("K700Messaging.bak.txt")]
        public string FileName_K700MessagingTXTBackup {
            get {
                return ((string)(this["FileName_K700MessagingTXTBackup"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int MaxLogFileSize {
            get {
                return ((int)(this["MaxLogFileSize"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PCMeterConnect.exe.config")]
        public string FileName_MAConfig {
            get {
                return ((string)(this["FileName_MAConfig"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MAProxyConfig.xml")]
        public string FileName_ProxyConfig {
            get {
                return ((string)(this["FileName_ProxyConfig"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("StartSplash.png")]
        public string FileName_Start_Splash {
            get {
                return ((string)(this["FileName_Start_Splash"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Wait.gif")]
        public string FileName_Start_Wait {
            get {
                return ((string)(this["FileName_Start_Wait"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal.ico")]
        public string IconNormal {
            get {
                return ((string)(this["IconNormal"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Disconnected.ico")]
        public string ICONX {
            get {
                return ((string)(this["ICONX"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OOBFormIcon_White.ico")]
        public string FileName_OOBFormIcon_White {
            get {
                return ((string)(this["FileName_OOBFormIcon_White"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/MainBG.png")]
        public string MainBG {
            get {
                return ((string)(this["MainBG"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageCheck.png")]
        public string ImageCheck {
            get {
                return ((string)(this["ImageCheck"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageX.png")]
        public string ImageX {
            get {
                return ((string)(this["ImageX"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageGlobe.png")]
        public string ImageGlobe {
            get {
                return ((string)(this["ImageGlobe"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageMonitor.png")]
        public string ImageMonitor {
            get {
                return ((string)(this["ImageMonitor"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageMeter.png")]
        public string ImageMeter {
            get {
                return ((string)(this["ImageMeter"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageLink.png")]
        public string ImageLink {
            get {
                return ((string)(this["ImageLink"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/SplashScreen.png")]
        public string SplashScreen {
            get {
                return ((string)(this["SplashScreen"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageSupplies.png")]
        public string ImageSupplies {
            get {
                return ((string)(this["ImageSupplies"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageInkToner.png")]
        public string ImageInkToner {
            get {
                return ((string)(this["ImageInkToner"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageCleaningKit.png")]
        public string ImageCleaningKit {
            get {
                return ((string)(this["ImageCleaningKit"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageEnvelope.png")]
        public string ImageEnvelope {
            get {
                return ((string)(this["ImageEnvelope"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageEnvAds.png")]
        public string ImageEnvAds {
            get {
                return ((string)(this["ImageEnvAds"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardBackBoxTitle.png")]
        public string WizardBackBoxTitle {
            get {
                return ((string)(this["WizardBackBoxTitle"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardUSBConect.png")]
        public string WizardUSBConect {
            get {
                return ((string)(this["WizardUSBConect"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardPowerConect.png")]
        public string WizardPowerConect {
            get {
                return ((string)(this["WizardPowerConect"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardScaleInstall.png")]
        public string WizardScaleInstall {
            get {
                return ((string)(this["WizardScaleInstall"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardPrint.png")]
        public string WizardPrint {
            get {
                return ((string)(this["WizardPrint"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardTest.png")]
        public string WizardTest {
            get {
                return ((string)(this["WizardTest"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardRemoveEnv.png")]
        public string WizardRemoveEnv {
            get {
                return ((string)(this["WizardRemoveEnv"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100OOBBackGround.png")]
        public string DM100OOBBackGround {
            get {
                return ((string)(this["DM100OOBBackGround"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelCheckMeterConnections3.png")]
        public string DM100PanelCheckMeterConnections3 {
            get {
                return ((string)(this["DM100PanelCheckMeterConnections3"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelCheckMeterConnections4.png")]
        public string DM100PanelCheckMeterConnections4 {
            get {
                return ((string)(this["DM100PanelCheckMeterConnections4"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelSetupAccessories2.png")]
        public string DM100PanelSetupAccessories2 {
            get {
                return ((string)(this["DM100PanelSetupAccessories2"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelSetupAccessories3.png")]
        public string DM100PanelSetupAccessories3 {
            get {
                return ((string)(this["DM100PanelSetupAccessories3"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelSetupAccessories6.png")]
        public string DM100PanelSetupAccessories6 {
            get {
                return ((string)(this["DM100PanelSetupAccessories6"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelSetupAccessories7.png")]
        public string DM100PanelSetupAccessories7 {
            get {
                return ((string)(this["DM100PanelSetupAccessories7"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/G900PanelConnectMeter1.png")]
        public string G900PanelConnectMeter1 {
            get {
                return ((string)(this["G900PanelConnectMeter1"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/G900PanelConnectMeter2.png")]
        public string G900PanelConnectMeter2 {
            get {
                return ((string)(this["G900PanelConnectMeter2"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardInk1.png")]
        public string WizardInk1 {
            get {
                return ((string)(this["WizardInk1"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardInk2.png")]
        public string WizardInk2 {
            get {
                return ((string)(this["WizardInk2"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardInk3.png")]
        public string WizardInk3 {
            get {
                return ((string)(this["WizardInk3"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardInk4.png")]
        public string WizardInk4 {
            get {
                return ((string)(this["WizardInk4"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardInk5.png")]
        public string WizardInk5 {
            get {
                return ((string)(this["WizardInk5"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardInk6.png")]
        public string WizardInk6 {
            get {
                return ((string)(this["WizardInk6"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/WizardInk7.png")]
        public string WizardInk7 {
            get {
                return ((string)(this["WizardInk7"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelInstallInkCartridge1.png")]
        public string DM100PanelInstallInkCartridge1 {
            get {
                return ((string)(this["DM100PanelInstallInkCartridge1"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelInstallInkCartridge2.png")]
        public string DM100PanelInstallInkCartridge2 {
            get {
                return ((string)(this["DM100PanelInstallInkCartridge2"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelInstallInkCartridge3.png")]
        public string DM100PanelInstallInkCartridge3 {
            get {
                return ((string)(this["DM100PanelInstallInkCartridge3"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelInstallInkCartridge4.png")]
        public string DM100PanelInstallInkCartridge4 {
            get {
                return ((string)(this["DM100PanelInstallInkCartridge4"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelInstallInkCartridge5.png")]
        public string DM100PanelInstallInkCartridge5 {
            get {
                return ((string)(this["DM100PanelInstallInkCartridge5"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelInstallInkCartridge6.png")]
        public string DM100PanelInstallInkCartridge6 {
            get {
                return ((string)(this["DM100PanelInstallInkCartridge6"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelInstallPrintHead1.png")]
        public string DM100PanelInstallPrintHead1 {
            get {
                return ((string)(this["DM100PanelInstallPrintHead1"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelInstallPrintHead2.png")]
        public string DM100PanelInstallPrintHead2 {
            get {
                return ((string)(this["DM100PanelInstallPrintHead2"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/DM100PanelInstallPrintHead3.png")]
        public string DM100PanelInstallPrintHead3 {
            get {
                return ((string)(this["DM100PanelInstallPrintHead3"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_2.png")]
        public string ImageProgressionBar_2 {
            get {
                return ((string)(this["ImageProgressionBar_2"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_3.png")]
        public string ImageProgressionBar_3 {
            get {
                return ((string)(this["ImageProgressionBar_3"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_4.png")]
        public string ImageProgressionBar_4 {
            get {
                return ((string)(this["ImageProgressionBar_4"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_5.png")]
        public string ImageProgressionBar_5 {
            get {
                return ((string)(this["ImageProgressionBar_5"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_6.png")]
        public string ImageProgressionBar_6 {
            get {
                return ((string)(this["ImageProgressionBar_6"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_7.png")]
        public string ImageProgressionBar_7 {
            get {
                return ((string)(this["ImageProgressionBar_7"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_8.png")]
        public string ImageProgressionBar_8 {
            get {
                return ((string)(this["ImageProgressionBar_8"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_9.png")]
        public string ImageProgressionBar_9 {
            get {
                return ((string)(this["ImageProgressionBar_9"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_10.png")]
        public string ImageProgressionBar_10 {
            get {
                return ((string)(this["ImageProgressionBar_10"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_11.png")]
        public string ImageProgressionBar_11 {
            get {
                return ((string)(this["ImageProgressionBar_11"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_12.png")]
        public string ImageProgressionBar_12 {
            get {
                return ((string)(this["ImageProgressionBar_12"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_13.png")]
        public string ImageProgressionBar_13 {
            get {
                return ((string)(this["ImageProgressionBar_13"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/ImageProgressionBar_14.png")]
        public string ImageProgressionBar_14 {
            get {
                return ((string)(this["ImageProgressionBar_14"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/Images/")]
        public string ImageFileFolder {
            get {
                return ((string)(this["ImageFileFolder"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PCMeterConnect")]
        public string ProcessesName {
            get {
                return ((string)(this["ProcessesName"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PCMeterConnect_ActivateInstance")]
        public string MARegisterWindowMessage {
            get {
                return ((string)(this["MARegisterWindowMessage"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Application")]
        public string LogName_Application {
            get {
                return ((string)(this["LogName_Application"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PC Meter Connect")]
        public string Source_MailstationAssistantTM {
            get {
                return ((string)(this["Source_MailstationAssistantTM"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SelectLanguage")]
        public string RegistryKey_KeyName_SelectLanguage {
            get {
                return ((string)(this["RegistryKey_KeyName_SelectLanguage"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SetupLanguage")]
        public string RegistryKey_KeyName_SetupLanguage {
            get {
                return ((string)(this["RegistryKey_KeyName_SetupLanguage"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en-GB,fr-FR")]
        public string LanguageList_NeedImageInOOBConnectPower {
            get {
                return ((string)(this["LanguageList_NeedImageInOOBConnectPower"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1.0;1.1;2.0")]
        public string SupportProtocolVersions {
            get {
                return ((string)(this["SupportProtocolVersions"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public string OutOfInkErrorCode {
            get {
                return ((string)(this["OutOfInkErrorCode"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("7000")]
        public int MainformErrorTimeout {
            get {
                return ((int)(this["MainformErrorTimeout"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int MyMeterMessageTimeout {
            get {
                return ((int)(this["MyMeterMessageTimeout"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public double OldVersionDefaultMaxRefillValue {
            get {
                return ((double)(this["OldVersionDefaultMaxRefillValue"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UK_DM50_PCN_List {
            get {
                return ((string)(this["UK_DM50_PCN_List"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8780/")]
        public string UK_InstallationComplete_URL {
            get {
                return ((string)(this["UK_InstallationComplete_URL"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8780/")]
        public string CIC_DST {
            get {
                return ((string)(this["CIC_DST"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8780/")]
        public string CIC_PBP {
            get {
                return ((string)(this["CIC_PBP"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8780/")]
        public string CIC_DLA {
            get {
                return ((string)(this["CIC_DLA"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CIC_DSTExpect {
            get {
                return ((string)(this["CIC_DSTExpect"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CIC_PBPExpect {
            get {
                return ((string)(this["CIC_PBPExpect"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CIC_DLAExpect {
            get {
                return ((string)(this["CIC_DLAExpect"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PCMC_CIC_0001")]
        public string ErrorCode_PCMC_CIC_0001 {
            get {
                return ((string)(this["ErrorCode_PCMC_CIC_0001"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PCMC_CIC_0002")]
        public string ErrorCode_PCMC_CIC_0002 {
            get {
                return ((string)(this["ErrorCode_PCMC_CIC_0002"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PCMC_CIC_0005")]
        public string ErrorCode_PCMC_CIC_0005 {
            get {
                return ((string)(this["ErrorCode_PCMC_CIC_0005"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PCMC_CIC_0006")]
        public string ErrorCode_PCMC_CIC_0006 {
            get {
                return ((string)(this["ErrorCode_PCMC_CIC_0006"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PCMC_CIC_0007")]
        public string ErrorCode_PCMC_CIC_0007 {
            get {
                return ((string)(this["ErrorCode_PCMC_CIC_0007"]));
            }
        }
    }
}
