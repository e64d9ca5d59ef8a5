// Stand-in for the postage meter: the state of its out-of-box set-up (Meter.Setup.cs).
using System.Collections.Generic;
using System.Xml;

namespace MeterStandIn
{
    public partial class MeterState
    {
        public bool SetupStarted;
        /// <summary>Counts the meter's screen changes; a timed move is dropped when the screen has changed since.</summary>
        public int StepNumber;
        /// <summary>The last screen the set-up walk went on from.</summary>
        public int WalkedStep;
        /// <summary>The screen languages the meter offers (LangID = culture name).</summary>
        public List<string> ScreenLanguages = new List<string> { "en-US", "fr-FR", "es-ES" };
        public int ScaleCode = -1;
        /// <summary>The PC's PerformRefill while its amount waits for the user's confirmation.</summary>
        public XmlElement RefillToConfirm;
    }
}
