// Stand-in for the postage meter: the state behind its updates (Meter.Updates.cs): the updates its
// data centre holds for it, the way it downloads files, and its last inspection.
using System;
using System.Collections.Generic;

namespace MeterStandIn
{
    public partial class MeterState
    {
        /// <summary>Update types waiting for the meter (--updates, e.g. UIC,RM): UIC, RM, DCE, Snippet, CCD, DCD, Graphics, Rates...</summary>
        public List<string> PendingUpdates = new List<string>();
        /// <summary>The updates installed, with the date of their install.</summary>
        public List<KeyValuePair<DateTime, string>> InstalledUpdates = new List<KeyValuePair<DateTime, string>>();

        /// <summary>How the meter downloads its files (K700DownloadMethod: 0 FTP, 1 HTTP/HTTPS, 2 HTTP and USB).</summary>
        public int DownloadMethod = 0;

        /// <summary>The last check-in with the data centre (the meter inspection), and how often one is due.</summary>
        public DateTime LastInspection = DateTime.Now.AddDays(-30);
        public int InspectionPeriodDays = 90;

        public bool InspectionDue { get { return Now > LastInspection.AddDays(InspectionPeriodDays); } }
    }
}
