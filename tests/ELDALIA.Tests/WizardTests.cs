using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.K700PCGateway;
using K700OutofBox;
using K700PCGateway;
using Xunit;
using Program = ELDALIA.K700.UI.K700PCGateway.Program;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The out-of-box set-up wizards: Program.Main on a meter stand-in whose set-up is not complete opens
    /// the wizard of the meter's type, which is clicked through as its user would, against the stand-in's set-up.
    /// </summary>
    [Collection("data folder")]
    public class WizardTests : IDisposable
    {
        public WizardTests()
        {
            TestData.Install();
            // The meter's start, its user's work at the meter and its own work take a second each.
            Environment.SetEnvironmentVariable("METER_STANDIN_SETUP_SECONDS", "1");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("METER_STANDIN_SETUP_SECONDS", null);
        }

        [Fact]
        public void K700WizardEndsInTheTrayWithTheMeterSetUp()
        {
            Assert.Equal("done: tray, meter set up",
                StartupTests.RunProgram(WalkThrough, "--type", "K700", "--setup", "incomplete"));
        }

        [Fact]
        public void DM100WizardOpensTheMainWindowWithTheMeterSetUp()
        {
            Assert.Equal("done: main window, meter set up",
                StartupTests.RunProgram(WalkThrough, "--type", "DM100", "--setup", "incomplete"));
        }

        [Fact]
        public void G900WizardOpensTheMainWindowWithTheMeterSetUp()
        {
            // The G900 plays its set-up by itself; a real one's start outlasts the wizard's internet check (a set-up
            // ended before closes the wizard).
            Environment.SetEnvironmentVariable("METER_STANDIN_SETUP_SECONDS", "12");
            Assert.Equal("done: main window, meter set up",
                StartupTests.RunProgram(WalkThrough, "--type", "G900", "--setup", "incomplete"));
        }

        [Fact]
        public void G900SetUpEndingUnderTheWizardsRetryBoxClosesTheWizard()
        {
            // The wizard's check cannot reach the online services (a closed address): its Retry box is open when the
            // meter ends its set-up.
            Environment.SetEnvironmentVariable("METER_STANDIN_SETUP_SECONDS", "8");
            StartupTests.CheckHost = "127.0.0.2";
            try
            {
                Assert.Equal("done: the main window alone", StartupTests.RunProgram(delegate
                {
                    Form wizard = Wizard();
                    return !wizardSeen || StartupTests.Open<k700Form>() == null ? "wizard seen: " + wizardSeen
                        : "done: the main window " + (wizard == null ? "alone" : "and the wizard");
                }, "--type", "G900", "--setup", "incomplete"));
            }
            finally
            {
                StartupTests.CheckHost = "127.0.0.1";
            }
        }

        [Theory]
        [InlineData("K700")]
        [InlineData("DM100")]
        public void ClosingAWizardMidwayAsksAndGoesToTheTray(string type)
        {
            Assert.Equal("done: install not complete, then tray",
                StartupTests.RunProgram(CloseOnTheSecondScreen, "--type", type, "--setup", "incomplete"));
        }

        /// <summary>The buttons the user clicks: on each screen the first of them that is shown and enabled.</summary>
        private static readonly string[] Buttons =
            { "k700ButtonSkip", "k700ButtonInkYes", "k700ButtonYes2", "k700ButtonConfirmTimeOK", "k700ButtonFinished", "k700ButtonNext" };

        // Kept in the program's application domain (a new one for each test).
        private static bool wizardSeen, closing;
        private static string clicked, asked, shown, firstScreen, refillMessage;
        private static DateTime clickedAt, shownAt, closedAt;

        /// <summary>Clicks the wizard through; once it has closed, tells where the program went and whether the meter is set up.</summary>
        private static string WalkThrough()
        {
            OOBIconMenuView iconMenu = StartupTests.Open<OOBIconMenuView>();
            if (iconMenu != null)
                iconMenu.DialogResult = DialogResult.OK;
            Form wizard = Wizard();
            if (wizard != null)
                return StartupTests.Open<k700Form>() != null ? "done: a main window behind the wizard" : Click(wizard);
            // The G900 set-up adds no postage: the main window warns of the meter's low funds, and the user clicks OK.
            Warning warning = StartupTests.Open<Warning>();
            if (warning != null)
                return Press(warning, warning.Controls.Find("k700ButtonOK", true)[0]);
            if (!wizardSeen)
                return "no wizard";
            // The DM100's "Postage added" page names the refill (the first choice, $50.00).
            if (refillMessage != null && refillMessage != "$50.00 of postage has been added to the meter. Do you want to print a receipt?")
                return "done: " + refillMessage;
            if (K700Utilities.K700MeterStatus.status != K700StatusEnum.MeterIdle)
                return "meter at " + K700Utilities.K700MeterStatus.status;
            return MainWindow() ? "done: main window, meter set up"
                : InTheTray() ? "done: tray, meter set up" : "wizard closed";
        }

        /// <summary>Closes the wizard once it shows its second screen, answers Yes to the question that follows.</summary>
        private static string CloseOnTheSecondScreen()
        {
            Form box = closing ? (Form)StartupTests.Open<InstallNotComplete>() ?? StartupTests.Open<BuziMessageBox>() : null;
            if (box != null)
            {
                asked = "install not complete";
                box.DialogResult = DialogResult.Yes;
                return asked;
            }
            Form wizard = Wizard();
            if (wizard == null)
                return asked == null ? "closed without asking" : MainWindow() ? "done: " + asked + ", then main window"
                    : InTheTray() ? "done: " + asked + ", then tray" : "wizard closed";
            Panel screen = wizard.Controls.OfType<Panel>().FirstOrDefault(p => p.Visible);
            firstScreen = firstScreen ?? (screen == null ? null : screen.Name);
            if (!closing && screen != null && screen.Name != firstScreen)
            {
                closing = true;
                wizard.BeginInvoke((MethodInvoker)wizard.Close);
            }
            return closing ? "closing" : Click(wizard);
        }

        private static Form Wizard()
        {
            Form wizard = (Form)StartupTests.Open<OutofBoxMain>() ?? (Form)StartupTests.Open<DM100OutOfBox.OutofBoxMainForDM100>()
                ?? StartupTests.Open<G900OutOfBox.OutofBoxMainForG900>();
            wizardSeen |= wizard != null;
            return wizard;
        }

        /// <summary>
        /// Clicks the user's button on the screen shown (the K700 wizard ends on its Close button) once the screen has
        /// shown for 0.7 s, once for each screen and meter status, again after 5 s. The click runs after this tick: a
        /// dialog it opens is closed by a later tick.
        /// </summary>
        private static string Click(Form wizard)
        {
            Panel screen = wizard.Controls.OfType<Panel>().FirstOrDefault(p => p.Visible);
            Control button = Buttons.Select(name => wizard.Controls.Find(name, true).FirstOrDefault())
                .FirstOrDefault(b => b != null && b.Visible && b.Enabled);
            Control cancel = wizard.Controls.Find("k700ButtonCancel", true).FirstOrDefault();
            Control close = wizard.Controls.Find("k700ButtonClose", true).FirstOrDefault();
            // The completion screen's Close, once the meter has reported its set-up complete: before that the
            // wizard asks whether to leave the set-up.
            if (button == null && close != null && cancel != null && cancel.Enabled && cancel.Text == close.Text && K700Utilities.OutofBoxComplete)
                button = cancel;
            string seen = (screen == null ? "no screen" : screen.Name) + " " + K700Utilities.K700MeterStatus.status;
            if (seen != shown)
            {
                shown = seen;
                shownAt = DateTime.Now;
            }
            // The user reads a screen before clicking; a step that waits with Application.DoEvents (a check, a pause
            // to show a result) is not finished yet.
            if (button == null || DateTime.Now < shownAt.AddSeconds(0.7)
                || (seen + button.Name == clicked && DateTime.Now < clickedAt.AddSeconds(5)) || new StackTrace().GetFrames().Any(f => f.GetMethod().Name == "DoEvents"))
                return seen;
            refillMessage = wizard.Controls.Find("labelTPMRefillMessage", true).Where(l => l.Visible).Select(l => l.Text).FirstOrDefault() ?? refillMessage;
            clicked = seen + button.Name;
            clickedAt = DateTime.Now;
            return seen + ": " + Press(wizard, button);
        }

        /// <summary>Clicks the button after this tick.</summary>
        internal static string Press(Form form, Control button)
        {
            MethodInfo mouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            form.BeginInvoke((MethodInvoker)delegate
            {
                mouseUp.Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            });
            return button.Name;
        }

        /// <summary>The main window shows, its start (the splash screen, the boxes that follow) is over.</summary>
        private static bool MainWindow()
        {
            return StartupTests.Open<k700Form>() != null && !Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible);
        }

        /// <summary>The tray icon shows, and no main window has opened 2 s after the wizard closed.</summary>
        private static bool InTheTray()
        {
            if (closedAt == DateTime.MinValue)
                closedAt = DateTime.Now;
            return DateTime.Now > closedAt.AddSeconds(2) && StartupTests.Open<k700Form>() == null && ((NotifyIcon)typeof(Program)
                .GetField("mailstationNotifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(K700Utilities.mainProgram)).Visible;
        }
    }
}
