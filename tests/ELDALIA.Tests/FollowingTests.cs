/*
 * Drives the whole program through StartupTests.RunProgram, handing it a check that returns a
 * status string and asserting the string it ends on. Each "done: ..." string is the one a test
 * expects, so any other value in the failure message names the point the check last reached.
 * Because the check keeps its progress in the static step and dropped fields, each test resets
 * them before it starts. Meters come from StandIn, a data centre from DataCentre, and private
 * members of Program are reached by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ELDALIA.K700.UI.K700PCGateway;
using K700PCGateway;
using Xunit;
using Program = ELDALIA.K700.UI.K700PCGateway.Program;
using Resources = ELDALIA.K700.UI.Properties.Resources;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The program follows the meter, through Program.Main: a meter connected after the start,
    /// updates waiting at the start, a network change, the meter's log, the meter's restart.
    /// </summary>
    [Collection("data folder")]
    public class FollowingTests
    {
        /// <summary>
        /// Reaches Program's non-public instance members: the tray icon field and
        /// CheckInternetConnectionToRaiseEvent.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Steps of the current test, in the program's domain.</summary>
        private static int step;
        /// <summary>
        /// Latches true once the link has been seen down after the reboot.
        /// </summary>
        private static bool dropped;

        /// <summary>
        /// Every test starts from a freshly installed data folder. The "data folder" collection
        /// keeps these tests from running in parallel with the other classes that share that
        /// folder.
        /// </summary>
        public FollowingTests()
        {
            TestData.Install();
        }

        [Fact]
        public void MeterConnectedAfterTheStartOpensTheMainWindow()
        {
            // At the start the program's link looks for the meter on a port nobody listens on.
            Environment.SetEnvironmentVariable("METER_STANDIN_PORT", DataCentre.FreePort().ToString());
            using (DataCentre dataCentre = new DataCentre())
            {
                // Stays null until the timer fires.
                StandIn meter = null;
                string seen;
                using (new System.Threading.Timer(delegate { meter = new StandIn("--type", "K700", "--setup", "complete", "--datacenter", dataCentre.Url); },
                                                  null, 15000, Timeout.Infinite))
                    seen = StartupTests.RunProgram(delegate
                    {
                        if (StartupTests.Open<k700Form>() == null)
                            return "no main window";
                        // Tells a window that opened without the meter apart from one that found
                        // the late meter.
                        return K700Utilities.USBConnection ? "done: main window" : "done: main window without the meter";
                    });
                Assert.Equal("done: main window", seen);
                meter.WaitFor("PC disconnected", 1);
                meter.Dispose();
            }
        }

        [Fact]
        public void UpdatesWaitingAtTheStartOpenTheUpdatesTab()
        {
            string seen = StartupTests.RunProgram(delegate
            {
                k700Form main = StartupTests.Open<k700Form>();
                if (main == null || main.dlgSS != null || !main.Controls.Find("updatesPanel", true)[0].Visible)
                    return "not on the Updates tab";
                ListBox list = (ListBox)main.Controls.Find("listBoxUpdates", true)[0];
                return list.Items.Count == 2 ? "done: " + string.Join(", ", list.Items.Cast<object>()) : "no updates listed";
            }, "--type", "K700", "--setup", "complete", "--updates", "UIC,RM");

            Assert.Equal("done: " + Resources.UICText + ", " + Resources.RMText, seen);
        }

        /// <summary>
        /// With step 0, the check queues CheckInternetConnectionToRaiseEvent(false) and step
        /// becomes 1. Once the status label and the tray both show Info_InternetNotDetected, it
        /// queues the call with true and step becomes 2. The test is done when the label is hidden
        /// and the tray text is back to Info_ProductName.
        /// </summary>
        [Fact]
        public void NetworkChangeReachesTheTrayAndTheMainWindow()
        {
            step = 0;
            string seen = StartupTests.RunProgram(delegate
            {
                k700Form main = StartupTests.MainWindowWithFunds();
                if (main == null)
                    return "no main window";
                Label status = (Label)main.Controls.Find("lblStatus", true)[0];
                NotifyIcon tray = (NotifyIcon)typeof(Program).GetField("mailstationNotifyIcon", Private).GetValue(K700Utilities.mainProgram);
                bool lost = status.Visible && status.Text == Resources.Info_InternetNotDetected && tray.Text == status.Text;
                if (step == 0 || (step == 1 && lost))
                {
                    // As NetworkChange_NetworkAddressChanged does.
                    bool connected = step++ == 1;
                    // The call is queued on the main window's thread, so it runs after this check
                    // returns.
                    main.BeginInvoke(new MethodInvoker(delegate
                    {
                        typeof(Program).GetMethod("CheckInternetConnectionToRaiseEvent", Private).Invoke(K700Utilities.mainProgram, new object[] { connected });
                    }));
                }
                return step == 2 && !status.Visible && tray.Text == Resources.Info_ProductName ? "done: lost and back" : "step " + step;
            }, "--type", "K700", "--setup", "complete");

            Assert.Equal("done: lost and back", seen);
        }

        /// <summary>
        /// While step is even and no frmGetFile is open, a retrieval starts and step becomes odd. A
        /// log file that contains both expected lines is deleted and advances step, and step 2 ends
        /// the test. A log with other content ends the check with its text, so the assertion shows
        /// what was written.
        /// </summary>
        [Fact]
        public void GetMeterLogWritesTheMetersLogEachTime()
        {
            step = 0;
            string seen = StartupTests.RunProgram(delegate
            {
                string log = Path.Combine(TestData.DataFolder, "log", "K700_0401234.log");
                k700Form main = StartupTests.MainWindowWithFunds();
                if (main == null || StartupTests.Open<frmGetFile>() != null)
                    return "retrieving, step " + step;
                if (File.Exists(log))
                {
                    string text = File.ReadAllText(log);
                    if (!text.Contains("meter K700 PCN K700 serial 0401234") || !text.Contains("refill 600.00"))
                        return "done: " + text;
                    File.Delete(log);
                    step++;
                }
                if (step == 2)
                    return "done: twice";
                if (step % 2 == 0)
                {
                    step++;
                    // As the About box's Get meter log button.
                    main.BeginInvoke(new MethodInvoker(delegate { new frmGetFile(FileTypes.MeterLogFile).ShowDialog(); }));
                }
                return "step " + step;
            }, "--type", "K700", "--setup", "complete");

            Assert.Equal("done: twice", seen);
        }

        [Fact]
        public void RebootedMeterDropsTheLinkAndComesBack()
        {
            step = 0;
            dropped = false;
            Environment.SetEnvironmentVariable("METER_STANDIN_SETUP_SECONDS", "3");
            try
            {
                string seen = StartupTests.RunProgram(delegate
                {
                    k700Form main = StartupTests.MainWindowWithFunds();
                    if (step == 0 && main != null)
                    {
                        step = 1;
                        // As the main window on a mechanical or electronic error, and MeterError's OK.
                        K700Utilities.RebootInProgress = true;
                        K700Utilities.RebootMeter();
                    }
                    // The flag is latched with |= so that the reconnect does not hide the drop.
                    // The check only finishes once the link is back and the status value is 1, the
                    // value it reports as idle.
                    dropped |= step == 1 && !K700Utilities.USBConnection;
                    return dropped && K700Utilities.USBConnection && (int)K700Utilities.K700MeterStatus.status == 1 ? "done: back, idle" : "dropped " + dropped;
                }, "--type", "K700", "--setup", "complete");

                Assert.Equal("done: back, idle", seen);
            }
            finally
            {
                Environment.SetEnvironmentVariable("METER_STANDIN_SETUP_SECONDS", null);
            }
        }
    }
}
