// Stand-in for the postage meter: the reports of the main window's My Meter tab, the refill
// history and the account report (sent in chunks, each acknowledged by the PC).
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace MeterStandIn
{
    public partial class Meter
    {
        /// <summary>The refills, newest first; status -1 when the meter made none.</summary>
        [Command("GetRefillReport")]
        private string GetRefillReport(XmlElement msg)
        {
            if (State.Refills.Count == 0)
                return Reply("GetRefillReportRsp", new XElement("Status", -1));
            return Reply("GetRefillReportRsp",
                new XElement("Status", 0),
                new XElement("Account", State.DataCenterAccount),
                new XElement("Refills", new XAttribute("NumRefills", State.Refills.Count),
                    State.Refills.AsEnumerable().Reverse().Select(r => new XElement("Refill",
                        new XElement("Date", DateText(r.When)),
                        new XElement("Time", TimeText(r.When)),
                        new XElement("Amt", Money(r.Amount))))));
        }

        /// <summary>Pieces and postage per account, AccountsPerChunk accounts a chunk; status -1 without accounts.</summary>
        [Command("GetAccountReport")]
        private string GetAccountReport(XmlElement msg)
        {
            List<Account> accounts = State.Accounts;
            if (accounts.Count == 0)
                return Reply("GetAccountReportRsp", new XElement("Status", -1));
            int perChunk = State.AccountsPerChunk;
            int total = (accounts.Count + perChunk - 1) / perChunk;
            List<string> chunks = new List<string>();
            for (int n = 0; n < total; n++)
            {
                List<Account> part = accounts.Skip(n * perChunk).Take(perChunk).ToList();
                chunks.Add(Reply("GetAccountReportRsp",
                    new XElement("Status", 0),
                    new XElement("TotalChunks", total),
                    new XElement("AcctsPerChunk", perChunk),
                    new XElement("ChunkNumber", n + 1),
                    new XElement("Accts", new XAttribute("NumAccts", part.Count),
                        part.Select(a => new XElement("PostageAccount",
                            new XElement("Name", HexName(a.Name)),
                            new XElement("ID", a.ID),
                            new XElement("Pieces", a.Pieces),
                            new XElement("Amt", Money(a.Amount)))))));
            }
            return StartTransfer("AccountReport", chunks);
        }

        [Command("GetAccountReportAck")]
        private string GetAccountReportAck(XmlElement msg)
        {
            return NextChunk("AccountReport", msg);
        }
    }
}
