// Stand-in for the postage meter: the files it hands the PC (GetFile). FileType 2 is the meter's
// log, written from its state (identity, registers, refills, installed updates, last inspection,
// status); it goes in chunks of LogChunkBytes bytes, Base64, and the PC acknowledges each chunk
// (GetFileAck), which the next one answers. Other file types: status -1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace MeterStandIn
{
    public partial class Meter
    {
        private const int MeterLogFile = 2, LogChunkBytes = 256;

        [Command("GetFile")]
        private string GetFile(XmlElement msg)
        {
            if (Text(msg, "FileType") != MeterLogFile.ToString())
                return Reply("GetFileRsp", new XElement("Status", -1));
            byte[] log = Encoding.ASCII.GetBytes(MeterLog());
            string name = State.Type + "_" + State.Serial + ".log";
            return StartTransfer("File", "GetFileRsp", log, LogChunkBytes, new XElement("Status", 0), new XElement("FileName", name));
        }

        [Command("GetFileAck")]
        private string GetFileAck(XmlElement msg)
        {
            return NextChunk("File", msg);
        }

        private string MeterLog()
        {
            StringBuilder log = new StringBuilder();
            Action<DateTime, string> line = delegate(DateTime when, string text)
            {
                log.Append(when.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)).Append(' ').Append(text).Append("\r\n");
            };
            line(State.Now, "meter " + State.Type + " PCN " + State.Pcn + " serial " + State.Serial + " software " + State.SoftwareVersion);
            foreach (RefillRecord refill in State.Refills)
                line(refill.When, "refill " + Money(refill.Amount));
            foreach (KeyValuePair<DateTime, string> update in State.InstalledUpdates)
                line(update.Key, "update installed " + update.Value);
            line(State.LastInspection, "inspection");
            line(State.Now, "descending register " + Money(State.DescendingRegister) + ", ascending register " +
                 Money(State.AscendingRegister) + ", pieces " + State.Pieces);
            line(State.Now, "status " + CurrentStatus + (State.ErrorCode != "" ? " error " + State.ErrorCode : ""));
            return log.ToString();
        }
    }
}
