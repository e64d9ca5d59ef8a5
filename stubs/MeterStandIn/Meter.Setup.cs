// Stand-in for the postage meter: its out-of-box set-up (--setup incomplete). The meter walks
// through the out-of-box statuses that the PC's setup wizard of its type (K700, DM100, G900) waits
// for, sending each new status on its own; it answers the wizard's key presses and its language,
// ink, time, scale-code and refill commands from its state, and ends with set-up complete
// (status 1, idle). What the meter's user does at the meter itself (installing the ink, ...) and
// the meter's own work (a test print, a download) take the times below. Balances and the refill
// go to the data centre as in Meter.Funds.cs (PerformRefill and ReceiptDone live there; the walk
// goes on from the steps they set).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace MeterStandIn
{
    public partial class Meter
    {
        // Out-of-box statuses (the driver's K700StatusEnum values).
        const int K700Starting = 1200, K700Language = 1204, K700PressInkButton = 1010, K700InstallInk = 1210,
            K700InkInstalled = 1020, K700TestPrint = 1030, K700TestPrinted = 1040, K700TestPrintOK = 1211,
            K700CheckInternet = 1070, K700CheckBalance = 1075, K700ShowBalance = 1080, K700EnterAmount = 1085, K700ConfirmAmount = 1090,
            K700ReceiptClosed = 1111, K700InitStart = 1222, K700CheckUpdates = 1120,
            K700Download = 1121, K700Install = 1122, K700ToMain = 1130, K700Complete = 1150, K700Exit = 1203;
        const int DMOffline = 1300, DMLanguage = 1303, DMSetHours = 1013, DMConfirmTime = 1016,
            DMPrintHead = 1017, DMPrintHeadInstalled = 1314, DMInstallInk = 1010, DMCoverClosed = 1024,
            DMTestPattern = 1030, DMTestPatternOK = 1323, DMScaleCode = 1043, DMCallDataCenter = 1071,
            DMShowBalance = 1085, DMEnterAmount = 1340, DMConfirmAmount = 1349, DMReceiptClosed = 1111, DMCheckUpdates = 1120, DMDownload = 1121, DMFinalize = 1122, DMComplete = 1150;
        const int G900Connected = 2420, G900Ready = 2450;

        /// <summary>
        /// Seconds the meter takes to start, for its user's work at the meter, for its own work;
        /// METER_STANDIN_SETUP_SECONDS (a number of seconds) shortens each to at most that.
        /// </summary>
        static readonly int StartSeconds = SetupSeconds(45), UserSeconds = SetupSeconds(15), WorkSeconds = SetupSeconds(4);

        static int SetupSeconds(int usual)
        {
            string most = Environment.GetEnvironmentVariable("METER_STANDIN_SETUP_SECONDS");
            return string.IsNullOrEmpty(most) ? usual : Math.Min(usual, int.Parse(most));
        }

        /// <summary>Called by Connected (Meter.cs) on each connection of the PC.</summary>
        partial void SetupStarting();

        /// <summary>
        /// The first contact of a meter whose set-up is not complete: its first out-of-box status,
        /// and the feature code that runs its wizard's full flow (4 K700, 5 DM100).
        /// </summary>
        partial void SetupStarting()
        {
            if (State.SetupComplete)
                return;
            // On every connection the meter shows the PC its current screen.
            After(2, delegate { Send(ReportStatus(null)); });
            // A refill waits for its user's confirmation while set-up runs.
            handlers["PerformRefill"] = ((Func<XmlElement, string>)RefillToConfirm).Method;
            if (State.SetupStarted)
                return;
            State.SetupStarted = true;
            switch (State.Type)
            {
                case MeterType.K700:
                    State.ConfiguredFeatures = 4;
                    State.OutOfBoxStep = K700Starting;
                    StepAfter(StartSeconds, K700Language);
                    break;
                case MeterType.DM100:
                    State.ConfiguredFeatures = 5;
                    State.OutOfBoxStep = DMOffline;
                    break;
                case MeterType.G900:
                    State.OutOfBoxStep = G900Connected;
                    StepAfter(StartSeconds, G900Ready);
                    break;
            }
            State.WalkedStep = State.OutOfBoxStep;
            stepWatch = new Timer(WatchSteps, null, 1000, 1000);
        }

        /// <summary>The meter shows another out-of-box screen and tells the PC.</summary>
        void Step(int status)
        {
            if (status == 0)
            {
                CompleteSetup();
                return;
            }
            State.OutOfBoxStep = status;
            State.WalkedStep = status;
            State.StepNumber++;
            Send(ReportStatus(null));
            GoOn(status);
        }

        /// <summary>What the meter does by itself on a screen.</summary>
        void GoOn(int status)
        {
            if (State.Type == MeterType.K700)
                K700Step(status);
            else if (State.Type == MeterType.DM100)
                DM100Step(status);
            else if (status == G900Ready)
                StepAfter(UserSeconds, 0);
        }

        private Timer stepWatch;

        /// <summary>Goes on from a screen that a refill or its receipt (Meter.Funds.cs) has set.</summary>
        void WatchSteps(object unused)
        {
            lock (State)
            {
                if (State.SetupComplete)
                    stepWatch.Dispose();
                else if (State.OutOfBoxStep != State.WalkedStep)
                {
                    State.WalkedStep = State.OutOfBoxStep;
                    State.StepNumber++;
                    GoOn(State.OutOfBoxStep);
                }
            }
        }

        /// <summary>What the K700 does by itself on each screen.</summary>
        void K700Step(int status)
        {
            switch (status)
            {
                case K700InstallInk: StepAfter(UserSeconds, K700InkInstalled); break;
                case K700TestPrint: StepAfter(WorkSeconds, K700TestPrinted); break;
                case K700TestPrinted: StepAfter(WorkSeconds, K700TestPrintOK); break;
                case K700CheckInternet: StepAfter(WorkSeconds, K700CheckBalance); break;
                case K700CheckBalance: CheckBalance(K700ShowBalance); break;
                case K700ReceiptClosed: StepAfter(WorkSeconds, K700InitStart); break;
                case K700InitStart: StepAfter(WorkSeconds, K700CheckUpdates); break;
                case K700CheckUpdates: StepAfter(WorkSeconds, K700Download); break;
                case K700Download: StepAfter(WorkSeconds, K700Install); break;
                case K700Install: StepAfter(WorkSeconds, K700ToMain); break;
                case K700ToMain: State.ConfiguredFeatures = 2; Step(K700Complete); break;
                case K700Complete: Step(K700Exit); break;
                case K700Exit: AfterWork(CompleteSetup); break;
            }
        }

        /// <summary>What the DM100 does by itself on each screen.</summary>
        void DM100Step(int status)
        {
            switch (status)
            {
                case DMPrintHead: StepAfter(UserSeconds, DMPrintHeadInstalled); break;
                case DMPrintHeadInstalled: StepAfter(UserSeconds, DMInstallInk); break;
                case DMInstallInk: StepAfter(UserSeconds, DMCoverClosed); break;
                case DMCoverClosed: StepAfter(WorkSeconds, DMTestPattern); break;
                case DMTestPattern: StepAfter(WorkSeconds, DMTestPatternOK); break;
                case DMCallDataCenter: CheckBalance(DMShowBalance); break;
                case DMReceiptClosed: Step(DMCheckUpdates); break;
                case DMCheckUpdates: StepAfter(WorkSeconds, DMDownload); break;
                case DMDownload: StepAfter(WorkSeconds, DMFinalize); break;
                case DMFinalize: StepAfter(WorkSeconds, DMComplete); break;
            }
        }

        /// <summary>Moves on after a while, unless the meter has moved on meanwhile.</summary>
        void StepAfter(int seconds, int status)
        {
            After(seconds, delegate { Step(status); });
        }

        void AfterWork(Action action)
        {
            After(WorkSeconds, action);
        }

        /// <summary>Runs after the answer to the PC's command has gone out.</summary>
        void AfterAnswer(Action action)
        {
            After(0, action);
        }

        void After(int seconds, Action action)
        {
            int stepNumber = State.StepNumber;
            Timer timer = null;
            timer = new Timer(delegate
            {
                timer.Dispose();
                lock (State)
                {
                    if (State.StepNumber == stepNumber && !State.SetupComplete)
                        action();
                }
            }, null, seconds * 1000 + 300, Timeout.Infinite);
        }

        /// <summary>Set-up is done: from now on the meter reports its operating status.</summary>
        void CompleteSetup()
        {
            State.SetupComplete = true;
            State.Status = 1;
            State.ConfiguredFeatures = 2;
            State.StepNumber++;
            Send(ReportStatus(null));
        }

        /// <summary>The meter asks the data centre for the account's balances and shows them.</summary>
        void CheckBalance(int next)
        {
            int stepNumber = State.StepNumber;
            Call("balance", "", delegate(Dictionary<string, string> answer)
            {
                if (State.StepNumber != stepNumber || State.SetupComplete)
                    return;
                if (answer != null && answer["Status"] == "0")
                    Send(Reply("AccountBalance",
                        new XElement("Account", State.DataCenterAccount),
                        new XElement("AccountBalance", Money(State.AccountBalance)),
                        new XElement("CreditAvailable", Money(State.CreditAvailable)),
                        new XElement("MeterSerialNumber", State.Serial),
                        new XElement("Date", DateText(State.Now)),
                        new XElement("Time", TimeText(State.Now))));
                Step(next);
            });
        }

        /// <summary>The PC presses a key: 1, 2 and 101 go on, 98 goes back.</summary>
        [Command("RemoteKeyPress")]
        string RemoteKeyPress(XmlElement msg)
        {
            string key = Text(msg, "KeyCode");
            if (State.SetupComplete)
                return null;
            int step = State.OutOfBoxStep;
            bool next = key == "1" || key == "2" || key == "101", back = key == "98";
            if (State.Type == MeterType.K700)
            {
                if (step == K700ShowBalance && next) Step(K700EnterAmount);
                else if (step == K700EnterAmount && back) Step(K700ShowBalance);
                else if (step == K700ConfirmAmount && key == "101") Send(PerformRefill(State.RefillToConfirm));
                else if (step == K700ConfirmAmount && key == "69") Step(K700EnterAmount);
            }
            else if (State.Type == MeterType.DM100)
            {
                if (step == DMConfirmTime && key == "1") Step(DMPrintHead);
                else if (step == DMConfirmTime && (key == "2" || back)) Step(DMSetHours);
                else if (step == DMSetHours && back) Step(DMLanguage);
                else if (step == DMPrintHead && back) Step(DMConfirmTime);
                else if (step == DMTestPattern && back) Step(DMInstallInk);
                else if (step == DMScaleCode && back) Step(DMTestPatternOK);
                else if (step == DMShowBalance && key == "2") Step(DMEnterAmount);
                else if (step == DMEnterAmount && back) Step(DMShowBalance);
                else if (step == DMConfirmAmount && key == "101") Send(PerformRefill(State.RefillToConfirm));
                else if (step == DMConfirmAmount && key == "69") Step(DMEnterAmount);
                else if (step == DMComplete && key == "2") Step(0);
            }
            return null;
        }

        /// <summary>
        /// The PC's PerformRefill while set-up runs: on its amount-entry screen the meter shows the
        /// amount (answer CurRefillAmt) on its confirmation screen and refills (Meter.Funds.cs) only
        /// when its user confirms with key 101; 69 goes back to the amount entry.
        /// </summary>
        string RefillToConfirm(XmlElement msg)
        {
            int entry = State.Type == MeterType.K700 ? K700EnterAmount : DMEnterAmount;
            if (State.SetupComplete || State.OutOfBoxStep != entry)
                return PerformRefill(msg);
            State.RefillToConfirm = msg;
            decimal amount = ParseMoney(Text(msg, "Amount"));
            AfterAnswer(delegate { Step(State.Type == MeterType.K700 ? K700ConfirmAmount : DMConfirmAmount); });
            return Reply("CurRefillAmt", new XElement("Amt", Money(amount)));
        }

        [Command("ReqScreenLangList")]
        string ReqScreenLangList(XmlElement msg)
        {
            if (State.Type == MeterType.DM100 && State.OutOfBoxStep == DMOffline)
                AfterAnswer(delegate { Step(DMLanguage); });
            return Reply("ScreenLangList", new XElement("Status", "0"),
                new XElement("Langs", State.ScreenLanguages.Select(l => new XElement("Lang",
                    new XAttribute("Name", Hex(CultureInfo.GetCultureInfo(l).NativeName)), new XAttribute("ID", l)))));
        }

        [Command("SelectScreenLang")]
        string SelectScreenLang(XmlElement msg)
        {
            string id = Text(msg, "LangID");
            if (!State.ScreenLanguages.Contains(id))
                return Reply("SelectScreenLangRsp", new XElement("Status", "-1"));
            State.ScreenLanguage = id;
            int step = State.OutOfBoxStep;
            if (State.Type == MeterType.K700 && step == K700Language)
                AfterAnswer(delegate { Step(K700PressInkButton); });
            else if (State.Type == MeterType.DM100 && (step == DMLanguage || step == DMOffline))
                AfterAnswer(delegate { Step(DMSetHours); });
            return Reply("SelectScreenLangRsp", new XElement("Status", "0"));
        }

        [Command("StartInkInstall")]
        string StartInkInstall(XmlElement msg)
        {
            if (State.Type == MeterType.K700 && State.OutOfBoxStep == K700PressInkButton)
                Step(K700InstallInk);
            return null;
        }

        /// <summary>Status 0: the cartridge is in (the meter prints its test pattern); 1: it is not.</summary>
        [Command("ConfirmInkCartridgeInstalled")]
        string ConfirmInkCartridgeInstalled(XmlElement msg)
        {
            if (State.Type == MeterType.K700 && State.OutOfBoxStep == K700InkInstalled)
            {
                if (Text(msg, "Status") == "0")
                {
                    State.InkInstalled = true;
                    State.InkLevel = 100;
                    Step(K700TestPrint);
                }
                else
                    Step(K700InstallInk);
            }
            return null;
        }

        /// <summary>Status 0: the test print is good; 1: the meter prints it again.</summary>
        [Command("TestPatternOK")]
        string TestPatternOK(XmlElement msg)
        {
            bool ok = Text(msg, "Status") == "0";
            if (State.Type == MeterType.K700 && State.OutOfBoxStep == K700TestPrintOK)
                Step(ok ? K700CheckInternet : K700TestPrint);
            else if (State.Type == MeterType.DM100 && State.OutOfBoxStep == DMTestPatternOK)
            {
                State.InkInstalled |= ok;
                Step(ok ? DMScaleCode : DMTestPattern);
            }
            return null;
        }

        /// <summary>Sets the meter's clock from "HH:MM" (24 hours) and asks to confirm it.</summary>
        [Command("SetOOBTime")]
        string SetOOBTime(XmlElement msg)
        {
            string time = Text(msg, "Time");
            string[] parts = time.Split(':');
            int hours, minutes;
            string status = "0";
            if (parts.Length != 2 || !int.TryParse(parts[0], out hours) || !int.TryParse(parts[1], out minutes))
                status = "-1";
            else if (hours < 0 || hours > 23)
                status = "1";
            else if (minutes < 0 || minutes > 59)
                status = "2";
            else
            {
                DateTime now = DateTime.Now;
                State.ClockOffset = new DateTime(now.Year, now.Month, now.Day, hours, minutes, now.Second) - now;
                AfterAnswer(delegate
                {
                    Send(Reply("ConfirmTime", new XElement("Time", hours + ":" + minutes.ToString("00"))));
                    Step(DMConfirmTime);
                });
            }
            return Reply("SetOOBTimeRsp", new XElement("Status", status), new XElement("Time", time));
        }

        /// <summary>The scale's location code (0-31).</summary>
        [Command("SetScaleCode")]
        string SetScaleCode(XmlElement msg)
        {
            int code;
            if (!int.TryParse(Text(msg, "Value"), out code) || code < 0 || code > 31)
                return Reply("SetScaleCodeRsp", new XElement("Status", "-1"));
            State.ScaleCode = code;
            if (State.Type == MeterType.DM100 && State.OutOfBoxStep == DMScaleCode)
                AfterAnswer(delegate { Step(DMCallDataCenter); });
            return Reply("SetScaleCodeRsp", new XElement("Status", "0"));
        }

        /// <summary>What the user has typed on the meter's current entry screen: nothing, the PC enters the values.</summary>
        [Command("GetScreenInput")]
        string GetScreenInput(XmlElement msg)
        {
            return Reply("GetScreenInputRsp", new XElement("Status", "0"), new XElement("Input", ""));
        }

        /// <summary>A name as the driver reads it: the hex of its UTF-16 big-endian bytes.</summary>
        static string Hex(string text)
        {
            return string.Concat(Encoding.BigEndianUnicode.GetBytes(text).Select(b => b.ToString("X2")));
        }
    }
}
