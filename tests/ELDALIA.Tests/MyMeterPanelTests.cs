/*
 * Tests for the My Meter panel that call its load and click handlers by name through reflection,
 * then pump the Windows Forms message loop until the panel's controls show the meter's answers.
 * All tests in the class share one MyMeterTab, a MainWindow subclass, so they run against the same
 * connected meter process and window, and tests that change meter settings read them back or
 * restore them. Most waits also require K700Utilities.OperationInProgress to be false, so that the
 * next request is not sent while one is still running.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using K700PCGateway;
using Xunit;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The main window's My Meter tab: each job of MyMeterPanel, started as its label or
    /// button would, against the meter stand-in through 004's driver and K700Utilities.
    /// </summary>
    public class MyMeterPanelTests : IClassFixture<MyMeterPanelTests.MyMeterTab>
    {
        private readonly MyMeterTab tab;

        /// <summary>
        /// xUnit passes the single shared MyMeterTab to each test's constructor.
        /// </summary>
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
                // Pump handles UI messages until the list holds three rows or its 20 second limit
                // passes.
                Assert.True(tab.Pump(() => list.Items.Count == 3));
                // The fourth column of the second and third rows is checked.
                Assert.Equal("400.00", list.Items[1].SubItems[3].Text);
                Assert.Equal("600.00", list.Items[2].SubItems[3].Text);
                // The account number label is expected to be filled by the same refill history
                // request.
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
                // The fourth row can only exist once the second chunk has arrived.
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
                // The wait is on the inscription list; the ad list is checked only afterwards.
                Assert.True(tab.Pump(() => inscriptions.Items.Count == 3 && !K700Utilities.OperationInProgress));
                Assert.Equal("Season's Greetings", ads.Items[2]);
                Assert.Equal("Priority", inscriptions.Items[2]);

                // Setting SelectedIndex raises the combo box's selection-change event, so no click
                // is simulated for the graphic request.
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
                // The preset is first read back as Normal before anything is saved.
                Assert.True(tab.Pump(() => presetClass.Text == "Normal" && !K700Utilities.OperationInProgress));

                tab.Click("k700ButtonSavePreset_ButtonClick");
                // The label shows at most the first 16 characters of the saved name, hence the
                // Math.Min and Substring.
                string stored = ELDALIA.K700.UI.Properties.Resources.InfoPresetName;
                Assert.True(tab.Pump(() => presetClass.Text == stored.Substring(0, Math.Min(16, stored.Length))));

                // Save while the meter is busy sends nothing, and Save can be clicked again.
                Control save = tab.Get<Control>("k700ButtonSavePreset");
                // The previous save must finish first, so that the check below sees only the
                // effect of the blocked click.
                Assert.True(tab.Pump(() => save.Enabled && !K700Utilities.OperationInProgress));
                // Forcing OperationInProgress makes the click find the meter busy; it is reset
                // before the assertion so later tests are not blocked.
                K700Utilities.OperationInProgress = true;
                tab.Click("k700ButtonSavePreset_ButtonClick");
                K700Utilities.OperationInProgress = false;
                Assert.True(save.Enabled);
            }
        }

        [Fact]
        public void DateAndTimeSetAreReadBack()
        {
            {
                DateTimePicker time = tab.Get<DateTimePicker>("timePicker");
                tab.Click("k700LabelDateAndTime_LabelClick");
                // The test treats a lowered MaxDate as the sign that the date reply has reached
                // the picker.
                Assert.True(tab.Pump(() => time.MaxDate < DateTime.MaxValue.AddYears(-1) && !K700Utilities.OperationInProgress));
                // The meter's time must lie between 2 minutes before and 1 minute after the PC's
                // clock.
                Assert.InRange((time.Value - DateTime.Now).TotalMinutes, -2, 1);

                // 45 minutes ahead is far enough that the later within-2-minutes check cannot pass
                // with the old time.
                DateTime wanted = time.Value.AddMinutes(45);
                time.Value = wanted;
                // On a PC whose date separator is not a slash: the meter still reads MM/dd/yyyy.
                CultureInfo culture = CultureInfo.CurrentCulture;
                // The culture is changed only around the click and restored before the wait, so it
                // affects only the command being built.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                tab.Click("k700ButtonApplyDateTime_ButtonClick");
                CultureInfo.CurrentCulture = culture;
                // Exactly one SetDateRsp in the process's output shows this single set reached the
                // meter.
                Assert.True(tab.Pump(() => tab.Standin.Count("<Cmd>SetDateRsp</Cmd>") == 1 && !K700Utilities.OperationInProgress));

                tab.Click("k700LabelDateAndTime_LabelClick");
                Assert.True(tab.Pump(() => Math.Abs((time.Value - wanted).TotalMinutes) < 2 && !K700Utilities.OperationInProgress));
            }
        }

        [Fact]
        public void FundsWarningLevelsSetAreReadBack()
        {
            TextBox low = tab.Get<TextBox>("textBoxLow"), high = tab.Get<TextBox>("textBoxHigh");
            tab.Click("k700LabelWarning_LabelClick");
            // The meter process starts with the levels 20.00 low and 10.00 high.
            Assert.True(tab.Pump(() => low.Text == "20.00" && !K700Utilities.OperationInProgress));
            Assert.Equal("10.00", high.Text);

            // The read-back uses two decimals, so 35.5 returns as 35.50 and 25 as 25.00.
            low.Text = "35.5";
            high.Text = "25";
            tab.Click("k700ButtonApplyWarning_ButtonClick");
            // The success label becoming visible marks that the meter accepted both levels.
            Assert.True(tab.Pump(() => tab.Shows(tab.Get<Control>("k700LabelSetFundsSuccess")) && !K700Utilities.OperationInProgress));

            tab.Click("k700LabelWarning_LabelClick");
            Assert.True(tab.Pump(() => low.Text == "35.50" && !K700Utilities.OperationInProgress));
            Assert.Equal("25.00", high.Text);
        }

        [Fact]
        public void FundsBelowTheLowFundsLevelAreAWarningUntilItIsAcknowledged()
        {
            TextBox low = tab.Get<TextBox>("textBoxLow");
            tab.Click("k700LabelWarning_LabelClick");
            Assert.True(tab.Pump(() => low.Text != "" && !K700Utilities.OperationInProgress));
            // The current level is kept so it can be set back at the end, because the window is
            // shared across tests.
            string level = low.Text;
            // The meter holds 125.50: a low-funds level above it is warning 3, status 300.
            low.Text = "200";
            tab.Click("k700ButtonApplyWarning_ButtonClick");
            Assert.True(tab.Pump(() => !K700Utilities.OperationInProgress));
            // The status is queried explicitly because the test reads K700MeterStatus rather than
            // waiting on an event.
            K700Utilities.GetMeterStatus();
            Assert.True(tab.Pump(() => K700Utilities.K700MeterStatus.status == K700StatusEnum.MeterWarning));
            // The warning number arrives in the status description field.
            Assert.Equal("3", K700Utilities.K700MeterStatus.description);

            // The warning dialog's OK.
            K700Utilities.AcknowledgeWarning();
            Assert.True(tab.Pump(() => K700Utilities.K700MeterStatus.status == K700StatusEnum.MeterIdle));

            // Restoring the level keeps later tests in this shared window from seeing the warning.
            low.Text = level;
            tab.Click("k700ButtonApplyWarning_ButtonClick");
            Assert.True(tab.Pump(() => !K700Utilities.OperationInProgress));
        }

        /// <summary>
        /// The main window's My Meter panel, loaded and opened (MainWindow), or another of its panels
        /// (UpdatesPanelTests) on a meter stand-in started with further arguments.
        /// </summary>
        public sealed class MyMeterTab : MainWindow
        {
            /// <summary>
            /// Held as object and read by field name, because the panel's type differs between the
            /// My Meter tab and the other panels.
            /// </summary>
            private readonly object panel;

            public MyMeterTab()
            {
                // The load handler runs before Init, and this constructor runs both once for the
                // whole test class.
                panel = Panel("myMeterPanel");
                Click("MyMeterPanel_Load");
                ((MyMeterPanel.MyMeterPanel)panel).Init();
            }

            /// <summary>
            /// Lets other test classes reach another panel, passing extra arguments to the meter
            /// process; no load handler is run.
            /// </summary>
            internal MyMeterTab(string panelName, params string[] standInArgs) : base(standInArgs)
            {
                panel = Panel(panelName);
            }

            public T Get<T>(string name)
            {
                // Binds the base class's reflection helper to this fixture's panel.
                return Get<T>(panel, name);
            }

            public void Click(string handler)
            {
                Click(panel, handler);
            }
        }
    }
}
