/*
 * Drives a USB meter through one Win32 device handle with overlapped I/O, shown as a small colored
 * control, and reports meter data and connection changes through two events. Connect opens the
 * device and four events, then StartSniffer runs ReceiveUsbThread on its own thread and sends the
 * meter-info command once that reader is blocked on a read. The reader and writers share the
 * handle by a handshake: a writer raises m_bWriteSignal, cancels the pending read, waits until the
 * reader parks, writes in chunks, then releases the reader. A lost meter queues
 * NotifyMeterDisconnected, which tears down and starts a heartbeat that retries Connect; Stop ends
 * the reader and closes the handles.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using ELDALIA.K700.Core.Modules;

namespace ELDALIA.K700.Core.Meter
{
	// UsbSniffer class derives from System.Windows.Forms.UserControl
	public class UsbSniffer : System.Windows.Forms.UserControl
	{
        #region Public Events

        /// <summary>
        /// Raised for received meter data and for connection changes, mostly with the shared
        /// prxEvet instance rather than a new argument object.
        /// </summary>
        private ProxyEventHandler    _UsbReadNotifyEvent;
		/// <summary>
		/// Raised with a ProxyEventArgs that describes a failed write or an exception caught in the
		/// write, send or read paths.
		/// </summary>
		private ProxyExceptionHandler _UsbExceptionNotifyEvent;

		// Event defintion
		public event ProxyEventHandler UsbReadNotifyEvent
		{
			// Lock-free add: read the current delegate, build the combined one, and publish it
			// only if no other thread swapped the field meanwhile; on a lost race the loop retries
			// with the fresh value, so a subscription made at the same time on another thread is
			// not dropped.
			add
			{
				ProxyEventHandler WorkerEvent;
				do
				{
					WorkerEvent = _UsbReadNotifyEvent;				
					ProxyEventHandler newEvent = (ProxyEventHandler)Delegate.Combine(WorkerEvent, value);				
					if (Interlocked.CompareExchange(ref _UsbReadNotifyEvent, newEvent, WorkerEvent)==WorkerEvent)
						return;
				}while (true);
			}
			// Same compare-and-swap retry as add, with Delegate.Remove; removing a handler that is
			// not subscribed leaves the list as it was.
			remove
			{
				ProxyEventHandler WorkerEvent;
				do
				{
					WorkerEvent = _UsbReadNotifyEvent;
					ProxyEventHandler newEvent = (ProxyEventHandler)Delegate.Remove(WorkerEvent, value);
					if (Interlocked.CompareExchange(ref _UsbReadNotifyEvent, newEvent, WorkerEvent) == WorkerEvent)
						return;
				}while (true);
			}
		}


        // Event definition
        public event ProxyExceptionHandler UsbExceptionNotifyEvent
        {
            // Same retry loop as UsbReadNotifyEvent's add, applied to the exception delegate.
            add
            {
                ProxyExceptionHandler WorkerEvent;
                do
                {
                    WorkerEvent = _UsbExceptionNotifyEvent;
                    ProxyExceptionHandler newEvent = (ProxyExceptionHandler)Delegate.Combine(WorkerEvent, value);
                    if (Interlocked.CompareExchange(ref _UsbExceptionNotifyEvent, newEvent, WorkerEvent) == WorkerEvent)
                        return;
                } while (true);
            }
            // Same retry loop as the add above, with Delegate.Remove.
            remove
            {
                ProxyExceptionHandler WorkerEvent;
                do
                {
                    WorkerEvent = _UsbExceptionNotifyEvent;
                    ProxyExceptionHandler newEvent = (ProxyExceptionHandler)Delegate.Remove(WorkerEvent, value);
                    if (Interlocked.CompareExchange(ref _UsbExceptionNotifyEvent, newEvent, WorkerEvent) == WorkerEvent)
                        return;
                } while (true);
            }
        }
        #endregion Public Events

        #region Field Declaration
        public bool m_fRxThreadRunning = false;
		public bool m_fTxThreadRunning = false;
		/// <summary>
		/// Set by CreateFile in Connect. Each handle field holds INVALID_HANDLE_VALUE when not
		/// open, which DisposeUnManaged tests before closing and restores afterwards.
		/// </summary>
		public IntPtr m_hDeviceObject = Constants.INVALID_HANDLE_VALUE;
		public IntPtr m_hOverlappedWriteEvent = Constants.INVALID_HANDLE_VALUE;
		public IntPtr m_hOverlappedReadEvent = Constants.INVALID_HANDLE_VALUE;
		/// <summary>
		/// Signalled by the writer to pull the reader out of its pending wait; it is index 1 of the
		/// reader's wait list.
		/// </summary>
		public IntPtr m_hCancelIoEvent = Constants.INVALID_HANDLE_VALUE;
		/// <summary>
		/// Signalled by Stop to end the reader; it is index 2 of the reader's wait list.
		/// </summary>
		public IntPtr m_hRxThreadTerm = Constants.INVALID_HANDLE_VALUE;
		public IntPtr m_hSocWriteThread = Constants.INVALID_HANDLE_VALUE;
		public IntPtr m_hSocReadThread = Constants.INVALID_HANDLE_VALUE;
        private Thread rxThread = null;
        /// <summary>
        /// Lock for m_bWriteSignal and readWaitPoint, the two flags the reader and writer threads
        /// trade.
        /// </summary>
        private object obj = new object();
		
        private uint m_uiTotBytesSent = 0;
		/// <summary>
		/// True while a write is in progress; the reader checks it at the top of each cycle and
		/// parks instead of starting a new read.
		/// </summary>
		private bool m_bWriteSignal = false;
		/// <summary>
		/// Releases a parked reader: the reader resets it before parking, and WriteUsbThread sets
		/// it in its finally.
		/// </summary>
		private ManualResetEvent m_usbWriteSignal = new ManualResetEvent(false);
		private ManualResetEvent m_usbWriteAsyncSignal = new ManualResetEvent(false);
		/// <summary>
		/// Set by the reader once it has parked, telling the writer that no read is running on the
		/// device.
		/// </summary>
		private ManualResetEvent m_usbReadSignal = new ManualResetEvent(false);
		/// <summary>
		/// Set by the reader when it leaves on a stop, which releases Stop's wait.
		/// </summary>
		private ManualResetEvent m_usbDisconnSignal = new ManualResetEvent(false);
        /// <summary>
        /// True while the reader is blocked in WaitForMultipleObjects on a pending read;
        /// StartSniffer and WriteUsbThread poll it, and the reader clears it at the end of every
        /// outer cycle.
        /// </summary>
        private bool readWaitPoint = false;
      
        private ProxyServer m_oServer = null;

        /// <summary>
        /// Set by StartSniffer only after the reader reached its first wait; Connect returns it as
        /// its result.
        /// </summary>
        private bool sniffingStarted = false;
        /// <summary>
        /// One shared argument object, mutated and passed on for connection and data notifications.
        /// </summary>
        private ProxyEventArgs prxEvet = new ProxyEventArgs();

        /// <summary>
        /// Stop request: makes the reader exit at its next wait and ends StartSniffer's wait for
        /// the meter's answer.
        /// </summary>
        bool bProxyStop = false;
        /// <summary>
        /// Set by the reader only when it leaves for a stop, so that its finally signals
        /// m_usbDisconnSignal.
        /// </summary>
        bool bSottping = false;
        string deviceName = "";
        /// <summary>
        /// Heartbeat thread created by NotifyMeterDisconnected to run StartHeartBeatMonitor.
        /// </summary>
        private Thread hbmThread = null;
        /// <summary>
        /// Counts completed reads up to 2 after each Connect; data is passed on only once it
        /// exceeds 1, so the cancel ahead of the meter-info write and the answer to it are not
        /// forwarded.
        /// </summary>
        int wrCount = 0;
        private System.ComponentModel.IContainer components = null;

        #endregion Field Declaration

        #region Constructor

        /// <summary>
        /// Only lays out the control; no device is opened until Start.
        /// </summary>
        public UsbSniffer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
        #endregion Constructor

        #region Destructor

        /// <summary>
        /// Finalizer path: Dispose(false) closes only the unmanaged handles and leaves the threads
        /// alone.
        /// </summary>
        ~UsbSniffer() 
		{
			Dispose(false);
		}
        #endregion Destructor


        #region Public Interface

        /// <summary>
        /// Hides the inherited Dispose() and runs the disposing path, then suppresses the finalizer
        /// so the handles are not visited twice.
        /// </summary>
        public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Sends sDataToSent to the meter while the reader thread holds the device, blocking the
		/// caller until the write ends. sSource picks the wrapping and logging: "NW" data is
		/// wrapped in XML and its chunk size is cut to fit the wrapper. With no reader thread it
		/// reports the meter as disconnected; with a dead one it only runs the finally.
		/// </summary>
		public void WriteUsbThread(string sSource,string sDataToSent)
		{
            try
            {
                #region  Initialize All

                // No reader means no connection: the disconnect path runs on the thread pool, so
                // this call returns at once.
                if (rxThread == null)
                {
                    BackColor = Color.Red;
                    prxEvet.Data = "NA";
                    prxEvet.IsAlive = false;
                    prxEvet.IsNotify = true;
                    prxEvet.Source = "USB";
                    ThreadPool.QueueUserWorkItem(new WaitCallback(this.NotifyMeterDisconnected), prxEvet);
                    return;
                }
                #endregion Initialize All

                // A reader that has ended skips the write; only the finally below runs.
                if (rxThread.IsAlive )
                {
                    string sMsgToSent = sDataToSent;
                    int iLength = sMsgToSent.Length;

                    lock (obj)
                    {
                        // Under the lock, so the reader, which reads this at the top of each
                        // cycle, sees that a write is pending.
                        m_bWriteSignal = true;
                    }

                    // Waits until the reader is blocked on a pending read, where the cancel event
                    // below can reach it. Setting the write signal on each pass lets a reader that
                    // parked at the top of its cycle go on into a read and reach that point.
                    while (true)
                    {
                        // Pumps window messages while polling, for when the caller is the UI
                        // thread.
                        Application.DoEvents();	
                        m_usbWriteSignal.Set();				

                        if (readWaitPoint)
                        {                            
                            break;
                        }
                        Thread.Sleep(200);
                    }
					// Reset before the wait so that an earlier Set cannot satisfy it, and before
					// the cancel, which the reader may answer at once. The reader sets this after
					// it sees m_bWriteSignal, so the device is idle when the write starts.
					m_usbReadSignal.Reset();
                    // Unblock the Read Thread
                    PInvoke.SetEvent(m_hCancelIoEvent);
                    Utils.LogDebugDetails("Write thread:Wait Read Signal");
					m_usbReadSignal.WaitOne();                    
                    PInvoke.CancelIo(m_hDeviceObject);                    
                    Utils.LogDebugDetails("Write thread:CancelIO");
                    #region While loop
                    // Try to get the device to sent the data.
                    
                    PInvoke.OVERLAPPED OverlappedWriteStruct = new PInvoke.OVERLAPPED();
                    // The write OVERLAPPED uses m_hOverlappedWriteEvent, the event
                    // DeviceWriteCompleteIO waits on.
                    OverlappedWriteStruct.offset = 0;
                    OverlappedWriteStruct.offsetHigh = 0;
                    OverlappedWriteStruct.hEvent = m_hOverlappedWriteEvent;

                    // Unmanaged copy handed to WriteFile and GetOverlappedResult, which need a
                    // pointer that stays valid while a write is pending; the managed struct is
                    // passed along only for its event handle.
                    IntPtr umOverlappedWriteStruct = Marshal.AllocHGlobal(Marshal.SizeOf(OverlappedWriteStruct));
                    Marshal.StructureToPtr(OverlappedWriteStruct, umOverlappedWriteStruct, false);
                    m_uiTotBytesSent = 0x00;

                    bool blSendStatus = false;
                    // The host address length matters only for "NW" data, whose wrapper embeds it.
                    int iHostAddressLength = m_oServer.HostAddress.Length;
                    int iMaxMessageSize = ProxyResources.METER_DATA_MAX_SIZE;
                    if (sSource == "NW")
                    {
                        // Room left for payload after the XML wrapper and host URL, so each
                        // wrapped chunk stays within METER_DATA_MAX_SIZE.
                        iMaxMessageSize = iMaxMessageSize - ProxyResources.METER_XML_WRAPPER_LENGTH - iHostAddressLength;
                    }
                    
                    int iCount =1;
                    int iRemainder = 0;
                    int iStart = 0;
                    // Splits into iCount full chunks plus a remainder. Example: 250 characters
                    // with a limit of 100 give iCount 2 and iRemainder 50, sent as 0–99, 100–199,
                    // then 200–249; 200 characters give two chunks and no remainder. A message at
                    // or below the limit goes as one chunk of its own length, so an empty message
                    // becomes one zero-length write.
                    if (iLength > iMaxMessageSize)
                    {
                        iCount = iLength / iMaxMessageSize;
                        iRemainder = iLength % iMaxMessageSize;                        
                    }
                    else
                    {
                        iMaxMessageSize = iLength;
                    }

                    string sDataStr = "";
                    for (int iIndex = 0; iIndex < iCount; iIndex++)
                    {
                        sDataStr = sMsgToSent.Substring(iStart, iMaxMessageSize);

                        if (iIndex > 0)
                        {
                            // Leaves 600 ms between consecutive chunks; the first chunk goes at
                            // once.
                            Thread.Sleep(600);
                        }
                        // Every chunk reuses the same OVERLAPPED copy and write event.
                        blSendStatus = SendToMeter(sSource, sDataStr, OverlappedWriteStruct, umOverlappedWriteStruct);
                        if(!blSendStatus)
                        {
                            break;
                        }
                        iStart = iStart + iMaxMessageSize;
                    }

                    if (iRemainder > 0 && blSendStatus)
                    {
                        sDataStr = sMsgToSent.Substring(iStart, iRemainder);
                        Thread.Sleep(600);
                        blSendStatus = SendToMeter(sSource, sDataStr, OverlappedWriteStruct, umOverlappedWriteStruct);
                    }

                    // A failed chunk ends the loop, and the remainder goes only when every full
                    // chunk went out, so a failure anywhere is reported here.
                    if (!blSendStatus)
                    {
                        // Notify the GUI that write has failed.
                        ProxyEventArgs prxEvet = new ProxyEventArgs(false,sDataToSent," Meter ","Usb Write Failed");
                        _UsbExceptionNotifyEvent(prxEvet);
                    }
                    #endregion While loop
                }
            }
            catch (Exception ex)
            {
                string sMessage = "Proxy:WriteUsbThread: ";
                ProxyEventArgs prxEvet = new ProxyEventArgs(false,""," Meter ",sMessage+ex.Message);
                // Exceptions are reported on the exception event, not rethrown to the caller.
                _UsbExceptionNotifyEvent(prxEvet);
            }
            finally
            {
                lock (obj)
                {
                    // Clearing the flag and then setting the write signal releases the parked
                    // reader into a new read; this runs on every exit, including the early return.
                    m_bWriteSignal = false;
                }
                m_usbWriteSignal.Set();
            }		
		}
        #endregion Public Interface
        #region Private INterface

        /// <summary>
        /// Writes one chunk with overlapped WriteFile: "NW" data is wrapped first, other sources go
        /// as is, and an empty chunk becomes a zero-length write. A write that does not finish at
        /// once gets up to 500 ms through DeviceWriteCompleteIO. On success the bytes join
        /// m_uiTotBytesSent and the data is logged. Returns false on failure or exception,
        /// reporting the exception rather than throwing.
        /// </summary>
        private bool SendToMeter(string sSource,string sDataToSend, PInvoke.OVERLAPPED OverlappedWriteStruct, IntPtr umOverlappedWriteStruct)
        {
            bool blSendStatus = false;
            try
            {
                uint BytesSent = 0;
                string sMeterData = "";
                if (sDataToSend != "")
                {
                    if (sSource == "NW")
                    {
                        sMeterData = WrapXml(sDataToSend);
                    }
                    else
                    {
                        sMeterData = sDataToSend;
                    }
                }
                // ASCII encoding: characters outside ASCII go out as '?'.
                byte[] szData = System.Text.Encoding.ASCII.GetBytes(sMeterData);
                // A pending write goes on reading the buffer after WriteFile returns: it stays
                // pinned until the write is complete.
                GCHandle pinnedData = GCHandle.Alloc(szData, GCHandleType.Pinned);
                // Passing the unmanaged OVERLAPPED makes the call overlapped, so it may return
                // before the bytes are sent.
                blSendStatus = PInvoke.WriteFile(m_hDeviceObject, szData, (uint)szData.Length, out BytesSent, umOverlappedWriteStruct);
                if (!blSendStatus)
                {
                    // WriteFile returning false is not yet a failure: a pending write is completed
                    // or timed out here.
                    blSendStatus = DeviceWriteCompleteIO(OverlappedWriteStruct, umOverlappedWriteStruct, out BytesSent, 500);
                }
                pinnedData.Free();

                if (blSendStatus)
                {
                    m_uiTotBytesSent += BytesSent;
                    if (sMeterData != "")
                    {
                        switch (sSource)
                        {
                            // From "PROXY" only the meter-info command goes unlogged; every other
                            // source logs each payload.
                            case "PROXY":
                                //Do not log the data to be sent for meter info.
                                if (sMeterData != ProxyResources.CMD_REPORT_METER_INFO)
                                {
                                    Utils.LogDataFromProxyToUsb(sMeterData);
                                }
                                break;
                            case "UI":
                                Utils.LogDataFromProxyToUsb(sMeterData);
                                break;
                            default:
                                Utils.LogDataFromProxyToUsb(sMeterData);
                                break;
                        }
                    }
                    // A write whose byte count is an exact nonzero multiple of
                    // USB_BUFFER_SIZE_DIVIDER is followed by a zero-length write: 2 × the divider
                    // bytes trigger one, 2 × the divider + 1 do not. The empty write sends 0
                    // bytes, so the recursion stops after one level, and its result is ignored.
                    if (BytesSent > 0 && (BytesSent % ProxyResources.USB_BUFFER_SIZE_DIVIDER == 0))
                    {
                        SendToMeter(sSource, "", OverlappedWriteStruct, umOverlappedWriteStruct);
                    }
                }

            }
            catch (Exception ex)
            {
                string sMessage = "Proxy:SendToMeter: ";
                ProxyEventArgs prxEvet = new ProxyEventArgs(false, "", " Meter ", sMessage + ex.Message);
                _UsbExceptionNotifyEvent(prxEvet);
            }
            return blSendStatus;
        }

        /// <summary>
        /// Returns connection-status replies unchanged when they hold both tags; otherwise fills
        /// the received-data wrapper template, putting the host address into its URL tag and the
        /// payload into its Data tag. A tag is filled only when found after the template's first
        /// character.
        /// </summary>
        private string WrapXml(string sDataToSent)
        {
            string sWrappedData = "";
            if (sDataToSent.Contains(ProxyResources.TAG_PROXY_CONNECTION_STATUS) && sDataToSent.Contains(ProxyResources.TAG_STATUS))
            {
                sWrappedData = sDataToSent;
            }
            else
            {
                // Logic to wrap the request from NW to USB.
                sWrappedData = ProxyResources.METER_XML_WRAPPER_DATA_RECIEVED;
                if (sWrappedData.IndexOf(ProxyResources.TAG_HOST_URL) > 0)
                { 
                    sWrappedData = Utils.WrapXml(sWrappedData, "URL", m_oServer.HostAddress);
                }
                if (sWrappedData.IndexOf(ProxyResources.TAG_DATA) > 0)
                {
                    sWrappedData = Utils.WrapXml(sWrappedData, "Data", sDataToSent);
                }
            }
            return sWrappedData;
        }

        /// <summary>
        /// Finishes an overlapped write whose WriteFile returned false. Only ERROR_IO_PENDING leads
        /// to a wait of up to dwTimeout ms on the OVERLAPPED event, after which GetOverlappedResult
        /// gives the byte count. Any other error, a timeout or a failed wait returns false with
        /// pdwIoDataLength left at 0.
        /// </summary>
        private bool DeviceWriteCompleteIO(PInvoke.OVERLAPPED pOverlappedStruct, IntPtr umpOverlappedStruct , out uint pdwIoDataLength,int dwTimeout)
        {
            uint dwError = 0;
            uint dwRetVal = 0;
            bool fReturn = true;

            pdwIoDataLength = 0;

            IntPtr hOverlappedEvent = pOverlappedStruct.hEvent;

            // Must follow WriteFile in SendToMeter with no Win32 call between, or the error read
            // here would belong to that other call.
            dwError = (uint)Marshal.GetLastWin32Error();
            // ERROR_IO_PENDING
            if(dwError == 997)
            {
                dwRetVal = PInvoke.WaitForSingleObject(hOverlappedEvent, dwTimeout);
                // WAIT_OBJECT_0
                if (dwRetVal == 0)
                {
                    // Waiting is allowed here but returns at once, as the event already signalled
                    // completion.
                    fReturn = PInvoke.GetOverlappedResult(  m_hDeviceObject, 
                                                            umpOverlappedStruct, 
                                                            out pdwIoDataLength, 
                                                            true);
                }
                else
                {
                    // WAIT_TIMEOUT
                    if (dwRetVal == 258)
                    {
                        fReturn = false;
                    }
                    else
                    {
                        fReturn = false;
                    }
                }
            }
            else
            {
                fReturn = false;
            }

            return fReturn;
        }
        /// <summary>
        /// Reader loop on its own thread. Each outer pass parks first if a write is pending, then
        /// reads until a short read ends a message; reads that fill USB_MAX_BUFFER_SIZE are joined
        /// with the next. Each read is overlapped and waited on together with the cancel and
        /// terminate events. The loop ends on a stop, or on a failed read, after which it reports
        /// the meter as disconnected.
        /// </summary>
        private unsafe void ReceiveUsbThread()
		{
            bool fWaitingOnRead = true; 
			uint dwDataReceived = 0;
			bool fFinishThread = false;
			bool fTransmissionOn = false;
            #region Do Forever Loop
            // Stays true except on a stop or a failed read; the terminate-event branch leaves it
            // true, so that case starts a new cycle.
            while (fWaitingOnRead)
			{
                try
                {   
                    #region Before Asynchronous Operation
                    // A writer is pending: park here so the writer has the device to itself.
                    if (m_bWriteSignal)
                    {
                        // Reset before the Set: the writer may finish, and set the write signal,
                        // as soon as it sees the read signal.
                        m_usbWriteSignal.Reset();
                        m_usbReadSignal.Set();

                        Utils.LogDebugDetails("Wait for the write signal");
                        // Blocks until WriteUsbThread's finally, which clears m_bWriteSignal
                        // before setting this signal.
                        m_usbWriteSignal.WaitOne();

                        // Flush the device

                        PInvoke.CancelIo(m_hDeviceObject);
                    }
                    #endregion Before Asynchronous Operation

                    dwDataReceived = 0;
                    fTransmissionOn = true;  
                    fFinishThread = false;

                    //BEGIN Asynchronous operation
                    Application.DoEvents();	

                    bool blBoolStatus = true;
                    bool blReadDone = false;
                    // Collects the text of successive full-buffer reads until a short read ends
                    // the message.
                    StringBuilder sbDataRcvd = new StringBuilder();
                    while (blBoolStatus && !blReadDone)
                    {
                        // Create an event to wait for completion of the asynchronous operation
                        PInvoke.OVERLAPPED OverlappedReadStruct = new PInvoke.OVERLAPPED();
                        OverlappedReadStruct.offset = 0;
                        OverlappedReadStruct.offsetHigh = 0;
                        OverlappedReadStruct.hEvent = m_hOverlappedReadEvent;

                        IntPtr umOverlappedReadStruct = Marshal.AllocHGlobal(Marshal.SizeOf(OverlappedReadStruct));
                        Marshal.StructureToPtr(OverlappedReadStruct, umOverlappedReadStruct, false);
                        // Read from the device
                        byte[] sReadBuffer = new byte[ProxyResources.USB_MAX_BUFFER_SIZE];
                        dwDataReceived = 0;   
                        // The whole wait sits inside fixed, so the buffer stays pinned while the
                        // read is pending.
                        fixed (byte* pReadBuffer = sReadBuffer)
                        {
                            // Every read starts with the read, cancel and terminate events
                            // unsignalled; being manual-reset, they would otherwise stay set from
                            // the previous cycle.
                            PInvoke.ResetEvent(m_hOverlappedReadEvent);
                            PInvoke.ResetEvent(m_hCancelIoEvent);
                            PInvoke.ResetEvent(m_hRxThreadTerm);
                            // True means the read finished at once and dwDataReceived holds its
                            // count; false with ERROR_IO_PENDING means it is still in flight.
                            blBoolStatus = PInvoke.ReadFile(m_hDeviceObject, (void*)pReadBuffer, ProxyResources.USB_MAX_BUFFER_SIZE, out dwDataReceived, umOverlappedReadStruct);
                            if (!blBoolStatus)
                            {
                                int error = 0;
                                uint dwWaitResult = 0;

                                error = Marshal.GetLastWin32Error();

                                // ERROR_IO_PENDING
                                if (error == 997)
                                {
                                    //Wait for 3 objects. 1)Event on which resd is pending,2) Write signal from main thread,3) Signal while terminating the proxy.
                                    int iEventCount = 3;
                                    // The order fixes the result indexes tested below: 0 for data,
                                    // 1 for cancel, 2 for terminate. The wait is unbounded and
                                    // returns on the first signalled event.
                                    IntPtr[] EventList = new IntPtr[iEventCount];
                                    EventList[0] = m_hOverlappedReadEvent;
                                    EventList[1] = m_hCancelIoEvent;
                                    EventList[2] = m_hRxThreadTerm;
                                    
                                    lock (obj)
                                    {
                                        // Set only after the resets above, so a writer polling
                                        // this flag signals the cancel event after it was cleared
                                        // for this read, and the signal is not lost.
                                        readWaitPoint = true;
                                    }
                                    // A Stop that came before the resets above has lost its signal: no wait then.
                                    dwWaitResult              = bProxyStop ? 2 : PInvoke.WaitForMultipleObjects(iEventCount, EventList, false, -1);
                                    // Cleared on every wait, so that only a stop sets it for the
                                    // finally below.
                                    bSottping = false;
                                    // Checked before the wait result, so a stop ends the thread
                                    // whichever event woke it.
                                    if (bProxyStop)
                                    {
                                        BackColor = Color.Red;
                                        fWaitingOnRead = false;
                                        bSottping = true;
                                        Thread.Sleep(200);
                                        break;
                                    }

                                    if (dwWaitResult == 0)
                                    {
                                        // Returns at once, as the read event already fired; it
                                        // yields the byte count of the completed read.
                                        blBoolStatus = PInvoke.GetOverlappedResult(  m_hDeviceObject, 
                                                                                    umOverlappedReadStruct, 
                                                                                    out dwDataReceived, 
                                                                                    true);
                                    }
                                    else if (dwWaitResult == 1)
                                    {
                                        // Cancel from the writer: abort the pending read and end
                                        // the inner loop as a read of no bytes, so the outer loop
                                        // can park on the write handshake.
                                        PInvoke.ResetEvent(m_hCancelIoEvent);
                                        PInvoke.ResetEvent(m_hRxThreadTerm);
                                        PInvoke.CancelIo(m_hDeviceObject);
                                        Utils.LogDebugDetails("Cancel IO:"+System.Text.Encoding.ASCII.GetString(sReadBuffer));
                                        blBoolStatus = true;
                                    }
                                    else if (dwWaitResult == 2)
                                    {
                                        // Terminate without bProxyStop: cancel the read and leave
                                        // the inner loop, while fWaitingOnRead stays true so the
                                        // outer loop begins a new cycle.
                                        PInvoke.ResetEvent(m_hCancelIoEvent);
                                        PInvoke.ResetEvent(m_hRxThreadTerm);
                                        PInvoke.CancelIo(m_hDeviceObject);
                                        m_fRxThreadRunning = false;
                                        fWaitingOnRead = true;
                                        Utils.LogDebugDetails("exit the read thread:" + System.Text.Encoding.ASCII.GetString(sReadBuffer));
                                        break;
                                    }
                                    else if (dwWaitResult == 258)
                                    {
                                        Utils.LogDebugDetails("TIMEOUT:" + System.Text.Encoding.ASCII.GetString(sReadBuffer));
                                        blBoolStatus = false;
                                    }
                                    else
                                    {
                                        blBoolStatus = false;
                                    }                                
                                }                            
                            }
                        }
                        // A failed read, or a wait that ended any other way, goes to the else
                        // branch and ends the thread.
                        if (blBoolStatus)// on first read meter is switched off so wait.
                        {
                            if (dwDataReceived >= 0)
                            {
                                //Reset the event,so that next wait for read will return true until data is completely read.
                                blBoolStatus = true;

                                // The data ends at the first zero byte, or at the buffer end if
                                // there is none; dwDataReceived does not bound it.
                                int iDataStarted = 0;
                                int iDataEnded = sReadBuffer.Length;
                                for (int i = 0; i < sReadBuffer.Length; i++)
                                {
                                    if (sReadBuffer[i].Equals((byte)0x00))
                                    {
                                        iDataEnded = i;
                                        break;
                                    }
                                }

                                Utils.LogDebugDetails("dwDataReceived:" + dwDataReceived+"\r\n");
                                Utils.LogDebugDetails("DataLength:" + sReadBuffer.Length+"\r\n");
                                sbDataRcvd.Append(System.Text.Encoding.ASCII.GetString(sReadBuffer, iDataStarted, iDataEnded));
                                
                                // A read shorter than the buffer ends the message; a full buffer
                                // means more follows, and the inner loop reads again and appends.
                                if (dwDataReceived < ProxyResources.USB_MAX_BUFFER_SIZE)
                                {
                                    // Trim drops surrounding whitespace; an all-blank message is
                                    // not passed on, but still counts toward wrCount below.
                                    string sReturn = sbDataRcvd.ToString().Trim();
                                    if (sReturn.Length > 0)
                                    {
                                        Utils.LogDebugDetails("Inside ReceiveUsbThread:m_bWriteSignal="+m_bWriteSignal.ToString());
                                        Utils.LogDebugDetails("sData.Length:"+sReturn.Length+" sData="+ sReturn);
                                        // The first two completed reads after a Connect are
                                        // dropped: in StartSniffer these are the cancel ahead of
                                        // the meter-info write and the meter's answer to it.
                                        if (wrCount > 1)
                                        {
                                            Utils.LogDataFromUsb(sReturn);
                                            prxEvet.Data = sReturn;
                                            prxEvet.Source = "USB";								

                                            _UsbReadNotifyEvent(prxEvet);
                                        }
                                    }
                                    // Stops counting at 2, which is all the check above needs.
                                    if (wrCount <= 1) wrCount++;
                                    blBoolStatus = true;
                                    blReadDone = true;
                                    #region reset to cancel IO
                                    //This is the fix for meter issue.When proxy is terminated before reading completely the status response.
                                    //This will help to get back to the same status which reseting USB will do.This will happen only if there is a write signal from main thread.
                                    if (m_bWriteSignal)
                                    {
                                        PInvoke.ResetEvent(m_hCancelIoEvent);
                                        PInvoke.ResetEvent(m_hRxThreadTerm);
                                        PInvoke.CancelIo(m_hDeviceObject);
                                    }
                                    #endregion reset to cancel IO

                                    // The unmanaged OVERLAPPED copy is released here, once the
                                    // message is complete.
                                    if (umOverlappedReadStruct != IntPtr.Zero)
                                    {
                                        Marshal.FreeHGlobal(umOverlappedReadStruct);
                                    }
                                }
                            }
                        }
                        else
                        {
                            //If this is started for the first time the meter will be off so the above loop continues until the meter is alive.
                            //So we can safely come to this condition and break from the look forever to find the meter.
                            this.BackColor = Color.Red;
                            prxEvet.Data = "NA";
                            prxEvet.IsAlive = false;
                            prxEvet.IsNotify = true;
                            prxEvet.Source = "USB";

                            // Queued to the thread pool because NotifyMeterDisconnected aborts
                            // rxThread, which is this very thread.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(this.NotifyMeterDisconnected), prxEvet);

                            fWaitingOnRead = false;
                            break;
                        }
                    }
                    //END Asynchronous operation
                }
                catch (Exception Ex)
                {
                    string sMessage = "Proxy:ReceiveUsbThread: ";
                    ProxyEventArgs prxEvet = new ProxyEventArgs(false, "", " Meter ", sMessage + Ex.Message);
                    // An exception ends only this cycle; the outer loop goes on with the next one.
                    _UsbExceptionNotifyEvent(prxEvet);
                }
                finally
                {
                    lock (obj)
                    {
                        readWaitPoint = false;
                    }
                    // Only a stop sets this, which releases Stop's wait on m_usbDisconnSignal.
                    if (bSottping)
                    {
                        m_usbDisconnSignal.Set();
                    }
                }
			}
			#endregion Do Forever Loop


		}



        //Call To start the sniffer. This will semd start messages to meter and return only when it finds the meter is alive and recieves the report meter info.
        public void Start()
        {
            // Blocks until the sniffer has started and the meter's answer to the meter-info
            // command has been read, or the connect has failed.
            bool blIsMeterAlive = Connect();
            if(!blIsMeterAlive)
            {
                // OrangeRed marks a failed start; the heartbeat started by NotifyMeterDisconnected
                // then retries Connect.
                this.BackColor = Color.OrangeRed;
                prxEvet.Data        = "NA";
                prxEvet.IsAlive     = false;
                prxEvet.Source      = "USB";
                prxEvet.IsNotify    = true;
               
                Utils.LogMessagning("MESSAGE :  ", " Proxy ", "UI", "Meter is not active", DateTime.Now);
                //Repeat for every 200 milli secs to check whether meter is active.
                ThreadPool.QueueUserWorkItem(new WaitCallback(this.NotifyMeterDisconnected), prxEvet);
            }
            else
            {
                Utils.LogMessagning("MESSAGE :  ", " Proxy ", "UI", "Meter is active ", DateTime.Now);
                NotifyMeterConnection("AA", true);
            }
        }

        //To notify the connection status of meter.
        public void NotifyMeterConnection(string data,bool alive)
        {
            // Writes into the shared prxEvet, so these values stay on it for later notifications
            // that do not overwrite them.
            prxEvet.Data = data;
            prxEvet.IsAlive = alive;
            prxEvet.Source = "USB";
            prxEvet.IsNotify = true;
            _UsbReadNotifyEvent(prxEvet);
        }
        //To monitor the heart beat of meter,That is used to inform the ui that meter is Off or On.
        private void StartHeartBeatMonitor()
        {
            // Runs on hbmThread: retries Connect every 200 ms plus the time each attempt takes,
            // and returns only after one succeeds, then reports the meter alive.
            bool blStatus = false;
            do
            {
                Application.DoEvents();	
               
                Thread.Sleep(200);

                blStatus  = Connect();

            } while (!blStatus);

            if (blStatus)
            {
                NotifyMeterConnection("AA", true);
            }
        }

        /// <summary>
        /// Teardown and restart after the meter is lost, run on the thread pool. It closes the
        /// device, stops both threads, raises the disconnected notification only once until
        /// StartSniffer clears MeterNotActiveNotified, waits METER_HBM_TICK, then starts a new
        /// heartbeat thread.
        /// </summary>
        private void NotifyMeterDisconnected(object obj)
        {
            ProxyEventArgs e = (ProxyEventArgs)obj;
            // Also aborts an alive hbmThread and sets it to null, so a heartbeat whose Connect
            // failed is replaced rather than doubled.
            DisposeAll();
            if (!ProxyResources.MeterNotActiveNotified)
            {
                _UsbReadNotifyEvent(e);
                ProxyResources.MeterNotActiveNotified = true;
            }
            Thread.Sleep(ProxyResources.METER_HBM_TICK);
            
            // A heartbeat started by another call during the sleep above is aborted before the new
            // one starts.
            if (hbmThread != null)
            {
                if (hbmThread.IsAlive)
                {
                    hbmThread.Abort();
                }
                hbmThread = null;
            }
            hbmThread = new Thread(StartHeartBeatMonitor);
            hbmThread.Name = "ReceiveUsb";
            hbmThread.IsBackground = true;
            hbmThread.Priority = ThreadPriority.Lowest;
            hbmThread.Start();
        }


        #endregion Private INterface

        #region Startup/Cleanup routines
        // Initialize the proxy and also start the receive thread.
        public void StartSniffer()
        {           
            // Cleared before the reader starts, so the poll below waits for this reader's own
            // first wait.
            readWaitPoint  = false;
            // A stop left from DisposeAll would otherwise end the new reader at its first wait.
            bProxyStop  = false;
            //Start the Receive USB thread
            rxThread = new Thread(ReceiveUsbThread);
            rxThread.Name = "ReceiveUsb";
            rxThread.IsBackground = true;
            rxThread.Priority = ThreadPriority.AboveNormal;
            rxThread.Start();
            Thread reader = rxThread;
            this.BackColor = Color.GreenYellow;

            while (true)
            {
                Application.DoEvents();	
                
                // Reached once the reader is blocked on its first pending read.
                if (readWaitPoint)
                {
                    break;
                }
                // The reader left before its first wait (the first read failed) and has reported
                // the meter off: sniffing did not start.
                if (!reader.IsAlive)
                {
                    return;
                }
                Thread.Sleep(200);
            }
            sniffingStarted = true;

            // Clears the once-only guard so that a later loss of the meter is reported again.
            ProxyResources.MeterNotActiveNotified = false;
            //Write to USB to give the status of meter.
            WriteUsbThread("PROXY", ProxyResources.CMD_REPORT_METER_INFO);
            // Return (and let Start report "AA") only once the answer has been read: the second
            // completed read, which is not passed on. A write before it would take its place.
            while (wrCount <= 1 && !bProxyStop)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Opens the device for overlapped read and write, with no sharing, and creates four
        /// manual-reset, initially unsignalled events. On success it starts the sniffer, which
        /// blocks until the first command is sent. False when the device does not open, or when
        /// its first read fails.
        /// </summary>
        private bool Connect()
        {
            bool blRetVal = false;
            // A new ProxyServer on each attempt; its HostAddress feeds the "NW" wrapping and chunk
            // size.
            m_oServer = new ProxyServer();
            // Modify the device name as per the USB Driver
            deviceName = Utils.FormatDeviceName(ProxyResources.USB_DEVICE_NAME);
            // Create handle to new device.
            // GENERIC_READ | GENERIC_WRITE, OPEN_EXISTING, FILE_FLAG_OVERLAPPED
            m_hDeviceObject = PInvoke.CreateFile(deviceName, 0xC0000000,
                                                0, IntPtr.Zero,
                                                3,
                                                0x40000000,
                                                IntPtr.Zero);

            if (m_hDeviceObject != Constants.INVALID_HANDLE_VALUE)
            {
                // Four unnamed events: a name would make the later calls open the first call's
                // event, and the reader could not tell a read, a cancel and a stop apart.
                m_hOverlappedWriteEvent = PInvoke.CreateEvent(Constants.NULL_SECURITY_ATTRIBUTES, true, false, null);
                m_hOverlappedReadEvent = PInvoke.CreateEvent(Constants.NULL_SECURITY_ATTRIBUTES, true, false, null);
                m_hCancelIoEvent = PInvoke.CreateEvent(Constants.NULL_SECURITY_ATTRIBUTES, true, false, null);
                m_hRxThreadTerm = PInvoke.CreateEvent(Constants.NULL_SECURITY_ATTRIBUTES, true, false, null);
                // Reset on each attempt: StartSniffer sets sniffingStarted, and the reader counts
                // wrCount from zero.
                sniffingStarted = false;
                wrCount         = 0;
                StartSniffer();
                blRetVal        = sniffingStarted;
            }
            return blRetVal;
        }


        /// <summary>
        /// Stops the reader and closes everything. bProxyStop is set before the terminate event, so
        /// the reader takes its stop branch and signals m_usbDisconnSignal, which Stop waits for
        /// before DisposeAll.
        /// </summary>
        public void Stop()
        {
            bProxyStop  = true;
            prxEvet.IsAlive = false;
            if (m_hRxThreadTerm != Constants.INVALID_HANDLE_VALUE)
            {               
                // Reset first so a signal left from an earlier stop cannot end this wait.
                m_usbDisconnSignal.Reset();
                PInvoke.SetEvent(m_hRxThreadTerm);
                m_usbDisconnSignal.WaitOne();
            }

           DisposeAll();
        }

        /// <summary>
        /// Each handle is closed once and set back to INVALID_HANDLE_VALUE, so repeated calls from
        /// Stop, DisposeAll and Dispose close nothing twice.
        /// </summary>
        private void DisposeUnManaged()
        {
            // Clean up USB Resources
            if (m_hDeviceObject != Constants.INVALID_HANDLE_VALUE)
            {
                PInvoke.CloseHandle(m_hDeviceObject);
                m_hDeviceObject = Constants.INVALID_HANDLE_VALUE;
            }

            if (m_hOverlappedWriteEvent != Constants.INVALID_HANDLE_VALUE)
            {
                PInvoke.CloseHandle(m_hOverlappedWriteEvent);
                m_hOverlappedWriteEvent = Constants.INVALID_HANDLE_VALUE;
            }
            if (m_hOverlappedReadEvent != Constants.INVALID_HANDLE_VALUE)
            {
                PInvoke.CloseHandle(m_hOverlappedReadEvent);
                m_hOverlappedReadEvent = Constants.INVALID_HANDLE_VALUE;
            }

            if (m_hCancelIoEvent != Constants.INVALID_HANDLE_VALUE)
            {
                PInvoke.CloseHandle(m_hCancelIoEvent);
                m_hCancelIoEvent = Constants.INVALID_HANDLE_VALUE;
            }
			
            if (m_hRxThreadTerm != Constants.INVALID_HANDLE_VALUE)
            {
                PInvoke.CloseHandle(m_hRxThreadTerm);
                m_hRxThreadTerm = Constants.INVALID_HANDLE_VALUE;
            }
        }
        #endregion Startup/Cleanup routines


        #region Dispose the resources

        // Dispose the Managed Resources
        private void DisposeManaged()
        {
            //Clean up thread resources
            if (rxThread != null)
            {
                // An exception from Abort is swallowed and leaves the field set.
                try
                {
                    if(rxThread.IsAlive)
                    {
                        rxThread.Abort();
                    }
                    rxThread = null;
                }
                catch
                {
                }
            }
            if (hbmThread != null)
            {
                try
                {
                    if (hbmThread.IsAlive)
                    {
                        hbmThread.Abort();
                    }
                    hbmThread = null;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Marks the proxy stopped; the reader and StartSniffer both poll bProxyStop.
        /// </summary>
        private void ResetProxy()
        {
            bProxyStop = true;
            prxEvet.IsAlive = false;
        }
        /// <summary>
        /// Order: stop flag first, then the handles, then the thread aborts.
        /// </summary>
        private void DisposeAll()
        {
            ResetProxy();
            DisposeUnManaged();
            DisposeManaged();
        }

        // Dispose the resources for all the objects 
        protected override void Dispose( bool disposing )
		{
			// Threads are aborted only on the disposing path and only when components is non-null;
			// the handles are closed on both paths.
			if( disposing )
            {
                if (components != null)
                {
                    DisposeManaged();

                    components.Dispose();
                }
            }
            DisposeUnManaged();
            
            base.Dispose(disposing);
		}
        #endregion Dispose the resources

        #region Additional routines
	    /// <summary>
	    /// Designer layout: a 24×22 square whose color shows state, red when the meter is off,
	    /// OrangeRed after a failed start, GreenYellow while sniffing starts.
	    /// </summary>
	    private void InitializeComponent()
		{
            this.SuspendLayout();
			// 
			// UsbSniffer
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Red;
            this.Name = "UsbSniffer";
            this.Size = new System.Drawing.Size(24, 22);
            this.ResumeLayout(false);
        }
        #endregion Additional routines
    }
}
