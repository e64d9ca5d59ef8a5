using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ELDALIA.K700.Core.Modules;
using ELDALIA.K700.MeterInterface;
using Xunit;
using MeterLink = ELDALIA.Tests.MeterLinkTests.MeterLink;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The meter's internet traffic (issue 5): a refill or balance asked of the meter stand-in reaches the
    /// data-centre stand-in through the Win32 stand-in, 003's Proxy and NetworkSniffer, and back.
    /// </summary>
    public class RelayTests
    {
        /// <summary>A meter link whose meter calls this data centre, with the meter information read.</summary>
        private static MeterLink Connect(string dataCentre)
        {
            MeterLink link = new MeterLink("--datacenter", dataCentre);
            link.Driver.StartProxy();
            Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeUSBConnection, o => (bool)o));
            link.Driver.GetMeterInfo();
            Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeMeterInfo, o => true));
            return link;
        }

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
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeRefillReceipt, o =>
                    ((MeterBalances)o).refillPostageAmount == 37.25 && ((MeterBalances)o).postage == 125.50 + 37.25 &&
                    ((MeterBalances)o).accountBalance == 500.00 - 37.25));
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
            using (MeterLink link = Connect("http://127.0.0.1:" + DataCentre.FreePort()))
            {
                link.Driver.RefillMeter(50);
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeServerConnectionError, o => ((MeterCommandResult)o).error));
                Assert.True(link.WaitForEvent(K700DriverEventType.EventTypeMeterStatus,
                    o => ((MeterStatus)o).status == K700StatusEnum.MeterIdle && ((MeterStatus)o).postageInMeter == 125.50));
            }
        }

        [Fact]
        public void ConnectionCheckSignsOnAtTheDataCentreAndFailsWhenItIsStopped()
        {
            PBServer server;
            using (DataCentre dataCentre = new DataCentre())
            {
                server = new PBServer(dataCentre.Url + "/", "PCMC_CIC_0006");
                server.URI = "t3cometserver.asp";
                server.PostData = "<SignOnReq><MtrIdtSer>2807479</MtrIdtSer></SignOnReq>\r\n";
                server.Expect = "<SignonRsp><Status>0</Status><MtrIdtSer>2807479</MtrIdtSer>";
                Assert.True(server.ExecuteServerRequest());
            }
            Assert.False(server.ExecuteServerRequest());
        }

        [Fact]
        public void ProxySettingsAreWrittenToTheSettingsFileAndReadBack()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MAProxyConfig.xml");
            string original = File.ReadAllText(file);
            try
            {
                WebProxySettings proxy = new WebProxySettings(EnumWebProxySettingType.Manual, "clerk", "s3cret", true);
                proxy.AddProtocols(new Protocol("HTTP", "127.0.0.1", 3128));
                Assert.True(Utils.SaveMAProxyNetworkSettings(new NetworkCommSettings(false, false, proxy, FileTransferMode.HTTP)));
                Assert.Contains("Address=\"127.0.0.1\"", File.ReadAllText(file));

                ProxyResources.PROXY_HTTP_IP = ProxyResources.PROXY_FTP_IP = "";
                NetworkCommSettings read = Utils.LoadMAProxyNetworkSettings();
                Assert.Equal((int)EnumWebProxySettingType.Manual, read.WebProxySetting.SettingsType);
                Assert.Equal("clerk", read.WebProxySetting.UserName);
                Assert.Equal(3128, read.WebProxySetting.Protocols[0].Port);
                Assert.Equal("127.0.0.1", ProxyResources.PROXY_FTP_IP);
            }
            finally
            {
                File.WriteAllText(file, original);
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
            try { process.Kill(); process.WaitForExit(); } catch (InvalidOperationException) { }
            process.Dispose();
        }
    }
}
