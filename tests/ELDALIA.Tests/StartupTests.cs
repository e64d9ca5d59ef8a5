using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using ELDALIA.K700.Core;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.K700PCGateway;
using K700PCGateway;
using Xunit;
using Program = ELDALIA.K700.UI.K700PCGateway.Program;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The main program's start: Program.Main on the meter stand-in, up to the main window, a switch of
    /// the meter's feature mode, a meter without its PCN file.
    /// </summary>
    [Collection("data folder")]
    public class StartupTests
    {
        public StartupTests()
        {
            TestData.Install();
        }

        /// <summary>The name by which the program's connection check calls the data-centre stand-in.</summary>
        internal static string CheckHost = "127.0.0.1";

        /// <summary>
        /// Runs Program.Main in an application domain of its own (the program keeps its state in statics), on the
        /// meter stand-in and the data-centre stand-in. watch runs on the program's thread every 200 ms and tells what
        /// it sees; "done: ..." ends the program as its tray Exit does. Returns the last answer once Main has returned,
        /// or "timeout: ..." after 90 s. Error boxes that the stand-ins cause are closed.
        /// </summary>
        internal static string RunProgram(Func<string> watch, params string[] standInArgs)
        {
            return RunProgram(new string[0], new string[0], watch, standInArgs);
        }

        /// <summary>
        /// The same with Main's arguments and the data-centre stand-in's, which the program's update check
        /// (Settings.CIC_DLA) also calls.
        /// </summary>
        internal static string RunProgram(string[] mainArgs, string[] dataCentreArgs, Func<string> watch, params string[] standInArgs)
        {
            // A remoting server left by another test would hold the program's IPC port.
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
                if (channel is IpcChannel)
                    ChannelServices.UnregisterChannel(channel);
            using (DataCentre dataCentre = new DataCentre(dataCentreArgs))
            // Without stand-in arguments no meter is there at the start (the test brings its own).
            using (StandIn standIn = standInArgs.Length == 0 ? null : new StandIn(standInArgs.Contains("--datacenter") ? standInArgs : standInArgs.Concat(new string[] { "--datacenter", dataCentre.Url }).ToArray()))
            {
                AppDomain domain = AppDomain.CreateDomain("PCMeterConnect", null, AppDomain.CurrentDomain.SetupInformation);
                Runner runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
                string seen = runner.Run(watch, mainArgs, dataCentre.Url.Replace("127.0.0.1", CheckHost) + "/");
                // As MeterLink.StopProxy: the program's link is closed before the stand-in ends, so no
                // reconnect poller is left behind for the next test's meter.
                if (standIn != null)
                    standIn.WaitFor("PC disconnected", standIn.Count("PC connected"));
                Thread.Sleep(500);
                return seen;
            }
        }

        private sealed class Runner : MarshalByRefObject
        {
            public string Run(Func<string> watch, string[] mainArgs, string dataCentre)
            {
                // The program's connection check and update check ask the data centre.
                foreach (string check in new string[] { "CIC_DST", "CIC_PBP", "CIC_DLA" })
                    ELDALIA.K700.UI.Properties.Settings.Default[check] = dataCentre;
                string seen = "nothing";
                DateTime until = DateTime.Now.AddSeconds(90);
                bool busy = false, ending = false, exited = false;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    if (busy || K700Utilities.mainProgram == null)
                        return;
                    busy = true;
                    if (!ending)
                    {
                        seen = watch();
                        ending = seen.StartsWith("done: ") || DateTime.Now > until;
                        if (ending && DateTime.Now > until)
                            seen = "timeout: " + seen + " (" + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Name)) + ")";
                    }
                    // The boxes the watch has not answered.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        if (form.Modal && form.DialogResult == DialogResult.None && (ending || form is BuziMessageBox || form is ServerException))
                            form.DialogResult = DialogResult.Cancel;
                    // Under Mono a dialog's loop (the splash screen's, a warning's, even in the moment after it closed)
                    // keeps the other forms disabled, which ignores their Close, and takes the quit message the exit
                    // posts: the exit waits for a tick of the program's own loop.
                    if (ending && !exited && !new StackTrace().GetFrames().Any(f => f.GetMethod() != null && (f.GetMethod().Name == "ShowDialog" || f.GetMethod().Name == "DoEvents")))
                    {
                        exited = true;
                        // A box the exit asks (an open wizard's) is closed by the later ticks.
                        busy = false;
                        K700Utilities.mainProgram.OnApplicationExit();
                    }
                    busy = false;
                };
                timer.Start();
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { mainArgs });
                timer.Stop();
                foreach (IChannel channel in ChannelServices.RegisteredChannels)
                    ChannelServices.UnregisterChannel(channel);
                return seen;
            }
        }

        internal static T Open<T>() where T : Form
        {
            foreach (Form form in Application.OpenForms)
                if (form is T && form.Visible)
                    return (T)form;
            return null;
        }

        /// <summary>The main window once it shows the meter's funds and its start (the splash screen's checks) is over.</summary>
        internal static k700Form MainWindowWithFunds()
        {
            k700Form main = Open<k700Form>();
            return main != null && main.Controls["labelPostageInMeter"].Text == "$125.50" && Open<splashscreen>() == null ? main : null;
        }

        [Fact]
        public void StartOpensTheMainWindowOnItsPostageTabWithTheMetersFunds()
        {
            string seen = RunProgram(delegate
            {
                k700Form main = MainWindowWithFunds();
                if (main == null)
                    return "no main window";
                string tabs = "";
                foreach (string panel in new string[] { "postagePanel", "suppliesPanel", "updatesPanel", "supportPanel", "myMeterPanel" })
                    tabs += main.Controls.Find(panel, true)[0].Visible ? panel + " " : "";
                return "done: " + tabs + K700Utilities.configInfo.MeterInfo.meterPcn;
            }, "--type", "K700", "--setup", "complete");

            Assert.Equal("done: postagePanel K700", seen);
        }

        /// <summary>Set in the program's domain once the meter has reported its new mode, and once the wait screen showed.</summary>
        private static bool reported, waited;

        /// <summary>The meter's answer to the feature query after an update (proxy only), as the driver receives it.</summary>
        internal static void MeterReportsProxyOnly()
        {
            ProxyEventArgs answer = new ProxyEventArgs(true, "<MeterToPcHostMsg><Cmd>ProxyFeature</Cmd><Status>1</Status></MeterToPcHostMsg>", "", "");
            MethodInfo receive = typeof(K700Driver).GetMethod("ReceiveProxyMessage", BindingFlags.NonPublic | BindingFlags.Instance);
            new Thread(() => receive.Invoke(K700Utilities.k700Driver, new object[] { answer })).Start();
        }

        [Fact]
        public void MeterSwitchedToProxyOnlyClosesTheMainWindowAndIsSaved()
        {
            string seen = RunProgram(delegate
            {
                if (!reported && MainWindowWithFunds() != null)
                {
                    reported = true;
                    MeterReportsProxyOnly();
                }
                bool waiting = Open<frmSwitchMode>() != null;
                waited |= waiting;
                return waited && !waiting && Open<k700Form>() == null ? "done: " + K700Utilities.AppConfiguredFeature : "waited=" + waited;
            }, "--type", "K700");

            Assert.Equal("done: " + ConfiguredFeatures.ProxyOnly, seen);
            Assert.Contains("<ConfiguredMeterFeatures>ProxyOnly</ConfiguredMeterFeatures>",
                File.ReadAllText(Path.Combine(TestData.DataFolder, "mailstation.xml")));
        }

        /// <summary>Set in the program's domain once the warning's OK was pressed.</summary>
        private static bool acknowledged;

        [Fact]
        public void AWarningThatAMeterStatusOpensClosesOnTheMetersNextStatus()
        {
            // The main window opens the inspection warning from its status handler; its OK sends AcknowledgeWarning,
            // and the meter's next status closes it.
            string seen = RunProgram(delegate
            {
                Warning warning = Open<Warning>();
                if (warning != null && !acknowledged)
                {
                    acknowledged = true;
                    WizardTests.Press(warning, warning.Controls.Find("k700ButtonOK", true)[0]);
                }
                return acknowledged && warning == null && MainWindowWithFunds() != null
                    ? "done: warning closed, meter " + K700Utilities.K700MeterStatus.status : "warning open: " + (warning != null);
            }, "--type", "K700", "--status", "301");

            Assert.Equal("done: warning closed, meter " + K700StatusEnum.MeterIdle, seen);
        }

        /// <summary>Set in the program's domain: Get balances was pressed, and the server-error boxes seen since.</summary>
        private static bool pressed;
        private static readonly HashSet<Form> boxes = new HashSet<Form>();

        [Fact]
        public void GetBalancesWithTheDataCentreDownShowsOneBoxAndTheWindowStaysUsable()
        {
            // The meter's data centre is a closed port. The balance view ends with the failure, the window is enabled
            // again, and the exit ends Main (under Mono a dialog disposed in its ShowDialog kept both from happening).
            string seen = RunProgram(delegate
            {
                k700Form main = Open<k700Form>();
                if (!pressed)
                {
                    // The meter answers a balance request with busy while its start-up call to the data centre lasts.
                    if (MainWindowWithFunds() == null || Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible)
                        || K700Utilities.K700MeterStatus.status != K700StatusEnum.MeterIdle)
                        return "no main window";
                    pressed = true;
                    return WizardTests.Press(main, main.Controls.Find("k700ButtonGetBalance", true)[0]);
                }
                boxes.UnionWith(Application.OpenForms.OfType<ServerException>());
                return boxes.Count > 0 && Open<PostagePanel.RetrieveBalance>() == null && main.Enabled
                    ? "done: " + boxes.Count + " box, " + main.LabelError : boxes.Count + " boxes, enabled " + main.Enabled;
            }, "--type", "K700", "--datacenter", "http://127.0.0.1:" + DataCentre.FreePort());

            Assert.Equal("done: 1 box, " + ELDALIA.K700.UI.Properties.Resources.Error_GetBalanceUnsuccessful, seen);
        }

        [Fact]
        public void MeterWhosePcnFileIsMissingIsNotCompatibleAndTheProgramEnds()
        {
            File.Delete(Path.Combine(TestData.DataFolder, "PCNS", "DM100.Bin"));
            string seen = RunProgram(delegate
            {
                MeterNotCompatible box = Open<MeterNotCompatible>();
                if (box != null)
                    box.DialogResult = DialogResult.OK;
                return box != null ? "not compatible" : Open<k700Form>() != null ? "done: main window" : "no answer";
            }, "--type", "DM100", "--setup", "complete");

            Assert.Equal("not compatible", seen);
        }
    }
}
