using System;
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
    /// The main window's My Meter tab (issue 6): each job of MyMeterPanel, started as its label or
    /// button would, against the meter stand-in through 004's driver and K700Utilities.
    /// </summary>
    public class MyMeterPanelTests : IClassFixture<MyMeterPanelTests.MyMeterTab>
    {
        private readonly MyMeterTab tab;

        public MyMeterPanelTests(MyMeterTab tab)
        {
            this.tab = tab;
        }

        [Fact]
        public void RefillHistoryListsTheMetersRefills()
        {
            {
                ListView list = tab.Get<ListView>("listViewRefillHistory");
                tab.Click("k700LabelRefillHistory_LabelClick");
                Assert.True(tab.Pump(() => list.Items.Count == 3));
                Assert.Equal("400.00", list.Items[1].SubItems[3].Text);
                Assert.Equal("600.00", list.Items[2].SubItems[3].Text);
                Assert.Equal("12345678", tab.Get<Label>("labelRefillHistoryAccountNOValue").Text);
            }
        }

        [Fact]
        public void AccountReportCollectsEveryChunk()
        {
            {
                ListView list = tab.Get<ListView>("listViewAccountReports");
                tab.Click("k700LabelAccountReports_LabelClick");
                // Two chunks of accounts: the second comes only after the first is acknowledged.
                Assert.True(tab.Pump(() => list.Items.Count == 4 && !K700Utilities.OperationInProgress));
                Assert.Equal("Support", list.Items[3].SubItems[2].Text);
                Assert.Equal("187.50", list.Items[3].SubItems[4].Text);
            }
        }

        [Fact]
        public void AdListAndChosenAdGraphicComeFromTheMeter()
        {
            {
                ComboBox ads = tab.Get<ComboBox>("comboBoxAdList");
                ComboBox inscriptions = tab.Get<ComboBox>("comboBoxInscriptionList");
                tab.Click("k700LabelAdsAndInc_LabelClick");
                Assert.True(tab.Pump(() => inscriptions.Items.Count == 3 && !K700Utilities.OperationInProgress));
                Assert.Equal("Season's Greetings", ads.Items[2]);
                Assert.Equal("Priority", inscriptions.Items[2]);

                ads.SelectedIndex = 2;
                PictureBox picture = tab.Get<PictureBox>("pictureBoxAd");
                Assert.True(tab.Pump(() => picture.Image != null && !K700Utilities.OperationInProgress));
                Assert.Equal(18 * 12 + 16, picture.Image.Width);
            }
        }

        [Fact]
        public void StoredPresetIsReadBack()
        {
            {
                Label presetClass = tab.Get<Label>("labelClassValue");
                tab.Click("k700LabelPreset_LabelClick");
                Assert.True(tab.Pump(() => presetClass.Text == "Normal" && !K700Utilities.OperationInProgress));

                tab.Click("k700ButtonSavePreset_ButtonClick");
                string stored = ELDALIA.K700.UI.Properties.Resources.InfoPresetName;
                Assert.True(tab.Pump(() => presetClass.Text == stored.Substring(0, Math.Min(16, stored.Length))));
            }
        }

        [Fact]
        public void DateAndTimeSetAreReadBack()
        {
            {
                DateTimePicker time = tab.Get<DateTimePicker>("timePicker");
                tab.Click("k700LabelDateAndTime_LabelClick");
                Assert.True(tab.Pump(() => time.MaxDate < DateTime.MaxValue.AddYears(-1) && !K700Utilities.OperationInProgress));
                Assert.InRange((time.Value - DateTime.Now).TotalMinutes, -2, 1);

                DateTime wanted = time.Value.AddMinutes(45);
                time.Value = wanted;
                tab.Click("k700ButtonApplyDateTime_ButtonClick");
                Assert.True(tab.Pump(() => tab.Standin.Count("<Cmd>SetDateRsp</Cmd>") == 1 && !K700Utilities.OperationInProgress));

                tab.Click("k700LabelDateAndTime_LabelClick");
                Assert.True(tab.Pump(() => Math.Abs((time.Value - wanted).TotalMinutes) < 2 && !K700Utilities.OperationInProgress));
            }
        }

        /// <summary>
        /// The main window's My Meter panel (or another of its panels, UpdatesPanelTests) connected to
        /// a stand-in meter whose setup is complete. The driver's events reach the panel through
        /// K700Utilities on this thread; dialogs the panel opens are closed as they appear.
        /// </summary>
        public class MyMeterTab : IDisposable
        {
            internal readonly StandIn Standin;
            private readonly k700Form form;
            private readonly object panel;
            private readonly System.Windows.Forms.Timer dialogCloser = new System.Windows.Forms.Timer();

            public MyMeterTab() : this("myMeterPanel", "--type", "K700", "--setup", "complete")
            {
                // What the program's start keeps of the meter's answers, and the panel's Load.
                K700Utilities.configInfo.MeterInfo = K700Utilities.K700MeterInfo;
                Click("MyMeterPanel_Load");
                ((MyMeterPanel.MyMeterPanel)panel).Init();
            }

            /// <summary>The main window's panel of this name, on a meter stand-in started with these arguments.</summary>
            internal MyMeterTab(string panelName, params string[] standInArgs)
            {
                TestData.Install();
                dialogCloser.Interval = 300;
                dialogCloser.Tick += delegate
                {
                    foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                        if (f.Modal)
                            f.Close();
                };
                dialogCloser.Start();
                // The settings of the meter's PCN file, as the program's start reads them.
                FieldInfo setting = typeof(K700Utilities).GetField("objSetting");
                setting.SetValue(null, setting.FieldType.GetMethod("ReadFromBinary").Invoke(null,
                    new object[] { System.IO.Path.Combine(TestData.DataFolder, "PCNS", "K700.Bin") }));
                Standin = new StandIn(standInArgs);
                // K700Utilities hands the driver's events to the UI thread through the program's
                // form; a bare form stands for it here.
                Program program = (Program)FormatterServices.GetUninitializedObject(typeof(Program));
                typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(program, null);
                IntPtr handle = program.Handle;
                K700Utilities.mainProgram = program;
                Assert.True(K700Utilities.ConnectToMeter());
                Assert.True(Pump(() => K700Utilities.USBConnection));
                // The program's start-up queries, which its own form would chain.
                K700Utilities.GetMeterInfo();
                K700Utilities.GetMeterStatus();
                Assert.True(Pump(() => K700Utilities.K700MeterInfo.meterPcn == "K700"
                    && K700Utilities.K700MeterStatus.status == K700.MeterInterface.K700StatusEnum.MeterIdle));

                form = new k700Form();
                panel = Field(form, panelName);
            }

            public T Get<T>(string name)
            {
                return (T)Field(panel, name);
            }

            public void Click(string handler)
            {
                panel.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(panel, new object[] { null, EventArgs.Empty });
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
                // As MeterLink.StopProxy: the link is closed before the stand-in ends, so no
                // reconnect poller is left behind for the next connection.
                Standin.WaitFor("PC disconnected", 1);
                Thread.Sleep(500);
                Standin.Dispose();
            }
        }
    }
}
