using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ELDALIA.K700.Core.Modules;

namespace ELDALIA.K700.Core.DataServer
{
    /// <summary>
    /// All state is kept per instance: one current server in m_oServer and one set of
    /// chunk-buffering fields, shared by the send methods and the callbacks that run on pool
    /// threads. The control's only visible output is its background colour.
    /// </summary>
    public class NetworkSniffer : UserControl
    {
        /// <summary>
        /// Recreated by ConnectHost before each BeginConnect and set in ConnectCallback's finally
        /// block, so the wait in ConnectHost ends whether the connect succeeded or threw.
        /// </summary>
        private ManualResetEvent m_connectedSignal;
        /// <summary>
        /// Replaced with a fresh unsignalled event at the start of every Send, and set in the
        /// finally blocks of both SendCallback and SendCallbackForSendRetry.
        /// </summary>
        private ManualResetEvent m_sentSignal;
        private ManualResetEvent m_recievedSignal;
        /// <summary>
        /// Reset before each HTTPS request starts and waited on by WriteHttpsRequest.
        /// GetResponseCallback sets it in its finally block, and GetRequestStreamCallback sets it
        /// when it fails, because no response callback follows a failed stream request.
        /// </summary>
        private ManualResetEvent m_httpsSentSignal = new ManualResetEvent(false);
        private ManualResetEvent m_usbWriteSignal = new ManualResetEvent(false);
        private ManualResetEvent m_usbWriteAsyncSignal = new ManualResetEvent(false);
        private ManualResetEvent m_usbReadSignal = new ManualResetEvent(false);
                                
        /// <summary>
        /// Byte count that EndSend reported for the first send of a message; Send compares it with
        /// BytesSent to choose between success, retry or error.
        /// </summary>
        private int m_iBytesSent;
        /// <summary>
        /// Text most recently built from the socket for the meter: firstSignonRsp followed by the
        /// packet just read. ReviseSignonResponse reads it and rewrites it in place.
        /// </summary>
        private string m_socResponse;
        /// <summary>
        /// Character count of the last reply, copied into BytesRecieved of the current server.
        /// </summary>
        private int m_iBytesRcvd;
        /// <summary>
        /// Current server entry, set by AddServer on every connect command. WriteHttpsRequest and
        /// the callbacks use it without a null test, so they rely on a connect command having come
        /// first.
        /// </summary>
        private ProxyServer m_oServer;
        /// <summary>
        /// Holds one ProxyServer per host string: AddServer returns an existing entry with the same
        /// HostAddress rather than adding a second one, and Disconnect removes the current entry.
        /// </summary>
        private ProxyServerRegistry m_oProxyRegistry = new ProxyServerRegistry();
        private ManualResetEvent m_dlaChunkSignal = new ManualResetEvent(false);

        /// <summary>
        /// Start of a sign-on response whose closing tag has not yet arrived.
        /// OnDataReceivedCallback puts it in front of the next packet and clears it once the
        /// closing tag is seen; it is empty when nothing is pending.
        /// </summary>
        private String firstSignonRsp = String.Empty;
        /// <summary>
        /// Raised synchronously with every payload meant for the meter: server replies, connect
        /// status XML, locally made 100 Continue lines and closed-connection messages.
        /// </summary>
        public event ProxyEventHandler NetworkReadNotifyEvent;
        /// <summary>
        /// Raised from a thread-pool item by NetworkException for each reported failure.
        /// </summary>
        public event ProxyExceptionHandler NetworkExceptionNotifyEvent;

        /// <summary>
        /// Bytes that EndSend reported for the most recent retry send.
        /// </summary>
        private Int32 m_iBytesSentForSendRetry;
        /// <summary>
        /// Bytes still unsent before the current retry. It starts as BytesSent minus m_iBytesSent
        /// and falls by each retry's count.
        /// </summary>
        private Int32 m_iBytesInBufferForSendRetry;
        /// <summary>
        /// Offset into the send buffer where the next retry begins. It starts at m_iBytesSent and
        /// grows by each retry's count.
        /// </summary>
        private Int32 m_iBytesSentSuccessfully;

        /// <summary>
        /// Builds a whole SendData message for an HTTPS request whose body arrived shorter than its
        /// Content-Length. It holds the Cmd element, then URL and Data with the first packet, then
        /// later packets, then a closing Data tag, and goes back to the bare Cmd element after each
        /// use.
        /// </summary>
        private StringBuilder HTTPS_sbChunk = new StringBuilder("<Cmd>SendData</Cmd>");
        private bool HTTPS_bSend = true;
        /// <summary>
        /// URL copied from the first packet of a buffered HTTPS request.
        /// </summary>
        private string HTTPS_cmdHostName = String.Empty;

        /// <summary>
        /// One mapping recorded by ReviseSignonResponse: the real https URL from a sign-on response
        /// and the http placeholder host that replaced it in the text sent to the meter.
        /// ProcessSentData uses it to turn the placeholder back into the real URL.
        /// </summary>
        public struct HTTPSInfo
        {
            public string OriginalHttpsPageURL;
            public string RevisedHttpServerURL;
        };

        /// <summary>
        /// Rebuilt from scratch on each complete sign-on response; the entry at index i-1 belongs
        /// to placeholder number i.
        /// </summary>
        private List<HTTPSInfo> HTTPSList;
        /// <summary>
        /// Content-Length declared by a buffered HTTPS request; 0 when nothing is buffered.
        /// </summary>
        private int HTTPS_ContentLengthValue = 0;
        /// <summary>
        /// Body characters gathered so far for that request; the message goes out once this equals
        /// HTTPS_ContentLengthValue.
        /// </summary>
        private int HTTPS_DataLength = 0;
        /// <summary>
        /// NonChunked is true while the rest of a Content-Length body is awaited, and Chunked is
        /// true while CompileChunkedMessages collects a chunked body. Both false means no HTTPS
        /// request is being buffered.
        /// </summary>
        private bool HTTPS_ChunkBuffering_NonChunked = false;
        private bool HTTPS_ChunkBuffering_Chunked = false;

        /// <summary>
        /// True from a chunked header until the terminating zero-length chunk has been collected.
        /// </summary>
        private bool ChunkBuffering = false;
        /// <summary>
        /// True when the next packet is expected to hold only a hexadecimal chunk size.
        /// </summary>
        private bool chunkLength = false;
        /// <summary>
        /// Toggles while the collected content is split into lines, so lines alternate between
        /// chunk data and chunk sizes.
        /// </summary>
        private bool chunkLengthInside = false;
        /// <summary>
        /// Last chunk size parsed; it must be above zero before content is collected.
        /// </summary>
        private int NextChunkLength = 0;
        /// <summary>
        /// Sum of all chunk sizes, written in place of the "~~" marker as the Content-Length value.
        /// </summary>
        private int chunkBufferLength = 0;
        /// <summary>
        /// The rebuilt non-chunked message: Cmd, URL and Data with the rewritten header, then the
        /// chunk data without its size lines.
        /// </summary>
        private StringBuilder sbChunk = new StringBuilder("<Cmd>SendData</Cmd>");
        /// <summary>
        /// Raw packets received after the first chunk size, kept until they end with the zero-chunk
        /// terminator.
        /// </summary>
        private StringBuilder sbContent = new StringBuilder();
        private string cmdHostName = "";
        /// <summary>
        /// Return value of CompileChunkedMessages: false while a chunked body is being collected,
        /// true once it is complete or after an error reset.
        /// </summary>
        private bool bSend = true;

        /// <summary>
        /// Designer container. InitializeComponent adds nothing to it, so it stays null and Dispose
        /// only passes on to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public NetworkSniffer()
        {
            InitializeComponent();
            // The list starts empty, so no packet URL is mapped back until a sign-on response with
            // https URLs has been rewritten.
            HTTPSList = new List<HTTPSInfo>();
        }

        #region HTTPS

        /// <summary>
        /// Process The Send Data to server according to need.
        /// For example : For HTTPS, the from device url and the real server url is not the same, need do some replace
        /// </summary>
        /// <param name="sDataToSent">from_device_HTTPS_url or  from_devcie_HTTP_url</param>
        public void ProcessSentData(string sDataToSent)
        {
            // Reads the host URL from the packet. Every packet from the meter enters here, and the
            // resolved host decides between the HTTPS and socket paths.
            string host = "";
            host = Utils.ParseItemByString(sDataToSent, ProxyResources.TAG_HOST_URL);
            foreach (HTTPSInfo item in HTTPSList)
            {
                if (item.RevisedHttpServerURL.Trim().ToLower().Equals(host.Trim().ToLower()))
                {
                    host = item.OriginalHttpsPageURL;
                    string tempLog = "Get the revised URL, and use the correct URL which is saved in the memory.";
                    Utils.LogDataFromProxyToServer(tempLog);
                    break;
                }
            }

            // Only the resolved host picks the path. The packet itself goes on unchanged, so the
            // socket path still sees the URL the meter sent, while the HTTPS path gets the real
            // URL as a separate argument.
            if (host.ToLower().Trim().StartsWith("https://"))
            {
                WriteHttpsRequest(sDataToSent, host);
            }
            else
            {
                WriteSocThread(sDataToSent);
            }
        }

        /// <summary>
        /// Handles one HTTPS packet. A connect command only registers the server and answers the
        /// meter; a data packet may be held back for buffering; a complete one becomes an
        /// HttpWebRequest to hostAddress, and the call waits until the response callback has handed
        /// the reply to the meter.
        /// </summary>
        private void WriteHttpsRequest(string sDataToSent, string hostAddress)
        {
            // This local hides the field of the same name that CompileChunkedMessages uses.
            bool bSend = false;
            string host = "";
            try
            {
                host = hostAddress;
                // 1. Check the proxy connect command, if yes, send connect 200 OK to meter and return.
                if (sDataToSent.Contains(ProxyResources.TAG_PROXY_CONNECT))
                {
                   
                    this.BackColor = System.Drawing.Color.GreenYellow;

                    string sDataFromServer = "";
                    string sStatus = ProxyResources.VALUE_PROXY_CONNECTED;
                    
                    // The registry entry is keyed by the URL written in the packet, which may be a
                    // placeholder, while the request below goes to the mapped hostAddress.
                    string hostUrl = Utils.ParseItemByString(sDataToSent, ProxyResources.TAG_HOST_URL);

                    m_oServer = AddServer(hostUrl);

                    //Try to test the connection with https server
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12; 
                    // Creating the request opens no connection. The status reported to the meter
                    // depends only on whether an object came back; a malformed URL throws into the
                    // catch instead.
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);
                    string tempLog = "HTTPS Connection Request at : " +  host;
                    Utils.LogDataFromProxyToServer(tempLog);
                    
                    sDataFromServer = ProxyResources.METER_XML_WRAPPER_PROXY_CONNECTED;
                    // The URL is added only when the template contains the host tag after its
                    // first character (IndexOf above 0).
                    if (sDataFromServer.IndexOf(ProxyResources.TAG_HOST_URL) > 0)
                    {
                        sDataFromServer = Utils.WrapXml(sDataFromServer, "URL", hostUrl);
                    }
                    
                    if (request != null)
                    {
                        sDataFromServer = Utils.WrapXml(sDataFromServer, "Status", ProxyResources.VALUE_PROXY_CONNECTED);
                        sDataFromServer = Utils.WrapXml(sDataFromServer, "Desc", ProxyResources.PROXY_CONNECTION_OPEN_DESC);
                    }
                    else
                    {
                        sDataFromServer = Utils.WrapXml(sDataFromServer, "Status", ProxyResources.VALUE_PROXY_CONNECTION_ERROR);
                        sDataFromServer = Utils.WrapXml(sDataFromServer, "Desc", ProxyResources.PROXY_CONNECTION_ERROR_DESC);
                    }

                    // Delivered on the calling thread before this method returns; a connect
                    // command causes no server traffic.
                    ProxyEventArgs evt = new ProxyEventArgs(true, sDataFromServer, "NW", "");
                    NetworkReadNotifyEvent(evt);
                }
                else
                {
                    // 3. Check it is https data or static image,styles or js data.
                    //    If it is https data, save and send back 100 continue, Ignore other data.
                    //
                    bool bResponse100Continue = false;
                    // If it is chunked data
                    bSend = CompileChunkedMessages_HTTPS(ref sDataToSent, ref bResponse100Continue);
                    // CompileChunkedMessages_HTTPS may have replaced sDataToSent with a
                    // reassembled message. False means the packet was absorbed into a buffer.
                    // bResponse100Continue is true only when the chunked path has just started
                    // buffering; the meter is then given a locally built 100 Continue so that it
                    // goes on with the body.
                    if (bSend)
                    {
                        bSend = true;
                    }
                    else
                    {
                        bSend = false;
                        if(bResponse100Continue)
                        {
                            Thread.Sleep(ProxyResources.GEN_DELAY_MS);
                            string continueReply = "HTTP/1.1 100 Continue\r\n\r\n";
                            ProxyEventArgs evt2 = new ProxyEventArgs(true, continueReply, "NW", "");
                            NetworkReadNotifyEvent(evt2);
                            bResponse100Continue = false;
                        }
                    }

                    // 4. If the packet need send to server, start send...
                    if (bSend)
                    {
                        // If it is the first time, connect to server, and send data
                        ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                        // Assigning the callback through ServicePointManager applies it to every
                        // later request in the process, and it accepts only certificates with no
                        // policy errors. The protocol set is process-wide as well.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12; 
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host);

                        string tempLog = "HTTPS Connection Request at : " + host;
                        Utils.LogDataFromProxyToServer(tempLog);

                        string proxyIP = string.Empty;
                        int proxyPort = 0;

                        Utils.LogDebugDetails("***** Using http download ******");

                        // Only IESettings, after reloading its values, and ManualConfig supply a
                        // proxy. Any other type leaves proxyIP empty, so the request keeps its
                        // default proxy.
                        switch (ProxyResources.INTERNET_PROXY_TYPE)
                        {
                            case (int)ProxyResources.ProxyTypes.IESettings:
                                Utils.LoadIESettings();
                                proxyIP = ProxyResources.PROXY_HTTPS_IP;
                                proxyPort = ProxyResources.PROXY_HTTPS_PORT;
                                break;
                            case (int)ProxyResources.ProxyTypes.ManualConfig:
                                proxyIP = ProxyResources.PROXY_HTTPS_IP;
                                proxyPort = ProxyResources.PROXY_HTTPS_PORT;
                                break;
                        }
                        if (proxyIP.Trim().Length > 0)
                        {
                            // Construct the proxy
                            Utils.LogDebugDetails(string.Format("***** https proxy server:{0},Port:{1} ******", proxyIP, proxyPort));
                            WebProxy httpProxy = new WebProxy(proxyIP, proxyPort);
                            // Credentials are attached only when a user name is configured.
                            if (ProxyResources.PROXY_USER_NAME.Trim().Length > 0)
                                httpProxy.Credentials = new NetworkCredential(ProxyResources.PROXY_USER_NAME, ProxyResources.PROXY_USER_PWD);

                            request.Proxy = httpProxy;
                        }
                        // Both timeouts use the same configured value, in the milliseconds
                        // HttpWebRequest expects.
                        request.Timeout = ProxyResources.FTP_CONTROL_CONNECTION_READ_TIMEOUT;
                        request.ReadWriteTimeout = ProxyResources.FTP_CONTROL_CONNECTION_READ_TIMEOUT;
                        // Expect100Continue is set on the ServicePoint, which the framework shares
                        // among requests to the same host, so the setting also reaches other
                        // requests there. An Expect header line below switches it on regardless of
                        // this choice.
                        if (!ProxyResources.HTTP_CHUNKED_ENCODING)
                        {
                            request.ServicePoint.Expect100Continue = false;
                        }
                        else
                        {
                            request.ServicePoint.Expect100Continue = true;
                        }

                        // The Data element holds the raw HTTP message, split at blank lines.
                        // Example: "POST /u HTTP/1.1\r\nContent-Type: text/xml\r\n\r\n<a/>" gives
                        // the header "POST /u HTTP/1.1\r\nContent-Type: text/xml" and the body
                        // "<a/>". A single piece counts as a header only if it holds "Expect:
                        // 100-continue"; otherwise it is treated as the whole body with no header.
                        string httpHeader = Utils.ParseItemByString(sDataToSent, ProxyResources.TAG_DATA);
                        string httpData = string.Empty;
                        string realHttpData = string.Empty;

                        string[] seperator = { "\r\n\r\n" };
                        string[] headerAndContent = httpHeader.Split(seperator,StringSplitOptions.RemoveEmptyEntries);

                        if (headerAndContent.Length == 1)
                        {
                            if (httpHeader.Contains("Expect: 100-continue"))
                            {
                                httpData = httpHeader;
                                realHttpData = string.Empty;
                                request.Method = "POST";
                            }
                            else
                            {
                                httpData = string.Empty;
                                realHttpData = httpHeader;
                            }
                        }
                        else if (headerAndContent.Length == 2)
                        {
                            httpData = headerAndContent[0];
                            realHttpData = headerAndContent[1];
                        }

                        // POST is the default method; a request line found in the header below
                        // overrides it.
                        request.Method = "POST";
                        
                        // Header parsing is skipped when no header was found, leaving only the
                        // defaults set above.
                        if (!httpData.Equals(string.Empty))
                        {
                            // Prepare the http header, construct the httpHeaderWebRequest
                            string[] lines = httpData.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                            // A line without a colon is taken as the request line: the version
                            // comes from its ending and the method from its first word, so "GET /a
                            // HTTP/1.0" gives Method GET and version 1.0. A request line that
                            // holds a colon, such as one with an absolute URL, is not recognised
                            // here.
                            foreach (string line in lines)
                            {
                                if (!line.Contains(":"))
                                {
                                    if (line.Trim().ToUpper().EndsWith("HTTP/1.1"))
                                        request.ProtocolVersion = HttpVersion.Version11;

                                    else if(line.Trim().ToUpper().EndsWith("HTTP/1.0"))
                                        request.ProtocolVersion = HttpVersion.Version10;

                                    string[] lineMethod = line.Split(' ');
                                    request.Method = lineMethod[0];

                                }
                                //   Date: date
                                //   Host: host:port
                                //   Keep-Alive: keep-alive
                                //   Content-Length: content-length
                                //   Content-Type: content-type
                                //   Accept: accept 
                                //   Expect: expect
                                //   User-Agent: user-agent
                                //   Referer: referer
                                //   If-Modified-Since:  if-modified-since
                                //   Range: range 
                                //   Connection: keep-alive or close
                                //   Transfer-Encoding: chunked
                                //   Digest: Auth
                                string[] headerLine = line.Split(':');
                                // Only lines that split into exactly two parts are applied. A
                                // header whose value contains its own colon, such as "Host:
                                // h:8080" or a date with a time, is dropped without notice.
                                if (headerLine.Length == 2)
                                {
                                    switch (headerLine[0].Trim().ToLower())
                                    {
                                        // Date and Host are not copied; HttpWebRequest sets Host
                                        // from the request URL itself.
                                        case "date":
                                            break;
                                        case "host":
                                            break;
                                        case "accept":
                                            request.Accept = headerLine[1].Trim();
                                            break;
                                        // Any value other than keep-alive, in any letter case,
                                        // turns KeepAlive off, which makes GetResponseCallback
                                        // close the meter's connection after the reply.
                                        case "connection":
                                            if (headerLine[1].Trim().ToLower().Equals("keep-alive"))
                                                request.KeepAlive = true;
                                            else
                                                request.KeepAlive = false;
                                            break;
                                        // A value that does not parse is logged and the header is
                                        // left out; the request continues.
                                        case "content-length":
                                            try
                                            {
                                                request.ContentLength = Int64.Parse(headerLine[1].Trim());
                                            }
                                            catch (Exception exc)
                                            {
                                                string tempLogHeader = "WriteHttpsRequest: The current HTTP Package is " + httpHeader +
                                                    "\r\nCan not parse content-length value. The error message is " + exc.Message;
                                                Utils.LogDataFromProxyToServer(tempLogHeader);
                                            }
                                            break;
                                        case "content-type":
                                            request.ContentType = headerLine[1].Trim();
                                            break;

                                        //For sure if the request have 'Expect' in the header, this means the request have data,
                                        //then we need to add 'Expect' the the web request
                                        case "expect":
                                             request.ServicePoint.Expect100Continue = true;
                                            break;

                                        case "if-modified-since":
                                            try
                                            {
                                                request.IfModifiedSince = DateTime.Parse(headerLine[1].Trim());
                                            }
                                            catch (Exception exc)
                                            {
                                                string tempLogHeader = "WriteHttpsRequest: The current HTTP Package is " + httpHeader +
                                                    "\r\nCan not parse content-length value. The error message is " + exc.Message;
                                                Utils.LogDataFromProxyToServer(tempLogHeader);
                                            }
                                            break;
                                        // Int32.Parse needs the value to be a bare integer;
                                        // anything else is logged and the header is left out.
                                        case "range":
                                            try
                                            {
                                                request.AddRange(Int32.Parse(headerLine[1].Trim()));
                                            }
                                            catch (Exception exc)
                                            {
                                                string tempLogHeader = "WriteHttpsRequest: The current HTTP Package is " + httpHeader +
                                                    "\r\nCan not parse content-length value. The error message is " + exc.Message;
                                                Utils.LogDataFromProxyToServer(tempLogHeader);
                                            }
                                            break;
                                        case "referer":
                                            request.Referer = headerLine[1].Trim();
                                            break;
                                        // Any Transfer-Encoding value turns on chunked sending.
                                        case "transfer-encoding":
                                            request.SendChunked = true;
                                            break;
                                        case "user-agent":
                                            request.UserAgent = headerLine[1].Trim();
                                            break;
                                        // The remaining headers go in as "name: value" lines. A
                                        // restricted header that HttpWebRequest refuses here
                                        // throws, which ends this request in the outer catch with
                                        // an error sent to the meter.
                                        default:
                                            request.Headers.Add(line.Trim());
                                            break;
                                    }
                                }
                            }
                        }
                        // The order matters. The event is reset before BeginGetRequestStream, so a
                        // callback that finishes quickly cannot set it before the reset. The body
                        // is stored on m_oServer first because GetRequestStreamCallback reads it
                        // from there.
                        m_httpsSentSignal.Reset();
                        m_oServer.DataToSend = realHttpData;
                        request.BeginGetRequestStream(new AsyncCallback(GetRequestStreamCallback), request);

                        // The caller then blocks until the response callback, or a failing stream
                        // callback, sets m_httpsSentSignal.
                        this.BackColor = System.Drawing.Color.GreenYellow;

                        // Wait for the current request to complete before we process the next one.
                        m_httpsSentSignal.WaitOne();
                        
                    }

                                    
                }
         
           }
            catch (Exception exc)
            {
                // Any failure in this method reaches the meter as a connection-error message,
                // which also disconnects, and reaches listeners through
                // NetworkExceptionNotifyEvent. Both run as separate pool items and may run at the
                // same time.
                string strErrMsg = "WriteHttpsRequest: <@@>WriteHttpsRequest</@@>";
                ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ",
                        strErrMsg + exc.Message + "," + exc.StackTrace);

                ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
            }
            

        }

        // The following method is invoked by the RemoteCertificateValidationDelegate.
        // Only certificates that passed the standard validation are accepted.
        public bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {

            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Second step of an HTTPS exchange: writes the stored body, then starts the response read
        /// that ends in GetResponseCallback.
        /// </summary>
        private void GetRequestStreamCallback(IAsyncResult asynchronousResult)
        {
            Stream postStream = null;
            Byte[] byteArray = null;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12; 
                HttpWebRequest request = (HttpWebRequest)asynchronousResult.AsyncState;

                // End the stream request operation
                 postStream = request.EndGetRequestStream(asynchronousResult);
                // The body is encoded as ASCII, so any character outside that range goes out as a
                // question mark, and the byte count equals the string length.
                string SendingMessage = m_oServer.DataToSend;
                byteArray = Encoding.ASCII.GetBytes(SendingMessage);
                

                postStream.Write(byteArray,0, SendingMessage.Length);
                Utils.LogDataFromProxyToServer(SendingMessage);

                // Once this call succeeds, setting m_httpsSentSignal is left to
                // GetResponseCallback.
                request.BeginGetResponse(new AsyncCallback(GetResponseCallback), request);
            }
            catch (Exception exc)
            {

                string strErrMsg = "GetRequestStreamCallback: <@@>GetRequestStreamCallback</@@>";
                ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ",
                        strErrMsg + exc.Message + "," + exc.StackTrace);

                ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
                // No response callback follows a failure here, so the waiting WriteHttpsRequest is
                // released from this catch.
                m_httpsSentSignal.Set();
            }
            finally
            {
                // The request stream is closed in finally on both paths; HttpWebRequest needs it
                // closed before the response can complete.
                if (postStream != null)
                    postStream.Close();
                byteArray = null;
            }
            
        }

        /// <summary>
        /// Final step of an HTTPS exchange: rebuilds a raw HTTP reply from the response object,
        /// gives it to the meter, and always releases WriteHttpsRequest.
        /// </summary>
        private void GetResponseCallback(IAsyncResult asynchronousResult)
        {
            // Assign the response object of 'HttpWebRequest' to a 'HttpWebResponse' variable.
            HttpWebResponse response = null;
            Stream streamResponse = null;
            StreamReader streamRead = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)asynchronousResult.AsyncState;
                // EndGetResponse throws a WebException for error status codes such as 404 or 500,
                // so such replies reach the meter as a connection-error message rather than as the
                // server's text.
                response = (HttpWebResponse)request.EndGetResponse(asynchronousResult);
                streamResponse = response.GetResponseStream();
                streamRead = new StreamReader(streamResponse);

                // ReadToEnd collects the whole body before anything is passed on, so a reply
                // reaches the meter as one message.
                string responseString = streamRead.ReadToEnd();

                //Assign the incoming data to member data in a member data of m_oServer object
                m_oServer.BytesRecieved = 0;
                // Cleared first so that an empty body leaves no stale reply on the server entry.
                m_oServer.DataRecieved = "";

                // An empty body sends nothing to the meter.
                if (responseString.Length > 0)
                {
                    // Create the StatusLine
                    string requestString = "";
                    // Status line example: version 1.1, status 200 and description "OK" produce
                    // "HTTP/1.1 200 OK". The headers are trimmed, and a single blank line
                    // separates them from the body.
                    requestString = "HTTP/" + response.ProtocolVersion.ToString() +
                                    " " + Convert.ToInt32(response.StatusCode) +
                                    " " + response.StatusDescription;

                    // Create the response header.
                    // Part : Status Line + Header + CRLF + Message body
                    // The message body read from the server is appended at the end of the response.

                    responseString = requestString + "\r\n" +
                                     response.Headers.ToString().Trim() + "\r\n\r\n" +
                                     responseString;

                    //Assign the incoming data to member data in a member data of m_oServer object
                    m_iBytesRcvd = responseString.Length;
                    // The count is in characters of the rebuilt text, not in bytes received.
                    m_oServer.BytesRecieved = m_iBytesRcvd;
                    m_oServer.DataRecieved = responseString;

                    Thread.Sleep(ProxyResources.GEN_DELAY_MS);

                    //Following format is the format send from XML LibPBP : 
                    //     XMLTag + XMLData
                    //     Len:<XMLTag><Cmd>SendData</Cmd><Data> <Packet Data> </Data></XMLTag>
                    //     Len:<XMLTag><Cmd>SendData</Cmd><Data>HTTP Header <CRLF> CRLF <Message body></Data></XMLTag>
                    //     <Data tag> + @@ Data Command Sent send from Sprint-K700 + Received command from Server @@ + </Data Tag >

                    ProxyEventArgs evt = new ProxyEventArgs(true, responseString, "NW", "");
                    NetworkReadNotifyEvent(evt);

                    Utils.LogDataFromServer(responseString);
                }

                // If Server not set keep alive, close socket connection and send EOF message to meter.
                if (!request.KeepAlive)
                {   
                    // The flag checked is the request's own KeepAlive, set from the meter's
                    // Connection header (true unless that header says otherwise), not a header
                    // from the server. When it is false the meter is told the connection closed,
                    // which also runs Disconnect.
                    SendConnectionClosedMessage(ProxyResources.VALUE_PROXY_DISCONNECTED, ProxyResources.PROXY_CONNECTION_CLOSE_DESC);
                }

            }
            catch (Exception exc)
            {
                string strErrMsg = "GetRequestStreamCallback: <@@>GetRequestStreamCallback</@@>";
                ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ",
                        strErrMsg + exc.Message + "," + exc.StackTrace);

                ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
            }
            finally
            {
                if (streamResponse != null)
                    streamResponse.Close();

                if (streamRead != null)
                    streamRead.Close();

                if (response != null)
                    response.Close();

                // Set in finally so the waiting caller is released whether or not the reply was
                // delivered.
                m_httpsSentSignal.Set();
            }

        }

        #endregion

        #region HTTP
        #region SYNCRONOUS

        /// <summary>
        /// Write data from meter into server socket
        /// </summary>
        /// <param name="sDataToSent">Data, which is come from meter</param>
        private void WriteSocThread(string sDataToSent)
        {
            
                // Socket path for one packet. A connect command opens the TCP connection, reports
                // its status to the meter and starts the receive loop. Other packets are written
                // only while the server is connected, possibly after chunk reassembly.
                try
                {
                    // An empty packet is ignored.
                    if (sDataToSent != "")
                    {
                        //Check the proxy connect command, if yes, send connect 200 OK to meter
                        if (sDataToSent.Contains(ProxyResources.TAG_PROXY_CONNECT))
                        {
                            // ConnectToServer leaves the status XML in m_oServer.DataRecieved, and
                            // that is what the meter is sent on success. On failure the connect
                            // steps report through their own error notifications and the receive
                            // loop is not started.
                            bool bRet = ConnectToServer(sDataToSent);                            
                            if (bRet)
                            {
                                this.BackColor = System.Drawing.Color.GreenYellow;
                                // After connect to server, send connection succeed message backto Meter and start to listen on client incoming data
                                ProxyEventArgs evt = new ProxyEventArgs(true, m_oServer.DataRecieved, "NW", "");
                                NetworkReadNotifyEvent(evt);

                                // Reading starts on a pool thread, and only after the meter has
                                // the connect reply.
                                ThreadPool.QueueUserWorkItem(new WaitCallback(ReceiveSocThread), m_oServer);
                            }  
                         
                        }
                        else if ((m_oServer != null) && (m_oServer.IsConnected))
                        {
                            // Data for a server that is not connected is dropped silently. With
                            // HTTP_CHUNKED_ENCODING off, chunked bodies are first rebuilt into a
                            // Content-Length message and packets are held back meanwhile; with it
                            // on, each packet goes out as received.
                            if (!ProxyResources.HTTP_CHUNKED_ENCODING)
                            {
                                bool bResponse100Continue = false;
                                bool bSend = CompileChunkedMessages(ref sDataToSent, ref bResponse100Continue);
                                if (bSend)
                                    Send(sDataToSent);
                                else
                                {
                                    if (bResponse100Continue)
                                    {
                                        // The 100 Continue is sent only for the packet that
                                        // started chunk collection, so the meter goes on with the
                                        // body.
                                        Thread.Sleep(ProxyResources.GEN_DELAY_MS);
                                        string continueReply = "HTTP/1.1 100 Continue\r\n\r\n";
                                        ProxyEventArgs evt = new ProxyEventArgs(true, continueReply, "NW", "");
                                        NetworkReadNotifyEvent(evt);
                                        bResponse100Continue = false;
                                    }
                                }
                            }
                            else
                            {
                                Send(sDataToSent);
                            }                            
                        }

                    }
                }
                catch (Exception exc)
                {
                string strErrMsg = "Socket:WriteSocThread: <@@>SocWrtSoc</@@>";
                ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ",
                        strErrMsg + exc.Message + "," + exc.StackTrace);

                ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
            }
        }


        /// <summary>
        /// Send data to server socket
        /// </summary>
        /// <param name="sSerReq">data set from meter</param>
        /// <returns>status of the operation</returns>
        private bool Send(string sSerReq)
        {
            // Writes one request to the connected socket and waits for EndSend; a short send is
            // resent from the first unsent byte. It returns true only when all bytes left. Every
            // error path queues error notifications and returns false, and a missing or
            // disconnected server returns false with no notice.
            string strErrMsg = "";
            bool bRet = false;
            int iRetry=0;
            try
            {
                if ((m_oServer != null) && (m_oServer.IsConnected))
                {
                    m_iBytesSent = 0;
                    m_sentSignal = new ManualResetEvent(false);
                    Socket client = m_oServer.SocClient; //handler

                    string sUIReqData = "";
                    // Only the Data element goes to the server; the URL is used only to fix Host
                    // headers.
                    sUIReqData = Utils.ParseItemByString(sSerReq, ProxyResources.TAG_DATA);

                    #region Update the server URL if its having the HOST:127.0.0.1 with actual URL
                    string hostUrl = Utils.ParseItemByString(sSerReq, ProxyResources.TAG_HOST_URL);
                    string tmpHostUrl = hostUrl;
                    //Remove http:// or  https:// from URL prefix
                    if (hostUrl.ToLower().Trim().StartsWith("http://"))
                        hostUrl = hostUrl.Replace("http://", "");
                    if (hostUrl.ToLower().Trim().StartsWith("https://"))
                        hostUrl = hostUrl.Replace("https://", "");

                    //If Host: 127.0.0.1 exist, changed to the actual host
                    if (sUIReqData.Contains("Host: 127.0.0.1"))
                        sUIReqData = sUIReqData.Replace("Host: 127.0.0.1", "Host: " + hostUrl);

                    //sometimes POST...HTTP/1.0 appears without Host e.g GMT101 software download
                    if (sUIReqData.Contains("POST") && sUIReqData.Contains("HTTP/1.0") && !sUIReqData.Contains("Host: "))
                        sUIReqData = sUIReqData.Insert(sUIReqData.LastIndexOf("HTTP/1.0") + 8, "\r\nHost: " + hostUrl);
                    
                    #endregion
                    
                    int j = 0;
                    //Check weteher Using proxy connection [Depending on the config.xml]
                    if (ProxyResources.INTERNET_PROXY_TYPE > 0)
                    {
                        // Any proxy type above zero rewrites POST requests for the proxy; other
                        // methods keep their text.
                        bool bValidHeader = false;
                        string srivalHeader = "";
                        string outputUri = "";
                        if (sUIReqData.Contains("POST"))
                        {
                            string[] seperator = { "\r\n" };
                            string[] HTTPpacket = sUIReqData.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                            if (HTTPpacket.Length >= 0)
                                srivalHeader = HTTPpacket[0];
                            bValidHeader = true;
                        }
                        // GetAbsoluteUri builds the proxy form of the request line from the
                        // packet's first line and the full URL. The original line is replaced with
                        // it only when both are non-empty.
                        outputUri = Utils.GetAbsoluteUri(srivalHeader, tmpHostUrl);

                        if (outputUri.Length > 0)
                            j = outputUri.Length;

                        if (srivalHeader != "" && outputUri != "")
                            sUIReqData = sUIReqData.Replace(srivalHeader, outputUri);

                        string sProxyAuth = ProxyResources.PROXY_USER_NAME.Trim() + ":" + ProxyResources.PROXY_USER_PWD.Trim();
                        // The Basic credential is the Base64 of "user:password" in ASCII.
                        // Inserting at j + 1 relies on the request line coming first and ending in
                        // "\r\n": the text goes between its "\r" and "\n", so "LINE\r\nHost..."
                        // becomes "LINE\r\nProxy-Authorization: Basic X\r\nHost...".
                        if (sProxyAuth != "" & bValidHeader)
                        {
                            byte[] encbuff = System.Text.Encoding.ASCII.GetBytes(sProxyAuth);
                            sProxyAuth = Convert.ToBase64String(encbuff);
                            StringBuilder sbData = new StringBuilder(sUIReqData);
                            string ToInsert = "\nProxy-Authorization: Basic " + sProxyAuth + "\r";
                            sbData.Insert(j + 1, ToInsert);
                            sUIReqData = sbData.ToString();
                        }

                    }
                    // Convert the string data to byte data using ASCII encoding.
                    byte[] byteData = Encoding.ASCII.GetBytes(sUIReqData);

                    // BytesSent records the intended length, and EndSend's count is compared with
                    // it after the wait.
                    m_oServer.BytesSent = byteData.Length;

                    // Begin sending the data to the remote device.
                    if (client != null)
                    {
                        client.BeginSend(byteData, 0, byteData.Length, 0,
                            new AsyncCallback(SendCallback), client);
                    }
                    else
                    {
                        throw new Exception("The connection was closed");
                    }

                    // Check the socket status and wait for the current 
                    // request to complete before we process the next one.
                    m_sentSignal.WaitOne();

                    // The wait ends whether EndSend succeeded or threw, since SendCallback sets
                    // the event in its finally block.
                    if (client == null)
                    {
                        throw new Exception("The connection was closed");
                    }

                    //If bytes sent successfully, return true, otherwise return false.
                    if (m_oServer.BytesSent == m_iBytesSent)
                    {
                        // The logged text hides the proxy credential.
                        bRet = true;
                        Utils.LogDataFromProxyToServer(MaskProxyAuthorization(sUIReqData));
                    }
                    else if (m_oServer.BytesSent > m_iBytesSent)
                    {
                        // Retry example: 1000 bytes are intended and 600 were sent, so retry 1
                        // sends from offset 600 with 400 outstanding. If it reports 150, the loop
                        // goes on and retry 2 sends 250 from offset 750. A retry that sends
                        // everything outstanding ends with success.
                        Utils.LogDataFromProxyToServer("Not send the whole message, need re-send...Retry start....The whole message length is " + m_oServer.BytesSent.ToString() + ".");

                        
                        do
                        {
                            iRetry += 1;
                            // The counter is checked before sending, so at most NETWORK_SEND_RETRY
                            // minus one retry sends are made.
                            if (iRetry >= ProxyResources.NETWORK_SEND_RETRY)
                            {
                                break;
                            }

                            // In the first retry, get the bytes which has been sent successfully in the last time. Initial value is equal to the m_iBytesSent(client.EndSend return value)
                            // In other time, m_iBytesSentSuccessfully should be += in every retry.
                            if (iRetry == 1)
                            {
                                m_iBytesSentSuccessfully = m_iBytesSent;
                                m_iBytesInBufferForSendRetry = m_oServer.BytesSent - m_iBytesSent;
                            }
                            else
                            {
                                m_iBytesSentSuccessfully += m_iBytesSentForSendRetry;
                                m_iBytesInBufferForSendRetry -= m_iBytesSentForSendRetry;
                            }

                            Utils.LogDataFromProxyToServer("NetworkSniffer Send - Retry No: " + iRetry.ToString() + ". In the last time, " + m_iBytesSentSuccessfully.ToString() + " bytes have been sent successfully.");

                            // Check  before retry send.
                            if (client != null)
                            {
                                client.BeginSend(byteData, m_iBytesSentSuccessfully, m_iBytesInBufferForSendRetry, 0,
                                    new AsyncCallback(SendCallbackForSendRetry), client);
                            }
                            else
                            {
                                throw new Exception("The connection was closed");
                            }

                            // Wait all data sent successfully or socket error.
                            m_sentSignal.WaitOne();

                            // Check status
                            if (client == null)
                            {
                                throw new Exception("The connection was closed");
                            }

                            //If bytes sent successfully, return true, otherwise return false.
                            if (m_iBytesInBufferForSendRetry == m_iBytesSentForSendRetry)
                            {
                                bRet = true;
                                strErrMsg = string.Empty;
                                Utils.LogDataFromProxyToServer("After retry No: " + iRetry.ToString() + ", send successfully.\n\r" + MaskProxyAuthorization(sUIReqData));
                                break;
                            }

                        } while (m_iBytesInBufferForSendRetry > m_iBytesSentForSendRetry);

                        // Running out of retries, or a retry that reported more bytes than were
                        // outstanding, ends as an error message for the meter.
                        if (iRetry >= ProxyResources.NETWORK_SEND_RETRY)
                        {
                            strErrMsg = "NetworkException:Send: UI Error Code:10054: Socket Error Code: <@@> </@@>: Error Message: after re-send " + iRetry.ToString() + " times, still can not send the whole message.";
                        }
                        else if (!bRet)
                        {
                            strErrMsg = "NetworkException:Send: UI Error Code:10054: Socket Error Code: <@@> </@@>: Error Message: Number of message sent is bigger than size of original message.";
                        }
                    }
                    else
                    {
                        // Reached when EndSend reported more bytes than BytesSent.
                        strErrMsg = "NetworkException:Send: UI Error Code:10054: Socket Error Code: <@@> </@@>: Error Message: Number of message sent is bigger than size of original message.";
                    }
                }
            }
            catch (SocketException soce)
            {
                strErrMsg = "NetworkException:Send: UI Error Code:10054: Socket Error  Code: <@@>" + soce.ErrorCode.ToString() + "</@@>: Error Message:" + soce.Message;
            }
            catch (Exception exc)
            {
                strErrMsg = "NetworkSniffer:Send: <@@>NetSnfSend</@@>" + exc.Message;
            }
            finally
            {
                // Every error recorded above is reported here, so each failure queues the same
                // pair of notifications and returns false.
                if (strErrMsg != "")
                {
                    ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ", strErrMsg);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
                    bRet = false;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Hide the proxy credentials before the request is written to the log
        /// </summary>
        /// <param name="data">request data</param>
        /// <returns>request data without the proxy credentials</returns>
        private static string MaskProxyAuthorization(string data)
        {
            // Null or empty input is returned as is. Otherwise every "Proxy-Authorization: Basic"
            // value up to the line end is replaced, so "Proxy-Authorization: Basic abc123\r\n"
            // becomes "Proxy-Authorization: Basic ****\r\n".
            if (string.IsNullOrEmpty(data))
                return data;
            return System.Text.RegularExpressions.Regex.Replace(data, "Proxy-Authorization: Basic [^\\r\\n]*", "Proxy-Authorization: Basic ****");
        }

        /// <summary>
        /// Asynchronous callback function
        /// </summary>
        /// <param name="ar"></param>
        private void SendCallback(IAsyncResult ar)
        {
            // Completes the first send of a message. A socket error is reported here and leaves
            // m_iBytesSent at the 0 that Send set, so for a non-empty message Send treats it as a
            // partial send and retries.
            try
            {
                Socket client = (Socket)ar.AsyncState;
                if (client != null)
                {
                    m_iBytesSent = client.EndSend(ar);
                }
            }
            catch (SocketException soce)
            {
                string strErrMsg = "NetworkException:SendCallback: UI Error Code: 10054: " +
                        "Socket Error Code:<@@>" + soce.ErrorCode.ToString() + "</@@>: Error Message" + soce.Message;
                ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ", strErrMsg);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
            }
            finally
            {
                // Set in finally so Send's wait always ends.
                m_sentSignal.Set();
            }
        }


        /// <summary>
        /// Asynchronous callback function
        /// </summary>
        /// <param name="ar"></param>
        private void SendCallbackForSendRetry(IAsyncResult ar)
        {
            // Completes one retry send. On a socket error, m_iBytesSentForSendRetry keeps its
            // previous value.
            try
            {
                Socket client = (Socket)ar.AsyncState;
                if (client != null)
                {
                    m_iBytesSentForSendRetry = client.EndSend(ar);
                }
            }
            catch (SocketException soce)
            {
                string strErrMsg = "NetworkException:SendCallbackForSendRetry: UI Error Code: 10054: " +
                        "Socket Error Code:<@@>" + soce.ErrorCode.ToString() + "</@@>: Error Message" + soce.Message;
                ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ", strErrMsg);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
            }
            finally
            {
                m_sentSignal.Set();
            }
        }

        /// <summary>
        /// Connect to server
        /// </summary>
        /// <param name="sSerReq">Data from meter of HTTP Connect request</param>
        /// <returns>connection status</returns>
        private bool ConnectToServer(string sSerReq)
        {
            // Handles a connect command for the socket path. It registers or reuses the server
            // entry, opens the socket, leaves status XML for the meter in DataRecieved, and
            // returns ConnectHost's result.
            bool bRet = false;
            string sDataFromServer = "";
            try
            {
                string sStatus = ProxyResources.VALUE_PROXY_CONNECTED;
                string hostAddress = Utils.ParseItemByString(sSerReq, ProxyResources.TAG_HOST_URL);

                m_oServer = AddServer(hostAddress);
                bRet = ConnectHost(hostAddress);
                sDataFromServer = ProxyResources.METER_XML_WRAPPER_PROXY_CONNECTED;
                // The URL is inserted only if the template holds the host tag after its first
                // character.
                if (sDataFromServer.IndexOf(ProxyResources.TAG_HOST_URL) > 0)
                {
                    sDataFromServer = Utils.WrapXml(sDataFromServer, "URL", hostAddress);
                }
                // The status follows IsConnected, which ConnectHost has just set from its own
                // result.
                if (m_oServer.IsConnected)
                {
                    sDataFromServer = Utils.WrapXml(sDataFromServer, "Status", ProxyResources.VALUE_PROXY_CONNECTED);
                    sDataFromServer = Utils.WrapXml(sDataFromServer, "Desc", ProxyResources.PROXY_CONNECTION_OPEN_DESC);
                }
                else
                {
                    sDataFromServer = Utils.WrapXml(sDataFromServer, "Status", ProxyResources.VALUE_PROXY_CONNECTION_ERROR);
                    sDataFromServer = Utils.WrapXml(sDataFromServer, "Desc", ProxyResources.PROXY_CONNECTION_ERROR_DESC);
                }
                m_oServer.DataRecieved = sDataFromServer;
            }
            catch (Exception exc)
            {
                string strErrMsg = "NetworkSniffer:ConnectToServer: <@@>NetSnfConToSv</@@>";
                ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ", strErrMsg + exc.Message);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
                bRet = false;
            }
            return bRet;
        }


        
        /// <summary>
        /// Connect to host
        /// </summary>
        /// <param name="sHostAddress">host name or host URL</param>
        /// <returns>connection status</returns>
        public bool ConnectHost(string sHostAddress)
        {
            // Opens the TCP connection for the current server, through a configured proxy when one
            // applies, and records the outcome in m_oServer.IsConnected and SocClient. It blocks
            // until ConnectCallback has finished.
            bool bRet = false;
            string strErrMsg = "";
            try
            {
                Socket socket = null;
                int iPort = 0;
                switch (ProxyResources.INTERNET_PROXY_TYPE)
                {
                    //Direct connection(no proxy)
                    case (int)ProxyResources.ProxyTypes.None:
                        iPort = m_oServer.PortNumber;
                        break;
                    //Use proxy settings from IE
                    case (int)ProxyResources.ProxyTypes.IESettings:
                        Utils.LoadIESettings();
                        if(sHostAddress.ToLower().Trim().StartsWith("http://"))
                        {
                            sHostAddress = ProxyResources.PROXY_HTTP_IP;
                            iPort = ProxyResources.PROXY_HTTP_PORT;
                        }
                        if (sHostAddress.ToLower().Trim().StartsWith("https://"))
                        {
                            sHostAddress = ProxyResources.PROXY_HTTPS_IP;
                            iPort = ProxyResources.PROXY_HTTPS_PORT;
                        }
                        if (sHostAddress.ToLower().Trim().StartsWith("ftp://"))
                        {
                            sHostAddress = ProxyResources.PROXY_FTP_IP;
                            iPort = ProxyResources.PROXY_FTP_PORT;
                        }
                        break;
                    //Proxy Connection manual configuration
                    case (int)ProxyResources.ProxyTypes.ManualConfig:
                        if(sHostAddress.ToLower().Trim().StartsWith("http://"))
                        {
                            sHostAddress = ProxyResources.PROXY_HTTP_IP;
                            iPort = ProxyResources.PROXY_HTTP_PORT;
                        }
                        if (sHostAddress.ToLower().Trim().StartsWith("https://"))
                        {
                            sHostAddress = ProxyResources.PROXY_HTTPS_IP;
                            iPort = ProxyResources.PROXY_HTTPS_PORT;
                        }
                        if (sHostAddress.ToLower().Trim().StartsWith("ftp://"))
                        {
                            sHostAddress = ProxyResources.PROXY_FTP_IP;
                            iPort = ProxyResources.PROXY_FTP_PORT;
                        }
                        break;
                    // No specific proxy connections
                    default:
                        iPort = m_oServer.PortNumber;
                        break;
                }

                // Utils.GetIP turns the chosen host into the single address used for the endpoint.
                IPAddress address = Utils.GetIP(sHostAddress);

                IPEndPoint editedEndPoint = new IPEndPoint(address, iPort);

                string tempLog = "Connection Request at : " + "Host IP:" + address + " Port:" + iPort;
                Utils.LogDataFromProxyToServer(tempLog);

                // Create a TCP/IP  socket.
                socket = new Socket(AddressFamily.InterNetwork,
                    SocketType.Stream, ProtocolType.Tcp);

                // The socket is IPv4 (InterNetwork), so the address must be IPv4. The event is
                // recreated for each attempt so that an earlier set cannot end this wait early.
                m_connectedSignal = new ManualResetEvent(false);

                // Connect to the remote endpoint.
                socket.BeginConnect(editedEndPoint, new AsyncCallback(ConnectCallback), socket);
                m_connectedSignal.WaitOne();

                // Success is read from socket.Connected after the wait, because ConnectCallback
                // reports its own errors and passes nothing back.
                if (socket.Connected)
                {
                    m_oServer.SocClient = socket;
                    bRet = true;
                }
            }

            catch (SocketException soce)
            {
                strErrMsg = "NetworkException:ConnectHost: UI Error Code:10054: Socket Error Code:<@@>" +
                            soce.ErrorCode.ToString() +
                            "</@@>:Error Message" +
                            soce.Message;
            }
            
            catch (Exception exc)
            {
                strErrMsg = "NetworkSniffer:ConnectHost: <@@>NetSnfConHst</@@>" + exc.Message;
            }

            finally
            {
                if (strErrMsg != "")
                {
                    ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ", strErrMsg);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
                    bRet = false;
                }
            }
            // Runs after every outcome, so a failed attempt also marks the current server as
            // disconnected.
            m_oServer.IsConnected = bRet;
            return bRet;
        }


        /// <summary>
        /// Asynchronous callback to complete Connection
        /// </summary>
        /// <param name="ar"></param>
        private void ConnectCallback(IAsyncResult ar)
        {
            // Finishes BeginConnect. Any SocketException from EndConnect is reported from here;
            // ConnectHost only sees socket.Connected stay false.
            try
            {
                Socket client = (Socket)ar.AsyncState;

                // Complete the connection.
                client.EndConnect(ar);
            }
            catch (SocketException soce)
            {
                string strErrMsg = "#NetworkException:#ConnectCallback: UI Error Code:10054: Socket Error Code:<@@>" +
                            soce.ErrorCode.ToString() +
                            "</@@>: Error Message:" +
                            soce.Message;
                ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ", strErrMsg);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
        
            }

            finally
            {
                 m_connectedSignal.Set();
            }
        }

        /// <summary>
        /// Disconnect from server
        /// </summary>
        /// <returns>disconnection status</returns>
        public bool Disconnect()
        {
            // If the server is marked connected, closes its socket, clears the chunk state and the
            // entry's socket data, and removes the entry from the registry. The colour turns
            // orange-red either way.
            bool bRet = false;
            if ((m_oServer != null) && (m_oServer.IsConnected))
            {
                try
                {
                    // Shutdown and Close errors are ignored so the rest of the cleanup always
                    // runs.
                    m_oServer.SocClient.Shutdown(SocketShutdown.Both);
                }
                catch
                {
                }

                try
                {
                    m_oServer.SocClient.Close();
                }
                catch
                {
                }

                // Clearing the chunk state stops a half-collected request from joining a message
                // on the next connection.
                ResetChunkSettings();
                m_oServer.SocClient = null;
                m_oServer.IsConnected = false;
                m_oServer.DataRecieved = "";
                // Removal is by HostAddress. m_oServer still refers to the removed entry, and the
                // next AddServer for that host creates a new one.
                RemoveServer(m_oServer.HostAddress);
            }
            this.BackColor = System.Drawing.Color.OrangeRed;
            return bRet;
        }


        /// <summary>
        /// start a thread to receive data.
        /// </summary>
        /// <param name="proxyServer">data from meter to proxy</param>
        public void ReceiveSocThread(object proxyServer)
        {         
            // Posts one BeginReceive on the server's socket. It runs after a successful connect
            // and again from OnDataReceivedCallback after each non-empty read, so reads follow one
            // another until the server closes or an error occurs. It does nothing if the server is
            // missing or not connected.
            string sResError = "";
            try
            {
                ProxyServer proxyServer1 = (ProxyServer)proxyServer;
                if ((proxyServer1 != null) && (proxyServer1.IsConnected))
                {
                    // Create the state object.
                    SocketPacket socketPacket1 = new SocketPacket();
                    // A new SocketPacket per read means its sbData only ever holds one read's
                    // text; joining across reads happens only for sign-on responses, through
                    // firstSignonRsp.
                    socketPacket1.workSocket = proxyServer1.SocClient;
                    socketPacket1.hostAddress = proxyServer1.HostAddress;

                    m_recievedSignal = new ManualResetEvent(false);

                    if (proxyServer1.SocClient != null)
                    {
                        // Reads up to SocketPacket.bufferSize bytes into the packet's buffer; the
                        // packet comes back to OnDataReceivedCallback through AsyncState.
                        proxyServer1.SocClient.BeginReceive(socketPacket1.dataBuffer, 0, SocketPacket.bufferSize, 0,
                            new AsyncCallback(OnDataReceivedCallback), socketPacket1);
                    }
                    else
                    {
                        throw new Exception("The connection was closed");
                    }
                }
            }
            catch (SocketException soce)
            {

                sResError =  "NetworkException:ReceiveSocThread: UI Error Code10054: Socket Error Code:<@@>" +
                            soce.ErrorCode.ToString() +
                            "</@@>: Error Message: " +
                            soce.Message;
            }
            catch (Exception exc)
            {
                sResError = "NetworkSniffer:ReceiveSocThread: <@@>NetSnfRcvSocThd</@@>" + exc.Message;
            }

            finally
            {
                if (sResError != "")
                {
                    ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ", sResError);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
                }
            }
            
        }


        /// <summary>
        /// Asynchronous callback for data received from the server
        /// </summary>
        /// <param name="ar"></param>
        private void OnDataReceivedCallback(IAsyncResult ar)
        {
            // Handles one read: decodes it, joins a split sign-on response, rewrites the https
            // URLs of a complete one, forwards the text to the meter and posts the next read.
            try
            {
                // Cleared at the start so the finally block reports only errors from this call.
                m_oServer.ErrorMessage = String.Empty;
                // Retrieve the state object and the client socket 
                // from the asynchronous state object.
                SocketPacket socketPacket1 = (SocketPacket)ar.AsyncState;
                Socket handler = socketPacket1.workSocket;
                // Restores HostAddress on the shared entry from the packet that started this read.
                m_oServer.HostAddress = socketPacket1.hostAddress;

                // Data byte read in this function
                int i = 0;
                if (handler != null)
                {
                    i = handler.EndReceive(ar);
                }
                else
                {
                    throw new Exception("The connection was closed");
                }

                //Assign the incoming data to member data in a member data of m_oServer object
                m_oServer.BytesRecieved = 0;
                m_oServer.DataRecieved = "";

                // A positive count is processed and the read is posted again. Zero means the
                // server closed the connection, so SendConnectionClosedMessage disconnects and
                // tells the meter, and no further read is posted.
                if (i > 0)
                {
                    // ASCII decoding turns any byte above 127 into a question mark.
                    socketPacket1.sbData.Append(Encoding.ASCII.GetString(socketPacket1.dataBuffer, 0, i));

                    //Create the response header which is for sending back to meter
                    m_socResponse = firstSignonRsp + socketPacket1.sbData.ToString();


                    //Assign the incoming data to member data in a member data of m_oServer object
                    m_iBytesRcvd = m_socResponse.Length;
                    // m_socResponse, built just above, includes any pending sign-on start, so the
                    // counts cover both parts.
                    m_oServer.BytesRecieved = m_iBytesRcvd;
                    m_oServer.DataRecieved = m_socResponse;

                    Thread.Sleep(ProxyResources.GEN_DELAY_MS);


                    Utils.LogDataFromServer(m_socResponse);

                    //Following format is the format send from XML LibPBP : 
                    //     XMLTag + XMLData
                    //     Len:<XMLTag><Cmd>SendData</Cmd><Data> <Packet Data> </Data></XMLTag>
                    //     Len:<XMLTag><Cmd>SendData</Cmd><Data>HTTP Header <CRLF> CRLF <Message body></Data></XMLTag>
                    //     <Data tag> + @@ Data Command Sent send from Sprint-K700 + Received command from Server @@ + </Data Tag >

                    // Signonrsp might come into two or more chunk, if we wrap it into more than one XMLTag, Meter will ignore it;
                    // we need wrap all Signonrsp package to only one XMLtag.
                    // Step 1. Find out Signonrsp.
                    // Step 2. If it is complete Signonrsp xml (find the </SignonRsp>), replace https:// into http:// skip DTD.
                    //         If it is not complete, just memory the Signonrsp string and wait for the rest chunk, and combine them to a complete Signonrsp.
                    
                    //Step 1:
                    if (m_socResponse.Trim().Contains("PBXML=<SignonRsp>"))
                    {
                        // Step 2:
                        // Step 2.1: Find the </SignonRsp>?
                        // Step 2.2: Remove the DTD and replace the https:// into http://
                        if (m_socResponse.Trim().Contains("</SignonRsp>"))
                        {
                            // find out the </SignonRsp>.
                            firstSignonRsp = string.Empty;

                            // remove the DTD and replace the https:// into http://
                            // then send it to PC Meter
                            ReviseSignonResponse();

                            // Example: read one holds "PBXML=<SignonRsp>" but no closing tag, so
                            // it is kept in firstSignonRsp and nothing is sent. Read two is
                            // appended to it, the joined text contains "</SignonRsp>", and one
                            // revised message goes to the meter.
                            ProxyEventArgs evt = new ProxyEventArgs(true, m_socResponse, "NW", "");
                            NetworkReadNotifyEvent(evt);
                        }
                        else
                        {
                            //set firstsignonRsp to stroe the first signonRsp chunk, wait the next chunk arrive.
                            firstSignonRsp = m_socResponse;
                        }
                    }
                    else if (!ProxyResources.HTTP_CHUNKED_ENCODING)
                    {
                        // This branch runs in the mode where WriteSocThread rewrites chunked
                        // bodies. A SignOffRsp reply has its Keep-Alive turned into close before
                        // it reaches the meter.
                        if (m_socResponse.Contains("SignOffRsp"))
                        {
                            //This is special in case to Device's Chanl Attribute
                            m_socResponse = m_socResponse.Replace("Connection: Keep-Alive", @"Connection: close");
                        }

                        // In this mode the meter already gets a locally made 100 Continue from
                        // WriteSocThread, so a read containing the server's "HTTP/1.1 100
                        // Continue" is not forwarded. The whole read is held back, including any
                        // text after that line.
                        if (!m_socResponse.Contains("HTTP/1.1 100 Continue"))
                        {
                            ProxyEventArgs evt = new ProxyEventArgs(true, m_socResponse, "NW", "");
                            NetworkReadNotifyEvent(evt);
                        }
                    }
                    else
                    {
                        // With chunked encoding passed through, every non-sign-on read is
                        // forwarded unchanged.
                        ProxyEventArgs evt = new ProxyEventArgs(true, m_socResponse, "NW", "");
                        NetworkReadNotifyEvent(evt);
                    }


                    // Reset receive socket to wait for incomming data.
                    ReceiveSocThread(m_oServer);
                }
                else if (i == 0)
                {
                    //Receive an EOF, so send connection closed message to about notify meter
                    SendConnectionClosedMessage(ProxyResources.VALUE_PROXY_DISCONNECTED, ProxyResources.PROXY_CONNECTION_CLOSE_DESC);
                }
                else if (i < 0)
                {
                    //Receive an EOF, so send connection closed message to about notify meter
                    string tempLog = "The number of bytes from server is navigate number: " + i.ToString() + ". Send connection closed message to Meter.";
                    Utils.LogDataFromServer(tempLog);
                    ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ",
                        tempLog);

                    ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt);
                }
            }
            catch (SocketException soce)
            {
                m_oServer.ErrorMessage = "NetworkException:OnDataReceivedCallback: UI Error Code:10054: Socket Error Code: <@@>" +
                            soce.ErrorCode.ToString() +
                            "</@@>:Error Message " +
                            soce.Message;
            }
            catch (Exception exc)
            {
                m_oServer.ErrorMessage = "NetworkSniffer:OnDataReceivedCallback:" + "<@@>NetSnfDateRcvClBk</@@>" + exc.Message;
            }
            finally
            {
                // Either catch above sets ErrorMessage, and a non-empty one is reported to the
                // meter and to listeners.
                if (m_oServer.ErrorMessage != "" || m_oServer.ErrorMessage != String.Empty)
                {
                    ProxyEventArgs evt = new ProxyEventArgs(false, "", " Server ", m_oServer.ErrorMessage);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(NotifyMeterNetworkError), evt);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(NetworkException), evt); 
                }
                
            }
        }

        /// <summary>
        /// Revise the Signon Response, replace https:// to http://, replace the real https directory to proxyresources.
        /// </summary>
        private void ReviseSignonResponse()
        {
            // Rewrites each https URL in a complete sign-on response to a numbered http
            // placeholder host and records the pairs in HTTPSList. The meter then addresses
            // placeholders, and ProcessSentData maps them back. m_socResponse is replaced only
            // when something was rewritten.
            string strSignon = m_socResponse.Trim();

            string replaceSignonRsp = String.Empty;

            string https = "https://";
            string http = "http://";
            if (strSignon.Trim().Contains("PBXML=<SignonRsp>")
                && strSignon.Trim().Contains("</SignonRsp>"))
            {
                // The list is cleared on each complete sign-on, so numbering restarts at 1 and
                // older placeholders stop mapping.
                HTTPSList.Clear();
                //replace http to https:// skip the dtd.
                if (strSignon.Trim().ToLower().Contains(https))
                {
                    string[] replaceHttps = System.Text.RegularExpressions.Regex.Split(strSignon, https);
                    for (int i = 0; i < replaceHttps.Length; i++)
                    {
                        if (i == 0)
                        {
                            replaceSignonRsp = replaceHttps[0];
                        }
                        else
                        {
                            HTTPSInfo item;

                            // read the from device url, need it to recover the real https url
                            string[] cutFromDevQuote = System.Text.RegularExpressions.Regex.Split(replaceHttps[i], "\\r\\n");
                            int index = cutFromDevQuote[0].IndexOf("</");
                            string url = https + cutFromDevQuote[0].Substring(0, index);
                            item.OriginalHttpsPageURL = url;

                            // Placeholder numbers follow the order of the URLs in the text,
                            // starting at 1.
                            string replacehttp = http + "PCMCHTTPSServer" + i.ToString();
                                                       
                            item.RevisedHttpServerURL = replacehttp;

                            int index2 = replaceHttps[i].IndexOf("/");
                            string replacePage = replaceHttps[i].Remove(0, index2);

                            // The placeholder plus the kept path is appended, and the pair is then
                            // saved for ProcessSentData.
                            replaceSignonRsp = replaceSignonRsp + replacehttp + replacePage;

                            // Save all the https urls to a list, use when send data from device to server.
                            HTTPSList.Add(item);

                        }
                    }
                }
            }
            if (!replaceSignonRsp.Equals(string.Empty))
                m_socResponse = replaceSignonRsp;
        }

        /// <summary>
        /// Asynchronously notify network error
        /// </summary>
        /// <param name="obj">Error Event</param>
        private void NetworkException(Object obj)
        {
            // Runs on a pool thread and passes the error event to listeners.
            ProxyEventArgs evt = (ProxyEventArgs)obj;
            NetworkExceptionNotifyEvent(evt);
        }

        /// <summary>
        /// Notify Meter network error
        /// </summary>
        /// <param name="obj">Error Event</param>
        private void NotifyMeterNetworkError(Object obj)
        {
            // Ignores the event argument and always reports the generic connection-error status,
            // which also disconnects.
            SendConnectionClosedMessage(ProxyResources.VALUE_PROXY_CONNECTION_ERROR, ProxyResources.PROXY_CONNECTION_ERROR_DESC);
        }

        /// <summary>
        /// Send Connection Closed Message
        /// </summary>
        /// <param name="connErrCode">Proxy Connection Error code</param>
        /// <param name="connErrDesc">Proxy Connection Error code description</param>
        private void SendConnectionClosedMessage(String connErrCode, String connErrDesc)
        {
            // Builds the status XML for the meter from the template with URL, Status and Desc,
            // disconnects while ignoring errors, and raises the XML through NetworkReadNotifyEvent
            // after SOCKET_EOF_DELAY. It serves both orderly closes and errors.
            string sDataFromServer = ProxyResources.METER_XML_WRAPPER_PROXY_CONNECTED;                            
            sDataFromServer = Utils.WrapXml(sDataFromServer, "URL", m_oServer.HostAddress);
            sDataFromServer = Utils.WrapXml(sDataFromServer, "Status", connErrCode);
            sDataFromServer = Utils.WrapXml(sDataFromServer, "Desc", connErrDesc);

            try
            {
                Disconnect();
            }
            catch
            {
            }
            // m_oServer still refers to the entry that Disconnect removed from the registry, so
            // DataRecieved is set on that object.
            m_oServer.DataRecieved = sDataFromServer;

            ProxyEventArgs evt = new ProxyEventArgs(true, sDataFromServer, "NW", "");
            Thread.Sleep(ProxyResources.SOCKET_EOF_DELAY);
            NetworkReadNotifyEvent(evt);
        }


        /// <summary>
        /// Check a server is existing
        /// </summary>
        /// <param name="sHostUrl">Meter HTTP Connect hostname</param>
        /// <returns>status of existing</returns>
        private bool IsServerExist(string sHostUrl)
        {
            bool isFound = false;
            foreach (ProxyServer myServer in m_oProxyRegistry)
            {
                if (myServer.HostAddress == sHostUrl)
                {
                    isFound = true;
                    break;
                }
            }
            return isFound;
        }

        /// <summary>
        /// Check a server is existing
        /// </summary>
        /// <param name="hostHandle">Meter HTTP Connect hostname</param>
        /// <returns>status of existing</returns>
        private bool IsServerExist(int hostHandle)
        {
            bool isFound = false;
            foreach (ProxyServer myServer in m_oProxyRegistry)
            {
                if (myServer.Handle == hostHandle)
                {
                    isFound = true;
                    break;
                }
            }
            return isFound;
        }

        /// <summary>
        /// Add a server into the server list
        /// </summary>
        /// <param name="hostAddress">server url to be add to server list</param>
        /// <returns></returns>
        private ProxyServer AddServer(string hostAddress )
        {
            // Returns the registry entry whose HostAddress equals hostAddress exactly, where
            // letter case and spacing matter, or creates and registers a new one; it never returns
            // null.
            ProxyServer myServer = null;
            bool isFound = false;

            foreach (ProxyServer psRegistry in m_oProxyRegistry)
            {
                if (psRegistry.HostAddress == hostAddress)
                {
                    myServer = psRegistry;
                    isFound = true;
                    break;
                }
            }


            if (!isFound)
            {
                myServer = new ProxyServer();
                myServer.HostAddress = hostAddress;
                // A URL that names its port is connected there, as the HTTPS path does.
                Uri uri;
                if (Uri.TryCreate(hostAddress, UriKind.Absolute, out uri) && !uri.IsDefaultPort)
                    myServer.PortNumber = uri.Port;
                m_oProxyRegistry.Add(myServer);
            }
            return myServer;
        }


        /// <summary>
        /// Remove the server from proxy server registry
        /// </summary>
        /// <param name="hostHandle">the Host Handle which need to be remove</param>
        private void RemoveServer(int hostHandle)
        {
            int i = 0;
            foreach (ProxyServer myServer in m_oProxyRegistry)
            {
                if (myServer.Handle == hostHandle)
                {
                    m_oProxyRegistry.RemoveAt(i);
                    break;
                }
                i++;
            }
        }

        /// <summary>
        /// Remove the server from proxy server registry
        /// </summary>
        /// <param name="hostAddress">the Host URI which need to be remove</param>
        private void RemoveServer(string hostAddress)
        {
            // Removes the first entry with this exact HostAddress. i tracks the position, and
            // breaking straight after RemoveAt avoids enumerating a changed collection any
            // further.
            int i = 0;
            foreach (ProxyServer myServer in m_oProxyRegistry)
            {
                if (myServer.HostAddress == hostAddress)
                {
                    m_oProxyRegistry.RemoveAt(i);
                    break;
                }
                i++;
            }
        }


        /// <summary>
        /// Turns a chunked HTTP request spread over several meter packets into one Content-Length
        /// message. It returns false while collecting, leaving msgToNetwork untouched, and true
        /// with msgToNetwork replaced once the terminator arrives. A packet with no chunk activity
        /// returns the current bSend, which is true after any reset, and bResponse is set true only
        /// by the packet that starts collection.
        /// </summary>
        private bool CompileChunkedMessages(ref string msgToNetwork, ref bool bResponse)
        {
            string sDataPkt = Utils.ParseItemByString(msgToNetwork, "Data");
            bResponse = false;

            //Check buffered data exists in chunk from previous message
            try
            {
                // Expected sequence: a header packet, then a packet holding only the first chunk
                // size in hex, then content packets until the text ends in "\r\n0\r\n\r\n".
                if (ChunkBuffering)
                {
                    // Content is collected only after a size has been read and found above zero.
                    if (!chunkLength && NextChunkLength > 0)
                    {
                        sbContent.Append(sDataPkt);

                        //Identifies the end of the chunk. Only 0 after the end 
                        if (sbContent.ToString().EndsWith("\r\n0\r\n\r\n"))
                        {
                            // The collected text is split on CRLF, and the lines alternate: chunk
                            // data first, then a size, and so on. Example: a first size "1a" gives
                            // 26, then content "<26 chars>\r\n5\r\nabcde\r\n0\r\n\r\n" splits into
                            // data, "5", "abcde" and "0", for a total of 26 + 5 + 0 = 31, with the
                            // data lines joined without separators.
                            string[] seperator = { "\r\n" };
                            string[] dataLengthHexa = sbContent.ToString().Split(seperator, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < dataLengthHexa.Length; i++)
                            {
                                if (chunkLengthInside)
                                {
                                    NextChunkLength = Int32.Parse(dataLengthHexa[i], System.Globalization.NumberStyles.HexNumber);
                                    chunkBufferLength += NextChunkLength;
                                    chunkLengthInside = false;
                                }
                                else
                                {
                                    sbChunk.Append(dataLengthHexa[i]);
                                    chunkLengthInside = true;
                                }
                            }
                            sbChunk.Append("</Data>");
                            // The "~~" placed in the header is replaced by the total, giving
                            // "Content-Length: 31" in the example.
                            msgToNetwork = sbChunk.ToString();                                
                            //Replace ~~ tag with Content-Length value
                            msgToNetwork = msgToNetwork.Replace("~~", chunkBufferLength.ToString());
                            msgToNetwork = msgToNetwork.TrimEnd(new char[] { });
                            //reset vars to normal values
                            chunkLength = false;
                            // The collection fields return to their starting values, ready for the
                            // next request.
                            chunkLengthInside = false;
                            bSend = true;
                            ChunkBuffering = false;
                            chunkBufferLength = 0;
                            sbChunk = new StringBuilder("<Cmd>SendData</Cmd>");
                            sbContent = new StringBuilder();
                        }
                       
                    }

                    //Get chunk length
                    if (chunkLength)
                    {
                        // The packet after the header must be a bare hex number. Anything else
                        // throws, and the catch below resets the chunk state and forwards the
                        // packet as received.
                        NextChunkLength = Int32.Parse(sDataPkt, System.Globalization.NumberStyles.HexNumber);
                        chunkBufferLength += NextChunkLength;
                        chunkLength = false;
                        chunkLengthInside = false;
                    }
                }

                //Look for chunk and Fix Content-Length
                if (sDataPkt.IndexOf("Transfer-Encoding: chunked") > 0)
                {
                    // The header test needs the marker past position 0, which holds for any header
                    // that starts with a request line.
                    Utils.LogDataFromUsb("start to use chunk......");

                    sDataPkt = sDataPkt.Replace("Expect: 100-continue", @"Connection: Keep-Alive");

                    //as FRMFirmWare software appends CRLF after 'Connection: close' header
                    if (sDataPkt.Contains("Connection: close"))
                    {
                        // Header rewrite example: "Expect: 100-continue" has just become
                        // "Connection: Keep-Alive". If "Connection: close" was also present, it is
                        // removed and the new line becomes "Connection: close", leaving a single
                        // close header. Below, "Transfer-Encoding: chunked" becomes
                        // "Content-Length: ~~", which is filled in once the total is known.
                        sDataPkt = sDataPkt.Replace("Connection: close", @"");
                        sDataPkt = sDataPkt.Replace("Connection: Keep-Alive", @"Connection: close");
                    }
                    
                    sDataPkt = sDataPkt.Replace("Transfer-Encoding: chunked", "Content-Length: ~~");

                    cmdHostName = Utils.ParseItemByString(msgToNetwork, "URL");
                    // The header is trimmed and ended with CRLF, and the extra CRLF below adds the
                    // blank line that ends it.
                    sDataPkt = sDataPkt.Trim() + "\r\n";
                    sbChunk.Append("<URL>" + cmdHostName + "</URL>");
                    sbChunk.Append("<Data>" + sDataPkt);
                    sbChunk.Append("\r\n");
                    ChunkBuffering = true;
                    chunkLength = true;
                    bSend = false;
                    // bResponse tells the caller to send the meter a 100 Continue.
                    bResponse = true;
                }
            }
            catch (Exception exc)
            {
                // Any exception resets the chunk state, is logged, and leads to a return of true,
                // so the current packet goes out unchanged.
                chunkLength = false;
                chunkLengthInside = false;
                bSend = true;
                ChunkBuffering = false;
                chunkBufferLength = 0;
                sbChunk = new StringBuilder("<Cmd>SendData</Cmd>");
                sbContent = new StringBuilder();

                Utils.LogDataFromServer(exc.Source + ":" + exc.StackTrace
                    + ":" + (exc.InnerException != null ? exc.InnerException.StackTrace : ""));
            }
            return bSend;

        }


        /// <summary>
        /// HTTPS counterpart of the buffering. A Content-Length request whose body arrives in
        /// several packets is gathered until the body length matches, and chunked requests are
        /// handed to CompileChunkedMessages. It returns false while gathering and true when the
        /// message is whole; on error it resets and returns true so the packet is sent as received.
        /// bResponse can only become true through CompileChunkedMessages.
        /// </summary>
        private bool CompileChunkedMessages_HTTPS(ref string msgToNetwork, ref bool bResponse)
        {
            string sDataPkt = Utils.ParseItemByString(msgToNetwork, "Data");
            bResponse = false;

            //Check buffered data exists in chunk from previous message
            try
            {
                // Content-Length gathering: each later packet is appended raw and its length
                // added. Example: "Content-Length: 100" with 40 body characters in the first
                // packet waits, and a next packet of 60 brings the count to 100, so the closed
                // message is sent. A total above 100 throws and resets.
                if (HTTPS_ChunkBuffering_NonChunked && (!HTTPS_ChunkBuffering_Chunked))
                {
                    HTTPS_sbChunk.Append(sDataPkt);
                    HTTPS_DataLength += sDataPkt.Length;
                    if (HTTPS_ContentLengthValue == HTTPS_DataLength)
                    {
                        HTTPS_sbChunk.Append("</Data>");
                        msgToNetwork = HTTPS_sbChunk.ToString();
                        HTTPS_bSend = true;
                        HTTPS_ChunkBuffering_NonChunked = false;
                        HTTPS_ChunkBuffering_Chunked = false;
                        HTTPS_ContentLengthValue = 0;
                        HTTPS_DataLength = 0;
                        HTTPS_sbChunk = new StringBuilder("<Cmd>SendData</Cmd>");
                    }
                    else if (HTTPS_ContentLengthValue > HTTPS_DataLength)
                    {
                        HTTPS_ChunkBuffering_NonChunked = true;
                        HTTPS_ChunkBuffering_Chunked = false;
                        HTTPS_bSend = false;
                    }
                    else
                    {
                        throw new Exception("HTTPS: content-length value and data length are not equal.");
                    }
                }
                else if ((!HTTPS_ChunkBuffering_NonChunked) && HTTPS_ChunkBuffering_Chunked)
                {
                    // While a chunked HTTPS body is being collected, every packet goes to
                    // CompileChunkedMessages and the flags follow its result.
                    HTTPS_bSend = CompileChunkedMessages(ref msgToNetwork, ref bResponse);
                    if (HTTPS_bSend)
                    {
                        HTTPS_ChunkBuffering_NonChunked = false;
                        HTTPS_ChunkBuffering_Chunked = false;
                    }
                    else
                    {
                        HTTPS_ChunkBuffering_NonChunked = false;
                        HTTPS_ChunkBuffering_Chunked = true;
                    }
                }

                //Look for chunk and Fix Content-Length
                if (sDataPkt.IndexOf("Transfer-Encoding: chunked") > 0)
                {

                    // A new chunked header starts collection in CompileChunkedMessages.
                    HTTPS_bSend = CompileChunkedMessages(ref msgToNetwork, ref bResponse);
                    if (HTTPS_bSend)
                    {
                        HTTPS_ChunkBuffering_NonChunked = false;
                        HTTPS_ChunkBuffering_Chunked = false;
                    }
                    else
                    {
                        HTTPS_ChunkBuffering_NonChunked = false;
                        HTTPS_ChunkBuffering_Chunked = true;
                    }
                }
                else if (sDataPkt.Trim().ToLower().IndexOf("content-length:") > 0)
                {
                    // Otherwise, a header with Content-Length found past position 0 is compared
                    // with the body characters in this packet.
                    string httpHeader = String.Empty;
                    string httpData = String.Empty;
                    string[] seperator = { "\r\n\r\n" };
                    // The header is lowercased to find the "content-length:" label, and the value
                    // is the first line after it. Int32.Parse accepts the surrounding spaces, so
                    // "content-length: 100" gives 100.
                    string[] headerAndContent = sDataPkt.Split(seperator, StringSplitOptions.RemoveEmptyEntries);

                    if (headerAndContent.Length == 1)
                    {
                        httpHeader = headerAndContent[0].Trim().ToLower();
                    }
                    else if (headerAndContent.Length == 2)
                    {
                        httpHeader = headerAndContent[0].Trim().ToLower();
                        httpData = headerAndContent[1];
                    }

                    string[] headerLengthSeperator = { "content-length:" };
                    string[] tempHttpServerContentLengthValue = httpHeader.Split(headerLengthSeperator, StringSplitOptions.RemoveEmptyEntries);

                    if (tempHttpServerContentLengthValue.Length > 1)
                    {
                        string[] headerLengthValueSeperator = { "\r\n" };

                        //temp vlaue contains value split by \r\n... hence need to take first value only
                        string[] tempValue = tempHttpServerContentLengthValue[1].Split(headerLengthValueSeperator, StringSplitOptions.RemoveEmptyEntries);

                        int dataLengthFromHTTPHeader = Int32.Parse(tempValue[0]);
                        // A shorter body starts gathering, with the whole packet stored after the
                        // Data tag; a matching body is sent at once.
                        if (dataLengthFromHTTPHeader != httpData.Length)
                        {
                            Utils.LogDataFromProxyToServer("HTTPS data is using chunk but non-chunked format...So wait for the next chunk, no data sent to server");
                            HTTPS_ContentLengthValue = dataLengthFromHTTPHeader;
                            HTTPS_DataLength = httpData.Length;
                            HTTPS_cmdHostName = Utils.ParseItemByString(msgToNetwork, "URL");
                            HTTPS_sbChunk.Append("<URL>" + HTTPS_cmdHostName + "</URL>");
                            HTTPS_sbChunk.Append("<Data>" + sDataPkt);
                            HTTPS_ChunkBuffering_NonChunked = true;
                            HTTPS_ChunkBuffering_Chunked = false;
                            HTTPS_bSend = false;
                        }
                        else
                        {
                            HTTPS_ChunkBuffering_NonChunked = false;
                            HTTPS_ChunkBuffering_Chunked = false;
                            HTTPS_bSend = true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                HTTPS_bSend = true;
                HTTPS_ChunkBuffering_NonChunked = false;
                HTTPS_ChunkBuffering_Chunked = false;
                HTTPS_ContentLengthValue = 0;
                HTTPS_DataLength = 0;
                HTTPS_sbChunk = new StringBuilder("<Cmd>SendData</Cmd>");

                Utils.LogDataFromServer(exc.Source + ":" + exc.StackTrace
                    + ":" + (exc.InnerException != null ? exc.InnerException.StackTrace : ""));
            }
            return HTTPS_bSend;
        }



        /// <summary>
        /// Reset Chunk Settings
        /// </summary>
        private void ResetChunkSettings()
        {
            // Puts the HTTPS and plain chunk-buffering fields listed here back to their initial
            // values; Disconnect calls it.
            HTTPS_bSend = true;
            HTTPS_ChunkBuffering_NonChunked = false;
            HTTPS_ChunkBuffering_Chunked = false;
            HTTPS_ContentLengthValue = 0;
            HTTPS_DataLength = 0;
            HTTPS_sbChunk = new StringBuilder("<Cmd>SendData</Cmd>");

            chunkLength = false;
            chunkLengthInside = false;
            bSend = true;
            ChunkBuffering = false;
            chunkBufferLength = 0;
            sbChunk = new StringBuilder("<Cmd>SendData</Cmd>");
            sbContent = new StringBuilder();

        }
        #endregion
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the starting look: a 17 by 22 control coloured orange-red, the same colour
        /// Disconnect uses, until a connect command turns it green-yellow.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NetworkSniffer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.OrangeRed;
            this.Name = "NetworkSniffer";
            this.Size = new System.Drawing.Size(17, 22);
            this.ResumeLayout(false);
        }
    }
}
