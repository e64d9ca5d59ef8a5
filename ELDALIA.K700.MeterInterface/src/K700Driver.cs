/*
 * Drives a postage meter through a Proxy. Each public command method fills an XML template from
 * Resources with SetXmlValue and hands it to SendMessageToMeter, which sends it only while
 * UsbConnection is true. Replies arrive in ReceiveProxyMessage, which handles the "AA" and "NA"
 * connection probes, trims each XML message and classifies it by its Cmd element through
 * GetMessageType. It then parses the message and reports it to DriverEvent subscribers, either
 * directly or through property setters that raise an event on every assignment. StartProxy has to
 * run before any command and blocks until the proxy delivers its first message. The currency
 * separator stored from the meter's MeterInfo reply converts amounts in both directions, and
 * m_bCanExit records whether the last message showed the meter busy.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ELDALIA.K700.Core;
using ELDALIA.K700.Core.Modules;
using ELDALIA.K700.ProxyServer;
using Utils = ELDALIA.K700.ProxyServer.Utils;
using System.Collections;
using System.Collections.Generic;

namespace ELDALIA.K700.MeterInterface
{
    /// <summary>
    /// The K700 Driver class
    /// </summary>
    /// <remarks></remarks>
    public class K700Driver : IDisposable
    {

        #region Private Attributes

        /// <summary>
        /// Set by StartProxy and cleared to null by ThreadStopProxy; every send, including the
        /// direct status request in ReceiveProxyMessage, goes through it, so commands need
        /// StartProxy to have run first.
        /// </summary>
        private Proxy proxy;
        /// <summary>
        /// Classification of the most recent incoming message, overwritten by each
        /// ReceiveProxyMessage call just before its switch.
        /// </summary>
        private K700MessageType messageType;
        /// <summary>
        /// Also changed in place by SendMessageToMeter when the USB link is down, and its
        /// postageInMeter is read when a later status or balance reply carries no postage of its
        /// own.
        /// </summary>
        private MeterStatus meterStatus; // device current status, including pre-printed postage, refillable postage
        /// <summary>
        /// One shared instance reused for every error event from sends, proxy exceptions and
        /// replies, so a subscriber holding it sees its fields change with the next error.
        /// </summary>
        private MeterCommandResult meterCommandResult; //device command result
        private MeterBalances meterBalances; // device balances such as accound, etc...
        /// <summary>
        /// Kept apart from meterBalances so a refill receipt does not replace the balances last
        /// reported by an AccountBalance reply; it stays null until the first successful receipt.
        /// </summary>
        private MeterBalances meterBalancesRefillReceipt;
        /// <summary>
        /// Its currencySymbolSeparator drives the decimal conversion of every amount sent or
        /// parsed, so amounts exchanged before a MeterInfo reply use whatever separator the
        /// constructor's new MeterInfo holds.
        /// </summary>
        private MeterInfo meterInfo; // device information such as serial number
        /// <summary>
        /// Replaced wholesale by each MeterConfig reply; its rateModules list is what
        /// CheckPendingRates scans.
        /// </summary>
        private MeterConfig meterConfig; // device configuration
        private MeterUpdates meterUpdates; // update available
        /// <summary>
        /// One progress object rewritten for every FtpStatus reply, so subscribers receive the same
        /// instance each time with new values.
        /// </summary>
        private FtpProgress ftpProgress;
        /// <summary>
        /// Same reuse for the chunk replies of file downloads: one object, overwritten and re-sent
        /// per reply.
        /// </summary>
        private FileTransferProgress fileTransferProgress;
        private InstallComplete installComplete; // indicates install completed and the meter is rebooting
        /// <summary>
        /// Holds the last outgoing message; each command method overwrites it, so it is not a queue
        /// of pending messages.
        /// </summary>
        private String msg; //to send to meter
        private Object lockObject;
        /// <summary>
        /// Base path for the log folder; it is read only when MessageLogging is switched on, so it
        /// must be set before logging is enabled.
        /// </summary>
        private String applicationDataFolder;

        /// <summary>
        /// Replaced by each FundsReport reply through K700MeterFundsReport, which also raises the
        /// event.
        /// </summary>
        private FundsReport fundsReport;

        /// <summary>
        /// Replaced by each account report reply; a non-zero status turns it into a fresh report
        /// marked NotAvailable.
        /// </summary>
        private AccountReport accountReport;

        /// <summary>
        /// Guards every dm call in this class, since dm is created only when logging is switched
        /// on.
        /// </summary>
        private Boolean messageLogging;
        /// <summary>
        /// enables message logging to file
        /// </summary>
        /// <value>True/False</value>
        /// <returns>True/False</returns>
        /// <remarks></remarks>
        public bool MessageLogging
        {
            get { return messageLogging; }
            set
            {
                // Turning logging on creates the DriverMessages writer once, under
                // ApplicationDataFolder plus the configured log folder name. Turning it off keeps
                // dm, and turning it on again reuses the writer. With ApplicationDataFolder null
                // the path starts with the separator alone, because concatenating null yields an
                // empty string.
                messageLogging = value;
                if (messageLogging)
                {
                    if (dm == null)
                        dm = new DriverMessages(ApplicationDataFolder + Path.DirectorySeparatorChar +
                            Settings.Default.FolderName_Log);
                }
            }
        }

        /// <summary>
        /// Mailing App data folder path
        /// </summary>
        /// <value>The path</value>
        /// <returns>A string with the path</returns>
        /// <remarks></remarks>
        public String ApplicationDataFolder
        {

            get
            {
                return applicationDataFolder;
            }
            set
            {
                applicationDataFolder= value;
            }
        }

        /// <summary>
        /// indicates the presence of the meter usb connection
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        private Boolean usbConnection = false;

        /// <summary>
        /// indicates that Out-of-Box has been completed successfully 
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        private Boolean outOfBoxComplete = false;

        /// <summary>
        /// Forces the first OutOfBoxComplete assignment to raise an event even when the value
        /// equals the initial false.
        /// </summary>
        private Boolean firstOutOfBoxStatus = true;

        /// <summary>
        /// Indicates that the proxy has delivered its first message
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool proxyStarted = false;

        /// <summary>
        /// Created lazily by the MessageLogging setter; it stays null for as long as logging has
        /// never been turned on.
        /// </summary>
        private DriverMessages dm = null;

        /// <summary>
        /// Indicates that Meter is waiting for a response to Usb Communication Status
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool waitingForMeterComm = false;

        /// <summary>
        /// Indicates meter control app name
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        private String meterControlAppName = Settings.Default.MeterControlAppName;


        /// <summary>
        /// Handles K700Driver event
        /// </summary>
        /// <param name="type"></param>
        /// <param name="obj"></param>
        /// <remarks></remarks>
        // event delegate meter driver sends calling application
        private DriverEventDelegate driverEvent;

        #endregion

        /// <summary>
        /// Adds and removes handlers without a lock. Each loop combines the handler into the
        /// delegate it read and publishes the result with CompareExchange, retrying when another
        /// thread changed driverEvent in between, so concurrent subscriptions and removals are not
        /// lost.
        /// </summary>
        public event DriverEventDelegate DriverEvent
        {
            add
            {
                var current = driverEvent;
                DriverEventDelegate original;
                do
                {
                    original = current;
                    var combined = (DriverEventDelegate)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref driverEvent, combined, original);
                } while (current != original);
            }
            remove
            {
                var current = driverEvent;
                DriverEventDelegate original;
                do
                {
                    original = current;
                    var combined = (DriverEventDelegate)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref driverEvent, combined, original);
                } while (current != original);
            }
        }

        /// <summary>
        /// returns meter interface dll version
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public String MeterInterfaceVersion
        {
            get
            {
                // Reports the version of the assembly that holds this class, not the version of
                // the calling application.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// variable to indicate if a meter control app is running
        /// </summary>
        /// <remarks></remarks>
        private bool m_bCanExit = true;
        /// <summary>
        /// Set by CancelRetrieveFile and cleared by GetFile; while it is true, GetFileResp chunks
        /// are neither acknowledged nor forwarded to subscribers.
        /// </summary>
        private bool m_bCancelRetriveLog = false;
        #region Public Methods

        /// <summary>
        /// class constructor
        /// </summary>
        /// <remarks></remarks>
        public K700Driver()
        {
            // Most report objects are created up front, with empty collections, so their getters
            // and CheckPendingRates do not see null before the first reply; CheckPendingRates on
            // the empty rate list returns false. meterBalancesRefillReceipt is the exception and
            // stays null until the first successful refill receipt.
            proxyStarted = false;
            meterCommandResult = new MeterCommandResult();
            meterStatus = new MeterStatus();
            meterStatus.warnings = new ArrayList();
            // NoStatus marks that no MeterStatus reply has been parsed yet.
            meterStatus.status = K700StatusEnum.NoStatus;
            meterBalances = new MeterBalances();
            fundsReport = new FundsReport();
            meterInfo = new MeterInfo();
            meterConfig = new MeterConfig();
            meterConfig.rateModules = new List<RateModule>();
            meterUpdates = new MeterUpdates();
            meterUpdates.availableUpdates = new ArrayList();
            ftpProgress = new FtpProgress();
            fileTransferProgress = new FileTransferProgress();
            installComplete = new InstallComplete();
            accountReport = new AccountReport();
        }

        /// <summary>
        /// function to dispose driver variables 
        /// </summary>
        /// <remarks></remarks>
        public void Dispose()
        {

        }

        /// <summary>
        /// Start proxy
        /// </summary>
        /// <returns>MeterCommandResult object</returns>
        /// <remarks></remarks>
        public MeterCommandResult StartProxy()
        {
            // Returns a result instead of throwing: any exception from constructing or starting
            // the proxy is caught and reported through the returned object with
            // ErrorProxyStartError and the exception text.
            var mcr = new MeterCommandResult();

            try
            {
                // instantiate proxy
                proxy = new Proxy();

                // set proxy events
                proxy.ProxyDataNotifyEvent += ReceiveProxyMessage;
                // Handlers are attached before Start; the wait loop below ends only when
                // ReceiveProxyMessage runs, so the data handler must already be in place.
                proxy.ProxyExceptionNotifyEvent += OnProxyException;

                // Logging is checked on every call because dm exists only once logging has been
                // enabled.
                if (messageLogging)
                    dm.AddMessage(Resources.Infor_StartProxy);

                // start proxy
                proxy.Start();

                // set proxy resource 
                ProxyResources.DATA_LOG_ENABLED = true;

                if (messageLogging)
                    dm.AddMessage(Resources.Infor_ProxyStarted);

                // Blocks the caller, pumping Windows messages, until ReceiveProxyMessage sets
                // proxyStarted on the first message of any kind. The loop has no timeout, and a
                // second StartProxy call does not wait at all because the flag stays true.
                while (!proxyStarted)
                    Application.DoEvents();

                mcr.error = false;
            }
            catch (Exception e)
            {
                mcr.error = true;
                mcr.errorType = K700ErrorTypes.ErrorProxyStartError;
                mcr.description = e.Message;

                if (messageLogging)
                    dm.AddMessage(DriverMessages.GetResource(Resources.Error_CouldNotStartProxy, e.Message));
            }

            return mcr;
        }

        /// <summary>
        /// function to instantiate and remote proxy instance
        /// </summary>
        /// <remarks></remarks>
        public void MarshallProxyObject()
        {
            // Hands the current proxy to the ProxyServer utilities; proxy is null until StartProxy
            // has run.
            Utils.MarshallProxyServer(proxy);

            if (messageLogging)
                dm.AddMessage(Resources.Infor_MarshallProxyObject);
        }

        /// <summary>
        /// Stop proxy
        /// </summary>
        /// <remarks></remarks>
        public void StopProxy()
        {
            if (messageLogging)
                dm.AddMessage(Resources.Infor_StopProxy);

            // Stopping runs on a background thread so StopProxy returns at once. The proxy field
            // is cleared only when that thread finishes, so sends issued in between still use the
            // stopping proxy.
            var tProxy = new Thread(ThreadStopProxy);
            tProxy.IsBackground = true;
            tProxy.Start();
        }

        /// <summary>
        /// Thread Stop Proxy
        /// </summary>
        /// <remarks></remarks>
        private void ThreadStopProxy()
        {
            // Once proxy is null, SendMessageToMeter with USB connected throws inside its try
            // block and reports a GeneralError event instead of sending.
            proxy.Stop();
            proxy.Dispose();
            proxy = null;

            if (messageLogging)
                dm.AddMessage(Resources.Infor_ProxyStopped);
        }

        /// <summary>
        /// Check if Proxy is Available
        /// </summary>
        /// <returns>True or false indicating proxy availability</returns>
        /// <remarks></remarks>
        public bool isProxyAvailable()
        {
            var proxyAvailable = false;

            // Asks the ProxyServer utilities which UI currently holds the meter. The proxy counts
            // as available when none does or when the holder has this driver's configured
            // application name. For example, with no active UI the result is true, and with a
            // different application active it is false.
            var activeUIInfo = Utils.IsAnyActiveUI(meterControlAppName);

            if (activeUIInfo.IsAnyActiveUI == false)
                proxyAvailable = true;

            else if ((activeUIInfo.ActiveUIName == meterControlAppName))
                proxyAvailable = true;

            else
                proxyAvailable = false;

            if (messageLogging)
                dm.AddMessage(DriverMessages.GetResource(Resources.Infor_MeterAvailableRetCode, proxyAvailable.ToString()));

            return proxyAvailable;
        }

        /// <summary>
        /// Function to release proxy control 
        /// </summary>
        /// <remarks></remarks>
        public void ReleaseProxy()
        {
            // Releases control held under the configured application name.
            Utils.ReleaseProxy(meterControlAppName);

            if (messageLogging)
                dm.AddMessage(Resources.Infor_MeterReleased);
        }

        #endregion

        #region Meter Command Methods To Be Called From the Command Window

        /// <summary>
        /// variable to return canexit status
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public Boolean CanExit { get { return m_bCanExit; } }

        /// <summary>
        /// Send unlock message to meter
        /// </summary>
        /// <remarks></remarks>
        public void UnlockMeter(String lockCode)
        {
            // The template from Resources carries a Code element, and SetXmlValue writes the lock
            // code into it before sending. Every command below follows the same pattern: load the
            // template, fill its elements, send.
            msg = Resources.PCSendLockCode;
            msg = SetXmlValue(msg, "Code", lockCode);
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send get status message to metetr
        /// </summary>
        /// <remarks></remarks>
        public void GetMeterStatus()
        {
            // The MeterStatus reply to this request is parsed in ReceiveProxyMessage unless it
            // arrives while a USB probe is pending, in which case it only confirms the link.
            msg = Resources.PCReportStatus;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send get meter information message to meter
        /// </summary>
        /// <remarks></remarks>
        public void GetMeterInfo()
        {
            // The MeterInfo reply replaces meterInfo, and with it the currency separator used for
            // all amount conversions.
            msg = Resources.PCReportMeterInfo;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send message to request funds report
        /// </summary>
        /// <remarks></remarks>
        public void GetFundsReport()
        {
            msg = Resources.PCFundsReport;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Get Wh Info From Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetWHInfo()
        {
            msg = Resources.PCGetWHReq;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Get Meter Preset List Message to Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetMeterPresetList()
        {
            msg = Resources.PCReportPresetList;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Get Meter Preset Info 
        /// </summary>
        /// <param name="strPresetID"></param>
        /// <remarks></remarks>
        public void GetMeterPresetInfo(string strPresetID)
        {
            msg = Resources.PCGetPresetInfo;
            msg = SetXmlValue(msg, "Preset", strPresetID);
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Get Meter Configuration Message to Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetMeterConfig()
        {
            msg = Resources.PCReportMeterConfig;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Get Meter Feature Code Message to Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetMeterFeatureCode()
        {
            msg = Resources.PCReportFeatureCode;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Get Account Balances Message to Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetAccountBalances()
        {
            msg = Resources.PCReportAccountBalance;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Refill Meter Message to Meter
        /// </summary>
        /// <param name="postageAmount"></param>
        /// <remarks></remarks>
        public void RefillMeter(double postageAmount)
        {
            msg = Resources.PCPerformRefill;
            // The amount is formatted with the invariant culture, which always uses a dot and no
            // grouping, and the dot is then swapped for the meter's separator. Example: 125.5 with
            // separator "," gives "125,5", while a whole amount such as 50 becomes "50" with no
            // decimal part.
            var postageAmountToString = postageAmount.ToString(CultureInfo.InvariantCulture);
            //To decide the second parameter, glance at Code in GetMeterFeatureCode(), receiveproxymessage() and from meter also.
            msg = SetXmlValue(msg, "Amount", postageAmountToString.Replace(".",meterInfo.currencySymbolSeparator));
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Refill Receipt Done Message to Meter
        /// </summary>
        /// <remarks></remarks>
        public void RefillReceiptDone()
        {
            msg = Resources.PCReceiptDone;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Report Funds Message to Meter
        /// </summary>
        /// <remarks></remarks>
        public void ReportFunds()
        {
            msg = Resources.PCReportFunds;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Check For Updates Message to Meter
        /// </summary>
        /// <remarks></remarks>
        public void CheckForUpdates()
        {
            msg = Resources.PCCheckForUpdates;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Get Updates Message to Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetUpdates(Boolean toggle)
        {
            // Clears the stored update list before asking, so K700MeterUpdates reads as empty
            // until an UpdatesAvailable reply replaces the whole object.
            meterUpdates.availableUpdates = new ArrayList();
            msg = Resources.PCGetUpdates;
            string strStatus;
            // true maps to "0" and false to "1", the same convention ConfirmInkCartridgeInstalled
            // and TestPatternOK use.
            if (toggle)
                strStatus = "0";
            else
                strStatus = "1";
            msg = SetXmlValue(msg, "Status", strStatus);
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Remote Key Press Message to Meter
        /// </summary>
        /// <param name="keyCode"></param>
        /// <remarks></remarks>
        public void RemoteKeyPress(string keyCode)
        {
            msg = Resources.PCRemoteKeyPress;
            // keyCode is written exactly as given, without any check against known keys.
            msg = SetXmlValue(msg, "KeyCode", keyCode);
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Acknowledge Warning Message to Meter
        /// </summary>
        /// <remarks></remarks>
        public void AcknowledgeWarning()
        {
            msg = Resources.PCAcknowledgeWarning;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Reboot Meter Message to Meter
        /// </summary>
        /// <remarks></remarks>
        public void RebootMeter()
        {
            msg = Resources.PCRebootMeter;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Start Ink Install Message to Meter
        /// </summary>
        /// <remarks></remarks>
        public void StartInkInstall()
        {
            msg = Resources.PCStartInkInstall;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Confirm Ink Cartridge Installed Message to Meter
        /// </summary>
        /// <param name="toggle"></param>
        /// <remarks></remarks>
        public void ConfirmInkCartridgeInstalled(Boolean toggle)
        {
            msg = Resources.PCConfirmInkCartridgeInstalled;
            string strStatus;
            if (toggle)
                strStatus = "0";
            else
                strStatus = "1";
            msg = SetXmlValue(msg, "Status", strStatus);
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Test Pattern Ok Message to Meter
        /// </summary>
        /// <param name="toggle"></param>
        /// <remarks></remarks>
        public void TestPatternOK(Boolean toggle)
        {
            msg = Resources.PCTestPatternOK;
            string strStatus;
            if (toggle)
                strStatus = "0";
            else
                strStatus = "1";
            msg = SetXmlValue(msg, "Status", strStatus);
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Set Funds Info Message to Meter
        /// </summary>
        /// <param name="dLowWarning"></param>
        /// <param name="dHighWarning"></param>
        /// <remarks></remarks>
        public void SetFundsInfo(double dLowWarning, double dHighWarning)
        {
            // Both thresholds go through the same dot-to-separator swap as RefillMeter. For
            // example, 10.25 and 500 become "10,25" and "500" with a comma separator. The elements
            // LFundsWarn and HValWarn must exist in the template, or SetXmlValue returns an empty
            // string.
            msg = Resources.PCSetFundsInfo;
            var strLowWarning = dLowWarning.ToString(CultureInfo.InvariantCulture);
            var strHighWarning = dHighWarning.ToString(CultureInfo.InvariantCulture);
            msg = SetXmlValue(msg, "LFundsWarn", strLowWarning.Replace(".", meterInfo.currencySymbolSeparator));
            msg = SetXmlValue(msg, "HValWarn", strHighWarning.Replace(".", meterInfo.currencySymbolSeparator));
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Set Time Message to Meter
        /// </summary>
        /// <param name="strTime"></param>
        /// <param name="date"></param>
        /// <remarks></remarks>
        public void SetTime(string strTime, DateTime date)
        {
            msg = Resources.PCSetTime;
            // The custom format with the invariant culture always yields a two-digit month, a
            // two-digit day and a four-digit year separated by slashes, whatever the local
            // culture. Only the date part of the argument is used; the time comes from strTime as
            // given.
            msg = SetXmlValue(msg, "Date", date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
            msg = SetXmlValue(msg, "Time", strTime);
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Select Ad ID to the Meter
        /// 0 to O(n-1) n is the total ad in merter
        /// </summary>
        /// <param name="iID"></param>>
        /// <remarks></remarks>
        public void SelectAd(int iID)
        {
            msg = Resources.PCSelectAD;
            // The index is sent as a plain integer string; a SelectAdRsp reply is reported as a
            // K700AdInscriptionStatus event.
            msg = SetXmlValue(msg, "AdID", iID.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Select Inscription ID to the Meter
        /// 0 to O(n-1) n is the total inscription in merter
        /// </summary>
        /// <param name="iID"></param>
        /// <remarks></remarks>
        public void SelectInscription(int iID)
        {
            msg = Resources.PCSelectInscription;
            // Same plain integer encoding as SelectAd; a SelectInscRsp reply is reported with the
            // same status enum.
            msg = SetXmlValue(msg, "InscID", iID.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send request for refill report 
        /// </summary>
        /// <remarks></remarks>
        public void GetRefillReport()
        {
            msg = Resources.PCGetRefillReport;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Account Report 
        /// </summary>
        /// <remarks></remarks>
        public void GetAccountReport()
        {
            msg = Resources.PCGetAccountReport;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Preset Value to Meter
        /// </summary>
        /// <param name="iID"></param>
        /// <remarks></remarks>
        public void SetPreset(int iID)
        {
            msg = Resources.PCSetPreset;
            // Written as a plain integer string into the Preset element of the template.
            msg = SetXmlValue(msg, "Preset", iID.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Store Preset Command to Meter
        /// </summary>
        /// <param name="iID"></param>
        /// <param name="strName"></param>
        /// <remarks></remarks>
        public void StorePreset(int iID, string strName)
        {
            msg = Resources.PCStorePreset;
            // ID and name go into their own elements. The name is set as element text, so
            // XmlDocument escapes any XML special characters in it.
            msg = SetXmlValue(msg, "PresetID", iID.ToString());
            msg = SetXmlValue(msg, "PresetName", strName);
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Enable Preset Command to Meter
        /// </summary>
        /// <param name="iValue"></param>
        /// <remarks></remarks>
        public void EnablePreset(int iValue)
        {
            msg = Resources.PCEnablePreset;
            msg = SetXmlValue(msg, "Enable", iValue.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Only raises the flag; the transfer is halted by ReceiveProxyMessage, which declines to
        /// acknowledge or report later GetFileResp chunks.
        /// </summary>
        public void CancelRetrieveFile()
        {
            m_bCancelRetriveLog = true;
        }
        /// <summary>
        /// Send Get File Command to Meter
        /// </summary>
        /// <param name="iType"></param>
        /// <remarks></remarks>
        public void GetFile(int iType)
        {
            // Clearing the flag first lets a new retrieval run after an earlier cancel.
            m_bCancelRetriveLog = false;
            msg = Resources.PCGetFile;
            msg = SetXmlValue(msg, "FileType", iType.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Request For Report Date
        /// </summary>
        /// <remarks></remarks>
        public void ReportDate()
        {
            msg = Resources.PCReportDate;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Request For Reset Scale Value
        /// </summary>
        /// <remarks></remarks>
        public void ResetScale()
        {
            msg = Resources.PCResetMeterScale;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Request For Scale Status
        /// </summary>
        /// <remarks></remarks>
        public void ReportScaleStatus()
        {
            msg = Resources.PCReportScaleStatus;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Request For Set Postage Value
        /// </summary>
        /// <param name="dPostage"></param>
        /// <remarks></remarks>
        public void SetPostage(double dPostage)
        {
            msg = Resources.PCSetPostage;
            var strPostage = dPostage.ToString(CultureInfo.InvariantCulture);
            // Same conversion as RefillMeter: 0.47 with a comma separator is sent as "0,47".
            msg = SetXmlValue(msg, "Amount", strPostage.Replace(".", meterInfo.currencySymbolSeparator));
            SendMessageToMeter(msg);
        }
        /// <summary>
        /// Request To Set Date
        /// </summary>
        /// <param name="strDate"></param>
        /// <remarks></remarks>
        public void SetDate(string strDate)
        {
            msg = Resources.PCSetDate;
            // strDate is sent as given, unlike SetTime, which formats its date itself.
            msg = SetXmlValue(msg, "Date", strDate);
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Request To Set Download Method
        /// </summary>
        /// <param name="downloadMethod"></param>
        /// <remarks></remarks>
        public void SetDownloadMethod(K700DownloadMethod downloadMethod)
        {
            msg = Resources.PCSetDownloadMethod;
            // The enum is sent as its numeric value; the FileDnldSetting reply is parsed back with
            // Enum.Parse, which accepts numeric strings.
            var strMethod = (int)downloadMethod;
            msg = SetXmlValue(msg, "Method", strMethod.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Sends iValue as a plain integer in the WHMode element; a SetWHRsp reply is reported as a
        /// SetWHStatus event.
        /// </summary>
        public void SetWH(int iValue)
        {
            msg = Resources.PCSetWH;
            msg = SetXmlValue(msg, "WHMode", iValue.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Request to Get Download Method
        /// </summary>
        /// <remarks></remarks>
        public void GetDownloadMethod()
        {
            msg = Resources.PCGetDownloadMethod;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Get File Transfer ACK
        /// </summary>
        /// <remarks></remarks>
        public void GetFileACK(int iTotalChunck, int receivedChunck, int iStatus)
        {
            // Acknowledges one chunk of a file transfer. ReceiveProxyMessage calls this with
            // status 0 for every GetFileResp chunk unless retrieval was cancelled.
            msg = Resources.PCGetFileACK;
            msg = SetXmlValue(msg, "TotalChunks", iTotalChunck.ToString());
            msg = SetXmlValue(msg, "ReceivedChunkNumber", receivedChunck.ToString());
            msg = SetXmlValue(msg, "Status", iStatus.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Account Report acknowledge to Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetAccountReportResp(int iTotalChunk, int iReceivedChunkNumber, int iStatus)
        {
            // Same three-field acknowledgement as GetFileACK but with the account report template;
            // unlike file chunks, these acknowledgements are not sent automatically by
            // ReceiveProxyMessage.
            msg = Resources.PCGetAccountAck;
            msg = SetXmlValue(msg, "TotalChunks", iTotalChunk.ToString());
            msg = SetXmlValue(msg, "ReceivedChunkNumber", iReceivedChunkNumber.ToString());
            msg = SetXmlValue(msg, "Status", iStatus.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Ad List acknowledge to Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetAdListAck(int iTotalChunk, int iCurrentChunk, int iStatus)
        {
            // Ad list chunks are likewise acknowledged only when the caller invokes this method.
            msg = Resources.PCReqAdListAck;
            msg = SetXmlValue(msg, "TotalChunks", iTotalChunk.ToString());
            msg = SetXmlValue(msg, "ReceivedChunkNumber", iCurrentChunk.ToString());
            msg = SetXmlValue(msg, "Status", iStatus.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Inscription List acknowledge to Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetInscListAck(int iTotalChunk, int iCurrentChunk, int iStatus)
        {
            // Same acknowledgement shape for inscription list chunks, also sent only on the
            // caller's request.
            msg = Resources.PCReqInscListAck;
            msg = SetXmlValue(msg, "TotalChunks", iTotalChunk.ToString());
            msg = SetXmlValue(msg, "ReceivedChunkNumber", iCurrentChunk.ToString());
            msg = SetXmlValue(msg, "Status", iStatus.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Select Language Command to Meter
        /// </summary>
        /// <remarks></remarks>
        public void SelectLanguage(string strID)
        {
            msg = Resources.PCSelectLanguage;
            msg = SetXmlValue(msg, "LangID", strID);
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Request Ad List from Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetAdList()
        {
            msg = Resources.PCRequestADList;
            SendMessageToMeter(msg);
        }
        /// <summary>
        /// Request Inscription List from Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetIncList()
        {
            msg = Resources.PCRequestIncList;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Request Text Ad List from Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetTextAdList()
        {
            msg = Resources.PCRequestTextAdList;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Request Graphics Info from Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetGraphicsInfo(K700EnumGraphicsType type, string strID)
        {
            msg = Resources.PCGetGraphicsInfo;
            // The graphic type enum is converted to its numeric value before being written, as in
            // SetDownloadMethod.
            string strType = Convert.ToInt32(type).ToString();
            msg = SetXmlValue(msg, "GraphicType", strType);
            msg = SetXmlValue(msg, "GraphicID", strID);
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// GetLanguageList
        /// </summary>
        /// <remarks></remarks>
        public void GetLanguageList()
        {
            msg = Resources.PCRequestLanguageList;
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Graphics Info acknowledge to Meter
        /// </summary>
        /// <remarks></remarks>
        public void GetGraphicsInfoAck(int iTotalChunk, int iReceivedChunkNumber, int iStatus)
        {
            msg = Resources.PCGetGraphicsAck;
            msg = SetXmlValue(msg, "TotalChunks", iTotalChunk.ToString());
            msg = SetXmlValue(msg, "ReceivedChunkNumber", iReceivedChunkNumber.ToString());
            msg = SetXmlValue(msg, "Status", iStatus.ToString());
            SendMessageToMeter(msg);
        }

        /// <summary>
        /// Send Update Time response to Meter
        /// </summary>
        /// <remarks></remarks>
        public void SendUpdateTimeResp(UpdateTimeRespStatus status)
        {
            msg = Resources.PCUpdateTimeResp;
            // Unlike the other senders, this writes the enum's ToString, which for a defined value
            // is the member name rather than its number.
            msg = SetXmlValue(msg, "Status", status.ToString());
            SendMessageToMeter(msg);
        }

 
        public void SetOOBTime(string time)
        {
            msg = Resources.PCSetOOBTime;
            // Leading and trailing whitespace is trimmed; a null time throws here, before anything
            // is sent.
            msg = SetXmlValue(msg, "Time", time.Trim());
            SendMessageToMeter(msg);
        }
 
        public void SetScaleCode(int scaleCode)
        {
            msg = Resources.PCSetScaleCode;
            msg = SetXmlValue(msg, "Value", scaleCode.ToString());
            SendMessageToMeter(msg);
        }

        public void GetScreenInput()
        {
            msg = Resources.PCGetScreenInput;
            SendMessageToMeter(msg);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Send message to meter through the proxy
        /// </summary>
        /// <param name="msg"></param>
        /// <remarks></remarks>
        private void SendMessageToMeter(String msg)
        {
            // Nothing is sent while usbConnection is false. Instead the method updates the current
            // meterStatus object in place and raises a MeterStatus event with it, so a command
            // issued while disconnected is dropped rather than queued.
            if (!usbConnection)
            {
                meterStatus.status = K700StatusEnum.MeterNotConnected;
                meterStatus.description = Resources.Error_MeterNotConnected;
                if (driverEvent != null)
                    driverEvent(K700DriverEventType.EventTypeMeterStatus, meterStatus);
            }
            else
            {
                try
                {
                    if (messageLogging)
                        dm.AddMessage(msg);

                    // Every command is addressed with the "UI" name, the same target used for the
                    // direct status request in ReceiveProxyMessage.
                    proxy.Send("UI", msg);
                }
                catch (Exception e)
                {
                    // Send failures, including a null proxy after StopProxy, become a GeneralError
                    // event on the shared result rather than an exception to the caller.
                    meterCommandResult.error = true;
                    meterCommandResult.errorType = K700ErrorTypes.ErrorGeneralError;
                    meterCommandResult.description = e.Message;
                    if (driverEvent != null)
                        driverEvent(K700DriverEventType.EventTypeGeneralError, meterCommandResult);
                }
            }
        }

        /// <summary>
        /// Handles Proxy Exception
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void OnProxyException(ProxyEventArgs e)
        {
            // Three network codes are recognised by substring search, checked in the order 10054,
            // 10055, 10056; only the first match decides the description.
            var connectionFailedErrorCode = "10056";
            var networkErrorCode = "10055";

            var exceptionCodeBegin = "<@@>";

            var exceptionCodeEnd = "</@@>";
            string networkErrorCodeA = "";
            var errortoShow = e.ErrorMessage;

            // A code wrapped in <@@> and </@@> is cut out of the text and kept apart. Example:
            // "Send failed <@@>10054</@@>" gives networkErrorCodeA "10054" and errortoShow "Send
            // failed ". Substring takes the characters between the end of the opening marker and
            // the start of the closing one, and Remove drops both markers together with the code.
            if (errortoShow.Contains(exceptionCodeBegin) && errortoShow.Contains(exceptionCodeEnd))
            {
                var receivedCodeStart = errortoShow.IndexOf(exceptionCodeBegin);
                var receivedCodeEnd=errortoShow.IndexOf(exceptionCodeEnd);
                networkErrorCodeA = errortoShow.Substring(receivedCodeStart + exceptionCodeBegin.Length, receivedCodeEnd - (receivedCodeStart + exceptionCodeBegin.Length));               
                errortoShow = errortoShow.Remove(receivedCodeStart, networkErrorCodeA.Length + exceptionCodeBegin.Length + exceptionCodeEnd.Length);           
            }      
           
            // process network exception
            var isConnectionGracefullyClosed = errortoShow.Contains("10054");
            var isConnectionFailure = errortoShow.Contains(networkErrorCode);
            var isConnectionFailed = errortoShow.Contains(connectionFailedErrorCode);
            // Each description re-appends a code in markers: the first branch uses the code cut
            // out above, which leaves empty markers when there was none, and the others use their
            // fixed code. Example: the text "x 10055" yields the description "x
            // 10055<@@>10055</@@>".
            if (isConnectionGracefullyClosed)
            {
                meterCommandResult.error = true;
                meterCommandResult.errorType = K700ErrorTypes.ErrorNetworkError;
                meterCommandResult.description = errortoShow + exceptionCodeBegin + networkErrorCodeA + exceptionCodeEnd;
            }
            else if (isConnectionFailure)
            {
                meterCommandResult.error = true;
                meterCommandResult.errorType = K700ErrorTypes.ErrorNetworkError;
                meterCommandResult.description = errortoShow + exceptionCodeBegin + networkErrorCode + exceptionCodeEnd;
            }
            else if (isConnectionFailed)
            {
                meterCommandResult.error = true;
                meterCommandResult.errorType = K700ErrorTypes.ErrorNetworkError;
                meterCommandResult.description = errortoShow + exceptionCodeBegin + connectionFailedErrorCode + exceptionCodeEnd;
            }

            if (isConnectionGracefullyClosed || isConnectionFailure || isConnectionFailed)
            {
                // The log receives the unmodified error text, markers included.
                if (messageLogging)
                    dm.AddMessage(e.ErrorMessage + "\r\n");

                if (driverEvent != null)
                    driverEvent(K700DriverEventType.EventTypeServerConnectionError, meterCommandResult);
            }

            // Usb Write Failed
            var usbWriteMsg = "Usb Write Failed";
            // Checked independently of the network codes, by exact case-sensitive equality with
            // the original message, so added text or different casing does not match.
            if (e.ErrorMessage.Equals(usbWriteMsg))
            {
                if (messageLogging)
                    dm.AddMessage(e.ErrorMessage + "\r\n");

                meterCommandResult.error = true;
                meterCommandResult.errorType = K700ErrorTypes.ErrorUSBReadWriteFailed;
                meterCommandResult.description = e.ErrorMessage;
                if (driverEvent != null)
                    driverEvent(K700DriverEventType.EventTypeUSBReadWrite, meterCommandResult);
            }
        }

        /// <summary>
        /// Waits for the meter to answer the usb communication check
        /// </summary>
        /// <remarks></remarks>
        private void OnMeterComm()
        {
            // Runs on a background thread started for each "AA" probe. After two seconds, a flag
            // that is still set means no MeterStatus or FeatureCode reply confirmed the link, and
            // the connection is reported lost. A MeterInfo reply also clears the flag, which
            // prevents this outcome without marking the link up.
            Thread.Sleep(2000);

            if (waitingForMeterComm)
            {
                waitingForMeterComm = false;

                if (messageLogging)
                    dm.AddMessage(Resources.Error_NoMeterComm + "\r\n");

                // Assigning through the property raises the USB event and the not-connected status
                // event.
                UsbConnection = false;
            }
        }

        /// <summary>
        /// Receive message from proxy
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void ReceiveProxyMessage(ProxyEventArgs e)
        {
            try
            {
                // Set for every message, before any parsing, so even a probe or a message that
                // later fails to parse ends the wait in StartProxy.
                proxyStarted = true;

                var strMessage = e.Data;

                if (messageLogging)
                    dm.AddMessage(strMessage + "\r\n");

                // check usb atatus
                if (strMessage == "AA")
                {
                    // "AA" is a connection probe. The flag and the two-second watchdog start
                    // before the status request goes out, so a fast reply still finds the flag
                    // set. The request goes straight through the proxy because SendMessageToMeter
                    // would refuse while usbConnection is still false.
                    waitingForMeterComm = true;
                    var t = new Thread(OnMeterComm);
                    t.IsBackground = true;
                    t.Start();
                    proxy.Send("UI", Resources.PCReportStatus);
                }

                else if (strMessage == "NA")
                {
                    // "NA" reports the link down at once, and clearing the flag makes any running
                    // watchdog do nothing.
                    waitingForMeterComm = false;
                    UsbConnection = false;
                }

                else if (e.IsAlive)
                {
                    // check if receiving doubled ?xml
                    strMessage = TrimMessage(strMessage);
                    // TrimMessage returns an empty string when the text is not valid XML, so such
                    // messages are dropped silently with no error event.
                    if (strMessage.Trim().Length == 0)
                    {
                        return;
                    }

                    // get message type
                    messageType = GetMessageType(strMessage);

                    // parse message
                    if ((messageType != K700MessageType.K700MessageTypeUnknown))
                    {
                        // These locals shadow the fields of the same name; the fields change only
                        // through the K700 property setters, which also raise the events.
                        MeterBalances meterBalances;
                        var balance = string.Empty;

                        switch (messageType)
                        {
                            case K700MessageType.K700MessageTypeGetFileResp:
                                // m_bCanExit is set per message type, true for ordinary replies
                                // and false for transfer progress, so CanExit reflects the last
                                // message seen.
                                m_bCanExit = true;
                                // After CancelRetrieveFile, chunks still arriving get no
                                // acknowledgement and no event. Otherwise each chunk is
                                // acknowledged with status 0 before subscribers see it.
                                if (!m_bCancelRetriveLog)
                                {
                                    var objFileRecord = new GetFileRecord(strMessage);
                                    GetFileACK(objFileRecord.TotalChunk, objFileRecord.CurrentChunk, 0);
                                    if (null != driverEvent)
                                    {
                                        driverEvent(K700DriverEventType.EventTypeGetFileResp, objFileRecord);
                                    }
                                }
                                break;
                            case K700MessageType.K700MessageTypeMeterStatus:
                                // A status reply that arrives while a USB probe is pending only
                                // confirms the link: UsbConnection becomes true, and the reply is
                                // neither parsed nor reported.
                                if (waitingForMeterComm)
                                {
                                    waitingForMeterComm = false;
                                    UsbConnection = true;
                                }
                                else
                                {
                                    var m = new MeterStatus();

                                    var strStatus = GetXmlNodeValue(strMessage, "Status");
                                    // int.Parse throws on an empty or non-numeric Status, and the
                                    // outer catch turns that into a GeneralError event with no
                                    // status reported.
                                    var status = (K700StatusEnum)(int.Parse(strStatus));
                                    m.status = status;

                                    m_bCanExit = true;

                                    // The statuses listed here are the busy states during which
                                    // CanExit reports false; any other status leaves it true.
                                    switch (m.status)
                                    {
                                        case K700StatusEnum.RefillInProgress:
                                        case K700StatusEnum.CheckingBalance:
                                        case K700StatusEnum.CheckingForUpdates:
                                        case K700StatusEnum.DownloadingUpdates:
                                        case K700StatusEnum.InstallingUpdates:

                                        case K700StatusEnum.OutOfBoxInkInstallInProgress:
                                        case K700StatusEnum.OutOfBoxCheckingInternetConnection:
                                        case K700StatusEnum.OutOfBoxRefillInProgress:
                                        case K700StatusEnum.OutOfBoxCheckingForUpdates:
                                        case K700StatusEnum.OutOfBoxDownloadingUpdates:
                                        case K700StatusEnum.OutOfBoxInstallingUpdates:
                                            m_bCanExit = false;
                                            break;

                                        default:
                                            break;
                                    }

                                    // read error code of an error status, and the description of every status
                                    if ((status >= K700StatusEnum.MeterError1 && status <= K700StatusEnum.MeterError3) || (status >= K700StatusEnum.OutOfBoxMeterError1 && status <= K700StatusEnum.OutOfBoxMeterError3))
                                        m.errorCode = GetXmlNodeValue(strMessage, "ErrCode");
                                    // The range checks above rely on K700StatusEnum numbering
                                    // MeterError1 to MeterError3 and OutOfBoxMeterError1 to
                                    // OutOfBoxMeterError3 consecutively. Desc reads as an empty
                                    // string when the element is absent.
                                    m.description = GetXmlNodeValue(strMessage, "Desc");


                                    // Out-of-box statuses are those numbered at or above
                                    // OutOfBoxStart. Such a status keeps OutOfBoxComplete false
                                    // while setup is unfinished, and OutOfBoxStart itself resets
                                    // it to false even after completion; any other case marks
                                    // setup complete. Example: after completion, an out-of-box
                                    // refill status takes the else branch and keeps it true.
                                    // Postage is not read during setup.
                                    if (status >= K700StatusEnum.OutOfBoxStart && (OutOfBoxComplete == false || status == K700StatusEnum.OutOfBoxStart))
                                    {
                                        OutOfBoxComplete = false;
                                    }
                                    else
                                    {
                                        OutOfBoxComplete = true;

                                        // Postage comes from DescReg only outside setup; an empty
                                        // DescReg carries the previous status's postage over so
                                        // the value is not lost between replies.
                                        var strDesg = GetXmlNodeValue(strMessage, "DescReg");// and Desc will have a different Value.
                                        if (strDesg != "")//May be Empty Tag so need to do this 
                                        {
                                            // With no separator known yet, DescReg is not parsed
                                            // and postageInMeter keeps its default on the new
                                            // status object. Example: "12,34" with separator ","
                                            // becomes "12.34" and parses to 12.34.
                                            if (meterInfo.currencySymbolSeparator != null && !meterInfo.currencySymbolSeparator.Trim().Equals(string.Empty))
                                            {
                                                //To decide the Second Parameter Glance Code In GetMeterFeatureCode(), ReceiveProxyMessage() and at Meter Also.
                                                strDesg = strDesg.Replace(meterInfo.currencySymbolSeparator, ".");
                                                m.postageInMeter = double.Parse(strDesg,CultureInfo.InvariantCulture);
                                            }
                                          
                                        }
                                        else
                                            m.postageInMeter = meterStatus.postageInMeter;
                                    }

                                    // Every Warning element's text is collected in document order,
                                    // giving an empty list when there are none.
                                    m.warnings = GetMultipleXmlNodes(strMessage, "Warning");

                                    // report meter status
                                    K700MeterStatus = m;
                                }
                                break;

                            case K700MessageType.K700MessageTypeAccountBalance:
                                // Each amount goes through the separator swap only when a
                                // separator is known; otherwise the text is parsed as it stands
                                // with the invariant culture, which expects a dot.
                                meterBalances = new MeterBalances();
                                meterBalances.accountNumber = GetXmlNodeValue(strMessage, "Account");

                                balance = GetXmlNodeValue(strMessage, "AccountBalance");
                                if (meterInfo.currencySymbolSeparator != null && meterInfo.currencySymbolSeparator.Length != 0)
                                {
                                    //To decide the Second Parameter Glance Code In GetMeterFeatureCode(), ReceiveProxyMessage() and at Meter Also.
                                    balance = balance.Replace(meterInfo.currencySymbolSeparator,".");
                                }
                                // double.Parse throws on an empty element, which ends the whole
                                // message in the outer catch with a GeneralError event and no
                                // balances report.
                                meterBalances.accountBalance = double.Parse(balance, System.Globalization.CultureInfo.InvariantCulture);

                                balance = GetXmlNodeValue(strMessage, "CreditAvailable");
                                if (meterInfo.currencySymbolSeparator != null && meterInfo.currencySymbolSeparator.Length != 0)
                                {
                                    //To decide the Second Parameter Glance Code In GetMeterFeatureCode(), ReceiveProxyMessage() and at Meter Also.
                                    balance = balance.Replace(meterInfo.currencySymbolSeparator, ".");
                                }
                                meterBalances.creditAvailable = double.Parse(balance, System.Globalization.CultureInfo.InvariantCulture);

                                meterBalances.meterSerialNumber = GetXmlNodeValue(strMessage, "MeterSerialNumber");
                                // This reply carries no postage, so postage is taken from the last
                                // status or refill receipt, and the refill amount is zero because
                                // no refill took place.
                                meterBalances.postage = meterStatus.postageInMeter;
                                meterBalances.refillPostageAmount = 0;
                                meterBalances.date = GetXmlNodeValue(strMessage, "Date");
                                meterBalances.time = GetXmlNodeValue(strMessage, "Time");

                                // report meter balances
                                K700MeterBalances = meterBalances;
                                m_bCanExit = true;
                                break;

                            case K700MessageType.K700MessageTypeRefillReceipt:
                                //report refill
                                var strRefillStatus = GetXmlNodeValue(strMessage, "Status");
                                // Only status "0" is reported; any other status produces no event
                                // at all, though CanExit still becomes true.
                                if (strRefillStatus == "0")
                                {
                                    meterBalances = new MeterBalances();
                                    meterBalances.accountNumber = GetXmlNodeValue(strMessage, "Account");

                                    balance = GetXmlNodeValue(strMessage, "AccountBalance");
                                    balance = balance.Replace(meterInfo.currencySymbolSeparator, ".");//To decide the Second Parameter Glance Code In GetMeterFeatureCode(), ReceiveProxyMessage() and at Meter Also.
                                    meterBalances.accountBalance = double.Parse(balance, System.Globalization.CultureInfo.InvariantCulture);

                                    balance = GetXmlNodeValue(strMessage, "CreditAvailable");
                                    balance = balance.Replace(meterInfo.currencySymbolSeparator, ".");//To decide the Second Parameter Glance Code In GetMeterFeatureCode(), ReceiveProxyMessage() and at Meter Also.
                                    meterBalances.creditAvailable = double.Parse(balance, System.Globalization.CultureInfo.InvariantCulture);

                                    // The serial number set here from meterInfo is overwritten
                                    // below by the value in the receipt itself.
                                    meterBalances.meterSerialNumber = meterInfo.meterSerialNumber;

                                    balance = GetXmlNodeValue(strMessage, "DescendingRegister");
                                    balance = balance.Replace(meterInfo.currencySymbolSeparator, ".");//To decide the Second Parameter Glance Code In GetMeterFeatureCode(), ReceiveProxyMessage() and at Meter Also.
                                    meterBalances.postage = double.Parse(balance, System.Globalization.CultureInfo.InvariantCulture);
                                    // The descending register from the receipt also updates the
                                    // current status, so a later AccountBalance reply reports this
                                    // postage.
                                    meterStatus.postageInMeter = meterBalances.postage;

                                    balance = GetXmlNodeValue(strMessage, "RefillAmount");
                                    balance = balance.Replace(meterInfo.currencySymbolSeparator, ".");//To decide the Second Parameter Glance Code In GetMeterFeatureCode(), ReceiveProxyMessage() and at Meter Also.
                                    meterBalances.refillPostageAmount = double.Parse(balance, System.Globalization.CultureInfo.InvariantCulture);

                                    meterBalances.date = GetXmlNodeValue(strMessage, "RefillDate");
                                    meterBalances.time = GetXmlNodeValue(strMessage, "RefillTime");
                                    meterBalances.meterSerialNumber = GetXmlNodeValue(strMessage, "MeterSerialNumber");
                                    // report meter balances
                                    K700MeterBalabceRefillReceipt = meterBalances;
                                }
                                m_bCanExit = true;
                                break;

                            case K700MessageType.K700MessageTypeMeterInfo:
                                // Assigning K700MeterInfo below also changes the separator used by
                                // every later amount conversion in both directions.
                                waitingForMeterComm = false;
                                var info = MeterInfo.FromXml(strMessage);
                                // report meter information
                                K700MeterInfo = info;
                                m_bCanExit = true;
                                break;

                            case K700MessageType.K700MessageTypeMeterConfig:
                                // The setter replaces meterConfig, whose rateModules list
                                // CheckPendingRates reads.
                                var mc = MeterConfig.FromXml(strMessage);
                                // report meter configuration
                                K700MeterConfig = mc;
                                m_bCanExit = true;
                                break;

                            case K700MessageType.K700MessageTypeUpdatesAvailable:
                                m_bCanExit = true;
                                var meterUpdates = new MeterUpdates();

                                var updatePriority = GetXmlNodeValue(strMessage, "UpdatePriority");
                                bool critical;
                                // Only the exact text "Mandatory" marks the updates critical.
                                // "None" gives an empty list, and any other priority, including an
                                // empty one, collects every UpdateType element.
                                if (updatePriority == "Mandatory")
                                    critical = true;
                                else
                                    critical = false;
                                meterUpdates.criticalUpdates = critical;

                                if (updatePriority == "None")
                                    meterUpdates.availableUpdates = new ArrayList();
                                else
                                    meterUpdates.availableUpdates = GetMultipleXmlNodes(strMessage, "UpdateType");

                                // report updates available
                                K700MeterUpdates = meterUpdates;
                                break;

                            case K700MessageType.K700MessageTypeInstallComplete:
                                m_bCanExit = true;
                                var strInstallCompleteStatus = GetXmlNodeValue(strMessage, "Status");
                                // Status "0" is success without reboot, "1" is success with
                                // reboot, and anything else is failure. The same installComplete
                                // object is updated and sent each time.
                                if (strInstallCompleteStatus == "0")
                                {
                                    installComplete.success = true;
                                    installComplete.reboot = false;
                                }
                                else if (strInstallCompleteStatus == "1")
                                {
                                    installComplete.success = true;
                                    installComplete.reboot = true;
                                }
                                else
                                {
                                    installComplete.success = false;
                                    installComplete.reboot = false;
                                }

                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeInstallComplete, installComplete);
                                m_bCanExit = true;
                                break;

                            case K700MessageType.K700MessageTypeFtpStatus:
                                // Progress messages keep CanExit false during the transfer.
                                // File/FileNo and File/Status are XPath steps below the root, and
                                // int.Parse throws if either number is missing.
                                m_bCanExit = false;
                                ftpProgress.fileNumber = int.Parse(GetXmlNodeValue(strMessage, "File/FileNo"));
                                ftpProgress.totalFiles = int.Parse(GetXmlNodeValue(strMessage, "TotalFiles"));
                                var strFTPStatus = GetXmlNodeValue(strMessage, "File/Status");
                                if (strFTPStatus == "0")
                                    ftpProgress.status = true;
                                else
                                    ftpProgress.status = false;

                                // report ftp progress
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeFtpStatus, ftpProgress);
                                m_bCanExit = false;
                                break;

                            case K700MessageType.K700MessageTypeDownloadFileReply:
                                // The shared fileTransferProgress object is overwritten and
                                // re-sent for each chunk reply; only status "0" maps to status
                                // true.
                                fileTransferProgress.fileName = GetXmlNodeValue(strMessage, "FileName");
                                fileTransferProgress.chunkNumber = int.Parse(GetXmlNodeValue(strMessage, "ReceivedChunkNumber"));
                                fileTransferProgress.totalChunks = int.Parse(GetXmlNodeValue(strMessage, "TotalChunks"));
                                var strTransferStatus = GetXmlNodeValue(strMessage, "Status");
                                if (strTransferStatus == "0")
                                    fileTransferProgress.status = true;
                                else
                                    fileTransferProgress.status = false;

                                // report file transfer status
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeFileTransferStatus, fileTransferProgress);
                                m_bCanExit = false;
                                break;

                            case K700MessageType.K700MessageTypeFeatureCode:
                                // Like MeterStatus, a feature-code reply confirms a pending USB
                                // probe, but unlike it the reply is still parsed and reported
                                // afterwards.
                                if (waitingForMeterComm)
                                {
                                    waitingForMeterComm = false;
                                    UsbConnection = true;
                                }

                                m_bCanExit = true;

                                var st = GetXmlNodeValue(strMessage, "Status");

                                // Enum.Parse accepts either a member name or a numeric string;
                                // text matching neither throws into the outer catch.
                                var configuredFeatures = (ConfiguredFeatures)Enum.Parse(typeof(ConfiguredFeatures), st);

                                if (null != driverEvent)
                                    driverEvent(K700DriverEventType.EventTypeConfiguredFeatures, configuredFeatures);
                                break;

                            case K700MessageType.K700MessageTypeMessageError:
                                m_bCanExit = true;
                                // Only the error flag and description are set here; the meter's
                                // Desc text is forwarded as it is.
                                meterCommandResult.error = true;
                                meterCommandResult.description = GetXmlNodeValue(strMessage, "Desc");
                                m_bCanExit = true;
                                //report meter command result
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeGeneralError, meterCommandResult);

                                break;

                            case K700MessageType.K700MessageTypeDownloadStatus:
                                var m1 = new MeterStatus();
                                var strDStatus = GetXmlNodeValue(strMessage, "File/Status");
                                // Only failure ("1") is reported, as a DownloadFileFailed status
                                // that replaces K700MeterStatus; other values change nothing.
                                if (strDStatus == "1")
                                {
                                    m_bCanExit = true;
                                    m1.status = K700StatusEnum.DownloadFileFailed;

                                    // report meter status
                                    K700MeterStatus = m1;
                                }
                                break;

                            case K700MessageType.K700MessageTypePresetList:
                                m_bCanExit = true;
                                var presetList = K700PresetLst.FromXml(strMessage);

                                // report preset list
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypePresetList, presetList);
                                break;

                            case K700MessageType.K700MessageTypePresetInfo:
                                m_bCanExit = true;
                                // The separator is passed along so the parser can convert preset
                                // amounts the same way balances are converted here.
                                var presetInfo = K700PresetInfo.FromXml(strMessage, meterInfo.currencySymbolSeparator);
                                //To decide the Second Parameter Glance Code In GetMeterFeatureCode(), ReceiveProxyMessage() and at Meter Also.
                                // report preset info
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypePresetInfo, presetInfo);
                                break;

                            case K700MessageType.K700MessageTypeWHRes:
                                m_bCanExit = true;
                                var res = GetXmlNodeValue(strMessage, "Status");
                                // An undefined numeric string still parses to an unnamed enum
                                // value rather than throwing; non-numeric text that names no
                                // member throws.
                                var WHRes = (WeightHolderStatus)Enum.Parse(typeof(WeightHolderStatus), res);

                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeWeightHolder, WHRes);
                                break;

                            case K700MessageType.K700MessageTypeFundsReport:
                                m_bCanExit = true;
                                // The setter stores the report and raises the FundsReport event.
                                var funds = FundsReport.FromXml(strMessage, meterInfo.currencySymbolSeparator);
                                //To decide the Second Parameter Glance Code In GetMeterFeatureCode(), ReceiveProxyMessage() and at Meter Also.
                                // report funds report
                                K700MeterFundsReport = funds;
                                break;

                            case K700MessageType.K700MessageTypeFundsInfoResp:
                                m_bCanExit = true;
                                var fundsInfoRespStatus = GetXmlNodeValue(strMessage, "Status");

                                //report funds info resp status
                                if (driverEvent != null)
                                {
                                    // A status matching no K700FundsInfoStatus member name or
                                    // number throws into the outer catch, so no response event is
                                    // raised.
                                    driverEvent(K700DriverEventType.EventTypeFundsInfoResp, (K700FundsInfoStatus)Enum.Parse(typeof(K700FundsInfoStatus), fundsInfoRespStatus));
                                }
                                break;

                            case K700MessageType.K700MessageTypeSetTimeResp:
                                m_bCanExit = true;
                                var setTimeRespStatus = GetXmlNodeValue(strMessage, "Status");

                                //report set time resp status
                                if (driverEvent != null)
                                {
                                    driverEvent(K700DriverEventType.EventTypeSetTimeResp, (K700SetTimeStatus)Enum.Parse(typeof(K700SetTimeStatus), setTimeRespStatus));
                                }
                                break;

                            case K700MessageType.K700MessageTypeSelectInscriptionResp:
                                m_bCanExit = true;
                                var selectInscRespStatus = GetXmlNodeValue(strMessage, "Status");

                                //report Select Inscription resp status
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeSelectInscResp, (K700AdInscriptionStatus)Enum.Parse(typeof(K700AdInscriptionStatus), selectInscRespStatus));
                                break;

                            case K700MessageType.K700MessageTypeSelectAdResp:
                                m_bCanExit = true;
                                var selectAddRespStatus = GetXmlNodeValue(strMessage, "Status");

                                //report Select Ad resp status
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeSelectAdResp, (K700AdInscriptionStatus)Enum.Parse(typeof(K700AdInscriptionStatus), selectAddRespStatus));
                                break;

                            case K700MessageType.K700MessageTypeRefillReport:
                                m_bCanExit = true;
                                // Parsing is left to RefillReport.FromXmlContent, and the event
                                // carries its result unchanged.
                                var refillReport = RefillReport.FromXmlContent(strMessage);

                                //report refill report
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeRefillReport, refillReport);
                                break;

                            case K700MessageType.K700MessageTypeGetAccountReport:
                                m_bCanExit = true;
                                var strAccountReportStatus = GetXmlNodeValue(strMessage, "Status");

                                //report account report status
                                if (int.Parse(strAccountReportStatus)==0) {
                                    // int.Parse throws on an empty Status. Status 0 yields a
                                    // parsed report, and any other number yields an empty report
                                    // marked NotAvailable, so subscribers get an event in both
                                    // cases.
                                    accountReport = AccountReport.FromXmlContent(strMessage);
                                    K700AccountReport = accountReport;
                                }else
                                {
                                    accountReport = new AccountReport();
                                    accountReport.status = K700AccountReportStatus.NotAvailable;
                                    K700AccountReport = accountReport;
                                }
                                 
                                break;

                            case K700MessageType.K700MessageTypeSetPresetResp:
                                m_bCanExit = true;
                                var setPresetRespStatus = GetXmlNodeValue(strMessage, "Status");
                                var setPresetResp = (K700AccountReportStatus)Enum.Parse(typeof(K700AccountReportStatus), setPresetRespStatus);
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeSetPresetResp, setPresetResp);

                                break;

                            case K700MessageType.K700MessageTypeStorePresetResp:
                                m_bCanExit = true;
                                var storePresetRespStaus = GetXmlNodeValue(strMessage, "Status");
                                var resp = (K700StorePresetStatus)Enum.Parse(typeof(K700StorePresetStatus), storePresetRespStaus);
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeStorePresetResp, resp);
                                break;

                            case K700MessageType.K700MessageTypeEnablePresetResp:
                                m_bCanExit = true;
                                var enablePresetRespStatus = GetXmlNodeValue(strMessage, "Status");
                                var res1 = (K700EnablePresetStatus)Enum.Parse(typeof(K700EnablePresetStatus), enablePresetRespStatus);
                                if (driverEvent != null)
                                {
                                    driverEvent(K700DriverEventType.EventTypeEnablePreset, res1);
                                }
                                break;

                            case K700MessageType.K700MessageTypeReportDate:
                                m_bCanExit = true;
                                var meterDate = MeterDate.FromXmlContent(strMessage);
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeReportDateResp, meterDate);
                                break;

                            case K700MessageType.K700MessageTypeReportScaleStatus:
                                m_bCanExit = true;
                                var meterScale = MeterScale.FromXmlContent(strMessage,meterInfo.currencySymbolSeparator);
                                //To decide the Second Parameter Glance Code In GetMeterFeatureCode(), ReceiveProxyMessage() and at Meter Also.
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeReportScaleStatus, meterScale);
                                break;

                            case K700MessageType.K700MessageTypeResetScaleResp:
                                m_bCanExit = true;
                                var scaleResetRespSt = GetXmlNodeValue(strMessage, "Status");
                                var resetScaleResp = (ScaleResetStatus)Enum.Parse(typeof(ScaleResetStatus), scaleResetRespSt);
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeResetScaleResp, resetScaleResp);
                                break;

                            case K700MessageType.K700MessageTypeSetDateResp:
                                m_bCanExit = true;
                                var setDateResp = SetDateResp.FromXmlContent(strMessage);
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeSetDateResp, setDateResp);
                                break;

                            case K700MessageType.K700MessageTypeSetPostage:
                                m_bCanExit = true;
                                var setPostageRespStatus = GetXmlNodeValue(strMessage, "Status");
                                var setpostageResp = (SetPostageStatus)Enum.Parse(typeof(SetPostageStatus), setPostageRespStatus);
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeSetPostage, setpostageResp);

                                break;

                            case K700MessageType.K700MessageTypeFileDownloadSetting:
                                m_bCanExit = true;
                                var strDownloadMethod = GetXmlNodeValue(strMessage, "Method");
                                // The reply is parsed back into the same enum that
                                // SetDownloadMethod sends as a number.
                                var downloadMethod = (K700DownloadMethod)Enum.Parse(typeof(K700DownloadMethod), strDownloadMethod);
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeFileDownloadSetting, downloadMethod);
                                break;

                            case K700MessageType.K700MessageTypeSetWHResp:
                                m_bCanExit = true;
                                var strSetWhStatus = GetXmlNodeValue(strMessage, "Status");
                                var setWHStatus = (SetWHStatus)Enum.Parse(typeof(SetWHStatus), strSetWhStatus);
                                if (driverEvent != null)
                                {
                                    driverEvent(K700DriverEventType.EventTypeSetWHResp, setWHStatus);
                                }
                                break;

                            case K700MessageType.K700MessageTypeRequestAdList:
                                m_bCanExit = true;
                                // Each list type parses the whole message itself; acknowledging
                                // list chunks is left to the caller's GetAdListAck and
                                // GetInscListAck.
                                var adList = AdList.FromXml(strMessage);
                                if (driverEvent != null)
                                {
                                    driverEvent(K700DriverEventType.EventTypeGetADList, adList);
                                }
                                break;
                            case K700MessageType.K700MessageTypeRequestIncList:
                                m_bCanExit = true;
                                var inscList = InscriptionList.FromXml(strMessage);
                                if (driverEvent != null)
                                {
                                    driverEvent(K700DriverEventType.EventTypeGetInsList, inscList);
                                }
                                break;
                            case K700MessageType.K700MessageTypeRequestTextAdList:
                                m_bCanExit = true;
                                var textAdList = TextAdList.FromXml(strMessage);
                                if (driverEvent != null)
                                {
                                    driverEvent(K700DriverEventType.EventTypeGetTextAdList, textAdList);
                                }
                                break;

                            case K700MessageType.K700MessageTypeGetGraphicsInfo:
                                m_bCanExit = true;
                                var graphicsInfo = new GraphicsInfo(strMessage);
                                if (driverEvent != null)
                                {
                                    driverEvent(K700DriverEventType.EventTypeGetGraphicsInfo, graphicsInfo);
                                }
                                break;

                            case K700MessageType.K700MessageTypeLanguageList:
                                m_bCanExit = true;
                                var languageList = LanguageList.FromXml(strMessage);
                                if (driverEvent != null)
                                {
                                    driverEvent(K700DriverEventType.EventTypeLanguageList, languageList);
                                }
                                break;

                            case K700MessageType.K700MessageTypeSelectScreenLangRsp:
                                m_bCanExit = false;
                                var strLanguageStatus = GetXmlNodeValue(strMessage, "Status");
                                LanguageStatus status1 = (LanguageStatus)Enum.Parse(typeof(LanguageStatus), strLanguageStatus);
                                if (driverEvent != null)
                                {
                                    driverEvent(K700DriverEventType.EventTypeSelectScreenLangRsp, status1);
                                }
                                break;

                            case K700MessageType.K700MessageTypeCurrentRefillAmount:
                                m_bCanExit = true;
                                // Amt is forwarded as raw text, without the separator conversion
                                // applied to the other amounts.
                                var strAmt = GetXmlNodeValue(strMessage, "Amt");
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EveentTypeCurrentRefillAmount, strAmt);
                                break;

                            case K700MessageType.K700MessageTypeUpdateTime:
                                m_bCanExit = true;
                                // The update-time request is only reported here; answering it is
                                // left to SendUpdateTimeResp.
                                var updateTime = UpdatedTimeFromMeter.FromXml(strMessage);
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeUpdateTime, updateTime);
                                break;

                            case K700MessageType.K700MessageTypeConfirmTime:
                                m_bCanExit = true;
                                // Time is forwarded as the raw element text.
                                var time = GetXmlNodeValue(strMessage, "Time");
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeConfirmTime, time);
                                break;
                            case K700MessageType.K700MessageTypeSetOOBTimeRsp:
                                m_bCanExit = true;
                                var setOOBTimeRsp = SetOOBTimeRsp.FromXml(strMessage);
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeSetOOBTimeRsp, setOOBTimeRsp);
                                break;

                            case K700MessageType.K700MessageTypeSetScaleCodeRsp:
                                m_bCanExit = true;
                                // The status text is converted inside the call, so a bad value
                                // throws before any event.
                                var setScaleCodeRsp = (SetScaleCodeRespStatus)Enum.Parse(typeof(SetScaleCodeRespStatus),GetXmlNodeValue(strMessage, "Status"));
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeSetScaleCodeRsp, setScaleCodeRsp);
                                break;

                            case K700MessageType.K700MessageTypeGetScreenInputRsp:
                                m_bCanExit = true;
                                var sIfm = ScreenInputFromMeter.FromXml(strMessage);
                                if (driverEvent != null)
                                    driverEvent(K700DriverEventType.EventTypeGetScreenInputRsp, sIfm);
                                break;

                            default:
                                break;
                        }
                    }
                    else
                    {
                        // A message whose Cmd is missing or not listed in GetMessageType is
                        // reported as a general error rather than dropped.
                        meterCommandResult.error = true;
                        meterCommandResult.errorType = K700ErrorTypes.ErrorGeneralError;
                        meterCommandResult.description = "Bad Message Type";
                        if (driverEvent != null)
                            driverEvent(K700DriverEventType.EventTypeGeneralError, meterCommandResult);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from parsing, such as int.Parse, double.Parse or Enum.Parse on a
                // bad field, lands here, so one malformed message costs only that message.
                // m_bCanExit keeps whatever value the case had set before the exception.
                meterCommandResult.error = true;
                meterCommandResult.errorType = K700ErrorTypes.ErrorGeneralError;
                meterCommandResult.description = ex.Message;
                if (driverEvent != null)
                    driverEvent(K700DriverEventType.EventTypeGeneralError, meterCommandResult);
            }
        }

        private void SendFileACK(object obj)
        {
            // Unpacks a GetFileRecord passed as object and sends the same status-0 acknowledgement
            // that the GetFileResp case sends inline.
            var objFileRecord = (GetFileRecord)obj;
            GetFileACK(objFileRecord.TotalChunk, objFileRecord.CurrentChunk, 0);
        }

        /// <summary>
        /// Get message type of received message
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private K700MessageType GetMessageType(string message)
        {
            try
            {
                // Cmd is a direct child of the root. A missing Cmd or an unparseable message
                // yields an empty string, which falls to the Unknown default, and matching is
                // exact and case-sensitive.
                var cmd = GetXmlNodeValue(message, "Cmd");
                switch (cmd)
                {
                    case "MeterStatus":
                        return K700MessageType.K700MessageTypeMeterStatus;

                    case "FundsReport":
                        return K700MessageType.K700MessageTypeFundsReport;

                    case "AccountBalance":
                        return K700MessageType.K700MessageTypeAccountBalance;

                    case "RefillReceipt":
                        return K700MessageType.K700MessageTypeRefillReceipt;

                    case "MeterInfo":
                        return K700MessageType.K700MessageTypeMeterInfo;

                    case "MeterConfig":
                        return K700MessageType.K700MessageTypeMeterConfig;

                    case "UpdatesAvailable":
                        return K700MessageType.K700MessageTypeUpdatesAvailable;

                    case "InstallComplete":
                        return K700MessageType.K700MessageTypeInstallComplete;

                    case "FtpStatus":
                        return K700MessageType.K700MessageTypeFtpStatus;

                    case "DownloadFileReply":
                        return K700MessageType.K700MessageTypeDownloadFileReply;

                    case "MessageError":
                        return K700MessageType.K700MessageTypeMessageError;

                    // Several wire names differ from the enum names; for example,
                    // AllFilesDownloaded maps to DownloadStatus and ProxyFeature to FeatureCode. A
                    // new message needs a case here and a matching one in ReceiveProxyMessage.
                    case "AllFilesDownloaded":
                        return K700MessageType.K700MessageTypeDownloadStatus;

                    case "ProxyFeature":
                        return K700MessageType.K700MessageTypeFeatureCode;

                    case "ReqPresetListRsp":
                        return K700MessageType.K700MessageTypePresetList;

                    case "GetPresetInfoRsp":
                        return K700MessageType.K700MessageTypePresetInfo;

                    case "GetWHRsp":
                        return K700MessageType.K700MessageTypeWHRes;

                    case "SetFundsInfoRsp":
                        return K700MessageType.K700MessageTypeFundsInfoResp;

                    case "SetTimeRsp":
                        return K700MessageType.K700MessageTypeSetTimeResp;

                    case "SelectAdRsp":
                        return K700MessageType.K700MessageTypeSelectAdResp;

                    case "SelectInscRsp":
                        return K700MessageType.K700MessageTypeSelectInscriptionResp;

                    case "GetRefillReportRsp":
                        return K700MessageType.K700MessageTypeRefillReport;

                    case "GetAccountReportRsp":
                        return K700MessageType.K700MessageTypeGetAccountReport;

                    case "SetPresetRsp":
                        return K700MessageType.K700MessageTypeSetPresetResp;

                    case "StorePresetRsp":
                        return K700MessageType.K700MessageTypeStorePresetResp;

                    case "EnablePresetsRsp":
                        return K700MessageType.K700MessageTypeEnablePresetResp;

                    case "ScaleResetRsp":
                        return K700MessageType.K700MessageTypeResetScaleResp;

                    case "SetDateRsp":
                        return K700MessageType.K700MessageTypeSetDateResp;

                    case "SetPostageRsp":
                        return K700MessageType.K700MessageTypeSetPostage;

                    case "ScaleStatus":
                        return K700MessageType.K700MessageTypeReportScaleStatus;

                    case "MeterDate":
                        return K700MessageType.K700MessageTypeReportDate;

                    case "FileDnldSetting":
                        return K700MessageType.K700MessageTypeFileDownloadSetting;

                    case "SetWHRsp":
                        return K700MessageType.K700MessageTypeSetWHResp;

                    case "GetFileRsp":
                        return K700MessageType.K700MessageTypeGetFileResp;

                    case "ReqAdListRsp":
                        return K700MessageType.K700MessageTypeRequestAdList;
                    case "ReqInscListRsp":
                        return K700MessageType.K700MessageTypeRequestIncList;
                    case "ReqTextAdListRsp":
                        return K700MessageType.K700MessageTypeRequestTextAdList;
                    case "GetGraphicInfoRsp":
                        return K700MessageType.K700MessageTypeGetGraphicsInfo;
                    case "ScreenLangList":
                        return K700MessageType.K700MessageTypeLanguageList;
                    case "SelectScreenLangRsp":
                        return K700MessageType.K700MessageTypeSelectScreenLangRsp;
                    case "CurRefillAmt":
                        return K700MessageType.K700MessageTypeCurrentRefillAmount;

                    case "UpdateTime":
                        return K700MessageType.K700MessageTypeUpdateTime;

                    case "ConfirmTime":
                        return K700MessageType.K700MessageTypeConfirmTime;

                    case "SetOOBTimeRsp":
                        return K700MessageType.K700MessageTypeSetOOBTimeRsp;

                    case "SetScaleCodeRsp":
                        return K700MessageType.K700MessageTypeSetScaleCodeRsp;

                    case "GetScreenInputRsp":
                        return K700MessageType.K700MessageTypeGetScreenInputRsp;

                    default:
                        return K700MessageType.K700MessageTypeUnknown;
                }
            }
            catch
            {
                return K700MessageType.K700MessageTypeUnknown;
            }
        }

        /// <summary>
        /// Trim double ?xml at ?xml
        /// </summary>
        /// <param name="message"></param>
        /// <remarks></remarks>
        private string TrimMessage(string message)
        {
            // Returns only the first message's root element. Everything after the first closing
            // </MeterToPcHostMsg> is cut, so two documents joined together parse as the first one.
            // The XML declaration is also dropped because only the root's OuterXml is returned.
            var strMessage = "";

            try
            {
                // define node result
                var strLocator = "</MeterToPcHostMsg>";

                // instantiate document
                var xmlDoc = new XmlDocument();

                // If loading fails, the empty catch lets the finally block run with no document
                // element. Reading OuterXml then throws, the outer catch swallows it, and the
                // method returns an empty string.
                try
                {
                    // find index 
                    var iPos = message.IndexOf(strLocator);
                    // The iPos > 0 test also skips the cut when the locator is absent, where
                    // IndexOf gives -1; LoadXml then sees the whole text.
                    if (iPos > 0)
                        message = message.Substring(0, iPos + strLocator.Length);

                    // load message into document
                    xmlDoc.LoadXml(message);
                }
                catch (Exception)
                {

                }
                finally
                {
                    // load document into root element
                    var rootElement = xmlDoc.DocumentElement;

                    // get xml element node text
                    strMessage = rootElement.OuterXml;
                }
            }
            catch
            {
            }

            // return result
            return strMessage;
        }

        /// <summary>
        /// Get node value from XML string
        /// </summary>
        /// <param name="xmlString"></param>
        /// <param name="elementName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        internal string GetXmlNodeValue(string xmlString, string elementName)
        {
            // Returns the inner text of the first node that matches elementName as an XPath
            // relative to the root. A missing node or an unparseable string ends in the catch and
            // returns an empty string, so callers cannot tell a missing element from an empty one.
            // Example: for "File/Status" the text of Status under the first File child is
            // returned.
            var nodeValue = "";

            // create new xml document
            var xmlDoc = new XmlDocument();

            try
            {
                // load document's xml 
                xmlDoc.LoadXml(xmlString);

                // create xml element object
                var rootElement = xmlDoc.DocumentElement;

                // select desired node
                var selectedNode = rootElement.SelectSingleNode(elementName);

                // map node text to result
                nodeValue = selectedNode.InnerText;

            }
            catch (Exception e)
            {
                if (messageLogging)
                    dm.AddMessage(DriverMessages.GetResource(Resources.Error_GetXmlNodeValue, e.Message));
            }

            return nodeValue;
        }

        internal string GetXmlNodeAttributeValue(string xmlString, string elementName, string attributeName)
        {
            // Same lookup as GetXmlNodeValue, but it returns an attribute of the node; a missing
            // node or attribute also yields an empty string.
            var nodeValue = "";

            // create new xml document
            var xmlDoc = new XmlDocument();

            try
            {
                // load document's xml 
                xmlDoc.LoadXml(xmlString);

                // create xml element object
                var rootElement = xmlDoc.DocumentElement;

                // select desired node
                var selectedNode = rootElement.SelectSingleNode(elementName);

                // map node attribute to result
                nodeValue = selectedNode.Attributes[attributeName].Value;

            }
            catch (Exception e)
            {
                if (messageLogging)
                    dm.AddMessage(DriverMessages.GetResource(Resources.Error_GetXmlNodeValue, e.Message));
            }

            return nodeValue;
        }

        /// <summary>
        /// Get multiple nodes from xml string
        /// </summary>
        /// <param name="xmlString"></param>
        /// <param name="elementName"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private ArrayList GetMultipleXmlNodes(string xmlString, string elementName)
        {
            // Collects the inner text of every node matching the relative XPath, in document
            // order; a parse failure gives an empty list rather than null.
            var nodeValues = new ArrayList();

            try
            {
                // create new xml document
                var xmlDoc = new XmlDocument();

                // load document's xml 
                xmlDoc.LoadXml(xmlString);

                // create xml element object
                var rootElement = xmlDoc.DocumentElement;

                // select node list
                var selectedNodes = rootElement.SelectNodes(elementName);

                // iterate through node items
                foreach (XmlNode xn in selectedNodes)
                {
                    nodeValues.Add(xn.InnerText);
                }
            }
            catch (Exception)
            {
            }
            return nodeValues;
        }

        /// <summary>
        /// Set node value on XML string
        /// </summary>
        /// <param name="xmlString"></param>
        /// <param name="elementName"></param>
        /// <param name="xmlValue"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string SetXmlValue(string xmlString, string elementName, string xmlValue)
        {
            // Loads the template, writes xmlValue as the text of the first matching element and
            // returns the root's OuterXml, which omits any XML declaration the template had.
            // Setting InnerText replaces any child elements and escapes special characters. A
            // missing element or an unparseable template gives an empty string, which makes any
            // chained SetXmlValue call on it return empty as well.
            var xmlOutString = "";

            // created new xml document
            var xmlDoc = new XmlDocument();

            try
            {
                // load document's xml 
                xmlDoc.LoadXml(xmlString);

                // create xml element node
                var rootElement = xmlDoc.DocumentElement;

                // select desired node
                var selectedNode = rootElement.SelectSingleNode(elementName);

                // set node values
                selectedNode.InnerText = xmlValue;

                // map result
                xmlOutString = rootElement.OuterXml;
            }
            catch (Exception e)
            {
                if (messageLogging)
                    dm.AddMessage(DriverMessages.GetResource(Resources.Error_SetXmlValue, e.Message));
            }

            //return result
            return xmlOutString;
        }

        /// <summary>
        /// Check if rate program has been aplied
        /// </summary>
        /// <returns>True or false</returns>
        /// <remarks></remarks>
        public bool CheckPendingRates()
        {
            // Returns true as soon as any rate module is inactive, and false for an empty list.
            // Example: modules active, inactive, active return true at the second.
            foreach (RateModule module in meterConfig.rateModules)
            {
                if (module.active == false)
                    return true;
            }

            return false;
        }

        #endregion

        #region K700 Driver Event Properties

        /// <summary>
        /// Account Report Property
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public AccountReport K700AccountReport
        {
            get { return accountReport; }

            set
            {
                // Each assignment raises the AccountReport event, even when the same object is
                // assigned again.
                accountReport = value;
                if (null != driverEvent)
                {
                    driverEvent(K700DriverEventType.EventTypeAccountReport, accountReport);
                }
            }
        }

        /// <summary>
        /// K700 Out Of box property
        /// </summary>
        /// <value>True or false</value>
        /// <returns>True or false</returns>
        /// <remarks></remarks>
        public Boolean OutOfBoxComplete
        {
            get { return outOfBoxComplete; }

            set
            {
                // The first assignment always raises the event, and later ones only on change.
                // Example: starting from false, setting false raises once, setting false again
                // raises nothing, and setting true raises again.
                if (firstOutOfBoxStatus || value != outOfBoxComplete)
                {
                    firstOutOfBoxStatus = false;

                    outOfBoxComplete = value;

                    if (driverEvent != null)
                        driverEvent(K700DriverEventType.EventTypeOutOfBoxComplete, outOfBoxComplete);
                }
            }
        }

        /// <summary>
        /// Usb Connection Property
        /// </summary>
        /// <value>True or false</value>
        /// <returns>True or false</returns>
        /// <remarks></remarks>
        public Boolean UsbConnection
        {
            get{return usbConnection;}

            set
            {
                lockObject = new Object();

                lock (lockObject)
                {
                    // Every assignment raises the USB event, even when the value is unchanged,
                    // because the new value is never compared with the old one.
                    usbConnection = value;

                    if (driverEvent != null)
                        driverEvent(K700DriverEventType.EventTypeUSBConnection, usbConnection);

                    //clear meterstatus                    
                    if (!usbConnection)
                    {
                        // Going down replaces the status with a fresh not-connected object whose
                        // warnings are null, unlike the empty list the constructor sets.
                        // K700MeterStatus then raises a second event, the MeterStatus one, after
                        // the USB event.
                        var meterStatus = new MeterStatus();
                        meterStatus.status = K700StatusEnum.MeterNotConnected;
                        meterStatus.description = Resources.Error_MeterNotConnected;
                        meterStatus.warnings = null;

                        K700MeterStatus = meterStatus;
                    }
                }
            }
        }

        /// <summary>
        /// MeterStatus property
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public MeterStatus K700MeterStatus
        {
            get { return meterStatus; }

            set
            {
                // Subscribers receive the stored object itself; SendMessageToMeter changes that
                // same object in place and raises the event without going through this setter.
                meterStatus = value;
                if (driverEvent != null)
                    driverEvent(K700DriverEventType.EventTypeMeterStatus, meterStatus);
            }
        }

        /// <summary>
        /// Meterbalances property
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public MeterBalances K700MeterBalances
        {
            get { return meterBalances; }

            set
            {
                // Receives only AccountBalance results; refill receipts go to
                // K700MeterBalabceRefillReceipt instead.
                meterBalances = value;

                if (driverEvent != null)
                    driverEvent(K700DriverEventType.EventTypeMeterBalances, meterBalances);
            }
        }

        /// <summary>
        /// Stores and reports the balances from a successful refill receipt, including the new
        /// postage and the refill amount; the value is null until the first receipt arrives.
        /// </summary>
        public MeterBalances K700MeterBalabceRefillReceipt
        {
            get { return meterBalancesRefillReceipt; }

            set
            {
                meterBalancesRefillReceipt = value;               

                if (driverEvent != null)
                    driverEvent(K700DriverEventType.EventTypeRefillReceipt, meterBalancesRefillReceipt);
            }
        }

        /// <summary>
        /// FundsReport property
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public FundsReport K700MeterFundsReport
        {
            get { return fundsReport; }

            set
            {
                // Each FundsReport reply assigns here, replacing the previous report and raising
                // the event.
                fundsReport = value;

                if (driverEvent != null)
                    driverEvent(K700DriverEventType.EventTypeFundsReport, fundsReport);
            }
        }

        /// <summary>
        /// MeterConfig property
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public MeterConfig K700MeterConfig
        {
            get { return meterConfig; }

            set
            {
                // Replacing the config changes which rate modules CheckPendingRates inspects.
                meterConfig = value;

                if (driverEvent != null)
                    driverEvent(K700DriverEventType.EventTypeMeterConfig, meterConfig);
            }
        }

        /// <summary>
        /// MeterInfo property
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public MeterInfo K700MeterInfo
        {
            get { return meterInfo; }

            set
            {
                // Replacing meterInfo changes the separator used by every command that sends an
                // amount and by every later amount parse.
                meterInfo = value;

                if (driverEvent != null)
                    driverEvent(K700DriverEventType.EventTypeMeterInfo, meterInfo);
            }
        }

        /// <summary>
        /// MeterUpdates property
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public MeterUpdates K700MeterUpdates
        {
            get { return meterUpdates; }

            set
            {
                // Receives the whole update object from an UpdatesAvailable reply, replacing the
                // empty list set by GetUpdates.
                meterUpdates = value;

                if (driverEvent != null)
                    driverEvent(K700DriverEventType.EventTypeAvailableUpdates, meterUpdates);
            }
        }

        #endregion
    }
}
