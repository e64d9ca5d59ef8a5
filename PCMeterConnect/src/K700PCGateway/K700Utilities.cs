using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using System.Text.RegularExpressions;

using System.Runtime.InteropServices;

using Microsoft.Win32;

using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.Core.Modules;
using ELDALIA.K700.UI.K700PCGateway;
using ELDALIA.K700.MeterInterface;
using ELDALIA.AutoUpdateInstaller;
using Properties = ELDALIA.K700.UI.Properties;

namespace K700PCGateway
{
	/// <summary>
	/// Description of K700Utilities.
	/// </summary>
    public class K700Utilities
    {
        #region Constants
        /// <summary>
        /// Passed as the target window handle by the parameterless SendMessage() below.
        /// </summary>
        internal const int HWND_BROADCAST = -1;
        private const int MAX_PATH = 260;
        private const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019; 
        #endregion

        #region declared variables
        public static Label tabLabel;
        /// <summary>
        /// Per-meter settings read from the PCN binary file by GetConfigInfo. It stays null until
        /// that call succeeds, and the demo path properties, LaunchUserGuide, PrintPDFDocument,
        /// CreateShortcutForUserGuide and UpdatePCNFileForNewLanguage all dereference it.
        /// </summary>
        public static PCNSettings objSetting;
        /// <summary>
        /// Backing field for OperationInProgress. Write through the property so that
        /// OpInProgressEvent fires; assigning the field directly raises nothing.
        /// </summary>
        private static bool operationInProgress = false;
        /// <summary>
        /// Current step of the start-up query chain. A USB connect or disconnect resets it to the
        /// feature-code step, each matching reply in OnDriverEventSafeThread moves it on one step,
        /// and QueryMeter reads it to pick the request to send. The status step's reply sets it to
        /// queryMeterDone, for which QueryMeter starts nothing.
        /// </summary>
        private static QueryMeterOnStartupStep queryMeterOnStartup = QueryMeterOnStartupStep.queryMeterFeatureCode;

        /// <summary>
        /// Lock taken by WriteMessage so that log appends from the UI thread and from query threads
        /// don't interleave. OnDriverEvent and OnDriverEventSafeThread have a parameter of the same
        /// name that hides this field inside them.
        /// </summary>
        internal static object obj = new object();

        internal static bool pcUpdatesAvailable = false;
        internal static bool restartAfterPCUpdate = false;
        /// <summary>
        /// Cleared by OnDriverEventSafeThread on the first driver event that is neither a
        /// product-config change nor a refill-receipt balance; nothing in this class sets it to
        /// true.
        /// </summary>
        internal static bool configuredFeaturesAfterInstallComplete = false;

        /// <summary>
        /// Backing field for MeterInitiatedPCSoftwareUpdate; as with operationInProgress, change it
        /// through the property so that its event is raised.
        /// </summary>
        private static bool meterInitiatedPCSoftwareUpdate = false;

        /// <summary>
        /// Read from the resources once, when the class is first initialized, so it keeps the text
        /// for the UI culture active at that moment; CheckMeterReady reads the same resource again
        /// on each call.
        /// </summary>
        internal static string MeterBusyMessage = Properties.Resources.Infor_MeterBusyMessage;

        /// <summary>
        /// OnlyToString makes GetCurrencyString leave out the currency symbol; All adds it on
        /// whichever side the meter's settings name.
        /// </summary>
        public enum CurrencyStringFormat { All, OnlyToString };
        /// <summary>
        /// NoSeparator makes GetCurrencyExt return only the zeros; All puts the meter's decimal
        /// separator in front of them.
        /// </summary>
        public enum CurrencyExtFormat { All, NoSeparator };

        public static bool bDoWeNeedtoBringupUI = false;
        
        internal static Dictionary<string, MyMeterPanel.ADGraphics> graphicsList = new Dictionary<string, MyMeterPanel.ADGraphics>();

        /// <summary>
        /// Set by ConnectPBServices only when a server check fails, to that server's
        /// ProxyAuthenticationRequired flag; a successful run leaves the earlier value in place.
        /// </summary>
        internal static bool bProxyAuthenticationRequired = false;

        internal static bool bUserGuideShortcutOnDesktop = false;

        internal static int iOOBICInputUserNamePasswordCount = 0;
        /// <summary>
        /// Also set to true by readConfigFile when it consumes the UI language file.
        /// </summary>
        internal static bool bIsShown_OOBCIC = false;//Indicates whethe the OOB Customer Information Collection window is launched
        /// <summary>
        /// Full path of the PCN binary chosen by GetConfigInfo. UpdateBinary writes back to this
        /// path, and it does nothing until the path names an existing file.
        /// </summary>
        internal static string PCNBinFileName = String.Empty;

        /// <summary>
        /// Set on each USB connect. The next meter status change whose protocol version passes
        /// CheckProtocolVersion pushes the HTTPAndUSB download method and clears the flag; while
        /// the version fails, the flag stays set and later status changes try again.
        /// </summary>
        internal static bool bIsDownloadSettingRequired = false;
        internal static string TempRefillPostageAmount = string.Empty;
        internal static bool bIsReOpen = false;

        /// <summary>
        /// Holds the Settings error code of the last failed network or proxy check in this class.
        /// The checks assign it only on failure and don't reset it on success, so read it right
        /// after a check returns false.
        /// </summary>
        internal static string CICErrorCode = string.Empty; 

        #endregion

        #region Dll Imports
        /// <summary>
        /// Win32 call used by CheckInternetConnectedState; the flags it writes back are not
        /// examined there.
        /// </summary>
        [DllImport("wininet.dll")]
        public static extern bool InternetGetConnectedState(ref int lpdwflags, int dwReserved);

        /// <summary>
        /// Declared with a void return, so whatever the window procedures answer is dropped.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern void SendMessage(int hWnd, uint msg, int wParam, int lParam);

        /// <summary>
        /// Returns the same message number for the same string in every process, so separate
        /// instances of this program agree on the number without exchanging it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint RegisterWindowMessage(string messageString);

        [DllImport("shfolder.dll", CharSet=CharSet.Auto)]
        private static extern int SHGetFolderPath(IntPtr hwndOwner,
        int nFolder, IntPtr hToken, int dwFlags,
        System.Text.StringBuilder lpszPath); 
        #endregion

        #region Generic Events, Delegates and properties
        
        /// <summary>
        /// Raised by the OutofBoxComplete setter with the saved flag, and on USB disconnect with
        /// the stored value.
        /// </summary>
        public static event YesNo OutofBoxCompleted;
        /// <summary>
        /// Raised by the OperationInProgress setter, and only when the value actually changes.
        /// </summary>
        public static event YesNo OpInProgressEvent;
        /// <summary>
        /// Raised by the MeterInitiatedPCSoftwareUpdate setter, and only when the value changes.
        /// </summary>
        public static event YesNo MeterInitiatedPCSoftwareUpdateEvent;

        /// <summary>
        /// Raised on every read of InternetConnected, whether or not the state changed, and by
        /// RaiseInternetConnectionChanged.
        /// </summary>
        public static event YesNo InternetConnectionChanged;   
        /// <summary>
        /// Raised from the e_USBConnectionState case with the new link state; on connect it fires
        /// before the start-up query chain begins.
        /// </summary>
        public static event YesNo USBConnectionEvent;
        public static  event YesNo FileDownloadErrorEvent;


        /// <summary>
        /// The events from here down are raised from OnDriverEventSafeThread, so their handlers run
        /// on the UI thread. Each one receives the driver payload cast to the type in its
        /// signature, and a handler that throws is caught and logged there.
        /// </summary>
        public static event MeterStatusEventHandler MeterStatusEvent;
        /// <summary>
        /// Receives the same MeterStatus object as MeterStatusEvent, right after it.
        /// </summary>
        public static event MeterStatusEventHandler MeterStatusForDialogsEvent;
        public static event AccountBalancesEventHandler AccountBalancesEvent;
        /// <summary>
        /// Raised for the refill-receipt balance event, which, unlike the plain balance event, does
        /// not clear configuredFeaturesAfterInstallComplete.
        /// </summary>
        public static event AccountBalancesEventHandler RefillReceiptEvent;
        public static event MeterInfoEventHandler MeterInfoEvent;
        public static event MeterConfigEventHandler MeterConfigEvent;
        public static event AvailableUpdatesEventHandler UpdatesAvailable;
        public static event OverallEventHandler<FundsReport> FundsReportEvent;
        public static event MeterExceptionEventHandler MeterExceptionEvent;
        /// <summary>
        /// Raised only when an internet-state event arrives while InternetConnected reads true, the
        /// USB link is up, and the meter is neither asleep nor in deep sleep; the payload is the
        /// driver's MeterCommandResult.
        /// </summary>
        public static event ServerExceptionEventHandler ServerExceptionEvent;
        public static event InstallCompleteEventHandler InstallCompleteEvent;
        /// <summary>
        /// Receives a resource text with the file number and file count filled in, plus the
        /// driver's status flag.
        /// </summary>
        public static event UpdateStatus FtpStatus;
        /// <summary>
        /// Receives a resource text with the file name and a whole-number percent filled in, plus
        /// the driver's status flag.
        /// </summary>
        public static event UpdateStatus FileTransferStatus;
        /// <summary>
        /// Raised with the meter's feature reply, or with ConfiguredFeatures.rates when a proxy
        /// error arrives at the feature-code step.
        /// </summary>
        public static event MeterConfiguredFeaturesEventHandler MeterConfiguredFeatures;
        public static event OverallEventHandler<K700PresetLst> PresetListEvent;
        public static event OverallEventHandler<K700PresetInfo> PresetInfoEvent;
        public static event OverallEventHandler<WeightHolderStatus> WeightHolderEvent;
        public static event OverallEventHandler<K700FundsInfoStatus> SetFundsInfoResultEvent;
        public static event OverallEventHandler<K700SetTimeStatus> SetTimeResultEvent;
        public static event OverallEventHandler<K700AdInscriptionStatus> SelectAdRespEvent;
        public static event OverallEventHandler<K700AdInscriptionStatus> SelectInscriptionRespEvent;
        public static event OverallEventHandler<RefillReport> RefillReportEvent;
        public static event OverallEventHandler<AccountReport> AccountReportEvent;
        public static event OverallEventHandler<K700SetPresetStatus> SetPrestRespEvent;
        public static event OverallEventHandler<K700StorePresetStatus> StorePresetRespEvent;
        public static event OverallEventHandler<K700EnablePresetStatus> EnablePresetRespEvent;
        public static event OverallEventHandler<SetPostageStatus> SetPostageRespEvent;
        public static event OverallEventHandler<SetDateResp> SetDateRespEvent;
        public static event OverallEventHandler<ScaleResetStatus> ResetScaleEvent;
        public static event OverallEventHandler<MeterScale> ReportScaleEvent;
        public static event OverallEventHandler<MeterDate> ReportMeterDateEvent;
        public static event OverallEventHandler<K700DownloadMethod> FileDownloadSettingEvent;
        public static event OverallEventHandler<SetWHStatus> SetWeightHolderRespEvent;
        public static event OverallEventHandler<GetFileRecord> GetFileResp;
        public static event OverallEventHandler<AdList> EventGetAdList;
        public static event OverallEventHandler<InscriptionList> EventGetInscriptionList;
        public static event OverallEventHandler<TextAdList> EventGetTextAdList;
        public static event OverallEventHandler<GraphicsInfo> EventGetGraphicsInfo;
        public static event OverallEventHandler<LanguageList> EventLanguageList;
        public static event OverallEventHandler<LanguageStatus> EventSelectScreenLanguage;
        public static event OverallEventHandler<string> EventCurrentRefillAmount; 
        public static event OverallEventHandler<UpdatedTimeFromMeter> EventUpdateTime;
        public static event OverallEventHandler<string> EventConfirmTime;
        public static event OverallEventHandler<SetOOBTimeRsp> EventSetOOBTimeRsp;
        public static event OverallEventHandler<SetScaleCodeRespStatus> EventSetScaleCodeRsp;
        public static event OverallEventHandler<ScreenInputFromMeter> EventGetScreenInputRsp;
        public static event OverallEventHandler<MeterCommandResult> EventUSBReadWrite;

		//Add new event to change username label from main form.
		public static event tabChange tabChanged;
		
        //Configuration information object
        internal static Program mainProgram;
        /// <summary>
        /// Created by ConnectToMeter and set to null by DisconnnectFromMeter. The request wrappers
        /// and the meter properties use it without a null check, so they may only run while a
        /// driver exists; OnDriverEvent and ReleaseMeter do check it.
        /// </summary>
        internal static K700Driver k700Driver;
        /// <summary>
        /// Settings persisted to the MailStation XML file. readConfigFile fills it, or builds it
        /// from defaults when the file can't be read, and UpdateConfigInfo writes it back after
        /// changes.
        /// </summary>
        internal static ConfigInfo configInfo;
        /// <summary>
        /// Supported-meter list rebuilt by GetPCNList. Entry PCNs are stored upper-case, which is
        /// why the lookups compare against meterPCN.ToUpper().
        /// </summary>
        public static List<PCNInfoList> SupportPCNlist;
        /// <summary>
        /// Filled by GetSupportLocationList from the scale-code XML that belongs to the meter's
        /// PCN.
        /// </summary>
        public static List<SupportLocation> SupportLocationList;

        /// <summary>
        /// Message number from RegisterWindowMessage(). It stays zero until that method runs, so
        /// SendMessage() depends on it being called first.
        /// </summary>
        internal static uint windowMessageNumber;
        internal static bool RebootInProgress;

        /// <summary>
        /// Reports whether another copy of the program is running and, as a side effect, does
        /// start-up loading: it fixes appDataFolder, reads the configuration and loads the
        /// supported PCN list before counting processes. Example: if processes 100 (this one) and
        /// 200 share the configured name, numInstances is 2, processID is 200 and the result is
        /// true. With a single process the result is false, and only then is the logged-on user
        /// written into the saved configuration.
        /// </summary>
        internal static bool IsAppRunning(out int numInstances, out int processID)
        {
            try
            {
                Settings settings = new Settings();
                // The folder suffix is appended directly with no separator added here, and every
                // path built later in this class starts from this value.
                appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + settings.mailstationAssistantDataFolderSuffix;
                
                // Must come after appDataFolder is set, because readConfigFile builds its file
                // paths from ApplicationDataFolder.
                readConfigFile();
                
                GetPCNList();

                // The returned array includes this process too, so a lone instance gives a length
                // of 1.
                Process[] process = Process.GetProcessesByName(Settings.Default.ProcessesName);

                numInstances = process.Length;
                processID = 0;

                // More than one match means another instance exists; this instance then returns
                // without touching the saved configuration.
                if (process.Length > 1)
                {
                    int currentID = Process.GetCurrentProcess().Id;
                    foreach (Process proc in process)
                    {
                        // Skips this process so that processID names the other instance; when
                        // there are several others, the first one in the array is chosen.
                        if (proc != null && proc.Id != currentID)
                        {
                            processID = proc.Id;
                            break;
                        }
                    }

                    return true;
                }
                
                // Reached only by the first instance. UpdateConfigInfo can throw here, and that
                // exception leaves the method.
                configInfo.LoggedOnUser = Environment.UserName;
                UpdateConfigInfo();
                return false;
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Checks for the FileName_MAConfig file and then the FileName_ProxyConfig file in the
        /// program's start-up folder. On a miss it returns false with the missing file's name, so
        /// when both are absent only the first is reported; when both are present the name is empty
        /// and the result is true.
        /// </summary>
        internal static bool CheckForMailstationConfigFiles(out string fileName)
        {
            if (!File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + Settings.Default.FileName_MAConfig))
            {
                fileName = Settings.Default.FileName_MAConfig;
                return false;
            }
            if (!File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + Settings.Default.FileName_ProxyConfig))
            {
                fileName = Settings.Default.FileName_ProxyConfig;
                return false;
            }

            fileName = "";
            return true;
        }

        /// <summary>
        /// Makes sure the Log and Ftp folders exist under the application data folder, and keeps
        /// the message log within its size limit. It returns false only when creating one of the
        /// folders fails; a failed log rotation is ignored and still returns true.
        /// </summary>
        internal static bool CheckForMailstationFolders()
        {
            // Remembers the driver's message-logging state so it can be restored after the log
            // files are moved.
            bool K3Enabled = false;
            if (!Directory.Exists(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log))
            {
                try
                {
                    // A new folder gets an access rule that lets every account write to it.
                    DirectoryInfo folderInfo = Directory.CreateDirectory(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log);
                    DirectorySecurity folderSecurity = new DirectorySecurity(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log, AccessControlSections.Access);
                    // The rule from SetFullControlForEveryone is added to the Access section read
                    // from the new folder, and then written back with SetAccessControl.
                    folderSecurity.SetAccessRule(SetFullControlForEveryone());
                    folderInfo.SetAccessControl(folderSecurity);
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                try
                {
                    // The current message log and its single backup copy, both in the Log folder.
                    string logPath1 = ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log + Path.DirectorySeparatorChar + Settings.Default.FileName_K700MessagingTXT;
                    string logPath2 = ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log + Path.DirectorySeparatorChar + Settings.Default.FileName_K700MessagingTXTBackup;

                    FileInfo f = new FileInfo(logPath1);
                    if (f.Exists)
                    {
                        // MaxLogFileSize is in kilobytes: with a setting of 500, the log is
                        // rotated once it reaches 512000 bytes.
                        if (f.Length >= Settings.Default.MaxLogFileSize * 1024)
                        {
                            // The two logging switches are saved first so the finally block can
                            // restore exactly what was set.
                            bool bUserLog, bDebuglog;
                            bUserLog = ProxyResources.DATA_LOG_ENABLED;
                            bDebuglog = ProxyResources.DEBUG_LOG_ENABLED;
                            if (k700Driver != null)
                            {
                                K3Enabled = k700Driver.MessageLogging;
                            }
                            try
                            {
                                // All three logging paths are switched off before the files are
                                // deleted and moved, so no writer appends to a file in the middle
                                // of the move.
                                ProxyResources.DATA_LOG_ENABLED = false;
                                ProxyResources.DEBUG_LOG_ENABLED = false;
                                if (k700Driver != null)
                                {
                                    k700Driver.MessageLogging = false;
                                }
                                // A short pause lets a write already under way finish before the
                                // delete.
                                System.Threading.Thread.Sleep(20);
                                // The driver messages file is deleted outright, with no backup,
                                // whenever the main message log is rotated.
                                File.Delete(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log + Path.DirectorySeparatorChar + Settings.Default.FileName_K700DriveMessagesTXT);
                                // Moving a file fails when the target already exists, so the old
                                // backup is removed first and only one backup is kept.
                                if (File.Exists(logPath2))
                                {
                                    File.Delete(logPath2);
                                }
                                f.MoveTo(logPath2);
                            }
                            catch (Exception) { } 
                            finally 
                            { 
                                // Restored in finally, so logging comes back on even when the
                                // delete or move throws.
                                ProxyResources.DATA_LOG_ENABLED = bUserLog;
                                ProxyResources.DEBUG_LOG_ENABLED = bDebuglog;
                                if (k700Driver != null)
                                {
                                    k700Driver.MessageLogging = K3Enabled;
                                }
                            }
                        }
                    }
                }
                catch (Exception) { }
            }

            // The Ftp folder is created the same way; it is checked on every call, whether or not
            // the log folder already existed.
            if (!Directory.Exists(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Ftp))
            {
                try
                {
                    DirectoryInfo folderInfo = Directory.CreateDirectory(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Ftp);
                    DirectorySecurity folderSecurity = new DirectorySecurity(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Ftp, AccessControlSections.Access);
                    folderSecurity.SetAccessRule(SetFullControlForEveryone());
                    folderInfo.SetAccessControl(folderSecurity);
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Tells whether the low-ink notice was already shown today. The first call on a new
        /// calendar day returns false and stamps today as shown; later calls that day return true.
        /// Example: a notice last shown yesterday at 23:00 gives false and saves a new stamp, and a
        /// second call today gives true.
        /// </summary>
        internal static bool CheckInkAddDisplayed()
        {
            bool retVal;

            // Only the calendar dates are compared, so the time of day in the stored stamp has no
            // effect.
            DateTime dtNow = DateTime.Today;
            DateTime dtLast = configInfo.LastLowInkDisplay.Date;

            if (dtNow == dtLast)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
                // The stamp is changed in memory even if saving it fails, so the rest of this
                // session still treats the notice as shown.
                configInfo.LastLowInkDisplay = DateTime.Now;
                try
                {
                    UpdateConfigInfo();
                }
                catch
                { }
            }
            return retVal;
        }
        #endregion

        #region windows messaging 
        /// <summary>
        /// Registers the message name from settings. Run this before SendMessage(), which sends
        /// whatever number is stored.
        /// </summary>
        internal static void RegisterWindowMessage()
        {
            windowMessageNumber = RegisterWindowMessage(Settings.Default.MARegisterWindowMessage);
        }

        /// <summary>
        /// Broadcasts the registered message with both parameters set to zero, so the message
        /// number alone carries the meaning.
        /// </summary>
        internal static void SendMessage()
        {
            int fParam = 0; 
            int lParam = 0; 

            SendMessage(HWND_BROADCAST, windowMessageNumber, fParam, lParam);
        }
        #endregion

        #region Methods 

        internal static void CancelRetrieveFile()
        {
            k700Driver.CancelRetrieveFile();
        }

        /// <summary>
        /// Picks the PCN binary file for the connected meter and loads it into objSetting,
        /// returning true when the load yields an object. Any PCN whose first two characters are G
        /// and 9 is looked up as "G9XX"; an unknown PCN falls back to MADefault.Bin; a null PCN
        /// gives an empty file name. Example: "g912" becomes "G9XX", and that entry's bin file is
        /// used. An empty PCN, or a one-character PCN starting with G, makes the indexing throw;
        /// this is logged and returns false.
        /// </summary>
        internal static bool GetConfigInfo()
        {
            try
            {
                bool pcnFound = false;
                string strBinFileName = null;
                // Reads the meter info stored in the saved configuration, not the live driver
                // copy.
                string meterPCN = configInfo.MeterInfo.meterPcn;
                if (meterPCN != null)
                {
                    // The whole G9 family shares one entry in the supported list.
                    if (meterPCN.ToUpper()[0].Equals('G'))
                    {
                        if (meterPCN.ToUpper()[1].Equals('9'))
                        {
                            meterPCN = "G9XX";
                        }                        
                    }

                    // Stops at the first entry whose upper-case PCN matches.
                    if (SupportPCNlist != null && SupportPCNlist.Count > 0)
                    {                        
                        for (int i = 0; i < SupportPCNlist.Count; i++)
                        {
                            if (SupportPCNlist[i].MeterPCN.Equals(meterPCN.ToUpper()))
                            {
                                strBinFileName = SupportPCNlist[i].PCNBinFileName;
                                pcnFound = true;
                                break;
                            }
                        }
                    }

                    if (!pcnFound)
                    {
                        // Used when the PCN is not in the supported list, including when that list
                        // is empty or was never loaded.
                        strBinFileName = "MADefault.Bin";
                    }
                }
                else
                {
                    // With no PCN known, the path built below ends at the PCNS folder itself.
                    strBinFileName = string.Empty;
                }
                // Kept in PCNBinFileName so that UpdateBinary later writes back to the same file.
                PCNBinFileName = ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_PCNS + Path.DirectorySeparatorChar + strBinFileName;
                objSetting = PCNSettings.ReadFromBinary(PCNBinFileName);
                if (objSetting != null)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage("GetConfigInfo:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Uses the same PCN matching as GetConfigInfo but loads nothing: a G9 PCN matches the
        /// "G9XX" entry, a null PCN counts as supported, and a missing or empty list gives false.
        /// An empty PCN, or a one-character PCN starting with G, throws inside; this is logged and
        /// returns false.
        /// </summary>
        internal static bool IsPCNSupported(string meterPCN)
        {
            bool pcnFound = false;
            try
            {
                if (meterPCN != null)
                {
                    if (meterPCN.ToUpper()[0].Equals('G'))
                    {
                        if (meterPCN.ToUpper()[1].Equals('9'))
                        {
                            meterPCN = "G9XX";
                        }                        
                    }

                    if (SupportPCNlist != null && SupportPCNlist.Count > 0)
                    {            
                        for (int i = 0; i < SupportPCNlist.Count; i++)
                        {
                            if (SupportPCNlist[i].MeterPCN.Equals(meterPCN.ToUpper()))
                            {
                                pcnFound = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    pcnFound = true;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage("GetConfigInfo:" + ex.Message);
            }
            return pcnFound;
        }

        /// <summary>
        /// Calls PCNSettings.SaveBinary for the path chosen by GetConfigInfo, but only when a file
        /// already exists there, so this never creates the file. Errors are logged, not thrown.
        /// </summary>
        internal static void UpdateBinary()
        {
            try
            {
                string strBinFileName = PCNBinFileName;
                if (File.Exists(strBinFileName))
                {
                    PCNSettings.SaveBinary(strBinFileName);
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage("UpdateBinary:" + ex.Message);
            }
        }

        /// <summary>
        /// Reads the feature set stored in the configuration. OnDriverEventSafeThread updates it
        /// from the meter's feature reply, or sets it to rates on a proxy error at the first query
        /// step.
        /// </summary>
        internal static ConfiguredFeatures AppConfiguredFeature
        {
            get
            {
                return configInfo.ConfiguredMeterFeatures;
            }
        }

        /// <summary>
        /// Builds one allow rule that gives the world SID full control. The three-argument
        /// constructor sets no inheritance flags, so a rule added to a folder covers the folder
        /// itself and does not pass down to its contents.
        /// </summary>
        private static FileSystemAccessRule SetFullControlForEveryone()
        {
            // Create a new SID corresponding to the EVERYONE account.
            SecurityIdentifier id = new SecurityIdentifier(WellKnownSidType.WorldSid,null);

            // Now that we've created the SID, add it to the FileSystemAccessRule.
            FileSystemAccessRule acl = new FileSystemAccessRule (id,FileSystemRights.FullControl,AccessControlType.Allow);
            return acl;
        }

        /// <summary>
        /// Loads configInfo from the MailStation XML, then applies a one-shot UI language file if
        /// one exists. If the XML can't be opened or deserialized, the error is logged and a
        /// default configuration is built instead, so configInfo is not left null here. The
        /// language file's values override the loaded ones, and the file is deleted afterwards so
        /// they apply only once.
        /// </summary>
        private static void readConfigFile()
        {
            try
            {
                // Opened read-only; the using block closes it before the language step.
                using (FileStream myFile = File.Open(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FileName_MailStationXML, FileMode.Open, FileAccess.Read))
                {
                    System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(ConfigInfo));
                    configInfo = (ConfigInfo)ser.Deserialize(myFile);
                }
            }
            catch (Exception e)
            {
                WriteMessage(e.StackTrace + " - " + e.Message);
                configInfo = new ConfigInfo();
                configInfo.LastRefillAmount = 0.0;
                configInfo.OutOfBoxComplete = false;
                // A stamp far in the past, so the first CheckInkAddDisplayed call sees a different
                // day and returns false.
                configInfo.LastLowInkDisplay = DateTime.Parse("0001-01-01T00:00:00");
                configInfo.LoggedOnUser = Environment.UserName;
                // Defaults used until the meter reports: the rates feature set, the DM100 meter
                // type, and English for both languages.
                configInfo.ConfiguredMeterFeatures = ConfiguredFeatures.rates;
                configInfo.meterType = MeterTypes.DM100;
                configInfo.SetupLanguage = "en-US";
                configInfo.CurrentLanguage = "en-US";
            }

            try
            {
                string strLanguageXML = ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FileName_UILanguageXML;
                // The language file is optional; when it is absent, the loaded languages and meter
                // type stay as they are.
                if (File.Exists(strLanguageXML))
                {
                    System.Xml.XmlDocument LanguageXMLDoc = new System.Xml.XmlDocument();
                    LanguageXMLDoc.Load(strLanguageXML);

                    System.Xml.XmlNode LanguageXMLNode = LanguageXMLDoc.SelectSingleNode("/UILanguage/SelectLanguage");
                    if (LanguageXMLNode != null)
                    {
                        // The node text is a numeric culture identifier, turned here into a
                        // culture name such as "en-US". Text that isn't a number, or an unknown
                        // identifier, throws and ends the language step at this point.
                        int iLanguageID = Int32.Parse(LanguageXMLNode.InnerText);
                        configInfo.CurrentLanguage = System.Globalization.CultureInfo.GetCultureInfo(iLanguageID).Name;
                    }

                    LanguageXMLNode = LanguageXMLDoc.SelectSingleNode("/UILanguage/SetupLanguage");
                    if (LanguageXMLNode != null)
                    {
                        int iLanguageID = Int32.Parse(LanguageXMLNode.InnerText);
                        configInfo.SetupLanguage = System.Globalization.CultureInfo.GetCultureInfo(iLanguageID).Name;
                    }

                    LanguageXMLNode = LanguageXMLDoc.SelectSingleNode("/UILanguage/SelectProduct");
                    if (LanguageXMLNode != null)
                    {
                        // Enum.Parse matches the member name case-sensitively. An unknown name
                        // throws, which skips setting the flag and deleting the file, so the file
                        // is read again at the next start.
                        configInfo.meterType = (MeterTypes)System.Enum.Parse(typeof(MeterTypes), LanguageXMLNode.InnerText);
                    }
                    // Set only after every node present in the file was applied.
                    bIsShown_OOBCIC = true;
                    // Deleted after use so the language choice is applied on one start only.
                    File.Delete(strLanguageXML);    
                }
            }
            catch (Exception ex)
            {
                WriteMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds SupportPCNlist from the PCN list XML in the PCNS folder, with one entry per
        /// SupportMeter element. Child elements with other names are ignored, and missing ones
        /// leave the matching field null. The list is replaced before loading, so on any error it
        /// is left empty or holds only the entries added before the error; the error is only
        /// logged.
        /// </summary>
        internal static void GetPCNList()
        {
            try
            {
                SupportPCNlist = new List<PCNInfoList>();
                System.Xml.XmlDocument xmlPCNList = new System.Xml.XmlDocument();
                xmlPCNList.Load(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_PCNS + Path.DirectorySeparatorChar + Settings.Default.FileName_PCNList);
                
                System.Xml.XmlNodeList supportMeters = xmlPCNList.GetElementsByTagName("SupportMeter");
                foreach (System.Xml.XmlNode meterInfo in supportMeters)
                {
                    PCNInfoList pcnInfo = new PCNInfoList();
                    foreach (System.Xml.XmlNode node in meterInfo)
                    {
                        switch (node.Name)
                        {
                            case "MeterPCN":
                                // Stored upper-case so the lookups in GetConfigInfo,
                                // IsPCNSupported and GetSupportLocationList, which upper-case the
                                // meter's PCN, can compare exactly.
                                pcnInfo.MeterPCN = node.InnerText.ToUpper();
                                break;
                            case "PCNXMLFileName":
                                pcnInfo.PCNXmlFileName = node.InnerText;
                                break;
                            case "PCNBinFileName":
                                pcnInfo.PCNBinFileName = node.InnerText;
                                break;
                            case "ScaleCodeInfo":
                                pcnInfo.ScaleCodeInfo = node.InnerText;
                                break;
                        }
                    }
                    SupportPCNlist.Add(pcnInfo);
                }
            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the whole configInfo object to the MailStation XML, creating the data folder and
        /// the file with full access for every account when they are missing. Exceptions are
        /// rethrown, so callers that must not fail wrap this call themselves, as
        /// CheckInkAddDisplayed and LastRefillPostageAmount do.
        /// </summary>
        internal static void UpdateConfigInfo()
        {
            try
            {
                if (!Directory.Exists(ApplicationDataFolder))
                {
                    DirectoryInfo folderInfo = Directory.CreateDirectory(ApplicationDataFolder);
                    DirectorySecurity folderSecurity = new DirectorySecurity(ApplicationDataFolder, AccessControlSections.Access);
                    folderSecurity.SetAccessRule(SetFullControlForEveryone());
                    folderInfo.SetAccessControl(folderSecurity);
                }
                FileStream stream;
                if (!File.Exists(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FileName_MailStationXML))
                {
                    FileSecurity fileSecurity = new FileSecurity();
                    fileSecurity.SetAccessRule(SetFullControlForEveryone());
                    // The access rule is applied as the file is created; 5000 is the stream's
                    // buffer size in bytes.
                    stream = File.Create(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FileName_MailStationXML, 5000, FileOptions.None, fileSecurity);
                }
                else
                {
                    // Truncate empties the existing file, so a shorter document leaves no stale
                    // tail from the previous one.
                    stream = File.Open(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FileName_MailStationXML, FileMode.Truncate, FileAccess.Write);
                }
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(ConfigInfo));
                ser.Serialize(stream, configInfo);
                stream.Close();
                stream.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Meter Interface Methods

        /// <summary>
        /// Creates and starts a fresh driver, and returns true when the result of StartProxy has no
        /// error flag set. The folder and logging are set, and OnDriverEvent is subscribed, before
        /// StartProxy, so any events raised while it starts are routed.
        /// </summary>
        internal static bool ConnectToMeter()
        {
            k700Driver = new K700Driver();
            k700Driver.ApplicationDataFolder = ApplicationDataFolder;
            k700Driver.MessageLogging = true;
            k700Driver.DriverEvent += new DriverEventDelegate(OnDriverEvent);
            return !k700Driver.StartProxy().error;
        }
		
		internal static void MarshallProxyObject() {
			k700Driver.MarshallProxyObject();
		}

        /// <summary>
        /// Stops and disposes the driver and clears the field, after which OnDriverEvent drops any
        /// late callbacks; a second call does nothing.
        /// </summary>
        internal static void DisconnnectFromMeter()
        {
            if (k700Driver != null)
            {
                k700Driver.StopProxy();
                k700Driver.Dispose();
                k700Driver = null;
            }
        }

        /// <summary>
        /// True for sleep and deep sleep. It reads the live status from the driver, so a driver
        /// must exist.
        /// </summary>
        internal static bool CheckMeterSleeping()
        {
            if ((K700MeterStatus.status == K700StatusEnum.k700status_sleep) || (K700MeterStatus.status == K700StatusEnum.k700status_deepSleep))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for the locked status; it needs a driver, like CheckMeterSleeping.
        /// </summary>
        internal static bool CheckMeterLocked()
        {
            if (K700MeterStatus.status == K700StatusEnum.k700status_locked)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decides whether a command may be sent now. With the USB link down it returns false with
        /// the not-detected text. With the link up it returns true for ready, no status, not
        /// connected and the two out-of-box install states; false with the busy text when the meter
        /// is busy; and false with an empty message for any other status.
        /// </summary>
        internal static bool CheckMeterReadyUnableStatus(out string errorMessage)
        {
            errorMessage = "";
            if (USBConnection)
            {
                if (K700MeterStatus.status == K700StatusEnum.k700status_busy)
                {
                    errorMessage = Properties.Resources.Infor_MeterBusyMessage;
                }
                else if (K700MeterStatus.status == K700StatusEnum.k700status_ready ||
                   K700MeterStatus.status == K700StatusEnum.NoStatus ||
                   K700MeterStatus.status == K700StatusEnum.MeterNotConnected ||
                   K700MeterStatus.status == K700StatusEnum.OutOfBoxInstallSuccessful ||
                   K700MeterStatus.status == K700StatusEnum.OutOfBoxInstallComplete)
                {
                    return true;
                }
            }
            else
            {
                errorMessage = Properties.Resources.Error_MeterNotDetected;
            }

            return false;
        }

        internal static bool CheckMeterUnableStatus()
        {
            if (
                ((K700MeterStatus.status >= K700StatusEnum.InspectionRequired) && (K700MeterStatus.status <= K700StatusEnum.NeedWeight)))
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Shows the text for the current meter status in a modal Warning dialog, then disposes it.
        /// A status that GetStatusMessageText doesn't list leaves the second line null.
        /// </summary>
        internal static void PopupMeterUnableDialog()
        {
            Warning meterUnableDialog = new Warning(GetStatusMessageText((int)K700MeterStatus.status));
            meterUnableDialog.ShowDialog();
            meterUnableDialog.Dispose();
            meterUnableDialog = null;
        }

        /// <summary>
        /// Same as CheckMeterReadyUnableStatus, except that statuses from InspectionRequired to
        /// NeedWeight also count as ready. That range test relies on the numeric order of
        /// K700StatusEnum, so adding or reordering members there changes which statuses pass.
        /// </summary>
        internal static bool CheckMeterReady(out string errorMessage)
        {
            errorMessage = "";
            if (USBConnection)
            {
                if (K700MeterStatus.status == K700StatusEnum.k700status_busy)
                {
                    errorMessage = Properties.Resources.Infor_MeterBusyMessage;
                }
                else if (K700MeterStatus.status == K700StatusEnum.k700status_ready ||
                   K700MeterStatus.status == K700StatusEnum.NoStatus ||
                   K700MeterStatus.status == K700StatusEnum.MeterNotConnected ||
                   K700MeterStatus.status == K700StatusEnum.OutOfBoxInstallSuccessful ||
                   K700MeterStatus.status == K700StatusEnum.OutOfBoxInstallComplete)
                {
                    return true;
                }
                else if ((K700MeterStatus.status >= K700StatusEnum.InspectionRequired) && (K700MeterStatus.status <= K700StatusEnum.NeedWeight))
                {
                    return true;
                }
            }
            else
            {
                errorMessage = Properties.Resources.Error_MeterNotDetected;
            }

            return false;
        }

        /// <summary>
        /// The methods from here to GetScreenInput pass each request straight to k700Driver with
        /// the arguments unchanged, and none of them returns a result. The driver event switch
        /// below has a response case for many of them, such as e_GetPresetListResp.
        /// </summary>
        internal static void UnlockMeter(string lockCode)
        {
            k700Driver.UnlockMeter(lockCode);
        }

        internal static void GetLanguageList()
        {
            k700Driver.GetLanguageList();
        }

        internal static void GetMeterInfo()
        {
            k700Driver.GetMeterInfo();
        }

        /// <summary>
        /// Without an id this asks for the whole preset list; the overload below asks for one
        /// preset's details.
        /// </summary>
        internal static void GetMeterPreset()
        {
            k700Driver.GetMeterPresetList();
        }

        internal static void GetMeterPreset(string strPresetID)
        {
            k700Driver.GetMeterPresetInfo(strPresetID);
        }

        internal static void GetMeterConfig()
        {
            k700Driver.GetMeterConfig();
        }

        internal static void GetMeterStatus()
        {
            k700Driver.GetMeterStatus();
        }

        internal static void GetMeterFeatureCode()
        {
            k700Driver.GetMeterFeatureCode();
        }

        internal static void GetAccountBalances()
        {
            k700Driver.GetAccountBalances();
        }

        internal static void RefillMeter(double postageAmount)
        {
            k700Driver.RefillMeter(postageAmount);
        }

        internal static void ReportFunds()
        {
            k700Driver.ReportFunds();
        }

        internal static void RefillReceiptDone()
        {
            k700Driver.RefillReceiptDone();
        }

        internal static void CheckForUpdates()
        {
            k700Driver.CheckForUpdates();
        }

        internal static void GetFundsReport()
        {
            k700Driver.GetFundsReport();
        }


        internal static void GetUpdates(bool toggle)
        {
            k700Driver.GetUpdates(toggle);
        }

        internal static void RemoteKeyPress(string keyCode)
        {
            k700Driver.RemoteKeyPress(keyCode);
        }

        internal static void AcknowledgeWarning()
        {
            k700Driver.AcknowledgeWarning();
        }

        internal static void RebootMeter()
        {
            k700Driver.RebootMeter();
        }

        internal static void StartInkInstall()
        {
            k700Driver.StartInkInstall();
        }

        internal static void ConfirmInkCartridgeInstalled(bool toggle)
        {
            k700Driver.ConfirmInkCartridgeInstalled(toggle);
        }

        internal static void TestPatternOK(bool toggle)
        {
            k700Driver.TestPatternOK(toggle);
        }

        internal static void SetFundsInfo(double dLowValue, double dHighValue)
        {
            k700Driver.SetFundsInfo(dLowValue, dHighValue);
        }

        internal static void SetTime(string strTime, DateTime date)
        {
            k700Driver.SetTime(strTime, date);
        }

        internal static void SelectAd(int iID)
        {
            k700Driver.SelectAd(iID);
        }

        internal static void SelectInscription(int iID)
        {
            k700Driver.SelectInscription(iID);
        }

        internal static void GetRefillReport()
        {
            k700Driver.GetRefillReport();
        }

        internal static void GetAccountReport()
        {
            k700Driver.GetAccountReport();
        }

        internal static void SetPreset(int iID)
        {
            k700Driver.SetPreset(iID);
        }

        internal static void SelectLanguage(string strID)
        {
            k700Driver.SelectLanguage(strID);
        }

        internal static void StorePreset(int iID, string strName)
        {
            k700Driver.StorePreset(iID, strName);
        }

        /// <summary>
        /// Forwards to the driver's EnablePreset.
        /// </summary>
        internal static void EnablePrest(int iValue)
        {
            k700Driver.EnablePreset(iValue);
        }

        internal static void GetFile(int iType)
        {
            k700Driver.GetFile(iType);
        }

        internal static void ReportDate()
        {
            k700Driver.ReportDate();
        }

        internal static void ResetScale()
        {
            k700Driver.ResetScale();
        }

        internal static void ReportScaleStatus()
        {
            k700Driver.ReportScaleStatus();
        }

        internal static void SetPostage(double dPostage)
        {
            k700Driver.SetPostage(dPostage);
        }

        internal static void SetDate(string strDate)
        {
            k700Driver.SetDate(strDate);
        }

        /// <summary>
        /// Calls the driver's GetDownloadMethod; the e_FileDownloadMethodResp case below passes a
        /// K700DownloadMethod on to FileDownloadSettingEvent.
        /// </summary>
        internal static void GetFileDownloadSetting()
        {
            k700Driver.GetDownloadMethod();
        }

        /// <summary>
        /// Also called from the e_MSStateChange case, which always sends HTTPAndUSB.
        /// </summary>
        internal static void SetFileDownloadSetting(K700DownloadMethod downloadMethod)
        {
            k700Driver.SetDownloadMethod(downloadMethod);
        }

        internal static void SetWH(int iValue)
        {
            k700Driver.SetWH(iValue);
        }

        /// <summary>
        /// Acknowledges a chunk of a file transfer: the total chunk count, the chunk number
        /// received and a status code are passed through as given.
        /// </summary>
        internal static void GetFileACK(int iTotalChunck, int receivedChunck, int iStatus)
        {
            k700Driver.GetFileACK(iTotalChunck, receivedChunck, iStatus);
        }

        internal static void GetWHInfo()
        {
            k700Driver.GetWHInfo();
        }

        /// <summary>
        /// Chunk acknowledgement for the account report, with the same three values as GetFileACK.
        /// </summary>
        internal static void GetAccountReportResp(int iTotalChunk, int iReceivedChunkNumber, int iStatus)
        {
            k700Driver.GetAccountReportResp(iTotalChunk, iReceivedChunkNumber, iStatus);
        }

        internal static void GetAdList()
        {
            k700Driver.GetAdList();
        }

        internal static void GetIncList()
        {
            k700Driver.GetIncList();
        }

        /// <summary>
        /// Chunk acknowledgement for the inscription list, forwarded to the driver's
        /// GetInscListAck.
        /// </summary>
        internal static void GetIncListAck(int iTotalChunk, int iCurrentChunk, int iStatus)
        {
            k700Driver.GetInscListAck(iTotalChunk, iCurrentChunk, iStatus);
        }

        internal static void GetAdListAck(int iTotalChunk, int iCurrentChunk, int iStatus)
        {
            k700Driver.GetAdListAck(iTotalChunk, iCurrentChunk, iStatus);
        }

        internal static void GetTextAdList()
        {
            k700Driver.GetTextAdList();
        }

        internal static void GetGraphicsInfo(K700EnumGraphicsType type, string strID)
        {
            k700Driver.GetGraphicsInfo(type, strID);
        }

        /// <summary>
        /// Chunk acknowledgement for graphics data.
        /// </summary>
        internal static void GetGraphicsInfoAck(int iTotalChunk, int iReceivedChunkNumber, int iStatus)
        {
            k700Driver.GetGraphicsInfoAck(iTotalChunk, iReceivedChunkNumber, iStatus);
        }

        internal static void SendUpdateTimeResp(UpdateTimeRespStatus status)
        {
            k700Driver.SendUpdateTimeResp(status);
        }

        internal static void SetOOBTime(string time)
        {
            k700Driver.SetOOBTime(time);
        }

        internal static void SetScaleCode(int scaleCode)
        {
            k700Driver.SetScaleCode(scaleCode);
        }

        internal static void GetScreenInput()
        {
            k700Driver.GetScreenInput();
        }

        /// <summary>
        /// Driver callback, called on whatever thread the driver uses. It queues the event on the
        /// UI thread with BeginInvoke and returns without waiting. Events that arrive after
        /// DisconnnectFromMeter has cleared k700Driver are dropped, and if the call throws (for
        /// instance while mainProgram is still null), the event is lost without notice.
        /// </summary>
        private static void OnDriverEvent(K700DriverEventType eventType, Object obj)
        {
            if (k700Driver != null)
            {
                try
                {
                    // Wraps the UI-thread handler in the delegate type that BeginInvoke needs;
                    // eventType and obj are passed as the argument array.
                    safeEventThread safeThread = new safeEventThread(OnDriverEventSafeThread);
                    // Queued, not waited for: the meter link goes on reading, so a dialog that a handler opens gets the
                    // meter's next message.
                    mainProgram.BeginInvoke(safeThread, new object[] { eventType, obj });
                }
                catch (Exception ex) 
                {
                }
            }

        }

        /// <summary>
        /// Runs on the UI thread and turns each driver event into the matching static event,
        /// updating the start-up query step and the saved settings along the way. Any exception,
        /// from a payload cast or from a subscriber, is caught and logged at the end, so the
        /// remaining subscribers of that event are skipped but later events are still handled.
        /// </summary>
        private static void OnDriverEventSafeThread(K700DriverEventType eventType, Object obj)
        {
            try
            {
                // Any event other than a product-config change or a refill-receipt balance clears
                // the flag, before the switch runs.
                if (eventType != K700DriverEventType.e_ProductConfigChange && configuredFeaturesAfterInstallComplete &&
                    eventType != K700DriverEventType.e_RefillReceiptBalances)
                {
                    configuredFeaturesAfterInstallComplete = false;
                }
                switch (eventType)
                {
                    case K700DriverEventType.e_USBConnectionState:
                        // The payload of this event is the new link state.
                        bool usbConnected = (bool)obj;
                        // Reset on both connect and disconnect, so the next connection always
                        // starts the chain at the feature-code request.
                        queryMeterOnStartup = QueryMeterOnStartupStep.queryMeterFeatureCode;
                        if (usbConnected)
                        {
                            // Marks the download method to be pushed once the meter's status has
                            // been reported.
                            bIsDownloadSettingRequired = true;
                            if (USBConnectionEvent != null)
                            {
                                USBConnectionEvent(usbConnected);
                            }
                            // Starts the chain with the feature-code request on a background
                            // thread.
                            QueryMeter();
                        }
                        else
                        {
                            if (OutofBoxCompleted != null)
                            {
                                // On disconnect, subscribers receive the stored out-of-box flag
                                // before they learn that the link is down.
                                OutofBoxCompleted(OutofBoxComplete);
                            }
                            if (USBConnectionEvent != null)
                            {
                                USBConnectionEvent(usbConnected);
                            }
                        }
                        break;
                    case K700DriverEventType.e_MSStateChange:
                        // Only the status reply that answers the chain's last request ends the
                        // chain; status changes at other steps leave the step as it is.
                        if (queryMeterOnStartup == QueryMeterOnStartupStep.queryMeterGetStatus)
                        {
                            queryMeterOnStartup = QueryMeterOnStartupStep.queryMeterDone;
                        }
                        // Pushed at most once per connection, and only to a meter whose XML
                        // protocol version is in the supported list; otherwise the flag stays set
                        // and the check repeats on later status changes.
                        if (bIsDownloadSettingRequired && CheckProtocolVersion())
                        {
                            // The local network settings are saved with HTTPAndUSB first, then the
                            // same method is sent to the meter.
                            NetworkCommSettings settings = Utils.LoadMAProxyNetworkSettings();
                            //Always set the download setting to be HTTPAndUSB.
                            settings.DownloadType = FileTransferMode.HTTPAndUSB;
                            Utils.SaveMAProxyNetworkSettings(settings);
                            SetFileDownloadSetting(K700DownloadMethod.HTTPAndUSB);
                            bIsDownloadSettingRequired = false;
                        }
                        if (MeterStatusEvent != null)
                        {
                            MeterStatusEvent((MeterStatus)obj);
                        }
                        if (MeterStatusForDialogsEvent != null)
                        {
                            MeterStatusForDialogsEvent((MeterStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_ProductConfigChange:
                        // The feature set is saved to the configuration before anyone is told, so
                        // AppConfiguredFeature already returns it inside the handlers.
                        ConfiguredFeatures result = (ConfiguredFeatures)obj;
                        configInfo.ConfiguredMeterFeatures = result;
                        UpdateConfigInfo();
                        // A reply of none leaves the chain waiting at the feature-code step, so a
                        // later proxy error at that step still falls back to rates.
                        if (result != ConfiguredFeatures.none)
                        {
                            if (queryMeterOnStartup == QueryMeterOnStartupStep.queryMeterFeatureCode)
                            {
                                // Only the reply at the feature-code step advances the chain; a
                                // feature reply at any later time just saves and notifies.
                                queryMeterOnStartup = QueryMeterOnStartupStep.queryMeterGetInfo;
                                QueryMeter();
                            }
                        }
                        if (MeterConfiguredFeatures != null)
                        {
                            MeterConfiguredFeatures(result);
                        }
                        break;
                    case K700DriverEventType.e_BalancesChange:
                        MeterBalances balances = (MeterBalances)obj;
                        // Only a positive refill amount is recorded, and the
                        // LastRefillPostageAmount setter also drops it until out-of-box setup is
                        // complete.
                        if (balances.refillPostageAmount > 0.0)
                        {
                            LastRefillPostageAmount = balances.refillPostageAmount;
                        }
                        if (AccountBalancesEvent != null)
                        {
                            AccountBalancesEvent(balances);
                        }
                        break;
                    case K700DriverEventType.e_RefillReceiptBalances:
                        // Handled like e_BalancesChange, but raised on RefillReceiptEvent.
                        MeterBalances oobBalances = (MeterBalances)obj;
                        if (oobBalances.refillPostageAmount > 0.0)
                        {
                            LastRefillPostageAmount = oobBalances.refillPostageAmount;
                        }
                        if (RefillReceiptEvent != null)
                        {
                            RefillReceiptEvent(oobBalances);
                        }
                        break;
                    case K700DriverEventType.e_FundsReportEvent:
                        if (FundsReportEvent != null)
                        {
                            FundsReportEvent((FundsReport)obj);
                        }
                        break;
                    case K700DriverEventType.e_MeterInfoChange:
                        // MeterInfo payload. The config request is started before the manifest
                        // update below, so a slow or failing update doesn't hold up the chain.
                        MeterInfo info = (MeterInfo)obj;
                        // Only the info reply at the GetInfo step advances the chain and updates
                        // the client manifest with the meter's serial number and PCN; later info
                        // replies only refresh the refill default and notify.
                        if (queryMeterOnStartup == QueryMeterOnStartupStep.queryMeterGetInfo)
                        {
                            queryMeterOnStartup = QueryMeterOnStartupStep.queryMeterGetConfig;
                            QueryMeter();

                            try
                            {
                                String logPath = ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log + Path.DirectorySeparatorChar + Settings.Default.FileName_K700DriveMessagesTXT;
                                // Failures here are logged and don't stop the event from reaching
                                // MeterInfoEvent.
                                Utility.UpdateClientManifest(info.meterSerialNumber, info.meterPcn, logPath);
                            }
                            catch (Exception ex)
                            {
                                WriteMessage(ex.StackTrace);
                            }
                        }
                        // A non-zero default refill amount from the meter replaces the remembered
                        // refill amount, subject to the setter's out-of-box check.
                        if (info.refillDefaultAmount != 0.0)
                        {
                            LastRefillPostageAmount = info.refillDefaultAmount;
                        }
                        if (MeterInfoEvent != null)
                        {
                            MeterInfoEvent(info);
                        }
                        break;
                    case K700DriverEventType.e_MeterConfigChange:
                        // The config reply at its step moves the chain on to the final status
                        // request.
                        if (queryMeterOnStartup == QueryMeterOnStartupStep.queryMeterGetConfig)
                        {
                            queryMeterOnStartup = QueryMeterOnStartupStep.queryMeterGetStatus;
                            QueryMeter();
                        }
                        if (MeterConfigEvent != null)
                        {
                            MeterConfigEvent((MeterConfig)obj);
                        }
                        break;
                    case K700DriverEventType.e_OutOfBoxComplete:
                        // Assigning the property saves the flag and raises OutofBoxCompleted; if
                        // the save fails, it throws and the catch below logs it.
                        OutofBoxComplete = (bool)obj;
                        break;
                    case K700DriverEventType.e_UpdatesAvailable:
                        if (UpdatesAvailable != null)
                        {
                            UpdatesAvailable((MeterUpdates)obj);
                        }
                        break;
                    case K700DriverEventType.e_InstallComplete:
                        if (InstallCompleteEvent != null)
                        {
                            InstallCompleteEvent((InstallComplete)obj);
                        }
                        break;
                    case K700DriverEventType.e_FtpProgressChange:
                        FtpProgress ftp = (FtpProgress)obj;
                        string ftpStatus = "";
                        // GetResource fills @@1@@ with the file number and @@2@@ with the total,
                        // so file 3 of 10 gives the template with "3" and "10" in place.
                        ftpStatus = GetResource(Properties.Resources.Infor_FtpProgressDescription, ftp.fileNumber.ToString(), ftp.totalFiles.ToString());
                        bool ftpBool = ftp.status;
                        if (FtpStatus != null)
                        {
                            FtpStatus(ftpStatus, ftpBool);
                        }
                        break;
                    case K700DriverEventType.e_FileTransferProgressChange:
                        FileTransferProgress ftProg = (FileTransferProgress)obj;
                        string transferStatus = "";
                        // Percentage of chunks sent, computed in floating point and truncated to a
                        // whole number: chunk 3 of 8 gives 37.5, shown as 37.
                        float PercentComplete = ((float)ftProg.chunkNumber / ftProg.totalChunks) * 100;
                        transferStatus = GetResource(Properties.Resources.Infor_fileTransferProgressDescription, ftProg.fileName, ((int)PercentComplete).ToString());
                        bool transferBool = ftProg.status;
                        if (FileTransferStatus != null)
                        {
                            FileTransferStatus(transferStatus, transferBool);
                        }
                        break;

                    case K700DriverEventType.e_InternetStateChange:
                        // Reading InternetConnected polls the connection and raises
                        // InternetConnectionChanged as a side effect, whatever the result.
                        bool internetConnected = InternetConnected;
                        if (internetConnected)
                        {
                            if (ServerExceptionEvent != null)
                            {
                                if (USBConnection)
                                {
                                    // Reads the status straight from the driver; while the meter
                                    // sleeps, the server error is not passed on.
                                    if (k700Driver.K700MeterStatus.status != K700StatusEnum.k700status_deepSleep &&
                                        k700Driver.K700MeterStatus.status != K700StatusEnum.k700status_sleep)
                                    {
                                        ServerExceptionEvent((MeterCommandResult)obj);
                                    }
                                }
                            }
                        }
                        
                        break;

                    case K700DriverEventType.e_proxyError:
                        // A proxy error while the feature code is still awaited falls back to the
                        // rates feature set: rates is saved and announced, and the chain continues
                        // with the info request. At any other step, the error goes to
                        // MeterExceptionEvent with its MeterCommandResult payload.
                        if (queryMeterOnStartup == QueryMeterOnStartupStep.queryMeterFeatureCode)
                        {
                            configInfo.ConfiguredMeterFeatures = ConfiguredFeatures.rates;
                            UpdateConfigInfo();
                            queryMeterOnStartup = QueryMeterOnStartupStep.queryMeterGetInfo;
                            QueryMeter();
                            if (MeterConfiguredFeatures != null)
                            {
                                MeterConfiguredFeatures(ConfiguredFeatures.rates);
                            }
                        }
                        else
                        {
                            if (MeterExceptionEvent != null)
                            {
                                MeterExceptionEvent((MeterCommandResult)obj);
                            }
                        }
                        break;
                    case K700DriverEventType.e_GetPresetListResp:
                        if (PresetListEvent != null)
                        {
                            PresetListEvent((K700PresetLst)obj);
                        }
                        break;
                    case K700DriverEventType.e_GetPresetInfoResp:
                        if (PresetInfoEvent != null)
                        {
                            PresetInfoEvent((K700PresetInfo)obj);
                        }
                        break;
                    case K700DriverEventType.e_WeightHolderRequest:
                        if (WeightHolderEvent != null)
                        {
                            WeightHolderEvent((WeightHolderStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_SetFundsInfoResult:
                        if (SetFundsInfoResultEvent != null)
                        {
                            SetFundsInfoResultEvent((K700FundsInfoStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_SetTimeResult:
                        if (SetTimeResultEvent != null)
                        {
                            SetTimeResultEvent((K700SetTimeStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_SelectAdResp:
                        if (SelectAdRespEvent != null)
                        {
                            SelectAdRespEvent((K700AdInscriptionStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_SelectInscriptionResp:
                        if (SelectInscriptionRespEvent != null)
                        {
                            SelectInscriptionRespEvent((K700AdInscriptionStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_GetRefillReportResp:
                        if (RefillReportEvent != null)
                        {
                            RefillReportEvent((RefillReport)obj);
                        }
                        break;
                    case K700DriverEventType.e_GetAccountReportResp:
                        if (AccountReportEvent != null)
                        {
                            AccountReportEvent((AccountReport)obj);
                        }
                        break;
                    case K700DriverEventType.e_SetPresetResp:
                        if (SetPrestRespEvent != null)
                        {
                            SetPrestRespEvent((K700SetPresetStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_StorePresetResp:
                        if (StorePresetRespEvent != null)
                        {
                            StorePresetRespEvent((K700StorePresetStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_EnablePresetResp:
                        if (EnablePresetRespEvent != null)
                        {
                            EnablePresetRespEvent((K700EnablePresetStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_ReportMeterDateResp:
                        if (ReportMeterDateEvent != null)
                        {
                            ReportMeterDateEvent((MeterDate)obj);
                        }
                        break;
                    case K700DriverEventType.e_SetPostageResp:
                        if (SetPostageRespEvent != null)
                        {
                            SetPostageRespEvent((SetPostageStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_SetDateResp:
                        if (SetDateRespEvent != null)
                        {
                            SetDateRespEvent((SetDateResp)obj);
                        }
                        break;
                    case K700DriverEventType.e_ResetScalseResp:
                        if (ResetScaleEvent != null)
                        {
                            ResetScaleEvent((ScaleResetStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_ReportScaleResp:
                        if (ReportScaleEvent != null)
                        {
                            ReportScaleEvent((MeterScale)obj);
                        }
                        break;
                    case K700DriverEventType.e_FileDownloadMethodResp:
                        if (FileDownloadSettingEvent != null)
                        {
                            FileDownloadSettingEvent((K700DownloadMethod)obj);
                        }
                        break;
                    case K700DriverEventType.e_SetWeightHolderResp:
                        if (SetWeightHolderRespEvent != null)
                        {
                            SetWeightHolderRespEvent((SetWHStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_GetFileRec:
                        if (GetFileResp != null)
                        {
                            GetFileResp((GetFileRecord)obj);
                        }
                        break;
                    case K700DriverEventType.e_GetGraphicsInfoResp:
                        if (EventGetGraphicsInfo != null)
                        {
                            EventGetGraphicsInfo((GraphicsInfo)obj);
                        }
                        break;
                    case K700DriverEventType.e_GetAdListResp:
                        if (EventGetAdList != null)
                        {
                            EventGetAdList((AdList)obj);
                        }
                        break;
                    case K700DriverEventType.e_GetInscriptionListResp:
                        if (EventGetInscriptionList != null)
                        {
                            EventGetInscriptionList((InscriptionList)obj);
                        }
                        break;
                    case K700DriverEventType.e_GetTextAdListResp:
                        if (EventGetTextAdList != null)
                        {
                            EventGetTextAdList((TextAdList)obj);
                        }
                        break;
                    case K700DriverEventType.e_LanguageChangedResp:
                        if (EventSelectScreenLanguage != null)
                        {
                            EventSelectScreenLanguage((LanguageStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_GotoLanguageListResp:
                        if (EventLanguageList != null)
                        {
                            EventLanguageList((LanguageList)obj);
                        }
                        break;

                    case K700DriverEventType.e_CurrentRefillPostageAmountResp:
                        if (EventCurrentRefillAmount != null)
                        {
                            // This payload is passed on as its ToString text rather than cast.
                            EventCurrentRefillAmount(obj.ToString());
                        }
                        break;
                    case K700DriverEventType.e_UpdateTimeReq:
                        if (EventUpdateTime != null)
                        {
                            EventUpdateTime((UpdatedTimeFromMeter)obj);
                        }
                        break;
                    case K700DriverEventType.e_ConfirmTimeResp:
                        if (EventConfirmTime != null)
                        {
                            EventConfirmTime(obj.ToString());
                        }
                        break;
                    case K700DriverEventType.e_SetOOBTimeRsp:
                        if (EventSetOOBTimeRsp != null)
                        {
                            EventSetOOBTimeRsp((SetOOBTimeRsp)obj);
                        }
                        break;
                    case K700DriverEventType.e_SetScaleCodeRsp:
                        if (EventSetScaleCodeRsp != null)
                        {
                            EventSetScaleCodeRsp((SetScaleCodeRespStatus)obj);
                        }
                        break;
                    case K700DriverEventType.e_ScreenInputRsp:
                        if (EventGetScreenInputRsp != null)
                        {
                            EventGetScreenInputRsp((ScreenInputFromMeter)obj);
                        }
                        break;
                    case K700DriverEventType.e_USBReadWrite:
                        if (EventUSBReadWrite != null)
                        {
                            EventUSBReadWrite((MeterCommandResult)obj);
                        }
                        break;                     
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage("Error : " + ex.Message + "From : " + ex.Source + "StackTrace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts the request for the current chain step on a new background thread, so the caller
        /// doesn't wait on the driver and the thread doesn't keep the process alive at exit.
        /// queryMeterDone starts nothing. Because this reads the shared step, callers set
        /// queryMeterOnStartup before calling it.
        /// </summary>
        private static void QueryMeter()
        {
            Thread thread;
            lock (new object())
            {
                switch (queryMeterOnStartup)
                {
                    case QueryMeterOnStartupStep.queryMeterGetInfo:
                        thread = new Thread(new ThreadStart(GetMeterInfo));
                        thread.IsBackground = true;
                        thread.Start();
                        break;

                    case QueryMeterOnStartupStep.queryMeterGetConfig:
                        thread = new Thread(new ThreadStart(GetMeterConfig));
                        thread.IsBackground = true;
                        thread.Start();
                        break;

                    case QueryMeterOnStartupStep.queryMeterGetStatus:
                        thread = new Thread(new ThreadStart(GetMeterStatus));
                        thread.IsBackground = true;
                        thread.Start();
                        break;

                    case QueryMeterOnStartupStep.queryMeterFeatureCode:                       
                        thread = new Thread(new ThreadStart(GetMeterFeatureCode));
                        thread.IsBackground = true;
                        thread.Start();
                        break;
                }
            }
        }

        /// <summary>
        /// Lets a caller restart or resume the chain at a chosen step; later steps follow from the
        /// replies as usual.
        /// </summary>
        internal static void QueryMeter(QueryMeterOnStartupStep initialStep)
        {
            queryMeterOnStartup = initialStep;
            QueryMeter();
        }

        internal static bool CheckPendingRates()
        {
            return k700Driver.CheckPendingRates(); 
        }
        #endregion

        #region Properties
        internal static string AssemblyVersionString
        {
            get
            {
                System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return String.Format("{0}.{1:00}.{2:0000}.{3:0000}", version.Major, version.Minor, version.Build, version.Revision);
            }
        }

        /// <summary>
        /// Full path of the install demo for the current UI culture, taken from the locale-tagged
        /// entry in objSetting. When no entry matches the culture, the name part is empty and the
        /// path ends with the separator. The four properties below build their paths the same way.
        /// </summary>
        internal static string InstallDemo
        {
            get
            {
                return ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Demos + Path.DirectorySeparatorChar + GetContentPerLocale(objSetting.InstallDemoExe);
            }
        }

        internal static string WeighingAndPrintingPostageDemo
        {
            get
            {
                return ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Demos + Path.DirectorySeparatorChar + GetContentPerLocale(objSetting.WeighingDemoExe);
            }
        }

        internal static string ReplacingInkCartridgeDemo
        {
            get
            {
                return ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Demos + Path.DirectorySeparatorChar + GetContentPerLocale(objSetting.ReplacingInkExe);
            }
        }

        internal static string ActivatingNewRatesDemo
        {
            get
            {
                return ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Demos + Path.DirectorySeparatorChar + GetContentPerLocale(objSetting.ActivatingRatesExe);
            }
        }

        internal static string TourHardwareDemo
        {
            get
            {
                return ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Demos + Path.DirectorySeparatorChar + GetContentPerLocale(objSetting.TourHardwareExe);
            }
        }
       
        /// <summary>
        /// Set only by IsAppRunning. Before that it is null, which concatenates as empty, so any
        /// path built earlier starts with the separator.
        /// </summary>
        private static string appDataFolder;
        internal static string ApplicationDataFolder
        {
            get
            {
                return appDataFolder;
            }
        }

        /// <summary>
        /// Set to the Windows user name by the first instance in IsAppRunning.
        /// </summary>
        internal static string LoggedOnUser
        {
            get
            {
                return configInfo.LoggedOnUser;
            }
        }

        /// <summary>
        /// Answered by the driver; needs ConnectToMeter to have run.
        /// </summary>
        internal static bool CanExit 
        {
            get 
            {
                return k700Driver.CanExit;
            }
        }
                
        internal static string K700MeterVersion
        {
            get
            {
                return k700Driver.K700MeterInfo.softwareVersion;
            }
        }

        internal static MeterStatus K700MeterStatus
        {
            get
            {
                return k700Driver.K700MeterStatus;
            }
        }

        internal static MeterInfo K700MeterInfo
        {
            get
            {
                return k700Driver.K700MeterInfo;
            }
        }

        internal static MeterConfig K700MeterConfig
        {
            get
            {
                return k700Driver.K700MeterConfig;
            }
        }

        internal static MeterBalances K700MeterBalances
        {
            get
            {
                return k700Driver.K700MeterBalances;
            }
        }

        /// <summary>
        /// Balances the driver recorded for the refill receipt, separate from K700MeterBalances.
        /// </summary>
        internal static MeterBalances K700OOBMeterBalances
        {
            get
            {
                return k700Driver.K700MeterBalabceRefillReceipt;
            }
        }

        internal static FundsReport K700FundsReport
        {
            get
            {
                return k700Driver.K700MeterFundsReport;
            }
        }

        internal static MeterUpdates K700MeterUpdates
        {
            get
            {
                return k700Driver.K700MeterUpdates;
            }
        }

        /// <summary>
        /// Asks the driver whether its proxy is available; needs a driver.
        /// </summary>
        internal static bool isMeterAvailable
        {
            get
            {
                return k700Driver.isProxyAvailable();
            }
        }

        /// <summary>
        /// Releases the driver's proxy but, unlike DisconnnectFromMeter, keeps the driver object.
        /// It does nothing without a driver and swallows any error.
        /// </summary>
        internal static void ReleaseMeter()
        {
            try
            {
                if (k700Driver != null)
                {
                    k700Driver.ReleaseProxy();
                }
            }
            catch { }
        }

        /// <summary>
        /// Live link flag from the driver; the readiness checks above call this first.
        /// </summary>
        internal static bool USBConnection
        {
            get
            {
                return k700Driver.UsbConnection;
            }
        }

        /// <summary>
        /// The setter saves the configuration, then raises OutofBoxCompleted with the saved value,
        /// even when the value is unchanged. If saving fails, the event isn't raised and an
        /// exception with the localized write-error text plus the cause is thrown, while the new
        /// value stays in memory.
        /// </summary>
        internal static bool OutofBoxComplete
        {
            get
            {
                return configInfo.OutOfBoxComplete;
            }
            set
            {
                try
                {
                    configInfo.OutOfBoxComplete = value;
                    UpdateConfigInfo();
                    if (OutofBoxCompleted != null)
                    {
                        OutofBoxCompleted(configInfo.OutOfBoxComplete);
                    }
                }
                catch (Exception ex)
                {
                    throw (new Exception(Properties.Resources.Error_UnableWriteToMailstationXML + ex.Message));
                }
            }
        }

        /// <summary>
        /// The setter is ignored until out-of-box setup is complete, so amounts seen during setup
        /// aren't remembered; after that, each set saves the configuration and ignores save errors.
        /// Example: during setup, a refill of 50.0 leaves the old amount in place.
        /// </summary>
        internal static double LastRefillPostageAmount
        {
            get
            {
                return configInfo.LastRefillAmount;
            }
            set
            {
                if (OutofBoxComplete)
                {
                    configInfo.LastRefillAmount = value;
                    try
                    {
                        UpdateConfigInfo();
                    }
                    catch { }
                }
            }
        }

        internal static void RaiseInternetConnectionChanged(bool connected)
        {
            if (InternetConnectionChanged != null)
            {
                InternetConnectionChanged(connected);
            }
        }

        /// <summary>
        /// Each read polls the connection through Utils.IsInternetConnected and raises
        /// InternetConnectionChanged with the result, so reading it in a loop fires the event every
        /// time.
        /// </summary>
        internal static bool InternetConnected
        {
            get
            {
                bool result;
                result = ELDALIA.K700.Core.Modules.Utils.IsInternetConnected();
                if (InternetConnectionChanged != null)
                {
                    InternetConnectionChanged(result);
                }

                return result;
            }
        }

        /// <summary>
        /// Raises OpInProgressEvent only on a real change; setting the same value twice fires once.
        /// </summary>
        internal static bool OperationInProgress
        {
            get
            {
                return operationInProgress;
            }
            set
            {
                if (operationInProgress != value)
                {
                    operationInProgress = value;

                    if (OpInProgressEvent != null)
                    {
                        OpInProgressEvent(operationInProgress);
                    }
                }

            }
        }

        /// <summary>
        /// Same change-only rule as OperationInProgress, for MeterInitiatedPCSoftwareUpdateEvent.
        /// </summary>
        internal static bool MeterInitiatedPCSoftwareUpdate
        {
            get
            {
                return meterInitiatedPCSoftwareUpdate;
            }
            set
            {
                if (meterInitiatedPCSoftwareUpdate != value)
                {
                    meterInitiatedPCSoftwareUpdate = value;

                    if (MeterInitiatedPCSoftwareUpdateEvent != null)
                    {
                        MeterInitiatedPCSoftwareUpdateEvent(meterInitiatedPCSoftwareUpdate);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Returns two display lines for a warning number cast to K700WarningEnum. A number with no
        /// case leaves both lines null; the GTS upload warning has an empty first line and its text
        /// in the second.
        /// </summary>
        internal static string[] GetWarningMessageText(int warningNumber)
        {
            string[] retVal = new string[2];
            
            switch ((K700WarningEnum)warningNumber)
            {
                case K700WarningEnum.k700warning_inkLow:
                    retVal[0] = Properties.Resources.InkLowLine1;
                    retVal[1] = Properties.Resources.InkLowLine2;
                    break;

                    case K700WarningEnum.k700warning_wasteNearFull:
                    retVal[0] = Properties.Resources.WasteNearFullLine1;
                    retVal[1] = Properties.Resources.WasteNearFullLine2;
                    break;

                    case K700WarningEnum.k700warning_fundsLow:
                    retVal[0] = Properties.Resources.FundsLowLine1;
                    retVal[1] = Properties.Resources.FundsLowLine2;
                    break;

                    case K700WarningEnum.k700warning_inspection:
                    retVal[0] = Properties.Resources.InspectionDueLine1;
                    retVal[1] = Properties.Resources.InspectionDueLine2;
                    break;

                    case K700WarningEnum.k700warning_lowBatteryCMOS:
                    retVal[0] = Properties.Resources.LowBatteryCMOSLine1;
                    retVal[1] = Properties.Resources.LowBatteryCMOSLine2;
                    break;

                    case K700WarningEnum.k700warning_lowBatteryPSD:
                    retVal[0] = Properties.Resources.LowBatteryPSDLine1;
                    retVal[1] = Properties.Resources.LowBatteryPSDLine2;
                    break;

                    case K700WarningEnum.k700warning_connection:
                    retVal[0] = Properties.Resources.ConnectionDueLine1;
                    retVal[1] = Properties.Resources.ConnectionDueLine2;
                    break;

                    case K700WarningEnum.k700warning_inkTankExpire:
                    retVal[0] = Properties.Resources.InkTankExpireLine1;
                    retVal[1] = Properties.Resources.InkTankExpireLine2;
                    break;

                    case K700WarningEnum.k700warning_endOfLife:
                    retVal[0] = Properties.Resources.EndOfLifeLine1;
                    retVal[1] = Properties.Resources.EndOfLifeLine2;
                    break;

                    case K700WarningEnum.k700warning_inkOut:
                    retVal[0] = Properties.Resources.OutOfInkLine1;
                    retVal[1] = Properties.Resources.OutOfInkLine2;
                    break;

                    case K700WarningEnum.k700warning_needcarrier_class:
                    retVal[0] = Properties.Resources.NeedCarrierorClassLine1;
                    retVal[1] = Properties.Resources.NeedCarrierorClassLine2;
                    break;

                    case K700WarningEnum.k700warning_needaccount:
                    retVal[0] = Properties.Resources.NeedAccountLine1;
                    retVal[1] = Properties.Resources.NeedAccountLine2;
                    break;

                    case K700WarningEnum.k700warning_needweight:
                    retVal[0] = Properties.Resources.NeedWeightLine1;
                    retVal[1] = Properties.Resources.NeedWeightLine2;
                    break;

                    case K700WarningEnum.k700warning_GTSReadyToUpload:
                    retVal[0] = String.Empty;
                    retVal[1] = Properties.Resources.GTSAvailForUpload;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Returns two lines where the first is always empty and the second holds text for five
        /// upload or inspection statuses; any other status leaves the second line null.
        /// </summary>
        internal static string[] GetStatusMessageText(int StatusNumber)
        {
            string[] result = new string[2];
            result[0] = "";
            switch ((K700StatusEnum)StatusNumber)
            {
                case K700StatusEnum.k700status_inspection:
                    result[1] = Properties.Resources.InspectionRequiredLine1;
                    break;

                case K700StatusEnum.k700status_dcCapture:
                    result[1] = Properties.Resources.DataCaptureUploadRequiredLine1;
                    break;

                case K700StatusEnum.k700status_dataUpdate:
                    result[1] = Properties.Resources.DataUpdateRequiredLine1;
                    break;

                case K700StatusEnum.k700status_gtsRecord:
                    result[1] = Properties.Resources.GTSUploadRequiredLine1;
                    break;

                case K700StatusEnum.k700status_inviewAccounting:
                    result[1] = Properties.Resources.InViewAccountingUploadRequiredLine1;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Turns a list of warning numbers, held as strings, into short descriptions in input
        /// order. Each entry must be a string of digits: a non-string element, or text that
        /// Int32.Parse rejects, throws out of this method. Numbers without a case add nothing, and
        /// funds low is added at most once because of the IndexOf check.
        /// </summary>
        internal static ArrayList GetWarningMessagesText(ArrayList warningNumbers)
        {
            ArrayList retVal = new ArrayList();

            if (warningNumbers.Count > 0)
            {
                foreach (string number in warningNumbers)
                {
                    int warningNumber = Int32.Parse(number);
                    if (!retVal.Contains(number))
                    {
                        switch ((K700WarningEnum)warningNumber)
                        {
                            case K700WarningEnum.k700warning_inkLow:
                                retVal.Add(Properties.Resources.InkLowShortDesc);
                                break;

                            case K700WarningEnum.k700warning_wasteNearFull:
                                retVal.Add(Properties.Resources.WasteNearFullShortDesc);
                                break;

                            case K700WarningEnum.k700warning_fundsLow:
                                if (retVal.IndexOf(Properties.Resources.FundsLowShortDesc) < 0)
                                    retVal.Add(Properties.Resources.FundsLowShortDesc);
                                break;

                            case K700WarningEnum.k700warning_inspection:
                                retVal.Add(Properties.Resources.InspectionDueShortDesc);
                                break;

                            case K700WarningEnum.k700warning_lowBatteryCMOS:
                                retVal.Add(Properties.Resources.LowBatteryCMOSShortDesc);
                                break;

                            case K700WarningEnum.k700warning_lowBatteryPSD:
                                retVal.Add(Properties.Resources.LowBatteryPSDShortDesc);
                                break;

                            case K700WarningEnum.k700warning_connection:
                                retVal.Add(Properties.Resources.ConnectionDueShortDesc);
                                break;

                            case K700WarningEnum.k700warning_inkTankExpire:
                                retVal.Add(Properties.Resources.InkTankExpireShortDesc);
                                break;

                            case K700WarningEnum.k700warning_endOfLife:
                                retVal.Add(Properties.Resources.EndOfLifeShortDesc);
                                break;

                            case K700WarningEnum.k700warning_needaccount:
                                retVal.Add(Properties.Resources.NeedAccountShortDesc);
                                break;

                            case K700WarningEnum.k700warning_needcarrier_class:
                                retVal.Add(Properties.Resources.NeedCarrierorClassShortDesc);
                                break;

                            case K700WarningEnum.k700warning_needweight:
                                retVal.Add(Properties.Resources.NeedWeightShortDesc);
                                break;

                            case K700WarningEnum.k700warning_GTSReadyToUpload:
                                retVal.Add(Properties.Resources.GTSAvailForUpload);
                                break;

                        }
                    }
                }
            }

            return retVal;
               
        }

        /// <summary>
        /// Appends one timestamped line to the UI log, creating the file with full access for every
        /// account when needed. The lock on obj keeps writers on different threads from
        /// interleaving. Every error is swallowed, including a message that isn't a string, so
        /// logging doesn't throw to the caller and a failed write is simply lost.
        /// </summary>
        internal static void WriteMessage(object message)
        {
            FileStream stream = null;
            StreamWriter wStream = null;
            string sNow;

            lock (obj)
            {
                try
                {
                    DateTime now = System.DateTime.Now;
                    // Uses the current culture's short date and long time format.
                    sNow = now.ToString();
                    if (File.Exists(
                          ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log + Path.DirectorySeparatorChar +
                          Settings.Default.FileName_K700DriveMessagesTXTUI))
                    {
                        stream = File.Open(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log + Path.DirectorySeparatorChar + Settings.Default.FileName_K700DriveMessagesTXTUI, FileMode.Append, FileAccess.Write);
                    }
                    else
                    {
                        FileSecurity filesec = new FileSecurity();
                        filesec.SetAccessRule(SetFullControlForEveryone());
                        stream = File.Create(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log + Path.DirectorySeparatorChar + Settings.Default.FileName_K700DriveMessagesTXTUI, 5000, FileOptions.None, filesec);
                    }

                    wStream = new StreamWriter(stream);
                    // The resource template gets the time in @@1@@ and the message in @@2@@.
                    wStream.Write(GetResource(Resources.Infor_DateTimeMessage, sNow, (string)message));
                    wStream.Close();
                    stream.Close();
                    stream.Dispose();


                    //Delete the log file once it grows past the maximum log file size.
                    FileInfo fi = new FileInfo(ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_Log + Path.DirectorySeparatorChar + Settings.Default.FileName_K700DriveMessagesTXTUI);
                    // With MaxLogFileSize at 500, the file is deleted once it exceeds 512000
                    // bytes; unlike the rotation in CheckForMailstationFolders, no backup is kept.
                    if (fi.Length > (1024 * Settings.Default.MaxLogFileSize))
                    {
                        fi.Delete();
                    }
                }
                catch (Exception eX)
                {
                }
                finally
                {
                    // Disposes the stream when an exception skipped the closing calls above.
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Maps update names from the driver to display text: names starting with "Rates" pass
        /// through unchanged, seven known names are replaced by resource text, and any other name
        /// is dropped, so the result can be shorter than the input.
        /// </summary>
        internal static ArrayList GetUpdatesAvailableText(ArrayList updatesAvailable)
        {
            ArrayList retVal = new ArrayList();

            foreach (string upd in updatesAvailable)
            {
                if (upd.StartsWith("Rates"))
                {
                    retVal.Add(upd);
                }
                else
                {
                    switch (upd)
                    {
                        case "UIC":
                            retVal.Add(Resources.UICText);
                            break;

                        case "RM":
                            retVal.Add(Resources.RMText);
                            break;

                        case "DCE":
                            retVal.Add(Resources.DCEText);
                            break;

                        case "Snippet":
                            retVal.Add(Resources.SnippetText);
                            break;

                        case "CCD":
                            retVal.Add(Resources.CCDText);
                            break;

                        case "DCD":
                            retVal.Add(Resources.DCDText);
                            break;

                        case "Graphics":
                            retVal.Add(Resources.GraphicsText);
                            break;
                    }
                }
            }

            return retVal;
        }

        private static string SetXmlValue(string xmlString, string elementName, string xmlValue)
        {
            string retVal;
            try
            {
                int openTagIndex = xmlString.IndexOf("<" + elementName);
                int closeTagIndex = xmlString.IndexOf("</" + elementName);

                retVal = xmlString.Substring(0, openTagIndex+elementName.Length+2);
                retVal += xmlValue;
                retVal += xmlString.Substring(closeTagIndex);
            }
            catch (Exception e)
            {
                throw e;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the text of the first element with this name anywhere in the XML string; for
        /// example, "&lt;r&gt;&lt;v&gt;5&lt;/v&gt;&lt;/r&gt;" with "v" gives "5". XmlResolver is
        /// null, so no external resources are fetched. A missing element, child elements inside it,
        /// or malformed XML all become one Exception carrying the Error_BadXmlValue text, and the
        /// cause is not kept.
        /// </summary>
        internal static string GetXmlValue(string xmlString, string elementName)
        {
            string retVal = null;

            try
            { 
                StringReader stringReader = new StringReader(xmlString);
                XmlTextReader reader = new XmlTextReader(stringReader);
                reader.XmlResolver = null;

                reader.ReadToFollowing(elementName);
                retVal = reader.ReadElementString(elementName);
            }
            catch
            {
                throw new Exception(Resources.Error_BadXmlValue);
            }

            return retVal;
        }

        /// <summary>
        /// True when any available update starts with "Rates", the same test
        /// GetUpdatesAvailableText uses to pass rate names through.
        /// </summary>
        internal static bool IsRateUpdate(MeterUpdates meterUpdates)
        {
            foreach (String up in meterUpdates.availableUpdates)
            {
                if (up.StartsWith("Rates"))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Utility Methods
		internal static void gotoTab(tabButton newTab) {
			tabChanged(newTab);
		}
		
        /// <summary>
        /// Same result as string.IsNullOrEmpty: whitespace-only text is not empty.
        /// </summary>
        internal static bool IsEmpty(string s)
        {
            if (s == null) return true;
            if (s == "") return true;
            return false;
        }
        
        /// <summary>
        /// Lowers the opacity ten times by 0.1 with a 50 ms pause each time, about half a second in
        /// all, pumping messages at each step so the form repaints. It blocks the caller
        /// throughout, and from full opacity the form ends at or near zero.
        /// </summary>
        internal static void Fade(Form f)
        {
			for(int i=0;i<=9;i++)
			{
				f.Opacity = f.Opacity-.1;
				Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			}
        }

        /// <summary>
        /// Shows the receipt dialog modally and disposes it once it closes.
        /// </summary>
        internal static void PrintReceipt()
        {
            PrintReceipt printReceipt = new PrintReceipt();
            printReceipt.ShowDialog();
            printReceipt.Dispose();
        }

        /// <summary>
        /// Highlights or clears a choice made of a k700Label and its arrow PictureBox, whichever
        /// one was the sender. Each control must hold the other in its Tag; otherwise the cast
        /// fails and the call does nothing, as it also does for a hidden label.
        /// </summary>
        internal static void HighlightChoice(object sender, Highlight toggle)
        {
            K700Label.k700Label invokingLabel = null;
            PictureBox invokingPictureBox = null;
            
            try
            {
                // An exact type test: a class derived from k700Label goes to the PictureBox branch
                // and fails the cast there.
                if (sender.GetType() == typeof(K700Label.k700Label))
                {
                    invokingLabel = (K700Label.k700Label)sender;
				    invokingPictureBox = (PictureBox)invokingLabel.Tag;
                }
                else
                {
                    invokingPictureBox = (PictureBox)sender;
                    invokingLabel = (K700Label.k700Label)invokingPictureBox.Tag;
                }
    
    
                // The label's parent must be a Panel, because the border is drawn on it.
                if (invokingLabel.Visible)
                {
                    highlightChoice(invokingLabel, (Panel)invokingLabel.Parent, invokingPictureBox, toggle);
                }    
            }
            catch
            {
            }
        }

        /// <summary>
        /// Utility method to select this item and unselect any others items that may currently be selected.
        /// </summary>
        private static void highlightChoice(Control control, Panel panel, PictureBox picArrow, Highlight h)
        {
            FontStyle style;
            Color color;

            Pen greyPen = null;
            Graphics formGraphics = null;
            try
            {
                // Highlighted means bold black text, a yellow 2-pixel border and the big arrow.
                // Otherwise the text is regular, black or grey depending on whether the control is
                // enabled, the white border is overdrawn with a thin sky-blue one, and the small
                // arrow is shown.
                if (h == Highlight.highlighted)
                {
                    style = FontStyle.Bold;
                    control.ForeColor = System.Drawing.Color.Black;
                    color = Color.Yellow;

                    picArrow.Image = Resources.ArrowBig;
                }
                else
                {
                    style = FontStyle.Regular;
                    color = Color.White;

                    if (control.Enabled)
                    {
                        control.ForeColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        control.ForeColor = System.Drawing.Color.Gray;
                    }

                    picArrow.Image = Resources.Arrow;
                }
                   
                // Make the border around each choice. 
                greyPen = new Pen(color, 2);
                // A new Font is built each time with the same name and size; only the style
                // changes.
                control.Font = new Font(control.Font.Name, control.Font.Size, style);
    
                // Draws directly on the panel's window rather than in a Paint handler, so the
                // border lasts only until that part of the panel is next repainted.
                formGraphics = Graphics.FromHwnd(panel.Handle);
                ExtendedGraphics exGraphics = new ExtendedGraphics(formGraphics);
    
                // The rectangle is 2 pixels larger on each side, with corner radius 6: a control
                // at (10,20) sized 100x30 gets a border at (8,18) sized 104x34.
                exGraphics.DrawRoundRectangle(greyPen, control.Left - 2, control.Top - 2,
                                              control.Width + 4, control.Height + 4,
                                              6, (GraphicsRounds)(GraphicsRounds.fourRound));
    
                // When clearing, a 1-pixel sky-blue outline is drawn on the same rectangle over
                // the white one.
                if (h == Highlight.notHighlighted)
                {
                    color = Color.SkyBlue;
                    greyPen = new Pen(color, 1);
                    exGraphics.DrawRoundRectangle(greyPen, control.Left - 2, control.Top - 2,
                                                  control.Width + 4, control.Height + 4, 
                                                  6, GraphicsRounds.fourRound);
    
                }
            }

            catch (Exception e)
            { }

            finally
            {
                // Pen and Graphics wrap GDI handles, so they are disposed here even when drawing
                // fails.
                if (greyPen != null)
                {
                    greyPen.Dispose();
                }
                if (formGraphics != null)
                {
                    formGraphics.Dispose();
                }
            }
        }

        /// <summary>
        /// Opens the locale-specific support document through the shell. Error code 2 brings up the
        /// UserGuide dialog, and a Yes retries once. Codes 1155 and -2147221003 bring up the reader
        /// dialog, where Yes opens the reader download link and Ignore opens the support document.
        /// Any other failure is shown in a message box titled with the user-guide caption.
        /// </summary>
        internal static void LaunchUserGuide()
        {
            try
            {
                String sLocale = Thread.CurrentThread.CurrentCulture.Name;
                Process.Start(GetContentPerLocale(objSetting.pbSupportURL));
            }
            catch (Win32Exception Win32ex)
            {
                if (Win32ex.NativeErrorCode == 2)
                {
                    UserGuide shortcutDlg = new UserGuide();
                    shortcutDlg.ShowDialog();
                    DialogResult result = shortcutDlg.DialogResult;
                    shortcutDlg.Close();
                    shortcutDlg.Dispose();

                    // A failure on the retry is ignored.
                    if (result == DialogResult.Yes)
                    {
                        try
                        {
                            Process.Start(GetContentPerLocale(objSetting.pbSupportURL));
                        }
                        catch
                        { }
                    }
                }
                else if (Win32ex.NativeErrorCode == 1155 || Win32ex.NativeErrorCode == -2147221003)
                {
                    Adobe adobe = new Adobe();
                    adobe.ShowDialog();
                    DialogResult result = adobe.DialogResult;
                    adobe.Close();
                    adobe.Dispose();

                    string link  = "";
                    if (result == DialogResult.Yes)
                    {
                        link = objSetting.AdobeReaderURL;
                    }
                    else if (result == DialogResult.Ignore)
                    {
                        link = GetContentPerLocale(objSetting.pbSupportURL);
                    }
                    if(link!="")
                    {
                        try
                        {
                            Process.Start(link);
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    MessageBox.Show(Win32ex.Message, Resources.Infor_MAUserGuide);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Infor_MAUserGuide);
            }
        }

        /// <summary>
        /// Prints a PDF by starting the reader executable with the /p switch and the path in
        /// quotes. Error code 2 leads to no action; the other errors are handled as in
        /// LaunchUserGuide.
        /// </summary>
        internal static void PrintPDFDocument(string strDocument)
        {
            try
            {
                string printCommand = "ACRORD32.EXE";
                Process.Start(printCommand, "/p \"" + strDocument + "\"");
            }
            catch (Win32Exception Win32ex)
            {
                if (Win32ex.NativeErrorCode == 2)
                {
                }
                else if (Win32ex.NativeErrorCode == 1155 || Win32ex.NativeErrorCode == -2147221003)
                {
                    Adobe adobe = new Adobe();
                    adobe.ShowDialog();
                    DialogResult result = adobe.DialogResult;
                    adobe.Close();
                    adobe.Dispose();

                    string link = "";
                    if (result == DialogResult.Yes)
                    {
                        link = objSetting.AdobeReaderURL;
                    }
                    else if (result == DialogResult.Ignore)
                    {
                        link = GetContentPerLocale(objSetting.pbSupportURL);
                    }
                    if (link != "")
                    {
                        try
                        {
                            Process.Start(link);
                        }
                        catch
                        { }
                    }
                }
                else
                {
                    MessageBox.Show(Win32ex.Message, Resources.Infor_MAUserGuide);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Infor_MAUserGuide);
            }
        }


        /// <summary>
        /// True for a string made only of ASCII digits; the * also accepts the empty string, and $
        /// lets a single trailing newline through.
        /// </summary>
        internal static bool CheckValidDigital(string strToCheck)
        {
            Regex digitalPattern = new Regex("^[0-9]*$", RegexOptions.Compiled);
            return digitalPattern.IsMatch(strToCheck);
        }

        internal static bool CheckIpAddressValid(string strAddrToCheck)
        {
            Regex IpAddressPattern = new Regex(@"\b(?:\d{1,3}\.){3}\d{1,3}\b", RegexOptions.Compiled);
            return IpAddressPattern.IsMatch(strAddrToCheck);
        }

        internal static string GetResource(string resName, string valuePara)
        {
            string resValue=resName;
            resValue = resValue.Replace("@@1@@", valuePara);
            return resValue;
        }

        internal static string GetResource(string resName, string valuePara1, string valuePara2)
        {
            string resValue = resName;
            resValue = resValue.Replace("@@1@@", valuePara1);
            resValue = resValue.Replace("@@2@@", valuePara2);
            return resValue;
        } 
       
        /// <summary>
        /// Formats an amount with the meter's currency rules. The number of decimals is the larger
        /// of the decimals in the meter's current postage (as invariant text) and currencyFormat.
        /// Example: postage 100.125 with currencyFormat 2 gives 3 places, so 5.5 becomes "5.500",
        /// then "5,500" with a comma separator, and the symbol is then added before or after unless
        /// OnlyToString is requested. When currencyFormat is zero or less, the result is the symbol
        /// followed by the raw invariant number, whatever csFmt says.
        /// </summary>
        internal static string GetCurrencyString(double postage, K700Utilities.CurrencyStringFormat csFmt)
        {
            string strCurrencyString;
            if (!configInfo.MeterInfo.Equals(null))
            {
                if (configInfo.MeterInfo.currencyFormat > 0)
                {
                    // Live postage from the driver, used only to count its decimals, so a driver
                    // must exist.
                    string strPositiveValue = K700Utilities.K700MeterStatus.postageInMeter.ToString(System.Globalization.CultureInfo.InvariantCulture);

                    int nIndexOfT = strPositiveValue.IndexOf('.');
                    int nFraction = 0;
                    if (-1 != nIndexOfT)
                    {
                        // Digits after the point: "100.125" has length 7 and the point at index 3,
                        // giving 7-3-1 = 3.
                        nFraction = strPositiveValue.Length - strPositiveValue.IndexOf('.') - 1;
                    }

                    if (nFraction < configInfo.MeterInfo.currencyFormat)
                    {
                        nFraction = configInfo.MeterInfo.currencyFormat;
                    }

                    // Builds "0." plus one zero per place, e.g. "0.000" for 3; there is at least
                    // one place here because currencyFormat is positive.
                    string formatString = "0.";
                    string FillZero = "0";
                    for (int nLoop = 0; nLoop < nFraction; nLoop++)
                    {
                        formatString += FillZero;
                    }

                    strCurrencyString = postage.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);

                    // Invariant formatting guarantees a "." as the decimal point, which is swapped
                    // for the meter's separator.
                    strCurrencyString = strCurrencyString.Replace(".", configInfo.MeterInfo.currencySymbolSeparator);

                    if (csFmt != CurrencyStringFormat.OnlyToString)
                    {
                        if (configInfo.MeterInfo.currencySymbolPlace == CurrencySymbolPlace.SymbolBeforeNumber)
                        {
                            strCurrencyString = configInfo.MeterInfo.currencySymbol + strCurrencyString;
                        }
                        else if (configInfo.MeterInfo.currencySymbolPlace == CurrencySymbolPlace.SymbolAfterNumber)
                        {
                            strCurrencyString = strCurrencyString + configInfo.MeterInfo.currencySymbol;
                        }
                    }
                }
                else
                {
                    strCurrencyString = configInfo.MeterInfo.currencySymbol + postage.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            else
            {
                strCurrencyString = postage.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            return strCurrencyString;
        }

        /// <summary>
        /// Returns the decimal-part pattern for the meter's currency: the separator (unless
        /// NoSeparator is given) followed by one zero per decimal place, counted as in
        /// GetCurrencyString, so "." and 2 places give ".00". Unlike GetCurrencyString, it pads
        /// even when currencyFormat is zero, using only the postage's own decimals.
        /// </summary>
        internal static string GetCurrencyExt(K700Utilities.CurrencyExtFormat cExFmt)
        {
            string strCurrencyExt = string.Empty;
            string FillZero = "0";

            if (cExFmt == CurrencyExtFormat.NoSeparator)
            {
                strCurrencyExt = string.Empty;
            }
            else if (cExFmt == 0)
            {
                strCurrencyExt = configInfo.MeterInfo.currencySymbolSeparator;
            }
            
            //This strPositiveValue indicate how many different decimal value can be, i.e. 100.000 
            string strPositiveValue = K700Utilities.K700MeterStatus.postageInMeter.ToString(System.Globalization.CultureInfo.InvariantCulture);

            int nIndexOfT = strPositiveValue.IndexOf('.');
            int nFraction = 0;
            if (-1 != nIndexOfT)
            {
                nFraction = strPositiveValue.Length - strPositiveValue.IndexOf('.') - 1;
            }

            if (nFraction < configInfo.MeterInfo.currencyFormat)
            {
                nFraction = configInfo.MeterInfo.currencyFormat;
            }

            for (int nLoop = 0; nLoop < nFraction; nLoop++)
            {
                strCurrencyExt += FillZero;
            }
            return strCurrencyExt;
        }

        /// <summary>
        /// Rounds to the same number of places GetCurrencyString uses. Decimal.Round rounds halves
        /// to the even digit: with 2 places, 2.125 becomes 2.12 and 2.135 becomes 2.14.
        /// </summary>
        internal static decimal DecimalRound(decimal dValue)
        {
            //This strPositiveValue indicate how many different decimal value can be, i.e. 100.000 
            string strPositiveValue = K700Utilities.K700MeterStatus.postageInMeter.ToString(System.Globalization.CultureInfo.InvariantCulture);

            int nIndexOfT = strPositiveValue.IndexOf('.');
            int nFraction = 0;
            if (-1 != nIndexOfT)
            {
                nFraction = strPositiveValue.Length - strPositiveValue.IndexOf('.') - 1;
            }

            if (nFraction < configInfo.MeterInfo.currencyFormat)
            {
                nFraction = configInfo.MeterInfo.currencyFormat;
            }

            return Decimal.Round(dValue, nFraction);
        }

        /// <summary>
        /// Formats a date in the meter's configured order, with its separator between the parts;
        /// for example, dd_SPACE_MM_SPACE_yyyy with "-" gives the format "{0:dd-MM-yyyy}". MMM uses
        /// the current culture's month abbreviation, and a "/" separator is read by .NET as the
        /// culture's date separator rather than a literal slash. An unmatched format returns an
        /// empty string.
        /// </summary>
        internal static string GetDateString(DateTime dt)
        {
            string strDate = string.Empty;
            string formatString = string.Empty;

            string sep = configInfo.MeterInfo.dateSeparator;

            switch (configInfo.MeterInfo.dateFormat)
            {
                case DateFormat.MMM_SPACE_dd_SPACE_yy:
                    formatString = "{0:MMM" + sep + "dd" + sep + "yy}";
                    break;

                case DateFormat.MM_SPACE_dd_SPACE_yy:
                    formatString = "{0:MM" + sep + "dd" + sep + "yy}";
                    break;

                case DateFormat.dd_SPACE_MM_SPACE_yy:
                    formatString = "{0:dd" + sep + "MM" + sep + "yy}";
                    break;

                case DateFormat.yy_SPACE_MM_SPACE_dd:
                    formatString = "{0:yy" + sep + "MM" + sep + "dd}";
                    break;

                case DateFormat.dd_SPACE_MMM_SPACE_yy:
                    formatString = "{0:dd" + sep + "MMM" + sep + "yy}";
                    break;

                case DateFormat.dd_SPACE_MMM_SPACE_yyyy:
                    formatString = "{0:dd" + sep + "MMM" + sep + "yyyy}";
                    break;

                case DateFormat.MMM_SPACE_dd_SPACE_yyyy:
                    formatString = "{0:MMM" + sep + "dd" + sep + "yyyy}";
                    break;

                case DateFormat.dd_SPACE_MM_SPACE_yyyy:
                    formatString = "{0:dd" + sep + "MM" + sep + "yyyy}";
                    break;

                case DateFormat.MM_SPACE_dd_SPACE_yyyy:
                    formatString = "{0:MM" + sep + "dd" + sep + "yyyy}";
                    break;

                case DateFormat.yyyy_SPACE_MM_SPACE_dd:
                    formatString = "{0:yyyy" + sep + "MM" + sep + "dd}";
                    break;


            }

            if (string.Empty != formatString)
            {
                strDate = String.Format(formatString, dt);
            }

            return strDate;
        }

        /// <summary>
        /// Formats a time by the meter's setting: HHMMtt gives a 12-hour clock with the culture's
        /// AM/PM designator, and HHMM a 24-hour clock; with ":", the HHMM format is "{0:HH:mm}".
        /// Other settings return an empty string.
        /// </summary>
        internal static string GetTimeString(DateTime dt)
        {
            string strDate = string.Empty;
            string formatString = string.Empty;

            string sep = configInfo.MeterInfo.timeSeparator;

            switch (configInfo.MeterInfo.timeFormat)
            {
                case TimeFormat.HHMMtt:
                    formatString = "{0:hh" + sep + "mm tt}";
                    break;

                case TimeFormat.HHMM:
                    formatString = "{0:HH" + sep + "mm}";
                    break;

            }

            if (string.Empty != formatString)
            {
                strDate = String.Format(formatString, dt);
            }

            return strDate;
        }

        /// <summary>
        /// Normalizes a time string from the meter: a single-digit hour gets a leading zero, the
        /// text is lower-cased, and on 12-hour meters a and p become " AM" and " PM". Example with
        /// ":": "9:05a" becomes "09:05a" and then "09:05 AM". The format comes from the live driver
        /// info but the separator from the saved configuration; the input must have at least two
        /// characters and the separator must be non-empty, or the indexing throws.
        /// </summary>
        internal static string FmtTimeString(string sTime)
        {
            string strTime = string.Empty;
            if (K700MeterInfo.timeFormat == TimeFormat.HHMMtt)
            {
                char[] hour = sTime.Trim().ToCharArray();
                if (hour[1].Equals(configInfo.MeterInfo.timeSeparator.ToCharArray()[0]))
                {
                    strTime = "0" + sTime.ToLower().Trim();
                }
                else
                {
                    strTime = sTime.ToLower().Trim();
                }

                // Replace acts on every a and p, so the text is expected to end in a single a or
                // p.
                strTime = strTime.Replace("a", " AM");
                strTime = strTime.Replace("p", " PM");
            }
            else if (K700MeterInfo.timeFormat == TimeFormat.HHMM)
            {
                char[] hour = sTime.Trim().ToCharArray();
                if (hour[1].Equals(configInfo.MeterInfo.timeSeparator.ToCharArray()[0]))
                {
                    strTime = "0" + sTime.ToLower().Trim();
                }
                else
                {
                    strTime = sTime.ToLower().Trim();
                }
            }

            return strTime;
        }

        /// <summary>
        /// Returns a .NET date pattern for a date-format value, with the spaces replaced by
        /// dateSep; for example, dd_SPACE_MM_SPACE_yyyy with "/" gives "dd/MM/yyyy". An unmatched
        /// value gives an empty string, and a null separator removes the spaces, giving "ddMMyyyy".
        /// </summary>
        internal static string GetDateFormat(DateFormat df, string dateSep)
        {
            string formatString = string.Empty;

            switch (df)
            {
                case DateFormat.dd_SPACE_MMM_SPACE_yy:
                    formatString = "dd MMM yy";
                    break;

                case DateFormat.dd_SPACE_MMM_SPACE_yyyy:
                    formatString = "dd MMM yyyy";
                    break;

                case DateFormat.dd_SPACE_MM_SPACE_yy:
                    formatString = "dd MM yy";
                    break;

                case DateFormat.dd_SPACE_MM_SPACE_yyyy:
                    formatString = "dd MM yyyy";
                    break;

                case DateFormat.MM_SPACE_dd_SPACE_yy:
                    formatString = "MM dd yy";
                    break;

                case DateFormat.MM_SPACE_dd_SPACE_yyyy:
                    formatString = "MM dd yyyy";
                    break;

                case DateFormat.MMM_SPACE_dd_SPACE_yy:
                    formatString = "MMM dd yy";
                    break;

                case DateFormat.MMM_SPACE_dd_SPACE_yyyy:
                    formatString = "MMM dd yyyy";
                    break;

                case DateFormat.yy_SPACE_MM_SPACE_dd:
                    formatString = "yy MM dd";
                    break;

                case DateFormat.yyyy_SPACE_MM_SPACE_dd:
                    formatString = "yyyy MM dd";
                    break;

            }

            formatString = formatString.Replace(" ", dateSep);

            return formatString;
        }

        /// <summary>
        /// Returns the matching .NET time pattern with the separator inserted, so HHMMtt with ":"
        /// gives "hh:mm tt"; an unmatched value formats the empty string and returns it.
        /// </summary>
        internal static string GetTimeFormat(TimeFormat tf, string timeSep)
        {
            string formatString = string.Empty;

            switch (tf)
            {
                case TimeFormat.HHMMtt:
                    formatString = "hh{0}mm tt";
                    break;

                case TimeFormat.HHMM:
                    formatString = "HH{0}mm";
                    break;
            }

            formatString = string.Format(formatString, timeSep);

            return formatString;
        }

        /// <summary>
        /// Maps a preset print mode to its localized description; a mode without a case gives an
        /// empty string.
        /// </summary>
        internal static string GetPresetPrintModeDesc(K700PresetPrintMode pmode)
        {
            string retVal = string.Empty;

            switch (pmode)
            {
                case K700PresetPrintMode.k700presetPrintMode_manual:
                    retVal = Properties.Resources.Infor_PMODE_MANUAL;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_WOW:
                    retVal = Properties.Resources.Infor_PMODE_WOW;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_weigh1st:
                    retVal = Properties.Resources.Infor_PMODE_WEIGH_1ST;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_sealOnly:
                    retVal = Properties.Resources.Infor_PMODE_SEAL_ONLY;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_permit:
                    retVal = Properties.Resources.Infor_PMODE_PERMIT;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_timeStamp:
                    retVal = Properties.Resources.Infor_PMODE_TIME_STAMP;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_manualWgtEntry:
                    retVal = Properties.Resources.Infor_PMODE_MANUAL_WGT_ENTRY;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_platform:
                    retVal = Properties.Resources.Infor_PMODE_PLATFORM;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_postageCorrection:
                    retVal = Properties.Resources.Infor_PMODE_POSTAGE_CORRECTION;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_dateCorrection:
                    retVal = Properties.Resources.Infor_PMODE_DATE_CORRECTION;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_cancellation:
                    retVal = Properties.Resources.Infor_PMODE_CANCELLATION;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_differentialWeigh:
                    retVal = Properties.Resources.Infor_PMODE_DIFFERENTIAL_WEIGH;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_ADTimeStamp:
                    retVal = Properties.Resources.Infor_PMODE_AD_TIME_STAMP;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_ADOnly:
                    retVal = Properties.Resources.Infor_PMODE_AD_ONLY;
                    break;

                case K700PresetPrintMode.k700presetPrintMode_manifest:
                    retVal = Properties.Resources.Infor_PMODE_MANIFEST;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Re-applies the form's localized resources for the current UI culture: controls inside
        /// panels first, then the form itself. The form is hidden during the update and shown
        /// afterwards, so a form that was hidden before ends up visible.
        /// </summary>
        internal static void ApplyResource(Form f)
        {
            f.Hide();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(f.GetType());
            LoopCheckContainer(resources, f.Controls);
            resources.ApplyResources(f, f.Name);
            f.Show();
        }

        /// <summary>
        /// Same as the form version, but without hiding or showing.
        /// </summary>
        internal static void ApplyResource(System.Windows.Forms.UserControl uc)
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(uc.GetType());
			LoopCheckContainer(resources, uc.Controls);
            resources.ApplyResources(uc, uc.Name);
        }

		/// <summary>
		/// Applies resources to each control by its Name, descending only into Panel controls
		/// (including classes derived from Panel); controls inside other containers, such as a
		/// GroupBox, are not reached. A panel's children are done before the panel itself.
		/// </summary>
		internal static void LoopCheckContainer(global::System.ComponentModel.ComponentResourceManager res,Control.ControlCollection Controls)
		{
			foreach (Control c in Controls) {
                if (c is Panel)
                {
                    LoopCheckContainer(res,c.Controls);
                }
				res.ApplyResources(c, c.Name);			
			}			
		}
        /// <summary>
        /// Returns a language name from the saved configuration: the select-language key gives
        /// CurrentLanguage, the setup key gives SetupLanguage, and any other key gives "en-US" plus
        /// a log line. A null keyName throws inside, which resets both languages in memory to
        /// "en-US" without saving and returns "en-US".
        /// </summary>
        internal static string GetLanguageFromRegistry(string keyName)
        {
            string sLanguageName = "en-US";

            try
            {
                if (keyName.Equals(Settings.Default.RegistryKey_KeyName_SelectLanguage))
                {
                    sLanguageName = configInfo.CurrentLanguage;
                }
                else if (keyName.Equals(Settings.Default.RegistryKey_KeyName_SetupLanguage))
                {
                    sLanguageName = configInfo.SetupLanguage;
                }
                else
                {
                    sLanguageName = "en-US";
                    WriteMessage(DateTime.Now.ToLongTimeString() + "  at GetLanguageFromRegistry: Parameter - KeyName is error: " + keyName);
                }
            }
            catch (Exception ex)
            {
                configInfo.CurrentLanguage = "en-US";
                configInfo.SetupLanguage = "en-US";
                WriteMessage(ex.StackTrace);
            }

            return sLanguageName;
        }

        /// <summary>
        /// Stores the culture's name in CurrentLanguage or SetupLanguage according to the key, then
        /// saves the configuration. An unrecognized key still saves the unchanged configuration, a
        /// null culture does nothing, and errors are logged.
        /// </summary>
        internal static void SaveLanguageSettingToRegistry(CultureInfo ci, string keyName)
        {
            try
            {
                if (ci != null)
                {
                    if (keyName.Equals(Settings.Default.RegistryKey_KeyName_SelectLanguage))
                    {
                        configInfo.CurrentLanguage = ci.ToString();
                    }
                    else if (keyName.Equals(Settings.Default.RegistryKey_KeyName_SetupLanguage))
                    {
                        configInfo.SetupLanguage = ci.ToString();
                    }

                    UpdateConfigInfo();
                }
            }
            catch (Exception ex)
            {
                WriteMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// True when the meter's XML protocol version equals one of the semicolon-separated
        /// versions in settings after both sides are trimmed, so "1.0; 1.1" accepts "1.1". A null
        /// version, a missing driver or any other error gives false.
        /// </summary>
        internal static bool CheckProtocolVersion()
        {
            bool retVal = false;
            try
            {
                //Using the XML protocol version to replace MPU software version
                if (K700MeterInfo.xmlProtocolVersion != null)
                {
                    string[] supportSoftwareVersions = Settings.Default.SupportProtocolVersions.Split(';');

                    foreach (String version in supportSoftwareVersions)
                    {
                        if (version.Trim().Equals(K700MeterInfo.xmlProtocolVersion.Trim()))
                        {
                            retVal = true;
                            break;
                        }
                    }   
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                WriteMessage(ex.StackTrace);
            }

            return retVal;
        }

        /// <summary>
        /// Queries WMI for the process by id and calls GetOwner; when that returns 0, the first
        /// output argument, the owning account's user name, is returned. A process that no longer
        /// exists, or a non-zero return, gives an empty string.
        /// </summary>
        internal static string GetProcessOwner(int processID)
        {
            string Query = "Select * From Win32_Process Where ProcessID = " + processID;
            System.Management.ManagementObjectSearcher Searcher = new System.Management.ManagementObjectSearcher(Query);
            System.Management.ManagementObjectCollection Processes = Searcher.Get();
            string SIDString = String.Empty;
            foreach (System.Management.ManagementObject Process in Processes)
            {
                string[] Arguments = new string[] { string.Empty };
                Int32 ReturnCode = Convert.ToInt32(Process.InvokeMethod("GetOwner", Arguments));
                if (ReturnCode == 0) SIDString = Arguments[0];
            }

            return SIDString;
        }

        internal static string GetContentPerLocale(string strSrc)
        {
            string strResult = string.Empty;


            string locale = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();

            if (strSrc == null)
            {
                strSrc = string.Empty;
            }

            // The separator's characters are escaped because ^ is a regex anchor.
            string[] splitResult = Regex.Split(strSrc, @"\@\^\,\^\@");
            
            foreach (string str in splitResult)
            {
                string[] localeResult = str.Split('#');
         
                if (localeResult != null && localeResult.Length > 0)
                {
                    if (localeResult[0].Trim().ToUpper().Equals(locale.ToUpper().Trim()))
                    {
                        strResult = localeResult[1];
                    }
                }
            }

            return strResult;
        }

        /// <summary>
        /// Adds a language to the in-memory PCN settings: the name is appended to SupportLanguages
        /// on every call, and each localized field gets an entry for the new language, copied from
        /// its first entry by UpdateItem. Nothing here writes the settings to disk, and objSetting
        /// must already be loaded.
        /// </summary>
        internal static void UpdatePCNFileForNewLanguage(string newLanguageName)
        {
            objSetting.SupportLanguages = objSetting.SupportLanguages + "@^,^@" + newLanguageName.Trim();
            objSetting.CleaningKitsURL = UpdateItem(objSetting.CleaningKitsURL, newLanguageName);
            objSetting.EnvelopeAdsURL = UpdateItem(objSetting.EnvelopeAdsURL, newLanguageName);
            objSetting.EnvelopesURL = UpdateItem(objSetting.EnvelopesURL, newLanguageName);
            objSetting.MeterSuppliesURL = UpdateItem(objSetting.MeterSuppliesURL, newLanguageName);
            objSetting.pbFaqURL = UpdateItem(objSetting.pbFaqURL, newLanguageName);
            objSetting.pbSupportURL = UpdateItem(objSetting.pbSupportURL, newLanguageName);
            objSetting.PrintingSuppliesURL = UpdateItem(objSetting.PrintingSuppliesURL, newLanguageName);
            objSetting.ShippingAssistantURL = UpdateItem(objSetting.ShippingAssistantURL, newLanguageName);
            objSetting.pbContactInfo = UpdateItem(objSetting.pbContactInfo, newLanguageName);
            objSetting.MeterInspectionString = UpdateItem(objSetting.MeterInspectionString, newLanguageName);
            objSetting.PostalName = UpdateItem(objSetting.PostalName, newLanguageName);
            objSetting.PostalRates = UpdateItem(objSetting.PostalRates, newLanguageName);
            objSetting.SupplyLine = UpdateItem(objSetting.SupplyLine, newLanguageName);
            objSetting.PurchasePower = UpdateItem(objSetting.PurchasePower, newLanguageName);
            objSetting.PrepaidBalance = UpdateItem(objSetting.PrepaidBalance, newLanguageName);
            objSetting.PostageByPhone = UpdateItem(objSetting.PostageByPhone, newLanguageName);
            objSetting.PostageByPhoneAccountNumber = UpdateItem(objSetting.PostageByPhoneAccountNumber, newLanguageName);
            objSetting.ShippingToolName = UpdateItem(objSetting.ShippingToolName, newLanguageName);
            objSetting.ShippingToolIntro = UpdateItem(objSetting.ShippingToolIntro, newLanguageName);
            objSetting.MeterName = UpdateItem(objSetting.MeterName, newLanguageName);
            objSetting.ActivatingRatesExe = UpdateItem(objSetting.ActivatingRatesExe, newLanguageName);
            objSetting.ActivatingRatesURL = UpdateItem(objSetting.ActivatingRatesURL, newLanguageName);
            objSetting.ReplacingInkExe = UpdateItem(objSetting.ReplacingInkExe, newLanguageName);
            objSetting.ReplacingInkURL = UpdateItem(objSetting.ReplacingInkURL, newLanguageName);
            objSetting.WeighingDemoExe = UpdateItem(objSetting.WeighingDemoExe, newLanguageName);
            objSetting.WeighingDemoURL = UpdateItem(objSetting.WeighingDemoURL, newLanguageName);
            objSetting.InstallDemoExe = UpdateItem(objSetting.InstallDemoExe, newLanguageName);
            objSetting.InstallDemoURL = UpdateItem(objSetting.InstallDemoURL, newLanguageName);
            objSetting.TourHardwareExe = UpdateItem(objSetting.TourHardwareExe, newLanguageName);
            objSetting.QuickTourURL = UpdateItem(objSetting.QuickTourURL, newLanguageName);
            objSetting.pbContactInfoByEmailLink = UpdateItem(objSetting.pbContactInfoByEmailLink, newLanguageName);
            objSetting.pbContactInfoByEmailName = UpdateItem(objSetting.pbContactInfoByEmailName, newLanguageName);
        }

        internal static string UpdateItem(string itemValue, String newLanguageName)
        {
            string retVal = string.Empty;

            if (itemValue != null && itemValue.Contains(newLanguageName))
            {
                retVal = itemValue;
            }
            else
            {
                if (itemValue == null) itemValue = string.Empty;
                string[] splitResult = Regex.Split(itemValue, @"\@\^\,\^\@");
                if (splitResult != null && splitResult.Length > 0)
                {
                    string[] localeResult = splitResult[0].Split('#');
                    if (localeResult != null && localeResult.Length > 1)
                    {
                        string newItem;
                        newItem = newLanguageName.Trim() + '#' + localeResult[1].Trim();
                        retVal = itemValue + "@^,^@" + newItem; 
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Loads the support locations from the scale-code XML listed for the meter's PCN, one
        /// entry per SupportLocation element, and returns true only when that file exists and
        /// loads. The PCN is matched upper-case, without the G9 grouping GetConfigInfo uses, and an
        /// unmatched PCN falls back to the name "dummy.xml". The list is replaced first, so a
        /// missing file leaves it empty.
        /// </summary>
        internal static bool GetSupportLocationList()
        {
            bool bRes=false;
            string strFilename="dummy.xml";
            string meterPCN = String.Empty;

            try
            {
                SupportLocationList = new List<SupportLocation>();
                         
                if (configInfo.MeterInfo.meterPcn != null)
                {
                    meterPCN = configInfo.MeterInfo.meterPcn;
                }

                if (SupportPCNlist != null && SupportPCNlist.Count > 0 && meterPCN!=null)
                {
                    for (int i = 0; i < SupportPCNlist.Count; i++)
                    {
                        if (SupportPCNlist[i].MeterPCN.Equals(meterPCN.ToUpper()))
                        {
                            strFilename = SupportPCNlist[i].ScaleCodeInfo;
                            break;
                        }
                    }
                }

                string xmlFilePath = ApplicationDataFolder + Path.DirectorySeparatorChar + Settings.Default.FolderName_PCNS + Path.DirectorySeparatorChar + strFilename;
                if (File.Exists(xmlFilePath))
                {
                    System.Xml.XmlDocument xmlPCNList = new System.Xml.XmlDocument();
                    xmlPCNList.Load(xmlFilePath);

                    System.Xml.XmlNodeList supportLocations = xmlPCNList.GetElementsByTagName("SupportLocation");
                    foreach (System.Xml.XmlNode location in supportLocations)
                    {
                        SupportLocation locationInfo = new SupportLocation();

                        foreach (System.Xml.XmlNode node in location)
                        {
                            switch (node.Name)
                            {
                                case "StateDescription":
                                    locationInfo.StateDescription = node.InnerText;
                                    break;
                                case "ZoneDescription":
                                    locationInfo.ZoneDescription = node.InnerText;
                                    break;
                                case "ScaleCode":
                                    locationInfo.ScaleCode = node.InnerText;
                                    break;
                                case "PictureFileName":
                                    locationInfo.PictureFileName = node.InnerText;
                                    break;
                            }
                        }

                        SupportLocationList.Add(locationInfo);
                    }

                    bRes = true;
                }
                else
                {
                    bRes = false;
                }
            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
            }

            return bRes;
        }

        /// <summary>
        /// Asks wininet whether any connection exists and, when there is none, records
        /// ErrorCode_PCMC_CIC_0001 in CICErrorCode.
        /// </summary>
        internal static bool CheckInternetConnectedState()
        {
            int flags = 0;
            bool bRes = InternetGetConnectedState(ref flags, 0);
            if (!bRes)
            {
                CICErrorCode = Settings.Default.ErrorCode_PCMC_CIC_0001;
            }
            return bRes;
        }

        /// <summary>
        /// Refreshes the saved proxy settings from the Internet Settings registry key when the
        /// stored type is None or UseIESettings. The user name, password and UseHttpAddressForAll
        /// are kept, and the type becomes UseIESettings when ProxyEnable is set, otherwise None.
        /// Any other stored type is left alone and counts as success. Missing saved settings, a
        /// missing proxy section or a failed save records ErrorCode_PCMC_CIC_0002.
        /// </summary>
        internal static bool ApplyIEProxySettings()
        {
            bool bRes = false;            
            NetworkCommSettings mailstationProxyConfig = Utils.LoadMAProxyNetworkSettings();

            if (mailstationProxyConfig != null)
            {
                if (mailstationProxyConfig.WebProxySetting != null)
                {
                    if (mailstationProxyConfig.WebProxySetting.SettingsType == ProxySettingsType.None || mailstationProxyConfig.WebProxySetting.SettingsType == ProxySettingsType.UseIESettings)
                    {
                        WebProxySettings webSettings = new WebProxySettings(
                                                    mailstationProxyConfig.WebProxySetting.UserName,
                                                    mailstationProxyConfig.WebProxySetting.Password,
                                                    mailstationProxyConfig.WebProxySetting.UseHttpAddressForAll);

                        RegistryKey iEKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings");
                        
                        Object value = iEKey.GetValue(@"ProxyEnable");
                        // Convert.ToBoolean turns a DWORD of 1 into true and 0 into false; a
                        // missing value comes back as null, which also converts to false.
                        if (Convert.ToBoolean(value))
                        {
                            webSettings.SettingsType = ProxySettingsType.UseIESettings;
                        }
                        else
                        {
                            webSettings.SettingsType = ProxySettingsType.None;
                        }

                        // The chunked-transfer, active-FTP and download-type values are carried
                        // over from the loaded settings.
                        NetworkCommSettings netsettings = new NetworkCommSettings(mailstationProxyConfig.ChunkedHttpTransferEncoding, mailstationProxyConfig.ActiveFtp, webSettings, mailstationProxyConfig.DownloadType);

                        bRes = Utils.SaveMAProxyNetworkSettings(netsettings);                        
                    }
                    else
                    {
                        bRes=true;
                    }
                }
                else
                {
                    bRes = false;
                }
            }
            else
            {
                bRes = false;
            }

            if (!bRes)
            {
                CICErrorCode = Settings.Default.ErrorCode_PCMC_CIC_0002;
            }
             
            return bRes;
        }

        /// <summary>
        /// Stores proxy credentials only when a proxy type other than None is configured; with None
        /// it succeeds without saving. A missing proxy section or a failed save records
        /// ErrorCode_PCMC_CIC_0002.
        /// </summary>
        internal static bool ApplyProxyAuthenticationSetting(string username, string password)
        {
            bool bRes = false;

            NetworkCommSettings mailstationProxyConfig = Utils.LoadMAProxyNetworkSettings();
             
            if (mailstationProxyConfig.WebProxySetting != null)
            {
                // Proxy = NONE
                if (mailstationProxyConfig.WebProxySetting.SettingsType != ProxySettingsType.None)
                {
                    mailstationProxyConfig.WebProxySetting.UserName = username;
                    mailstationProxyConfig.WebProxySetting.Password = password;
                    bRes = Utils.SaveMAProxyNetworkSettings(mailstationProxyConfig);
                }
                else
                {
                    bRes = true;
                }
            }
            else
            {
                bRes = false;
            }
             
            if (!bRes)
            {
                CICErrorCode = Settings.Default.ErrorCode_PCMC_CIC_0002;
            }

            return bRes;
        }

        // PBP - t3cometserver.asp
        // PRD - prdupdate.dll
        // DST - dstproduct.asp

        internal static bool ConnectPBServices()
        {
            // Checks three servers in order, DST, PBP and PRD, and stops at the first failure.
            // Each server is given its own error code, and the failing one's
            // ProxyAuthenticationRequired is copied to bProxyAuthenticationRequired. A proxy is
            // used when the saved type ranks above None, but its address and credentials come from
            // ProxyResources, not from the saved settings.
            bool bRes = false;
            PBServer DSTServer, PBPServer, PRDServer;
            bool bProxyEnabled = false;
       
            string dstURL = Settings.Default.CIC_DST, pbpURL = Settings.Default.CIC_PBP, prdURL = Settings.Default.CIC_DLA;
            string dstExpect = Settings.Default.CIC_DSTExpect, pbpExpect = Settings.Default.CIC_PBPExpect, prdExpect = Settings.Default.CIC_DLAExpect;  

            NetworkCommSettings mailstationProxyConfig = Utils.LoadMAProxyNetworkSettings();

            if (mailstationProxyConfig.WebProxySetting != null)
            {
                // This comparison relies on None being ordered before every proxy type in
                // ProxySettingsType.
                if (mailstationProxyConfig.WebProxySetting.SettingsType > ProxySettingsType.None)
                {
                    bProxyEnabled = true;
                }

                DSTServer = new PBServer(dstURL, Settings.Default.ErrorCode_PCMC_CIC_0005);
                DSTServer.URI = "dstproduct.asp";
               
                DSTServer.Expect = dstExpect;

                DSTServer.ProxyEnabled = bProxyEnabled;
                if (bProxyEnabled)
                {
                    DSTServer.ProxyHTTPIP = ProxyResources.PROXY_HTTP_IP;
                    DSTServer.ProxyHTTPPort = ProxyResources.PROXY_HTTP_PORT;
                    DSTServer.ProxyUserName = ProxyResources.PROXY_USER_NAME;
                    DSTServer.ProxyPassword = ProxyResources.PROXY_USER_PWD;
                }
                
                // Connect to DST source              
                if (!DSTServer.ExecuteServerRequest())
                {
                    bProxyAuthenticationRequired = DSTServer.ProxyAuthenticationRequired;
                    return false;
                }

                PBPServer = new PBServer(pbpURL, Settings.Default.ErrorCode_PCMC_CIC_0006);

                // Connect to PBP     
                PBPServer.URI = "t3cometserver.asp";

                // Fixed request body posted to the PBP server; pbpExpect is set below as the
                // expected reply.
                PBPServer.PostData = "<SignOnReq><CusPbpAcc>00000000</CusPbpAcc><MtrIdtSer>2807479</MtrIdtSer>" + 
                                         "<MtrIdtTyp>27</MtrIdtTyp><MtrIdtVer>40000</MtrIdtVer><SesIdCur>0</SesIdCur>" + 
                                         "<MtrDatTim>20080108153114</MtrDatTim><MtrParDpl>3</MtrParDpl><DcpRulInfVer>999</DcpRulInfVer>" + 
                                         "<RootCertLstVer>0</RootCertLstVer><PrdIdtPcn module=\"Base\">K7M0</PrdIdtPcn></SignOnReq>\r\n";

                PBPServer.Expect = pbpExpect;

                PBPServer.ProxyEnabled = bProxyEnabled;
                if (bProxyEnabled)
                {
                    PBPServer.ProxyHTTPIP = ProxyResources.PROXY_HTTP_IP;
                    PBPServer.ProxyHTTPPort = ProxyResources.PROXY_HTTP_PORT;
                    PBPServer.ProxyUserName = ProxyResources.PROXY_USER_NAME;
                    PBPServer.ProxyPassword = ProxyResources.PROXY_USER_PWD;
                }
                
                // Connect to PBP source              
                if (!PBPServer.ExecuteServerRequest())
                {
                    bProxyAuthenticationRequired = PBPServer.ProxyAuthenticationRequired;
                    return false;
                }

                // Connect to PRD source
                PRDServer = new PBServer(prdURL, Settings.Default.ErrorCode_PCMC_CIC_0007);
                // Unlike the other two, this server gets no PostData and no Expect value.
                PRDServer.URI = "prdupdate.dll";

                PRDServer.ProxyEnabled = bProxyEnabled;
                if (bProxyEnabled)
                {
                    PRDServer.ProxyHTTPIP = ProxyResources.PROXY_HTTP_IP;
                    PRDServer.ProxyHTTPPort = ProxyResources.PROXY_HTTP_PORT;
                    PRDServer.ProxyUserName = ProxyResources.PROXY_USER_NAME;
                    PRDServer.ProxyPassword = ProxyResources.PROXY_USER_PWD;
                }
                
                // Connect to PRD source              
                if (!PRDServer.ExecuteServerRequest())
                {
                    bProxyAuthenticationRequired = PRDServer.ProxyAuthenticationRequired;
                    return false;
                }

                // Reached only when all three checks pass; bProxyAuthenticationRequired keeps
                // whatever value it had before.
                return true;                
            }
            else
            {
                // Without a proxy section, no server is contacted.
                CICErrorCode = Settings.Default.ErrorCode_PCMC_CIC_0002;
                return false;
            }
        }

        /// <summary>
        /// Creates a desktop shortcut for the current user through the WSH COM library, pointing at
        /// the support document for the current UI culture and opening in a normal window; COM and
        /// other errors are logged, not thrown.
        /// </summary>
        internal static void CreateShortcutForUserGuide()
        {
            try
            {
                IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();
                IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "//PCMC User Guideline.lnk");
                shortcut.TargetPath = GetContentPerLocale(objSetting.pbSupportURL);
                shortcut.WorkingDirectory = Environment.CurrentDirectory;
                shortcut.WindowStyle = 1;
                shortcut.Description = "PCMC User Guideline";
                shortcut.IconLocation = @"%HOMEDRIVE%/Program Files\Internet Explorer\IEXPLORE.EXE, 0";
                shortcut.Save();
            }
            catch (COMException COMEx)
            {
                K700Utilities.WriteMessage("Create Shortcut For User Guide Error: " + COMEx.ToString());
            }
            catch (Exception e)
            {
                K700Utilities.WriteMessage("Create Shortcut For User Guide Error: " + e.ToString());
            }
        }

        /// <summary>
        /// True only for Win32NT version 5.0; every other version, including 5.1 and 6.0, gives
        /// false.
        /// </summary>
        internal static bool IsWindows2000()
        {
            //The operating system is: PlatformID=Win32NT Version.Major=5 Version.Minor=0
            //The operating system is: PlatformID=Win32NT Version.Major=5 Version.Minor=1
            //The operating system is: PlatformID=Win32NT Version.Major=6 Version.Minor=0
            bool bRes = false;
            System.OperatingSystem osInfo = Environment.OSVersion;
            if (osInfo.Platform.Equals(PlatformID.Win32NT)&& osInfo.Version.Major == 5 && osInfo.Version.Minor == 0 )
            {
                bRes = true;
            }
        
            return bRes;
        }

        #endregion
    }       
}
