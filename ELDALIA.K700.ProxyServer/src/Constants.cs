/*
 * Holds the string constants for the XML messages exchanged between the PC host and the meter. It
 * defines command names, ready-made request templates, response command names, element tags,
 * source labels, and meter and scale status codes. The templates embed the Cmd names defined above
 * them, and four of them carry a placeholder token that matches a CONST_ key at the end of the
 * class.
 */
using System;

namespace ELDALIA.K700.ProxyServer
{
    /// <summary>
    /// Has only const members, so they are compile-time values used through the type name and no
    /// instance is needed.
    /// </summary>
    class Constants
    {
        /************************************************************
        * for PcHost IPC
        ************************************************************/
        // Report Commands
        public const string RPT_METER_STAUTS = "ReportStatus";
        public const string RPT_METER_INFO = "ReportMeterInfo";
        public const string RPT_METER_SCALE_STATUS = "ReportScaleStatus";
        public const string RPT_METER_DATE = "ReportDate";
        public const string RPT_METER_MAX_WEIGHT = "ReportMaxWeight";

        //Do Commands
        public const string METER_SCALE_RESET = "ScaleReset";
        public const string METER_SET_POSTAGE = "SetPostage";
        public const string METER_SET_DATE = "SetDate";
        public const string IS_PROXY_SERVER_BUSY = "IsProxyServerBusy";
        public const string CMD_CAPTURE_PROXY = "CaptureProxyServer";
        public const string UI_MAILSTATION = "mailstationAssistant";

        /// <summary>
        /// Equals the Cmd text inside XML_DO_CAPTURE_METER_CONTROLL, just as REMOTE_KEY_PRESS
        /// equals the Cmd inside XML_DO_REMOTE_KEY_PRESS.
        /// </summary>
        public const string CAPTURE_METER_CONTROLL = "MeterCapture";
        public const string REMOTE_KEY_PRESS = "RemoteKeyPress";

        /// <summary>
        /// CT and KC each occur once, case-sensitively, in their templates, so a plain string
        /// replace hits only the element value; for example, replacing CT with CONST_CAPTURE_VALUE
        /// gives &lt;Capture&gt;1&lt;/Capture&gt;.
        /// </summary>
        public const string XML_DO_CAPTURE_METER_CONTROLL = "<PcHostToMeterMsg><Cmd>MeterCapture</Cmd><Capture>CT</Capture></PcHostToMeterMsg>";
        public const string XML_DO_REMOTE_KEY_PRESS = "<PcHostToMeterMsg><Cmd>RemoteKeyPress</Cmd><KeyCode>KC</KeyCode></PcHostToMeterMsg>";
        public const string CMD_IS_ANY_UI_ACTIVE = "IsAnyActiveUI";
        public const string CMD_RELEASE_PROXY = "ReleaseProxyServer";



        // Report Commands XML
        public const string XML_RPT_METER_STAUTS = "<PcHostToMeterMsg><Cmd>ReportStatus</Cmd></PcHostToMeterMsg>";
        public const string XML_RPT_METER_INFO = "<PcHostToMeterMsg><Cmd>ReportMeterInfo</Cmd></PcHostToMeterMsg>";
        public const string XML_RPT_METER_SCALE_STATUS = "<PcHostToMeterMsg><Cmd>ReportScaleStatus</Cmd></PcHostToMeterMsg>";
        public const string XML_RPT_METER_DATE = "<PcHostToMeterMsg><Cmd>ReportDate</Cmd></PcHostToMeterMsg>";
        public const string XML_RPT_METER_MAX_WEIGHT = "<PcHostToMeterMsg><Cmd>ReportMaxWeight</Cmd></PcHostToMeterMsg>";
        // Do Commands XML
        public const string XML_DO_METER_SCALE_RESET = "<PcHostToMeterMsg><Cmd>ScaleReset</Cmd></PcHostToMeterMsg>";
        /// <summary>
        /// AMT and DT appear nowhere else in these templates (SetDate and Amount do not contain
        /// them case-sensitively), so replacing the token with a value fills only the Amount or
        /// Date element.
        /// </summary>
        public const string XML_DO_METER_SET_POSTAGE = "<PcHostToMeterMsg><Cmd>SetPostage</Cmd><Amount>AMT</Amount></PcHostToMeterMsg>";
        public const string XML_DO_METER_SET_DATE = "<PcHostToMeterMsg><Cmd>SetDate</Cmd><Date>DT</Date></PcHostToMeterMsg>";

        // Response Commands XML
        public const string METER_STAUTS = "MeterStatus";
        public const string METER_INFO = "MeterInfo";
        public const string SCALE_STAUTS = "ScaleStatus";
        public const string SCALE_RESET_RSP = "ScaleResetRsp";
        public const string SET_DATE_RSP = "SetDateRsp";
        public const string SET_POSTAGE_RSP = "SetPostageRsp";
        public const string ENABLE_KEYBOARD = "EnableKeyboard";
        public const string DIABLE_KEYBOARD = "DisableKeyboard";
        public const string PROXY_GENERAL = "ProxyGeneral";

        // XML Tags
        public const string TAG_CMD = "Cmd";
        public const string TAG_STATUS = "Status";
        public const string TAG_ERROR_CODE = "ErrCode";
        public const string TAG_DESCRIPTION = "Desc";
        public const string TAG_DESCENDING_REG = "DescReg";
        public const string TAG_PRINTED_DATE = "PrintedDate";
        public const string TAG_POSTAGE_AMOUNT = "PostageAmt";
        /// <summary>
        /// Two-letter values, kept distinct from the numeric status codes below.
        /// </summary>
        public const string METER_ALIVE = "AA";
        public const string METER_NOT_ALIVE = "NA";
        public const string SRC_PROXY_SERVER = "ProxyServer";
        public const string SRC_USPS_SA = "Shipping Assistant";

        public const string SRC_METER = "Meter";
        public const string SRC_PROXY = "Proxy";
        public const string TAG_WARNING = "Warning";
        public const string TAG_UIC_SW_VERSION = "UicSwVersion";
        public const string TAG_METER_SERIAL_NO = "MeterSerialNumber";
        public const string TAG_METER_PCN = "MeterPcn";
        public const string TAG_WEIGHT = "CurWeight";
        public const string TAG_MAX_WEIGHT = "MaxWeight";
        public const string TAG_UNIT = "Unit";
               

        /*** Meter Errors ***/
        //Single Error code encoding for meter status
        public const string STAT_METER_IDLE = "0001";
        public const string STAT_METER_BUSY = "0002";
        /// <summary>
        /// At 1999, this is the only listed status code that is not below STAT_METER_OOB_START when
        /// parsed as a number.
        /// </summary>
        public const string STAT_METER_BUSY1 = "1999";
        public const string STAT_METER_LOCKED = "0003";
        public const string STAT_METER_REFILL_IN_PROGRESS = "0004";
        public const string STAT_METER_CHECKING_BALANCE = "0005";
        public const string STAT_METER_CHECKING_UPDATES = "0006";
        public const string STAT_METER_DWONLOADING_UPDATES = "0007";
        public const string STAT_METER_INSTALLING_UPDATES = "0008";
        public const string STAT_METER_ERROR_1 = "0200";
        public const string STAT_METER_ERROR_2 = "0210";
        public const string STAT_METER_ERROR_3 = "0220";

        public const string STAT_METER_WARNING = "0300";
        /// <summary>
        /// An int rather than a string, so comparing a status code against it needs a numeric parse
        /// first; for example, "1999" parses to 1999, which is at or above 1000.
        /// </summary>
        public const int STAT_METER_OOB_START = 1000;

        /*** Scale Status Code ***/
        public const string STAT_NO_PLATFORM = "0";
        public const string STAT_ZERO_WEIGHT = "1";
        public const string STAT_STABLE_WEIGHT = "2";
        public const string STAT_PLATFORM_IN_MOTION = "3";
        public const string STAT_OVER_WEIGHT = "4";
        public const string STAT_UNDER_WEIGHT = "5";     
        public const string STAT_PLATFORM_ERROR = "6";

        /*** Keys to the XML Command Input ***/
        public const string CONST_AMOUNT = "AMT";
        public const string CONST_DATE = "DT";
        public const string CONST_CAPTURE = "CT";
        public const string CONST_KEY_CODE = "KC";
        /// <summary>
        /// The only values defined here for the CT slot: "1" for capture and "0" for release.
        /// </summary>
        public const string CONST_CAPTURE_VALUE = "1";
        public const string CONST_RELEASE_VALUE = "0";

        
    }
}
