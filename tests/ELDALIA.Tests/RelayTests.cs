using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ELDALIA.K700.Core.Modules;
using ELDALIA.K700.MeterInterface;
using K700PCGateway;
using Microsoft.Win32;
using Xunit;
using MeterLink = ELDALIA.Tests.MeterLinkTests.MeterLink;
using Settings = ELDALIA.K700.UI.Properties.Settings;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The meter's internet traffic: a refill or balance asked of the meter stand-in reaches the
    /// data-centre stand-in through the Win32 stand-in, 003's Proxy and NetworkSniffer, and back; the main
    /// program's internet check and proxy settings.
    /// </summary>
    public class RelayTests
    {
        /// <summary>A meter link whose meter calls this data centre, with the meter information read.</summary>
        private static MeterLink Connect(string dataCentre)
        {
            MeterLink link = new MeterLink("--datacenter", dataCentre);
            link.Driver.StartProxy();
            // Only a connection event whose payload is true counts; the event for the meter
            // information below may carry any payload.
            Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeUSBConnection, o => (bool)o));
            link.Driver.GetMeterInfo();
            Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeMeterInfo, o => true));
            return link;
        }

        /// <summary>
        /// Asks for balances and waits for an answer whose account balance equals funds exactly;
        /// the assertion fails if WaitForEvent returns false.
        /// </summary>
        private static void AssertBalance(MeterLink link, double funds)
        {
            link.Driver.GetAccountBalances();
            Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeMeterBalances, o => ((MeterBalances)o).accountBalance == funds));
        }

        [Fact]
        public void RefillMovesTheAmountFromTheAccountToTheMeter()
        {
            using (DataCentre dataCentre = new DataCentre("--funds", "500.00"))
            using (MeterLink link = Connect(dataCentre.Url))
            {
                AssertBalance(link, 500.00);
                link.Driver.RefillMeter(37.25);
                // The figures are exact in binary: 125.50 + 37.25 = 162.75 in the meter and 500.00
                // - 37.25 = 462.75 left in the account, so == compares safely.
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeRefillReceipt, o =>
                    ((MeterBalances)o).refillPostageAmount == 37.25 && ((MeterBalances)o).postage == 125.50 + 37.25 &&
                    ((MeterBalances)o).accountBalance == 500.00 - 37.25));
                // The receipt is acknowledged before the idle status is awaited; the account
                // balance is then asked again.
                link.Driver.RefillReceiptDone();
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeMeterStatus, o => ((MeterStatus)o).status == K700StatusEnum.MeterIdle));
                AssertBalance(link, 500.00 - 37.25);
            }
        }

        [Fact]
        public void RefillPastTheAccountsFundsIsRefused()
        {
            using (DataCentre dataCentre = new DataCentre("--funds", "30.00"))
            using (MeterLink link = Connect(dataCentre.Url))
            {
                // 50 is more than the account's 30.00: the refill is refused, the meter's postage
                // stays 125.50 and the account stays 30.00.
                link.Driver.RefillMeter(50);
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeMeterStatus,
                    o => ((MeterStatus)o).status == K700StatusEnum.K700_STS_EXCEP_REFILL_INVALID_VALUE));
                link.Driver.GetMeterStatus();
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeMeterStatus,
                    o => ((MeterStatus)o).status == K700StatusEnum.MeterIdle && ((MeterStatus)o).postageInMeter == 125.50));
                AssertBalance(link, 30.00);
            }
        }

        [Fact]
        public void RefillWithTheDataCentreStoppedIsAServerConnectionError()
        {
            // Nothing listens on a port from FreePort, so the meter's call to its data centre
            // fails.
            using (MeterLink link = Connect("http://127.0.0.1:" + DataCentre.FreePort()))
            {
                link.Driver.RefillMeter(50);
                // The failure arrives as a server connection error whose result has error set; the
                // meter then goes back to idle with its postage unchanged.
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeServerConnectionError, o => ((MeterCommandResult)o).error));
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeMeterStatus,
                    o => ((MeterStatus)o).status == K700StatusEnum.MeterIdle && ((MeterStatus)o).postageInMeter == 125.50));
            }
        }

        [Fact]
        public void InternetCheckPassesWithTheDataCentreUpAndFailsWhenItDoesNotAnswer()
        {
            // Windows always has this key, which ApplyIEProxySettings reads (README).
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings"))
                if (key.GetValue("ProxyEnable") == null)
                    key.SetValue("ProxyEnable", 0);
            using (DataCentre dataCentre = new DataCentre())
            {
                foreach (string check in new string[] { "CIC_DST", "CIC_PBP", "CIC_DLA" })
                    Settings.Default[check] = dataCentre.Url + "/";
                Assert.True(K700Utilities.CheckInternetConnectedState());
                Assert.True(K700Utilities.ApplyIEProxySettings());
                Assert.True(K700Utilities.ConnectPBServices());
            }
            Assert.False(K700Utilities.ConnectPBServices());
        }

        [Fact]
        public void ProxySettingsSavedInTheInternetSettingDialogAreWrittenAndReadAtTheNextStart()
        {
            // The dialog writes the real settings file, so its text is saved here and restored in
            // finally.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MAProxyConfig.xml");
            string original = File.ReadAllText(file);
            try
            {
                using (InternetSetting dialog = new InternetSetting())
                {
                    ((RadioButton)dialog.Controls["radioButtonManual"]).Checked = true;
                    dialog.Controls["textBoxHTTPAddress"].Text = "127.0.0.1";
                    dialog.Controls["textBoxHTTPPort"].Text = "3128";
                    ((CheckBox)dialog.Controls["checkBoxUseHttpForAll"]).Checked = true;
                    dialog.Controls["textBoxUserName"].Text = "clerk";
                    // A left click on OK, as k700Button takes it.
                    typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(dialog.Controls["k700ButtonOK"], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
                Assert.Contains("<Protocols Type=\"HTTP\" Address=\"127.0.0.1\" Port=\"3128\" />", File.ReadAllText(file));
                // With "use HTTP for all" checked, the FTP proxy address takes the HTTP address.
                Assert.Equal("127.0.0.1", ProxyResources.PROXY_FTP_IP);

                // A fresh dialog loads its fields from the file just written.
                using (InternetSetting next = new InternetSetting())
                {
                    Assert.True(((RadioButton)next.Controls["radioButtonManual"]).Checked);
                    Assert.Equal("3128", next.Controls["textBoxHTTPPort"].Text);
                    Assert.Equal("clerk", next.Controls["textBoxUserName"].Text);
                }
            }
            finally
            {
                File.WriteAllText(file, original);
                // Reloads the restored file so later tests see the original proxy settings.
                Utils.LoadMAProxyNetworkSettings();
            }
        }
    }

    /// <summary>The data-centre stand-in (stubs/DataCenterStandIn) in its own process, on a free port.</summary>
    internal sealed class DataCentre : IDisposable
    {
        private readonly Process process = new Process();
        public readonly string Url;

        public DataCentre(params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataCenterStandIn.exe");
            process.StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" --port 0 " + string.Join(" ", args));
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.Start();
            string first = process.StandardOutput.ReadLine();
            Url = "http://127.0.0.1:" + first.Substring(first.LastIndexOf(':') + 1);
        }

        /// <summary>
        /// Binds loopback port 0 so the system picks a port, then releases it; the port is free on
        /// return but not reserved.
        /// </summary>
        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited, so that
            // case is ignored.
            try { process.Kill(); process.WaitForExit(); } catch (InvalidOperationException) { }
            process.Dispose();
        }
    }
}
