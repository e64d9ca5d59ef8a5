// Stand-in for the postage meter: its updates and its inspection. CheckForUpdates is the meter's
// check-in with its data centre, which also counts as its inspection: it reports the updates
// waiting for it (--updates); GetUpdates downloads and installs them (statuses 7 and 8, then
// InstallComplete), after which none are waiting. The PC sets and reads the way the meter
// downloads its files (SetDownloadMethod, GetDownloadMethod). What the meter sends later goes to
// the connection that asked.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace MeterStandIn
{
    public partial class Meter
    {
        // Statuses of a set-up meter while it works on its updates (K700StatusEnum).
        private const int CheckingForUpdates = 6, DownloadingUpdates = 7, InstallingUpdates = 8;

        [Command("CheckForUpdates")]
        private string CheckForUpdates(XmlElement msg)
        {
            if (!State.SetupComplete)
                return UpdatesAvailable();
            State.Status = CheckingForUpdates;
            Later(delegate(Action<string> send)
            {
                State.LastInspection = State.Now;
                Console.WriteLine("inspection recorded " + State.LastInspection.ToString("u"));
                send(UpdatesAvailable());
                State.Status = 1;
                send(ReportStatus(null));
            });
            return ReportStatus(null);
        }

        private string UpdatesAvailable()
        {
            List<string> pending = State.PendingUpdates;
            return Reply("UpdatesAvailable",
                new XElement("UpdatePriority", pending.Count == 0 ? "None" : "Optional"),
                pending.Select(u => new XElement("UpdateType", u)));
        }

        /// <summary>Status 0: download and install the waiting updates now; 1: not now.</summary>
        [Command("GetUpdates")]
        private string GetUpdates(XmlElement msg)
        {
            if (Text(msg, "Status") != "0" || State.PendingUpdates.Count == 0 || !State.SetupComplete)
                return ReportStatus(null);
            State.Status = DownloadingUpdates;
            Later(delegate(Action<string> send)
            {
                State.Status = InstallingUpdates;
                send(ReportStatus(null));
                Later(delegate
                {
                    foreach (string update in State.PendingUpdates)
                        State.InstalledUpdates.Add(new KeyValuePair<DateTime, string>(State.Now, update));
                    Console.WriteLine("installed " + string.Join(",", State.PendingUpdates));
                    State.PendingUpdates.Clear();
                    send(Reply("InstallComplete", new XElement("Status", 0)));
                    State.Status = 1;
                    send(ReportStatus(null));
                });
            });
            return ReportStatus(null);
        }

        [Command("SetDownloadMethod")]
        private string SetDownloadMethod(XmlElement msg)
        {
            State.DownloadMethod = int.Parse(Text(msg, "Method"));
            return GetDownloadMethod(msg);
        }

        [Command("GetDownloadMethod")]
        private string GetDownloadMethod(XmlElement msg)
        {
            return Reply("FileDnldSetting", new XElement("Method", State.DownloadMethod));
        }

        /// <summary>
        /// The meter's own work: runs the action (under the state's lock) a few seconds after the
        /// answer, handing it the connection that asked.
        /// </summary>
        private void Later(Action<Action<string>> action)
        {
            Action<string> to = Requester;
            Timer timer = null;
            timer = new Timer(delegate
            {
                timer.Dispose();
                lock (State)
                    action(to);
            }, null, WorkSeconds * 1000, Timeout.Infinite);
        }
    }
}
