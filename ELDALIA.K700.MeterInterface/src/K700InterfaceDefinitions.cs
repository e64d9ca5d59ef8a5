using System;
using System.Collections;
using System.Resources;
using System.Globalization;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;


namespace ELDALIA.K700.MeterInterface
{
	/// <summary>
	/// Define driver events type
	/// </summary>
	public enum K700DriverEventType
	{
		EventTypeGeneralError,
		EventTypeServerConnectionError,
		EventTypeUSBConnection,
		EventTypeOutOfBoxComplete,
		EventTypeMeterStatus,
		EventTypeMeterBalances,
		EventTypeMeterInfo,
		EventTypeMeterConfig,
		EventTypeAvailableUpdates,
		EventTypeInstallComplete,
		EventTypeFtpStatus,
		EventTypeFileTransferStatus,
		EventTypeDownloadFileStatus,
		EventTypeRefillReceipt,		//13
		EventTypeConfiguredFeatures,
		EventTypePresetList,
		EventTypePresetInfo,
		EventTypeEnablePreset,
		EventTypeSetPresetResp,	
		EventTypeStorePresetResp,
		EventTypeWeightHolder,
		EventTypeFundsReport,		//21
		EventTypeFundsInfoResp,
		EventTypeSetTimeResp,
		EventTypeSelectAdResp,
		EventTypeSelectInscResp,
		EventTypeRefillReport,		//26
		EventTypeAccountReport,
		EventTypeReportScaleStatus,
		EventTypeResetScaleResp,
		EventTypeSetDateResp,
		EventTypeReportDateResp, //31
		EventTypeSetPostage,
		EventTypeFileDownloadSetting,
		EventTypeSetWHResp,
		EventTypeGetFileResp,
		EventTypeGetADList,		//36
		EventTypeGetInsList,
		EventTypeGetTextAdList,
		EventTypeGetGraphicsInfo,
		EventTypeLanguageList,
		EventTypeSelectScreenLangRsp,	//41
		EveentTypeCurrentRefillAmount,
		EventTypeUpdateTime,
		EventTypeConfirmTime,
		EventTypeSetOOBTimeRsp,
		EventTypeSetScaleCodeRsp,		//46
		EventTypeGetScreenInputRsp,
		EventTypeUSBReadWrite,

		// The same events under the names the main program's K700Utilities uses.
		e_proxyError = EventTypeGeneralError,
		e_InternetStateChange = EventTypeServerConnectionError,
		e_USBConnectionState = EventTypeUSBConnection,
		e_OutOfBoxComplete = EventTypeOutOfBoxComplete,
		e_MSStateChange = EventTypeMeterStatus,
		e_BalancesChange = EventTypeMeterBalances,
		e_MeterInfoChange = EventTypeMeterInfo,
		e_MeterConfigChange = EventTypeMeterConfig,
		e_UpdatesAvailable = EventTypeAvailableUpdates,
		e_InstallComplete = EventTypeInstallComplete,
		e_FtpProgressChange = EventTypeFtpStatus,
		e_FileTransferProgressChange = EventTypeFileTransferStatus,
		e_RefillReceiptBalances = EventTypeRefillReceipt,
		e_ProductConfigChange = EventTypeConfiguredFeatures,
		e_GetPresetListResp = EventTypePresetList,
		e_GetPresetInfoResp = EventTypePresetInfo,
		e_EnablePresetResp = EventTypeEnablePreset,
		e_SetPresetResp = EventTypeSetPresetResp,
		e_StorePresetResp = EventTypeStorePresetResp,
		e_WeightHolderRequest = EventTypeWeightHolder,
		e_FundsReportEvent = EventTypeFundsReport,
		e_SetFundsInfoResult = EventTypeFundsInfoResp,
		e_SetTimeResult = EventTypeSetTimeResp,
		e_SelectAdResp = EventTypeSelectAdResp,
		e_SelectInscriptionResp = EventTypeSelectInscResp,
		e_GetRefillReportResp = EventTypeRefillReport,
		e_GetAccountReportResp = EventTypeAccountReport,
		e_ReportScaleResp = EventTypeReportScaleStatus,
		e_ResetScalseResp = EventTypeResetScaleResp,
		e_SetDateResp = EventTypeSetDateResp,
		e_ReportMeterDateResp = EventTypeReportDateResp,
		e_SetPostageResp = EventTypeSetPostage,
		e_FileDownloadMethodResp = EventTypeFileDownloadSetting,
		e_SetWeightHolderResp = EventTypeSetWHResp,
		e_GetFileRec = EventTypeGetFileResp,
		e_GetAdListResp = EventTypeGetADList,
		e_GetInscriptionListResp = EventTypeGetInsList,
		e_GetTextAdListResp = EventTypeGetTextAdList,
		e_GetGraphicsInfoResp = EventTypeGetGraphicsInfo,
		e_GotoLanguageListResp = EventTypeLanguageList,
		e_LanguageChangedResp = EventTypeSelectScreenLangRsp,
		e_CurrentRefillPostageAmountResp = EveentTypeCurrentRefillAmount,
		e_UpdateTimeReq = EventTypeUpdateTime,
		e_ConfirmTimeResp = EventTypeConfirmTime,
		e_SetOOBTimeRsp = EventTypeSetOOBTimeRsp,
		e_SetScaleCodeRsp = EventTypeSetScaleCodeRsp,
		e_ScreenInputRsp = EventTypeGetScreenInputRsp,
		e_USBReadWrite = EventTypeUSBReadWrite
	}

	/// <summary>
	/// Delegate for driver events.
	/// </summary>
	public delegate void DriverEventDelegate(K700DriverEventType type, object obj);

	/// <summary>
	/// Define error types.
	/// </summary>
	public enum K700ErrorTypes {
		ErrorProxyStartError = 1,	/// <summary>The driver could not start the proxy.</summary>
		ErrorMeterBusy = 2,			/// <summary>The meter is currently serving a request.</summary>
		ErrorNoUsb = 3,				/// <summary>The meter is not connected via USB.</summary>
		ErrorTimeOut = 4,			/// <summary>The meter did not respond within 30 seconds.</summary>
		ErrorMeterOpFailed = 5,		/// <summary>The requested operation failed (lack of funds, lack of inspection...)</summary>
		ErrorNetworkError = 6,		/// <summary>A networking error occurred.</summary>
		ErrorGeneralError = 7,		/// <summary>A non specific error.</summary>
        ErrorMeterError = 8,		/// <summary>K700 meter internal error</summary>
        ErrorUSBReadWriteFailed = 9 /// <summary>USB total data read sent or write fialed</summary>
	}

	/// <summary>
	/// Define the structure for a meter command result.
	/// </summary>
	public struct MeterCommandResult {
		public bool error;					/// <summary>True on error.</summary>
		public K700ErrorTypes errorType;	/// <summary>Type of error.</summary>
		public string description;			/// <summary>Error description</summary>
	}


	/// <summary>
	/// Meter status connection returned.
	/// </summary>
	public enum K700StatusEnum
	{
		NoStatus = -1,
		MeterNotConnected = -2,
		DownloadFileFailed = -3,
		MeterIdle = 1,
		MeterBusy = 2,
		MeterLocked = 3,
		RefillInProgress = 4,
		CheckingBalance = 5,
		CheckingForUpdates = 6,
		DownloadingUpdates = 7,
		InstallingUpdates = 8,
		MeterSleeping = 10,
		InstallScale = 12,
		SoftPowerDown = 13,
		MeterError1 = 200,
		MeterError2 = 210,
		MeterError3 = 220,
		MeterError4 = 230,
		MeterWarning = 300,
		InspectionRequired = 301,
		DataCaptureUploadRequired = 302,
		DataUpdateRequired = 303,
		GTSUploadRequired = 304,
		InViewAccountingUploadRequired = 305,
		NeedCarrierorClass = 306,
		NeedAccount = 307,
		NeedWeight = 308,
		OutOfBoxStart = 1000,
		OutOfBoxReturnToInstall = 1001,
		OutOfBoxQuitInstall = 1002,
		OutOfBoxInstallNotComplete = 1004,
		OutOfBoxAddInk = 1010,
		OutOfBoxLiftCoverDone = 1011,
		OutOfBoxSetHours = 1013,
		OutOfBoxSetMinutes = 1014,
		OutOfBoxSetAMorPM = 1015,
		OutOfBoxConfirmTime = 1016,
		OutOfBoxInstallPrintHead = 1017,
		OutOfBoxIsCartridgeInstalled = 1020,
		OutOfBoxInkInstallInProgress = 1021,
		OutOfBoxMovingPrintHeadtoInstallPosition = 1022,
		OutOfBoxInstallPrintHeadorInkTank = 1023,
		OutOfBoxCoverClosed = 1024,
		OutOfBoxPurgeing = 1025,
		OutOfBoxCoverOpen = 1028,
		OutOfBoxInkTestPattern = 1030,
		OutOfBoxTestPrintAcceptable = 1040,
		OutOfBoxEnterScaleCode = 1043,
		OutOfBoxCheckingInternetConnection = 1070,
		OutOfBoxCheckingBalance = 1075,
		OutOfBoxCallingDataCenter = 1071,
		OutOfBoxDisplayBalance = 1080,
		OutOfBoxEnterRefilAmount = 1085,
		OutOfBoxConfirmRefillAmount = 1090,
		OutOfBoxRefillInProgress = 1091,
		OutOfBoxRefillSuccessful = 1100,
		OutOfBoxRefillReceiptReceived = 1101,
		OutOfBoxPrintReceipt = 1110,
		OutOfBoxWaitingToPrintReceipt = 1111,
		OutOfBoxCheckingForUpdates = 1120,
		OutOfBoxDownloadingUpdates = 1121,
		OutOfBoxInstallingUpdates = 1122,
		OutOfBoxInstallSuccessful = 1130,
		OutOfBoxInstallComplete = 1150,
		OutOfBoxBusy = 1999,
		OutOfBoxMeterError1 = 2200,
		OutOfBoxMeterError2 = 2210,
		OutOfBoxMeterError3 = 2220,
		OutOfBoxMeterError4 = 2230,
		OutOfBoxMeterWarning = 2300,

		// The main program's names for the states above. Values of their own (block 400-433)
		// only where the meter state has no counterpart here.
		// K700Utilities:
		k700status_ready = MeterIdle,
		k700status_busy = MeterBusy,
		k700status_locked = MeterLocked,
		k700status_sleep = MeterSleeping,
		k700status_deepSleep = SoftPowerDown,
		k700status_inspection = InspectionRequired,
		k700status_dcCapture = DataCaptureUploadRequired,
		k700status_dataUpdate = DataUpdateRequired,
		k700status_gtsRecord = GTSUploadRequired,
		k700status_inviewAccounting = InViewAccountingUploadRequired,
		// Program: balloons; the "meter error" balloon shows the ErrCode of 200-230 and 2200-2230.
		RetrieveBalances = CheckingBalance,
		Refill = RefillInProgress,
		DownloadingFiles = DownloadingUpdates,
		LocalPendingInstall1 = MeterError1,
		LocalPendingInstall2 = MeterError2,
		LocalPendingInstall3 = MeterError3,
		LocalPendingInstall4 = MeterError4,
		ReadyToInstall1 = OutOfBoxMeterError1,
		ReadyToInstall2 = OutOfBoxMeterError2,
		ReadyToInstall3 = OutOfBoxMeterError3,
		ReadyToInstall4 = OutOfBoxMeterError4,
		// splashscreen: the two end the start-up sequence; STAT_ACCEPTMONEY to STAT_ACCTRAN_END
		// (both included) count as ready, as STAT_IDLE does.
		STAT_IDLE = MeterIdle,
		CopyingDassFile = 400,
		DriverConnectionHandleCreated = 401,
		STAT_ACCEPTMONEY = 410,
		STAT_ACCTRAN_END = 419,
		// My Meter: shows the busy notice and ends the running operation.
		MeterStatusIdle = MeterBusy,
		// Postage panel and RetrieveBalance: K700_CMD_CHECK_DM to K700_CMD_CHECK_ABORT (both
		// included) count as ready; METER_BUSY_301 to METER_BUSY_308 close the balance dialog.
		K700_STS_USB_DISCONNECTED = MeterNotConnected,
		K700_STS_READY = MeterIdle,
		SUCCESS = MeterIdle,
		K700_STS_CMD_ABORTED = MeterBusy,
		METER_BUSY = MeterBusy,
		K700_STS_REFILL_VALUE = RefillInProgress,
		K700_STS_GET_BALANCE_DONE = CheckingBalance,
		K700_STS_SLEEP = MeterSleeping,
		K700_STS_MET_AUTO_SLEEP = SoftPowerDown,
		METER_BUSY_301 = InspectionRequired,
		METER_BUSY_308 = NeedWeight,
		K700_CMD_CHECK_DM = 420,
		K700_CMD_CHECK_ABORT = 429,
		K700_STS_EXCEP_USB_HW_ERROR = 430,
		K700_STS_EXCEP_REFILL_INVALID_DM = 431,
		K700_STS_EXCEP_REFILL_INVALID_VALUE = 432,
		K700_STS_EXCEP_SOAP_FAULT = 433,

		// K700 setup wizard (K700OutofBox). A step handler and the controller name one meter
		// screen twice; both names share the value. Values of their own: block 1200-1261. The
		// old flow completes on any status from GotoConfigureMeter (1) up.
		GotoConfigureMeter = MeterIdle,
		NotConnected = MeterNotConnected,
		K700MeterStatus_NA = NoStatus,
		BreakCheck = OutOfBoxQuitInstall,
		STAT_BUSY = OutOfBoxBusy,
		NoError1 = 1200,
		NoError2 = 1201,
		Finishing = 1202,
		ExitButton = 1203,
		LanguageButton = 1204,
		DownloadCheck = 1205,
		Reopen = 1206,
		// install and test ink (panels 0, 2, 9, 10, 11, 13)
		NudgeStartWithInk1 = OutOfBoxAddInk,
		NudgeStartWithInk2 = 1210,
		NudgeStartWithInk3 = OutOfBoxIsCartridgeInstalled,
		NudgeStartWithInk4 = OutOfBoxInkTestPattern,
		NudgeStartWithInk5 = OutOfBoxTestPrintAcceptable,
		NudgeStartWithInk6 = 1211,
		vcdc_WARN_Q7_PressButtonToEnter = NudgeStartWithInk1,
		vcdc_WARN_Q7_UserMustPressYesOrNo = NudgeStartWithInk2,
		vcdc_PromptForUserYesNo = NudgeStartWithInk3,
		vcdc_PrintTestPage = NudgeStartWithInk4,
		vcdc_TestImageComplete = NudgeStartWithInk5,
		vcdc_ManuallyInit = NudgeStartWithInk6,
		vcdc_OwnerHasChangedMailPieceWeight = 1212,
		K700Power = 1213,
		K700Enabled = 1214,
		// add postage (panels 0-4)
		K700MeterStatusIDSetupOnline_StartAddPostage = OutOfBoxCheckingInternetConnection,
		K700MeterStatusIDSetupOnline_InternetConnection_Passed = OutOfBoxCheckingBalance,
		K700MeterStatusIDSetupCheckBalances = OutOfBoxDisplayBalance,
		K700MeterStatusIDSetupWaitPostageRefillComplete = OutOfBoxEnterRefilAmount,
		K700MeterStatusIDCompareMailStationTime = OutOfBoxConfirmRefillAmount,
		K700MeterStatusIDSetupPostageRefillComplete_Failed_Retry = OutOfBoxRefillInProgress,
		K700MeterStatusIDSetupPostageRefillComplete = OutOfBoxRefillSuccessful,
		K700MeterStatusIDSetupAllComplete = OutOfBoxRefillReceiptReceived,
		K700MeterStatusIDSetupPrintPostageRefillReceipt = OutOfBoxPrintReceipt,
		K700MeterStatusIDSetupPostageRefillClose = OutOfBoxWaitingToPrintReceipt,
		K700MeterStatusIDSetupWaitPostageRefillComplete_Failed_Retry = 1220,
		DownloadToMeter = K700MeterStatusIDSetupOnline_StartAddPostage,
		DownloadComplete = K700MeterStatusIDSetupOnline_InternetConnection_Passed,
		ReceivingPCNFiles = K700MeterStatusIDSetupCheckBalances,
		UpdatingMeter = K700MeterStatusIDSetupWaitPostageRefillComplete,
		DownloadFailed = K700MeterStatusIDCompareMailStationTime,
		DownloadFileNotReceived = 1221,
		PostagePurchaseRequested = K700MeterStatusIDSetupPostageRefillComplete_Failed_Retry,
		PostagePurchaseProcessed = K700MeterStatusIDSetupPostageRefillComplete,
		PostageAdded = K700MeterStatusIDSetupAllComplete,
		PostageNeedsProcessing = K700MeterStatusIDSetupPrintPostageRefillReceipt,
		PostageTransactionProcessing = K700MeterStatusIDSetupPostageRefillClose,
		OOBAddPostageStart = 1222,
		OOBAddPostage = 1223,
		OOBAddPostageDone = 1224,
		// initialize meter (update check, download, install) and completion
		BannerHasReceived = 1230,
		K700MeterStatusIDGetUpdates_Status = OutOfBoxCheckingForUpdates,
		K700MeterStatusIDUpdateDownload = OutOfBoxDownloadingUpdates,
		K700MeterStatusIDCleanUp = OutOfBoxInstallingUpdates,
		K700MeterStatusIDGetUpdates_Status_Failed = 1231,
		K700MeterStatusIDTransToMain = OutOfBoxInstallSuccessful,
		K700MeterStatusIDMainScreen = OutOfBoxInstallComplete,
		OOBComplete = OutOfBoxInstallComplete,
		OOBCompleteNoPostage = 1232,
		// meter errors; the two ErrorCode1 statuses are warnings whose Desc holds the warning code
		NoMeterFound = 1250,
		NoModule = 1251,
		NoScale = 1252,
		NoMethod = 1253,
		NoScaleNoModule = 1254,
		Power_ErrorCode2 = 1255,
		Printer_ErrorCode2 = 1256,
		Printer_ErrorCode3 = 1257,
		Power_ErrorCode1 = 1260,
		Printer_ErrorCode1 = 1261,

		// DM100 setup wizard (DM100OutOfBox). Values of their own: block 1300-1391, and
		// UI_STATUS_IDLE = 0: the old flow completes on any status above it. The accessories
		// step's MeterStatusEnum uses 1390-1391.
		UI_STATUS_IDLE = 0,
		Idle = UI_STATUS_IDLE,
		STATUS_USB_ERROR = MeterNotConnected,
		UI_STATUS_ASK_YES_NO = OutOfBoxQuitInstall,
		MeterIsRunning = OutOfBoxQuitInstall,
		UI_STATUS_INSTALL_NOT_COMPLETE = OutOfBoxInstallNotComplete,
		UI_STATUS_METER_BUSY = OutOfBoxBusy,
		UI_STATUS_NETWORK_ERROR = 1300,
		UI_STATUS_IDLE_PENDING_POSTAGE_DOWNLOAD = 1301,
		UI_STATUS_METER_REBOOTING = 1302,
		// check meter connection: language, time, online
		UI_STATUS_SELECT_LANGUAGE = 1303,
		STATUS_OOB__UTILITY = UI_STATUS_SELECT_LANGUAGE,
		MODE_30_SET_HOURS = OutOfBoxSetHours,
		MODE_31_SET_MINUTES = OutOfBoxSetMinutes,
		MODE_32_SET_AM_PM = OutOfBoxSetAMorPM,
		MODE_33_CONFIRM_TIME = OutOfBoxConfirmTime,
		STATUS_OOB__MOD_CURRENT_TIME = MODE_30_SET_HOURS,
		STATUS_OOB__CONFIRM_MOD = MODE_33_CONFIRM_TIME,
		STATUS_OOB__IPSRV_LOGIN = 1304,
		STATUS_OOB__IPSRV_UPDATE = 1305,
		// install print head
		UI_INSTALLING_HARDWARE_PRINTHEAD = OutOfBoxInstallPrintHead,
		UI_INSTALLING_HARDWARE_PRINTHEAD_RESUME = 1310,
		UI_ERR_PRINT_HEAD_NOT_INSTALLED = 1311,
		MainMenu = 1312,
		Continue = 1313,
		PrintHeadInstalled = 1314,
		Errored = 1315,
		// install ink cartridge and scale code
		UI_INSTALLING_INK_CART = OutOfBoxAddInk,
		InstallInkCartridge = UI_INSTALLING_INK_CART,
		PillowOpen = OutOfBoxCoverOpen,
		PillowClosed = OutOfBoxCoverClosed,
		InkPriming = OutOfBoxPurgeing,
		TestPattern = OutOfBoxInkTestPattern,
		UI_STATUS_SCALE_CODES_ENTER_CODE = OutOfBoxEnterScaleCode,
		ScaleCodeEntry = UI_STATUS_SCALE_CODES_ENTER_CODE,
		UI_INSTALLING_INK_CART_RESUME = 1320,
		UI_INK_CART_SHOW_WARNING = 1321,
		UI_ERR_NEW_INK = 1322,
		UI_ERR_INK_CART_VALUE_UNREADABLE = 1323,
		ConsumableEncoder = UI_ERR_INK_CART_VALUE_UNREADABLE,
		// contact data center, transfer postage
		UI_STATUS_CONTACTING_DATA_CENTER = OutOfBoxCallingDataCenter,
		UI_STATUS_CONTACT_DC_DOWNLOADING = 1330,
		UI_TAKE_REFILL_AMOUNT = OutOfBoxEnterRefilAmount,
		REFILL_RCV_APPLYING_POSTAGE = OutOfBoxRefillInProgress,
		K700_REFILL_RECEIVED_NO_POSTAGE_DOWNLOADED = OutOfBoxRefillReceiptReceived,
		UI_STATUS_GET_END = K700_REFILL_RECEIVED_NO_POSTAGE_DOWNLOADED,
		K700_REFILL_RECEIVED_APPLIED_POSTAGE = OutOfBoxPrintReceipt,
		UI_TAKE_REFILL_AMOUNT_RESUME = 1340,
		UI_TAKE_REFILL_AMOUNT_MAX_AVAIL_1 = 1341,
		UI_TAKE_REFILL_AMOUNT_MAX_AVAIL_2 = 1342,
		UI_STATUS_GET_NET = 1343,
		UI_STATUS_TRANSFER_FINALIZING = 1344,
		UI_STATUS_TRANSFER_FINALIZING_LITE = 1345,
		K700_TRANSACTION_GOOD = 1346,
		K700_TRANSACTION_ERROR = 1347,
		K700_REFILL_RECEIVED_POSTAGE_EXCEED_POSTAGE_COUNTER = 1348,
		K700_REFILL_RECEIVED_ABOUT_TO_DOWNLOAD = 1349,
		// finalize installation (Complete is also read by Program)
		METER_UI_GET_MINIMUM_CODE_BASE = OutOfBoxCheckingForUpdates,
		UI_STATUS_DOWNLOAD_IN_PROGRESS = OutOfBoxDownloadingUpdates,
		UI_STATUS_DOWNLOAD_FAILED = DownloadFileFailed,
		METER_UI_FINALIZING_INSTALL = OutOfBoxInstallingUpdates,
		UI_STATUS_INSTALL_COMPLETE = OutOfBoxInstallComplete,
		UI_STATUS_INSTALL_COMPLETE_LITE = 1350,
		UI_STATUS_GET_END_WITH_WARNING = 1351,
		Connecting = 1352,
		Downloading = 1353,
		Complete = 1354,
		Accepted = 1355,
		Registered = 1356,
		Disconnected = 1357,
		// meter errors; the first two are warnings whose Desc holds the warning code
		UI_ERR_METER_SYSTEM_ERROR = 1360,
		UI_ERR_POSTAGE_BALANCE_UNAVAILABLE = 1361,
		UI_ERR_POSTAGE_TRANSFER_FAILED = 1370,
		UI_ERR_PRINTER_NOT_FOUND = 1371,
		UI_ERR_PRINT_HEAD_OVER_TEMP = 1372,
		UI_ERR_INK_CARTRIDGE_NOT_INSTALLED = 1373,
		UI_ERR_RECHARGE_BALANCE_UNAVAILABLE = 1374,
		UI_ERR_METER_SYSTEM_ERROR_RECOVER = 1375,
		UI_ERR_POSTAGE_BALANCE_UNAVAILABLE_RECOVER = 1376,
		UI_ERR_POSTAGE_TRANSFER_FAILED_RECOVER = 1377,

		// G900 setup wizard (G900OutOfBox), block 2400-2450: from
		// PB_K700_StatusPostageReadyToConfigure up the meter counts as installed.
		PB_K700_StatusCDCDisabled = 2400,
		PB_K700_StatusCDCNotAvailable = 2401,
		PB_K700_StatusMeterClear = 2410,
		PB_K700_StatusMeterClearFailed = 2411,
		PB_K700_StatusMeterImage = 2412,
		PB_K700_StatusMeterImageFailed = 2413,
		PB_K700_StatusMeterBink = 2414,
		PB_K700_StatusMeterDispBride = 2415,
		PB_K700_StatusMeterVMCalData = 2416,
		PB_K700_StatusMeterVMCalDataFailed = 2417,
		CON_Connected = 2420,
		PB_K700_StatusPostageReadyToConfigure = 2450
	}

	/// <summary>
	/// Meter statuses the DM100 and G900 setup wizards name as MeterStatusEnum; they are
	/// compared with MeterStatus.status.
	/// </summary>
	public static class MeterStatusEnum
	{
		/// <summary>Any status from here up is a meter that answers (G900).</summary>
		public const K700StatusEnum UNPROGRAMMED = K700StatusEnum.OutOfBoxStart;
		/// <summary>Any status below this counts as idle on the accessories step (DM100).</summary>
		public const K700StatusEnum txt_idle_mail_run = K700StatusEnum.OutOfBoxStart;
		/// <summary>Taken without a panel change on the accessories step (DM100).</summary>
		public const K700StatusEnum SELFTEST_RUNNING = (K700StatusEnum)1390;
		/// <summary>Marks the DM100 wizard as finishing up on the accessories step.</summary>
		public const K700StatusEnum scale_change_limits_in_standard_entry_mode = (K700StatusEnum)1391;
	}

	/// <summary>
	/// Mode-switch results the K700 wizard's completion step compares with MeterStatus.status.
	/// Every status below invalid is an ordinary one.
	/// </summary>
	public static class MeterStatusValue
	{
		public const K700StatusEnum invalid = (K700StatusEnum)3000;
		public const K700StatusEnum meterAlreadyInTargetMode = (K700StatusEnum)3001;
		public const K700StatusEnum invalidTargetMode = (K700StatusEnum)3002;
	}

	/// <summary>
	/// Define warning code.
	/// </summary>
	public enum K700WarningEnum {
		WarningLowInk = 1,
		WarningWasteNearFull = 2,
		WarningFundsLow = 3,
		WarningInspectionDue = 4,
		WarningLowCmosBattery = 5,
		WarningLowPSDBattery = 6,
		WarningConnectionDue = 7,
		WarningInkTankExpiration = 8,
		WarningEndOfLife = 9,
		WarningOutOfInk = 10,
		WarningWasteTrayFull = 11,
		WarningNeedAccount = 13,
		WarningNeedClassCarrier = 14,
		WarningNeedWeight = 15,
		WarningGTSAvailForUpload = 16,

		// The main program's names (K700Utilities).
		k700warning_inkLow = WarningLowInk,
		k700warning_wasteNearFull = WarningWasteNearFull,
		k700warning_fundsLow = WarningFundsLow,
		k700warning_inspection = WarningInspectionDue,
		k700warning_lowBatteryCMOS = WarningLowCmosBattery,
		k700warning_lowBatteryPSD = WarningLowPSDBattery,
		k700warning_connection = WarningConnectionDue,
		k700warning_inkTankExpire = WarningInkTankExpiration,
		k700warning_endOfLife = WarningEndOfLife,
		k700warning_inkOut = WarningOutOfInk,
		k700warning_needaccount = WarningNeedAccount,
		k700warning_needcarrier_class = WarningNeedClassCarrier,
		k700warning_needweight = WarningNeedWeight,
		k700warning_GTSReadyToUpload = WarningGTSAvailForUpload
	}


	/// <summary>
	/// Define the structure of meter status reply.
	/// </summary>
	public struct MeterStatus {
		public K700StatusEnum status;       // Current meter operation status 
		public double postageInMeter;       // Postage used by this meter thus far 
		public string description;          // Description of error or warning status.
		public string errorCode;            // Error code return by meter.
		public ArrayList warnings;          // A warning list of warning codes (K700WarningEnum).
	}

	/// <summary>
	/// Contain meter balances.
	/// </summary>
	public struct MeterBalances {
		/// <summary>
		/// Master account number.
		/// </summary>
		public string accountNumber;
		/// <summary>
		/// Available amount funds for postage on meter.
		/// </summary>
		public double postage;
		/// <summary>
		/// Total refill amount.
		/// </summary>
		public double refillPostageAmount;
		/// <summary>
		/// Total account balance.
		/// </summary>
		public double accountBalance;
		/// <summary>
		/// Credit available amount.
		/// </summary>
		public double creditAvailable;
		/// <summary>
		/// Date replied.
		/// </summary>
		public string date;		
		/// <summary>
		/// Time replied.
		/// </summary>
		public string time;
		/// <summary>
		/// Meter serial number.
		/// </summary>
		public string meterSerialNumber;
	}


	/// <summary>
	/// Define the structure of available updates.
	/// </summary>
	public struct MeterUpdates {
		public bool criticalUpdates;        // True if the meter has critical updates.
		public ArrayList availableUpdates;  // List of available updates.
	}


	/// <summary>
	/// The status of an installment process reply.
	/// </summary>
	public struct InstallComplete {
		public bool success;        // True if the installment was successful.
		public bool reboot;         // True if the meter requires a reboot.
	}

	/// <summary>
	/// FTP progress.
	/// </summary>
	public struct FtpProgress {
		/// <summary>
		/// Number of file sent.
		/// </summary>
		public int fileNumber;
		/// <summary>
		/// Numeber of total file.
		/// </summary>
		public int totalFiles;
		/// <summary>
		/// Current status of transfer.
		/// </summary>
		public bool status;
	}

	/// <summary>
	/// FTP Progress.
	/// </summary>
	public struct FileTransferProgress {
		/// <summary>
		/// File Name.
		/// </summary>
		public string fileName;
		/// <summary>
		/// Chunk number.
		/// </summary>
		public int chunkNumber;
		/// <summary>
		/// Total chunk.
		/// </summary>
		public int totalChunks;
		/// <summary>
		/// Status of transfer.
		/// </summary>
		public bool status;	
	}

	/// <summary>
	/// Features enabled on the meter.
	/// </summary>
	public struct FeatureStatus {
		public bool Presets;
		public bool ChTime;
		public bool DateAdvance;
		public bool Ads;
		public bool Inscription;
		public bool Scale;
		public bool WeightHold;
		public bool IBILite;
	}

	/// <summary>
	/// Message types.
	/// </summary>
	public enum K700MessageType {
		K700MessageTypeUnknown = -1,
		K700MessageTypeMeterStatus = 1,
		K700MessageTypeFundsReport = 2,
		K700MessageTypeAccountBalance = 3,
		K700MessageTypeMeterInfo = 4,
		K700MessageTypeMeterConfig = 5,
		K700MessageTypeRefillReceipt = 6,
		K700MessageTypeUpdatesAvailable = 7,
		K700MessageTypeInstallComplete = 8,
		K700MessageTypeFtpStatus = 9,
		K700MessageTypeDownloadFileReply = 10,
		K700MessageTypeMessageError = 11,
		K700MessageTypeDownloadStatus = 12,
		K700MessageTypeFeatureCode = 13,
		K700MessageTypePresetList = 14,
		K700MessageTypePresetInfo = 15,
		K700MessageTypeWHRes = 16,
		K700MessageTypeFundsInfoResp = 17,
		K700MessageTypeSetTimeResp = 18,
		K700MessageTypeSelectAdResp = 19,
		K700MessageTypeSelectInscriptionResp = 20,
		K700MessageTypeRefillReport = 21,
		K700MessageTypeGetAccountReport = 22,
		K700MessageTypeSetPresetResp = 23,
		K700MessageTypeStorePresetResp = 24,
		K700MessageTypeEnablePresetResp = 25,
		K700MessageTypeReportScaleStatus = 26,
		K700MessageTypeResetScaleResp = 27,
		K700MessageTypeSetDateResp = 28,
		K700MessageTypeReportDate = 29,
		K700MessageTypeSetPostage = 30,
		K700MessageTypeFileDownloadSetting = 31,
		K700MessageTypeSetWHResp = 32,
		K700MessageTypeGetFileResp = 33,
		K700MessageTypeRequestAdList = 34,
		K700MessageTypeRequestIncList = 35,
		K700MessageTypeRequestTextAdList = 36,
		K700MessageTypeGetGraphicsInfo = 37,
		K700MessageTypeLanguageList = 38,
		K700MessageTypeSelectScreenLangRsp = 39,
		K700MessageTypeCurrentRefillAmount = 40,
		K700MessageTypeUpdateTime = 41,
		K700MessageTypeConfirmTime = 42,
		K700MessageTypeSetOOBTimeRsp = 43,
		K700MessageTypeSetScaleCodeRsp = 44,
		K700MessageTypeGetScreenInputRsp = 45
	}


	/// <summary>
	/// Define the list of driver commands.
	/// </summary>
	public enum K700DriverCommands
	{
		K700DriverIdle = 0,
		K700GetMeterStatus = 1,
		K700GetAccountBalances = 2,
		K700RefillPostage = 3,
		K700GetMeterInfo = 4,
		K700GetMeterConfig = 5,
		K700RefillReceiptDone = 6,
		K700ReportFunds = 7,
		K700CheckForUpdates = 8,
		K700GetUpdates = 9,
		K700RemoteKeyPress = 10,
		K700UnlockMeter = 11,
		K700AcknowledgeWarning = 12,
		K700RebootMeter = 13,
		K700StartInkInstall = 14,
		K700LiftCoverDone = 15,
		K700InkCartrideInstalled = 16,
		K700InkInstallInProgress = 17,
		K700TestPatternOK = 18,
		K700CheckingInternetConnection = 19,

		// The main program's names: Postage panel, then splashscreen.
		None = K700DriverIdle,
		GetAccountBalances = K700GetAccountBalances,
		RefillMeter = K700RefillPostage,
		RefillReceiptDone = K700RefillReceiptDone,
		DRIVER_NONE = K700DriverIdle,
		DRIVER_GET_ACCOUNTBALANCES = K700GetAccountBalances,
		DRIVER_GET_METERUPDATE = K700CheckForUpdates
	}
	
	
	/// <summary>
	/// Current status of meter check account balances request.
	/// </summary>
	public enum K700AccountReportStatus
	{
		NotAvailable = -1,
		Success = 0,

		// My Meter's names.
		NoReport = NotAvailable,
		Read = Success
	}

	/// <summary>
	/// Current status of download method.
	/// </summary>
	public enum K700DownloadMethod
	{
		FTP = 0,
		HTTP_HTTPS=1,

		// The method the main program always sets (K700Utilities); a value of its own.
		HTTPAndUSB = 2
	}
	
	/// <summary>
	/// Current status of preset.
	/// </summary>
	public enum K700PresetStatus
	{
		FeatureNotSupported = -1,
		Disabled = 0,
		Enabled = 1,

		// My Meter's names, then EditMeterSettings' (which uses Disable and Enable as combo indexes).
		K700PresetStatusNotApplicable = FeatureNotSupported,
		K700PresetlistNotEnabled = Disabled,
		K700PresetListEnabled = Enabled,
		Disable = Disabled,
		Enable = Enabled
	}

	/// <summary>
	/// Configured features.
	/// </summary>
	public enum ConfiguredFeatures {
		NoFeatures,
		ProxyOnly,
		UI,

		// The main program's names (Program, K700Utilities, the K700 wizard's completion step).
		// Values of their own (3-5): rates is K700Utilities' fallback when the meter does not
		// report its features; WindowsOOB (K700) and kDM150 (DM100) run the wizard's full flow.
		// Unknown is a mode not yet known (mailstation.xml without one; Program.Init starts it as
		// ProxyOnly) or a meter without features (MeterNotCompatible).
		none = NoFeatures,
		Unknown = NoFeatures,
		MailstationOnly = UI,
		AllFeatures = UI,
		rates = 3,
		WindowsOOB = 4,
		kDM150 = 5
	}
	/// <summary>
	/// Store preset status.
	/// </summary>
	public enum K700StorePresetStatus
	{
		Error = -1,
		Successful = 0,
		KIPNotAllowed = 1,
		MWENotAllowed = 2,
		KIPNotAllowedInNormalPreset = 3,

		// My Meter's names, then EditMeterSettings'.
		StorePresetFailed = Error,
		StorePresetSuccess = Successful,
		StorePresetNotAllowedInKeepInPostage = KIPNotAllowed,
		StorePresetNotAllowedInManualWeighEntry = MWENotAllowed,
		StorePresetNotAllowedInKIPNormalPrint = KIPNotAllowedInNormalPreset,
		Fail = Error,
		OK = Successful,
		KIPChangeNotAllowed = KIPNotAllowed,
		MWEChangeNotAllowed = MWENotAllowed,
		KIPChangeNotAllowedInNormal = KIPNotAllowedInNormalPreset
	}

	/// <summary>
	/// Current refill report status.
	/// </summary>
	public enum K700RefillReportStatus
	{
		NoReport = -1,
		Success = 0,

		// My Meter's name.
		Read = Success
	}

	/// <summary>
	/// Current status of ad selection request.
	/// </summary>
	public enum K700AdInscriptionStatus
	{
		Fail = -1,
		Success = 0,

		// My Meter's and EditMeterSettings' names.
		Communication = Fail,
		OK = Success
	}

	/// <summary>
	/// Set scale code response status.
	/// </summary>
	public enum SetScaleCodeRespStatus
	{
		Fail = -1,
		Success = 0,

		// The DM100 wizard's names: ink cartridge step, then accessories step.
		NOK = Fail,
		OK = Success,
		fail = Fail,
		success = Success
	}

	/// <summary>
	/// Get screen input response status.
	/// </summary>
	public enum GetScreenInputRespStatus
	{
		Fail = -1,
		Success = 0
	}

	/// <summary>
	/// Set out of box time response status.
	/// </summary>
	public enum SetOOBTimeRspStatus
	{
		Failed = -1,
		Success = 0,
		InvalidHours = 1,
		InvalidMinutes = 2,

		// The DM100 wizard's names.
		SET_OOB_TIME_RSP_INVALID_PARAM = Failed,
		SET_OOB_TIME_RSP_OK = Success,
		SET_OOB_TIME_RSP_INVALID_HOURS = InvalidHours,
		SET_OOB_TIME_RSP_INVALID_MINUTS = InvalidMinutes
	}

	/// <summary>
	/// Reset meter scale status.
	/// </summary>
	public enum ScaleResetStatus
	{
		ResetFail = -1,
		ResetSuccess = 0
	}

	/// <summary>
	/// Set date status response type.
	/// </summary>
	public enum K700SetTimeStatus
	{
		Fail = -1,
		Success = 0,
		TimeLimitExceedForward = 1,
		TimeLimitExceedBack = 2,

		// My Meter's names, then EditMeterSettings'.
		Timeout = Fail,
		DateRangeExceedForward = TimeLimitExceedForward,
		DateRangeExceedBackward = TimeLimitExceedBack,
		TimeStatusFail = Fail,
		TimeStatusOK = Success,
		TimeStatusForwardTimeExceedLimit = TimeLimitExceedForward,
		TimeStatusBackTimeExceedLimit = TimeLimitExceedBack
	}

	/// <summary>
	/// Current status of funds info.
	/// </summary>
	public enum K700FundsInfoStatus
	{
		Fail = -1,
		Success = 0,
		HighValueOutRange = 1,
		LowValueOutRange = 2,
		BothOutRange = 3,

		// My Meter's and EditMeterSettings' names.
		Communication = Fail,
		OK = Success,
		HValueOutRange = HighValueOutRange,
		LowOutRange = LowValueOutRange,
		LowAndHighOutRange = BothOutRange
	}

	/// <summary>
	/// Define the preset indicia type.
	/// </summary>
	public enum K700PresetIndiciaType
	{
		Tradiational = 0,
		Professional = 1,
		Production = 2
	}

	/// <summary>
	/// Current file download setting status.
	/// </summary>
	public enum EnumGetFileStatus
	{
		Error = -1,
		Success = 0
	}
	/// <summary>
	/// Current meter configuration status.
	/// </summary>
	public enum K700MeterConfigStatus
	{
		noRate = -1,
		Pending,
		Active 
	}
	/// <summary>
	/// List of ad status.
	/// </summary>
	public enum K700EnumADStatus
	{
		Failure = -1,
		Success = 0,
		FeatureNotSupport = 1,
		NoAD = 2,

		// My Meter's names; LocalAdDenied and Timeout have values of their own.
		UnClassifiedError = Failure,
		LocalAdDenied = 3,
		Timeout = 4
	}
	/// <summary>
	/// List of inscription status.
	/// </summary>
	public enum K700EnumInscriptionStatus
	{
		Failure = -1,
		Success = 0,
		FeatureNotSupport = 1,
		NoInscription = 2,

		// My Meter's names; Timeout has a value of its own.
		SelectedNone = NoInscription,
		Timeout = 3
	}
	/// <summary>
	/// List pf type of graphics.
	/// </summary>
	public enum K700EnumGraphicsType
	{
		Ad = 1,
		Inscription = 2
	}

	/// <summary>
	/// List of language response status.
	/// </summary>
	public enum LanguageStatus
	{
		Success = 0,
		Fail = -1,

		// The DM100 wizard's name.
		LANGUAGE_OK = Success
	}

	/// <summary>
	/// A single language definition.
	/// </summary>
	public struct LanguageItem
	{
		/// <summary>
		/// Language ID.
		/// </summary>
		public string ID;
		/// <summary>
		/// Name of language.
		/// </summary>
		public string Name;

	}

	/// <summary>
	/// Icluding fee name and value pair smaller than given currency value of funds.
	/// </summary>
	public struct K700FeeNamePair
	{
		/// <summary>
		/// Fee display name.
		/// </summary>
		public string Name;
		/// <summary>
		/// Fee value.
		/// </summary>
		public string Value;
	}

	/// <summary>
	/// Preset ID and Name pair.
	/// </summary>
	public struct K700PresetPair
	{
		/// <summary>
		/// Preset ID.
		/// </summary>
		public int ID;
		/// <summary>
		/// Preset name.
		/// </summary>
		public string Name;
	}

	/// <summary>
	/// Preset details status.
	/// </summary>
	public enum K700PresetDetailStatus
	{
		FeatureNotEnabled = -1,
		Successfully = 0,
		Failed = 1,

		// My Meter's names.
		K700PresetDetailStatusSuccessful = Successfully,
		K700PresetDetailStatusFailed = Failed
	}

	/// <summary>
	/// Enable preset status.
	/// </summary>
	public enum K700EnablePresetStatus
	{
		GeneralError = -1,
		Successful = 0,
		CannotDisable = 1,

		// My Meter's names, then EditMeterSettings'.
		EnablePresetFailed = GeneralError,
		EnablePresetSuccess = Successful,
		EnablePresetNotAllowed = CannotDisable,
		Fail = GeneralError,
		OK = Successful
	}

	/// <summary>
	/// Set preset status.
	/// </summary>
	public enum K700SetPresetStatus
	{
		NotDefined = -1, 
		Successful = 2, 
		Fail = 3
	}

	/// <summary>
	/// Define status for weight hold status.
	/// </summary>
	public enum SetWHStatus
	{
		Fail = -1,
		Success = 0,
		NotSupport = 1,

		// My Meter's names, then EditMeterSettings'.
		Communication = Fail,
		OK = Success,
		IllegalParameter = NotSupport,
		WHNotSupport = NotSupport
	}

	/// <summary>
	/// Defines the status for set postage.
	/// </summary>
	public enum SetPostageStatus
	{
		Fail = -1,
		Success = 0,
		InsufficientFunds = 1,
		ExceedMax = 2,
		HighValueWarning = 3
	}


	/// <summary>
	/// Define the K700 print mode.
	/// </summary>
	public enum K700PresetPrintMode
	{
		PMODE_MANUAL = 0,
		PMODE_WOW = 1,
		PMODE_WEIGH_1ST = 2,
		PMODE_SEAL_ONLY = 3,
		PMODE_PERMIT = 4,
		PMODE_TIME_STAMP = 5,
		PMODE_MANUAL_WGT_ENTRY = 6,
		PMODE_PLATFORM = 7,
		PMODE_POSTAGE_CORRECTION = 8,
		PMODE_DATE_CORRECTION = 9,
		PMODE_CANCELLATION = 10,
		PMODE_DIFFERENTIAL_WEIGH = 11,
		PMODE_AD_TIME_STAMP = 12,
		PMODE_AD_ONLY = 13,
		PMODE_MANIFEST = 14,

		// The main program's names (K700Utilities).
		k700presetPrintMode_manual = PMODE_MANUAL,
		k700presetPrintMode_WOW = PMODE_WOW,
		k700presetPrintMode_weigh1st = PMODE_WEIGH_1ST,
		k700presetPrintMode_sealOnly = PMODE_SEAL_ONLY,
		k700presetPrintMode_permit = PMODE_PERMIT,
		k700presetPrintMode_timeStamp = PMODE_TIME_STAMP,
		k700presetPrintMode_manualWgtEntry = PMODE_MANUAL_WGT_ENTRY,
		k700presetPrintMode_platform = PMODE_PLATFORM,
		k700presetPrintMode_postageCorrection = PMODE_POSTAGE_CORRECTION,
		k700presetPrintMode_dateCorrection = PMODE_DATE_CORRECTION,
		k700presetPrintMode_cancellation = PMODE_CANCELLATION,
		k700presetPrintMode_differentialWeigh = PMODE_DIFFERENTIAL_WEIGH,
		k700presetPrintMode_ADTimeStamp = PMODE_AD_TIME_STAMP,
		k700presetPrintMode_ADOnly = PMODE_AD_ONLY,
		k700presetPrintMode_manifest = PMODE_MANIFEST
	}
	/// <summary>
	/// Current status pf meter scale on K700.
	/// </summary>
	public enum MeterScaleStatus
	{
		NoPlatform = 0,
		ZeroWeight = 1,
		StableWeight = 2,
		PlatformInMotion = 3,
		OverWeight = 4,
		UnderWeight = 5,
		PlatformError = 6,

		// My Meter's names; TutorialMode (no scale in use either) has a value of its own.
		NoScale = NoPlatform,
		TutorialMode = 7
	}
	/// <summary>
	/// Define the K700 scale units.
	/// </summary>
	public enum ScaleUnit
	{
		OZ = 0,
		G = 1
	}
	/// <summary>
	/// Semantic representation of the scale driver/indicator.
	/// </summary>
	public struct MeterScale
	{
		/// <summary>
		/// Current weight value.
		/// </summary>
		public double CurrentWeight;
		/// <summary>
		/// Maximum weight value.
		/// </summary>
		public double MaxWeight;
		/// <summary>
		/// Unit of weights.
		/// </summary>
		public ScaleUnit unit;
		/// <summary>
		/// Status of meter.
		/// </summary>
		public MeterScaleStatus status;
		/// <summary>
		/// Convert XML content with given currency symbol to scale.
		/// </summary>
		/// <param name="strContent">XML content.</param>
		/// <param name="currencySymbol">Current symbol</param>
		/// <returns>Current Scale</returns>
		public static MeterScale FromXmlContent(string strContent, string currencySymbol)
		{
			MeterScale scale = new MeterScale();
			string strTemp = string.Empty;
			if(strContent != null && strContent.Trim().Length > 0 && currencySymbol != null)
			{

				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				xmlDoc.LoadXml(strContent);

				System.Xml.XmlNode rootNode = (System.Xml.XmlNode) xmlDoc.DocumentElement;

				foreach (System.Xml.XmlNode fieldNode in rootNode.ChildNodes) 
				{
					switch (fieldNode.Name)
					{					
						default:
							break;
						case "CurWeight":
							double curWeight = 0;
							strTemp = fieldNode.InnerText.Replace(currencySymbol, ".");
							if(double.TryParse(strTemp, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out curWeight))
							{
								scale.CurrentWeight = curWeight;
							}
							break;						
						case "MaxWeight":
							double maxWeight = 0;
							strTemp = fieldNode.InnerText.Replace(currencySymbol, ".");
							if(double.TryParse(strTemp, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out maxWeight))
							{
								scale.MaxWeight = maxWeight;
							}
							break;
						case "Unit":
							if(fieldNode.InnerText.Trim().Length > 0) scale.unit = (ScaleUnit)Enum.Parse(typeof(ScaleUnit), fieldNode.InnerText);
							break;
						case "Status":
							// NO Platform scale is returned while no Status tag was returned.						
							if(fieldNode.InnerText == string.Empty)
							{
								scale.status = MeterScaleStatus.NoPlatform;
							}
							else
							{
								scale.status = (MeterScaleStatus)Enum.Parse(typeof(MeterScaleStatus), fieldNode.InnerText);
							}
							break;
					}
				} 
			}
			return scale;
		}
	}

	/// <summary>
	/// Date type.
	/// </summary>
	public enum DateFormat
	{
		DATE_FORMAT_MMMDDYY = 0,
		DATE_FORMAT_MMDDYY = 1,
		DATE_FORMAT_DDMMYY = 2,
		DATE_FORMAT_YYMMDD = 3,
		DATE_FORMAT_DDMMMYY = 4,
		DATE_FORMAT_DDMMMYYYY = 5,
		DATE_FORMAT_MMMDDYYYY = 6,
		DATE_FORMAT_DDMMYYYY = 7,
		DATE_FORMAT_MMDDYYYY = 8,
		DATE_FORMAT_YYYYMMDD = 9,

		// The main program's names (K700Utilities).
		MMM_SPACE_dd_SPACE_yy = DATE_FORMAT_MMMDDYY,
		MM_SPACE_dd_SPACE_yy = DATE_FORMAT_MMDDYY,
		dd_SPACE_MM_SPACE_yy = DATE_FORMAT_DDMMYY,
		yy_SPACE_MM_SPACE_dd = DATE_FORMAT_YYMMDD,
		dd_SPACE_MMM_SPACE_yy = DATE_FORMAT_DDMMMYY,
		dd_SPACE_MMM_SPACE_yyyy = DATE_FORMAT_DDMMMYYYY,
		MMM_SPACE_dd_SPACE_yyyy = DATE_FORMAT_MMMDDYYYY,
		dd_SPACE_MM_SPACE_yyyy = DATE_FORMAT_DDMMYYYY,
		MM_SPACE_dd_SPACE_yyyy = DATE_FORMAT_MMDDYYYY,
		yyyy_SPACE_MM_SPACE_dd = DATE_FORMAT_YYYYMMDD
	};


	/// <summary>
	/// Place of currency symbol.
	/// </summary>
	public enum CurrencySymbolPlace
	{
		BeforeCurrencyValue,
		AfterCurrencyValue,

		// The main program's names (K700Utilities).
		SymbolBeforeNumber = BeforeCurrencyValue,
		SymbolAfterNumber = AfterCurrencyValue
	}

	[GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCodeAttribute, System.Runtime.CompilerServices.CompilerGeneratedAttribute]
	internal class Resources 
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;
		internal Resources()
		{
		}
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager 
		{
			get 
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("ELDALIA.K700.MeterInterface.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture 
		{
			get 
			{
				return resourceCulture;
			}
			set 
			{
				resourceCulture = value;
			}
		}
		internal static string PCConfirmInkInstall 
		{
			get 
			{
				return ResourceManager.GetString("PCConfirmInkInstall", resourceCulture);
			}
		}
		internal static string PCGetGraphicsAck 
		{
			get 
			{
				return ResourceManager.GetString("PCGetGraphicsAck", resourceCulture);
			}
		}
		internal static string PCGetGraphicsInfo 
		{
			get 
			{
				return ResourceManager.GetString("PCGetGraphicsInfo", resourceCulture);
			}
		}
		internal static string Infor_MarshallProxyObject 
		{
			get 
			{
				return ResourceManager.GetString("Infor_MarshallProxyObject", resourceCulture);
			}
		}
		internal static string PCGetWHReq 
		{
			get 
			{
				return ResourceManager.GetString("PCGetWHReq", resourceCulture);
			}
		}
		internal static string Infor_StartProxy 
		{
			get 
			{
				return ResourceManager.GetString("Infor_StartProxy", resourceCulture);
			}
		}
		internal static string Error_CouldNotStartProxy 
		{
			get 
			{
				return ResourceManager.GetString("Error_CouldNotStartProxy", resourceCulture);
			}
		}
		internal static string PCReportFeatureCode 
		{
			get 
			{
				return ResourceManager.GetString("PCReportFeatureCode", resourceCulture);
			}
		}
		internal static string Infor_ProxyStarted 
		{
			get 
			{
				return ResourceManager.GetString("Infor_ProxyStarted", resourceCulture);
			}
		}
		internal static string PCTestPatternOK 
		{
			get 
			{
				return ResourceManager.GetString("PCTestPatternOK", resourceCulture);
			}
		}
		internal static string Infor_ReceiveProxyMessage 
		{
			get 
			{
				return ResourceManager.GetString("Infor_ReceiveProxyMessage", resourceCulture);
			}
		}
		internal static string PCReportPresetList 
		{
			get 
			{
				return ResourceManager.GetString("PCReportPresetList", resourceCulture);
			}
		}
		internal static string PCReportAccountBalance 
		{
			get 
			{
				return ResourceManager.GetString("PCReportAccountBalance", resourceCulture);
			}
		}
		internal static string PCGetDownloadMethod 
		{
			get 
			{
				return ResourceManager.GetString("PCGetDownloadMethod", resourceCulture);
			}
		}
		internal static string Infor_ProxyStopped 
		{
			get 
			{
				return ResourceManager.GetString("Infor_ProxyStopped", resourceCulture);
			}
		}
		internal static string PCSetDownloadMethod 
		{
			get 
			{
				return ResourceManager.GetString("PCSetDownloadMethod", resourceCulture);
			}
		}
		internal static string PCReportScaleStatus 
		{
			get 
			{
				return ResourceManager.GetString("PCReportScaleStatus", resourceCulture);
			}
		}
		internal static string PCStartInkInstall 
		{
			get 
			{
				return ResourceManager.GetString("PCStartInkInstall", resourceCulture);
			}
		}
		internal static string Infor_WriterMessage 
		{
			get 
			{
				return ResourceManager.GetString("Infor_WriterMessage", resourceCulture);
			}
		}
		internal static string PCCheckForUpdates 
		{
			get 
			{
				return ResourceManager.GetString("PCCheckForUpdates", resourceCulture);
			}
		}
		internal static string Infor_MeterAvailableRetCode 
		{
			get 
			{
				return ResourceManager.GetString("Infor_MeterAvailableRetCode", resourceCulture);
			}
		}
		internal static string PCConfirmInkCartridgeInstalled 
		{
			get 
			{
				return ResourceManager.GetString("PCConfirmInkCartridgeInstalled", resourceCulture);
			}
		}
		internal static string PCReqAdListAck 
		{
			get 
			{
				return ResourceManager.GetString("PCReqAdListAck", resourceCulture);
			}
		}
		internal static string PCAcknowledgeWarning 
		{
			get 
			{
				return ResourceManager.GetString("PCAcknowledgeWarning", resourceCulture);
			}
		}
		internal static string PCGetPresetInfo 
		{
			get 
			{
				return ResourceManager.GetString("PCGetPresetInfo", resourceCulture);
			}
		}
		internal static string PCGetScreenInput 
		{
			get 
			{
				return ResourceManager.GetString("PCGetScreenInput", resourceCulture);
			}
		}
		internal static string PCEnablePreset 
		{
			get 
			{
				return ResourceManager.GetString("PCEnablePreset", resourceCulture);
			}
		}
		internal static string PCSetTime 
		{
			get 
			{
				return ResourceManager.GetString("PCSetTime", resourceCulture);
			}
		}
		internal static string PCSetDate 
		{
			get 
			{
				return ResourceManager.GetString("PCSetDate", resourceCulture);
			}
		}
		internal static string PCSetPreset 
		{
			get 
			{
				return ResourceManager.GetString("PCSetPreset", resourceCulture);
			}
		}
		internal static string PCReportFunds 
		{
			get 
			{
				return ResourceManager.GetString("PCReportFunds", resourceCulture);
			}
		}
		internal static string PCReceiptDone 
		{
			get 
			{
				return ResourceManager.GetString("PCReceiptDone", resourceCulture);
			}
		}
		internal static string PCPerformRefill 
		{
			get 
			{
				return ResourceManager.GetString("PCPerformRefill", resourceCulture);
			}
		}
		internal static string Error_GetMultipleXmlNodes 
		{
			get 
			{
				return ResourceManager.GetString("Error_GetMultipleXmlNodes", resourceCulture);
			}
		}
		internal static string PCReportMeterInfo 
		{
			get 
			{
				return ResourceManager.GetString("PCReportMeterInfo", resourceCulture);
			}
		}
		internal static string PCResetMeterScale 
		{
			get 
			{
				return ResourceManager.GetString("PCResetMeterScale", resourceCulture);
			}
		}
		internal static string PCStorePreset 
		{
			get 
			{
				return ResourceManager.GetString("PCStorePreset", resourceCulture);
			}
		}
		internal static string PCSelectAD 
		{
			get 
			{
				return ResourceManager.GetString("PCSelectAD", resourceCulture);
			}
		}
		internal static string PCSetScaleCode 
		{
			get 
			{
				return ResourceManager.GetString("PCSetScaleCode", resourceCulture);
			}
		}
		internal static string PCGetAccountReport 
		{
			get 
			{
				return ResourceManager.GetString("PCGetAccountReport", resourceCulture);
			}
		}
		internal static string Error_GetRateDataExDoc 
		{
			get 
			{
				return ResourceManager.GetString("Error_GetRateDataExDoc", resourceCulture);
			}
		}
		internal static string PCSetOOBTime 
		{
			get 
			{
				return ResourceManager.GetString("PCSetOOBTime", resourceCulture);
			}
		}
		internal static string PCFundsReport 
		{
			get 
			{
				return ResourceManager.GetString("PCFundsReport", resourceCulture);
			}
		}
		internal static string PCRemoteKeyPress 
		{
			get 
			{
				return ResourceManager.GetString("PCRemoteKeyPress", resourceCulture);
			}
		}
		internal static string PCSetWH 
		{
			get 
			{
				return ResourceManager.GetString("PCSetWH", resourceCulture);
			}
		}
		internal static string PCSelectLanguage 
		{
			get 
			{
				return ResourceManager.GetString("PCSelectLanguage", resourceCulture);
			}
		}
		internal static string Infor_StopProxy 
		{
			get 
			{
				return ResourceManager.GetString("Infor_StopProxy", resourceCulture);
			}
		}
		internal static string PCReqInscListAck 
		{
			get 
			{
				return ResourceManager.GetString("PCReqInscListAck", resourceCulture);
			}
		}
		internal static string PCReportMeterConfig 
		{
			get 
			{
				return ResourceManager.GetString("PCReportMeterConfig", resourceCulture);
			}
		}
		internal static string PCRebootMeter 
		{
			get 
			{
				return ResourceManager.GetString("PCRebootMeter", resourceCulture);
			}
		}
		internal static string PCSetFundsInfo 
		{
			get 
			{
				return ResourceManager.GetString("PCSetFundsInfo", resourceCulture);
			}
		}
		internal static string PCRequestLanguageList 
		{
			get 
			{
				return ResourceManager.GetString("PCRequestLanguageList", resourceCulture);
			}
		}
		internal static string PCRequestTextAdList 
		{
			get 
			{
				return ResourceManager.GetString("PCRequestTextAdList", resourceCulture);
			}
		}
		internal static string PCSelectInscription 
		{
			get 
			{
				return ResourceManager.GetString("PCSelectInscription", resourceCulture);
			}
		}
		internal static string PCRequestADList 
		{
			get 
			{
				return ResourceManager.GetString("PCRequestADList", resourceCulture);
			}
		}
		internal static string PCRequestIncList 
		{
			get 
			{
				return ResourceManager.GetString("PCRequestIncList", resourceCulture);
			}
		}
		internal static string Error_MeterNotConnected 
		{
			get 
			{
				return ResourceManager.GetString("Error_MeterNotConnected", resourceCulture);
			}
		}
		internal static string Error_GetXmlNodeValue 
		{
			get 
			{
				return ResourceManager.GetString("Error_GetXmlNodeValue", resourceCulture);
			}
		}
		internal static string PCGetFileACK 
		{
			get 
			{
				return ResourceManager.GetString("PCGetFileACK", resourceCulture);
			}
		}
		internal static string PCGetRefillReport 
		{
			get 
			{
				return ResourceManager.GetString("PCGetRefillReport", resourceCulture);
			}
		}
		internal static string PCReportDate 
		{
			get 
			{
				return ResourceManager.GetString("PCReportDate", resourceCulture);
			}
		}
		internal static string PCGetUpdates 
		{
			get 
			{
				return ResourceManager.GetString("PCGetUpdates", resourceCulture);
			}
		}
		internal static string Symbol_CurrencyEXT 
		{
			get 
			{
				return ResourceManager.GetString("Symbol_CurrencyEXT", resourceCulture);
			}
		}
		internal static string Error_NetworkError 
		{
			get 
			{
				return ResourceManager.GetString("Error_NetworkError", resourceCulture);
			}
		}
		internal static string PCSendLockCode 
		{
			get 
			{
				return ResourceManager.GetString("PCSendLockCode", resourceCulture);
			}
		}
		internal static string PCUpdateTimeResp 
		{
			get 
			{
				return ResourceManager.GetString("PCUpdateTimeResp", resourceCulture);
			}
		}
		internal static string Error_NoMeterComm 
		{
			get 
			{
				return ResourceManager.GetString("Error_NoMeterComm", resourceCulture);
			}
		}
		internal static string PCSetPostage 
		{
			get 
			{
				return ResourceManager.GetString("PCSetPostage", resourceCulture);
			}
		}
		internal static string PCReportStatus 
		{
			get 
			{
				return ResourceManager.GetString("PCReportStatus", resourceCulture);
			}
		}
		internal static string PCGetFile 
		{
			get 
			{
				return ResourceManager.GetString("PCGetFile", resourceCulture);
			}
		}
		internal static string Error_SetXmlValue 
		{
			get 
			{
				return ResourceManager.GetString("Error_SetXmlValue", resourceCulture);
			}
		}
		internal static string PCGetAccountAck 
		{
			get 
			{
				return ResourceManager.GetString("PCGetAccountAck", resourceCulture);
			}
		}
		internal static string Infor_MeterReleased 
		{
			get 
			{
				return ResourceManager.GetString("Infor_MeterReleased", resourceCulture);
			}
		}
	}
}
