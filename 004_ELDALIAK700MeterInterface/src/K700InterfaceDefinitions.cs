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
		EventTypeUSBReadWrite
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
		OutOfBoxMeterWarning = 2300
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
		WarningGTSAvailForUpload = 16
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
		K700CheckingInternetConnection = 19
	}
	
	
	/// <summary>
	/// Current status of meter check account balances request.
	/// </summary>
	public enum K700AccountReportStatus
	{
		NotAvailable = -1,
		Success = 0
	}

	/// <summary>
	/// Current status of download method.
	/// </summary>
	public enum K700DownloadMethod
	{
		FTP = 0,
		HTTP_HTTPS=1
	}
	
	/// <summary>
	/// Current status of preset.
	/// </summary>
	public enum K700PresetStatus
	{
		FeatureNotSupported = -1,
		Disabled = 0,
		Enabled = 1
	}

	/// <summary>
	/// Configured features.
	/// </summary>
	public enum ConfiguredFeatures {
		NoFeatures,
		ProxyOnly,
		UI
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
		KIPNotAllowedInNormalPreset = 3
	}

	/// <summary>
	/// Current refill report status.
	/// </summary>
	public enum K700RefillReportStatus
	{
		NoReport = -1,
		Success = 0
	}

	/// <summary>
	/// Current status of ad selection request.
	/// </summary>
	public enum K700AdInscriptionStatus
	{
		Fail = -1,
		Success = 0
	}

	/// <summary>
	/// Set scale code response status.
	/// </summary>
	public enum SetScaleCodeRespStatus
	{
		Fail = -1,
		Success = 0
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
		InvalidMinutes = 2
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
		TimeLimitExceedBack = 2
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
		BothOutRange = 3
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
		Fail = -1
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
		Failed = 1
	}

	/// <summary>
	/// Enable preset status.
	/// </summary>
	public enum K700EnablePresetStatus
	{
		GeneralError = -1,
		Successful = 0,
		CannotDisable = 1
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
		NotSupport = 1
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
		PMODE_MANIFEST = 14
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
		PlatformError = 6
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
		DATE_FORMAT_YYYYMMDD = 9
	};


	/// <summary>
	/// Place of currency symbol.
	/// </summary>
	public enum CurrencySymbolPlace
	{
		BeforeCurrencyValue,
		AfterCurrencyValue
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
