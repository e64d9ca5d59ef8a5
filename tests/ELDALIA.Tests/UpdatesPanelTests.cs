using System.Linq;
using System.Windows.Forms;
using K700PCGateway;
using Xunit;
using Resources = ELDALIA.K700.UI.Properties.Resources;
using UpdatesTab = ELDALIA.Tests.MyMeterPanelTests.MyMeterTab;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The main window's Updates tab: the meter update check, the download and install of
    /// the meter's updates and the meter inspection, started as their labels would, against the
    /// meter stand-in through 004's driver and K700Utilities.
    /// </summary>
    public class UpdatesPanelTests
    {
        private static UpdatesTab Open(params string[] standInArgs)
        {
            UpdatesTab tab = new UpdatesTab("updatesPanel", standInArgs);
            K700Utilities.gotoTab(tabButton.enumUpdatesTab);
            return tab;
        }

        [Fact]
        public void UpdateCheckListsTheUpdatesTheMeterReports()
        {
            using (UpdatesTab tab = Open("--updates", "UIC,RM"))
            {
                ListBox list = tab.Get<ListBox>("listBoxUpdates");
                tab.Click("k700LabelCheckForUpdates_Click");
                Assert.True(tab.Pump(() => !K700Utilities.OperationInProgress));
                Assert.Equal(new object[] { Resources.UICText, Resources.RMText }, list.Items.Cast<object>());
                Assert.Equal(Resources.Infor_UpdateIsAvailable, tab.Get<Label>("labelStatus").Text);
            }
        }

        [Fact]
        public void DownloadInstallsTheUpdatesAndTheNextCheckFindsNone()
        {
            using (UpdatesTab tab = Open("--updates", "RM"))
            {
                ListBox list = tab.Get<ListBox>("listBoxUpdates");
                Label status = tab.Get<Label>("labelStatus");
                tab.Click("k700LabelCheckForUpdates_Click");
                Assert.True(tab.Pump(() => !K700Utilities.OperationInProgress));
                Assert.Equal(new object[] { Resources.RMText }, list.Items.Cast<object>());

                tab.Click("k700LabelUpdateMeter_Click");
                // The install is the one wait here that passes 30 as Pump's second argument.
                Assert.True(tab.Pump(() => !K700Utilities.OperationInProgress, 30));
                Assert.Equal(Resources.Infor_MeterUpdatedSuccessfully, status.Text);
                // Exactly one install record, so the download installed RM once.
                Assert.Equal(1, tab.Standin.Count("installed RM"));

                tab.Click("k700LabelCheckForUpdates_Click");
                Assert.True(tab.Pump(() => !K700Utilities.OperationInProgress));
                Assert.Equal(new object[] { Resources.Error_NoMeterUpdatesFound }, list.Items.Cast<object>());
                Assert.Equal(Resources.Error_NoMeterUpdatesFound, status.Text);
            }
        }

        [Fact]
        public void MeterInspectionClearsTheInspectionDueWarning()
        {
            using (UpdatesTab tab = Open("--last-inspection", "100"))
            {
                // Warning 4: the meter's inspection is due.
                Assert.Contains("4", K700Utilities.K700MeterStatus.warnings.Cast<string>());
                tab.Click("k700LabelPerformMeterInspection_Click");
                Assert.True(tab.Pump(() => !K700Utilities.OperationInProgress));
                // Only the ending is compared, so any text the status carries before the
                // completion message does not fail the test.
                Assert.EndsWith(Resources.Infor_MeterInspectionCompleted, tab.Get<Label>("labelStatus").Text);
                Assert.Equal(1, tab.Standin.Count("inspection recorded"));
                Assert.DoesNotContain("4", K700Utilities.K700MeterStatus.warnings.Cast<string>());
            }
        }
    }
}
