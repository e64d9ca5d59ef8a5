// Stand-in for the postage meter (K700, DM100 or G900) on the PC's USB port. The Win32 stand-in
// (stubs/win32, CreateFile on the meter's device path) connects to it on 127.0.0.1; it reads the
// PC's <PcHostToMeterMsg> messages and answers <MeterToPcHostMsg> messages computed from the
// meter's state (Meter*.cs), each ended by a NUL byte.
//
//   mono MeterStandIn.exe [--type K700|DM100|G900] [--pcn PCN] [--serial NUMBER]
//                         [--setup complete|incomplete] [--port N] [--datacenter URL]
//                         [--updates UIC,RM,...] [--last-inspection DAYS] [--features 1|2]
//                         [--status N]
//
// The port defaults to METER_STANDIN_PORT, else 45700; --port 0 takes a free one. The data centre
// (stubs/DataCenterStandIn) defaults to http://127.0.0.1:8780. --updates lists the updates waiting
// for the meter, --last-inspection the days since its last inspection (default 30; one is due
// after 90). --features is the mode the meter reports (1 proxy only, 2 the full program); --status
// the set-up meter's status instead of idle: 301 to 305 (an inspection or upload required, until
// the PC acknowledges it), an error such as 210 (a mechanical error, which RebootMeter clears). The
// first line printed is "MeterStandIn listening on 127.0.0.1:<port>".
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MeterStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            MeterState state = new MeterState();
            string env = Environment.GetEnvironmentVariable("METER_STANDIN_PORT");
            int port = string.IsNullOrEmpty(env) ? 45700 : int.Parse(env);
            string pcn = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--type": state.Type = (MeterType)Enum.Parse(typeof(MeterType), args[i + 1], true); break;
                    case "--pcn": pcn = args[i + 1]; break;
                    case "--serial": state.Serial = args[i + 1]; break;
                    case "--setup": state.SetupComplete = args[i + 1] == "complete"; break;
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--datacenter": state.DataCenterUrl = args[i + 1]; break;
                    case "--updates": state.PendingUpdates.AddRange(args[i + 1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)); break;
                    case "--features": state.ConfiguredFeatures = int.Parse(args[i + 1]); break;
                    case "--status": state.SetStatus(int.Parse(args[i + 1])); break;
                    case "--last-inspection": state.LastInspection = DateTime.Now.AddDays(-int.Parse(args[i + 1])); break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            state.Pcn = pcn ?? state.Type.ToString();
            if (!state.SetupComplete)
            {
                // A meter fresh out of its box: no postage, no ink cartridge yet.
                state.DescendingRegister = state.AscendingRegister = 0;
                state.Pieces = 0;
                state.InkInstalled = false;
            }

            Meter meter = new Meter(state);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("MeterStandIn listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            Console.WriteLine("meter " + state.Type + " PCN " + state.Pcn + " serial " + state.Serial +
                              " setup " + (state.SetupComplete ? "complete" : "incomplete"));
            meter.Listener = listener;
            while (true)
            {
                TcpClient client;
                try { client = meter.Listener.AcceptTcpClient(); }
                catch (Exception) { Thread.Sleep(200); continue; }   // stopped while the meter restarts
                Thread t = new Thread(delegate() { Serve(meter, client); });
                t.IsBackground = true;
                t.Start();
            }
        }

        /// <summary>
        /// One USB connection: splits the PC's byte stream into messages (a message ends with the
        /// end tag of its root element) and writes each answer followed by a NUL byte.
        /// </summary>
        private static void Serve(Meter meter, TcpClient client)
        {
            Console.WriteLine("PC connected");
            NetworkStream stream = client.GetStream();
            object writeLock = new object();
            Action<string> send = delegate(string msg)
            {
                byte[] bytes = Encoding.ASCII.GetBytes(msg + "\0");
                lock (writeLock)
                    stream.Write(bytes, 0, bytes.Length);
                Console.WriteLine("-> " + msg);
            };
            meter.Unplug = client.Close;
            meter.Connected(send);
            StringBuilder pending = new StringBuilder();
            byte[] buffer = new byte[4096];
            try
            {
                int n;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    pending.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    string msg;
                    while ((msg = TakeMessage(pending)) != null)
                    {
                        Console.WriteLine("<- " + msg);
                        meter.Receive(msg, send);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("connection: " + ex.Message);
            }
            client.Close();
            Console.WriteLine("PC disconnected");
        }

        private static string TakeMessage(StringBuilder pending)
        {
            string text = pending.ToString();
            int start = text.IndexOf('<');
            if (start < 0)
            {
                pending.Length = 0;
                return null;
            }
            int nameEnd = text.IndexOfAny(new char[] { '>', ' ', '/' }, start + 1);
            if (nameEnd < 0)
                return null;
            string endTag = "</" + text.Substring(start + 1, nameEnd - start - 1) + ">";
            int end = text.IndexOf(endTag, nameEnd);
            if (end < 0)
                return null;
            end += endTag.Length;
            pending.Remove(0, end);
            return text.Substring(start, end - start);
        }
    }
}
