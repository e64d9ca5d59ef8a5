/*
 * Tests that drive a K700Driver, and separately a Proxy exposed over .NET remoting, against a
 * separate MeterStandIn process, and check the events or callbacks that come back. Each test
 * builds a MeterLink, or a StandIn plus a Proxy. StandIn starts the process, reads the port it
 * prints and stores it in METER_STANDIN_PORT, the variable these tests set to steer where the link
 * connects. MeterLink queues the driver's events and WaitForEvent consumes them in order, while
 * StandIn keeps the process's output lines so tests can count connects and disconnects. Disposal
 * stops the proxy first and then kills the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ELDALIA.K700.Common;
using ELDALIA.K700.Core;
using ELDALIA.K700.MeterInterface;
using Xunit;
using MeterInfo = ELDALIA.K700.MeterInterface.MeterInfo;
using MeterStatus = ELDALIA.K700.MeterInterface.MeterStatus;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The meter link: 004's K700Driver and 005's remoting server reach the meter
    /// stand-in through 003's Proxy and the Win32 stand-in.
    /// </summary>
    public class MeterLinkTests
    {
        /// <summary>
        /// Shared limit for thread joins and event waits; StandIn.WaitFor applies its own separate
        /// 15 second limit.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(15);

        [Fact]
        public void StartProxyGetsTheUsbConnectedEvent()
        {
            using (MeterLink link = new MeterLink("--type", "DM100"))
            {
                // Only StartProxy's error flag is checked here; the connection itself is confirmed
                // by the event carrying true and by the UsbConnection property.
                Assert.False(link.Driver.StartProxy().error);
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeUSBConnection, o => (bool)o));
                Assert.True(link.Driver.UsbConnection);
            }
        }

        [Fact]
        public void AMeterWhoseFirstReadFailsIsReportedOffUntilItAnswers()
        {
            // A device that opens and then fails its first read, as a meter switched off does.
            TcpListener dropping = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the OS choose a free loopback port, which is read back from
            // LocalEndpoint below.
            dropping.Start();
            // The background thread accepts each connection and closes it at once, and it ends
            // when the listener's stop makes AcceptSocket throw.
            new Thread(delegate() { try { while (true) dropping.AcceptSocket().Close(); } catch (SocketException) { } }) { IsBackground = true }.Start();
            using (MeterLink link = new MeterLink())
            {
                // The port StandIn published is kept so it can be restored once the failure has
                // been seen.
                string meterPort = Environment.GetEnvironmentVariable("METER_STANDIN_PORT");
                Environment.SetEnvironmentVariable("METER_STANDIN_PORT", ((IPEndPoint)dropping.LocalEndpoint).Port.ToString());
                // StartProxy runs on its own thread so that a hang fails the Join assertion
                // instead of blocking the test.
                Thread start = new Thread(delegate() { link.Driver.StartProxy(); }) { IsBackground = true };
                start.Start();
                Assert.True(start.Join(Timeout));
                // The first connection event must report the link as down (false).
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeUSBConnection, o => !(bool)o));
                // With the real port restored, the test expects a later connection attempt to
                // reach the meter, shown by an event carrying true.
                Environment.SetEnvironmentVariable("METER_STANDIN_PORT", meterPort);
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeUSBConnection, o => (bool)o));
            }
            // Stopped only after the link is disposed, which also ends the accept loop.
            dropping.Stop();
        }

        [Fact]
        public void GetMeterInfoReadsThePcnAndSerialOfTheMeter()
        {
            // These arguments set the PCN and serial the meter process reports; GetMeterInfo is
            // sent only after the connection event has arrived.
            using (MeterLink link = new MeterLink("--type", "G900", "--pcn", "G912", "--serial", "0999888"))
            {
                link.Driver.StartProxy();
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeUSBConnection, o => (bool)o));
                link.Driver.GetMeterInfo();
                // The payload casts are safe because WaitForEvent tests the event type before it
                // calls the predicate.
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeMeterInfo,
                    o => ((MeterInfo)o).meterPcn == "G912" && ((MeterInfo)o).meterSerialNumber == "0999888"));
            }
        }

        [Fact]
        public void StopProxyThenStartProxyReconnects()
        {
            using (MeterLink link = new MeterLink())
            {
                link.Driver.StartProxy();
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeUSBConnection, o => (bool)o));
                // The helper waits for the first "PC disconnected" line before the proxy is
                // started again.
                link.StopProxy();
                link.Driver.StartProxy();
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeUSBConnection, o => (bool)o));
                // Two "PC connected" lines, one per StartProxy, show this is a real second
                // connection and not the first one still open.
                Assert.True(link.StandIn.WaitFor("PC connected", 2));
                // A status query answered with MeterIdle shows the reopened link carries requests.
                link.Driver.GetMeterStatus();
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeMeterStatus,
                    o => ((MeterStatus)o).status == K700StatusEnum.MeterIdle));
            }
        }

        [Fact]
        public void AMeterErrorStatusCarriesItsCodeAndDescription()
        {
            // For this --status setting the test expects error code 2104 and a description
            // beginning with "Mechanical error".
            using (MeterLink link = new MeterLink("--status", "210"))
            {
                link.Driver.StartProxy();
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeUSBConnection, o => (bool)o));
                link.Driver.GetMeterStatus();
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeMeterStatus,
                    o => ((MeterStatus)o).errorCode == "2104" && ((MeterStatus)o).description.StartsWith("Mechanical error")));
            }
        }

        /// <summary>An outside program's callback: the Shipping Assistant role.</summary>
        private class StatusSink : ProxyEventSink
        {
            /// <summary>
            /// Filled on the remoting callback thread and read on the test thread; both lock the
            /// list itself, which is also the monitor that is pulsed.
            /// </summary>
            public readonly List<object> Replies = new List<object>();

            protected override void ProxyResponseCallBack_Handler(MeterResponseTypeEnum type, object response)
            {
                lock (Replies)
                {
                    // Only MeterStatus replies are kept, but every callback pulses, so a waiting
                    // test wakes on any reply type.
                    if (type == MeterResponseTypeEnum.MeterStatus)
                        Replies.Add(response);
                    Monitor.PulseAll(Replies);
                }
            }
        }

        [Fact]
        public void RemotingClientGetsTheMeterStatus()
        {
            // This test uses the Proxy directly, without a K700Driver, so it starts its own
            // StandIn.
            using (StandIn standIn = new StandIn("--type", "K700"))
            {
                Proxy proxy = new Proxy();
                proxy.Start();
                try
                {
                    // Registers the proxy for remoting; this has to happen before the client below
                    // calls the server through the ipc URL.
                    ELDALIA.K700.ProxyServer.Utils.MarshallProxyServer(proxy);

                    // Activator.GetObject returns a remoting proxy, and every call on it,
                    // including the event subscription, goes through the ipc channel.
                    IProxyServer server = (IProxyServer)Activator.GetObject(typeof(IProxyServer),
                        "ipc://K700ProxyServer/K700ProxyServer.rem");
                    StatusSink sink = new StatusSink();
                    server.MeterReponseEvent += new MeterReponseEventHandler(sink.ProxyResponseCallBack);
                    RequestToMeter request = new RequestToMeter();
                    request.Sender = "Shipping Assistant";
                    request.Command = "ReportStatus";
                    // The reply arrives asynchronously through the subscribed event, not as a
                    // return value of Send.
                    server.Send(request);

                    lock (sink.Replies)
                    {
                        // The count check under the lock skips the wait when the reply is already
                        // in; otherwise Wait returns on the first pulse or on timeout, and
                        // Assert.Single then needs exactly one status reply.
                        if (sink.Replies.Count == 0)
                            Monitor.Wait(sink.Replies, Timeout);
                        Assert.Single(sink.Replies);
                    }
                    // The reply is the Common MeterStatus type, not the MeterInterface type
                    // aliased at the top, hence the full name.
                    ELDALIA.K700.Common.MeterStatus status = (ELDALIA.K700.Common.MeterStatus)sink.Replies[0];
                    Assert.Equal(ELDALIA.K700.Common.MeterStatusEnum.MeterIdle, status.Status);
                    // The postage the meter process is expected to report when no funds arguments
                    // are given.
                    Assert.Equal(125.50, status.PostageInMeter);
                }
                finally
                {
                    proxy.Stop();
                    proxy.Dispose();
                    // Waiting for the disconnect line keeps the next test from meeting this
                    // connection still open.
                    standIn.WaitFor("PC disconnected", 1);
                }
            }
        }

        /// <summary>
        /// A K700Driver on a meter stand-in; Dispose stops the proxy before the stand-in ends, so
        /// no reconnect poller is left behind.
        /// </summary>
        internal sealed class MeterLink : IDisposable
        {
            public readonly StandIn StandIn;
            public readonly K700Driver Driver = new K700Driver();
            /// <summary>
            /// Every driver event in arrival order; WaitForEvent removes a match together with all
            /// older events.
            /// </summary>
            private readonly List<KeyValuePair<K700DriverEventType, object>> events = new List<KeyValuePair<K700DriverEventType, object>>();
            /// <summary>
            /// How many times StopProxy has run, which is also how many "PC disconnected" lines the
            /// process should have printed so far.
            /// </summary>
            private int stops;

            public MeterLink(params string[] args)
            {
                StandIn = new StandIn(args);
                // The driver raises events on its own threads; the handler only queues them and
                // wakes any WaitForEvent.
                Driver.DriverEvent += delegate(K700DriverEventType type, object obj)
                {
                    lock (events)
                    {
                        events.Add(new KeyValuePair<K700DriverEventType, object>(type, obj));
                        Monitor.PulseAll(events);
                    }
                };
            }

            /// <summary>Waits for a new event of this type that passes the check, and consumes it.</summary>
            public bool WaitForEvent(K700DriverEventType type, Predicate<object> check)
            {
                // An absolute deadline, so repeated wake-ups do not stretch the total wait beyond
                // Timeout.
                DateTime until = DateTime.Now + Timeout;
                lock (events)
                {
                    while (true)
                    {
                        // FindIndex scans from the oldest event, and the && evaluates the type
                        // test before the predicate.
                        int i = events.FindIndex(e => e.Key == type && check(e.Value));
                        if (i >= 0)
                        {
                            // For example, events [A, B (match), C] leave [C]: A is dropped too,
                            // so a stale event can never satisfy a later wait.
                            events.RemoveRange(0, i + 1);
                            return true;
                        }
                        TimeSpan left = until - DateTime.Now;
                        if (left <= TimeSpan.Zero)
                            return false;
                        // Wait releases the lock so the driver's handler can add events; a pulse
                        // or the remaining time wakes it and the scan repeats.
                        Monitor.Wait(events, left);
                    }
                }
            }

            /// <summary>StopProxy, until the stand-in has seen the link close.</summary>
            public void StopProxy()
            {
                Driver.StopProxy();
                // ++stops makes each call wait for one more disconnect line than the call before,
                // so the second StopProxy needs two.
                Assert.True(StandIn.WaitFor("PC disconnected", ++stops));
                // StopProxy's thread clears the driver's proxy right after closing the link.
                Thread.Sleep(500);
            }

            public void Dispose()
            {
                try
                {
                    // More connects than stops means a link is still open, so the proxy is stopped
                    // before the process is killed; a test that never connected skips this.
                    if (StandIn.Count("PC connected") > stops)
                        StopProxy();
                }
                finally
                {
                    // In the finally, so the process is killed even when StopProxy's assertion
                    // throws.
                    StandIn.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// The meter stand-in (stubs/MeterStandIn) in its own process, on a free port that the Win32
    /// stand-in is pointed at.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly Process process = new Process();
        private readonly List<string> lines = new List<string>();

        public StandIn(params string[] args)
        {
            // MeterStandIn.exe is expected in the test output folder and is run under mono.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MeterStandIn.exe");
            // --port 0 lets the process choose its own port, which it reports in its "listening
            // on" line.
            process.StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" --port 0 " + string.Join(" ", args));
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e)
            {
                lock (lines)
                {
                    // A null Data marks the end of the output; it still pulses so that waiters
                    // recheck.
                    if (e.Data != null)
                        lines.Add(e.Data);
                    Monitor.PulseAll(lines);
                }
            };
            process.Start();
            // Without BeginOutputReadLine after Start, no OutputDataReceived events would arrive.
            process.BeginOutputReadLine();
            if (!WaitFor("listening on", 1))
                throw new InvalidOperationException("the meter stand-in did not start");
            string first = lines.Find(l => l.Contains("listening on"));
            Environment.SetEnvironmentVariable("METER_STANDIN_PORT", first.Substring(first.LastIndexOf(':') + 1));
        }

        public int Count(string text)
        {
            // Counts the lines that contain the text, so repeated messages add up, and one line
            // can match several searches.
            lock (lines)
                return lines.FindAll(l => l.Contains(text)).Count;
        }

        /// <summary>Waits until the stand-in has printed a line holding text this many times.</summary>
        public bool WaitFor(string text, int times)
        {
            DateTime until = DateTime.Now + TimeSpan.FromSeconds(15);
            lock (lines)
            {
                // Count takes the same lock again, which is allowed because Monitor locks are
                // re-entrant on the same thread.
                while (Count(text) < times)
                {
                    TimeSpan left = until - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                        return false;
                    Monitor.Wait(lines, left);
                }
                return true;
            }
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited; that case
            // is ignored.
            try { process.Kill(); } catch (InvalidOperationException) { }
            process.Dispose();
        }
    }
}
