using System;
using System.Collections.Generic;
using System.Threading;
using ELDALIA.K700.Core.DataServer;
using ELDALIA.K700.Core.Meter;
using ELDALIA.K700.Core.Modules;

namespace ELDALIA.K700.Core
{
    /// <summary>
    /// The hub between the meter on USB (UsbSniffer) and the meter's data centre (NetworkSniffer).
    /// Meter replies and the "AA"/"NA" notices go to ProxyDataNotifyEvent; the meter's own network
    /// messages (ProxyConnect, SendData) go to NetworkSniffer, whose answers go back to the meter.
    /// Sends are queued and written by one thread, so a Send made from inside a data event does
    /// not wait on the USB reader that raised it. The sniffers are made in Start, so building a
    /// Proxy costs nothing.
    /// </summary>
    public class Proxy : IProxy, IDisposable
    {
        public event ProxyEventHandler ProxyDataNotifyEvent;
        public event ProxyExceptionHandler ProxyExceptionNotifyEvent;

        private UsbSniffer usb = null;
        private NetworkSniffer net = null;
        private Queue<DataQ> usbQ = new Queue<DataQ>();
        private Queue<DataQ> netQ = new Queue<DataQ>();
        private AutoResetEvent usbQSignal = new AutoResetEvent(false);
        private AutoResetEvent netQSignal = new AutoResetEvent(false);
        private bool bStopped = true;

        public void Start()
        {
            if (usb == null)
            {
                usb = new UsbSniffer();
                net = new NetworkSniffer();
                // The sniffers raise their events without a null check: subscribe before starting.
                usb.UsbReadNotifyEvent += new ProxyEventHandler(OnUsbData);
                usb.UsbExceptionNotifyEvent += new ProxyExceptionHandler(OnException);
                net.NetworkReadNotifyEvent += new ProxyEventHandler(OnNetworkData);
                net.NetworkExceptionNotifyEvent += new ProxyExceptionHandler(OnException);
            }
            bStopped = false;
            StartQueue(usbQ, usbQSignal, "ProxyUsbWrite");
            StartQueue(netQ, netQSignal, "ProxyNetwork");
            usb.Start();
        }

        public void Stop()
        {
            bStopped = true;
            usbQSignal.Set();
            netQSignal.Set();
            if (usb != null)
                usb.Stop();
            if (net != null)
                net.Disconnect();
        }

        public void Send(string sSource, string sDataToSent)
        {
            Enqueue(usbQ, usbQSignal, sSource, sDataToSent);
        }

        public void Dispose()
        {
            if (usb != null)
                usb.Dispose();
            if (net != null)
                net.Dispose();
        }

        private void Enqueue(Queue<DataQ> q, AutoResetEvent signal, string sSource, string sData)
        {
            DataQ item = new DataQ();
            item.Source = sSource;
            item.Data = sData;
            lock (q)
                q.Enqueue(item);
            signal.Set();
        }

        private void StartQueue(Queue<DataQ> q, AutoResetEvent signal, string sName)
        {
            Thread t = new Thread(delegate() { RunQueue(q, signal); });
            t.Name = sName;
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Hands the queued items, in order, to the meter (usbQ) or to the data centre (netQ).
        /// </summary>
        private void RunQueue(Queue<DataQ> q, AutoResetEvent signal)
        {
            while (!bStopped)
            {
                signal.WaitOne();
                while (!bStopped)
                {
                    DataQ item;
                    lock (q)
                    {
                        if (q.Count == 0)
                            break;
                        item = q.Dequeue();
                    }
                    try
                    {
                        if (q == usbQ)
                            usb.WriteUsbThread(item.Source, item.Data);
                        else
                            net.ProcessSentData(item.Data);
                    }
                    catch (Exception ex)
                    {
                        OnException(new ProxyEventArgs(false, item.Data, item.Source, "Proxy:" + ex.Message));
                    }
                }
            }
        }

        private void OnUsbData(ProxyEventArgs e)
        {
            string sData = e.Data;
            // IsNotify says nothing here: UsbSniffer's one args object keeps it from the "AA" notice.
            if (sData.Contains(ProxyResources.TAG_PROXY_CONNECT) || sData.Contains(ProxyResources.TAG_SEND_DATA))
            {
                Enqueue(netQ, netQSignal, "USB", sData);
                return;
            }
            // UsbSniffer reuses one args object for every message: pass on a copy.
            ProxyEventArgs copy = new ProxyEventArgs(e.IsAlive, sData, e.Source, e.ErrorMessage, e.Destination);
            copy.IsNotify = e.IsNotify;
            ProxyEventHandler handler = ProxyDataNotifyEvent;
            if (handler != null)
                handler(copy);
        }

        private void OnNetworkData(ProxyEventArgs e)
        {
            Send("NW", e.Data);
        }

        private void OnException(ProxyEventArgs e)
        {
            ProxyExceptionHandler handler = ProxyExceptionNotifyEvent;
            if (handler != null)
                handler(e);
        }
    }
}
