using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using K700OutofBox;
using Xunit;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The proxy sign-in: with a proxy that asks for one (Debian's tinyproxy with BasicAuth, started here
    /// on a free port) chosen in the program's network settings, the K700 wizard's internet step opens the sign-in
    /// dialog; a wrong password brings it back with its error, the right one lets the check through the proxy to the
    /// data-centre stand-in, and the wizard goes on.
    /// </summary>
    [Collection("data folder")]
    public class ProxySignInTests
    {
        // Kept in the program's application domain.
        private static string prompts = "", next;
        private static Form answered;

        [Fact]
        public void WizardAsksForTheProxySignInAndGoesOnWithTheRightOne()
        {
            TestData.Install();
            string dir = Path.Combine(Path.GetTempPath(), "proxy-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            int port = DataCentre.FreePort();
            File.WriteAllText(Path.Combine(dir, "tinyproxy.conf"), "Port " + port + "\nListen 127.0.0.1\nTimeout 60\nBasicAuth clerk secret\n"
                + "LogLevel Connect\nLogFile \"" + Path.Combine(dir, "tinyproxy.log") + "\"\n");
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MAProxyConfig.xml");
            string original = File.ReadAllText(settings);
            // The Internet settings dialog's "Use these proxy settings" with no user name, as RelayTests saves them.
            File.WriteAllText(settings, "<CommSettings><NetworkCommSettings><WebProxySettings Type=\"2\" UserName=\"\" Password=\"\" "
                + "UseHttpAddressForAll=\"true\"><Protocols Type=\"HTTP\" Address=\"127.0.0.1\" Port=\"" + port + "\" /></WebProxySettings>"
                + "</NetworkCommSettings></CommSettings>");
            // .NET never sends a request for 127.0.0.1 through a proxy: the check calls this machine by its name.
            StartupTests.CheckHost = Dns.GetHostName();
            Process proxy = Process.Start(new ProcessStartInfo("tinyproxy", "-d -c " + Path.Combine(dir, "tinyproxy.conf")) { UseShellExecute = false });
            try
            {
                for (int i = 0; ; i++)
                {
                    try { new TcpClient("127.0.0.1", port).Close(); break; }
                    catch (SocketException) { if (i == 100) throw; System.Threading.Thread.Sleep(100); }
                }
                Assert.Equal("done: asked, refused, panelConnectMeter1",
                    StartupTests.RunProgram(SignIn, "--type", "K700", "--setup", "incomplete"));
                // The check went through the proxy.
                Assert.Contains("Established connection to host \"" + Dns.GetHostName() + "\"", File.ReadAllText(Path.Combine(dir, "tinyproxy.log")));
            }
            finally
            {
                proxy.Kill();
                proxy.WaitForExit();
                StartupTests.CheckHost = "127.0.0.1";
                File.WriteAllText(settings, original);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Signs in with a wrong password, then (the dialog back with its error) with the right one.</summary>
        private static string SignIn()
        {
            OOBProxyAuthenticationSetting dialog = StartupTests.Open<OOBProxyAuthenticationSetting>();
            if (dialog != null && dialog != answered)
            {
                answered = dialog;
                bool refused = dialog.Controls["labelInvalidUserNamePassword"].Visible;
                prompts += refused ? ", refused" : "asked";
                dialog.Controls["textBoxCIC_UserName"].Text = "clerk";
                dialog.Controls["textBoxCIC_Password"].Text = refused ? "secret" : "wrong";
                // A left click on OK after this tick, as k700Button takes it.
                dialog.BeginInvoke((MethodInvoker)delegate
                {
                    typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(dialog.Controls["k700ButtonCIC_OK"], new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                });
                return prompts;
            }
            // Past the internet step the user leaves the set-up (Yes to "Meter setup is not complete"): the program's
            // exit would keep the wizard open.
            InstallNotComplete box = StartupTests.Open<InstallNotComplete>();
            if (box != null)
                box.DialogResult = DialogResult.Yes;
            // A check refused without the sign-in: its box's No closes the wizard.
            OOBUnableConnectPBServer unable = StartupTests.Open<OOBUnableConnectPBServer>();
            if (unable != null)
            {
                next = "unable to connect";
                unable.DialogResult = DialogResult.No;
            }
            OutofBoxMain wizard = StartupTests.Open<OutofBoxMain>();
            Panel screen = wizard == null ? null : wizard.Controls.OfType<Panel>().FirstOrDefault(p => p.Visible);
            if (next == null && screen != null && screen.Name.StartsWith("panelConnectMeter"))
            {
                next = screen.Name;
                wizard.BeginInvoke((MethodInvoker)wizard.Close);
            }
            return next != null && wizard == null ? "done: " + prompts + ", " + next : prompts;
        }
    }
}
