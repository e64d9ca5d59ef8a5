// Stand-in for the postage meter: the state of its out-of-box set-up (Meter.Setup.cs).
using System.Collections.Generic;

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
    }
}
