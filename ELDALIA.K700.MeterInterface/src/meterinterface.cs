/*
 * Converts XML replies from a meter into account reports, inscription and ad lists, chunked file
 * and image transfers, funds reports, meter settings and screen input. It also writes driver
 * messages to a log file. Each parser loads the message into an XmlDocument, walks the root's
 * direct children in document order, switches on the element name and skips names it does not
 * know. The list, file and meter-info parsers let bad input throw, while the funds, screen-input
 * and single-element readers swallow exceptions and return what they have. The only shared state
 * is a static lock that serializes log writes.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using System.IO.Ports;
using System.Xml;
using System.Threading;
using System.Drawing.Imaging;
using System.Globalization;
using ELDALIA.K700.ProxyServer;
using System.Security.Authentication;

namespace ELDALIA.K700.MeterInterface
{
    /// <summary>
    /// One account entry from a paid-accounts report, filled by FromXml from a single account
    /// element.
    /// </summary>
    public struct AccountRecord
    {
        public string AccountName;
        public string AccountNumber;
        /// <summary>
        /// Stays 0 when the Pieces text is missing or is not a whole number.
        /// </summary>
        public int NumPieces;
        /// <summary>
        /// Kept as the raw Amt text, with no separator conversion or numeric parsing, unlike the
        /// money fields of FundsReport.
        /// </summary>
        public string Postage;

        /// <summary>
        /// Builds a record from the direct children of one account element. A null node gives a
        /// default record with null strings and zero pieces. When an element name repeats, the
        /// later element overwrites the earlier one.
        /// </summary>
        public static AccountRecord FromXml(XmlNode node)
        {
            AccountRecord ret = new AccountRecord();
            if (null == node)
                return ret;

            int TempValue = 0;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                switch (childNode.Name)
                {
                    case "Name":
                        // The Name text goes through the preset-info helper's
                        // ConvertUnicodeToString before it is stored, while ID and Amt are stored
                        // exactly as given.
                        ret.AccountName = K700PresetInfo.ConvertUnicodeToString(childNode.InnerText);
                        break;
                    case "ID":
                        ret.AccountNumber = childNode.InnerText;
                        break;
                    case "Pieces":
                        // TryParse uses the current culture. On failure NumPieces keeps its
                        // earlier value (0 for a fresh record), so a bad count never throws.
                        if (Int32.TryParse(childNode.InnerText, out TempValue))
                        {
                            ret.NumPieces = TempValue;
                        }
                        break;
                    case "Amt":
                        ret.Postage = childNode.InnerText;
                        break;
                    default:
                        break;
                }
            }
            return ret;

        }
    }

    /// <summary>
    /// One chunk of a paid-accounts report. ChunkNumber and TotalChunks are copied as sent, and
    /// nothing here checks one against the other.
    /// </summary>
    public struct AccountReport
    {
        public K700AccountReportStatus status;
        /// <summary>
        /// Comes from the NumAccts attribute of Accts, not from counting the parsed records, so it
        /// can differ from AccountRecordList.Count.
        /// </summary>
        public int Count;
        public int TotalChunks;
        public int AcctsPerChunk;
        public int ChunkNumber;
        /// <summary>
        /// Keyed by the converted AccountName, not by account number, so lookups go by display
        /// name.
        /// </summary>
        public Dictionary<string, AccountRecord> AccountRecordList;

        /// <summary>
        /// Null or whitespace-only input returns a report with an empty dictionary and zero or
        /// default fields. This method does not catch anything. Malformed XML, an unknown Status
        /// name, a non-numeric chunk field or a missing NumAccts attribute all throw to the caller.
        /// </summary>
        public static AccountReport FromXmlContent(string strContent)
        {
            AccountReport rep = new AccountReport();
            // Created before the content check, so callers always get a non-null dictionary, even
            // for empty input.
            rep.AccountRecordList = new Dictionary<string, AccountRecord>();

            if (null != strContent && strContent.Trim().Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strContent);   // load from string message
                XmlNode rootNode = doc.DocumentElement;   // Top XML node, should be <PaidAccounts>

                foreach (XmlNode child in rootNode.ChildNodes)
                {
                    switch (child.Name)
                    {
                        case "Status":
                            // Enum.Parse accepts a member name or a numeric string and throws
                            // ArgumentException for any other text.
                            rep.status = (K700AccountReportStatus)Enum.Parse(typeof(K700AccountReportStatus), child.InnerText);
                            break;
                        case "TotalChunks":
                            // Int32.Parse throws FormatException for non-numeric text, which ends
                            // the whole parse.
                            rep.TotalChunks = Int32.Parse(child.InnerText);
                            break;
                        case "AcctsPerChunk":
                            rep.AcctsPerChunk = Int32.Parse(child.InnerText);
                            break;
                        case "ChunkNumber":
                            rep.ChunkNumber = Int32.Parse(child.InnerText);
                            break;
                        case "Accts":
                            // Indexing a missing NumAccts attribute gives null, so .InnerText
                            // throws NullReferenceException.
                            rep.Count = Int32.Parse(child.Attributes["NumAccts"].InnerText);
                            foreach (XmlNode acctNode in child.ChildNodes) // check <PostageAccount> node
                            {
                                AccountRecord rec = AccountRecord.FromXml(acctNode);
                                // Dictionary.Add throws ArgumentException when two accounts
                                // convert to the same name. It throws ArgumentNullException when
                                // an account element has no Name child and its name is still null.
                                // Either case aborts the whole report.
                                rep.AccountRecordList.Add(rec.AccountName, rec);
                            }
                            break;
                        default:
                            break;
                    }


                }
            }
            return rep;
        }
    }

    /// <summary>
    /// Name and ID pair for one inscription or ad, read from the attributes of a single element.
    /// InscriptionList, AdList and TextAdList all use it.
    /// </summary>
    public struct InscriptionAdNamePair
    {
        public string Name;
        public Int32 ID;

        /// <summary>
        /// A null node yields a null Name and an ID of 0. A non-null node must carry both
        /// attributes: a missing one makes .InnerText throw NullReferenceException, and a
        /// non-numeric ID makes Int32.Parse throw FormatException.
        /// </summary>
        public static InscriptionAdNamePair FromXmlNode(XmlNode node)
        {
            InscriptionAdNamePair iap = new InscriptionAdNamePair();
            if (null != node)
            {
                iap.Name = K700PresetInfo.ConvertUnicodeToString(node.Attributes["Name"].InnerText);
                iap.ID = Int32.Parse(node.Attributes["ID"].InnerText);
            }
            return iap;
        }
    }

    /// <summary>
    /// One chunk of the meter's inscription catalogue, plus the index of the inscription currently
    /// selected.
    /// </summary>
    public struct InscriptionList
    {
        public Int32 TotalChunks;
        public Int32 ChunkNumber;
        public Int32 InscsPerChunk;
        /// <summary>
        /// Stays 0 when CurrInsc is absent or blank.
        /// </summary>
        public Int32 CurrentIns;
        public K700EnumInscriptionStatus status;
        /// <summary>
        /// Stays null when the message has no Inscs element, so callers must check it before
        /// iterating.
        /// </summary>
        public List<InscriptionAdNamePair> inscriptions;

        /// <summary>
        /// Empty input returns a default struct with a null list. Nothing is caught here, so parse
        /// errors reach the caller.
        /// </summary>
        public static InscriptionList FromXml(string strMessage)
        {
            InscriptionList result = new InscriptionList();
            if (null != strMessage && strMessage.Trim().Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strMessage);   // load from string message
                XmlNode rootNode = doc.DocumentElement;   // Top XML node, should be <InscsList>
                foreach (XmlNode child in rootNode.ChildNodes)
                {
                    switch (child.Name)
                    {
                        // A blank CurrInsc leaves CurrentIns at 0. Any other text must be numeric,
                        // since Convert.ToInt32 throws FormatException otherwise.
                        case "CurrInsc":
                            String s = child.InnerText;
                            if (null != s && s.Trim().Length > 0)
                            {
                                result.CurrentIns = Convert.ToInt32(s);
                            }
                            break;
                        case "Inscs":
                            // The null check lets several Inscs elements in one message append to
                            // the same list instead of replacing it.
                            if (null == result.inscriptions)
                            {
                                result.inscriptions = new List<InscriptionAdNamePair>();
                            }
                            foreach (XmlNode insc in child.ChildNodes)
                            {
                                result.inscriptions.Add(InscriptionAdNamePair.FromXmlNode(insc));
                            }
                            break;
                        case "Status":
                            String status = child.InnerText;
                            // Unknown status text makes Enum.Parse throw ArgumentException.
                            result.status = (K700EnumInscriptionStatus)Enum.Parse(typeof(K700EnumInscriptionStatus), status);
                            break;
                        case "TotalChunks":
                            String totalChunk = child.InnerText;
                            // Convert.ToInt32 throws FormatException on non-numeric text and
                            // OverflowException on numbers outside the Int32 range.
                            result.TotalChunks = Convert.ToInt32(totalChunk);
                            break;
                        case "ChunkNumber":
                            String chunkNumber = child.InnerText;
                            result.ChunkNumber = Convert.ToInt32(chunkNumber);
                            break;
                        case "InscsPerChunk":
                            String inscsPerChunk = child.InnerText;
                            result.InscsPerChunk = Convert.ToInt32(inscsPerChunk);
                            break;
                        default:
                            break;
                    }
                }
            }
            return result;

        }
    };

    /// <summary>
    /// Same chunked layout as InscriptionList but for graphic ads, read from the elements Ads,
    /// CurrAd and AdsPerChunk.
    /// </summary>
    public struct AdList
    {
        public K700EnumADStatus status;
        public List<InscriptionAdNamePair> ads;
        public Int32 TotalChunks;
        public Int32 ChunkNumber;
        public Int32 AdsPerChunk;
        /// <summary>
        /// Stays 0 when CurrAd is missing or blank.
        /// </summary>
        public Int32 CurrentAd;
        /// <summary>
        /// Empty input gives a default struct with null ads. Malformed XML, unknown status text and
        /// non-numeric chunk values throw to the caller.
        /// </summary>
        public static AdList FromXml(string strMessage)
        {
            AdList result = new AdList();
            if (null != strMessage && strMessage.Trim().Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strMessage);   // load from string message
                XmlNode rootNode = doc.DocumentElement;   // Top XML node

                foreach (XmlNode child in rootNode.ChildNodes)
                {
                    switch (child.Name)
                    {
                        case "CurrAd":
                            String s = child.InnerText;
                            if (null != s && s.Trim().Length > 0)
                            {
                                result.CurrentAd = Convert.ToInt32(s);
                            }
                            break;
                        case "Ads":
                            // Created lazily, so ads stays null when no Ads element appears.
                            // Repeated Ads elements add to one list.
                            if (null == result.ads)
                            {
                                result.ads = new List<InscriptionAdNamePair>();
                            }
                            foreach (XmlNode ad in child.ChildNodes)
                            {
                                result.ads.Add(InscriptionAdNamePair.FromXmlNode(ad));
                            }
                            break;
                        case "Status":
                            String status = child.InnerText;
                            // Uses the same ad status enum as TextAdList. Unknown text throws
                            // ArgumentException.
                            result.status = (K700EnumADStatus)Enum.Parse(typeof(K700EnumADStatus), status);
                            break;
                        case "TotalChunks":
                            String totalChunk = child.InnerText;
                            result.TotalChunks = Convert.ToInt32(totalChunk);
                            break;
                        case "ChunkNumber":
                            String chunkNumber = child.InnerText;
                            result.ChunkNumber = Convert.ToInt32(chunkNumber);
                            break;
                        case "AdsPerChunk":
                            String adsPerChunk = child.InnerText;
                            result.AdsPerChunk = Convert.ToInt32(adsPerChunk);
                            break;
                        default:
                            break;
                    }
                }
            }
            return result;
        }
    };


    /// <summary>
    /// Text ads in one message, with no chunk fields and no current-ad index. It reuses the ad
    /// status enum.
    /// </summary>
    public struct TextAdList
    {
        public K700EnumADStatus status;
        public List<InscriptionAdNamePair> ads;

        /// <summary>
        /// Only TxtAds and Status children are read. Empty input leaves ads null and status at the
        /// enum's zero value.
        /// </summary>
        public static TextAdList FromXml(string strMessage)
        {
            TextAdList result = new TextAdList();
            if (null != strMessage && strMessage.Trim().Length > 0)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strMessage);   // load from string message
                XmlNode rootNode = doc.DocumentElement;   // Top XML node, should be <TextAdList>
                foreach (XmlNode child in rootNode.ChildNodes)
                {
                    switch (child.Name)
                    {
                        // The element name here is TxtAds, not Ads, so an Ads element in this
                        // message is ignored.
                        case "TxtAds":
                            if (null == result.ads)
                            {
                                result.ads = new List<InscriptionAdNamePair>();
                            }
                            foreach (XmlNode ad in child.ChildNodes)
                            {
                                result.ads.Add(InscriptionAdNamePair.FromXmlNode(ad));
                            }
                            break;
                        case "Status":
                            String status = child.InnerText;
                            result.status = (K700EnumADStatus)Enum.Parse(typeof(K700EnumADStatus), status);
                            break;
                        default:
                            break;
                    }
                }
            }
            return result;

        }
    }

    /// <summary>
    /// One chunk of an image transfer: its dimensions, its chunk position and a Base64 payload, all
    /// filled by the constructor from a reply message. The setters do no validation.
    /// </summary>
    public class GraphicsInfo
    {
        private int _totalChunk = 0;        // total chunk
        private int _currentChunk = 0;      // current chunk
        private int _width = 0;             // width
        private int _height = 0;            // height
        /// <summary>
        /// Starts as string.Empty, so FileContent on an unparsed or error reply decodes to an empty
        /// byte array.
        /// </summary>
        private string _encodeContent = string.Empty;   // content


        /// <summary>
        /// Holds the enum's zero value when the reply has no Status element.
        /// </summary>
        private EnumGetFileStatus _getFileStatus;

        /// <summary>
        /// get or set the total number of chunks
        /// </summary>
        public int TotalChunk
        {
            get { return _totalChunk; }
            set { _totalChunk = value; }
        }

        /// <summary>
        /// get or set the current chunk
        /// </summary>
        public int CurrentChunk
        {
            get { return _currentChunk; }
            set { _currentChunk = value; }
        }

        /// <summary>
        /// get or set the width
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// get or set the height
        /// </summary>
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// get or set the encoded file content.
        /// </summary>
        public string EncodedContent
        {
            get { return _encodeContent; }
            set { _encodeContent = value; }
        }

        /// <summary>
        /// Get or set the get file status.
        /// </summary>
        public EnumGetFileStatus GetFileStatus
        {
            get { return _getFileStatus; }
            set { _getFileStatus = value; }
        }

        /// <summary>
        /// Get original file content.
        /// </summary>
        public byte[] FileContent
        {
            // Decodes on every read and returns a new array each time. Text that is not valid
            // Base64 throws FormatException here, not in the constructor.
            get { return Convert.FromBase64String(_encodeContent); }
        }

        /// <summary>
        /// Analysis XML message, convert to GraphicsInfo structure.
        /// </summary>
        /// <param name="strMessage">XML message</param>
        public GraphicsInfo(string strMessage)
        {
            // Children are read in document order, and a Status of Error returns at once. Any
            // Width, Height, chunk or Base64 element placed before Status keeps its value, while
            // those after it stay at their defaults. Malformed XML or bad numbers throw out of the
            // constructor.
            if (null != strMessage && strMessage.Trim().Length > 0)   // message not empty
            {
                String strStatus = string.Empty;
                XmlDocument doc = new XmlDocument();      // Create XmlDocument
                doc.LoadXml(strMessage);                  // Fill data
                XmlNode root = doc.DocumentElement;       // Get root
                foreach (XmlNode child in root.ChildNodes)          // Every node
                {
                    switch (child.Name)
                    {
                        case "Status":
                            strStatus = child.InnerText;
                            _getFileStatus = (EnumGetFileStatus)Enum.Parse(typeof(EnumGetFileStatus), strStatus);

                            // Returning here leaves EncodedContent empty whenever Status comes
                            // before Base64, so FileContent gives no bytes for an error reply.
                            if (_getFileStatus == EnumGetFileStatus.Error)   // status is error, return;
                                return;

                            break;
                        case "Width":
                            // Convert.ToInt32 throws FormatException for non-numeric text, and the
                            // exception escapes the constructor.
                            _width = Convert.ToInt32(child.InnerText);
                            break;
                        case "Height":
                            _height = Convert.ToInt32(child.InnerText);
                            break;
                        case "TotalChunks":
                            _totalChunk = Convert.ToInt32(child.InnerText);
                            break;
                        case "ChunkNumber":
                            _currentChunk = Convert.ToInt32(child.InnerText);
                            break;
                        case "Base64":
                            // Stored still encoded. Decoding is left to FileContent.
                            _encodeContent = child.InnerText;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Driver Messages
    /// </summary>
    internal class DriverMessages
    {
        /// <summary>
        /// Folder of the log file. The file name itself comes from a setting and is appended after
        /// a directory separator.
        /// </summary>
        private String logFilePath;
        /// <summary>
        /// Static, so every instance, whatever its folder, serializes its writes through this one
        /// lock.
        /// </summary>
        private static Object obj = new Object();


        /// <summary>
        /// Stores only the folder. Nothing is opened until the first message is written.
        /// </summary>
        internal DriverMessages(String logFilePath)
        {
            this.logFilePath = logFilePath;
        }


        /// <summary>
        /// add a message to log file
        /// </summary>
        /// <param name="message"></param>
        internal void AddMessage(String message)
        {
            // Each message gets its own thread, and the lock decides the write order. Two messages
            // added in quick succession can therefore land in the file in either order.
            Thread t = new Thread(new ParameterizedThreadStart(WriteMessage));
            // Background threads do not keep the process alive, so a message still waiting for the
            // lock at shutdown can be lost.
            t.IsBackground = true;
            t.Priority = ThreadPriority.Normal;
            t.Start(message);                   // Launche the thread
        }




        /// <summary>
        /// Write a message to log file
        /// </summary>
        /// <param name="message"></param>
        internal void WriteMessage(object message)  // message is handled by thread, it must be in format of "object"
        {
            // Declared outside the try so the finally block can dispose it if writing fails
            // partway.
            FileStream logFileStream = null;



            //Log to on-disk file...
            try
            {
                lock (obj)
                {
                    // The timestamp is taken when the thread acquires the lock, not when
                    // AddMessage was called. It is formatted with the current culture.
                    String strDateTime = DateTime.Now.ToString();
                    // An existing file is opened for append. Otherwise the file is created with a
                    // 5000-byte buffer and an access rule granting FullControl to the account
                    // named by the FileSystemAccessRule_Everyone setting.
                    if (File.Exists(logFilePath + System.IO.Path.DirectorySeparatorChar + Settings.Default.FileName_K700DriverMessagesTXT))
                    {
                        logFileStream = File.Open(logFilePath + System.IO.Path.DirectorySeparatorChar + Settings.Default.FileName_K700DriverMessagesTXT, FileMode.Append, FileAccess.Write);
                    }

                    else
                    {
                        System.Security.AccessControl.FileSecurity fileSecurity = new System.Security.AccessControl.FileSecurity();
                        System.Security.AccessControl.FileSystemAccessRule rule = new System.Security.AccessControl.FileSystemAccessRule(Settings.Default.FileSystemAccessRule_Everyone, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                        fileSecurity.SetAccessRule(rule);
                        logFileStream = File.Create(logFilePath + System.IO.Path.DirectorySeparatorChar + Settings.Default.FileName_K700DriverMessagesTXT, 5000, FileOptions.None, fileSecurity);
                    }



                    StreamWriter sw = new StreamWriter(logFileStream);
                    // Resources.Infor_WriterMessage serves as the template, with @@1@@ becoming
                    // the timestamp and @@2@@ the message. A non-string argument makes the cast
                    // throw InvalidCastException, which the empty catch hides.
                    sw.Write(GetResource(Resources.Infor_WriterMessage, strDateTime, (String)message));
                    sw.Close();
                    sw.Dispose();
                    logFileStream.Close();
                    logFileStream.Dispose();
                    // Setting the reference to null tells the finally block there is nothing left
                    // to dispose.
                    logFileStream = null;   // mark as finalized


                    //Delete File if it exceeds MaxLogFileSize...
                    FileInfo fi = new FileInfo(logFilePath + System.IO.Path.DirectorySeparatorChar + Settings.Default.FileName_K700DriverMessagesTXT);
                    // MaxLogFileSize is multiplied by 1024, so it counts kilobytes: with a setting
                    // of 100, the file is deleted once it passes 102400 bytes. The check runs
                    // after each write and removes the whole file, so the next message creates a
                    // fresh one.
                    if (fi.Length > 1024 * Settings.Default.MaxLogFileSize)
                    {
                        fi.Delete();
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The stream is only non-null here when an exception interrupted the write before
                // it was closed.
                if (logFileStream != null)
                {
                    logFileStream.Dispose();
                }
            }



        }


        /// <summary>
        /// Get resource string
        /// </summary>
        /// <param name="resName"></param>
        /// <param name="valuePara"></param>
        /// <returns></returns>
        internal static String GetResource(String resName, String valuePara)
        {
            // resName is the template text itself, not a resource key. Every occurrence of @@1@@
            // is replaced, and a null value simply removes the placeholders, since String.Replace
            // treats a null replacement as empty.
            String res = resName;
            res = res.Replace("@@1@@", valuePara);
            return res;
        }
        /// <summary>
        /// Get resource string
        /// </summary>
        /// <param name="resName"></param>
        /// <param name="valuePara1"></param>
        /// <param name="valuePara2"></param>
        /// <returns></returns>
        internal static String GetResource(String resName, String valuePara1, String valuePara2)
        {
            // Placeholders are replaced in order, so any @@2@@ inside valuePara1 is replaced by
            // valuePara2 as well. For example, the template "@@1@@ - @@2@@" with "10:00" and
            // "Ready" gives "10:00 - Ready".
            String res = resName;
            res = res.Replace("@@1@@", valuePara1);
            res = res.Replace("@@2@@", valuePara2);
            return res;
        }

    }

    /// <summary>
    /// Register values, batch totals and the low-funds and high-value limits from a funds report
    /// message. Money values are doubles, while date and time stay as the meter's text.
    /// </summary>
    public sealed class FundsReport
    {
        public double DescendingRegister = 0;
        public double AscendingRegister = 0;
        /// <summary>
        /// Stored as read. Nothing here checks it against the two registers.
        /// </summary>
        public double ControlSum = 0;
        public int Pieces = 0;
        public int BatchCount = 0;
        public double BatchValue = 0;
        public string MeterSerialNumber = string.Empty;
        public string Account = string.Empty;
        /// <summary>
        /// Raw Date and Time text, in whatever format the meter sends.
        /// </summary>
        public string date = string.Empty;
        public string time = string.Empty;
        public double LFundsWarning = 0;
        public double LFundsMinSet = 0;
        public double LFundsMaxSet = 0;
        public double HValueWarning = 0;
        public double HValueMinSet = 0;
        public double HValueMaxSet = 0;

        public FundsReport()
        {
        }

        /// <summary>
        /// currencySymbol is used as the decimal separator: each money field has it replaced by "."
        /// before an invariant-culture parse, so "123,45" with "," becomes 123.45. All exceptions
        /// are swallowed and the report built so far is returned. Callers therefore get a non-null
        /// report even for malformed XML, with unread fields left at 0 or empty.
        /// </summary>
        public static FundsReport FromXml(String strXmlContent, string currencySymbol)
        {
            // Assigned before any parsing, so the catch path still returns an object rather than
            // null.
            FundsReport frRet = null;
            string temp = string.Empty;
            try
            {
                frRet = new FundsReport();
                XmlDocument xmlDocument = new XmlDocument();
                // Null or malformed content throws here, and the catch turns that into an
                // all-default report.
                xmlDocument.LoadXml(strXmlContent);
                XmlNode rootNode = xmlDocument.DocumentElement;

                double tempDouble = 0;
                int tempInt = 0;
                if (null != rootNode)
                {
                    foreach (XmlNode childNode in rootNode.ChildNodes)
                    {
                        switch (childNode.Name)
                        {
                            case "DescendingRegister":
                                // A null currencySymbol makes Replace throw ArgumentNullException,
                                // and an empty one throws ArgumentException. Either is caught,
                                // leaving this field and every later one unread.
                                temp = childNode.InnerText.Replace(currencySymbol, ".");
                                // NumberStyles.Any also accepts group separators, signs and
                                // parentheses. In the invariant culture "," is a group separator,
                                // so text "12,50" passed with separator "." parses as 1250, not
                                // 12.5. A failed parse leaves the field at 0.
                                if (Double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble))
                                {
                                    frRet.DescendingRegister = tempDouble;
                                }
                                break;
                            case "AscendingRegister":
                                temp = childNode.InnerText.Replace(currencySymbol, ".");
                                if (Double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble))
                                {
                                    frRet.AscendingRegister = tempDouble;
                                }
                                break;
                            case "ControlSum":
                                temp = childNode.InnerText.Replace(currencySymbol, ".");
                                if (Double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble))
                                {
                                    frRet.ControlSum = tempDouble;
                                }
                                break;
                            case "Pieces":
                                // Piece and batch counts skip the separator replacement and parse
                                // with the current culture. Bad text leaves them at 0.
                                if (Int32.TryParse(childNode.InnerText, out tempInt))
                                {
                                    frRet.Pieces = tempInt;
                                }
                                break;
                            case "BatchCount":
                                if (Int32.TryParse(childNode.InnerText, out tempInt))
                                {
                                    frRet.BatchCount = tempInt;
                                }
                                break;
                            case "BatchValue":
                                temp = childNode.InnerText.Replace(currencySymbol, ".");
                                if (Double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble))
                                {
                                    frRet.BatchValue = tempDouble;
                                }
                                break;
                            case "MeterSerialNumber":
                                // Identification fields are copied verbatim, with no trimming.
                                frRet.MeterSerialNumber = childNode.InnerText;
                                break;
                            case "Account":
                                frRet.Account = childNode.InnerText;
                                break;
                            case "Date":
                                frRet.date = childNode.InnerText;
                                break;
                            case "Time":
                                frRet.time = childNode.InnerText;
                                break;
                            case "LFundsWarn":
                                // The low-funds warning and its min and max settings get the same
                                // separator replacement and parse as the registers.
                                temp = childNode.InnerText.Replace(currencySymbol, ".");
                                if (Double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble))
                                {
                                    frRet.LFundsWarning = tempDouble;
                                }
                                break;
                            case "LFMinSet":
                                temp = childNode.InnerText.Replace(currencySymbol, ".");
                                if (Double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble))
                                {
                                    frRet.LFundsMinSet = tempDouble;
                                }
                                break;
                            case "LFMaxSet":
                                temp = childNode.InnerText.Replace(currencySymbol, ".");
                                if (Double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble))
                                {
                                    frRet.LFundsMaxSet = tempDouble;
                                }
                                break;
                            case "HValWarn":
                                // The high-value warning and its limits are parsed the same way.
                                temp = childNode.InnerText.Replace(currencySymbol, ".");
                                if (Double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble))
                                {
                                    frRet.HValueWarning = tempDouble;
                                }
                                break;
                            case "HVMinSet":
                                temp = childNode.InnerText.Replace(currencySymbol, ".");
                                if (Double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble))
                                {
                                    frRet.HValueMinSet = tempDouble;
                                }
                                break;
                            case "HVMaxSet":
                                temp = childNode.InnerText.Replace(currencySymbol, ".");
                                if (Double.TryParse(temp, NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble))
                                {
                                    frRet.HValueMaxSet = tempDouble;
                                }
                                break;
                            // Unrecognised elements are skipped, so extra fields in the message do
                            // not stop the parse.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return frRet;
        }
    }

    /// <summary>
    /// One chunk of a named file transfer, parsed by the same rules as GraphicsInfo but with
    /// FileName in place of image size.
    /// </summary>
    public class GetFileRecord
    {
        private string _FileName = string.Empty;        // File name
        private int _totalChunk = 0;        // total chunk
        private int _currentChunk = 0;      // current chunk
        /// <summary>
        /// Empty until a Base64 element is read, so FileContent returns an empty array for error
        /// replies.
        /// </summary>
        private string _encodeContent = string.Empty;   // content

        private EnumGetFileStatus _getFileStatus;

        /// <summary>
        /// Return the file name.
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        /// <summary>
        /// Get or set total number of chunks
        /// </summary>
        public int TotalChunk
        {
            get { return _totalChunk; }
            set { _totalChunk = value; }
        }

        /// <summary>
        /// Get or set the current chunk index
        /// </summary>
        public int CurrentChunk
        {
            get { return _currentChunk; }
            set { _currentChunk = value; }
        }

        /// <summary>
        /// Get or set the encoded content
        /// </summary>
        public string EncodedContent
        {
            get { return _encodeContent; }
            set { _encodeContent = value; }
        }

        /// <summary>
        /// Get or set the get file status
        /// </summary>
        public EnumGetFileStatus GetFileStatus
        {
            get { return _getFileStatus; }
            set { _getFileStatus = value; }
        }

        /// <summary>
        /// Get original file content
        /// </summary>
        public byte[] FileContent
        {
            // Decodes on each read. Invalid Base64 throws FormatException at this point.
            get { return Convert.FromBase64String(_encodeContent); }
        }

        public GetFileRecord(string strMessage)
        {
            // Empty input leaves all fields at their defaults. An Error status returns
            // immediately, so only elements that come before Status in document order are kept.
            if (null != strMessage && strMessage.Trim().Length > 0)   // message not empty
            {
                String strStatus = string.Empty;
                XmlDocument doc = new XmlDocument();      // Create XmlDocument
                doc.LoadXml(strMessage);                  // Fill data
                XmlNode root = doc.DocumentElement;       // Get root

                foreach (XmlNode child in root.ChildNodes)          // Every node
                {
                    switch (child.Name)
                    {
                        case "Status":
                            strStatus = child.InnerText;
                            this._getFileStatus = (EnumGetFileStatus)Enum.Parse(typeof(EnumGetFileStatus), strStatus);

                            if (this._getFileStatus == EnumGetFileStatus.Error)   // status is error, return;
                                return;

                            break;
                        case "FileName":
                            // The file name is kept as sent, with no trimming or path handling.
                            _FileName = child.InnerText;
                            break;
                        case "TotalChunks":
                            // Non-numeric chunk values throw FormatException out of the
                            // constructor.
                            _totalChunk = Convert.ToInt32(child.InnerText);
                            break;
                        case "ChunkNumber":
                            _currentChunk = Convert.ToInt32(child.InnerText);
                            break;
                        case "Base64":
                            _encodeContent = child.InnerText;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Meter identity, software and protocol versions, display formats for money, date and time,
    /// refill limits, the current ad and inscription, and feature flags, all read from one meter
    /// information message.
    /// </summary>
    public struct MeterInfo
    {
        public string meterSerialNumber;        // meterSerialNumber
        public string meterPcn;
        public string softwareVersion;          // softwareVersion
        public string xmlProtocolVersion;       // xmlProtocolVersion
        /// <summary>
        /// Kept as text. Nothing here converts it to a number.
        /// </summary>
        public string xmlMaxMsgLength;

        public string screenLanguage;           // Screen Language Code
        public string screenTreeVersion;        // Screen Tree Version
        public string screenLangVersion;        // Screen Language Version

        /// <summary>
        /// Holds the character decoded from a hexadecimal code, not the hex text itself.
        /// </summary>
        public string currencySymbol;                           // currency symbol
        public Int32 currencyFormat;                            // currency format
        public CurrencySymbolPlace currencySymbolPlace;   // currency symbol place
        /// <summary>
        /// Decimal separator of the meter's money text. Refill amounts are converted from it to "."
        /// before parsing.
        /// </summary>
        public string currencySymbolSeparator;                  // currency symbol separator

        public double refillDefaultAmount;      // refillDefaultAmount
        public double refillMaxAmount;          // refillMaxAmount
        public double refillMinAmount;          // refillMinAmount

        public DateFormat dateFormat;       // date format
        public string dateSeparator;            // date separator

        public TimeFormat timeFormat;       // time format
        public string timeSeparator;         // time separator


        public Int32 currentAd;             // current ad
        public Int32 currentInscription;    // current inscription

        public FeatureStatus FeatureStatus;        // feature status
        /// <summary>
        /// Filled by a separate parse of the message. It is empty when DistUrl is missing or the
        /// message cannot be parsed.
        /// </summary>
        public string distributorUrl;

        public string AccountNumber;

        /// <summary>
        /// Reads the text as a hexadecimal code point and returns it as a one-character string:
        /// "20AC" gives 8364, the euro sign, and "24" gives "$". Whitespace-only text returns an
        /// empty string. Null text throws NullReferenceException, non-hex text throws
        /// FormatException, and codes outside 0 to 0xFFFF make Convert.ToChar throw
        /// OverflowException.
        /// </summary>
        public static string UnicodeToCurrencySymbol(string unicode)
        {
            String symbol = string.Empty;
            if (unicode.Trim().Length > 0)
            {
                int char_code = Int32.Parse(unicode, System.Globalization.NumberStyles.HexNumber);
                symbol = Convert.ToChar(char_code).ToString();
            }
            return symbol;
        }


        /// <summary>
        /// Parses the message again and returns the inner text of the first direct child of the
        /// root with that name; SelectSingleNode treats elementName as an XPath relative to the
        /// root. Null or malformed XML, or a missing element, returns defaultValue instead. An
        /// element that exists but is empty returns "".
        /// </summary>
        internal static string GetXmlNodeValueWithDefault(string xmlString, string elementName, string defaultValue)
        {
            string result = "";
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(xmlString);   // load from string message
                XmlNode root = xmlDoc.DocumentElement;   // Top XML node

                XmlNode nodeRoot = root.SelectSingleNode(elementName);
                // A missing element gives a null node, and dereferencing it here is what sends
                // that case to the catch and the default value.
                result = nodeRoot.InnerText;
            }
            catch
            {
                result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// Read meter information from xml message.
        /// </summary>
        /// <param name="strMsg">xml message</param>
        /// <returns>MeterInfo struct</returns>
        public static MeterInfo FromXml(string strMsg)
        {
            // Only the distributor URL read is guarded. Malformed XML, a missing required
            // attribute or an unknown enum name anywhere else throws to the caller.
            MeterInfo meterInfo = new MeterInfo();
            // Runs before the empty check, so null or blank input still yields a struct whose
            // distributorUrl is an empty string rather than null.
            meterInfo.distributorUrl = GetXmlNodeValueWithDefault(strMsg, "DistUrl", string.Empty);
            if (null != strMsg && strMsg.Trim().Length > 0)   // message not empty
            {
                XmlDocument doc = new XmlDocument();      // Create XmlDocument
                doc.LoadXml(strMsg);                  // Fill data
                XmlNode root = doc.DocumentElement;       // Get root

                // Currency is looked up before the child loop so the separator is already known
                // when Refill is parsed, even if Refill comes before Currency in the message.
                XmlNode currency = root.SelectSingleNode("Currency");
                if (currency != null)
                {
                    // A Currency element without a Sep attribute throws NullReferenceException
                    // here.
                    meterInfo.currencySymbolSeparator = currency.Attributes["Sep"].Value;
                }
                else // default values are Postage/IBI requirements
                {
                    // These defaults apply only when the message has no Currency element. When
                    // Currency is present, refill amounts and date and time formats get no
                    // defaults; they stay 0 or the enums' zero values unless the matching elements
                    // supply them.
                    meterInfo.currencySymbolSeparator = ".";

                    meterInfo.currencyFormat = 3;
                    meterInfo.currencySymbolPlace = CurrencySymbolPlace.BeforeCurrencyValue;

                    meterInfo.refillDefaultAmount = 1.00;
                    meterInfo.refillMaxAmount = 1000.00;
                    meterInfo.refillMinAmount = 1.00;

                    // Date and Time elements read in the loop below still overwrite these
                    // defaults.
                    meterInfo.dateFormat = DateFormat.DATE_FORMAT_YYYYMMDD;
                    meterInfo.dateSeparator = " ";

                    meterInfo.timeFormat = TimeFormat.TIME_FORMAT_12;
                    meterInfo.timeSeparator = ":";
                }
                foreach (XmlNode childNode in root.ChildNodes)      // every node
                {
                    switch (childNode.Name)
                    {
                        case "MeterSerialNumber":
                            meterInfo.meterSerialNumber = childNode.InnerText;
                            break;
                        case "MeterPcn":
                            meterInfo.meterPcn = childNode.InnerText;
                            break;
                        case "UicSwVersion":
                            meterInfo.softwareVersion = childNode.InnerText;
                            break;
                        case "XMLProtocolVersion":
                            meterInfo.xmlProtocolVersion = childNode.InnerText;
                            break;
                        case "XMLMaxMsgLength":
                            meterInfo.xmlMaxMsgLength = childNode.InnerText;
                            break;
                        case "ScreenLanguage":
                            meterInfo.screenLanguage = childNode.InnerText;
                            break;
                        case "ScreenTreeVersion":
                            meterInfo.screenTreeVersion = childNode.InnerText;
                            break;
                        case "ScreenLangVersion":
                            meterInfo.screenLangVersion = childNode.InnerText;
                            break;
                        case "CurrencySymbol":
                            // Both CurrencySymbol and the Symbol attribute of Currency set
                            // currencySymbol, so whichever comes later in the message wins.
                            meterInfo.currencySymbol = UnicodeToCurrencySymbol(childNode.InnerText);
                            break;
                        case "Currency":
                            meterInfo.currencySymbol = UnicodeToCurrencySymbol(childNode.Attributes["Symbol"].Value);  // currency symbol
                            int nFormat = 0;
                            // A non-numeric Fmt keeps the current format. That is 0 here, because
                            // the default of 3 is only set when no Currency element exists.
                            if (Int32.TryParse(childNode.Attributes["Fmt"].Value, out nFormat))
                            {
                                meterInfo.currencyFormat = nFormat;     // currency format
                            }
                            // Pl, and later the Fmt attributes of Date and Time, go through
                            // Enum.Parse, which accepts a member name or a number and throws
                            // ArgumentException for anything else.
                            meterInfo.currencySymbolPlace = (CurrencySymbolPlace)Enum.Parse(typeof(CurrencySymbolPlace), childNode.Attributes["Pl"].Value);
                            meterInfo.currencySymbolSeparator = childNode.Attributes["Sep"].Value;
                            break;
                        case "Refill":
                            double dblValue = 0.00;
                            string strValue = string.Empty;
                            strValue = childNode.Attributes["Default"].Value;
                            // With separator ",", Default text "25,00" becomes "25.00" and parses
                            // to 25.0; with "." the replacement changes nothing. An empty
                            // separator makes Replace throw ArgumentException. Default, Max and
                            // Min must all be present, or .Value on the missing attribute throws.
                            strValue = strValue.Replace(meterInfo.currencySymbolSeparator, ".");
                            // A failed parse keeps the earlier value: the default 1.00 or 1000.00
                            // when no Currency element exists, otherwise 0.
                            if (Double.TryParse(strValue, NumberStyles.Any, CultureInfo.InvariantCulture, out dblValue))   // refillDefaultAmount
                            {
                                meterInfo.refillDefaultAmount = dblValue;
                            }
                            strValue = childNode.Attributes["Max"].Value;
                            strValue = strValue.Replace(meterInfo.currencySymbolSeparator, ".");
                            if (Double.TryParse(strValue, NumberStyles.Any, CultureInfo.InvariantCulture, out dblValue))   // refillMaxAmount
                            {
                                meterInfo.refillMaxAmount = dblValue;
                            }
                            strValue = childNode.Attributes["Min"].Value;
                            strValue = strValue.Replace(meterInfo.currencySymbolSeparator, ".");
                            if (Double.TryParse(strValue, NumberStyles.Any, CultureInfo.InvariantCulture, out dblValue))   // refillMinAmount
                            {
                                meterInfo.refillMinAmount = dblValue;
                            }
                            break;
                        case "Date":
                            meterInfo.dateFormat = (DateFormat)Enum.Parse(typeof(DateFormat), childNode.Attributes["Fmt"].Value); // date Format
                            meterInfo.dateSeparator = childNode.Attributes["Sep"].Value;          // date separator
                            break;
                        case "Time":
                            meterInfo.timeFormat = (TimeFormat)Enum.Parse(typeof(TimeFormat), childNode.Attributes["Fmt"].Value); // time Format
                            meterInfo.timeSeparator = childNode.Attributes["Sep"].Value;          // time separator
                            break;
                        case "CurrAd":
                            string value1 = childNode.InnerText;
                            Int32 tempInt = 0;
                            // Unlike the list parsers, a bad value here does not throw; the index
                            // is set to 0 explicitly.
                            if (Int32.TryParse(value1, out tempInt))
                            {
                                meterInfo.currentAd = tempInt;
                            }
                            else
                            {
                                meterInfo.currentAd = 0;
                            }
                            break;
                        case "CurrInsc":
                            string value2 = childNode.InnerText;
                            Int32 tempInsc = 0;
                            if (Int32.TryParse(value2, out tempInsc))
                            {
                                meterInfo.currentInscription = tempInsc;
                            }
                            else
                            {
                                meterInfo.currentInscription = 0;
                            }
                            break;
                        case "Features":
                            // Only the exact text "1" sets a flag; "0", "true" or a missing
                            // element leave it at its default, and unknown feature names are
                            // skipped. Flags are never reset, so a second Features element can
                            // only add to them.
                            foreach (XmlNode feature in childNode.ChildNodes)
                            {
                                switch (feature.Name)
                                {
                                    case "Presets":
                                        if (feature.InnerText == "1")
                                            meterInfo.FeatureStatus.Presets = true;
                                        break;
                                    case "ChTime":
                                        if (feature.InnerText == "1")
                                        {
                                            meterInfo.FeatureStatus.ChTime = true;
                                        }
                                        break;
                                    case "DateAdv":
                                        if (feature.InnerText == "1")
                                        {
                                            meterInfo.FeatureStatus.DateAdvance = true;
                                        }
                                        break;
                                    case "Ads":
                                        if (feature.InnerText == "1")
                                        {
                                            meterInfo.FeatureStatus.Ads = true;
                                        }
                                        break;
                                    case "Insc":
                                        if (feature.InnerText == "1")
                                        {
                                            meterInfo.FeatureStatus.Inscription = true;
                                        }
                                        break;
                                    case "Scale":
                                        if (feature.InnerText == "1")
                                        {
                                            meterInfo.FeatureStatus.Scale = true;
                                        }
                                        break;
                                    case "WH":
                                        if (feature.InnerText == "1")
                                            meterInfo.FeatureStatus.WeightHold = true;
                                        break;
                                    case "IBI_Lite":
                                        if (feature.InnerText == "1")
                                            meterInfo.FeatureStatus.IBILite = true;
                                        break;
                                }
                            }
                            break;
                        case "AcctNo":
                            // The account number text is kept as sent.
                            meterInfo.AccountNumber = childNode.InnerText;  // Account number
                            break;
                        default:
                            break;
                    }

                }
            }
            return meterInfo;
        }

    }

    /// <summary>
    /// Text typed on the meter's screen, along with the status of that input request.
    /// </summary>
    public struct ScreenInputFromMeter
    {
        public string input;    // input text
        public GetScreenInputRespStatus status; // status


        /// <summary>
        /// Extract values from xml message
        /// </summary>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        public static ScreenInputFromMeter FromXml(string strMessage)
        {
            // Every exception is swallowed, so a malformed message or an unknown Status name
            // returns whatever was filled in before the failure. With no Status element, status is
            // the enum's zero value and input stays null.
            ScreenInputFromMeter screenInput = new ScreenInputFromMeter();

            try
            {
                if (null != strMessage && strMessage.Trim().Length > 0)   // message not empty
                {
                    XmlDocument doc = new XmlDocument();      // Create XmlDocument
                    doc.LoadXml(strMessage);                  // Fill data
                    XmlNode root = doc.DocumentElement;       // Get root


                    foreach (XmlNode child in root.ChildNodes)          // Every node
                    {
                        switch (child.Name)
                        {
                            case "Status":
                                // Children are read in order, so an Input element that comes after
                                // an unparsable Status is never read.
                                screenInput.status = (GetScreenInputRespStatus)Enum.Parse(typeof(GetScreenInputRespStatus), child.InnerText);
                                break;
                            case "Input":
                                // The input text is kept exactly as sent, with no trimming.
                                screenInput.input = child.InnerText;
                                break;
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
            return screenInput;
        }
    }


}
