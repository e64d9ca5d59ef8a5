/*
 * Connects remoting clients to one meter Proxy. A client request enters through Send, is queued to
 * the thread pool and handled in SendToProxy, which does one of four things: takes the capture for
 * the sender, releases it, forwards a compiled meter command through prx, or reports busy. A meter
 * reply arrives on prx's ProxyDataNotifyEvent and goes to FireProxyMessageEvent, which queues it
 * again. IPCResponse then turns the reply into a typed object and passes it to the stored
 * callback. The capture state (activeUI and prxCapturedBy) and reply handling share the lock
 * object obj, so a slow callback also delays capture and release. Both public events write the
 * same callback field, and ProxyServerStateChange sends capture and busy status on a pool thread.
 */
using System;

using ELDALIA.K700.Common;
using ELDALIA.K700.Core;
using ELDALIA.K700.Core.Modules;

using System.Collections;
using System.Threading;

namespace ELDALIA.K700.ProxyServer
{
    /// <summary>
    /// Shared with client applications through .NET Remoting. Only one sender at a time holds the
    /// proxy; commands from anyone else are answered with a busy status instead of reaching the
    /// meter.
    /// </summary>
    [Serializable]
    class ProxyServer:IProxyServer
    {
        /// <summary>
        /// Every meter command is written through prx, and meter replies come back through its
        /// ProxyDataNotifyEvent.
        /// </summary>
        Proxy prx = null;
        /// <summary>
        /// Guards activeUI and prxCapturedBy, and serialises reply processing in IPCResponse.
        /// </summary>
        object obj = new object();
        /// <summary>
        /// Set true together with prxCapturedBy in IsAnyActiveUI and cleared together with it in
        /// ReleaseProxy; the ActiveUI property writes it alone without taking obj.
        /// </summary>
        private bool activeUI = false;
        /// <summary>
        /// An empty string means nobody holds the proxy; SendToProxy compares against "" to let any
        /// sender through while it is free.
        /// </summary>
        private string prxCapturedBy = "";
        /// <summary>
        /// Holds one registered application's callback; replies, status and busy notices all go
        /// through it.
        /// </summary>
        MeterReponseEventHandler m_MeterReponseEvent = null;
                
        /// <summary>
        /// Reads and writes go straight to the field with no lock, unlike the paths through
        /// IsAnyActiveUI and ReleaseProxy.
        /// </summary>
        internal bool ActiveUI
        {
            get { return activeUI; }
            set { activeUI = value; }
        }
        /// <summary>
        /// Also unlocked; SendToProxy reads the holder through this property, and
        /// FireProxyMessageEvent compares it with UI_MAILSTATION.
        /// </summary>
        internal string ProxyCapturedBy
        {
            get { return prxCapturedBy; }
            set { prxCapturedBy = value; }
        }

        #region Constructors
        /********** Constructors  *******/
        public ProxyServer(Proxy prx):base()
        {
            // The constructor dereferences prx to subscribe, so a null proxy throws here rather
            // than later in Start.
            this.prx = prx;
            // Subscribed once here, so replies start flowing as soon as the proxy is started.
            prx.ProxyDataNotifyEvent += new ProxyEventHandler(FireProxyMessageEvent);
        }
        #endregion
        #region Private methods
        //Releases proxy server
        private void ReleaseProxy(string sender)
        {
            // Runs under obj so a release cannot interleave with the check-and-capture in
            // IsAnyActiveUI.
            try
            {
                lock(obj)
                {
                    // Only the current holder can release; a call from any other sender leaves
                    // both fields unchanged and is not reported back.
                    if (prxCapturedBy == sender)
                    {
                        activeUI = false;
                        prxCapturedBy = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.LogMessagning(sender, "Constants.SRC_PROXY_SERVER", "ReleaseProxy():Exception:" + ex.Message);
            }
        }
        //captures proxy server
        public ActiveUIInfo IsAnyActiveUI(string sender)
        {
            // Despite the name this both checks and captures. Example: A calls while the proxy is
            // free, so A becomes holder and IsAnyActiveUI is false; B then calls and gets true
            // with ActiveUIName "A"; A calling again keeps the capture and gets false.
            ActiveUIInfo retInfo;
            // Checking and taking the capture under one lock keeps two senders from both winning.
            lock (obj)
            {
                // Created before the try, so if anything fails the caller still gets an object
                // with default fields rather than null.
                retInfo = new ActiveUIInfo();
                try
                {
                    // A repeat capture from the holder falls to the else branch, so it succeeds
                    // again instead of reporting busy.
                    if (activeUI && sender != prxCapturedBy)
                    {
                        retInfo.ActiveUIName = prxCapturedBy;
                        retInfo.IsAnyActiveUI = true;

                    }
                    else
                    {
                        prxCapturedBy = sender;
                        activeUI = true;
                        retInfo.ActiveUIName = sender;
                        retInfo.IsAnyActiveUI = false;
                    }
                }
                catch (Exception ex)
                {
                    Utils.LogMessagning(sender, "Constants.SRC_PROXY_SERVER", "IsAnyActiveUI():Exception:" + ex.Message);
                }
                return retInfo;
            }
        }

        // Process the request from PC host thru IPC remoting
        private void SendToProxy(object objReq)
        {
            try
            {
                // A work item that is not a RequestToMeter throws here; the outer catch logs it
                // and the sender gets no status.
                RequestToMeter req = (RequestToMeter)objReq;
                // Filled and sent only on the capture and busy paths; commands that reach the
                // meter never produce a status notice from here.
                ProxyServerStatus stat = new ProxyServerStatus();
                string command = req.Command;
                // Copied to a local before the command is handled, so concurrent requests cannot
                // overwrite it; the local value is what gets passed to prx.Send.
                string cmdSender = req.Sender;
                // Every request is logged with its sender before any capture check, including ones
                // later rejected as busy.
                Utils.LogMessagning(cmdSender, "ProxyServer", " Command:" + command);


                // Capture is handled before the holder check, so any sender may ask and gets
                // either the capture or a busy notice.
                if (command == Constants.CMD_CAPTURE_PROXY)
                {
                    // Input is not used on this path; only the sender name decides the result.
                    ActiveUIInfo activeInfo = IsAnyActiveUI(cmdSender);
                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, " ", "Active UI:" + activeInfo.ActiveUIName + " Proxy Captured BY:" + prxCapturedBy);
                    if (activeInfo.IsAnyActiveUI)
                    {
                        stat.ProxyServerBusy = true;
                        stat.ProxyServerCapturedBy = activeInfo.ActiveUIName;
                    }
                    else
                    {
                        // The holder asking again also ends here, with ProxyServerBusy false.
                        stat.ProxyServerCapturedBy = cmdSender;
                        stat.ProxyServerBusy = false;
                    }
                    // The status callback is queued, not called inline, so this request thread
                    // does not wait on the client application.
                    ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ProxyServerStateChange), stat);
                }

                else if (prxCapturedBy == "" || ProxyCapturedBy == cmdSender)
                {
                    // Only the holder, or anyone while nobody holds the proxy, reaches this
                    // switch; commands from others fall to the final else.
                    string capVal;
                    switch (command)
                    {
                        // If Input is null, ToString throws, the outer catch logs it and nothing
                        // is sent or reported.
                        case Constants.CAPTURE_METER_CONTROLL:

                            // Converts Input to a string before building the command; the default
                            // branch passes Input unchanged.
                            capVal = req.Input.ToString();
                            Utils.LogMessagning(cmdSender, Constants.SRC_PROXY_SERVER, " InputValue:" + capVal);
                            // command now holds the compiled text, replacing the constant it was
                            // switched on.
                            command = Utils.CompileMeterCommand(command, capVal);
                            // An empty string from CompileMeterCommand means no command was built,
                            // and nothing is sent.
                            if (command != "")
                            {
                                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, Constants.SRC_PROXY + " ", "Sending to Meter: " + command);
                                prx.Send(cmdSender, command);
                            }
                            break;
                        
                        // Because of the holder check above, a release from a non-holder never
                        // gets here; it is answered with a busy status instead.
                        case Constants.CMD_RELEASE_PROXY:
                            // Release goes no further than this object; nothing is sent to the
                            // meter.
                            ReleaseProxy(cmdSender);
                            break;
                        // Any other command is compiled with Input as given, without the string
                        // conversion used for meter control.
                        default:
                            command = Utils.CompileMeterCommand(command, req.Input);
                            if (command != "")
                            {
                                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, Constants.SRC_PROXY + " ", "Sending to Meter: " + command);
                                prx.Send(cmdSender, command);
                            }
                            break;
                        
                    }

                }
                else
                {
                    // The rejected sender learns who holds the proxy; its command is dropped and
                    // not kept for later.
                    stat.ProxyServerBusy = true;
                    stat.ProxyServerCapturedBy = ProxyCapturedBy;
                    ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ProxyServerStateChange), stat);
                }
            }
            catch (Exception ex)
            {
                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "SendToProxy():Exception:", ex.Message);
            }
        }
        #endregion
        #region Public methods
        // Receives and process the request from PC host thru IPC remoting
        public override void Send(ELDALIA.K700.Common.RequestToMeter req)
        {
            // Returns at once; the request is handled on a pool thread, so requests from different
            // senders may run in any order.
            try
            {
                ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SendToProxy), req);
            }
            catch (Exception ex)
            {
                // A failure to queue is only logged; the remote caller sees a normal return either
                // way.
                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Send():Exception:", ex.Message);
            }
        }
       
        // Starting the proxy port
        public void Start()
        {
            try
            {
                // Exceptions from the proxy are logged and swallowed, so a caller cannot tell
                // whether the port opened.
                prx.Start();
            }
            catch (Exception ex)
            {
                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Start():Exception:", ex.Message);
            }
        }
        
        // Stoping the proxy port
        public void Stop()
        {
            try
            {
                // As with Start, a failure is only logged and the caller is not told.
                prx.Stop();
            }
            catch (Exception ex)
            {
                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Stop():Exception: ", ex.Message);
            }
        }
        // Notify registered call-back handlers
        public event MeterReponseEventHandler MeterEventHandler
        {
            // This event and MeterReponseEvent both write m_MeterReponseEvent, so a later
            // MeterReponseEvent add replaces everything combined here, and its remove clears it
            // all.
            add
            {
                // Lock-free combine: read the current delegate, build the combined one, and let
                // CompareExchange install it only if the field still holds what was read;
                // otherwise retry from the value another thread stored.
                MeterReponseEventHandler origHandler = m_MeterReponseEvent;
                MeterReponseEventHandler prevHandler;

                do
                {
                    prevHandler = origHandler;
                    MeterReponseEventHandler newHandler = prevHandler + value;
                    
                    // CompareExchange returns the field's value from before the call; if that
                    // equals prevHandler the swap took place and the loop ends.
                    origHandler = System.Threading.Interlocked.CompareExchange(ref m_MeterReponseEvent, newHandler, prevHandler);

                }
                while ((object)origHandler != (object)prevHandler);
                
                
            }
            remove
            {
                // Same retry loop as add; delegate subtraction drops the last occurrence of value,
                // yields null when nothing is left, and leaves the list unchanged if value is
                // absent.
                MeterReponseEventHandler origHandler = m_MeterReponseEvent;
                MeterReponseEventHandler prevHandler;

                do
                {
                    prevHandler = origHandler;
                    MeterReponseEventHandler newHandler = prevHandler - value;

                    origHandler = System.Threading.Interlocked.CompareExchange(ref m_MeterReponseEvent, newHandler, prevHandler);

                }
                while ((object)origHandler != (object)prevHandler);
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// This accessor replaces the stored callback instead of combining it, so only the last
        /// subscriber is kept. Remove clears it no matter which handler is given.
        /// </summary>
        public override event MeterReponseEventHandler MeterReponseEvent
        {
            add
            {

                // A plain assignment with no lock or interlocked exchange, discarding any handlers
                // combined through MeterEventHandler.
                m_MeterReponseEvent = value;
            }
            remove
            {
                
                // value is ignored; any remove wipes the callback, including one set by another
                // subscriber.
                m_MeterReponseEvent = null;
            }
        }

        /// <summary>
        /// Turns one meter reply into a typed object and passes it to the registered callback. Work
        /// is done under obj, so replies are handled one at a time. An exception thrown by the
        /// callback is only logged and never reaches the caller.
        /// </summary>
        void IPCResponse(Object objReq)
        {
            // Built up per branch for the Notifying and Notified log lines, and extended with the
            // callback's exception message when it throws.
            string dbgMsg="";
            try
            {
                // The same obj guards the capture state, so while a callback runs here,
                // IsAnyActiveUI, ReleaseProxy and FireProxyMessageEvent all wait.
                lock (obj)
                {
                    // evt.Data is read both through lines and directly below; both refer to the
                    // same reply text.
                    ProxyEventArgs evt = (ProxyEventArgs)objReq;
                    string lines = evt.Data;
                    // Stays TYPE_INVALID only if GetCommandType returns it; such data matches no
                    // case below.
                    MeterResponseTypeEnum cmdType = MeterResponseTypeEnum.TYPE_INVALID;
                    // The alive markers are not XML, so they are matched before GetCommandType is
                    // called.
                    if (evt.Data == Constants.METER_ALIVE || evt.Data == Constants.METER_NOT_ALIVE)
                    {
                        cmdType = MeterResponseTypeEnum.TYPE_PROXY_GENERAL;
                    }
                    else
                    {
                        cmdType = Utils.GetCommandType(lines);
                    }
                    // Response types with no case here, TYPE_INVALID included, end the switch
                    // silently with no log line and no notification.
                    switch (cmdType)
                    {
                        case MeterResponseTypeEnum.TYPE_PROXY_GENERAL:
                            ProxyGeneral ProxyGenObj = new ProxyGeneral();
                            // Only the exact METER_ALIVE text gives true; METER_NOT_ALIVE and
                            // anything else classified as general give false.
                            if (evt.Data == Constants.METER_ALIVE)
                            {
                                ProxyGenObj.MeterAlive = true;
                            }
                            else
                            {
                                ProxyGenObj.MeterAlive = false;
                            }
                            

                            dbgMsg = "ProxyGeneralEvent: MeterAlive:" + ProxyGenObj.MeterAlive.ToString();
                            // The callback runs on this pool thread while obj is held; an
                            // exception from it is only appended to dbgMsg and logged in finally.
                            if (m_MeterReponseEvent != null)
                            {
                                try
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notifying.....SA", dbgMsg);
                                    m_MeterReponseEvent(MeterResponseTypeEnum.TYPE_PROXY_GENERAL, ProxyGenObj);
                                }
                                catch (Exception ex)
                                {
                                    dbgMsg = dbgMsg + ":Exception:" + ex.Message;
                                }
                                finally
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notified SA", dbgMsg);
                                }
                            }
                            else
                            {
                                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "SA is not registered to ProxyGeneral Event", dbgMsg);
                            }
                            break;
                        case MeterResponseTypeEnum.TYPE_METER_STATUS:
                            // Parse the XML 
                            MeterStatus stat= new MeterStatus();

                            // An empty result means the Status tag is absent, so stat.Status keeps
                            // its default and the range test below runs on that default.
                            string status = Utils.ParseItemByString(lines,Constants.TAG_STATUS);
                            dbgMsg = "MeterStatus Event: Status:" + status;
                            if (status != "")
                            {
                                // A non-numeric Status throws here, and the outer catch drops the
                                // whole reply without any notification.
                                stat.Status = ((MeterStatusEnum)(int.Parse(status)));
                            }

                            // Example: status 210 or 1500 fills ErrorCode; status 1 or 300 fills
                            // Description. If Status is missing it keeps its default value and
                            // falls into the Description branch.
                            if ((stat.Status >= MeterStatusEnum.MeterError1 && stat.Status <= MeterStatusEnum.MeterError3) ||
                                    stat.Status >= MeterStatusEnum.InstallInProgress )
                            {
                                // The error branch reads only ErrorCode, so Description stays
                                // unset for these statuses, and the else branch leaves ErrorCode
                                // unset.
                                stat.ErrorCode = Utils.ParseItemByString(lines, Constants.TAG_ERROR_CODE);
                                dbgMsg = dbgMsg + " ErrorCode:" + stat.ErrorCode;

                            }
                            else
                            {
                                stat.Description = Utils.ParseItemByString(lines, Constants.TAG_DESCRIPTION);
                                dbgMsg = dbgMsg + " Description:" + stat.Description;
                            }

                            string postageString = Utils.ParseItemByString(lines, Constants.TAG_DESCENDING_REG);
                            dbgMsg = dbgMsg + " postageString:" + postageString;
                            if (postageString != "")
                            {
                                // Parsed with the current culture, so the decimal separator
                                // depends on the host's regional settings.
                                stat.PostageInMeter = double.Parse(postageString); ;
                            }

                            // Parsed the same culture-dependent way as the descending register; a
                            // value the culture cannot read throws and the whole reply is lost.
                            string postageAmt = Utils.ParseItemByString(lines, Constants.TAG_POSTAGE_AMOUNT);
                            dbgMsg = dbgMsg + " postageAmt:" + postageAmt;
                            if (postageAmt != "")
                            {
                                stat.PostageAmount = double.Parse(postageAmt);
                            }


                            string sWarnings = Utils.ParseItemByString(lines, Constants.TAG_WARNING);
                            // Starts as an empty list so Warnings is never null, even when the tag
                            // is missing or GetXmlValue fails.
                            ArrayList warnings = new ArrayList();
                            dbgMsg = dbgMsg + " sWarnings:" + sWarnings;
                            // The raw Warning text is used only to decide whether GetXmlValue
                            // needs to run; a failure there leaves the list empty.
                            if (sWarnings != string.Empty && sWarnings != "")
                            {
                                try
                                {
                                    warnings = Utils.GetXmlValue(lines, Constants.TAG_WARNING);
                                }
                                catch (Exception ex)
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, " MeterStat.Warnings:Exception", ex.Message);
                                }
                            }
                            stat.Warnings = warnings;



                            // Same notification pattern as every other branch: log, call the
                            // callback, append any exception, log again in finally.
                            if (m_MeterReponseEvent != null)
                            {
                                try
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notifying.....SA", dbgMsg);
                                    m_MeterReponseEvent(MeterResponseTypeEnum.TYPE_METER_STATUS, stat);
                                    
                                }
                                catch (Exception ex)
                                {
                                    dbgMsg = dbgMsg + ":Exception:" + ex.Message;

                                }
                                finally
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notified SA", dbgMsg);
                                }
                            }
                            else
                            {
                                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "SA is not registered to MeterStatus Event", dbgMsg);
                            }
                            break;
                        case MeterResponseTypeEnum.TYPE_METER_INFO:
                            // Fields are copied as strings with no numeric or date conversion, so
                            // their content cannot raise a format exception here.
                            MeterInfo info = new MeterInfo();
                            info.SoftwareVersion = Utils.ParseItemByString(lines, Constants.TAG_UIC_SW_VERSION);
                            info.MeterSerialNumber = Utils.ParseItemByString(lines, Constants.TAG_METER_SERIAL_NO);
                            info.MeterPCN = Utils.ParseItemByString(lines, Constants.TAG_METER_PCN);
                           
                            // dbgMsg starts out empty here, so appending to it gives the same
                            // result as assigning.
                            dbgMsg = dbgMsg + "MeterInfoRsp: SoftwareVersion" + info.SoftwareVersion +
                                                                    " MeterSerialNumber" + info.MeterSerialNumber +
                                                                    " MeterPCN" + info.MeterPCN;
                            if (m_MeterReponseEvent != null)
                            {
                                try
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notifying.....SA", dbgMsg);
                                    m_MeterReponseEvent(MeterResponseTypeEnum.TYPE_METER_INFO, info);

                                }
                                catch (Exception ex)
                                {
                                    dbgMsg = dbgMsg + ":Exception:" + ex.Message;

                                }
                                finally
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notified SA", dbgMsg);
                                }
                                
                            }
                            else
                            {
                                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "SA is not registered to MeterInfo Event", dbgMsg);
                            }
                            break;
                        case MeterResponseTypeEnum.TYPE_SCALE_STATUS:

                            ScaleStatus scaleStat= new ScaleStatus();

                            // A missing status leaves scaleStat.Status at its default and out of
                            // dbgMsg, while the other scale fields below are set to zero when
                            // missing.
                            string ss = Utils.ParseItemByString(lines, Constants.TAG_STATUS);
                            dbgMsg = "ScaleStatusRsp:";
                            if (ss != "")
                            {
                                scaleStat.Status = ((ScaleStatusEnum)(int.Parse(ss)));
                                dbgMsg = dbgMsg + " Status:" + scaleStat.Status.ToString();
                            }
                            // Weight and MaxWeight use double.Parse with the current culture, so
                            // the accepted decimal separator depends on host settings.
                            string cWeight = Utils.ParseItemByString(lines, Constants.TAG_WEIGHT);
                            if(cWeight != "")
                            {
                                scaleStat.Weight = double.Parse(cWeight);
                            }
                            else
                            {
                                // A missing weight, unit or max weight is reported as zero, not
                                // left unset.
                                scaleStat.Weight = 0.0;
                            } 
#region For 232
                            dbgMsg = dbgMsg + " Weight:" + scaleStat.Weight.ToString();

                            // Unit is parsed as an integer; text such as "1.5" throws and the
                            // whole reply is dropped without notification.
                            string cUnit = Utils.ParseItemByString(lines, Constants.TAG_UNIT);
                            if (cUnit != "")
                            {
                                scaleStat.Unit = int.Parse(cUnit);
                            }
                            else
                            {
                                scaleStat.Unit = 0;
                            }
                            dbgMsg = dbgMsg + " Unit:" + scaleStat.Unit.ToString();

                            string maxWeight = Utils.ParseItemByString(lines,Constants.TAG_MAX_WEIGHT);
                            if (maxWeight != "")
                            {
                                scaleStat.MaxWeight = double.Parse(maxWeight);
                            }
                            else
                            {
                                scaleStat.MaxWeight = 0.0;
                            }
                            dbgMsg = dbgMsg + " MaxWeight:" + scaleStat.MaxWeight.ToString();
#endregion
                            if (m_MeterReponseEvent != null)
                            {
                                try
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notifying.....SA", dbgMsg);
                                    m_MeterReponseEvent(MeterResponseTypeEnum.TYPE_SCALE_STATUS, scaleStat);

                                }
                                catch (Exception ex)
                                {
                                    dbgMsg = dbgMsg + ":Exception:" + ex.Message;

                                }
                                finally
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notified SA", dbgMsg);
                                }
                            }
                            else
                            {
                                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "SA is not registered to ScaleStatus Event", dbgMsg);
                            }

                            break;
                        case MeterResponseTypeEnum.TYPE_SCALE_RESET_RSP:
                            // Carries only the Status tag; with no tag, Status stays at its
                            // default and is not written to dbgMsg.
                            ScaleResetRsp rsp=new ScaleResetRsp();
                            dbgMsg = "ScaleResetRsp:";
                            string st = Utils.ParseItemByString(lines, Constants.TAG_STATUS);
                            if (st != "")
                            {
                                rsp.Status = ((ScaleResetStatusEnum)(int.Parse(st)));
                                dbgMsg = dbgMsg + " Status:" + rsp.Status.ToString();

                            }
                            if (m_MeterReponseEvent != null)
                            {
                                try
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notifying.....SA", dbgMsg);
                                    m_MeterReponseEvent(MeterResponseTypeEnum.TYPE_SCALE_RESET_RSP, rsp);

                                }
                                catch (Exception ex)
                                {
                                    dbgMsg = dbgMsg + ":Exception:" + ex.Message;

                                }
                                finally
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notified SA", dbgMsg);
                                }
                            }
                            else
                            {
                                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "SA is not registered to scaleResetStatus event", dbgMsg);
                            }
                            break;
                        case MeterResponseTypeEnum.TYPE_SET_POSTAGE_RSP:
                            SetPostageRsp pStatus = new SetPostageRsp();
                            dbgMsg = "SetPostageRsp:";
                            string ss1 = Utils.ParseItemByString(lines, Constants.TAG_STATUS);
                            if (ss1 != "")
                            {
                                pStatus.Status = ((SetPostageStatusEnum)(int.Parse(ss1)));
                                // Concatenating the enum adds its name, the same text ToString
                                // would give.
                                dbgMsg = dbgMsg + " Status: " + pStatus.Status;

                            }
 
                            if (m_MeterReponseEvent != null)
                            {
                                try
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notifying.....SA", dbgMsg);
                                    m_MeterReponseEvent(MeterResponseTypeEnum.TYPE_SET_POSTAGE_RSP, pStatus);
                                    
                                }
                                catch (Exception ex)
                                {
                                    dbgMsg = dbgMsg + ":Exception:" + ex.Message;

                                }
                                finally
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notified SA", dbgMsg);
                                }
                            }
                            else
                            {
                                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "SA is not registered to SetPostageRsp Event", dbgMsg);
                            }
                            break;
                        case MeterResponseTypeEnum.TYPE_SET_DATE_RSP:
                            SetDateRsp dateStatus = new SetDateRsp();
                            dbgMsg = "SetDateRsp:";
                            string dstatus = Utils.ParseItemByString(lines, Constants.TAG_STATUS);
                            if (dstatus != "")
                            {
                                dateStatus.Status = ((SetDateStatusEnum)(int.Parse(dstatus)));
                                dbgMsg = dbgMsg + " Status:" + dateStatus.Status.ToString();

                            }
                            // If the tag is missing, PrintedDate keeps its default value and is
                            // not added to dbgMsg.
                            string pDate = Utils.ParseItemByString(lines, Constants.TAG_PRINTED_DATE);
                            if (pDate != "")
                            {
                                // Convert.ToDateTime uses the current culture; an unparsable date
                                // throws and the reply is lost.
                                dateStatus.PrintedDate = System.Convert.ToDateTime(pDate);
                                dbgMsg = dbgMsg + " PrintedDate:" + dateStatus.PrintedDate.ToString();

                            }
                            if (m_MeterReponseEvent != null)
                            {
                                try
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notifying.....SA", dbgMsg);
                                    m_MeterReponseEvent(MeterResponseTypeEnum.TYPE_SET_DATE_RSP, dateStatus);

                                }
                                catch (Exception ex)
                                {
                                    dbgMsg = dbgMsg + ":Exception:" + ex.Message;

                                }
                                finally
                                {
                                    Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "Notified SA", dbgMsg);
                                }
                            }
                            else
                            {
                                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "SA is not registered to SetDateRsp Event", dbgMsg);
                                
                            }
                            break;
                        

                    }

                }
            }
            catch(Exception ex)
            {
                // Cast failures and parse failures from every branch end here and are logged under
                // the FireProxyMessageEvent label; the callback gets nothing for that reply.
                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "FireProxyMessageEvent():Exception", ex.Message);
            }
        }
        #endregion
        
        #region Event Handlers
        // Receive Messages From Meter
        protected void FireProxyMessageEvent(ProxyEventArgs evtArgs)
        {
            try
            {
                lock (obj)
                {
                    // While UI_MAILSTATION holds the proxy, meter replies are discarded here and
                    // no callback sees them.
                    if (ProxyCapturedBy != Constants.UI_MAILSTATION)
                    {
                        // Each reply is its own pool work item, so the lock in IPCResponse handles
                        // them one at a time but need not keep the meter's order. Holding obj here
                        // also makes the thread raising the event wait while a callback runs.
                        ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(IPCResponse), evtArgs);
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.LogMessagning(Constants.SRC_PROXY_SERVER, "FireProxyMessageEvent:Exception", ex.Message);
            }
            
        }
        
        #endregion

        /// <summary>
        /// A null lease keeps the remoted object alive for the process's lifetime, so clients never
        /// see it expire.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null; // infinite Lease Time
        }

        /// <summary>
        /// Reports capture or busy state to the registered callback; any failure in the callback is
        /// silently swallowed.
        /// </summary>
        internal void ProxyServerStateChange(object objStat)
        {
            try
            {
                // An argument that is not a ProxyServerStatus throws and is swallowed like a
                // callback failure.
                ProxyServerStatus stat = (ProxyServerStatus)objStat;
                if (m_MeterReponseEvent != null)
                {
                    // Runs without obj, so a status notice can reach the callback at the same time
                    // as a reply delivered from IPCResponse.
                    m_MeterReponseEvent(MeterResponseTypeEnum.TYPE_PROXY_SERVER_STATUS, stat);
                }
            }
            catch
            {
            }
        }
    }

}
