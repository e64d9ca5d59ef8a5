// Stand-in for the postage meter: the meter's state, from which every answer is computed. Areas
// that need more state add their fields in their own partial file.
using System;
using System.Collections.Generic;

namespace MeterStandIn
{
    public enum MeterType { K700, DM100, G900 }

    public class NamedItem
    {
        public int ID;
        public string Name;
        public NamedItem(int id, string name) { ID = id; Name = name; }
    }

    public class Preset : NamedItem
    {
        public decimal Postage;
        public Preset(int id, string name, decimal postage) : base(id, name) { Postage = postage; }
    }

    public class Account : NamedItem
    {
        public int Pieces;
        public decimal Amount;
        public Account(int id, string name) : base(id, name) { }
    }

    public class RateModule
    {
        public string PartNumber, Version, EffectiveDate;
        public int Status;    // -1 none, 0 pending, 1 active
    }

    public partial class MeterState
    {
        // Identity
        public MeterType Type = MeterType.K700;
        public string Pcn = "K700";
        public string Serial = "0401234";
        public string SoftwareVersion = "01.20.03";
        public string XmlProtocolVersion = "1.1";
        public int XmlMaxMsgLength = 4096;
        public string DataCenterAccount = "12345678";
        public string DistributorUrl = "";
        /// <summary>Value of the ProxyFeature answer: 0 none, 1 proxy only, 2 the PC program.</summary>
        public int ConfiguredFeatures = 2;

        // Set-up and operating status
        public bool SetupComplete = true;
        /// <summary>The out-of-box step the meter shows while set-up is not complete (1000 = start).</summary>
        public int OutOfBoxStep = 1000;
        /// <summary>The status once set up: 1 idle, 2 busy, 3 locked, ...; 200-220 errors.</summary>
        public int Status = 1;
        /// <summary>The error the meter is in (SetStatus): its code and its description; empty when none.</summary>
        public string ErrorCode = "", ErrorDescription = "";

        /// <summary>
        /// Puts the meter in a status; an error status (200 general, 210 mechanical, 220 electronic) with the
        /// meter's code and description of the fault. Code 10 would be the program's out of ink (OutOfInkErrorCode).
        /// </summary>
        public void SetStatus(int status)
        {
            Status = status;
            string[] error = status == 200 ? new[] { "0201", "General error: the meter stopped its work" }
                : status == 210 ? new[] { "2104", "Mechanical error: an envelope is jammed in the feed path" }
                : status == 220 ? new[] { "2203", "Electronic error: the print head does not answer" } : new[] { "", "" };
            ErrorCode = error[0];
            ErrorDescription = error[1];
        }

        // Funds
        public decimal DescendingRegister = 125.50m;
        public decimal AscendingRegister = 874.50m;
        public int Pieces = 1750;
        public decimal LowFundsWarning = 20.00m;
        public HashSet<int> AcknowledgedWarnings = new HashSet<int>();
        public decimal HighValueWarning = 10.00m;
        public decimal PostageSetting = 0.00m;

        // Money and date formats (Currency and Date/Time elements of MeterInfo)
        public char CurrencySymbol = '$';
        public int CurrencyFormat = 2;
        public int CurrencyPlace = 0;
        public string DecimalSeparator = ".";
        public decimal RefillDefault = 100.00m, RefillMax = 1000.00m, RefillMin = 1.00m;
        public int DateFormat = 8;    // MM DD YYYY
        public string DateSeparator = "/";
        public int TimeFormat = 0;    // 12-hour
        public string TimeSeparator = ":";
        public TimeSpan ClockOffset = TimeSpan.Zero;
        public DateTime Now { get { return DateTime.Now + ClockOffset; } }

        // Screen language
        public string ScreenLanguage = "en-US";
        public string ScreenTreeVersion = "3.0";
        public string ScreenLangVersion = "3.0";

        // Supplies
        public int InkLevel = 80;    // percent
        public bool InkInstalled = true;

        // Features the meter offers (MeterInfo/Features)
        public Dictionary<string, bool> Features = new Dictionary<string, bool>
        {
            { "Presets", true }, { "ChTime", true }, { "DateAdv", true }, { "Ads", true },
            { "Insc", true }, { "Scale", true }, { "WH", false }, { "IBI_Lite", false }
        };

        // Presets, accounts, ads and inscriptions
        public List<Preset> Presets = new List<Preset> { new Preset(1, "Letter", 0.73m) };
        public List<Account> Accounts = new List<Account>();
        public List<NamedItem> Ads = new List<NamedItem> { new NamedItem(1, "Thank You"), new NamedItem(2, "Season's Greetings") };
        public List<NamedItem> Inscriptions = new List<NamedItem> { new NamedItem(1, "First-Class"), new NamedItem(2, "Priority") };
        public int CurrentAd = 0, CurrentInscription = 0;

        // Installed software (MeterConfig)
        public string RateEnginePartNumber = "RE700", RateEngineVersion = "2.1";
        public string DataCaptureEnginePartNumber = "DC700", DataCaptureEngineVersion = "1.4";
        public List<RateModule> RateModules = new List<RateModule>
        {
            new RateModule { PartNumber = "US001-2024", Version = "24.1", EffectiveDate = "01/21/2024", Status = 1 }
        };
    }
}
