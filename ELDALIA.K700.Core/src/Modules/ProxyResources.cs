namespace ELDALIA.K700.Core.Modules
{
    /// <summary>
    /// Settings and protocol texts of the meter link (UsbSniffer), the data-centre relay
    /// (NetworkSniffer) and the FTP client. The proxy fields are filled from the network settings
    /// file by Utils.LoadMAProxyNetworkSettings.
    /// </summary>
    public static class ProxyResources
    {
        /// <summary>
        /// Values of WebProxySettings.SettingsType (EnumWebProxySettingType Direct, IE, Manual).
        /// </summary>
        public enum ProxyTypes
        {
            None = 0,
            IESettings = 1,
            ManualConfig = 2
        }

        // Log switches (Utils.LogDataFrom*, Utils.LogDebugDetails)
        public static bool DATA_LOG_ENABLED = false;
        public static bool DEBUG_LOG_ENABLED = false;
        /// <summary>"NA" goes to the listeners once until the next successful start.</summary>
        public static bool MeterNotActiveNotified = false;

        // Network settings
        public static int INTERNET_PROXY_TYPE = (int)ProxyTypes.None;
        public static bool HTTP_CHUNKED_ENCODING = false;
        public static string PROXY_HTTP_IP = "";
        public static int PROXY_HTTP_PORT = 0;
        public static string PROXY_HTTPS_IP = "";
        public static int PROXY_HTTPS_PORT = 0;
        public static string PROXY_FTP_IP = "";
        public static int PROXY_FTP_PORT = 0;
        public static string PROXY_USER_NAME = "";
        public static string PROXY_USER_PWD = "";
        /// <summary>Port of a direct HTTP relay connection when the URL names none.</summary>
        public static int VALUE_HOST_URL_PORT = 80;

        // Timeouts (ms, the listener poll in µs) and sizes
        public static int FTP_ACTIVE_CONN_LISTNER_POLL = 30000000;
        public static int FTP_CONTROL_CONNECTION_READ_TIMEOUT = 60000;
        public static int FTP_CONTROL_CONNECTION_WRITE_TIMEOUT = 60000;
        public static int FTP_DATA_CONNECTION_SOCKET_RECEIVE_TIMEOUT = 60000;
        public static int GEN_DELAY_MS = 100;
        public static int SOCKET_EOF_DELAY = 500;
        public static int NETWORK_SEND_RETRY = 3;
        public static int METER_HBM_TICK = 1000;
        public static int METER_DATA_MAX_SIZE = 1000;
        public const int USB_MAX_BUFFER_SIZE = 1024;
        public static int USB_BUFFER_SIZE_DIVIDER = 64;

        // Meter device and protocol
        public static string USB_DEVICE_NAME = "K700Meter";
        public const string CMD_REPORT_METER_INFO = "<PcHostToMeterMsg><Cmd>ReportMeterInfo</Cmd></PcHostToMeterMsg>";
        public const string TAG_HOST_URL = "URL";
        public const string TAG_DATA = "Data";
        public const string TAG_STATUS = "Status";
        /// <summary>The meter asks for a connection to its URL: &lt;Cmd&gt;ProxyConnect&lt;/Cmd&gt;&lt;URL&gt;..</summary>
        public const string TAG_PROXY_CONNECT = "<Cmd>ProxyConnect</Cmd>";
        /// <summary>The meter sends HTTP text to its URL: &lt;Cmd&gt;SendData&lt;/Cmd&gt;&lt;URL&gt;..&lt;Data&gt;..</summary>
        public const string TAG_SEND_DATA = "<Cmd>SendData</Cmd>";
        public const string TAG_PROXY_CONNECTION_STATUS = "ProxyConnectionStatus";
        public const string METER_XML_WRAPPER_PROXY_CONNECTED = "<PcHostToMeterMsg><Cmd>ProxyConnectionStatus</Cmd><URL></URL><Status></Status><Desc></Desc></PcHostToMeterMsg>";
        public const string METER_XML_WRAPPER_DATA_RECIEVED = "<PcHostToMeterMsg><Cmd>DataReceived</Cmd><URL></URL><Data></Data></PcHostToMeterMsg>";
        public static readonly int METER_XML_WRAPPER_LENGTH = METER_XML_WRAPPER_DATA_RECIEVED.Length;
        public const string VALUE_PROXY_CONNECTED = "0";
        public const string VALUE_PROXY_CONNECTION_ERROR = "1";
        public const string VALUE_PROXY_DISCONNECTED = "2";
        public const string PROXY_CONNECTION_OPEN_DESC = "Connection opened";
        public const string PROXY_CONNECTION_ERROR_DESC = "Connection failed";
        public const string PROXY_CONNECTION_CLOSE_DESC = "Connection closed";
    }
}
