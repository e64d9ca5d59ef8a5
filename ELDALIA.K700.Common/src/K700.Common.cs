using System;

namespace ELDALIA.K700.Common
{
	#region Proxy server

    #region delegates
    /// <summary>
    /// MeterReponseEventHandler is called when the proxy server responds.
    /// </summary>
    public delegate void MeterReponseEventHandler(MeterResponseTypeEnum meterResponseType, object meterResponse);
    #endregion

    #region enum

    /// <summary>
    /// Types of response return from proxy server.
    /// </summary>
    [Serializable]
    public enum MeterResponseTypeEnum
    {
        /// <summary>
        /// Zero is the default value of the enum, so an unset response type reads as NoResponse.
        /// </summary>
        NoResponse = 0,
        ScaleStatus = 1,
        MeterStatus = 2,
        MeterInfo = 3,
        ScaleResetRsp = 4,
        SetPostageRsp = 5,
        SetDateRsp = 6,
        DisableKeyboard = 7,
        EnableKeyboard = 8,
        ProxyGeneral = 9,
        ProxyServerStatus = 10,
        // The names the proxy server uses for the same numbers.
        Unknown = NoResponse,
        TYPE_INVALID = NoResponse,
        TYPE_SCALE_STATUS = ScaleStatus,
        TYPE_METER_STATUS = MeterStatus,
        TYPE_METER_INFO = MeterInfo,
        TYPE_SCALE_RESET_RSP = ScaleResetRsp,
        TYPE_SET_POSTAGE_RSP = SetPostageRsp,
        TYPE_SET_DATE_RSP = SetDateRsp,
        TYPE_PROXY_GENERAL = ProxyGeneral,
        TYPE_PROXY_SERVER_STATUS = ProxyServerStatus
    }
    #endregion

    #region abstract class
    /// <summary>
    /// Define interface of proxy server object.
    /// </summary>
	[Serializable]
    public abstract class IProxyServer : MarshalByRefObject
	{
		public abstract void Send(RequestToMeter requestToMeter);
        /// <summary>
        /// The handler gets the response type and a boxed reply; the type picks which struct to
        /// cast meterResponse to, such as ScaleStatus for ScaleStatus or MeterInfo for MeterInfo.
        /// </summary>
        public abstract event MeterReponseEventHandler MeterReponseEvent;

        #region System.MarshalByRefObject method override

        /// <summary>
        /// Set TimeOut of object remoting activation to infinity.
        /// </summary>
        public override object  InitializeLifetimeService()
        {
            // Returning null gives this remoted object an infinite lease, so it is never reclaimed
            // while clients hold proxies to it; clients can keep calling Send without renewing a
            // lease.
            return null;
        }
        #endregion 
    }

    /// <summary>
    /// This abstract class provide interface for proxy server callback event.
    /// </summary>
    [Serializable]
    public abstract class ProxyEventSink : MarshalByRefObject
    {

        /// <summary>
        /// Public non-virtual entry point that the server invokes through remoting; derived sinks
        /// handle replies in ProxyResponseCallBack_Handler, which stays protected and is not
        /// reached remotely.
        /// </summary>
        public void ProxyResponseCallBack(MeterResponseTypeEnum meterResponseType, object meterResponse)
        {
            ProxyResponseCallBack_Handler(meterResponseType, meterResponse);
        }
        protected abstract void ProxyResponseCallBack_Handler(MeterResponseTypeEnum meterResponseType, object meterResponse);

        #region System.MarshalByRefObject method override

        /// <summary>
        /// Set TimeOut of object remoting activation to infinity.
        /// </summary>
        public override object  InitializeLifetimeService()
        {
            // Returning null keeps the callback sink alive indefinitely, so the proxy server can
            // still call back into a client that has been idle for a long time.
            return null;
        }
        #endregion 
    }
    #endregion

    #region struct
    [Serializable]
    public struct MeterInfo
    {
        public string MeterSerialNumber;
        public string MeterPCN;
        public string SoftwareVersion;
    }

    [Serializable]
    public struct RequestToMeter
    {
        public string Sender; /// identify who is sending this request
        public string Command; /// command name to invoke
        public object Input; /// input parameter if any
    }

    [Serializable]
    public struct ProxyGeneral
    {
        public bool MeterAlive;
    }

    [Serializable]
    public struct ProxyServerStatus
    {
        public bool ProxyServerBusy;
        public string ProxyServerCapturedBy;
    }
    #endregion



    #endregion

    #region Meter

    #region Scale
    #region enum
    /// <summary>
    /// Meter Scale Status types.
    /// </summary>
    [Serializable]
    public enum ScaleStatusEnum
    {
        NoPlatform = 0,
        ZeroWeight = 1,
        StableWeight = 2,
        PerformInMotion = 3,
        OverWeight = 4,
        UnderWeight = 5,
        PlatformError = 6,
    };
    #endregion

    #region struct
    /// <summary>
    /// Meter stauts of scale, will return via MeterResponse.
    /// </summary>
    [Serializable]
    public struct ScaleStatus
    {
        public ScaleStatusEnum Status; /// ENUM value of the scale 
        public double Weight; ///Weight in GRAM;
        /// <summary>
        /// Weight and MaxWeight are always in grams whatever this holds, so Unit only states the
        /// display unit and is not a conversion factor for Weight.
        /// </summary>
        public int Unit; /// unit of weight, 0-Grams, 1-Oz, 2-Lb, 3-Kg
        public double MaxWeight; /// MaxWeight in GRAM;
    }
    #endregion
 
    #endregion

    #region Getting Meter Status

    #region enum
    /// <summary>
    /// Meter Status types.
    /// </summary>
    [Serializable]
    public enum MeterStatusEnum
    {
        /// <summary>
        /// There is no member with value 0, so a default MeterStatus holds a Status that matches no
        /// named state.
        /// </summary>
        MeterIdle = 1,
        MeterBusy = 2,
        MeterLocked = 3,
        RefillInProgress = 4,
        CheckingBalance = 5,
        CheckingForUpdates = 6,
        DownloadingUpdates = 7,
        InstallingUpdates = 8,
        Printing = 9,
        Sleeping = 10,
        MeterCaptured = 11,
         
        //Below error states , item requires user intervention in order
        //to clear.
        MeterError1 = 200,
        /// <summary>
        /// No change to state of meter.
        /// </summary>
        MeterError2 = 210, 
        /// <summary>
        /// meter state is unknown or invalid
        /// </summary>
        MeterError3 = 220,
        /// <summary>
        /// in progress of Installation of updates
        /// </summary>
        InstallInProgress = 1000,

        MeterWarning = 300
    };
    #endregion

    #region struct
    /// <summary>
    /// Meter stauts, will return via MeterResponse.
    /// </summary>
    [Serializable]
    public struct MeterStatus
    {
        public MeterStatusEnum Status; /// ENUM value of the meter status
        public string Description;/// verbose description of the meter status
        public double PostageInMeter; /// $ amount of postage that has been loaded on meter
        public double PostageAmount; /// $ amount of postage in mail piece
        /// <summary>
        /// A blank code means no error, so an empty string must not be read as a real error code.
        /// </summary>
        public string ErrorCode; /// Error code or blank is no error
        /// <summary>
        /// Warnings is null rather than empty when there is none, so check for null before
        /// enumerating.
        /// </summary>
        public System.Collections.ArrayList Warnings; /// Warning codes or null if no warning, multiple warning may be sent     
    }
    #endregion

    #endregion

    #region Setting Meter Status

    #region struct
    /// <summary>
    /// Scale Reset Response from Meter.
    /// </summary>
    [Serializable]
    public struct ScaleResetRsp
    {
        public ScaleResetStatusEnum Status;
    }

    /// <summary>
    /// Set Postage Response from meter.
    /// </summary>
    [Serializable]
    public struct SetPostageRsp
    {
        public SetPostageStatusEnum Status;
    }

    /// <summary>
    /// Set Date response from meter.
    /// </summary>
    [Serializable]
    public struct SetDateRsp
    {
        /// <summary>
        /// Reply field for the set-date request; check Status before trusting this date.
        /// </summary>
        public System.DateTime PrintedDate;
        public SetDateStatusEnum Status;
    }
    #endregion

    #region enum

    [Serializable]
    public enum ScaleResetStatusEnum
    {
        /// <summary>
        /// Failure is -1 and success is 0 here and in the two enums below; positive values in those
        /// enums give specific reasons for rejection or warning.
        /// </summary>
        ScaleResetFailure = -1,
        ScaleResetSuccess = 0
    }

    [Serializable]
    public enum SetPostageStatusEnum
    {
        SetPostageFailure = -1,
        SetPostageSuccess = 0,
        InsufficientFunds = 1,
        ExceedsMaxSettablePostage = 2,
        HighValueWarning = 3
    }
    
    [Serializable]
    public enum SetDateStatusEnum
    {
        SetDateFailure = -1,
        SetDateSuccess = 0,
        DateLimitExceeded = 1,
        BackDatingNotAllowed = 2,
        DateExceedsRateEffective  = 3
    }
    #endregion
     
    #endregion
    
    #endregion

   #region UI
  
   #region struct
   /// <summary>
   /// Store Active UI info.
   /// </summary>
    [Serializable]
    public struct ActiveUIInfo
    {
        public string ActiveUIName;
        public bool IsAnyActiveUI;
    }
   #endregion
   #endregion
}
