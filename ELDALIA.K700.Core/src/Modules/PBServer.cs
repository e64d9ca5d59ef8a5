using System;
using System.IO;
using System.Net;
using System.Text;

namespace ELDALIA.K700.Core.Modules
{
    /// <summary>
    /// One data-centre service checked by the connection test: a request to URL + URI (a POST of
    /// PostData when there is one), through the HTTP proxy when ProxyEnabled, that succeeds when
    /// the reply holds Expect. ProxyAuthenticationRequired tells whether the proxy refused it for
    /// want of a sign-in.
    /// </summary>
    public class PBServer
    {
        private string url;
        private string errorCode;

        public string URI = "";
        public string Expect = "";
        public string PostData = "";
        public bool ProxyEnabled = false;
        public string ProxyHTTPIP = "";
        public int ProxyHTTPPort = 0;
        public string ProxyUserName = "";
        public string ProxyPassword = "";
        public bool ProxyAuthenticationRequired = false;

        public PBServer(string url, string errorCode)
        {
            this.url = url;
            this.errorCode = errorCode;
        }

        public bool ExecuteServerRequest()
        {
            string sUrl = url.EndsWith("/") ? url + URI : url + "/" + URI;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl);
                request.Timeout = ProxyResources.FTP_CONTROL_CONNECTION_READ_TIMEOUT;
                request.Proxy = null;
                if (ProxyEnabled)
                {
                    WebProxy proxy = new WebProxy(ProxyHTTPIP, ProxyHTTPPort);
                    if (ProxyUserName.Trim().Length > 0)
                        proxy.Credentials = new NetworkCredential(ProxyUserName, ProxyPassword);
                    request.Proxy = proxy;
                }
                if (PostData.Length > 0)
                {
                    byte[] body = Encoding.ASCII.GetBytes(PostData);
                    request.Method = "POST";
                    request.ContentType = "text/xml";
                    request.ContentLength = body.Length;
                    using (Stream s = request.GetRequestStream())
                        s.Write(body, 0, body.Length);
                }
                string sReply;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    sReply = reader.ReadToEnd();
                Utils.LogDataFromServer(sUrl + ": " + sReply);
                if (sReply.Contains(Expect))
                    return true;
                Utils.LogDebugDetails(errorCode + ": " + sUrl + " did not answer " + Expect);
            }
            catch (Exception ex)
            {
                HttpWebResponse refusal = ex is WebException ? ((WebException)ex).Response as HttpWebResponse : null;
                // A proxy asks for a sign-in with 407; tinyproxy refuses a wrong name or password with 401.
                ProxyAuthenticationRequired = refusal != null && (refusal.StatusCode == HttpStatusCode.ProxyAuthenticationRequired
                    || (ProxyEnabled && refusal.StatusCode == HttpStatusCode.Unauthorized));
                Utils.LogDebugDetails(errorCode + ": " + sUrl + ": " + ex.Message);
            }
            return false;
        }
    }

    /// <summary>
    /// Values of WebProxySettings.SettingsType as the program names them.
    /// </summary>
    public static class ProxySettingsType
    {
        public const int None = 0;
        public const int UseIESettings = 1;
        public const int UseManualSettings = 2;
    }
}
