/*
 * Builds the XML command strings sent to the meter, reads fields out of the meter's replies,
 * publishes a ProxyServer over an IPC remoting channel and tracks which sender currently holds the
 * proxy. MarshallProxyServer must run before any capture or release call, because it sets the
 * static prxSrv that IsAnyActiveUI and ReleaseProxy read and change. Reply classification
 * (GetCommandType, GetMeterStatus, GetScaleStatus) relies on ParseItemByString's plain text
 * search. The two GetXmlValue overloads walk the XML with XmlTextReader instead. Capture state
 * lives on prxSrv as the pair ActiveUI and ProxyCapturedBy, which the capture methods set together
 * and ReleaseProxy clears together.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Collections;
using System.Runtime.Remoting;
using System.Xml.Serialization;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Principal;

namespace ELDALIA.K700.ProxyServer
{
    #region register
    public class Utils
    {
        /// <summary>
        /// The single remoted instance, created by MarshallProxyServer and shared by every capture
        /// and release method; it is null until that call.
        /// </summary>
        private static ProxyServer prxSrv;
        private static string compileCmd="";
        private static string meterCmd="";
        /// <summary>
        /// Picks a fixed template by command name; an unknown name returns an empty string.
        /// SetPostage, SetDate, MeterCapture and RemoteKeyPress carry a placeholder that is
        /// replaced by value.ToString(), so SetPostage with 125 gives
        /// &lt;Amount&gt;125&lt;/Amount&gt;. With a null value the placeholder text is left in the
        /// message.
        /// </summary>
        internal static string CompileMeterCommand(string command,object value)
        {
            string msgToProxy="";
            switch (command)
            {
                case "ReportStatus" :
                    msgToProxy = "<PcHostToMeterMsg><Cmd>ReportStatus</Cmd></PcHostToMeterMsg>";
                    break;
                case "ReportMeterInfo" :
                    msgToProxy = "<PcHostToMeterMsg><Cmd>ReportMeterInfo</Cmd></PcHostToMeterMsg>";
                    break;
                case "ReportScaleStatus" :
                    msgToProxy = "<PcHostToMeterMsg><Cmd>ReportScaleStatus</Cmd></PcHostToMeterMsg>";
                    break;
                case "ReportMaxWeight" :
                    msgToProxy = "<PcHostToMeterMsg><Cmd>ReportMaxWeight</Cmd></PcHostToMeterMsg>";
                    break;
                case "ReportDate" :
                    msgToProxy = "<PcHostToMeterMsg><Cmd>ReportDate</Cmd></PcHostToMeterMsg>";
                    break;
                case "ScaleReset" :
                    msgToProxy = "<PcHostToMeterMsg><Cmd>ScaleReset</Cmd></PcHostToMeterMsg>";
                    break;
                case "SetPostage" :	
                    msgToProxy = "<PcHostToMeterMsg><Cmd>SetPostage</Cmd><Amount>AMT</Amount></PcHostToMeterMsg>";
                    if(value!=null)
                        msgToProxy = msgToProxy.Replace("AMT",value.ToString());
                    break;
                case "SetDate" :	
                    msgToProxy = "<PcHostToMeterMsg><Cmd>SetDate</Cmd><Date>DT</Date></PcHostToMeterMsg>";
                    if(value!=null)
                        msgToProxy = msgToProxy.Replace("DT",value.ToString());
                    break;
                case "MeterCapture" :	
                    msgToProxy = "<PcHostToMeterMsg><Cmd>MeterCapture</Cmd><Capture>CT</Capture></PcHostToMeterMsg>";
                    if(value != null)
                        msgToProxy = msgToProxy.Replace("CT",value.ToString());
                    break;
                case "RemoteKeyPress" :	
                    msgToProxy = "<PcHostToMeterMsg><Cmd>RemoteKeyPress</Cmd><KeyCode>KC</KeyCode></PcHostToMeterMsg>";
                    if(value != null)
                        msgToProxy = msgToProxy.Replace("KC",value.ToString());
                    break;
                    }

            return msgToProxy;
        }
        /// <summary>
        /// Takes the text of the Cmd element and maps its exact spelling to the response enum; any
        /// other text, an empty result or an exception gives Unknown.
        /// </summary>
        internal static ELDALIA.K700.Common.MeterResponseTypeEnum GetCommandType(string message)
        {
            string result="";
            ELDALIA.K700.Common.MeterResponseTypeEnum responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.Unknown;

            try
            {
                result = ParseItemByString(message , "Cmd");
                switch (result)
                {
                    case "MeterStatus":
                        responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.MeterStatus;
                        break;
                    case "MeterInfo":
                        responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.MeterInfo;
                        break;
                    case "ScaleStatus":
                        responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.ScaleStatus;
                        break;
                    case "ScaleResetRsp":
                        responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.ScaleResetRsp;
                        break;
                    case "SetDateRsp":
                        responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.SetDateRsp;
                        break;
                    case "SetPostageRsp":
                        responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.SetPostageRsp;
                        break;
                    case "EnableKeyboard":
                        responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.EnableKeyboard;
                        break;
                    case "DisableKeyboard":
                        responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.DisableKeyboard;
                        break;
                    case "ProxyGeneral":
                        responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.ProxyGeneral;
                        break;
                    default:
                        responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.Unknown;
                        break;
                }
            }
            catch
            {
                responseType = ELDALIA.K700.Common.MeterResponseTypeEnum.Unknown;
            }
            return responseType;
        }
        /// <summary>
        /// Maps the four-digit Status text to a number; "1999" shares result 2 with "0002". Other
        /// text is parsed as an integer, where 1000 or more collapses to 1000 ("1500" gives 1000)
        /// and anything lower that is unlisted stays 0 ("0100" gives 0).
        /// </summary>
        internal static int GetMeterStatus(string message)
        {
            string status;
            int result=0;
            status = ParseItemByString(message,"Status");
            switch(status)
            {	
                case "0001":
                    result = 1;
                    break;
                case "0002":
                case "1999":
                    result = 2;
                    break;
                case "0003":
                    result = 3;
                    break;
                case "0004":
                    result = 4;
                    break;
                case "0005":
                    result = 5;
                    break;
                case "0006":
                    result = 6;
                    break;
                case "0007":
                    result = 7;
                    break;
                case "0008":
                    result = 8;
                    break;
                case "0200":
                    result = 200;
                    break;
                case "0210":
                    result = 210;
                    break;
                case "0220":
                    result = 220;
                    break;
                case "0300":
                    result = 300;
                    break;
                default:
                    int i=int.Parse(status);
                    if (i>=1000)
                        result = 1000;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Only the texts "0" to "6" map to their own value; any other text, including an empty
        /// one, also yields 0, so 0 cannot tell a real status from a missing one.
        /// </summary>
        internal static int GetScaleStatus(string message)
        {
            string status = ParseItemByString(message,"Status");
            int result = 0 ;
            switch(status)
            {	
                case "0":
                    result = 0;
                    break;
                case "1":
                    result = 1;
                    break;
                case "2":
                    result = 2;
                    break;
                case "3":
                    result = 3;
                    break;
                case "4":
                    result = 4;
                    break;
                case "5":
                    result = 5;
                    break;
                case "6":
                    result = 6;
                    break;			
            }
            return result;
        }
        /// <summary>
        /// Moves forward to the first elementName and, when a descendant name is given, down to
        /// that child inside it, then returns its text. If either element is absent the result is
        /// an empty string, and any reader error is rethrown as an ApplicationException carrying
        /// only the message.
        /// </summary>
        internal static string GetXmlValue(string xmlString,string elementName,string descendentElementName)
        {
            string sStatus="";
            StringReader stream = new StringReader(xmlString) ;				
            XmlTextReader reader = new XmlTextReader(stream) ;
            // A null resolver stops the reader from fetching external resources named in the
            // document.
            reader.XmlResolver = null;
            try
            {
                if (reader.ReadToFollowing(elementName))
                {
                    if (descendentElementName != null)
                    {
                        // ReadToDescendant searches only inside the current element; when it
                        // fails, elementName is nulled so nothing is read and "" is returned.
                        if (reader.ReadToDescendant(descendentElementName))
                            elementName = descendentElementName;
                        else
                            elementName = null;
                    }
                    if (elementName != null)
                        sStatus=reader.ReadElementString(elementName);
                }
            }
            catch(Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Runs on success and on throw, so both readers are closed either way.
                reader.Close();
                stream.Close();
            }
            return sStatus;
        }
        /// <summary>
        /// Reads a run of same-named sibling elements. ReadElementString moves past each end tag,
        /// so for &lt;r&gt;&lt;v&gt;a&lt;/v&gt;&lt;v&gt;b&lt;/v&gt;&lt;/r&gt; the reader sits on
        /// &lt;/r&gt; after "b" and the result is ["a","b"].
        /// </summary>
        internal static ArrayList GetXmlValue(string xmlString, string elementName)
        {
            StringReader stream = new StringReader(xmlString) ;				
            XmlTextReader reader = new XmlTextReader(stream) ;
            reader.XmlResolver = null;
            ArrayList aRow = new ArrayList();
            try
            {
                if (reader.ReadToFollowing(elementName))
                {
                    string sItem = reader.ReadElementString(elementName);
                    // An empty element also ends the loop, and its empty text is not added.
                    while(sItem !="")
                    {
                        aRow.Add(sItem);
                        // Reaching an end element means the parent has closed and no more siblings
                        // follow.
                        if (reader.NodeType==XmlNodeType.EndElement)
                            sItem ="";
                        else
                            sItem=reader.ReadElementString(elementName);
                    }
                }
            }
            catch(Exception ex)
            {				
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                reader.Close();
                stream.Close();
            }
            return aRow;
        }
        /// <summary>
        /// Registers an IPC channel on port name K700ProxyServer with a binary formatter on both
        /// sides, wraps oProxy in a ProxyServer and publishes it at the URI K700ProxyServer.rem.
        /// Only RemotingException is rewrapped as ApplicationException.
        /// </summary>
        public static void MarshallProxyServer(ELDALIA.K700.Core.Proxy oProxy)	
        {			 
            try
            {
                BinaryServerFormatterSinkProvider serverProv = new BinaryServerFormatterSinkProvider();
                serverProv.TypeFilterLevel= System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
                BinaryClientFormatterSinkProvider clientProv = new BinaryClientFormatterSinkProvider();
                Hashtable serverProps = new Hashtable();    
                serverProps["portName"] = "K700ProxyServer";
                // authorizedGroup is set to the current Windows account name, which limits who may
                // connect to the channel.
                serverProps["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
                 IpcChannel chn = new IpcChannel(serverProps, clientProv, serverProv);                   
                 ChannelServices.RegisterChannel(chn);            				
                 prxSrv = new ProxyServer(oProxy);								
                 RemotingServices.Marshal(prxSrv, "K700ProxyServer.rem");					 
            }
            catch(RemotingException ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Test-and-set on the capture state: if someone holds the proxy, returns true with the
        /// holder's name; otherwise claims it for sender and returns false. A holder calling again
        /// gets true with its own name. Unlike the other overload, this one queues no state-change
        /// notice.
        /// </summary>
        public static  bool IsAnyActiveUI(string sender,ref string capturedBy)
        {
            bool result=false;

            if (prxSrv.ActiveUI ==true)
            {
                result = true;
                capturedBy = prxSrv.ProxyCapturedBy;
            }
            else
            {
                prxSrv.ActiveUI = true;
                prxSrv.ProxyCapturedBy = sender;
                result = false;
                capturedBy = sender ;	
            }

            return result;
        }
        /// <summary>
        /// Only the current holder can release; a call from any other sender changes nothing. The
        /// busy=false notice is queued on the thread pool so the caller does not wait for
        /// ProxyServerStateChange.
        /// </summary>
        public static void ReleaseProxy(string sender)
        {

            if ( prxSrv.ProxyCapturedBy== sender)
            {
                prxSrv.ActiveUI = false;
                prxSrv.ProxyCapturedBy = "";
                ELDALIA.K700.Common.ProxyServerStatus stat = new ELDALIA.K700.Common.ProxyServerStatus();
                stat.ProxyServerBusy = false;
                stat.ProxyServerCapturedBy = "";
                ThreadPool.QueueUserWorkItem(new WaitCallback(prxSrv.ProxyServerStateChange),stat); 
            }
        }
        /// <summary>
        /// Same capture rule as the ref overload, returned as a struct. A successful claim also
        /// queues a busy=true notice naming sender.
        /// </summary>
        public static ActiveUiInfo IsAnyActiveUI(string sender)
        {
            ActiveUiInfo uiInfo;
            if (prxSrv.ActiveUI ==true)
            {
                uiInfo.ActiveUIName = prxSrv.ProxyCapturedBy;
                uiInfo.IsAnyActiveUI = true;
            }
            else
            {
                prxSrv.ActiveUI = true;
                prxSrv.ProxyCapturedBy = sender;
                uiInfo.ActiveUIName = sender ;
                uiInfo.IsAnyActiveUI = false;

                ELDALIA.K700.Common.ProxyServerStatus stat = new ELDALIA.K700.Common.ProxyServerStatus();
                stat.ProxyServerBusy = true;
                stat.ProxyServerCapturedBy = sender;
                ThreadPool.QueueUserWorkItem(new WaitCallback(prxSrv.ProxyServerStateChange),stat);  
            }
            return uiInfo;
        }
        /// <summary>
        /// Forwards to the core logger with a "MESSAGE :  " prefix and the current local time.
        /// </summary>
        internal static void LogMessagning(string src, string dst, string msg)
        {
            ELDALIA.K700.Core.Modules.Utils.LogMessagning("MESSAGE :  ", src, dst, msg, DateTime.Now);
        }
        /// <summary>
        /// Plain text search rather than XML parsing: it keeps everything before the first end tag,
        /// then takes what follows the first start tag in that prefix. For
        /// "&lt;A&gt;&lt;Status&gt;0001&lt;/Status&gt;&lt;/A&gt;" the prefix is
        /// "&lt;A&gt;&lt;Status&gt;0001", the start tag sits at 3 and is 8 long, so Substring(11)
        /// gives "0001". Any exception from a missing tag is swallowed and yields "".
        /// </summary>
        public static string ParseItemByString(string strData,string sFilter)
        {
            string result = "";
            try
            {
                string sStartTag = "<"+sFilter+">";
                int iStartTagLen = sStartTag.Length;
                string sEndTag = "</"+sFilter+">";
                if (strData.Contains(sFilter))
                {
                    int iEnd = strData.IndexOf(sEndTag);
                    int iStart =0 ;
                    result = strData.Substring(0,iEnd);
                    iStart = result.IndexOf(sStartTag);
                    iStart = iStart + iStartTagLen;
                    result = result.Substring(iStart);							
                }
            }
            catch(Exception)
            {
            }
            return result;
        }
    }
    #endregion
    #region Struct
    /// <summary>
    /// Result of a capture attempt: the name of whoever holds the proxy, and whether it was already
    /// held before this call.
    /// </summary>
    [Serializable]
    public struct ActiveUiInfo
    {
        public string ActiveUIName;
        public bool IsAnyActiveUI;
    }

    #endregion
}
