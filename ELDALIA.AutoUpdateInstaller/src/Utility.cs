/*
 * Drives a silent software update on a Windows machine and supplies the file, XML, logging and
 * process helpers it needs. SilentUpdate is the main path: it loads the workflow manifest from the
 * download folder and walks its entries in order. For each entry it downloads the package over
 * HTTP when its copy is missing, then runs it through msiexec or a setup executable, or queues it
 * in the machine's RunOnce key, saving the workflow manifest after each success. When the walk
 * ends, even by an exception, the workflow manifest is saved; if that succeeds, values of a local
 * XML data file captured earlier by StoreMailStationXML are written back and completed packages
 * are recorded in the client manifest. Status updates pass the shared static siArgs object through
 * SilentInstallationEvent, and each step is logged through WriteMessage, which encrypts every
 * entry and appends it under a process-wide lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Resources;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Text;

using Microsoft.Win32;

[assembly:InternalsVisibleToAttribute("TestSilentInstallation")] 

namespace ELDALIA.AutoUpdateInstaller
{
    /// <summary>
    ///Class to store utility methods
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Access rights and privilege constants from the Windows API. RebootPC opens the process
        /// token with TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY (0x20 | 0x08 = 0x28) and marks
        /// SeShutdownPrivilege with SE_PRIVILEGE_ENABLED, which the caller of
        /// InitiateSystemShutdownEx must hold.
        /// </summary>
        internal const int SE_PRIVILEGE_ENABLED = 0x00000002;
        internal const int TOKEN_QUERY = 0x00000008;
        internal const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";

        
        /// <summary>
        /// Shutdown reason bits that RebootPC ORs together for InitiateSystemShutdownEx: 0x80000000
        /// | 0x00040000 | 0x00000002 gives 0x80040002, a planned shutdown by an application for an
        /// installation.
        /// </summary>
        internal const uint SHTDN_REASON_MAJOR_APPLICATION = 0x00040000;
        internal const uint SHTDN_REASON_MINOR_INSTALLATION = 0x00000002;
        internal const uint SHTDN_REASON_FLAG_PLANNED = 0x80000000;

        
        internal const int EWX_RESTARTAPPS = 64;
        internal const int EWX_FORCE = 4;
        internal const int EWX_REBOOT = 2;

        /// <summary>
        /// Lock object that WriteMessage holds while it opens, appends to, measures and possibly
        /// deletes a log file. Threads of this process therefore do not interleave entries; it does
        /// not coordinate with other processes.
        /// </summary>
        internal static object obj = new object();

        /// <summary>
        /// Changes privileges in an open token. Passing false for disall keeps the other privileges
        /// as they are, and a zero length with null pointers means the previous state is not
        /// returned. SetLastError lets a caller read the Win32 error through
        /// Marshal.GetLastWin32Error after a false result.
        /// </summary>
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool AdjustTokenPrivileges(IntPtr htok,
                   bool disall, ref TokPriv1Luid newst, int len,
                   IntPtr prev, IntPtr relen);

        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// Fills phtok with a handle to the access token of process h, opened with the rights in
        /// acc; that handle is what AdjustTokenPrivileges changes.
        /// </summary>
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool OpenProcessToken(IntPtr h, int acc,
                   ref IntPtr phtok);
        /// <summary>
        /// Resolves a privilege name to its locally unique identifier. A null host means the local
        /// system, and the 64-bit LUID is written straight into the ref long, which is how RebootPC
        /// fills tp.Luid in place.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool LookupPrivilegeValue(string host, string name,
                   ref long pluid);

        [DllImport("user32.dll", SetLastError = true)]
        internal static extern int ExitWindowsEx(uint shutdownType, long dwReserved);

        /// <summary>
        /// Starts a shutdown of the named machine, or of the local one when machineName is null;
        /// the reason argument is the OR of the SHTDN_ constants.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern int InitiateSystemShutdownEx(string machineName, string message, 
                                   long gracePeriod, bool forceClose, bool reboot, long reason);
                   
        /// <summary>
        /// Managed form of the native token-privileges structure holding exactly one privilege: the
        /// count, the 64-bit LUID and its attribute flags. Pack = 1 keeps the fields at offsets 0,
        /// 4 and 12 with no padding, 16 bytes in all, matching the native layout where the LUID is
        /// two 32-bit halves. Default packing would move Luid to offset 8 and shift Attr, so
        /// AdjustTokenPrivileges would read the wrong fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)] // Ensures same memory layout of the members
        internal struct TokPriv1Luid
        {
            public int Count;
            public long Luid;
            public int Attr;
        }

        public const string DELIMITER_BACKSLASH = "\\";
        public const string DELIMITER_FORWARDSLASH = "/";
        public const string DELIMITER_SPACE = " ";
        public const string DELIMITER_DOUBLEQUOTE = "\"";

        public const string BINARY_FORMAT = "B";
        public const string DOC_FORMAT = "D";

        public const string FILE_EXT_MIS = ".msi";
        public const string FILE_EXT_LOG = ".log";

        /// <summary>
        /// Marker that ProcessTempFiles matches with Contains against full file paths, not as an
        /// extension. Any path containing it, in the file name or in a folder name, is deleted.
        /// </summary>
        public const string FILE_EXT_TEMP = "temp_";

        /// <summary>
        /// Argument fragments for msiexec carry their own surrounding spaces, so they can be
        /// concatenated without separators. InstallFilesFromDirs and the .msi branch of
        /// GetMSICommandParameters build command lines from them.
        /// </summary>
        public const string MSI_EXEC = "msiexec";
        public const string MSI_EXEC_ARG_INSTALL = " /i ";
        public const string MSI_EXEC_ARG_INSTALL_LOG = " /log ";
        public const string MSI_EXEC_ARG_INSTALL_SILENT = " /qn ";
        /// <summary>
        /// Single-letter status codes stored in workflow entries. SilentUpdate and
        /// UpdateInstallationEventArgs compare the pending code case-insensitively.
        /// UpdateClientManifest matches both complete codes exactly, so there a lower-case "c"
        /// counts as not complete.
        /// </summary>
        public const string INSTALLATION_STAT_PENDING = "P";
        public const string INSTALLATION_STAT_COMPLETE = "C";
        public const string INSTALLATION_STAT_ROLLBACK = "R";

        /// <summary>
        /// File names appended to the download folder path. The workflow manifest holds per-package
        /// download and install state; the client manifest holds the product PCN, the PCID and the
        /// installed software versions.
        /// </summary>
        public const string SRV_MANIFEST_NAME = "AppServerManifest.xml";
        public const string CLT_MANIFEST_NAME = "AppClientManifest.xml";
        public const string WF_MANIFEST_NAME = "WorkflowManager.xml";
        public const string DWLD_STAT_PENDING = "P";
        public const string DWLD_STAT_COMPLETE = "C";
        /// <summary>
        /// Password that WriteMessage passes to EncryptString for every log entry; anything reading
        /// the log must derive the AES key from this same string.
        /// </summary>
        public const string LOG_ENCRYPTION_KEY = "LOG_ENCRYPTION_KEY_PLACEHOLDER";
        /// <summary>
        /// Path under HKEY_LOCAL_MACHINE whose values Windows runs once at the next startup and
        /// then removes. RegisterForRunOnce uses it to defer installation of update-agent packages.
        /// </summary>
        private const string REGISTRY_KEY_RUNONCE = ("Software\\Microsoft\\Windows\\CurrentVersion\\RunOnce");
        public const string DATA_FILE_NAME = "AutoUpdateData.bin";
        /// <summary>
        /// Workflow entry Type that, after trimming, sends a package to RegisterForRunOnce instead
        /// of installing it at once; the comparison is case-sensitive.
        /// </summary>
        private const string AUTOUPDATE_PACKAGE = "PCMC_AutoUpdate";
        /// <summary>
        /// Log size limit in kilobytes: WriteMessage deletes the log once it exceeds 500 * 1024 =
        /// 512,000 bytes.
        /// </summary>
        private const Int32 MAX_LOG_FILE_SIZE = 500;
        /// <summary>
        /// Slot count for ValuesInMailStationXML. It must equal the number of MailStationXMLItems
        /// members (ten), because each member's integer value is used as an array index.
        /// </summary>
        private const Int32 MailStationXMLValueArraySize = 10;
        private enum MailStationXMLItems { meterType, ConfiguredMeterFeatures, OutOfBoxComplete, LastRefillAmount, LastLowInkDisplay, CurrentLanguage, 
                                            SetupLanguage, LoggedOnUser, MeterPCN, MeterSerialNumber};
        /// <summary>
        /// Captured element values, shared between StoreMailStationXML and a later
        /// RestoreMailStationXML in the same process. Entries are null until StoreMailStationXML
        /// first runs and sets them to empty strings.
        /// </summary>
        private static String[] ValuesInMailStationXML = new String[MailStationXMLValueArraySize];

        /// <summary>
        /// One event-argument object reused for the whole update. SilentUpdate, InstallFiles and
        /// UpdateInstallationEventArgs overwrite its fields and raise it again, so handlers get the
        /// same instance each time and only ever see the current values.
        /// </summary>
        private static SilentInstallationEventArgs siArgs = new SilentInstallationEventArgs();

        /// <summary>
        /// Reads the local XML data file and keeps, in ValuesInMailStationXML, the text of eight
        /// direct children of the root plus meterPcn and meterSerialNumber from inside MeterInfo.
        /// SilentUpdate calls it just before processing the entry matched by its exact FileName, so
        /// that RestoreMailStationXML can put these values back after installation. The file itself
        /// is not changed here.
        /// </summary>
        public static void StoreMailStationXML(string appLogPath)
        {
            String xmlString = String.Empty;
            XmlDocument xmlDocument = new XmlDocument();
            // The path is the common application data folder followed by two names from
            // application settings. The folder suffix is concatenated directly, so it must begin
            // with a separator. RestoreMailStationXML and SetOutOfBoxCompleted build the same
            // path.
            String mailstationXMLFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)
                                    + AutoUpdateAgent.Properties.Settings.Default.mailstationAssistantDataFolderSuffix
                                    + Path.DirectorySeparatorChar + AutoUpdateAgent.Properties.Settings.Default.FileName_mailstationXML;

            // Every slot is cleared first, so nothing survives from an earlier call. An element
            // missing from the file leaves an empty string, which RestoreMailStationXML reads as
            // "keep the current value".
            for (Int32 iItem = 0; iItem < MailStationXMLValueArraySize; ++iItem)
            {
                ValuesInMailStationXML[iItem] = String.Empty;
            }

            try
            {
                if (File.Exists(mailstationXMLFilePath))
                {
                    xmlString = File.ReadAllText(mailstationXMLFilePath);
                    xmlDocument.LoadXml(xmlString);
                    XmlNode xmlNode = xmlDocument.DocumentElement;
                    // Only direct children of the root are matched, by exact, case-sensitive
                    // element name. Unlisted elements are ignored, and for a repeated name the
                    // last occurrence wins.
                    foreach (XmlNode childN in xmlNode.ChildNodes)
                    {
                        switch (childN.Name)
                        {
                            case "meterType":
                                ValuesInMailStationXML[(Int32)MailStationXMLItems.meterType] = childN.InnerText;
                                break;

                            case "ConfiguredMeterFeatures":
                                ValuesInMailStationXML[(Int32)MailStationXMLItems.ConfiguredMeterFeatures] = childN.InnerText;
                                break;

                            case "OutOfBoxComplete":
                                ValuesInMailStationXML[(Int32)MailStationXMLItems.OutOfBoxComplete] = childN.InnerText;
                                break;

                            case "LastRefillAmount":
                                ValuesInMailStationXML[(Int32)MailStationXMLItems.LastRefillAmount] = childN.InnerText;
                                break;

                            case "LastLowInkDisplay":
                                ValuesInMailStationXML[(Int32)MailStationXMLItems.LastLowInkDisplay] = childN.InnerText;
                                break;

                            case "CurrentLanguage":
                                ValuesInMailStationXML[(Int32)MailStationXMLItems.CurrentLanguage] = childN.InnerText;
                                break;

                            case "SetupLanguage":
                                ValuesInMailStationXML[(Int32)MailStationXMLItems.SetupLanguage] = childN.InnerText;
                                break;

                            case "LoggedOnUser":
                                ValuesInMailStationXML[(Int32)MailStationXMLItems.LoggedOnUser] = childN.InnerText;
                                break;

                            // MeterInfo is searched one level deeper; its meterPcn and
                            // meterSerialNumber children fill the last two slots.
                            case "MeterInfo":
                                foreach (XmlNode meterInfoN in childN.ChildNodes)
                                {
                                    switch (meterInfoN.Name)
                                    {
                                        case "meterPcn":
                                            ValuesInMailStationXML[(Int32)MailStationXMLItems.MeterPCN] = meterInfoN.InnerText;
                                            break;

                                        case "meterSerialNumber":
                                            ValuesInMailStationXML[(Int32)MailStationXMLItems.MeterSerialNumber] = meterInfoN.InnerText;
                                            break;

                                        default:
                                            break;
                                    }
                                }
                                break;

                            default:
                                break;
                        }
                    }
                    WriteMessage(appLogPath, "StoreMailStationXML successfully");
                }
                else
                {
                    WriteMessage(appLogPath, "StoreMailStationXML: ", "Can not find mailstation.xml.");
                }
            }
            catch (Exception ex)
            {
                // Parse or I/O errors are logged, not thrown, so the update goes on. Slots filled
                // before the failure keep their values and the rest stay empty.
                WriteMessage(appLogPath, "StoreMailStationXML: ", ex);
            }
        }

        /// <summary>
        /// Writes the values captured by StoreMailStationXML back into the same XML file after
        /// installers may have replaced it, then saves the file. Each of the eight simple elements
        /// keeps its current text when its captured value is empty. MeterInfo's meterSerialNumber
        /// and meterPcn are always written, and created if absent. Must run after
        /// StoreMailStationXML in the same process; SilentUpdate calls it from its finally block
        /// only when saving the workflow manifest succeeded.
        /// </summary>
        public static void RestoreMailStationXML(string appLogPath)
        {
            String xmlString = String.Empty;
            XmlDocument xmlDocument = new XmlDocument();
            String mailstationXMLFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)
                                    + AutoUpdateAgent.Properties.Settings.Default.mailstationAssistantDataFolderSuffix
                                    + Path.DirectorySeparatorChar + AutoUpdateAgent.Properties.Settings.Default.FileName_mailstationXML;
            try
            {
                if (File.Exists(mailstationXMLFilePath))
                {
                    xmlString = File.ReadAllText(mailstationXMLFilePath);
                    xmlDocument.LoadXml(xmlString);
                    XmlNode xmlNode = xmlDocument.DocumentElement;
                    foreach (XmlNode childN in xmlNode.ChildNodes)
                    {
                        switch (childN.Name)
                        {
                            case "meterType":
                                // An empty captured value means the element was absent or empty
                                // before installation. The continue moves on to the next child,
                                // leaving whatever the installer wrote.
                                if (ValuesInMailStationXML[(Int32)MailStationXMLItems.meterType].Equals(String.Empty))
                                {
                                    continue;
                                }
                                childN.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.meterType];
                                break;

                            case "ConfiguredMeterFeatures":
                                if (ValuesInMailStationXML[(Int32)MailStationXMLItems.ConfiguredMeterFeatures].Equals(String.Empty))
                                {
                                    continue; 
                                }
                                childN.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.ConfiguredMeterFeatures];
                                break;

                            case "OutOfBoxComplete":
                                if (ValuesInMailStationXML[(Int32)MailStationXMLItems.OutOfBoxComplete].Equals(String.Empty))
                                {
                                    continue;
                                }
                                childN.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.OutOfBoxComplete];
                                break;

                            case "LastRefillAmount":
                                if (ValuesInMailStationXML[(Int32)MailStationXMLItems.LastRefillAmount].Equals(String.Empty))
                                {
                                    continue;
                                }
                                childN.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.LastRefillAmount];
                                break;

                            case "LastLowInkDisplay":
                                if (ValuesInMailStationXML[(Int32)MailStationXMLItems.LastLowInkDisplay].Equals(String.Empty))
                                {
                                    continue;
                                }
                                childN.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.LastLowInkDisplay];
                                break;

                            case "CurrentLanguage":
                                if (ValuesInMailStationXML[(Int32)MailStationXMLItems.CurrentLanguage].Equals(String.Empty))
                                {
                                    continue;
                                }
                                childN.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.CurrentLanguage];
                                break;

                            case "SetupLanguage":
                                if (ValuesInMailStationXML[(Int32)MailStationXMLItems.SetupLanguage].Equals(String.Empty))
                                {
                                    continue;
                                }
                                childN.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.SetupLanguage];
                                break;

                            case "LoggedOnUser":
                                if (ValuesInMailStationXML[(Int32)MailStationXMLItems.LoggedOnUser].Equals(String.Empty))
                                {
                                    continue;
                                }
                                childN.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.LoggedOnUser];
                                break;

                            // Unlike the simple elements, both MeterInfo children are written even
                            // when the captured value is empty, which then clears their text.
                            case "MeterInfo":
                                // Set meterSerialNumber
                                XmlNode subNode = childN.SelectSingleNode("meterSerialNumber");
                                if (subNode == null)
                                {
                                    XmlNode newNode = xmlDocument.CreateNode(XmlNodeType.Element, "meterSerialNumber", "");
                                    newNode.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.MeterSerialNumber];
                                    childN.PrependChild(newNode);
                                }
                                else
                                {
                                    subNode.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.MeterSerialNumber];
                                }

                                // Set meterPcn
                                subNode = null;
                                // Each missing element is prepended, meterSerialNumber first and
                                // meterPcn second. When both were missing, the result starts
                                // MeterInfo with meterPcn followed by meterSerialNumber.
                                subNode = childN.SelectSingleNode("meterPcn");
                                if (subNode == null)
                                {
                                    XmlNode newNode = xmlDocument.CreateNode(XmlNodeType.Element, "meterPcn", "");
                                    newNode.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.MeterPCN];
                                    childN.PrependChild(newNode);
                                }
                                else
                                {
                                    subNode.InnerText = ValuesInMailStationXML[(Int32)MailStationXMLItems.MeterPCN];
                                }
                                break;

                            default:
                                break;
                        }
                    }
                    // The file is saved only after every child is processed, so an exception
                    // anywhere earlier leaves the file on disk untouched.
                    xmlDocument.Save(mailstationXMLFilePath);
                    WriteMessage(appLogPath, "RestoreMailStationXML successfully");
                }
                else
                {
                    WriteMessage(appLogPath, "RestoreMailStationXML: ", "Can not find mailstation.xml.");
                }
            }
            catch (Exception ex)
            {
                WriteMessage(appLogPath, "RestoreMailStationXML: ", ex);
            }
        }

        /// <summary>
        /// Raised by InstallationProcessStatus with siArgs, and directly by InstallFiles with the
        /// installer's file name. Both places check for subscribers first.
        /// </summary>
        public static event SilentInstallationEventHandler SilentInstallationEvent;

        #region Methods

        /// <summary>
        /// Suffix backslash to identify the directory
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string AppendTerminalBackSlash(string path)
        {
            // IndexOf starts at the last character, so this only asks whether the path already
            // ends in a backslash. "C:\dl" becomes "C:\dl\", and "C:\dl\" is returned unchanged.
            // An empty string makes the start index -1, and IndexOf throws
            // ArgumentOutOfRangeException.
            if (path.IndexOf(DELIMITER_BACKSLASH, (path.Length - 1)) == -1)
            {
                path = path + DELIMITER_BACKSLASH;
            }
            return path;
        }

        /// <summary>
        /// Suffix Forwardslash to identify the directory
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string AppendTerminalForwardSlash(string path)
        {
            if (path.IndexOf(DELIMITER_FORWARDSLASH, (path.Length - 1)) == -1)
            {
                path = path + DELIMITER_FORWARDSLASH;
            }
            return path;
        }

        /// <summary>
        /// Check directory exists 
        /// </summary>
        /// <param name="dirPath"></param>
        /// <returns></returns>
        public static bool IsDirExists(string dirPath)
        {
            // Creates the directory when missing and, in both cases, sets an access rule giving
            // the account named Everyone full control. Returns false when creation or the ACL
            // change throws. The security object is built before the try, so exceptions from
            // building it reach the caller.
            bool status = true;
            DirectoryInfo dirInfo;

            DirectorySecurity dSecurity = new DirectorySecurity(dirPath, AccessControlSections.Access);
            // Grant full control to Everyone
            FileSystemAccessRule accessRuleAuthUser = new FileSystemAccessRule(@"Everyone", FileSystemRights.FullControl, AccessControlType.Allow);
            dSecurity.SetAccessRule(accessRuleAuthUser);

            try
            {
                // A new directory gets the rule right after creation; an existing one has its ACL
                // updated in place.
                if (!Directory.Exists(dirPath))
                {
                    dirInfo = Directory.CreateDirectory(dirPath);
                    dirInfo.SetAccessControl(dSecurity);
                }
                else
                {
                    Directory.SetAccessControl(dirPath, dSecurity);
                }
            }
            catch (Exception e)
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Checks file exists
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsFileExists(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// To return string content of a Xml file
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        public static string GetXmlString(string strFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                // A missing file raises ApplicationException, which the XmlException handler below
                // does not catch, so it reaches the caller.
                if (IsFileExists(strFile))
                {
                    xmlDoc.Load(strFile);
                }
                else
                {
                    throw new ApplicationException(strFile + " Doesn't exist");
                }
            }
            catch (XmlException xmlException)
            {
                // Malformed XML is only reported on the console; the method still serializes
                // xmlDoc and returns that text rather than throwing.
                Console.WriteLine(xmlException.Message);
            }
            // The loaded document is written through an XmlTextWriter into a StringWriter, giving
            // the XML back as one string.
            StringWriter strWriter = new StringWriter();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(strWriter);
            xmlDoc.WriteTo(xmlTextWriter);
            return strWriter.ToString();
        }

        /// <summary>
        /// Save the document state into a xml file
        /// </summary>
        /// <param name="wfPath"></param>
        /// <param name="wfManifest"></param>
        /// <param name="appLogPath"></param>
        /// <returns></returns>
        public static bool SaveWorkFlowManager(string wfPath, WorkflowManager wfManager, string appLogPath)
        {
            // Serializes the workflow manager to wfPath through MetadataManager and, on success,
            // logs the whole serialized object. Failures are logged and returned as false, never
            // thrown. SilentUpdate calls it after every successful install and again in its
            // finally block.
            bool status = true;
            try
            {
                MetadataManager<WorkflowManager>.Save(wfManager, wfPath);
                WriteObject(appLogPath, "SaveWorkFlowManager succeeded", wfManager);
            }
            catch (Exception ex)
            {
                StringBuilder sbErrorMsg = new StringBuilder("SaveWorkFlowManager() :");
                sbErrorMsg.Append(ex.Message);
                WriteMessage(appLogPath, "SaveWorkFlowManager", ex);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Load the existing AppClientManifest into a class object
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        public static AppClientManifest LoadAppClientManifest(string filePath)
        {
            // Deserialization and its errors are left to MetadataManager, and nothing here checks
            // that the file exists, so callers such as UpdateClientManifest test for the file
            // first.
            AppClientManifest appManifest = MetadataManager<AppClientManifest>.Load(filePath);
            return appManifest;
        }

        /// <summary>
        /// Load the existing WorkflowManager into a class object
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        public static WorkflowManager LoadWorkFlowManager(string filePath)
        {
            WorkflowManager wfManager = MetadataManager<WorkflowManager>.Load(filePath);
            return wfManager;
        }

        /// <summary>
        /// Downloads a file from a HTTP server based on the template
        /// </summary>
        /// <param name="httpPath"></param>
        /// <param name="fileName"></param>
        /// <param name="dnldPath"></param>
        /// <param name="appLogPath"></param>
        /// <returns></returns>
        public static bool HttpDownload(string httpPath, string fileName, string dnldPath, string appLogPath, WebProxy webProxy)
        {
            // Downloads httpPath/fileName into dnldPath\fileName and returns true only when the
            // whole response body was copied. Any exception, including a timeout or an HTTP error
            // status raised by GetResponse, is logged and turns into false. The finally block
            // closes the file, the response stream and the response in every case.
            HttpWebRequest request;
            HttpWebResponse response = null;
            FileStream localFileStream = null;
            Stream responseStream = null;
            Byte[] buffer = null;

            httpPath = AppendTerminalForwardSlash(httpPath);
            dnldPath = AppendTerminalBackSlash(dnldPath);

            httpPath = httpPath + fileName;
            dnldPath = dnldPath + fileName;

            bool status = false;

            try
            {
                request = (HttpWebRequest)HttpWebRequest.Create(httpPath);

                // Any older local copy is deleted before the request is sent. A request that fails
                // before the local stream is opened therefore leaves no file, while one that fails
                // mid-copy leaves a partial file.
                if (File.Exists(dnldPath))
                {
                    File.Delete(dnldPath);
                }
                // SilentUpdate passes null here, which makes HttpWebRequest connect directly
                // without a proxy.
                request.Proxy = webProxy;

                buffer = new Byte[256];
                // The same setting, in milliseconds, limits both the wait for the response and
                // each read of the body.
                request.Timeout = AutoUpdateAgent.Properties.Settings.Default.HTTP_DOWNLOAD_TIMEOUT;
                request.ReadWriteTimeout = AutoUpdateAgent.Properties.Settings.Default.HTTP_DOWNLOAD_TIMEOUT;
                request.AllowWriteStreamBuffering = false;
                response = (HttpWebResponse)request.GetResponse();
                responseStream = response.GetResponseStream();
                localFileStream = new FileStream(dnldPath, FileMode.Create);

                Int32 intByteSize;
                // Copies 256 bytes at a time until Read returns 0 at the end of the body. The
                // local FileStream uses FileMode.Create, truncating any file that appeared in the
                // meantime.
                while ((intByteSize = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    localFileStream.Write(buffer, 0, intByteSize);
                }
                WriteMessage(appLogPath, "HttpDownload", "File download succeeded:" + dnldPath);

                status = true;
            }
            catch (Exception ex)
            {
                WriteMessage(appLogPath, "HttpDownload" + fileName, ex);
                status = false;
            }
            finally
            {
                if (localFileStream != null)
                {
                    localFileStream.Close();
                }
                if (responseStream != null)
                {
                    responseStream.Close();
                }
                buffer = null;
                if (response != null)
                {
                    response.Close();
                }
            }
            return status;
        }

        /// <summary>
        /// Delete temp_ files
        /// </summary>
        /// <param name="sourceDir"></param>
        /// <param name="recursionLvl"></param>
        /// <returns></returns>
        public static bool ProcessTempFiles(string sourceDir, int recursionLvl)
        {
            // Deletes every file whose full path contains "temp_", in sourceDir and in
            // subdirectories down to two levels below it: called with 0, levels 0, 1 and 2 are
            // processed and level 3 is not. Returns false when this level throws. Results of the
            // recursive calls are not used, so only a failure at the top level shows in the return
            // value.
            bool status = true;
            try
            {
                if (recursionLvl <= 2)
                {
                    string[] fileEntries = Directory.GetFiles(sourceDir);
                    foreach (string fileName in fileEntries)
                    {
                        if (fileName.Contains(FILE_EXT_TEMP))
                        {
                            File.Delete(fileName);
                        }
                    }
                    string[] subdirectories = Directory.GetDirectories(sourceDir);
                    foreach (string subdirectory in subdirectories)
                    {
                        // GetAttributes works on directories too. Reparse points such as junctions
                        // and symbolic links are not entered, so the walk stays inside the real
                        // tree.
                        if ((File.GetAttributes(subdirectory) & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint)
                        {
                            ProcessTempFiles(subdirectory, recursionLvl + 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbErrorMsg = new StringBuilder("LoadClientManifest() :");
                sbErrorMsg.Append(ex.Message);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Starts a new process
        /// </summary>
        /// <param name="appExeName"></param>
        /// <param name="envExit"></param>
        /// <returns></returns>
        public static bool StartNewProcess(string appExeName, bool envExit)
        {
            // Starts appExeName with default start info and no arguments. When envExit is true the
            // current process ends at once with exit code 0, so the call never returns after a
            // successful start. Launch failures return false.
            bool status = true;
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = appExeName;
                process.Start();
                if (envExit)
                {
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbErrorMsg = new StringBuilder("StartNewProcess() :");
                sbErrorMsg.Append(ex.Message);
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Automatically start an application
        /// </summary>
        /// <param name="appPath"></param>
        /// <param name="appName"></param>
        /// <returns></returns>
        private static bool AutoStartApplication(string appPath, string appName, string appLogPath)
        {
            bool status = false;
            try
            {
                //Clean up all temp_ files
                status = ProcessTempFiles(appPath, 0);
                if (status)
                {
                    string exeApp = appPath + DELIMITER_BACKSLASH + appName;
                    status = StartNewProcess(exeApp, true);
                }
            }
            catch (Exception ex)
            {
                StringBuilder sbErrorMsg = new StringBuilder("AutoStartApplication() :");
                sbErrorMsg.Append(ex.Message);
                WriteMessage(appLogPath, "AutoStartApplication", ex);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Deletes files and folders recursively, which contains the application's downloaded files
        /// </summary>
        /// <param name="sourceDir"></param>
        public static void DeleteRecursiveFiles(string sourceDir, string appLogPath)
        {
            // Deletes the files directly in sourceDir, then, through DeleteFiles, the files
            // directly inside each of its non-reparse-point subdirectories. Deeper levels and the
            // directories themselves remain. An exception in sourceDir itself stops the walk and
            // is logged; failures inside a subdirectory are logged by DeleteFiles and the walk
            // moves on.
            try
            {
                string[] fileEntries = Directory.GetFiles(sourceDir);
                foreach (string fileName in fileEntries)
                {
                    File.Delete(fileName);
                }
                string[] subdirectories = Directory.GetDirectories(sourceDir);
                foreach (string subdirectory in subdirectories)
                {
                    if ((File.GetAttributes(subdirectory) & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint)
                    {
                        DeleteFiles(subdirectory, appLogPath);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteMessage(appLogPath, "DeleteRecursiveFiles", ex);
            }
        }

        /// <summary>
        /// Deletes only the files directly inside sourceDir, not its subdirectories. On the first
        /// failure it logs, returns false and leaves the later files in place.
        /// </summary>
        public static bool DeleteFiles(string sourceDir, string appLogPath)
        {
            bool status = false;
            try
            {
                string[] fileEntries = Directory.GetFiles(sourceDir);
                foreach (string fileName in fileEntries)
                {
                    File.Delete(fileName);
                }
                status = true;
            }
            catch (Exception ex)
            {
                WriteMessage(appLogPath, "DeleteFiles", ex);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Loads the workflow manifest from the download folder and fills siArgs with the number
        /// and names of pending entries, returning the manifest for SilentUpdate to walk. When the
        /// load yields null, siArgs is left unchanged and null is returned.
        /// </summary>
        private static WorkflowManager UpdateInstallationEventArgs(string localDownloadPath)
        {
            String wfTemplatePath = AppendTerminalBackSlash(localDownloadPath);
            WorkflowManager wfManager = LoadWorkFlowManager(wfTemplatePath + WF_MANIFEST_NAME);
            int intTotalInstallers = 0;
            String strInstallerFiles = String.Empty;
            if (wfManager != null)
            {
                foreach (WorkflowList wfList in wfManager.WorkFlowStateObject.WorkflowLists)
                {
                    // Pending is tested case-insensitively, so a stored "p" also counts.
                    if (wfList.InstallationStatus.ToLower().Equals(INSTALLATION_STAT_PENDING.ToLower()))
                    {
                        ++intTotalInstallers;
                        if (!strInstallerFiles.Equals(String.Empty))
                        {
                            // Names are joined with '~' and split back into an array. Pending
                            // "A.msi" and "B.msi" give "A.msi~B.msi" and then ["A.msi", "B.msi"].
                            // With none pending, the empty string splits into a one-element array
                            // holding "".
                            strInstallerFiles += "~";
                        }
                        strInstallerFiles += wfList.FileName;
                    }
                }
                siArgs.TotalInstallers = intTotalInstallers;
                siArgs.InstallerFiles = strInstallerFiles.Split('~');
            }
            return wfManager;
        }

        /// <summary>
        /// Executes the installation files based on the downloaded manifest files
        /// </summary>
        /// <param name="localDownloadPath"></param>
        public static void SilentUpdate(string localDownloadPath, string appStartupPath, string appLogPath, string locale)
        {
            // Processes every workflow entry in order and stops at the first download or install
            // helper that returns false; later entries keep their state for the next run. A
            // downloaded, pending entry is installed from DownloadedLocation, after downloading it
            // again if the file is gone. An entry not yet downloaded is downloaded first, then
            // installed if pending. Each success marks the entry complete and saves the manifest
            // at once.
            bool status = true;
            bool needsReboot = false;
            bool requiresReboot = false;
            StringBuilder sbUtility = null;
            // This load runs before the try, so an exception from it is handled neither by this
            // method's catch nor by its finally block.
            WorkflowManager wfManager = UpdateInstallationEventArgs(localDownloadPath);
            String wfTemplatePath = AppendTerminalBackSlash(localDownloadPath);
            // The loading state is reported with TotalInstallers and InstallerFiles already filled
            // in.
            siArgs.State = InstallationStates.LoadingWorkflow;
            InstallationProcessStatus(siArgs);
            try
            {
                WriteMessage(appLogPath, "SilentUpdate started");
                sbUtility = new StringBuilder();

                int intCurInstaller = 0;

                if (wfManager != null)
                {
                    // AppPath from the manifest is handed to listeners as the process name.
                    siArgs.NewProcessName = wfManager.AppPath;
                    foreach (WorkflowList wfList in wfManager.WorkFlowStateObject.WorkflowLists)
                    {
                        //Call this function only if the file being installed is PCMCCore.msi
                        if(wfList.FileName.Equals("PCMCCore.msi"))
                        {
                            // Captures the XML data file values just before the entry with this
                            // exact, case-sensitive file name is processed. The matching restore
                            // happens once, in the finally block.
                            StoreMailStationXML(appLogPath);
                        }

                        // Three cases follow on DownloadStatus and InstallationStatus: downloaded
                        // and pending installs now, downloaded but not pending is skipped, and not
                        // downloaded retries the download first.
                        siArgs.CurrentInstallerFile = wfList.FileName;

                        //Check for Stream Download
                        if (wfList.DownloadStatus == DWLD_STAT_COMPLETE)
                        {
                            // CurrentInstaller counts only pending entries whose download was
                            // already complete; entries reached through the re-download branch at
                            // the bottom do not increase it.
                            if (wfList.InstallationStatus.ToLower().Equals(INSTALLATION_STAT_PENDING.ToLower()))
                            {
                                intCurInstaller++;
                                siArgs.CurrentInstaller = intCurInstaller;

                                string installFileName = AppendTerminalBackSlash(wfList.DownloadedLocation);
                                installFileName += wfList.FileName;

                                // Setting Length to 0 empties the shared StringBuilder before each
                                // new log message.
                                sbUtility.Length = 0;
                                WriteMessage(appLogPath, "SilentUpdate", sbUtility.Append("Installing ").Append(installFileName).ToString());

                                // The package can be absent although the manifest marks it
                                // downloaded; that case downloads it again below.
                                if (IsFileExists(installFileName))  // CheckUpdate() might have failed. 
                                {
                                    sbUtility.Length = 0;
                                    WriteMessage(appLogPath, "SilentUpdate", sbUtility.Append("File ").Append(installFileName).Append(" exists. Being Installed ...").ToString());
                                    // Update-agent packages are queued for the next startup
                                    // through RunOnce instead of being run now, and they always
                                    // report that a reboot is needed.
                                    if (wfList.Type.Trim() == AUTOUPDATE_PACKAGE)
                                    {
                                        status = RegisterForRunOnce(installFileName, appStartupPath, appLogPath, locale, out needsReboot);
                                    }
                                    else
                                    {
                                        status = InstallFiles(installFileName, appStartupPath, appLogPath, locale, out needsReboot);
                                    }
                                    // Both helpers rethrow their exceptions into this method's
                                    // catch. A false result comes from RegisterForRunOnce when the
                                    // RunOnce key cannot be opened; the walk stops and the entry
                                    // stays pending.
                                    if (!status) //If an installation failed. Set it pending.
                                    {
                                        wfList.InstallationStatus = INSTALLATION_STAT_PENDING;
                                        break;
                                    }
                                    else
                                    {
                                        wfList.InstallationStatus = INSTALLATION_STAT_COMPLETE;
                                        // Saving right after each success records the completed
                                        // entry even if a later package fails or the process ends.
                                        SaveWorkFlowManager(wfTemplatePath + WF_MANIFEST_NAME, wfManager, appLogPath);
                                    }
                                }
                                else
                                {
                                    sbUtility.Length = 0;
                                    WriteMessage(appLogPath, "SilentUpdate", sbUtility.Append("File ").Append(installFileName).Append(" doesn't exist. Need to download again").ToString());
                                    siArgs.State = InstallationStates.Downloading;
                                    // Downloads from the entry's FilePath into DownloadedLocation
                                    // with no proxy, and reports the result with State Downloading
                                    // before any install.
                                    status = HttpDownload(wfList.FilePath, wfList.FileName, wfList.DownloadedLocation, appLogPath, null);
                                    siArgs.isSuccess = status;
                                    InstallationProcessStatus(siArgs);
                                    if (!status)
                                    {
                                        sbUtility.Length = 0;
                                        WriteMessage(appLogPath, "SilentUpdate", sbUtility.Append("Download failed for ").Append(installFileName).ToString());
                                        break;
                                    }
                                    else
                                    {
                                        sbUtility.Length = 0;
                                        WriteMessage(appLogPath, "SilentUpdate", sbUtility.Append("Download succeeded for ").Append(installFileName).Append(". Being installed...").ToString());
                                        // After a successful download, the install runs only if
                                        // the file is really there. Otherwise the entry stays
                                        // pending and the walk goes on to the next entry.
                                        wfList.DownloadStatus = DWLD_STAT_COMPLETE;
                                        if (IsFileExists(installFileName))
                                        {
                                            if (wfList.Type.Trim() == AUTOUPDATE_PACKAGE)
                                            {
                                                status = RegisterForRunOnce(installFileName, appStartupPath, appLogPath, locale, out needsReboot);
                                            }
                                            else
                                            {
                                                status = InstallFiles(installFileName, appStartupPath, appLogPath, locale, out needsReboot);
                                            }
                                            if (!status) //If an installation failed. Set it pending.
                                            {
                                                wfList.InstallationStatus = INSTALLATION_STAT_PENDING;
                                                break;
                                            }
                                            else
                                            {
                                                wfList.InstallationStatus = INSTALLATION_STAT_COMPLETE;
                                                SaveWorkFlowManager(wfTemplatePath + WF_MANIFEST_NAME, wfManager, appLogPath);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Entries not marked downloaded are fetched here whatever their
                            // installation status, and a failed download stops the whole walk.
                            sbUtility.Length = 0;
                            WriteMessage(appLogPath, "SilentUpdate", sbUtility.Append("Download failed at CheckUpdate for ").Append(wfList.FileName).Append(". Retry downloading...").ToString());
                            siArgs.State = InstallationStates.Downloading;
                            status = HttpDownload(wfList.FilePath, wfList.FileName, wfList.DownloadedLocation, appLogPath, null);
                            siArgs.isSuccess = status;
                            InstallationProcessStatus(siArgs);
                            if (!status)
                            {
                                break;
                            }
                            else
                            {
                                // The download is marked complete before the pending check, so an
                                // entry whose installation status is not pending is only refreshed
                                // on disk and not installed again.
                                wfList.DownloadStatus = DWLD_STAT_COMPLETE;
                                string installFileName = AppendTerminalBackSlash(wfList.DownloadedLocation);
                                installFileName += wfList.FileName;
                                if (wfList.InstallationStatus.ToLower().Equals(INSTALLATION_STAT_PENDING.ToLower()))
                                {
                                    sbUtility.Length = 0;
                                    WriteMessage(appLogPath, "SilentUpdate", sbUtility.Append("Installing ").Append(installFileName).ToString());
                                    if (wfList.Type.Trim() == AUTOUPDATE_PACKAGE)
                                    {
                                        status = RegisterForRunOnce(installFileName, appStartupPath, appLogPath, locale, out needsReboot);
                                    }
                                    else
                                    {
                                        status = InstallFiles(installFileName, appStartupPath, appLogPath, locale, out needsReboot);
                                    }
                                    if (!status) //If an installation failed. Set it pending.
                                    {
                                        wfList.InstallationStatus = INSTALLATION_STAT_PENDING;
                                        break;
                                    }
                                    else
                                    {
                                        wfList.InstallationStatus = INSTALLATION_STAT_COMPLETE;
                                        SaveWorkFlowManager(wfTemplatePath + WF_MANIFEST_NAME, wfManager, appLogPath);
                                    }
                                }
                            }
                        }
                        // needsReboot keeps the value from the last helper call. OR-ing it here
                        // makes requiresReboot true once any install in this run asked for a
                        // reboot.
                        requiresReboot = requiresReboot || needsReboot;
                    }
                }
                WriteMessage(appLogPath, "SilentUpdate completed");
            }
            catch (Exception ex)
            {
                // Unexpected errors, including those rethrown by the install helpers, end the
                // walk. Listeners get State InstallationException with the message, and the
                // finally block still saves the manifest.
                string errorMsg = "SilentUpdate: Error:" + ex.Message;
                WriteMessage(appLogPath, "SilentUpdate", ex);
                status = false;
                siArgs.State = InstallationStates.InstallationException;
                siArgs.isSuccess = status;
                siArgs.ErrorMessage = errorMsg;
                InstallationProcessStatus(siArgs);
            }
            finally
            {
                // Runs whether the walk finished, broke off or threw, so entry states changed in
                // memory reach disk. The save result is reported with State UpdateWorkflowManager.
                status = SaveWorkFlowManager(wfTemplatePath + WF_MANIFEST_NAME, wfManager, appLogPath);
                siArgs.State = InstallationStates.UpdateWorkflowManager;
                siArgs.isSuccess = status;
                InstallationProcessStatus(siArgs);
                if (status)
                {
                    // The XML values are restored first, then OutOfBoxComplete is forced to
                    // "true". In the reverse order the restore would write the captured
                    // OutOfBoxComplete value over it.
                    RestoreMailStationXML(appLogPath);
                    SetOutOfBoxCompleted(appLogPath);
                    // Listeners learn that a reboot is needed only through which state is chosen
                    // here, reported together with the client-manifest result.
                    if (requiresReboot)
                    {
                        siArgs.State = InstallationStates.UpdatingClientManifestWithReboot;
                    }
                    else
                    {
                        siArgs.State = InstallationStates.UpdatingClientManifest;
                    }
                    // UpdateClientManifest rethrows its errors as ApplicationException. Thrown
                    // here inside finally, such an exception leaves SilentUpdate and the final
                    // event is not raised.
                    status = UpdateClientManifest(localDownloadPath, appLogPath);  // After all installation done, note down to client manifest.
                    siArgs.isSuccess = status;
                    InstallationProcessStatus(siArgs);
                }
            }
        }
        /// <summary>
        /// Sets the text of the root's direct OutOfBoxComplete child in the XML data file to "true"
        /// and saves the file. A missing file is logged. A missing element makes SelectSingleNode
        /// return null, and the resulting exception is logged too, leaving the file unchanged.
        /// </summary>
        public static void SetOutOfBoxCompleted(string appLogPath)
        {
            String xmlString = String.Empty;
            XmlDocument xmlDocument = new XmlDocument();
            String mailstationXMLFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)
                                    + AutoUpdateAgent.Properties.Settings.Default.mailstationAssistantDataFolderSuffix
                                    + Path.DirectorySeparatorChar + AutoUpdateAgent.Properties.Settings.Default.FileName_mailstationXML;
            try
            {
                if (File.Exists(mailstationXMLFilePath))
                {
                    xmlString = File.ReadAllText(mailstationXMLFilePath);
                    xmlDocument.LoadXml(xmlString);
                    XmlNode xmlNode = xmlDocument.DocumentElement;
                    XmlNode xmlNodeChild = xmlNode.SelectSingleNode("OutOfBoxComplete");
                    xmlNodeChild.InnerText = "true";
                    xmlDocument.Save(mailstationXMLFilePath);
                    WriteMessage(appLogPath, "SetOutOfBoxCompleted successfully");
                }
                else
                {
                    WriteMessage(appLogPath, "SetOutOfBoxCompleted: ", "Can not find mailstation.xml.");
                }
            }
            catch (Exception ex)
            {
                WriteMessage(appLogPath, "SetOutOfBoxCompleted: ", ex);
            }
        }


        /// <summary>
        /// Records every workflow entry that is both downloaded and installed in the client
        /// manifest, provided both manifests name the same product PCN and PCID, compared
        /// case-insensitively. A matching Type and SoftwarePart pair gets its version and
        /// LastUpdated replaced when the version differs, and an unknown pair is appended. When the
        /// identifiers differ, nothing is saved and true is returned. Any error is logged and
        /// rethrown as ApplicationException carrying the message.
        /// </summary>
        public static bool UpdateClientManifest(string localDownloadPath, string appLogPath)
        {
            bool status = true;
            AppClientManifest appManifest;
            WorkflowManager wfManager;
            string manifestPath = AppendTerminalBackSlash(localDownloadPath);
            try
            {
                //Load client manifest
                if (IsFileExists(manifestPath + CLT_MANIFEST_NAME))
                {
                    appManifest = LoadAppClientManifest(manifestPath + CLT_MANIFEST_NAME);
                }
                else
                {
                    throw new ApplicationException("UpdateClientManifest:Client Manifest is missing");
                }

                //Load workflow manager
                if (IsFileExists(manifestPath + WF_MANIFEST_NAME))
                {
                    wfManager = LoadWorkFlowManager(manifestPath + WF_MANIFEST_NAME);
                }
                else
                {
                    throw new ApplicationException("UpdateClientManifest:Workflow Manifest is missing");
                }

                // A null among these four values makes ToLower throw, which ends in the rethrow
                // below.
                string wfPCN = wfManager.WorkFlowStateObject.ProductPCN;

                string cltPCN = appManifest.FileUpdateRequests.ProductPCN;

                string wfPCID = wfManager.WorkFlowStateObject.PCID;

                string cltPCID = appManifest.FileUpdateRequests.PCID;


                //Compare product pcn number and PC ID to know that pcn no and pc ids are still the same in first part of Client manifest and download status manifest. 
                if ((wfPCN.ToLower().Equals(cltPCN.ToLower())) && (wfPCID.ToLower().Equals(cltPCID.ToLower())))
                {
                    foreach (WorkflowList wfList in wfManager.WorkFlowStateObject.WorkflowLists)
                    {
                        //Update only if both download status and installation status are complete
                        if (wfList.DownloadStatus == DWLD_STAT_COMPLETE && wfList.InstallationStatus == INSTALLATION_STAT_COMPLETE)
                        {
                            string type = wfList.Type;
                            string softwarePart = wfList.SoftwarePart;
                            string softwareVersion = wfList.SoftwareVersion;
                            bool isAddSoftware = true;

                            foreach (Software sw in appManifest.FileUpdateRequests.Softwares)
                            {
                                // Only the first software with the same Type and SoftwarePart is
                                // updated, because the search stops there. Example: an entry X/P
                                // at version 2.0 against a stored X/P at 1.0 sets 2.0 and the
                                // current time; if 2.0 is already stored, nothing changes.
                                if (type == sw.Type && softwarePart == sw.SoftwarePart)
                                {
                                    if (softwareVersion != sw.SoftwareVersion)
                                    {
                                        sw.SoftwareVersion = softwareVersion;
                                        // The timestamp uses the current culture's default date
                                        // and time format.
                                        sw.LastUpdated = DateTime.Now.ToString();
                                    }
                                    isAddSoftware = false;
                                    break;
                                }

                            }
                            // No stored pair matched, so the package is added as a new software
                            // record.
                            if (isAddSoftware)
                            {
                                Software software = new Software(type, softwarePart, softwareVersion, DateTime.Now.ToString());
                                appManifest.FileUpdateRequests.AddSoftwares(software);
                            }
                        }
                    }
                    //Save the client manifest
                    status = SaveClientManifest(manifestPath + CLT_MANIFEST_NAME, appManifest, appLogPath);
                }
            }
            catch (Exception ex)
            {
                status = false;
                StringBuilder sbErrorMsg = new StringBuilder("UpdateClientManifest : Error:");
                sbErrorMsg.Append(ex.Message);
                WriteMessage(appLogPath, "UpdateClientManifest", ex);
                throw new ApplicationException(sbErrorMsg.ToString());
            }
            return status;
        }

        /// <summary>
        /// Sets the client manifest's PCID to "PC" followed by the meter serial number, and its
        /// product PCN to meterPCN, then saves it; serial "123456" gives PCID "PC123456". This
        /// manifest sits in a fixed folder under the common application data folder, not in the
        /// download folder. When the file is missing, appManifest stays null, the assignment
        /// throws, and the method logs and returns false.
        /// </summary>
        public static bool UpdateClientManifest(string meterSerialNumber, string meterPCN, string appLogPath)
        {
            AppClientManifest appManifest = null;
            bool status;
            try
            {
                String updateFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // After this and the next call the folder path ends in a backslash, so the
                // manifest name can be appended directly.
                updateFolder = AppendTerminalBackSlash(updateFolder) + "\\LorriRa\\PC Meter Connect\\Update";
                updateFolder = AppendTerminalBackSlash(updateFolder);

                //Load client manifest
                if (IsFileExists(updateFolder + CLT_MANIFEST_NAME))
                {
                    appManifest = LoadAppClientManifest(updateFolder + CLT_MANIFEST_NAME);
                }
                appManifest.FileUpdateRequests.PCID = "PC" + meterSerialNumber;
                appManifest.FileUpdateRequests.ProductPCN = meterPCN;

                status = SaveClientManifest(updateFolder + CLT_MANIFEST_NAME, appManifest, appLogPath);
            }
            catch (Exception ex)
            {
                WriteMessage(appLogPath, "UpdateClientManifest", ex);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Serializes the client manifest through MetadataManager and logs the saved object. Errors
        /// produce false and a log entry instead of an exception.
        /// </summary>
        public static bool SaveClientManifest(string clientManifestPath, AppClientManifest clientManifest, string appLogPath)
        {
            bool status = true;
            try
            {
                MetadataManager<AppClientManifest>.Save(clientManifest, clientManifestPath);
                WriteObject(appLogPath, "SaveClientManifest succeeded", clientManifest);
            }
            catch (Exception ex)
            {
                StringBuilder sbErrorMsg = new StringBuilder("SaveClientManifest() :");
                sbErrorMsg.Append(ex.Message);
                WriteMessage(appLogPath, "SaveClientManifest", ex);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Builds the command that installs one package, chosen by the text after the file name's
        /// first dot. For "exe" it runs the file itself with /S and a /V argument holding a quoted
        /// inner command line: silent, per-machine, reboot suppressed, install folder, log file and
        /// language. Otherwise it runs msiexec /i with /qn, ALLUSERS=1, INSTALLDIR and /log. The
        /// log sits beside the package, named by the text before the first dot plus ".log". When
        /// the name has no dot, both outputs stay empty.
        /// </summary>
        private static void GetMSICommandParameters(String installFileName, String destPath, string appLogPath, string locale,
            out String exeName, out String args)
        {
            StringBuilder sbUtility = null;

            exeName = String.Empty;
            args = String.Empty;
            sbUtility = new StringBuilder();

            // Example: "C:\dl\Core.msi" gives onlyName "Core.msi", name parts "Core" and "msi",
            // install directory "C:\dl\" and log "C:\dl\Core.log". A name such as "Setup.v2.exe"
            // is judged by "v2" and so takes the msiexec branch.
            String[] fileSegments = installFileName.Split(DELIMITER_BACKSLASH.ToCharArray());
            String onlyName = fileSegments[fileSegments.Length - 1];
            String[] nameSegments = onlyName.Split('.');
            if (nameSegments.Length > 1)
            {
                string installDirectory = installFileName.Remove(installFileName.Length - onlyName.Length);
                string installStepLogName = installDirectory + nameSegments[0] + FILE_EXT_LOG;
                if (nameSegments[1].Trim().ToLower().Equals("exe"))
                {
                    exeName = installFileName;
                    // locale must be a culture name .NET accepts, such as "en-US", whose LCID 1033
                    // is passed after /L. An unknown name makes the constructor throw to the
                    // caller. Only the executable branch needs the locale.
                    CultureInfo c = new CultureInfo(locale, false);
                    String installerLocale = c.LCID.ToString();
                    args = sbUtility.Append(" /S /V\" /i /qn ALLUSERS=1 REBOOT=ReallySuppress INSTALLDIR=\\\"")
                        .Append(destPath).Append("\\\" /log \\\"")
                        .Append(installStepLogName).Append(" /L ").Append(installerLocale).Append(" \"").ToString();
                }
                else
                {
                    // For destination "C:\App" and the example file, the arguments become: /i
                    // "C:\dl\Core.msi" /qn ALLUSERS=1 INSTALLDIR="C:\App" /log "C:\dl\Core.log".
                    exeName = MSI_EXEC;
                    args = sbUtility.Append(MSI_EXEC_ARG_INSTALL).Append("\"").Append(installFileName).Append("\"").Append(
                        " /qn ALLUSERS=1 INSTALLDIR=")
                        .Append("\"").Append(destPath).Append("\"").Append(MSI_EXEC_ARG_INSTALL_LOG)
                        .Append("\"").Append(installStepLogName).Append("\"").ToString();
                }
                sbUtility.Length = 0;
                WriteMessage(appLogPath, sbUtility.Append("Install command: ").Append(exeName).Append(" ").Append(args).ToString());
            }
        }

        /// <summary>
        /// Queues a package for the next startup instead of installing it now. It opens the HKLM
        /// RunOnce key for writing and stores the command line from GetMSICommandParameters under a
        /// fixed prefix plus the file name, so a later package with the same file name replaces the
        /// earlier value. requiresReboot is always true. Returns false when the key cannot be
        /// opened; exceptions, such as lacking rights to write HKLM, are logged and rethrown.
        /// </summary>
        private static Boolean RegisterForRunOnce(String fileName, String appStartupPath, string appLogPath, string locale, out Boolean requiresReboot)
        {
            bool status = false;
            requiresReboot = true;

            try
            {
                WriteMessage(appLogPath, "Registering for RunOnce:" + fileName);
                RegistryKey hkml = Registry.LocalMachine;
                RegistryKey software = hkml.OpenSubKey(REGISTRY_KEY_RUNONCE, true); ;
                if (software != null)
                {
                    string exeName, args;
                    GetMSICommandParameters(fileName, appStartupPath, appLogPath, locale, out exeName, out args);
                    FileInfo fInfo = new FileInfo(fileName);
                    // exeName and args are joined with one space, and args already starts with a
                    // space, so the stored value has two spaces between them.
                    software.SetValue("PCMCPendingInstall_" + fInfo.Name, exeName + " " + args);

                    StringBuilder sbMsg = new StringBuilder();
                    sbMsg.Append("File was successfully registered for RunOnce:")
                        .Append("Name=!PCMCPendingInstall_").Append(fInfo.Name)
                        .Append(" Value=").Append(exeName).Append(" ").Append(args);
                    status = true;
                    WriteMessage(appLogPath, sbMsg.ToString());
                }
            }
            catch (Exception ex)
            {
                status = false;
                WriteMessage(appLogPath, "RegisterForRunOnce", ex);
                throw;
            }
            return status;
        }

        /// <summary>
        /// Runs one installer, waits for it and reads the Windows Installer exit code. 0 succeeds;
        /// 3010 and 1641 succeed but need a reboot; 1638 (another version already installed) is
        /// retried once with reinstall properties appended; any other code is reported as
        /// InstallationException. The outcome reaches listeners through siArgs.isSuccess and State,
        /// and the return value is true whenever the installer ran to an exit code. Exceptions are
        /// logged and rethrown as ApplicationException naming siArgs.CurrentInstallerFile.
        /// </summary>
        private static Boolean InstallFiles(String fileName, String appStartupPath, string appLogPath, string locale, out Boolean requiresReboot)
        {
            bool status = false;
            String args = string.Empty;
            StringBuilder sbReEntrance = null;
            String exeName = String.Empty;
            bool hasExecuted1638 = false;
            try
            {
                requiresReboot = false;
                sbReEntrance = new StringBuilder();
                // State is set to Installing here but is only raised, with the final result, after
                // the installer exits; a failure replaces it with InstallationException.
                siArgs.State = InstallationStates.Installing;
                GetMSICommandParameters(fileName, appStartupPath, appLogPath, locale, out exeName, out args);

                // Before the first run, listeners receive the installer's bare file name, for
                // example "Core.msi" for "C:\dl\Core.msi".
                if (SilentInstallationEvent != null)
                {
                    FileInfo currentInstaller = new FileInfo(fileName);
                    SilentInstallationEvent(currentInstaller.Name);
                }
                // The loop runs at most twice: the only continue follows the first 1638 result,
                // and every other path reaches the break at the bottom.
                while (true)
                {
                    //Install the files
                    Process process = new Process();
                    process.StartInfo.FileName = exeName;
                    process.StartInfo.Arguments = args;
                    process.Start();
                    // WaitForExit has no timeout, so the update waits for as long as the installer
                    // runs.
                    process.WaitForExit();
                    if (process.ExitCode == 0)
                    {
                        siArgs.isSuccess = true;
                        WriteMessage(appLogPath, "File install succeeded:" + fileName);
                    }
                    else if ((process.ExitCode == 3010) || (process.ExitCode == 1641))
                    {
                        // 3010 means success with a restart needed to finish, and 1641 that the
                        // installer started a restart itself; both count as success and set
                        // requiresReboot.
                        siArgs.isSuccess = true;
                        requiresReboot = true;
                        sbReEntrance.Length = 0;
                        WriteMessage(appLogPath, sbReEntrance.Append("File install succeeded and reboot required. ")
                            .Append(fileName).Append(",").Append(process.ExitCode).ToString());
                    }
                    else if (process.ExitCode == 1638)
                    {
                        // A second 1638, after the reinstall properties were added, is treated as
                        // a failure.
                        if (hasExecuted1638)
                        {
                            siArgs.isSuccess = false;
                            siArgs.State = InstallationStates.InstallationException;
                            sbReEntrance.Length = 0;
                            WriteMessage(appLogPath, "InstallFile: ", fileName + ": Get 1638 again, report error.");
                        }
                        else
                        {
                            WriteMessage(appLogPath, "InstallFile: ", fileName + ": 1638 - Another version of this product is already installed, use minor upgrade command line to retry.");
                            // Standard Windows Installer properties that reinstall every feature
                            // over the installed version; hasExecuted1638 keeps them from being
                            // appended twice.
                            args = args + " REINSTALLMODE=voums REINSTALL=ALL";
                            hasExecuted1638 = true;
                            continue;
                        }
                    }
                    else
                    {
                        siArgs.isSuccess = false;
                        siArgs.State = InstallationStates.InstallationException;
                        sbReEntrance.Length = 0;
                        WriteMessage(appLogPath, sbReEntrance.Append("File install failed. ")
                            .Append(fileName).Append(",").Append(process.ExitCode).ToString());
                    }
                    process.Close();
                    // status records only that an exit code was reached; whether that code meant
                    // success is carried in siArgs.
                    status = true;
                    InstallationProcessStatus(siArgs);

                    break; // add to avoid infinit loop
                }
            }
            catch (Exception ex)
            {
                status = false;
                String errorMsg = "InstallFiles : " + siArgs.CurrentInstallerFile + "Error:" + ex.Message;
                WriteMessage(appLogPath, "InstallFiles" + fileName, ex);
                // The original exception, with its stack trace, is kept only in the log entry
                // written just before.
                throw new ApplicationException(errorMsg);
            }
            return status;
        }

        /// <summary>
        /// Install all msi and executable files in a directory
        /// </summary>
        /// <param name="sourceDir"></param>
        /// <returns></returns>
        public static Boolean InstallFilesFromDirs(string sourceDir)
        {
            // Runs msiexec /i /qn, one file after another and waiting for each, for every file in
            // sourceDir (not subfolders) whose full path contains ".msi" or ".exe". Exit codes are
            // not inspected. True means every launch returned; false means one threw, and the
            // remaining files were not run.
            bool status;
            try
            {
                string[] fileEntries = Directory.GetFiles(sourceDir);
                foreach (string fileName in fileEntries)
                {
                    if (fileName.Contains(FILE_EXT_MIS) || fileName.Contains(".exe"))
                    {
                        String[] extSegments = fileName.Split('.');
                        Process process = new Process();
                        string args = MSI_EXEC_ARG_INSTALL + fileName + " /qn  ";
                        if (extSegments.Length > 0)
                        {
                            // The log name is the full path up to its first dot plus ".log".
                            // "C:\dl\Core.msi" logs to "C:\dl\Core.log", but in "C:\my.dir\A.msi"
                            // the first dot is in the folder name, giving "C:\my.log".
                            string logFileName = extSegments[0] + FILE_EXT_LOG;
                            args = args + "/log " + logFileName;
                        }
                        process.StartInfo.FileName = MSI_EXEC;
                        process.StartInfo.Arguments = args;
                        process.Start();
                        process.WaitForExit();
                        process.Close();
                    }
                }
                status = true;
            }
            catch (Exception ex)
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// To send the process status of software update to UI
        /// </summary>
        /// <param name="reason"></param>
        /// <param name="siArgs"></param>
        public static void InstallationProcessStatus(SilentInstallationEventArgs siArgs)
        {
            // Raises SilentInstallationEvent with the given arguments when a handler is attached;
            // with none attached it does nothing.
            if (SilentInstallationEvent != null)
            {
                SilentInstallationEvent(siArgs);
            }
        }

        /// <summary>
        /// Writes into the log file
        /// </summary>
        /// <param name="logFilename"></param>
        /// <param name="title"></param>
        /// <param name="obj"></param>
        /// <param name="overload"></param>
        public static void WriteObject(String logFilename, String title, Object obj)
        {
            {
                // Logs obj under the given title as XML produced by XmlSerializer for its runtime
                // type, and a null obj as "Null object". A type XmlSerializer cannot handle is
                // logged as a WriteObject exception instead.
                StringWriter sWriter = null;
                XmlSerializer serializer = null;
                try
                {
                    if (obj != null)
                    {
                        serializer = new XmlSerializer(obj.GetType());
                        sWriter = new StringWriter();
                        serializer.Serialize(sWriter, obj);
                        Utility.WriteMessage(logFilename, title, sWriter.ToString());
                    }
                    else
                    {
                        Utility.WriteMessage(logFilename, title, "Null object");
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteMessage(logFilename, "WriteObject", ex);
                }
                finally
                {
                    try
                    {
                        if (sWriter != null)
                        {
                            sWriter.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Logs the exception's ToString, which includes type, message, inner exceptions and stack
        /// trace, after the marker ":Exception: ".
        /// </summary>
        public static void WriteMessage(String logFilename, String title, Exception logEx)
        {
            WriteMessage(logFilename, title, ":Exception: " + logEx.ToString());
        }

        /// <summary>
        /// With empty data only the title is encrypted, without the " ### " separator.
        /// </summary>
        public static void WriteMessage(String logFilename, String data)
        {
            WriteMessage(logFilename, data, "");
        }

        /// <summary>
        /// Writes into the log file
        /// </summary>
        /// <param name="logFilename"></param>
        /// <param name="title"></param>
        /// <param name="data"></param>
        public static void WriteMessage(String logFilename, String title, String data)
        {
            // Appends one entry to logFilename: a blank line, then the local timestamp, " $---$ "
            // and the Base64 result of EncryptString applied to title + " ### " + data, or to the
            // title alone when data is empty. A new file gets a full-control rule for Everyone.
            // Every error is swallowed, so logging never interrupts the caller. After writing, a
            // file over 512,000 bytes is deleted whole.
            FileStream fs = null;
            {
                // write Log
                try
                {
                    // Holding the lock across open, write, size check and delete keeps two threads
                    // from appending at once, or one deleting the file while another writes.
                    lock (obj)
                    {
                        String timestamp = DateTime.Now.ToString();

                        if (File.Exists(logFilename))
                        {
                            fs = File.Open(logFilename, FileMode.Append, FileAccess.Write);
                        }
                        else
                        {
                            // The file is created with a 5000-byte buffer and an allow rule for
                            // the Everyone SID, so accounts other than the creating one can append
                            // to it later.
                            FileSecurity fsecurity = new FileSecurity();
                            fsecurity.SetAccessRule(SetFullControlForEveryone());
                            fs = File.Create(logFilename, 5000, FileOptions.None, fsecurity);
                        }


                        StreamWriter streamWriter = new StreamWriter(fs);
                        // Each entry starts with an empty line, so entries in the file are
                        // separated by blank lines.
                        streamWriter.WriteLine();
                        String encryptedString;
                        if (data.Length > 0)
                        {
                            encryptedString = EncryptString(title + " ### " + data, LOG_ENCRYPTION_KEY);
                        }
                        else
                        {
                            encryptedString = EncryptString(title, LOG_ENCRYPTION_KEY);
                        }
                        streamWriter.WriteLine(String.Format("{0} $---$ {1}", timestamp, encryptedString));
                        streamWriter.Close();

                        fs.Close();
                        fs.Dispose();

                        FileInfo fInfo = new FileInfo(logFilename);
                        // The size is checked after writing, so the entry that pushes the file
                        // past the limit is deleted with the rest, and the next call starts a new
                        // file.
                        if (fInfo.Length > (MAX_LOG_FILE_SIZE * 1024))
                        {
                            fInfo.Delete();  // crude way to get rid of excess files
                        }
                    }//end lock
                }
                catch (Exception ex)
                {
                }
                finally
                {
                    // Disposing again after the normal close has no effect; it closes the file
                    // when an exception struck between open and close.
                    if (fs != null)
                    {
                        fs.Dispose();
                    }
                }
            }
        }//end method

        /// <summary>
        /// Set the full access control for everyone
        /// </summary>
        /// <returns></returns>
        private static FileSystemAccessRule SetFullControlForEveryone()
        {
            // Builds an allow-full-control rule for the well-known Everyone SID, S-1-1-0. Unlike
            // the account name used in IsDirExists, the SID also resolves where that group has a
            // localized name.
            SecurityIdentifier everyone =
                new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            FileSystemAccessRule rule =
                new FileSystemAccessRule(everyone,
                FileSystemRights.FullControl, AccessControlType.Allow);
            return rule;
        }

        /// <summary>
        /// Encrypt the log
        /// </summary>
        /// <param name="InputText"></param>
        /// <param name="secureKey"></param>
        /// <returns></returns>
        public static String EncryptString(String InputText, String secureKey)
        {
            // Encrypts UTF-16 text with AES-128 in ECB mode with PKCS7 padding and returns Base64.
            // Key and IV come from PasswordDeriveBytes over secureKey, salted with the ASCII
            // digits of the key's length, so decryption must repeat that derivation exactly. Size
            // example: a 10-character input is 20 bytes, padded to 32, and gives 44 Base64
            // characters.
            String Password = secureKey;
            //declare
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();

            //specify
            aes.Padding = PaddingMode.PKCS7;
            aes.BlockSize = 128;
            aes.Mode = CipherMode.ECB;

            //assign
            byte[] plainText = Encoding.Unicode.GetBytes(InputText);
            // Salt example: a 12-character key gives the salt bytes of the text "12", so keys of
            // equal length share a salt.
            byte[] salt = Encoding.ASCII.GetBytes(Password.Length.ToString());
            PasswordDeriveBytes secretKey = new PasswordDeriveBytes(Password, salt);
            // The first GetBytes(16) gives the 128-bit key; the second continues the same derived
            // stream for the next 16 bytes, passed as the IV. Reordering the calls or changing the
            // counts changes both values.
            ICryptoTransform crypto = aes.CreateEncryptor(secretKey.GetBytes(16), secretKey.GetBytes(16));

            MemoryStream memStream = new MemoryStream();
            CryptoStream encStream = new CryptoStream(memStream, crypto, CryptoStreamMode.Write);

            //execute
            encStream.Write(plainText, 0, plainText.Length);
            // FlushFinalBlock encrypts and writes the padded last block; without it the final
            // bytes would be missing from memStream.
            encStream.FlushFinalBlock();
            byte[] encryptedMessage = memStream.ToArray();

            //clean
            memStream.Close();
            encStream.Close();

            //return
            string result = Convert.ToBase64String(encryptedMessage);
            return result;
        }

        #endregion Methods


        /// <summary>
        /// Configure reboot in SetPriv
        /// </summary>
        /// <returns></returns>
        private bool SetPriv()
        {
            try
            {
                bool retVal;
                TokPriv1Luid tp;
                IntPtr hproc = GetCurrentProcess();
                IntPtr htok = IntPtr.Zero;
                retVal = OpenProcessToken(hproc,
                          TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);
                tp.Count = 1;
                tp.Luid = 0;
                tp.Attr = SE_PRIVILEGE_ENABLED;
                retVal = LookupPrivilegeValue(null,
                                         SE_SHUTDOWN_NAME, ref tp.Luid);
                retVal = AdjustTokenPrivileges(htok, false, ref tp, 0,
                                         IntPtr.Zero, IntPtr.Zero);
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// RebootPC
        /// </summary>
        /// <param name="gracePeriod"></param>
        public static void RebootPC(int gracePeriod)
        {
            // Enables SeShutdownPrivilege on this process's token, then asks Windows at once to
            // restart the local machine. The request has no message, a zero timeout, forced
            // closing of applications and reason 0x80040002.
            TokPriv1Luid tp;
            IntPtr hproc = GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = SE_PRIVILEGE_ENABLED;
            // LookupPrivilegeValue writes the LUID straight into tp.Luid, which
            // AdjustTokenPrivileges then enables through Attr = SE_PRIVILEGE_ENABLED.
            LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tp.Luid);
            AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);

            // With forceClose true, applications with unsaved data are closed without prompting.
            InitiateSystemShutdownEx(null, null, 0, true, true, 
                                     SHTDN_REASON_FLAG_PLANNED | SHTDN_REASON_MAJOR_APPLICATION | SHTDN_REASON_MINOR_INSTALLATION);
        }
    }//end class
}//end namespace
