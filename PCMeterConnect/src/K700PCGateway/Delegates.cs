using System;
using ELDALIA.K700.MeterInterface;
using Microsoft.Win32;
using ELDALIA.K700.UI.Properties;
using System.Windows.Forms;
using ELDALIA.K700.UI.K700PCGateway;
using System.Management;

namespace K700PCGateway
{
    #region Delegates
    /// <summary>
    /// K700 Driver OverallEventHandler delegate to capture K700 driver event type and status
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="obj"></param>
    public delegate void safeEventThread(K700DriverEventType eventType, object obj);
    /// <summary>
    /// Delegate for a thread-safe call with a single argument
    /// </summary>
    /// <param name="obj"></param>
    public delegate void safeThread(object obj);
    /// <summary>
    /// K700 Driver OverallEventHandler delegate to capture K700 event
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="tObject"></param>
    public delegate void OverallEventHandler<T>(T tObject);
    /// <summary>
    /// Event for MeterStatus
    /// </summary>
    public delegate void MeterStatusEventHandler(MeterStatus meterStatus);
    /// <summary>
    /// Event for MeterConfig
    /// </summary>
    public delegate void MeterConfigEventHandler(MeterConfig meterConfig);
    /// <summary>
    /// Event for MeterInfo
    /// </summary>
    public delegate void MeterInfoEventHandler(MeterInfo meterInfo);
    /// <summary>
    /// Event for MeterException
    /// </summary>
    public delegate void MeterExceptionEventHandler(MeterCommandResult meterCommandResult);
    /// <summary>
    /// Event for AvailableUpdates
    /// </summary>
    public delegate void AvailableUpdatesEventHandler(MeterUpdates meterUpdates);
    /// <summary>
    /// Event for InstallationCompleteEvent
    /// </summary>
    public delegate void InstallCompleteEventHandler(InstallComplete installComplete);
    /// <summary>
    /// Event for AccountBalances
    /// </summary>
    public delegate void AccountBalancesEventHandler(MeterBalances meterBalances);
    /// <summary>
    /// The event for ServerException
    /// </summary>
    public delegate void ServerExceptionEventHandler(MeterCommandResult res);
    /// <summary>
    /// OverallEventHandler<T> for MeterConfiguredFeatures
    /// </summary>
    public delegate void MeterConfiguredFeaturesEventHandler(ConfiguredFeatures ConfiguredMeterFeatures);
    /// <summary>
    /// Event for a change of the display language
    /// </summary>
    public delegate void ChangeLanguageDelegate();
    /// <summary>
    /// Delegate for the main window
    /// </summary>
    public delegate void k700MainDelegate();
    /// <summary>
    /// Delegate for a status update
    /// </summary>
    /// <param name="s"></param>
    /// <param name="status"></param>
    public delegate void UpdateStatus(string s, bool status);
    /// <summary>
    /// Delegate for a yes/no answer
    /// </summary>
    /// <param name="toggle"></param>
    public delegate void YesNo(bool toggle);
    /// <summary>
    /// Delegate for a tab change
    /// </summary>
    /// <param name="newTab"></param>
    public delegate void tabChange(tabButton newTab);
    #endregion Delegates

    /// <summary>
    /// twoRound is 0 and is therefore the default.
    /// </summary>
    public enum GraphicsRounds
    {
        twoRound = 0,
        fourRound = 1
    }

    /// <summary>
    /// highlighted is 0, so an unset value reads as highlighted, not notHighlighted.
    /// </summary>
    public enum Highlight
    {
        highlighted = 0,
        notHighlighted = 1
    }

    /// <summary>
    /// A struct, so assignment copies it and changes to a copy don't reach the original. By default
    /// meterType is None, OutOfBoxComplete is false, LastLowInkDisplay is DateTime.MinValue and
    /// strings are null.
    /// </summary>
    public struct ConfigInfo
    {
        public MeterTypes meterType;
        public ConfiguredFeatures ConfiguredMeterFeatures;
        public bool OutOfBoxComplete;
        public double LastRefillAmount;
        public DateTime LastLowInkDisplay;
        public string CurrentLanguage;
        public string SetupLanguage;
        public string LoggedOnUser;
        public MeterInfo MeterInfo;
    }

    /// <summary>
    /// All strings are null in an unset value.
    /// </summary>
    public struct SupportLocation
    {
        public string StateDescription;
        public string ZoneDescription;
        public string ScaleCode;
        public string PictureFileName;
    }

    /// <summary>
    /// By default IsSuccess is false and Message is null.
    /// </summary>
    public struct DecryptResult
    {
        public bool IsSuccess;
        public string Message;
    }

    public enum eInternetSettingType
    {
        WithoutFTPModeAndHttpMode = 0,
        WithAll = 1
    }
}

namespace ELDALIA.K700.UI.K700PCGateway
{
    /// <summary>
    /// Steps run from 0 to 4 in declared order.
    /// </summary>
    public enum UploadLogSteps
    {
        GetMeterLog = 0, //Get the Meter Log
        UploadMeterLog = 1, //Send Meter Log to Server
        UploadProxyLog = 2, //Send Proxy Log to Server
        UploadProxyBackupLog = 3, //Send Proxy backup Log to Server
        UploadDriverLog = 4 //Send Driver Log to Server
    };

    /// <summary>
    /// Starts at 1, so a default value of 0 matches no member.
    /// </summary>
    public enum FileTypes
    {
        GraphicsFiles = 1, //Graphics Files
        MeterLogFile = 2  //Meter Log file
    };

}
