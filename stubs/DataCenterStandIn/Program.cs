// Stand-in for the meter's data centre, an HTTP server on the internet. The meter reaches it
// through the PC: meter -> USB (win32 stand-in) -> 003's Proxy -> NetworkSniffer -> here, and
// back. It keeps one postage account's funds and computes every answer from them:
//   POST /refill   "Account=..;Serial=..;Amount=.."  takes the amount off the account's funds
//                  (Status=0), or refuses an amount past them (Status=1) or another account (2)
//   POST /balance  "Account=..;Serial=.."            the account's funds
// and the requests of the program's connection check (006 K700Utilities.ConnectPBServices
// through 003's PBServer): GET dstproduct.asp, POST t3cometserver.asp (a SignOnReq), GET
// prdupdate.dll. Answers are "Name=value;..." text, which the meter reads inside its XML messages.
// It is also the PC software update server (006's AutoUpdateManager, Settings.CIC_DLA):
//   POST prdupdate.dll  an AppClientManifest (PrdPcn, PCID, the software installed on the PC)
//                       -> a WorkflowManager listing each file of the --pc-update folder whose part
//                          (file name without extension) the PC lacks at version --pc-version
//   GET  /pcupdate/FILE the file's bytes
//
//   mono DataCenterStandIn.exe [--port N] [--account NUMBER] [--funds AMOUNT] [--credit AMOUNT]
//                              [--pc-update FOLDER] [--pc-version VERSION]
//
// The port defaults to DATACENTER_STANDIN_PORT, else 8780; --port 0 takes a free one. The first
// line printed is "DataCenterStandIn listening on 127.0.0.1:<port>"; then each request (<-) and
// answer (->).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace DataCenterStandIn
{
    public static class Program
    {
        private static string account = "12345678";
        private static decimal funds = 500.00m, credit = 0.00m;
        private static int sessions, port;
        private static string pcUpdate, pcVersion = "1.0";

        public static int Main(string[] args)
        {
            string env = Environment.GetEnvironmentVariable("DATACENTER_STANDIN_PORT");
            port = string.IsNullOrEmpty(env) ? 8780 : int.Parse(env);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--account": account = args[i + 1]; break;
                    case "--funds": funds = decimal.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                    case "--credit": credit = decimal.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                    case "--pc-update": pcUpdate = args[i + 1]; break;
                    case "--pc-version": pcVersion = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Console.WriteLine("DataCenterStandIn listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            Console.WriteLine("account " + account + " funds " + Money(funds) + " credit " + Money(credit) +
                              (pcUpdate == null ? "" : ", PC software " + pcVersion + " in " + pcUpdate));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread t = new Thread(delegate() { Serve(client); });
                t.IsBackground = true;
                t.Start();
            }
        }

        /// <summary>One HTTP request on the connection, its answer, then the connection closes.</summary>
        private static void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                string head = ReadHead(stream);
                string[] lines = head.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                string[] request = lines[0].Split(' ');
                int length = 0;
                bool expect100 = false;
                foreach (string line in lines)
                {
                    int colon = line.IndexOf(':');
                    if (colon < 0) continue;
                    string name = line.Substring(0, colon).Trim().ToLowerInvariant(), value = line.Substring(colon + 1).Trim();
                    if (name == "content-length") length = int.Parse(value);
                    if (name == "expect" && value.ToLowerInvariant() == "100-continue") expect100 = true;
                }
                if (expect100)
                    Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                byte[] body = new byte[length];
                for (int read = 0, n; read < length; read += n)
                    if ((n = stream.Read(body, read, length - read)) <= 0) throw new System.IO.EndOfStreamException();
                string text = Encoding.ASCII.GetString(body);
                string path = request[1];
                int query = path.IndexOf('?');
                if (query >= 0) path = path.Substring(0, query);
                if (request[0] == "GET" && path.StartsWith("/pcupdate/") && pcUpdate != null)
                {
                    string file = Path.Combine(pcUpdate, Path.GetFileName(Uri.UnescapeDataString(path)));
                    if (File.Exists(file))
                    {
                        byte[] bytes = File.ReadAllBytes(file);
                        Write(stream, "HTTP/1.1 200 OK\r\nContent-Type: application/octet-stream\r\nContent-Length: " + bytes.Length +
                                      "\r\nConnection: close\r\n\r\n");
                        stream.Write(bytes, 0, bytes.Length);
                        Console.WriteLine("<- GET " + path + "\n-> 200 OK " + bytes.Length + " bytes");
                        client.Close();
                        return;
                    }
                }
                path = path.Substring(path.LastIndexOf('/') + 1);
                Console.WriteLine("<- " + request[0] + " /" + path + " " + text.Trim());

                string answer = Answer(request[0], path, text);
                string status = answer == null ? "404 Not Found" : "200 OK";
                answer = answer ?? "Status=404;Desc=No service " + path;
                Write(stream, "HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " + answer.Length +
                              "\r\nConnection: close\r\n\r\n" + answer);
                Console.WriteLine("-> " + status + " " + answer);
            }
            catch (Exception ex)
            {
                Console.WriteLine("connection: " + ex.Message);
            }
            client.Close();
        }

        private static string ReadHead(NetworkStream stream)
        {
            StringBuilder head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0) throw new System.IO.EndOfStreamException();
                head.Append((char)b);
            }
            return head.ToString();
        }

        private static void Write(NetworkStream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>The answer to a service, or null when there is no such service.</summary>
        private static string Answer(string method, string service, string body)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string pair in body.Trim().Split(';'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) fields[pair.Substring(0, eq)] = pair.Substring(eq + 1);
            }
            string requested;
            fields.TryGetValue("Account", out requested);
            lock (typeof(Program))
            {
                switch (method + " " + service)
                {
                    case "POST balance":
                        if (requested != account)
                            return "Status=2;Desc=Unknown account " + requested;
                        return Funds(0, "Funds");
                    case "POST refill":
                        if (requested != account)
                            return "Status=2;Desc=Unknown account " + requested;
                        decimal amount = decimal.Parse(fields["Amount"], CultureInfo.InvariantCulture);
                        if (amount <= 0 || amount > funds)
                            return Funds(1, "Refill of " + Money(amount) + " refused: the account holds " + Money(funds)) + ";RefillAmount=0.00";
                        funds -= amount;
                        return Funds(0, "Refill of " + Money(amount) + " to meter " + fields["Serial"]) + ";RefillAmount=" + Money(amount);
                    case "GET dstproduct.asp":
                        return "Status=0;Service=DST;Account=" + account + ";Time=" + DateTime.Now.ToString("s", CultureInfo.InvariantCulture);
                    case "GET prdupdate.dll":
                        return "Status=0;Service=PRD;Updates=" + Packages().Length;
                    case "POST prdupdate.dll":
                        return PcUpdates(XElement.Parse(body.Substring(body.IndexOf('<'))));  // after the UTF-8 mark read as ASCII
                    case "POST t3cometserver.asp":
                        Match serial = Regex.Match(body, "<MtrIdtSer>([^<]*)</MtrIdtSer>");
                        if (!serial.Success)
                            return "PBXML=<SignonRsp><Status>1</Status><Desc>No meter in the request</Desc></SignonRsp>";
                        return "PBXML=<SignonRsp><Status>0</Status><MtrIdtSer>" + serial.Groups[1].Value + "</MtrIdtSer><SesIdCur>" +
                               (++sessions) + "</SesIdCur></SignonRsp>";
                    default:
                        return null;
                }
            }
        }

        private static string[] Packages()
        {
            return pcUpdate == null ? new string[0] : Directory.GetFiles(pcUpdate).OrderBy(f => f).ToArray();
        }

        /// <summary>
        /// The workflow of the PC software update for the PC whose client manifest this is: every package whose
        /// part the PC has not installed at the offered version, still to download and install.
        /// </summary>
        private static string PcUpdates(XElement client)
        {
            XElement requests = client.Element("FileUpdateRequests");
            XElement state = new XElement("WorkFlowStateObject",
                new XElement("PrdPcn", (string)requests.Element("PrdPcn")), new XElement("PCID", (string)requests.Element("PCID")));
            foreach (string file in Packages())
            {
                string part = Path.GetFileNameWithoutExtension(file);
                if (requests.Elements("Software").Any(s => (string)s.Element("SoftPrt") == part && (string)s.Element("SoftVer") == pcVersion))
                    continue;
                state.Add(new XElement("WorkflowList", new XAttribute("Type", "PCMC"),
                    new XElement("SoftPrt", part), new XElement("SoftVer", pcVersion), new XElement("FileName", Path.GetFileName(file)),
                    new XElement("FileSize", new FileInfo(file).Length), new XElement("UpdateMode", "Silent"),
                    new XElement("FilePath", "http://127.0.0.1:" + port + "/pcupdate/"),
                    new XElement("DownloadStatus", "P"), new XElement("DownloadedLocation", ""), new XElement("InstallationStatus", "P")));
            }
            return new XElement("WorkflowManager", state).ToString(SaveOptions.DisableFormatting);
        }

        private static string Funds(int status, string desc)
        {
            return "Status=" + status + ";Desc=" + desc + ";Account=" + account + ";AccountBalance=" + Money(funds) +
                   ";CreditAvailable=" + Money(credit);
        }

        private static string Money(decimal amount)
        {
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
