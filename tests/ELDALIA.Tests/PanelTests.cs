using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using ELDALIA.K700.UI.K700PCGateway;
using K700PCGateway;
using Xunit;
using Program = ELDALIA.K700.UI.K700PCGateway.Program;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The main window's Postage, Supplies and Support tabs: each job through the panel's own
    /// controls, against the meter and data-centre stand-ins; the links through stubs/UrlOpener.
    /// </summary>
    public class PanelTests : IClassFixture<PanelTests.Tabs>
    {
        private readonly Tabs tabs;

        public PanelTests(Tabs tabs)
        {
            this.tabs = tabs;
        }

        [Fact]
        public void RefillOfAChosenAmountRaisesTheFundsAndTheBalanceViewShowsTheNewBalance()
        {
            object postage = tabs.Panel("postagePanel");
            Label funds = tabs.Get<Label>(postage, "labelPostageInMeter");
            Assert.Equal("$125.50", funds.Text);
            tabs.Press(tabs.Get<Control>(postage, "k700LabelAddPostage"));
            tabs.Get<TextBox>(postage, "textBoxAnotherAmount").Text = "150";
            tabs.Press(tabs.Get<Control>(postage, "k700ButtonEnter"));
            Assert.Equal("Add $150.00 to your meter?", tabs.Get<Label>(postage, "labelConfirmAmount").Text);

            tabs.Press(tabs.Get<Control>(postage, "k700ButtonConfirm"));
            Control skip = tabs.Get<Control>(postage, "k700ButtonSkip");
            Assert.True(tabs.Pump(() => tabs.Shows(skip)));
            Assert.Equal("$275.50", funds.Text);
            Assert.Equal("+$150.00", tabs.Get<Label>(postage, "labelPostageAddedAmount").Text);
            tabs.Press(skip);
            tabs.Press(tabs.Get<Control>(postage, "k700ButtonDone"));
            Assert.True(tabs.Shows(tabs.Get<Panel>(postage, "panel1")));

            // The balance view stays open until the meter has the data centre's answer.
            tabs.Press(tabs.Get<Control>(postage, "k700ButtonGetBalance"));
            Assert.True(tabs.Pump(() => tabs.Dialogs.Contains("RetrieveBalance") && !K700Utilities.OperationInProgress));
            Assert.False(tabs.BalanceViewStuck);
            Assert.Equal("$350.00", tabs.Get<Label>(postage, "labelPrepaidBalance").Text);
            Assert.Equal("$275.50", funds.Text);
        }

        [Fact]
        public void EmptyOrInvalidAmountIsNotTakenAndTheFieldShowsIt()
        {
            object postage = tabs.Panel("postagePanel");
            tabs.Press(tabs.Get<Control>(postage, "k700LabelAddPostage"));
            TextBox amount = tabs.Get<TextBox>(postage, "textBoxAnotherAmount");
            Control enter = tabs.Get<Control>(postage, "k700ButtonEnter");
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);

            amount.Text = "1500";
            Assert.False(enter.Enabled);
            Assert.Equal(Color.Pink, amount.BackColor);
            Assert.Equal("Maximum refill: $1000.00", tabs.Get<Label>(postage, "labelMaxRefill").Text);
            keyPress.Invoke(amount, new object[] { new KeyPressEventArgs('\r') });
            Assert.False(tabs.Shows(tabs.Get<Panel>(postage, "panel3")));

            amount.Text = "";
            Assert.False(enter.Enabled);
            Assert.Equal(SystemColors.Window, amount.BackColor);
            keyPress.Invoke(amount, new object[] { new KeyPressEventArgs('\r') });
            Assert.False(tabs.Shows(tabs.Get<Panel>(postage, "panel3")));
            Assert.True(tabs.Shows(tabs.Get<Panel>(postage, "panel2")));
            tabs.Press(tabs.Get<Control>(postage, "k700ButtonBack"));
        }

        [Fact]
        public void SuppliesLinkOpensItsPage()
        {
            object supplies = tabs.Panel("suppliesPanel");
            Control envelopes = tabs.Get<Control>(supplies, "k700LabelEnvelopes");
            typeof(Control).GetMethod("OnMouseEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(envelopes, new object[] { EventArgs.Empty });
            tabs.Press(envelopes);
            Assert.True(tabs.Pump(() => tabs.Opened().Contains("http://127.0.0.1:8090/supplies/envelopes")));
        }

        [Fact]
        public void SupportOnlineHelpOpensItsPage()
        {
            tabs.Press(tabs.Get<Control>(tabs.Panel("supportPanel"), "k700LabelOnlineHelp"));
            Assert.True(tabs.Pump(() => tabs.Opened().Contains("http://127.0.0.1:8090/support")));
        }

        /// <summary>
        /// The main window with its Postage, Supplies and Support panels loaded, a data centre with 500.00
        /// of funds, and the URL stand-in (stubs/UrlOpener) in PATH and as xdg-open's browser.
        /// </summary>
        public sealed class Tabs : MainWindow
        {
            private readonly string opened = Path.Combine(Path.GetTempPath(), "url-opener-" + Guid.NewGuid().ToString("N"));

            public Tabs()
            {
                string opener = Path.Combine(Path.GetDirectoryName(TestData.RepositoryData), "stubs", "UrlOpener", "url-opener");
                Process.Start(opener, "--install \"" + opened + "\"").WaitForExit();
                Environment.SetEnvironmentVariable("PATH", opened + ":" + Environment.GetEnvironmentVariable("PATH"));
                Environment.SetEnvironmentVariable("BROWSER", opener);
                Environment.SetEnvironmentVariable("URL_OPENER_LOG", opened + ".log");
                // The shown window's panels have their handles.
                IntPtr handle = ((Control)Panel("postagePanel")).Handle;
                foreach (string load in new string[] { "postagePanel.PostagePanel_Load", "suppliesPanel.SuppliesPanel_Load", "supportPanel.SupportPanel_Load" })
                    Click(Panel(load.Split('.')[0]), load.Split('.')[1]);
            }

            /// <summary>The URLs the stand-in browser was given.</summary>
            public string Opened()
            {
                return File.Exists(opened + ".log") ? File.ReadAllText(opened + ".log") : "";
            }
        }
    }

    /// <summary>
    /// The main window (k700Form) connected to a stand-in meter whose setup is complete, which calls a
    /// data-centre stand-in. The driver's events reach the panels through K700Utilities on this thread;
    /// dialogs the panels open are closed as they appear, except the balance view, which closes itself.
    /// </summary>
    public abstract class MainWindow : IDisposable
    {
        internal readonly StandIn Standin;
        private readonly DataCentre dataCentre;
        private readonly k700Form form;
        private readonly System.Windows.Forms.Timer dialogCloser = new System.Windows.Forms.Timer();
        /// <summary>The type names of the dialogs seen.</summary>
        public readonly List<string> Dialogs = new List<string>();
        private DateTime balanceViewSince = DateTime.MinValue;
        /// <summary>The balance view did not close itself.</summary>
        public bool BalanceViewStuck;

        protected MainWindow(params string[] standInArgs)
        {
            TestData.Install();
            dialogCloser.Interval = 300;
            dialogCloser.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if (f.Modal)
                    {
                        if (!Dialogs.Contains(f.GetType().Name))
                            Dialogs.Add(f.GetType().Name);
                        if (f is PostagePanel.RetrieveBalance && balanceViewSince == DateTime.MinValue)
                            balanceViewSince = DateTime.Now;
                        // The balance view closes itself; after 15 s it is closed here, as a failure.
                        if (!(f is PostagePanel.RetrieveBalance) || DateTime.Now > balanceViewSince.AddSeconds(15))
                        {
                            BalanceViewStuck |= f is PostagePanel.RetrieveBalance;
                            f.Close();
                        }
                    }
            };
            dialogCloser.Start();
            // The data folder (its pictures: the progress bar's frames) and the settings of the meter's PCN file, as
            // the program's start finds them.
            typeof(K700Utilities).GetField("appDataFolder", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, TestData.DataFolder);
            FieldInfo setting = typeof(K700Utilities).GetField("objSetting");
            setting.SetValue(null, setting.FieldType.GetMethod("ReadFromBinary").Invoke(null,
                new object[] { Path.Combine(TestData.DataFolder, "PCNS", "K700.Bin") }));
            dataCentre = new DataCentre("--funds", "500.00");
            Standin = new StandIn(new[] { "--type", "K700", "--setup", "complete", "--datacenter", dataCentre.Url }.Concat(standInArgs).ToArray());
            // K700Utilities hands the driver's events to the UI thread through the program's
            // form; a bare form stands for it here.
            Program program = (Program)FormatterServices.GetUninitializedObject(typeof(Program));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(program, null);
            IntPtr handle = program.Handle;
            K700Utilities.mainProgram = program;
            Assert.True(K700Utilities.ConnectToMeter(), "meter link");
            Assert.True(Pump(() => K700Utilities.USBConnection), "USB connection");
            // The program domains of the start-up tests keep their meter links, which reconnect to the
            // port named here and would take the meter's own messages: they find none now.
            Environment.SetEnvironmentVariable("METER_STANDIN_PORT", DataCentre.FreePort().ToString());
            // The program's start-up queries, which its own form would chain.
            K700Utilities.GetMeterInfo();
            K700Utilities.GetMeterStatus();
            Assert.True(Pump(() => K700Utilities.K700MeterInfo.meterPcn == "K700"
                && K700Utilities.K700MeterStatus.status == K700.MeterInterface.K700StatusEnum.MeterIdle), "meter information");

            form = new k700Form();
            // What the program's start keeps of the meter's answers.
            K700Utilities.configInfo.MeterInfo = K700Utilities.K700MeterInfo;
        }

        /// <summary>One of the main window's panels (postagePanel, myMeterPanel, ...).</summary>
        public object Panel(string name)
        {
            return Field(form, name);
        }

        public T Get<T>(object panel, string name)
        {
            return (T)Field(panel, name);
        }

        /// <summary>Calls a panel's event handler as its control would.</summary>
        public void Click(object panel, string handler)
        {
            panel.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(panel, new object[] { null, EventArgs.Empty });
        }

        /// <summary>A left click on a k700Label or k700Button, as they take it.</summary>
        public void Press(Control control)
        {
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        /// <summary>Whether the control is set visible (the main window itself is not shown here).</summary>
        public bool Shows(Control control)
        {
            return (bool)typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
        }

        public bool Pump(Func<bool> done, int seconds = 20)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > until)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public void Dispose()
        {
            dialogCloser.Dispose();
            form.Dispose();
            K700Utilities.OperationInProgress = false;
            K700Utilities.DisconnnectFromMeter();
            // The link closes on a thread of its own: the next fixture's link waits for it.
            Standin.WaitFor("PC disconnected", 1);
            Thread.Sleep(500);
            Standin.Dispose();
            dataCentre.Dispose();
        }
    }
}
