/*
 * Static helpers shared by the meter link and the relay: switchable tagged logging appended to one
 * text file, plain string searches for XML elements, host and request-line parsing, and the proxy
 * settings file. Loading or saving that file ends in ApplyNetworkSettings, which writes
 * ProxyResources fields. For the IE setting type, it calls LoadIESettings, which takes the proxy
 * from the registry instead. Each public log method checks a ProxyResources switch first, so
 * nothing is written unless DATA_LOG_ENABLED or DEBUG_LOG_ENABLED is set.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace ELDALIA.K700.Core.Modules
{
    /// <summary>
    /// Logging, XML text, address and proxy-settings helpers of the meter link and the relay.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Serializes appends so lines written from different threads do not interleave within the
        /// file.
        /// </summary>
        private static object logLock = new object();
        /// <summary>Log of the meter link, in the program's data folder (the GUI rotates it).</summary>
        private static string logFile = Path.Combine(Path.Combine(Path.Combine(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galvato Briveto"),
            "PC Meter Connect"), "log"), "K700Messaging.txt");
        /// <summary>The network settings file (CommSettings XML), beside the program.</summary>
        private static string proxyConfigFile = Path.Combine(
            Path.GetDirectoryName(typeof(Utils).Assembly.Location), "MAProxyConfig.xml");

        #region Logging

        private static void WriteLog(string tag, string msg)
        {
            lock (logLock)
            {
                try
                {
                    // Any failure, such as a missing folder or a locked file, is swallowed so
                    // logging never throws into a caller; that line is simply lost.
                    File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + tag + ": " + msg + Environment.NewLine);
                }
                catch
                {
                }
            }
        }

        public static void LogDebugDetails(string msg)
        {
            if (ProxyResources.DEBUG_LOG_ENABLED) WriteLog("DEBUG", msg);
        }

        public static void LogDataFromFtp(string msg)
        {
            if (ProxyResources.DATA_LOG_ENABLED) WriteLog("FTP", msg);
        }

        public static void LogDataFromProxyToServer(string msg)
        {
            if (ProxyResources.DATA_LOG_ENABLED) WriteLog("PROXY->SERVER", msg);
        }

        public static void LogDataFromServer(string msg)
        {
            if (ProxyResources.DATA_LOG_ENABLED) WriteLog("SERVER->PROXY", msg);
        }

        public static void LogDataFromProxyToUsb(string msg)
        {
            if (ProxyResources.DATA_LOG_ENABLED) WriteLog("PROXY->USB", msg);
        }

        public static void LogDataFromUsb(string msg)
        {
            if (ProxyResources.DATA_LOG_ENABLED) WriteLog("USB->PROXY", msg);
        }

        public static void LogMessagning(string prefix, string src, string dst, string msg, DateTime t)
        {
            if (ProxyResources.DATA_LOG_ENABLED)
                WriteLog(prefix.Trim(), src.Trim() + " -> " + dst.Trim() + " [" + t.ToString("HH:mm:ss.fff") + "] " + msg);
        }

        #endregion

        #region XML text

        /// <summary>
        /// Inner text of the first &lt;sFilter&gt;..&lt;/sFilter&gt; in strData, or "".
        /// </summary>
        public static string ParseItemByString(string strData, string sFilter)
        {
            string result = "";
            try
            {
                string sStartTag = "<" + sFilter + ">";
                int iStartTagLen = sStartTag.Length;
                string sEndTag = "</" + sFilter + ">";
                // Trace for "<a><URL>x</URL></a>" and "URL": the end tag is at 9, the prefix is
                // "<a><URL>x", and the start tag at 3 plus 5 gives 8, so the result is "x".
                // Contains tests only the bare name, so text naming it without an end tag reaches
                // Substring(0, -1), which throws and is caught, returning "".
                if (strData.Contains(sFilter))
                {
                    int iEnd = strData.IndexOf(sEndTag);
                    int iStart = 0;
                    result = strData.Substring(0, iEnd);
                    iStart = result.IndexOf(sStartTag);
                    iStart = iStart + iStartTagLen;
                    result = result.Substring(iStart);
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Puts sValue into the first empty &lt;sTag&gt;&lt;/sTag&gt; of sTemplate, as it is (the
        /// Data element carries raw HTTP text).
        /// </summary>
        public static string WrapXml(string sTemplate, string sTag, string sValue)
        {
            string sEmpty = "<" + sTag + "></" + sTag + ">";
            int iPos = sTemplate.IndexOf(sEmpty);
            if (iPos < 0)
                return sTemplate;
            // The value goes right after the open tag, at iPos + length + 2 for the angle
            // brackets. For example, "URL" with "h" turns "<URL></URL>" into "<URL>h</URL>". A
            // filled element no longer matches, so a second call fills the next empty one. A
            // template without the empty element comes back unchanged.
            return sTemplate.Insert(iPos + sTag.Length + 2, sValue);
        }

        #endregion

        #region Addresses

        public static IPAddress GetIP(string sHost)
        {
            string sName = sHost.Trim();
            int iScheme = sName.IndexOf("://");
            if (iScheme >= 0)
                sName = sName.Substring(iScheme + 3);
            int iPath = sName.IndexOf('/');
            if (iPath >= 0)
                sName = sName.Substring(0, iPath);
            int iPort = sName.IndexOf(':');
            if (iPort >= 0)
                sName = sName.Substring(0, iPort);

            IPAddress address;
            if (IPAddress.TryParse(sName, out address))
                return address;
            // Names go through DNS and the first IPv4 address wins. A host with only IPv6
            // addresses ends in the exception below, and a failed lookup throws from Dns itself.
            foreach (IPAddress a in Dns.GetHostEntry(sName).AddressList)
            {
                if (a.AddressFamily == AddressFamily.InterNetwork)
                    return a;
            }
            throw new ApplicationException("No IPv4 address for " + sName);
        }

        public static IPAddress GetIP(string sHost, string sScheme)
        {
            string sName = sHost.Trim();
            if (sName.ToLower().StartsWith(sScheme.ToLower()))
                sName = sName.Substring(sScheme.Length);
            return GetIP(sName);
        }

        /// <summary>
        /// "POST /x HTTP/1.0" with "http://host" gives "POST http://host/x HTTP/1.0", the request
        /// line a proxy needs; "" when the line has no relative path.
        /// </summary>
        public static string GetAbsoluteUri(string sRequestLine, string sHostUrl)
        {
            string[] parts = sRequestLine.Split(' ');
            // Fewer than three space-separated parts, or a target that does not start with "/",
            // returns "" rather than a line.
            if (parts.Length < 3 || !parts[1].StartsWith("/"))
                return "";
            string sHost = sHostUrl.Trim().TrimEnd('/');
            if (!sHost.ToLower().StartsWith("http://") && !sHost.ToLower().StartsWith("https://"))
                sHost = "http://" + sHost;
            parts[1] = sHost + parts[1];
            return string.Join(" ", parts);
        }

        /// <summary>
        /// The path CreateFile opens for the meter's USB device.
        /// </summary>
        public static string FormatDeviceName(string sName)
        {
            // "K700Meter" gives \\.\K700Meter, the Win32 device namespace form that CreateFile
            // accepts.
            return @"\\.\" + sName;
        }

        public static bool IsInternetConnected()
        {
            // This only tells whether some network interface is up, not whether any server can be
            // reached.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        #endregion

        #region Proxy settings

        /// <summary>
        /// Reads Internet Explorer's proxy ("host:port", or "http=host:port;https=..;ftp=..") into
        /// the PROXY_* resources.
        /// </summary>
        public static void LoadIESettings()
        {
            IESettings ie = new IESettings();
            // This is the per-user Windows Internet Settings key; a missing key leaves ie as
            // constructed.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings");
            if (key != null)
            {
                if (Convert.ToInt32(key.GetValue("ProxyEnable", 0)) != 0)
                {
                    string sServer = Convert.ToString(key.GetValue("ProxyServer", ""));
                    foreach (string sEntry in sServer.Split(';'))
                    {
                        // An entry without "=" is one proxy for all protocols: iEq of -1 makes
                        // Substring(0) the whole entry, assigned to all three.
                        // "http=p:80;ftp=q:21" sets HTTP to "p:80" and FTP to "q:21", leaving
                        // HTTPS as constructed.
                        int iEq = sEntry.IndexOf('=');
                        string sName = iEq < 0 ? "" : sEntry.Substring(0, iEq).Trim().ToLower();
                        string sValue = sEntry.Substring(iEq + 1).Trim();
                        if (iEq < 0 || sName == "http") ie.HTTP = sValue;
                        if (iEq < 0 || sName == "https") ie.HTTPS = sValue;
                        if (iEq < 0 || sName == "ftp") ie.FTP = sValue;
                    }
                }
                key.Close();
            }
            SplitHostPort(ie.HTTP, out ProxyResources.PROXY_HTTP_IP, out ProxyResources.PROXY_HTTP_PORT);
            SplitHostPort(ie.HTTPS, out ProxyResources.PROXY_HTTPS_IP, out ProxyResources.PROXY_HTTPS_PORT);
            SplitHostPort(ie.FTP, out ProxyResources.PROXY_FTP_IP, out ProxyResources.PROXY_FTP_PORT);
        }

        private static void SplitHostPort(string sValue, out string sHost, out int iPort)
        {
            sHost = "";
            iPort = 0;
            if (string.IsNullOrEmpty(sValue))
                return;
            // LastIndexOf makes only the text after the final colon the port. "proxy:8080" gives
            // "proxy" and 8080. "proxy" or "proxy:x" keeps the whole text as the host, with port
            // 0, since a failed TryParse writes 0.
            int iColon = sValue.LastIndexOf(':');
            if (iColon < 0 || !int.TryParse(sValue.Substring(iColon + 1), out iPort))
                sHost = sValue;
            else
                sHost = sValue.Substring(0, iColon);
        }

        /// <summary>
        /// Reads the network settings file and applies it to ProxyResources; null when it can't be
        /// read.
        /// </summary>
        public static NetworkCommSettings LoadMAProxyNetworkSettings()
        {
            // A file that cannot be opened or parsed is logged, only when debug logging is on, and
            // null is returned before ProxyResources is touched, so the earlier values stay in
            // force.
            try
            {
                CommSettings settings;
                using (FileStream fs = new FileStream(proxyConfigFile, FileMode.Open, FileAccess.Read))
                {
                    settings = (CommSettings)new XmlSerializer(typeof(CommSettings)).Deserialize(fs);
                }
                ApplyNetworkSettings(settings.NetworkCommSetting);
                return settings.NetworkCommSetting;
            }
            catch (Exception ex)
            {
                LogDebugDetails("LoadMAProxyNetworkSettings: " + ex.Message);
                return null;
            }
        }

        public static bool SaveMAProxyNetworkSettings(NetworkCommSettings nwSettings)
        {
            try
            {
                // FileMode.Create replaces any existing file. The settings are applied only after
                // serializing returns, so when an exception turns this into false, ProxyResources
                // is left as it was.
                using (FileStream fs = new FileStream(proxyConfigFile, FileMode.Create, FileAccess.Write))
                {
                    new XmlSerializer(typeof(CommSettings)).Serialize(fs, new CommSettings(nwSettings));
                }
                ApplyNetworkSettings(nwSettings);
                return true;
            }
            catch (Exception ex)
            {
                LogDebugDetails("SaveMAProxyNetworkSettings: " + ex.Message);
                return false;
            }
        }

        private static void ApplyNetworkSettings(NetworkCommSettings nwSettings)
        {
            // Chunked encoding is set before the null check, so it applies even when there is no
            // proxy section.
            ProxyResources.HTTP_CHUNKED_ENCODING = nwSettings.ChunkedHttpTransferEncoding;
            WebProxySettings web = nwSettings.WebProxySetting;
            if (web == null)
                return;
            // The type and the credentials are applied for every setting type, with null becoming
            // "".
            ProxyResources.INTERNET_PROXY_TYPE = web.SettingsType;
            ProxyResources.PROXY_USER_NAME = web.UserName ?? "";
            ProxyResources.PROXY_USER_PWD = web.Password ?? "";
            // For the IE type, the registry replaces the file's protocol list, which is then not
            // read at all.
            if (web.SettingsType == (int)ProxyResources.ProxyTypes.IESettings)
            {
                LoadIESettings();
                return;
            }
            // The None type also reaches this loop, so its listed addresses are still copied.
            // Types match regardless of case, and unknown types are ignored. A repeated type keeps
            // its last entry, and unlisted types keep their earlier values.
            foreach (Protocol p in web.Protocols)
            {
                switch ((p.Type ?? "").ToUpper())
                {
                    case "HTTP": ProxyResources.PROXY_HTTP_IP = p.Address; ProxyResources.PROXY_HTTP_PORT = p.Port; break;
                    case "HTTPS": ProxyResources.PROXY_HTTPS_IP = p.Address; ProxyResources.PROXY_HTTPS_PORT = p.Port; break;
                    case "FTP": ProxyResources.PROXY_FTP_IP = p.Address; ProxyResources.PROXY_FTP_PORT = p.Port; break;
                }
            }
            // This runs after the loop, so the HTTP pair overrides any HTTPS or FTP entries the
            // file listed.
            if (web.UseHttpAddressForAll)
            {
                ProxyResources.PROXY_HTTPS_IP = ProxyResources.PROXY_FTP_IP = ProxyResources.PROXY_HTTP_IP;
                ProxyResources.PROXY_HTTPS_PORT = ProxyResources.PROXY_FTP_PORT = ProxyResources.PROXY_HTTP_PORT;
            }
        }

        #endregion
    }
}
