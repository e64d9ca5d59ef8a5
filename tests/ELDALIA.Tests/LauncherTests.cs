/*
 * Opens MessageForm and reads its second warning line to see which lookup in the user-guide launch
 * failed. Each test gets a fresh data folder, so deleted files do not carry over to the next test.
 */
using System.IO;
using System.Windows.Forms;
using K700PCGateway;
using Xunit;
using Res = K700PCGateway.Properties.Resources;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The user-guide launcher (007): MessageForm finds the meter's PCN, its PCN file and opens its guide.
    /// </summary>
    [Collection("data folder")]
    public class LauncherTests
    {
        public LauncherTests()
        {
            TestData.Install();
        }

        /// <summary>
        /// Show runs the form's load, and DoEvents lets it finish. The method returns null when the
        /// form has already closed itself, otherwise the message it shows.
        /// </summary>
        private static string RunLauncher()
        {
            using (MessageForm form = new MessageForm())
            {
                form.Show();
                Application.DoEvents();
                return form.IsDisposed ? null : form.Controls["labelWarningLine2"].Text;
            }
        }

        /// <summary>
        /// The deletions accumulate, and each file deleted later is looked up earlier. Each step
        /// therefore reaches a different, earlier failure message: no guide, then no .Bin, then no
        /// PCN list, then no meter file.
        /// </summary>
        [Fact]
        public void EachMissingFileShowsItsOwnMessage()
        {
            File.Delete(Path.Combine(TestData.DataFolder, "PCNS", "UserGuide_K700.pdf"));
            Assert.Equal(Res.FailedInfor_NoUserGuideFile, RunLauncher());

            File.Delete(Path.Combine(TestData.DataFolder, "PCNS", "K700.Bin"));
            Assert.Equal(Res.FailedInfor_MeterNotSupported, RunLauncher());

            File.Delete(Path.Combine(TestData.DataFolder, "PCNS", "PCNLists.xml"));
            Assert.Equal(Res.FailedInfor_NoPCNfile, RunLauncher());

            File.Delete(Path.Combine(TestData.DataFolder, "mailstation.xml"));
            Assert.Equal(Res.FailedInfor_NoMeter, RunLauncher());
        }

        /// <summary>
        /// The listed PCN K700 gives its own guide, g912 gives the G900 guide, and the unlisted
        /// ZZ99 falls back to UserGuide.pdf.
        /// </summary>
        [Theory]
        [InlineData("K700", "UserGuide_K700.pdf")]
        [InlineData("g912", "UserGuide_G900.pdf")]
        [InlineData("ZZ99", "UserGuide.pdf")]
        public void GuideComesFromTheListedPcnFileOrMADefault(string pcn, string guide)
        {
            TestData.SetMeterPcn(pcn);
            string shown = RunLauncher();

            Assert.Equal(guide, MessageForm.m_objSetting.pbUserGuide);
            // Every lookup passed: the form closed after Process.Start, or shows what Process.Start reported.
            Assert.DoesNotContain(shown, new[] { Res.FailedInfor_NoMeter, Res.FailedInfor_NoPCNfile,
                Res.FailedInfor_MeterNotSupported, Res.FailedInfor_NoUserGuideFile });
        }
    }
}
