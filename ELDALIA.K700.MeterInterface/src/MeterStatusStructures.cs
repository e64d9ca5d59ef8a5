/*
 * Turns XML status and response messages from the K700 into plain value types, and hosts a small
 * window that shows proxy message text. Most message types have a static FromXml or FromXmlContent
 * factory that loads the text with XmlDocument, walks the direct children of the root element and
 * copies the text of recognized elements into fields, skipping names it does not know. MeterConfig
 * and RefillReport hand each repeated child element to the per-item factories of RateModule,
 * RatesEngine, DataCaptureEngine, DCDData and RefillRecord. Names the meter sends as hex-encoded
 * big-endian UTF-16 are decoded by K700PresetInfo.ConvertUnicodeToString, which LanguageList and
 * K700PresetLst also call. Some factories catch every exception and return whatever they had
 * filled in, while others let XML, enum and number parse errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

namespace ELDALIA.K700.MeterInterface
{
    // This class encapsulates the data structures and methods necessary for
    // decoding the meter status messages received from the K700.

    // The object diagram below indicates the notion of hierarchy in the 
    // status messages.

    // MeterConfigMessage
    // ==================
    // |
    // |- MeterConfig 
    // |  =====================
    // |  |   
    // |  |- RateModule[]
    // |  |  ============
    // |  |  |- PartNum(string)
    // |  |  |- Version(string)
    // |  |  |- ServiceLevel(string)
    // |  |  |- EffectiveDate(string)
    // |  |  |- Status(K700MeterConfigStatus)
    // |  |
    // |  |- RatesEngine[] 
    // |  |  ============
    // |  |  |- PN(string)
    // |  |  |- Version(string)
    // |  |  |- SvcLev(string)
    // |  |
    // |  |- RateManagerVersion(string)
    // |  |
    // |  |- DataCaptureEngine[] 
    // |  |  ==================
    // |  |  |- PN(string)
    // |  |  |- Version(string)
    // |  |  |- SvrLev(string)
    // |  |     
    // |  |- DCEVersion(string)
    // |  |
    // |  |- DCDData[]
    // |     =========
    // |     |- PN(string)
    // |     |- Version(string)
    // |     |- SvcLevel(string)
    // |     |- EffectiveDate(string)
    // |     |- Status(K700MeterConfigStatus)
    // 
    // The above represents the data elements contained in the configuration 
    // message received from the proxy. Each major element is represented
    // by a struct structure. The "Configuration" itself is called 
    // "MeterConfig".

    
    #region RateModule Defintions

    public struct RateModule
    {
        /// <summary>
        /// Part-number markers tested by FromXmlContent to set isRates, as a substring match on the
        /// upper-cased part number.
        /// </summary>
        const string USPSRatesDesignation = "US001";
        const string USPSZTZDesignation = "US002";

        public string partNum;
        public string effectiveDate;
        public string Version;
        /// <summary>
        /// True only when the part number contains US001; a part number containing US002, or
        /// neither marker, leaves it false.
        /// </summary>
        public bool isRates;
        /// <summary>
        /// Derived from status at the end of FromXmlContent: true exactly when status is Active.
        /// </summary>
        public bool active;
        public string ServiceLevel;
        public K700MeterConfigStatus status;

        /// <summary>
        /// Builds a module from one RateData element by copying the text of its PN, Ver, SvcLev,
        /// EffDate and Status children; other children are skipped, and a null node returns a
        /// default module with null strings. Nothing is caught here, so a Status parse error
        /// reaches MeterConfig.FromXml and its caller.
        /// </summary>
        public static RateModule FromXmlContent(XmlNode node)
        {
            RateModule module = new RateModule();
            if (null != node)
            {
                foreach (XmlNode item in node.ChildNodes)
                {
                    switch (item.Name)
                    {
                        case "PN":
                            module.partNum = item.InnerText;
                            break;

                        case "Ver":
                            module.Version = item.InnerText;
                            break;

                        case "SvcLev":
                            module.ServiceLevel = item.InnerText;
                            break;

                        case "EffDate":
                            module.effectiveDate = item.InnerText;
                            break;

                        case "Status":
                            {
                                // Only an exactly empty Status maps to noRate; any other text,
                                // whitespace included, goes to Enum.Parse, which throws when it
                                // cannot match the text to K700MeterConfigStatus.
                                if (item.InnerText == string.Empty)
                                {
                                    module.status = K700MeterConfigStatus.noRate;
                                }
                                else
                                {
                                    module.status = (K700MeterConfigStatus)Enum.Parse(typeof(K700MeterConfigStatus), item.InnerText);
                                }
                            }
                            break;
                    }
                }

                // The flags are derived after the loop, so child order does not matter. Example:
                // PN text 'ab-us001' upper-cases to 'AB-US001', which contains US001, so isRates
                // becomes true; text holding both markers also gives true because the US001 test
                // runs first.
                if (module.partNum.ToUpper().Contains(USPSRatesDesignation))
                {
                    module.isRates = true;
                }
                else if (module.partNum.ToUpper().Contains(USPSZTZDesignation))
                {
                    module.isRates = false;
                }

                // If no Status child was present, status keeps its default value and active is
                // true only if that default equals Active.
                if (module.status == K700MeterConfigStatus.Active)
                {
                    module.active = true;
                }
                else
                {
                    module.active = false;
                }
            }
            return module;
        }
    }
    #endregion
    
    #region RateEngine Definitions
    /// <summary>
    /// Version details of one RateEngine element; MeterConfig copies the first one's Version into
    /// RateManagerVersion.
    /// </summary>
    public struct RatesEngine
    {
        public string PN;
        public string Version;
        public string SvcLev;

        /// <summary>
        /// Copies PN, Ver and SvcLev child text into the matching fields and skips other children;
        /// a null node yields a default value with null strings.
        /// </summary>
        public static RatesEngine FromXmlContent(System.Xml.XmlNode node)
        {
            RatesEngine module = new RatesEngine();
            if (null != node)
            {
                foreach (System.Xml.XmlNode item in node.ChildNodes)
                {
                    switch (item.Name)
                    {
                        case "PN":
                            module.PN = item.InnerText;
                            break;

                        case "Ver":
                            module.Version = item.InnerText;
                            break;

                        case "SvcLev":
                            module.SvcLev = item.InnerText;
                            break;
                    }
                }
            }
            return module;
        }
    }
    /// <summary>
    /// Version details of one DCapEngine element; MeterConfig copies the first one's Version into
    /// DCEVersion.
    /// </summary>
    public struct DataCaptureEngine
    {
        public string PN;
        public string Version;
        public string SvrLev;

        /// <summary>
        /// Same pattern as RatesEngine.FromXmlContent: PN, Ver and SvcLev children are copied, with
        /// the SvcLev text stored in SvrLev.
        /// </summary>
        public static DataCaptureEngine FromXmlContent(System.Xml.XmlNode node)
        {
            DataCaptureEngine module = new DataCaptureEngine();
            if (null != node)
            {
                foreach (System.Xml.XmlNode item in node.ChildNodes)
                {
                    switch (item.Name)
                    {
                        case "PN":
                            module.PN = item.InnerText;
                            break;

                        case "Ver":
                            module.Version = item.InnerText;
                            break;

                        case "SvcLev":
                            module.SvrLev = item.InnerText;
                            break;
                    }
                }
            }
            return module;
        }
    }
    /// <summary>
    /// One DCData entry of the configuration message, with its own status parsed from text.
    /// </summary>
    public struct DCDData
    {
        public string PN;
        public string Version;
        public string SvcLevel;
        public string EffectiveDate;
        public K700MeterConfigStatus status;

        /// <summary>
        /// Copies PN, Ver, SvcLev and EffDate child text and parses Status; other children are
        /// skipped and a null node returns defaults.
        /// </summary>
        public static DCDData FromXmlContent(System.Xml.XmlNode node)
        {
            DCDData module = new DCDData();
            if (null != node)
            {
                foreach (System.Xml.XmlNode item in node.ChildNodes)
                {
                    switch (item.Name)
                    {
                        case "PN":
                            module.PN = item.InnerText;
                            break;

                        case "Ver":
                            module.Version = item.InnerText;
                            break;

                        case "SvcLev":
                            module.SvcLevel = item.InnerText;
                            break;

                        case "EffDate":
                            module.EffectiveDate = item.InnerText;
                            break;

                        case "Status":
                            {
                                // Unlike RateModule, whitespace-only Status text counts as empty
                                // here and maps to Pending instead of noRate; other text goes to
                                // Enum.Parse, which throws if it cannot match
                                // K700MeterConfigStatus.
                                if (item.InnerText.Trim().Length > 0)
                                {
                                    module.status = (K700MeterConfigStatus)Enum.Parse(typeof(K700MeterConfigStatus), item.InnerText);
                                }
                                else
                                {
                                    module.status = K700MeterConfigStatus.Pending;
                                }
                            }
                            break;
                    }
                }
            }
            return module;
        }
    }
    #endregion

    #region MeterConfig Definitions
    /// <summary>
    /// The whole configuration message: one list per repeated element kind, plus two version
    /// strings taken from the first engine of each kind.
    /// </summary>
    public struct MeterConfig
    {
        public List<RateModule> rateModules;
        public List<RatesEngine> ratesEngines;
        public List<DataCaptureEngine> dataCaptureEngines;
        public List<DCDData> dcdDatas;
        public string RateManagerVersion;
        public string DCEVersion;

        /// <summary>
        /// Loads the message, visits only the direct children of the root element whatever the root
        /// is named, and hands RateEngine, DCapEngine, RateData and DCData elements to their item
        /// factories in document order. The four lists are created before parsing, so a null or
        /// blank message returns empty lists and null version strings. Nothing is caught, so
        /// malformed XML makes LoadXml throw and item parse errors also reach the caller.
        /// </summary>
        public static MeterConfig FromXml(string strMessage)
        {
            MeterConfig config = new MeterConfig();
            config.rateModules = new List<RateModule>();
            config.ratesEngines = new List<RatesEngine>();
            config.dataCaptureEngines = new List<DataCaptureEngine>();
            config.dcdDatas = new List<DCDData>();

            if (null != strMessage && strMessage.Trim().Length > 0)
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(strMessage);
                XmlNode root = document.DocumentElement;
                foreach (XmlNode item in root.ChildNodes)
                {
                    switch (item.Name)
                    {
                        case "RateEngine":
                            if (null == config.ratesEngines)
                            {
                                config.ratesEngines = new List<RatesEngine>();
                            }

                            RatesEngine ratesEngine = RatesEngine.FromXmlContent(item);
                            config.ratesEngines.Add(ratesEngine);
                            // Only the first RateEngine sets RateManagerVersion: with two engines
                            // at versions 2.1 and 3.0, the count is 1 after adding the first, so
                            // 2.1 is kept and 3.0 is only stored in the list.
                            if (config.ratesEngines.Count == 1)
                            {
                                config.RateManagerVersion = ratesEngine.Version;
                            }
                            break;

                        case "DCapEngine":
                            if (null == config.dataCaptureEngines)
                            {
                                config.dataCaptureEngines = new List<DataCaptureEngine>();
                            }
                            DataCaptureEngine dcEngine = DataCaptureEngine.FromXmlContent(item);
                            config.dataCaptureEngines.Add(dcEngine);
                            // Same first-wins rule: DCEVersion comes from the first DCapEngine in
                            // document order.
                            if (config.dataCaptureEngines.Count == 1)
                            {
                                config.DCEVersion = dcEngine.Version;
                            }
                            break;

                        case "RateData":
                            if (null == config.rateModules)
                            {
                                config.rateModules = new List<RateModule>();
                            }
                            RateModule module = RateModule.FromXmlContent(item);
                            config.rateModules.Add(module);

                            break;

                        case "DCData":
                            if (null == config.dcdDatas)
                            {
                                config.dcdDatas = new List<DCDData>();
                            }
                            DCDData dcdData = DCDData.FromXmlContent(item);
                            config.dcdDatas.Add(dcdData);
                            break;

                    }
                }
            }
            return config;
        }
    }
    #endregion
    
    #region MeterClockStatus Definitions
    /// <summary>
    /// Clock state from a clock-status message: date and time strings kept as sent, plus integer
    /// limits and a numeric status.
    /// </summary>
    public struct MeterDate
    {
        public string CurrentDate;
        public string CurrentTime;
        public string PrintedDate;

        public int MaxDateAdv;
        public int MaxTimeFwd;
        public int MaxTimeBkwd;
        public int Status;
        /// <summary>
        /// Parses the direct children of the root element; a null or blank string returns null
        /// strings and zero integers. The integer fields use int.Parse with the current culture, so
        /// empty or non-numeric text throws FormatException and values outside Int32 throw
        /// OverflowException, and neither is caught here.
        /// </summary>
        public static MeterDate FromXmlContent(string strContent)
        {
            MeterDate date = new MeterDate();
            if (null != strContent && strContent.Trim().Length > 0)
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(strContent);
                XmlNode root = document.DocumentElement;
                foreach (XmlNode item in root.ChildNodes)
                {
                    switch (item.Name)
                    {
                        case "CurDate":
                            date.CurrentDate = item.InnerText;
                            break;

                        case "CurTime":
                            date.CurrentTime = item.InnerText;
                            break;

                        case "PrintedDate":
                            date.PrintedDate = item.InnerText;
                            break;

                        case "MaxDateAdv":
                            date.MaxDateAdv = int.Parse(item.InnerText);
                            break;

                        case "MaxTimeFwd":
                            date.MaxTimeFwd = int.Parse(item.InnerText);
                            break;

                        case "MaxTimeBkwd":
                            date.MaxTimeBkwd = int.Parse(item.InnerText);
                            break;

                        case "Status":
                            date.Status = int.Parse(item.InnerText);
                            break;
                    }
                }
            }
            return date;
        }
    }
    #endregion
    
    #region SetDateResponse Definitions
    /// <summary>
    /// Reply to a set-date request: the printed date string and a K700SetTimeStatus.
    /// </summary>
    public struct SetDateResp
    {
        public string PrintDate;
        public K700SetTimeStatus status;

        /// <summary>
        /// Reads PrintedDate and Status from the root's direct children. With no Status element,
        /// status keeps the enum's zero value; Status text that Enum.Parse cannot match throws to
        /// the caller, as does malformed XML.
        /// </summary>
        public static SetDateResp FromXmlContent(string strContent)
        {
            SetDateResp resp = new SetDateResp();
            if (null != strContent && strContent.Trim().Length > 0)
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(strContent);
                XmlNode root = document.DocumentElement;
                foreach (XmlNode item in root.ChildNodes)
                {
                    switch (item.Name)
                    {
                        case "PrintedDate":
                            resp.PrintDate = item.InnerText;
                            break;

                        case "Status":
                            resp.status = (K700SetTimeStatus)Enum.Parse(typeof(K700SetTimeStatus), item.InnerText);
                            break;
                    }
                }
            }
            return resp;
        }
    }
    #endregion

    
    #region Language Changing Definitions
    /// <summary>
    /// Language choices reported by the meter, each with a hex-decoded display name and a raw ID,
    /// plus the reply status.
    /// </summary>
    public struct LanguageList
    {
        public List<LanguageItem> languages;
        public LanguageStatus status;

        /// <summary>
        /// Reads Status and the children of Langs. Every exception is swallowed and the partly
        /// filled struct returned, so languages is still null when the message is null or blank or
        /// LoadXml fails, and the list stops at the first child without a Name or ID attribute.
        /// </summary>
        public static LanguageList FromXml(string strMessage)
        {
            LanguageList list = new LanguageList();
            try
            {
                if (null != strMessage && strMessage.Trim().Length > 0)
                {
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(strMessage);
                    XmlNode root = document.DocumentElement;
                    if (null == list.languages)
                    {
                        list.languages = new List<LanguageItem>();
                    }
                    foreach (XmlNode item in root.ChildNodes)
                    {
                        switch (item.Name)
                        {
                            case "Status":
                                list.status = (LanguageStatus)Enum.Parse(typeof(LanguageStatus), item.InnerText);
                                break;

                            case "Langs":
                                foreach (XmlNode node in item.ChildNodes)
                                {
                                    if (null != node)
                                    {
                                        LanguageItem language = new LanguageItem();
                                        // Name is hex-encoded big-endian UTF-16 and is decoded; ID
                                        // is kept exactly as the attribute text.
                                        language.Name = K700PresetInfo.ConvertUnicodeToString(node.Attributes["Name"].Value);
                                        language.ID = node.Attributes["ID"].Value;
                                        list.languages.Add(language);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return list;
        }
    }
    #endregion

    #region Set Date and Time Definitions
    /// <summary>
    /// Reply holding an updated time value: the Value text, and the Status text parsed as
    /// UpdatedTimePart.
    /// </summary>
    public struct UpdatedTimeFromMeter
    {
        public string partValue;
        public UpdatedTimePart timePart;

        /// <summary>
        /// Reads Status and Value from the root's direct children; any exception, including Status
        /// text Enum.Parse cannot match, is swallowed and the fields filled so far are returned, so
        /// partValue may be null and timePart the enum's zero value.
        /// </summary>
        public static UpdatedTimeFromMeter FromXml(string strMessage)
        {
            UpdatedTimeFromMeter meter = new UpdatedTimeFromMeter();
            try
            {
                if (null != strMessage && strMessage.Trim().Length > 0)
                {
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(strMessage);
                    XmlNode root = document.DocumentElement;
                    foreach (XmlNode item in root.ChildNodes)
                    {
                        switch (item.Name)
                        {
                            case "Status":
                                meter.timePart = (UpdatedTimePart)Enum.Parse(typeof(UpdatedTimePart), item.InnerText);
                                break;

                            case "Value":
                                meter.partValue = item.InnerText;
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return meter;
        }
    }
    /// <summary>
    /// Reply to a SetOOBTime request: the Time text and the parsed Status.
    /// </summary>
    public struct SetOOBTimeRsp
    {
        public string time;
        public SetOOBTimeRspStatus status;

        /// <summary>
        /// Same pattern as UpdatedTimeFromMeter.FromXml: Status goes through Enum.Parse, Time is
        /// copied, and every exception is swallowed, so a failed parse returns default or partial
        /// fields.
        /// </summary>
        public static SetOOBTimeRsp FromXml(string strMessage)
        {
            SetOOBTimeRsp rsp = new SetOOBTimeRsp();
            try
            {
                if (null != strMessage && strMessage.Trim().Length > 0)
                {
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(strMessage);
                    XmlNode root = document.DocumentElement;
                    foreach (XmlNode item in root.ChildNodes)
                    {
                        switch (item.Name)
                        {
                            case "Status":
                                rsp.status = (SetOOBTimeRspStatus)Enum.Parse(typeof(SetOOBTimeRspStatus), item.InnerText);
                                break;

                            case "Time":
                                rsp.time = item.InnerText;
                                break;

                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return rsp;

        }
    }
    #endregion

    #region K700 Preset Definitions
    /// <summary>
    /// Summary of the presets held by the meter: the reply status, limits read from attributes of
    /// the Presets element, and an ID and name pair for each Preset element.
    /// </summary>
    public struct K700PresetLst
    {
        public K700PresetStatus presetStatus;

        public int MaxPresetNum;
        public int CurrentPresetNum;
        public int MaxNameLength;
        public List<K700PresetPair> PresetPairLst;

        /// <summary>
        /// Reads the root's Status child first; the rest is read only when that status is not
        /// FeatureNotSupported, and in that case PresetPairLst stays null and the three counts stay
        /// zero. There is no blank-input check, but every exception is caught, so a bad string, a
        /// missing Status child or a missing attribute returns the struct filled up to that point.
        /// </summary>
        public static K700PresetLst FromXml(string strContent)
        {
            K700PresetLst lst = new K700PresetLst();
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(strContent);
                XmlNode root = document.DocumentElement;
                // A bare element name in SelectSingleNode matches only a direct child of root.
                XmlNode node = root.SelectSingleNode("Status");
                string s = node.InnerText;
                lst.presetStatus = (K700PresetStatus)Enum.Parse(typeof(K700PresetStatus), s);
                if (lst.presetStatus != K700PresetStatus.FeatureNotSupported)
                {
                    XmlNode presetsNode = root.SelectSingleNode("Presets");
                    // Max, NumDef and MaxNameLen attributes of Presets supply the limits;
                    // Convert.ToInt32 throws on non-numeric text, and the catch below ends parsing
                    // there.
                    lst.MaxPresetNum = Convert.ToInt32(presetsNode.Attributes["Max"].Value);
                    lst.CurrentPresetNum = Convert.ToInt32(presetsNode.Attributes["NumDef"].Value);
                    lst.MaxNameLength = Convert.ToInt32(presetsNode.Attributes["MaxNameLen"].Value);
                    // GetElementsByTagName searches the whole document at any depth, so every
                    // Preset element is collected, not only those inside Presets; CurrentPresetNum
                    // comes from NumDef and is not compared with the count found.
                    XmlNodeList list = document.GetElementsByTagName("Preset");
                    lst.PresetPairLst = new List<K700PresetPair>();
                    for (int i = 0; i < list.Count; i++)
                    {
                        XmlNode presetNode = list.Item(i);
                        K700PresetPair item;
                        // ID must parse as Int32 and Name is hex-decoded; a failure here leaves
                        // the loop through the outer catch, keeping the pairs already added.
                        item.ID = Convert.ToInt32(presetNode.Attributes["ID"].Value);
                        item.Name = K700PresetInfo.ConvertUnicodeToString(presetNode.Attributes["Name"].Value);
                        lst.PresetPairLst.Add(item);
                    }
                }
            }
            catch (Exception)
            {
            }
            return lst;
        }
    }
    /// <summary>
    /// Details of one preset, filled from a preset-detail message; string fields start empty rather
    /// than null, so settings absent from the message read as empty strings.
    /// </summary>
    public class K700PresetInfo
    {
        public K700PresetDetailStatus presetStatus;
        public double Postage = 0;
        public string ClassName = string.Empty;
        public string DestZip = string.Empty;
        public string DestZone = string.Empty;
        public string DestCountryName = string.Empty;
        public string DestCountryCode = string.Empty;
        public string AccountName = string.Empty;
        public string ADName = string.Empty;
        public string InscriptionName = string.Empty;
        public string date = string.Empty;
        public string TownCircle = string.Empty;
        public string PrintPosition = string.Empty;
        public string TextMsg = string.Empty;
        public string IndicaType = string.Empty;
        public string Weight = string.Empty;
        /// <summary>
        /// FromXml creates this list before any parsing, so an instance it returns has a non-null
        /// list even when parsing fails.
        /// </summary>
        public List<K700FeeNamePair> FeeList;

        public K700PresetPrintMode PrintMode;
        /// <summary>
        /// Obtains a string from its hex-encoded big-endian Unicode bytes.
        /// </summary>
        /// <param name="strInput">Input string</param>
		public static string ConvertUnicodeToString(string strInput)
        {
            string s = string.Empty;
            if ((null != strInput) && (strInput.Trim().Length > 0))
            {
                // Each pair of hex digits is one byte, so the input length is halved: '00410042'
                // yields bytes 00 41 00 42, which big-endian UTF-16 reads as 'A' then 'B'. Null,
                // empty or whitespace-only input returns an empty string without decoding.
                int length = strInput.Length / 2;
                byte[] bytes = new byte[length];
                int byteIndex = 0;
                for (int i = 0; i < strInput.Length; i += 2)
                {
                    // Digits are parsed base 16 (0x10) from position byteIndex*2, which stays
                    // equal to i; Convert.ToByte throws FormatException on a non-hex pair, and the
                    // exception goes to the caller.
                    bytes[byteIndex] = Convert.ToByte(strInput.Substring(byteIndex * 2, 2), 0x10);
                    byteIndex++;
                }
                s = System.Text.Encoding.BigEndianUnicode.GetString(bytes);
            }
            return s;
        }

        /// <summary>
        /// Parses one preset-detail message; settings are read only when the first Status element
        /// in the document parses to Successfully, otherwise only presetStatus is set. The first
        /// Settings element found anywhere is used, its direct children are handled by name, and
        /// other names are skipped. Every exception is swallowed, so the returned object holds the
        /// fields parsed before a failure with the rest at their initial values.
        /// </summary>
        public static K700PresetInfo FromXml(string strXmlContent, string currencySymbol)
        {
            K700PresetInfo info = new K700PresetInfo();
            info.FeeList = new List<K700FeeNamePair>();
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(strXmlContent);
                // Indexing an XmlNodeList past its end returns null, so a message with no Status
                // element skips all parsing and presetStatus keeps its default.
                XmlNode node = document.GetElementsByTagName("Status")[0];
                if (null != node)
                {
                    // Status is read through InnerXml rather than InnerText, so the element's raw
                    // markup is what Enum.Parse receives.
                    info.presetStatus = (K700PresetDetailStatus)Enum.Parse(typeof(K700PresetDetailStatus), node.InnerXml);
                    if (info.presetStatus == K700PresetDetailStatus.Successfully)
                    {
                        XmlNode settingsNode = document.GetElementsByTagName("Settings")[0];
                        if (settingsNode != null)
                        {
                            XmlNodeList childNodes = settingsNode.ChildNodes;
                            foreach (XmlNode setting in childNodes)
                            {
                                string name;
                                switch ((name = setting.Name))
                                {
                                    case "Postage":
                                    {
                                        // Every occurrence of currencySymbol is replaced with a
                                        // dot before parsing with the invariant culture; with
                                        // symbol ',' the text '1,25' becomes '1.25' and Postage
                                        // 1.25.
                                        string postageText = setting.InnerText.Replace(currencySymbol, ".");
                                        info.Postage = Convert.ToDouble(postageText, CultureInfo.InvariantCulture);
                                    }
                                    break;

                                    case "Class":
                                        // Class, Acct, Ad, Insc and the Dest Country arrive
                                        // hex-encoded and are decoded; the other text settings are
                                        // stored as sent.
                                        info.ClassName = ConvertUnicodeToString(setting.InnerText);
                                        break;

                                    case "Acct":
                                        info.AccountName = ConvertUnicodeToString(setting.InnerText);
                                        break;

                                    case "Ad":
                                        info.ADName = ConvertUnicodeToString(setting.InnerText);
                                        break;

                                    case "Insc":
                                        info.InscriptionName = ConvertUnicodeToString(setting.InnerText);
                                        break;

                                    case "Date":
                                        info.date = setting.InnerText;
                                        break;

                                    case "TownCircle":
                                        info.TownCircle = setting.InnerText;
                                        break;

                                    case "PrintMode":
                                        // Enum.Parse throws on PrintMode text it cannot match, and
                                        // the outer catch then returns early with later settings
                                        // left at their initial values.
                                        info.PrintMode = (K700PresetPrintMode)Enum.Parse(typeof(K700PresetPrintMode), setting.InnerText);
                                        break;

                                    case "PrintPosition":
                                        info.PrintPosition = setting.InnerText;
                                        break;

                                    case "TextMsg":
                                        info.TextMsg = setting.InnerText;
                                        break;

                                    case "Fees":
                                        // Each child of Fees needs Name and Value child elements;
                                        // when one is absent SelectSingleNode returns null,
                                        // reading its text throws, and the outer catch stops
                                        // parsing with the fees added so far kept.
                                        foreach (XmlNode feeNode in setting.ChildNodes)
                                        {
                                            K700FeeNamePair item;
                                            item.Name = ConvertUnicodeToString(feeNode.SelectSingleNode("Name").InnerText);
                                            item.Value = feeNode.SelectSingleNode("Value").InnerText;
                                            info.FeeList.Add(item);
                                        }
                                        break;

                                    case "Dest":
                                        // Only the Zip, Zone, Country and CountryCode children of
                                        // Dest are read.
                                        foreach (XmlNode destNode in setting.ChildNodes)
                                        {
                                            switch (destNode.Name)
                                            {
                                                case "Zip":
                                                    info.DestZip = destNode.InnerText;
                                                    break;

                                                case "Zone":
                                                    info.DestZone = destNode.InnerText;
                                                    break;

                                                case "Country":
                                                    info.DestCountryName = ConvertUnicodeToString(destNode.InnerText);
                                                    break;

                                                case "CountryCode":
                                                    info.DestCountryCode = destNode.InnerText;
                                                    break;
                                            }
                                        }
                                        break;

                                    case "IndiciaType":
                                        info.IndicaType = setting.InnerText;
                                        break;

                                    case "Weight":
                                        info.Weight = setting.InnerText;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return info;
        }
    }
    #endregion  

    #region Refill Report Definition
    /// <summary>
    /// One refill entry, with date, time and amount kept as sent.
    /// </summary>
    public struct RefillRecord
    {
        public string RefillDate;
        public string RefillTime;
        public string RefillAmt;
        /// <summary>
        /// Copies Date, Time and Amt child text; other children are skipped and a null node returns
        /// null strings.
        /// </summary>
        public static RefillRecord FromXmlContent(System.Xml.XmlNode node)
        {
            RefillRecord record = new RefillRecord();
            if (null != node)
            {
                foreach (System.Xml.XmlNode item in node.ChildNodes)
                {
                    switch (item.Name)
                    {
                        case "Date":
                            record.RefillDate = item.InnerText;
                            break;

                        case "Time":
                            record.RefillTime = item.InnerText;
                            break;

                        case "Amt":
                            record.RefillAmt = item.InnerText;
                            break;
                    }
                }
            }
            return record;
        }
    }
    /// <summary>
    /// Refill report: status, the refill count as reported, the account text and one RefillRecord
    /// per child of Refills.
    /// </summary>
    public struct RefillReport
    {
        public K700RefillReportStatus status;
        public int NumRefill;
        public List<RefillRecord> RefillRecords;
        public string Account;

        /// <summary>
        /// Reads root children in document order; with no Refills element, RefillRecords stays null
        /// and NumRefill zero. Nothing is caught, so malformed XML, a Refills element without
        /// NumRefills, a non-numeric count or Status text Enum.Parse cannot match reaches the
        /// caller.
        /// </summary>
        public static RefillReport FromXmlContent(string strContent)
        {
            RefillReport report = new RefillReport();
            if (null != strContent && strContent.Trim().Length > 0)
            {
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                document.LoadXml(strContent);
                System.Xml.XmlNode root = document.DocumentElement;
                foreach (System.Xml.XmlNode item in root.ChildNodes)
                {
                    switch (item.Name)
                    {
                        case "Refills":
                            // NumRefill comes from the attribute and is not checked against the
                            // records parsed below: NumRefills='3' with two children gives
                            // NumRefill 3 and two records.
                            report.NumRefill = int.Parse(item.Attributes["NumRefills"].InnerText);
                            if (null == report.RefillRecords)
                            {
                                report.RefillRecords = new List<RefillRecord>();
                            }
                            // Every child node becomes a record, whatever its name; a child with
                            // no Date, Time or Amt children yields a record with null fields.
                            foreach (System.Xml.XmlNode node in item.ChildNodes)
                            {
                                RefillRecord record = RefillRecord.FromXmlContent(node);
                                report.RefillRecords.Add(record);
                            }
                            break;

                        case "Status":
                            report.status = (K700RefillReportStatus)Enum.Parse(typeof(K700RefillReportStatus), item.InnerText);
                            break;

                        case "Account":
                            report.Account = item.InnerText;
                            break;
                    }
                }
            }
            return report;
        }
    }
    #endregion
    #region      Definition of ProxyMessage Monitor Form


    /// <summary>
    /// Window that lists proxy message text newest first, with a button that clears it.
    /// </summary>
    public class ProxyMessages : Form
    {
        private TextBox textBoxMessages;
        private Button buttonClear;
        /// <summary>
        /// Simple thread safety.
        /// </summary>
        private delegate void safeThread(object obj);

        /// <summary>
        /// Adds a message to the textbox.
        /// </summary>
        public void AddMessage(string s)
        {
            // AddMessage may be called from any thread: Control.Invoke runs AddMessageToTextBox on
            // the thread that owns the form and blocks the caller until it finishes, and it needs
            // the form's window handle to exist.
            safeThread d = new safeThread(AddMessageToTextBox);
            this.Invoke(d, s);
        }

        /// <summary>
        /// Designer container; Dispose disposes it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
	    /// <summary>
	    /// Constructor
	    /// </summary>
        public ProxyMessages()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which sets StartPosition to Manual, so the form
            // keeps these coordinates at the screen's top-left corner.
            this.Left = 0;
            this.Top = 0;
        }

        private void AddMessageToTextBox(object s)
        {
            // Newer messages are prepended, each followed by two CRLF pairs; any exception,
            // including a cast failure for a non-string argument, is ignored.
            try
            {
                // When the combined length would pass 32765 characters, the old text is dropped
                // first: 32,000 existing characters plus a 900-character message gives 32,900, so
                // the box is cleared and then holds only the new message and its line breaks.
                if (textBoxMessages.Text.Length + ((string)s).Length > 32765)
                    textBoxMessages.Text = "";
                textBoxMessages.Text = ((string)s) + "\r\n" + "\r\n" + textBoxMessages.Text;
            }
            catch 
            { }
            
        }
        /// <summary>
        /// Click to delete the text in the textbox field.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            textBoxMessages.Text = "";
            // DoEvents processes queued window messages, such as the repaint of the cleared box,
            // before the handler returns.
            Application.DoEvents();
        }

        private void ProxyMessages_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The form is disposed as soon as it closes, so the same instance cannot be shown
            // again afterwards.
            this.Dispose();
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
	    protected override void Dispose( bool disposing )
	    {
			try
			{
			    // Designer components are released only on explicit disposal, not on the finalizer
			    // path; an exception from either dispose step is swallowed.
			    if( disposing && components != null )
			    {
					components.Dispose();
		        }
                base.Dispose(disposing);
			}
			catch (Exception)
			{}
    	}

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxyMessages));
            this.textBoxMessages = new System.Windows.Forms.TextBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxMessages
            // 
            this.textBoxMessages.BackColor = System.Drawing.Color.White;
            this.textBoxMessages.ForeColor = System.Drawing.Color.Black;
            this.textBoxMessages.Location = new System.Drawing.Point(0, 0);
            this.textBoxMessages.Multiline = true;
            this.textBoxMessages.Name = "textBoxMessages";
            this.textBoxMessages.ScrollBars = ScrollBars.Vertical;
            this.textBoxMessages.Size = new System.Drawing.Size(408, 280);
            this.textBoxMessages.TabIndex = 0;
            // 
            // buttonClear
            // 
            this.buttonClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonClear.Location = new System.Drawing.Point(168, 300);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 1;
            this.buttonClear.Text = "&Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // ProxyMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(409, 336);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.textBoxMessages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ProxyMessages";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ProxyMessages";
            this.FormClosed += new FormClosedEventHandler(ProxyMessages_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

	}
	#endregion
}
