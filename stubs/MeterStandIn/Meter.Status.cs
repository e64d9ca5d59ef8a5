// Stand-in for the postage meter: what the driver asks at connect and start-up (status, meter
// information, configuration, feature code).
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace MeterStandIn
{
    public partial class Meter
    {
        /// <summary>The status number: the out-of-box step until set-up is complete.</summary>
        public int CurrentStatus
        {
            get { return !State.SetupComplete ? State.OutOfBoxStep : State.Status == 1 && ShownWarning() != 0 ? 300 : State.Status; }
        }

        /// <summary>
        /// The first low-ink or low-funds warning not acknowledged yet, which an idle meter shows as status 300; 0
        /// when none. The inspection warning (4) is only listed.
        /// </summary>
        protected int ShownWarning()
        {
            return Warnings().FirstOrDefault(w => w != 4 && !State.AcknowledgedWarnings.Contains(w));
        }

        /// <summary>
        /// The user has seen the shown warning: the meter is idle again (its warnings stay listed). A notice of
        /// statuses 301 to 305 (inspection, uploads required) is over once seen.
        /// </summary>
        [Command("AcknowledgeWarning")]
        private string AcknowledgeWarning(XmlElement msg)
        {
            if (State.Status >= 301 && State.Status <= 305)
                State.Status = 1;
            else
                State.AcknowledgedWarnings.Add(ShownWarning());
            return ReportStatus(msg);
        }

        /// <summary>Warning numbers (1 low ink, 3 low funds, 4 inspection due) the state calls for.</summary>
        protected List<int> Warnings()
        {
            List<int> w = new List<int>();
            if (State.InkInstalled && State.InkLevel < 15) w.Add(1);
            if (State.SetupComplete && State.DescendingRegister < State.LowFundsWarning) w.Add(3);
            if (State.SetupComplete && State.InspectionDue) w.Add(4);
            return w;
        }

        [Command("ReportStatus")]
        private string ReportStatus(XmlElement msg)
        {
            int status = CurrentStatus;
            bool error = (status >= 200 && status <= 220) || (status >= 2200 && status <= 2220);
            return Reply("MeterStatus",
                new XElement("Status", status.ToString("D4")),
                error ? new XElement("ErrCode", State.ErrorCode) : null,
                new XElement("Desc", error ? State.ErrorDescription : status == 300 ? ShownWarning().ToString() : StatusText(status)),
                new XElement("DescReg", Money(State.DescendingRegister)),
                Warnings().Select(w => new XElement("Warning", w)));
        }

        private string StatusText(int status)
        {
            if (status >= 1000) return "Out of box step " + status;
            switch (status)
            {
                case 1: return "Meter idle";
                case 2: return "Meter busy";
                case 3: return "Meter locked";
                case 6: return "Checking for updates";
                case 7: return "Downloading updates";
                case 8: return "Installing updates";
                default: return "Meter status " + status;
            }
        }

        [Command("ReportMeterInfo")]
        private string ReportMeterInfo(XmlElement msg)
        {
            MeterState s = State;
            return Reply("MeterInfo",
                new XElement("MeterSerialNumber", s.Serial),
                new XElement("MeterPcn", s.Pcn),
                new XElement("UicSwVersion", s.SoftwareVersion),
                new XElement("XMLProtocolVersion", s.XmlProtocolVersion),
                new XElement("XMLMaxMsgLength", s.XmlMaxMsgLength),
                new XElement("ScreenLanguage", s.ScreenLanguage),
                new XElement("ScreenTreeVersion", s.ScreenTreeVersion),
                new XElement("ScreenLangVersion", s.ScreenLangVersion),
                new XElement("Currency", new XAttribute("Symbol", ((int)s.CurrencySymbol).ToString("X")),
                    new XAttribute("Fmt", s.CurrencyFormat), new XAttribute("Pl", s.CurrencyPlace),
                    new XAttribute("Sep", s.DecimalSeparator)),
                new XElement("Refill", new XAttribute("Default", Money(s.RefillDefault)),
                    new XAttribute("Max", Money(s.RefillMax)), new XAttribute("Min", Money(s.RefillMin))),
                new XElement("Date", new XAttribute("Fmt", s.DateFormat), new XAttribute("Sep", s.DateSeparator)),
                new XElement("Time", new XAttribute("Fmt", s.TimeFormat), new XAttribute("Sep", s.TimeSeparator)),
                new XElement("CurrAd", s.CurrentAd),
                new XElement("CurrInsc", s.CurrentInscription),
                new XElement("Features", s.Features.Select(f => new XElement(f.Key, f.Value ? "1" : "0"))),
                new XElement("AcctNo", s.DataCenterAccount),
                new XElement("DistUrl", s.DistributorUrl));
        }

        [Command("ReportMeterConfig")]
        private string ReportMeterConfig(XmlElement msg)
        {
            MeterState s = State;
            return Reply("MeterConfig",
                new XElement("RateEngine", new XElement("PN", s.RateEnginePartNumber), new XElement("Ver", s.RateEngineVersion), new XElement("SvcLev", "1")),
                new XElement("DCapEngine", new XElement("PN", s.DataCaptureEnginePartNumber), new XElement("Ver", s.DataCaptureEngineVersion), new XElement("SvcLev", "1")),
                s.RateModules.Select(r => new XElement("RateData", new XElement("PN", r.PartNumber), new XElement("Ver", r.Version),
                    new XElement("SvcLev", "1"), new XElement("EffDate", r.EffectiveDate), new XElement("Status", r.Status))));
        }

        [Command("ReportFeatureCode")]
        private string ReportFeatureCode(XmlElement msg)
        {
            return Reply("ProxyFeature", new XElement("Status", State.ConfiguredFeatures));
        }
    }
}
