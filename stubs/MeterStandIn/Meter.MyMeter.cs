// Stand-in for the postage meter: the meter settings the main window's My Meter tab reads and
// changes (date and time, funds warning levels, presets, scale, weight hold), and the helpers of
// the My Meter areas (date and time texts, names, chunked answers).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace MeterStandIn
{
    public partial class Meter
    {
        private static readonly string[] DateFormats =
        {
            "MMM dd yy", "MM dd yy", "dd MM yy", "yy MM dd", "dd MMM yy",
            "dd MMM yyyy", "MMM dd yyyy", "dd MM yyyy", "MM dd yyyy", "yyyy MM dd"
        };

        /// <summary>A date in the meter's date format (MeterInfo Date@Fmt, Date@Sep).</summary>
        protected string DateText(DateTime d)
        {
            return d.ToString(DateFormats[State.DateFormat].Replace(" ", State.DateSeparator), CultureInfo.InvariantCulture);
        }

        /// <summary>A time in the meter's format: "2:05p" (12-hour, format 0) or "14:05".</summary>
        protected string TimeText(DateTime d)
        {
            if (State.TimeFormat == 0)
                return d.ToString("h'" + State.TimeSeparator + "'mm", CultureInfo.InvariantCulture) + (d.Hour < 12 ? "a" : "p");
            return d.ToString("HH'" + State.TimeSeparator + "'mm", CultureInfo.InvariantCulture);
        }

        /// <summary>A name as the meter sends it: the hex of its UTF-16BE bytes ("0041" = "A").</summary>
        protected static string HexName(string name)
        {
            StringBuilder hex = new StringBuilder();
            foreach (char c in name)
                hex.Append(((int)c).ToString("X4"));
            return hex.ToString();
        }

        /// <summary>An amount the PC sent, written with the meter's decimal separator.</summary>
        protected decimal ParseMoney(string text)
        {
            return decimal.Parse(text.Replace(State.DecimalSeparator, "."), NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        // Chunked answers: the first chunk answers the request, each acknowledgement of chunk n
        // (ReceivedChunkNumber) is answered by chunk n + 1, the last one by nothing.
        private readonly Dictionary<string, List<string>> transfers = new Dictionary<string, List<string>>();

        protected string StartTransfer(string kind, List<string> chunks)
        {
            transfers[kind] = chunks;
            return chunks[0];
        }

        /// <summary>Data in Base64 chunks of size bytes: each the command with the fields given, then TotalChunks, ChunkNumber, Base64.</summary>
        protected string StartTransfer(string kind, string cmd, byte[] data, int size, params XElement[] fields)
        {
            int total = (data.Length + size - 1) / size;
            List<string> chunks = new List<string>();
            for (int n = 0; n < total; n++)
                chunks.Add(Reply(cmd, fields.Concat(new object[] {
                    new XElement("TotalChunks", total),
                    new XElement("ChunkNumber", n + 1),
                    new XElement("Base64", Convert.ToBase64String(data, n * size, Math.Min(size, data.Length - n * size))) }).ToArray()));
            return StartTransfer(kind, chunks);
        }

        protected string NextChunk(string kind, XmlElement ack)
        {
            List<string> chunks;
            int received = int.Parse(Text(ack, "ReceivedChunkNumber"));
            if (!transfers.TryGetValue(kind, out chunks) || Text(ack, "Status") != "0" || received >= chunks.Count)
            {
                transfers.Remove(kind);
                return null;
            }
            return chunks[received];
        }

        // Date and time

        [Command("ReportDate")]
        private string ReportDate(XmlElement msg)
        {
            DateTime now = State.Now;
            return Reply("MeterDate",
                new XElement("CurDate", DateText(now)),
                new XElement("CurTime", TimeText(now)),
                new XElement("PrintedDate", DateText(now.Date.AddDays(State.PrintedDateAdvance))),
                new XElement("MaxDateAdv", State.MaxDateAdvance),
                new XElement("MaxTimeFwd", State.MaxTimeForward),
                new XElement("MaxTimeBkwd", State.MaxTimeBackward),
                new XElement("Status", 0));
        }

        /// <summary>
        /// Moves the meter's clock to Date (MM/dd/yyyy) and Time (HH:mm) within its limits: 1 too
        /// far forward, 2 too far back.
        /// </summary>
        [Command("SetTime")]
        private string SetTime(XmlElement msg)
        {
            DateTime wanted = DateTime.ParseExact(Text(msg, "Date") + " " + Text(msg, "Time"), "MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
            DateTime now = State.Now;
            double minutes = (wanted - now.AddSeconds(-now.Second)).TotalMinutes;
            int status = 0;
            if (minutes > State.MaxTimeForward)
                status = 1;
            else if (minutes < -State.MaxTimeBackward)
                status = 2;
            else
                State.ClockOffset += wanted - now;
            return Reply("SetTimeRsp", new XElement("Status", status));
        }

        /// <summary>
        /// Sets the printed date (MM/dd/yyyy): from the meter's date up to its date advance limit; 1
        /// too far ahead, 2 before the meter's date.
        /// </summary>
        [Command("SetDate")]
        private string SetDate(XmlElement msg)
        {
            DateTime wanted = DateTime.ParseExact(Text(msg, "Date"), "MM/dd/yyyy", CultureInfo.InvariantCulture);
            int days = (int)(wanted - State.Now.Date).TotalDays;
            int status = 0;
            if (days > State.MaxDateAdvance)
                status = 1;
            else if (days < 0)
                status = 2;
            else
                State.PrintedDateAdvance = days;
            return Reply("SetDateRsp",
                new XElement("PrintedDate", DateText(State.Now.Date.AddDays(State.PrintedDateAdvance))),
                new XElement("Status", status));
        }

        // Funds report and warning levels

        [Command("ReportFunds")]
        [Command("FundsReport")]
        private string FundsReport(XmlElement msg)
        {
            MeterState s = State;
            DateTime now = s.Now;
            return Reply("FundsReport",
                new XElement("DescendingRegister", Money(s.DescendingRegister)),
                new XElement("AscendingRegister", Money(s.AscendingRegister)),
                new XElement("ControlSum", Money(s.AscendingRegister + s.DescendingRegister)),
                new XElement("Pieces", s.Pieces),
                new XElement("BatchCount", 0),
                new XElement("BatchValue", Money(0)),
                new XElement("MeterSerialNumber", s.Serial),
                new XElement("Account", s.DataCenterAccount),
                new XElement("Date", DateText(now)),
                new XElement("Time", TimeText(now)),
                new XElement("LFundsWarn", Money(s.LowFundsWarning)),
                new XElement("LFMinSet", Money(s.LowFundsMin)),
                new XElement("LFMaxSet", Money(s.LowFundsMax)),
                new XElement("HValWarn", Money(s.HighValueWarning)),
                new XElement("HVMinSet", Money(s.HighValueMin)),
                new XElement("HVMaxSet", Money(s.HighValueMax)));
        }

        /// <summary>Sets both warning levels, or neither: 1 high value, 2 low funds, 3 both out of range.</summary>
        [Command("SetFundsInfo")]
        private string SetFundsInfo(XmlElement msg)
        {
            decimal low = ParseMoney(Text(msg, "LFundsWarn"));
            decimal high = ParseMoney(Text(msg, "HValWarn"));
            int status = 0;
            if (high < State.HighValueMin || high > State.HighValueMax)
                status |= 1;
            if (low < State.LowFundsMin || low > State.LowFundsMax)
                status |= 2;
            if (status == 0)
            {
                State.LowFundsWarning = low;
                State.HighValueWarning = high;
            }
            return Reply("SetFundsInfoRsp", new XElement("Status", status));
        }

        // Presets

        [Command("ReqPresetList")]
        private string ReqPresetList(XmlElement msg)
        {
            if (!State.Features["Presets"])
                return Reply("ReqPresetListRsp", new XElement("Status", -1));
            return Reply("ReqPresetListRsp",
                new XElement("Status", State.PresetsEnabled ? 1 : 0),
                new XElement("Presets", new XAttribute("Max", State.MaxPresets), new XAttribute("NumDef", State.Presets.Count),
                    new XAttribute("MaxNameLen", State.MaxPresetNameLength),
                    State.Presets.Select(p => new XElement("Preset", new XAttribute("ID", p.ID), new XAttribute("Name", HexName(p.Name))))));
        }

        /// <summary>The settings a preset prints with; 1 when no such preset is stored.</summary>
        [Command("GetPresetInfo")]
        private string GetPresetInfo(XmlElement msg)
        {
            int id;
            Preset preset = int.TryParse(Text(msg, "Preset"), out id) ? State.Presets.FirstOrDefault(p => p.ID == id) : null;
            if (preset == null)
                return Reply("GetPresetInfoRsp", new XElement("Status", 1));
            return Reply("GetPresetInfoRsp",
                new XElement("Status", 0),
                new XElement("Settings",
                    new XElement("Postage", Money(preset.Postage)),
                    new XElement("Class", HexName(preset.Name)),
                    new XElement("PrintMode", 0)));
        }

        [Command("EnablePresets")]
        private string EnablePresets(XmlElement msg)
        {
            State.PresetsEnabled = Text(msg, "Enable") == "1";
            return Reply("EnablePresetsRsp", new XElement("Status", 0));
        }

        /// <summary>Stores the postage the meter is set to as preset PresetID, named PresetName.</summary>
        [Command("StorePreset")]
        private string StorePreset(XmlElement msg)
        {
            int id = int.Parse(Text(msg, "PresetID"));
            string name = Text(msg, "PresetName");
            if (name.Length > State.MaxPresetNameLength)
                name = name.Substring(0, State.MaxPresetNameLength);
            int index = State.Presets.FindIndex(p => p.ID == id);
            if (index < 0 && State.Presets.Count >= State.MaxPresets)
                return Reply("StorePresetRsp", new XElement("Status", -1));
            Preset preset = new Preset(id, name, State.PostageSetting);
            if (index < 0)
                State.Presets.Add(preset);
            else
                State.Presets[index] = preset;
            return Reply("StorePresetRsp", new XElement("Status", 0));
        }

        // Scale and weight hold

        [Command("ReportScaleStatus")]
        private string ReportScaleStatus(XmlElement msg)
        {
            decimal weight = State.PlatformWeight - State.ScaleTare;
            int status = !State.Features["Scale"] ? 0 : weight == 0 ? 1 : weight > State.ScaleMaxWeight ? 4 : weight < 0 ? 5 : 2;
            return Reply("ScaleStatus",
                new XElement("CurWeight", Money(weight)),
                new XElement("MaxWeight", Money(State.ScaleMaxWeight)),
                new XElement("Unit", 0),
                new XElement("Status", status));
        }

        /// <summary>Resets the scale to zero: what lies on the platform becomes the tare.</summary>
        [Command("ScaleReset")]
        private string ScaleReset(XmlElement msg)
        {
            if (!State.Features["Scale"])
                return Reply("ScaleResetRsp", new XElement("Status", -1));
            State.ScaleTare = State.PlatformWeight;
            return Reply("ScaleResetRsp", new XElement("Status", 0));
        }

        [Command("GetWHReq")]
        private string GetWHReq(XmlElement msg)
        {
            int status = !State.Features["WH"] ? 2 : State.WeightHoldActive ? 1 : 0;
            return Reply("GetWHRsp", new XElement("Status", status));
        }

        [Command("SetWH")]
        private string SetWH(XmlElement msg)
        {
            if (!State.Features["WH"])
                return Reply("SetWHRsp", new XElement("Status", 1));
            State.WeightHoldActive = Text(msg, "WHMode") == "1";
            return Reply("SetWHRsp", new XElement("Status", 0));
        }
    }
}
