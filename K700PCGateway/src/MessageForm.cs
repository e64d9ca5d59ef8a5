/*
 * Shows a message window that opens the user guide for the connected meter, or explains why it
 * couldn't. On load, four steps run in fixed order, each stopping at the first failure and putting
 * a resource message in the label: read the meter PCN (which also sets appDataFolder, the base
 * path every later step and the log writer rely on), load the supported-meter list into
 * SupportPCNlist, choose and read the matching settings file into m_objSetting, then start the
 * guide named in those settings. If every step succeeds the form closes itself. Failures along the
 * way are appended to a log file by WriteMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace K700PCGateway
{
    public partial class MessageForm : Form
    {
        /// <summary>
        /// Set only by LoadUserGuide's catch blocks and shown by MessageForm_Load when that step
        /// fails.
        /// </summary>
        private string strLoadUserGuideMessage = string.Empty;
        #region public fields and methods
        #region public fields
        public const string FolderName_PCNS = "PCNS";
        public const string FileName_PCNList = "PCNLists.xml";
        public const string FolderName_suffix = "\\Galvato Briveto\\PC Meter Connect";
        public const string FileName_MailStationXML = "mailstation.xml";
        public const string FileName_K700DriveMessagesTXTUI = "PCMeterConnectUI.txt";
        public const string FolderName_Log = "log";
        public const string Infor_DateTimeMessage = "@@1@@: @@2@@";
        /// <summary>
        /// In kilobytes; WriteMessage multiplies by 1024, so the log is deleted once it passes
        /// 512000 bytes.
        /// </summary>
        public const int MaxLogFileSize = 500;

        /// <summary>
        /// PCN number of the meter
        /// </summary>
        private static string m_meterPCN = string.Empty;

        /// <summary>
        /// Assigned only in GetMeterPCN, so that method must run before any other path is built
        /// here.
        /// </summary>
        private static string appDataFolder;

        /// <summary>
        /// Include PCN information from the file: PCNList.xml
        /// </summary>
        public static List<PCNInfoList> SupportPCNlist;

        /// <summary>
        /// Include setting information from the file: *.Bin
        /// </summary>
        public static PCNSettings m_objSetting;
        #endregion

        #endregion

        public MessageForm()
        {
            InitializeComponent();         
        }
 
        /// <summary>
        /// Reaching the end means all four steps succeeded; closing the form then ends
        /// Application.Run in Program.Main, while any failure leaves the form open with its
        /// message.
        /// </summary>
        private void MessageForm_Load(object sender, EventArgs e)
        {
            bool mbOK = false;            
            mbOK = GetMeterPCN();
            if (!mbOK)
            {
                labelWarningLine2.Text = Properties.Resources.FailedInfor_NoMeter;                
                return;
            }

            mbOK = GetPCNList();
            if (!mbOK)
            {
                labelWarningLine2.Text = Properties.Resources.FailedInfor_NoPCNfile;                
                return;
            }

            mbOK = GetUserGuideName();
            if (!mbOK)
            {
                labelWarningLine2.Text = Properties.Resources.FailedInfor_MeterNotSupported;                
                return;
            }

            // GetUserGuideName has already returned false for a null or empty guide name, so this
            // is reached only with settings loaded.
            mbOK = LoadUserGuide();
            if (!mbOK)
            {
                labelWarningLine2.Text = strLoadUserGuideMessage;
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Starts a process for the guide file under the PCNS folder. Returns true even when
        /// m_objSetting is null and nothing is started.
        /// </summary>
        private bool LoadUserGuide()
        {
            bool mbOK = false;
            //Load the found file
            try
            {
                if (m_objSetting != null)
                {
                    System.Diagnostics.Process.Start(appDataFolder + System.IO.Path.DirectorySeparatorChar +
                        FolderName_PCNS + System.IO.Path.DirectorySeparatorChar + m_objSetting.pbUserGuide);
                }
                mbOK = true;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Native code 2 selects FailedInfor_NoUserGuideFile and codes 1155 or -2147221003
                // select FailedInfor_NoAdobe; any other code is logged and its text shown as is.
                if (ex.NativeErrorCode == 0x2)
                    strLoadUserGuideMessage = Properties.Resources.FailedInfor_NoUserGuideFile;
                else if (ex.NativeErrorCode == 1155 || ex.NativeErrorCode == -2147221003)
                    strLoadUserGuideMessage = Properties.Resources.FailedInfor_NoAdobe;
                else
                {
                    WriteMessage(ex.Message);
                    strLoadUserGuideMessage = ex.Message;
                }
            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
                strLoadUserGuideMessage = ex.Message;
            }
            return mbOK;           
        }

        /// <summary>
        /// Get the meterPCN from the file: mailstation.xml
        /// </summary>
        private static bool GetMeterPCN()
        {
            bool mbOK = false;
            try
            {
                // Built from the common application data folder plus the fixed suffix, with no
                // separator added here because the suffix starts with one.
                appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + FolderName_suffix;
                System.Xml.XmlDocument xmlMailStation = new System.Xml.XmlDocument();
                xmlMailStation.Load(appDataFolder + System.IO.Path.DirectorySeparatorChar + FileName_MailStationXML);
                // If the node is missing SelectSingleNode gives null, so reading InnerText throws
                // and the catch returns false.
                System.Xml.XmlNode nodePCN = xmlMailStation.SelectSingleNode("/ConfigInfo/MeterInfo/meterPcn");
                if (nodePCN.InnerText.Length > 0)
                {
                    m_meterPCN = nodePCN.InnerText;
                    mbOK = true;
                }
                else
                {
                    WriteMessage("Can not file PCN from the file: mailstation.xml");
                    return false;
                }
                return mbOK;
            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
                return mbOK;
            }
        }

        /// <summary>
        /// Get the available PCN informatikon from the file: PCNLists.xml
        /// </summary>
        internal static bool GetPCNList()
        {
            bool mbOK = false;
            try
            {
                // Replaced on each call, so calling again does not keep entries from an earlier
                // load.
                SupportPCNlist = new List<PCNInfoList>();

                System.Xml.XmlDocument xmlK700Config = new System.Xml.XmlDocument();
                xmlK700Config.Load(appDataFolder + System.IO.Path.DirectorySeparatorChar + FolderName_PCNS + System.IO.Path.DirectorySeparatorChar + FileName_PCNList);
                // Finds SupportMeter elements at any depth; child elements other than the three
                // names below are skipped.
                System.Xml.XmlNodeList nodeList = xmlK700Config.GetElementsByTagName("SupportMeter");
                foreach (System.Xml.XmlNode node in nodeList)
                {
                    PCNInfoList pcnItem = new PCNInfoList();
                    foreach (System.Xml.XmlNode itemNode in node)
                    {
                        switch (itemNode.Name)
                        {
                            case "MeterPCN":
                                pcnItem.MeterPCN = itemNode.InnerText;
                                // Upper-cased so the ordinal Equals in GetUserGuideName matches
                                // regardless of the case written in the list file.
                                pcnItem.MeterPCN = pcnItem.MeterPCN.ToUpper();
                                break;
                            case "PCNXMLFileName":
                                pcnItem.PCNXmlFileName = itemNode.InnerText;
                                break;
                            case "PCNBinFileName":
                                pcnItem.PCNBinFileName = itemNode.InnerText;
                                break;
                        }
                    }
                    SupportPCNlist.Add(pcnItem);
                }
                mbOK = true;
                return mbOK;
            }
            catch (Exception ex)
            {
                WriteMessage(ex.ToString());
                return mbOK;
            }
        }

        /// <summary>
        /// Get the corresponding UserGuide.pdf file name according to the meter PCN
        /// </summary>
        internal static bool GetUserGuideName()
        {
            // Picks the settings file for the meter: the PCNBinFileName of the first list entry
            // whose MeterPCN equals the upper-cased meter PCN, or MADefault.Bin when none matches.
            bool mbOK = false;
            string userGuideName;
            string tmpMeterPCN = m_meterPCN;
            userGuideName = string.Empty;
            
            try
            {
                //Special handling for G9xx
                if (tmpMeterPCN != null)
                {
                    // Any PCN starting with G9 in either case shares one list entry; for example
                    // "g912" becomes "G9XX" and matches a list entry written as "g9xx", which was
                    // stored upper-cased. A one-character PCN throws on index 1 and the catch
                    // returns false.
                    if ((tmpMeterPCN.ToUpper()[0].Equals('G')) && (tmpMeterPCN.ToUpper()[1].Equals('9')))
                        tmpMeterPCN = "G9XX";

                    if (SupportPCNlist != null)
                    {
                        if (SupportPCNlist.Count > 0)
                        {
                            for (int i = 0; i < SupportPCNlist.Count; i++)
                            {
                                if (SupportPCNlist[i].MeterPCN.Equals(tmpMeterPCN.ToUpper()))
                                {
                                    userGuideName = SupportPCNlist[i].PCNBinFileName;
                                    mbOK = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (!mbOK)
                        userGuideName = "MADefault.Bin";
                }
                else
                    userGuideName = string.Empty;

                // Result is kept in the static m_objSetting for LoadUserGuide; a null result or an
                // empty pbUserGuide counts as an unsupported meter.
                m_objSetting = PCNSettings.ReadFromBinary(appDataFolder + System.IO.Path.DirectorySeparatorChar +
                    FolderName_PCNS + System.IO.Path.DirectorySeparatorChar + userGuideName);
                if (m_objSetting == null)
                    return false;

                if (m_objSetting.pbUserGuide.Equals(string.Empty))
                    return false;
                else
                    return true;                
            }
            catch (Exception ex)
            {
                WriteMessage("GetConfigInfo:" + ex.Message);
                return false;
            }
        }       

        /// <summary>
        /// Returns an Allow rule giving FullControl to the world SID, used as the access rule for a
        /// newly created log file.
        /// </summary>
        private static System.Security.AccessControl.FileSystemAccessRule SetFullControlForEveryone()
        {
            System.Security.Principal.SecurityIdentifier everyOne = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
            System.Security.AccessControl.FileSystemAccessRule accessRule = new System.Security.AccessControl.FileSystemAccessRule(everyOne,
            System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
            return accessRule;
        }

        internal static string GetResource(string resName, string valuePara1, string valuePara2)
        {
            string returnStr = resName;
            returnStr = returnStr.Replace("@@1@@", valuePara1);
            returnStr = returnStr.Replace("@@2@@", valuePara2);
            return returnStr;
        }
        /// <summary>
        /// Write the debug infor to the file: PCMeterConnectUI.txt
        /// </summary>
        /// <param name="message">the debug infor</param>
        internal static void WriteMessage(object message)
        {
            System.IO.FileStream fileWriter = null;
            try
            {
                DateTime mDateTime = System.DateTime.Now;
                string mStr = mDateTime.ToString();
                // An existing log is opened for appending; otherwise it is created with a
                // 5000-byte buffer and the rule from SetFullControlForEveryone.
                if (System.IO.File.Exists(appDataFolder + System.IO.Path.DirectorySeparatorChar +
                    FolderName_Log + System.IO.Path.DirectorySeparatorChar + FileName_K700DriveMessagesTXTUI))
                {
                    fileWriter = System.IO.File.Open(appDataFolder + System.IO.Path.DirectorySeparatorChar +
                        FolderName_Log + System.IO.Path.DirectorySeparatorChar + FileName_K700DriveMessagesTXTUI,
                        System.IO.FileMode.Append, System.IO.FileAccess.Write);
                }
                else
                {
                    System.Security.AccessControl.FileSecurity meFileSecurity = new System.Security.AccessControl.FileSecurity();
                    meFileSecurity.SetAccessRule(SetFullControlForEveryone());
                    fileWriter = System.IO.File.Create(appDataFolder + System.IO.Path.DirectorySeparatorChar +
                        FolderName_Log + System.IO.Path.DirectorySeparatorChar + FileName_K700DriveMessagesTXTUI, 5000,
                        System.IO.FileOptions.None, meFileSecurity);
                }

                System.IO.StreamWriter sw = new System.IO.StreamWriter(fileWriter);
                sw.Write(GetResource(Infor_DateTimeMessage, mStr, (string)message));
                sw.Write("\r\n");
                // Closing the writer also closes fileWriter; the finally block disposes it again
                // for paths where an exception came before these lines.
                sw.Close();
                fileWriter.Close();
                fileWriter.Dispose();

                System.IO.FileInfo mfileInfo = new System.IO.FileInfo(appDataFolder + System.IO.Path.DirectorySeparatorChar +
                    FolderName_Log + System.IO.Path.DirectorySeparatorChar + FileName_K700DriveMessagesTXTUI);
                // The size check runs after the write, so the line that pushes the file past the
                // limit is deleted with it and the next call starts a new file.
                if (mfileInfo.Length > 1024 * MaxLogFileSize)
                    mfileInfo.Delete();
            }
            catch (Exception)
            { }
            finally
            {
                if (fileWriter != null)
                {
                    fileWriter.Dispose();
                }
            }
		}        
    }
}
