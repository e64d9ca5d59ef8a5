// Stand-in for the postage meter: the state behind the main window's My Meter tab (refill history,
// account usage, printed date and time limits, funds warning limits, presets, scale, weight hold,
// ad and inscription graphics).
using System;
using System.Collections.Generic;

namespace MeterStandIn
{
    public class RefillRecord
    {
        public DateTime When;
        public decimal Amount;
        public RefillRecord(DateTime when, decimal amount) { When = when; Amount = amount; }
    }

    public partial class MeterState
    {
        /// <summary>The refills the meter made, oldest first.</summary>
        public List<RefillRecord> Refills = new List<RefillRecord>();

        /// <summary>Days the printed date lies ahead of the meter's date (date advance).</summary>
        public int PrintedDateAdvance = 0;
        public int MaxDateAdvance = 30;          // days
        public int MaxTimeForward = 120;         // minutes the clock may move forward
        public int MaxTimeBackward = 120;        // minutes the clock may move back

        // Limits of the funds warning levels
        public decimal LowFundsMin = 0.00m, LowFundsMax = 9999.99m;
        public decimal HighValueMin = 0.01m, HighValueMax = 99.99m;

        public bool PresetsEnabled = true;
        public int MaxPresets = 10;
        public int MaxPresetNameLength = 16;

        /// <summary>Weight on the scale platform and the tare the last reset to zero took away.</summary>
        public decimal PlatformWeight = 0.00m, ScaleTare = 0.00m, ScaleMaxWeight = 70.00m;
        public bool WeightHoldActive = false;

        // Sizes of the chunks of the lists and graphics the meter sends
        public int AccountsPerChunk = 2;
        public int AdsPerChunk = 1;
        public int GraphicBytesPerChunk = 200;

        /// <summary>
        /// A meter in use: a normal preset (0), the accounts its printed pieces and postage (the
        /// ascending register) went to, the refills that brought in all its funds (ascending plus
        /// descending register), and the weight hold feature.
        /// </summary>
        public MeterState()
        {
            Presets.Insert(0, new Preset(0, "Normal", 0.00m));
            Accounts.Add(new Account(1, "Sales") { Pieces = 412, Amount = 210.15m });
            Accounts.Add(new Account(2, "Marketing") { Pieces = 958, Amount = 476.85m });
            Accounts.Add(new Account(3, "Support") { Pieces = 380, Amount = 187.50m });
            Refills.Add(new RefillRecord(DateTime.Now.AddDays(-41).Date.AddHours(9.5), 600.00m));
            Refills.Add(new RefillRecord(DateTime.Now.AddDays(-12).Date.AddHours(14.25), 400.00m));
            Features["WH"] = true;
        }
    }
}
