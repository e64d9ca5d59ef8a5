using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ELDALIA.AutoUpdateInstaller;
using ELDALIA.K700.UI.K700PCGateway;
using K700PCGateway;
using Xunit;
using Program = ELDALIA.K700.UI.K700PCGateway.Program;
using Resources = ELDALIA.K700.UI.Properties.Resources;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The PC software update: the tray's "Update PC software" of the main program against the update
    /// server (the data-centre stand-in), 001's silent install through the msiexec stand-in, the restart with DONE.
    /// </summary>
    [Collection("data folder")]
    public class PcUpdateTests : IDisposable
    {
        private readonly string packages = Path.Combine(Path.GetTempPath(), "pcupdate-" + Guid.NewGuid().ToString("N"));
        private readonly string installs = Path.Combine(Path.GetTempPath(), "msiexec-" + Guid.NewGuid().ToString("N") + ".log");

        public PcUpdateTests()
        {
            TestData.Install();
            if (Directory.Exists(AutoUpdateManager.UpdateFolder))
                Directory.Delete(AutoUpdateManager.UpdateFolder, true);
            Directory.CreateDirectory(packages);
            // 001 starts msiexec by its name: the stand-in in stubs/ first on PATH (README).
            string stubs = Path.Combine(Path.GetDirectoryName(TestData.RepositoryData), "stubs");
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(stubs + ":"))
                Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("MSIEXEC_STANDIN_LOG", installs);
        }

        public void Dispose()
        {
            Directory.Delete(packages, true);
            File.Delete(installs);
        }

        /// <summary>Set in the program's domain: the texts of the tray balloons shown since the program started.</summary>
        private static List<string> balloons;

        private static List<string> Balloons()
        {
            if (balloons == null)
            {
                balloons = new List<string>();
                NotifyIcon icon = (NotifyIcon)typeof(Program).GetField("mailstationNotifyIcon", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(K700Utilities.mainProgram);
                icon.BalloonTipShown += delegate { balloons.Add(icon.BalloonTipText); };
            }
            return balloons;
        }

        /// <summary>
        /// No dialog open: the program may end (a dialog's own message loop, under Mono, would take the quit message).
        /// </summary>
        private static bool Settled()
        {
            return !Application.OpenForms.Cast<Form>().Any(f => f.Modal);
        }

        /// <summary>Set in the program's domain: 1 once the meter went proxy-only, 2 once the tray item was clicked.</summary>
        private static int step;

        /// <summary>The tray's "Update PC software" once the meter has gone proxy-only, then the balloons.</summary>
        private static string UpdateFromTheTray()
        {
            Program program = K700Utilities.mainProgram;
            if (step == 0 && StartupTests.MainWindowWithFunds() != null)
            {
                step = 1;
                StartupTests.MeterReportsProxyOnly();
            }
            ToolStripMenuItem item = (ToolStripMenuItem)typeof(Program).GetField("TSMIUpdatePCSoftware", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(program);
            if (step == 1 && item.Available && item.Enabled && StartupTests.Open<k700Form>() == null && StartupTests.Open<frmSwitchMode>() == null)
            {
                step = 2;
                typeof(Program).GetMethod("iconMenu_ItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(program, new object[] { item.Owner, new ToolStripItemClickedEventArgs(item) });
            }
            List<string> shown = Balloons();
            return step == 2 && shown.Contains(Resources.Infor_NoPCSoftwareUpdates) && Settled() ? "done: " + Resources.Infor_NoPCSoftwareUpdates : "step " + step + ": " + string.Join(" | ", shown);
        }

        [Fact]
        public void UpdateWithNoUpdateOnTheServerShowsTheNoUpdateBalloon()
        {
            string seen = StartupTests.RunProgram(new string[0], new string[0], UpdateFromTheTray, "--type", "K700", "--setup", "complete");

            Assert.Equal("done: " + Resources.Infor_NoPCSoftwareUpdates, seen);
        }

        [Fact]
        public void UpdateOnTheServerIsDownloadedInstalledRecordedAndTheProgramRestartsWithDone()
        {
            File.WriteAllText(Path.Combine(packages, "PCMeterConnect.msi"), "package 2.1");

            // The program started again with DONE, seen while it runs (without its meter it may not run for long).
            Process restarted = null;
            DateTime until = DateTime.MaxValue;
            Thread watcher = new Thread(delegate()
            {
                while (restarted == null && DateTime.Now < until)
                {
                    restarted = Process.GetProcesses().FirstOrDefault(p =>
                    {
                        try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").EndsWith("PCMeterConnect.exe\0DONE\0"); }
                        catch (IOException) { return false; }
                    });
                    Thread.Sleep(50);
                }
            });
            watcher.Start();
            string seen = StartupTests.RunProgram(new string[0], new string[] { "--pc-update", packages, "--pc-version", "2.1" },
                UpdateFromTheTray, "--type", "K700", "--setup", "complete");
            until = DateTime.Now.AddSeconds(5);
            watcher.Join();
            try { restarted.Kill(); } catch (Exception) { }

            // The program ended by itself after the click.
            Assert.StartsWith("step 2: ", seen);
            Assert.NotNull(restarted);
            Assert.Contains("/PCMeterConnect.msi (11 bytes)", File.ReadAllText(installs));
            WorkflowManager workflow = Utility.LoadWorkFlowManager(AutoUpdateManager.UpdateFolder + Utility.WF_MANIFEST_NAME);
            Assert.Equal(Utility.INSTALLATION_STAT_COMPLETE, workflow.WorkFlowStateObject.WorkflowLists.Single().InstallationStatus);
            Software installed = Utility.LoadAppClientManifest(AutoUpdateManager.UpdateFolder + Utility.CLT_MANIFEST_NAME).FileUpdateRequests.Softwares.Single();
            Assert.Equal("PCMeterConnect 2.1", installed.SoftwarePart + " " + installed.SoftwareVersion);
        }

        /// <summary>Set in the program's domain: when the watch first ran.</summary>
        private static DateTime started;

        private static string UpdateSuccessfulBalloon()
        {
            List<string> shown = Balloons();
            if (started == DateTime.MinValue)
                started = DateTime.Now;
            // The main window's start (the meter's first answers) has had its time.
            return shown.Contains(Resources.Infor_SoftwareUpdateSuccessful) && StartupTests.Open<k700Form>() != null && Settled() &&
                   DateTime.Now > started.AddSeconds(5) ? "done: " + Resources.Infor_SoftwareUpdateSuccessful : string.Join(" | ", shown);
        }

        [Fact]
        public void StartWithDoneShowsTheUpdateSuccessfulBalloon()
        {
            string seen = StartupTests.RunProgram(new string[] { "DONE" }, new string[0], UpdateSuccessfulBalloon, "--type", "K700", "--setup", "complete");

            Assert.Equal("done: " + Resources.Infor_SoftwareUpdateSuccessful, seen);
        }
    }
}
