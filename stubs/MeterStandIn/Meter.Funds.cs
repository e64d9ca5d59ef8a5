// Stand-in for the postage meter: refills and account balances. The meter asks its data centre
// (stubs/DataCenterStandIn) through the PC: it sends ProxyConnect and SendData (an HTTP request
// in <Data>) to the PC, whose Proxy relays them; the connection status and the data centre's
// answer come back as ProxyConnectionStatus and DataReceived. The meter's funds change only on
// the data centre's answer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace MeterStandIn
{
    public partial class Meter
    {
        // Status numbers (set-up complete / during set-up) of a refill and a balance call.
        private const int RefillInProgress = 4, CheckingBalance = 5, RefillRefused = 432;
        private const int OobRefillInProgress = 1091, OobRefillSuccessful = 1100, OobReceiptReceived = 1101,
                          OobPrintReceipt = 1110, OobReceiptDone = 1111, OobEnterRefillAmount = 1085, OobRefillError = 1347;

        private readonly object call = new object();
        /// <summary>The Status of the PC's last ProxyConnectionStatus, null while none came.</summary>
        private string callStatus;
        private readonly StringBuilder callReply = new StringBuilder();

        [Command("PerformRefill")]
        private string PerformRefill(XmlElement msg)
        {
            if (State.Calling)
                return ReportStatus(null);
            decimal amount = ParseMoney(Text(msg, "Amount"));
            SetStatus(RefillInProgress, OobRefillInProgress);
            Call("refill", ";Amount=" + amount.ToString("0.00", CultureInfo.InvariantCulture), delegate(Dictionary<string, string> answer)
            {
                if (answer == null || answer["Status"] != "0")
                {
                    // Refused (or the data centre not reached): the meter shows it, then is ready again.
                    SetStatus(answer == null ? 1 : RefillRefused, OobRefillError);
                    Send(ReportStatus(null));
                    if (answer != null || !State.SetupComplete)
                    {
                        SetStatus(1, OobEnterRefillAmount);
                        Send(ReportStatus(null));
                    }
                    return;
                }
                decimal added = Amount(answer["RefillAmount"]);
                State.DescendingRegister += added;
                State.Refills.Add(new RefillRecord(State.Now, added));
                Send(Reply("RefillReceipt",
                    new XElement("Status", 0),
                    new XElement("Account", State.DataCenterAccount),
                    new XElement("AccountBalance", Money(State.AccountBalance)),
                    new XElement("CreditAvailable", Money(State.CreditAvailable)),
                    new XElement("DescendingRegister", Money(State.DescendingRegister)),
                    new XElement("RefillAmount", Money(added)),
                    new XElement("RefillDate", DateText(State.Now)),
                    new XElement("RefillTime", TimeText(State.Now)),
                    new XElement("MeterSerialNumber", State.Serial)));
                // The Postage panel ends the refill with ReceiptDone; set-up goes on to its receipt step.
                foreach (int step in new int[] { OobRefillSuccessful, OobReceiptReceived, OobPrintReceipt })
                {
                    if (State.SetupComplete)
                        break;
                    State.OutOfBoxStep = step;
                    Send(ReportStatus(null));
                }
            });
            return ReportStatus(null);
        }

        [Command("ReceiptDone")]
        private string ReceiptDone(XmlElement msg)
        {
            if (!State.SetupComplete && State.OutOfBoxStep == OobPrintReceipt)
                State.OutOfBoxStep = OobReceiptDone;
            else if (State.SetupComplete && State.Status == RefillInProgress)
                State.Status = 1;
            return ReportStatus(null);
        }

        [Command("ReportAccountBalance")]
        private string ReportAccountBalance(XmlElement msg)
        {
            // Busy with a call, or a set-up meter that is not idle (an error, until it restarts).
            if (State.Calling || (State.SetupComplete && State.Status != 1))
                return ReportStatus(null);
            bool setup = State.SetupComplete;
            if (setup)
                State.Status = CheckingBalance;
            Call("balance", "", delegate(Dictionary<string, string> answer)
            {
                if (answer != null && answer["Status"] == "0")
                    Send(Reply("AccountBalance",
                        new XElement("Account", State.DataCenterAccount),
                        new XElement("AccountBalance", Money(State.AccountBalance)),
                        new XElement("CreditAvailable", Money(State.CreditAvailable)),
                        new XElement("MeterSerialNumber", State.Serial),
                        new XElement("Date", DateText(State.Now)),
                        new XElement("Time", TimeText(State.Now))));
                if (setup)
                {
                    State.Status = 1;
                    Send(ReportStatus(null));
                }
            });
            return setup ? ReportStatus(null) : null;
        }

        [Command("ProxyConnectionStatus")]
        private string ProxyConnectionStatus(XmlElement msg)
        {
            lock (call)
            {
                callStatus = Text(msg, "Status");
                Monitor.PulseAll(call);
            }
            return null;
        }

        [Command("DataReceived")]
        private string DataReceived(XmlElement msg)
        {
            lock (call)
            {
                callReply.Append(Text(msg, "Data"));
                Monitor.PulseAll(call);
            }
            return null;
        }

        private void SetStatus(int status, int outOfBoxStep)
        {
            if (State.SetupComplete)
                State.Status = status;
            else
                State.OutOfBoxStep = outOfBoxStep;
        }

        private static decimal Amount(string text)
        {
            return decimal.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Calls a data-centre service on a thread of its own, once the meter has reached it
        /// (CallSetupTime; the answers come in through this connection's messages); then, under the
        /// state's lock, takes the account's funds from the answer and hands it (null when the data
        /// centre was not reached) to done.
        /// </summary>
        private void Call(string service, string fields, Action<Dictionary<string, string>> done)
        {
            State.Calling = true;
            string url = State.DataCenterUrl;
            string body = "Account=" + State.DataCenterAccount + ";Serial=" + State.Serial + fields;
            int setup = State.CallSetupTime;
            Thread t = new Thread(delegate()
            {
                Thread.Sleep(setup);
                Dictionary<string, string> answer = Exchange(url, "/" + service, body);
                lock (State)
                {
                    State.Calling = false;
                    if (answer != null && answer.ContainsKey("AccountBalance"))
                    {
                        State.AccountBalance = Amount(answer["AccountBalance"]);
                        State.CreditAvailable = Amount(answer["CreditAvailable"]);
                    }
                    done(answer);
                }
            });
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>One HTTP request through the PC: connect, send, read the answer until the PC reports the connection closed.</summary>
        private Dictionary<string, string> Exchange(string url, string path, string body)
        {
            lock (call)
            {
                callStatus = null;
                callReply.Length = 0;
            }
            Send("<MeterToPcHostMsg><Cmd>ProxyConnect</Cmd><URL>" + url + "</URL></MeterToPcHostMsg>");
            lock (call)
            {
                if (!Wait(delegate() { return callStatus != null; }) || callStatus != "0")
                    return null;
                callStatus = null;
            }
            Send("<MeterToPcHostMsg><Cmd>SendData</Cmd><URL>" + url + "</URL><Data>POST " + path + " HTTP/1.1\r\nHost: 127.0.0.1\r\n" +
                 "Content-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body +
                 "</Data></MeterToPcHostMsg>");
            lock (call)
            {
                Wait(delegate() { return callStatus != null; });
                string answer = Body(callReply.ToString());
                Console.WriteLine("data centre: " + (answer ?? "no answer (connection status " + callStatus + ")"));
                if (answer == null)
                    return null;
                Dictionary<string, string> fields = new Dictionary<string, string>();
                foreach (string pair in answer.Split(';'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0)
                        fields[pair.Substring(0, eq)] = pair.Substring(eq + 1);
                }
                return fields.ContainsKey("Status") ? fields : null;
            }
        }

        /// <summary>The body of a whole HTTP answer (the XML reading has made its line ends "\n"), else null.</summary>
        private static string Body(string http)
        {
            http = http.Replace("\r\n", "\n");
            int end = http.IndexOf("\n\n");
            if (!http.StartsWith("HTTP/") || end < 0)
                return null;
            int length = 0;
            foreach (string line in http.Substring(0, end).Split('\n'))
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    length = int.Parse(line.Substring(15).Trim());
            string body = http.Substring(end + 2);
            return body.Length >= length ? body.Substring(0, length) : null;
        }

        /// <summary>Waits (holding the call's lock) until done, at most a minute.</summary>
        private bool Wait(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddMinutes(1);
            while (!done())
            {
                TimeSpan left = until - DateTime.Now;
                if (left <= TimeSpan.Zero || !Monitor.Wait(call, left))
                    return done();
            }
            return true;
        }
    }
}
