// Stand-in for the postage meter: its restart (RebootMeter, which the PC sends on a meter error).
// The meter answers nothing: it drops the USB link at once, is gone while it starts (StartSeconds,
// see Meter.Setup.cs) and comes back with its error cleared; the PC's next contact gets its
// statuses. Program hands it the listener, on the same port again after the start, and the open connection
// (Listener, Unplug).
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;

namespace MeterStandIn
{
    public partial class Meter
    {
        public TcpListener Listener;
        public Action Unplug;

        [Command("RebootMeter")]
        private string RebootMeter(XmlElement msg)
        {
            Console.WriteLine("restarting");
            IPEndPoint at = (IPEndPoint)Listener.LocalEndpoint;
            Listener.Stop();
            if (Unplug != null)
                Unplug();
            Timer timer = null;
            timer = new Timer(delegate
            {
                timer.Dispose();
                lock (State)
                {
                    if (State.SetupComplete)
                    {
                        State.SetStatus(1);
                    }
                    Listener = new TcpListener(at);
                    Listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    Listener.Start();
                    Console.WriteLine("restarted");
                }
            }, null, StartSeconds * 1000, Timeout.Infinite);
            return null;
        }
    }
}
