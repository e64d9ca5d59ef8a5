/*
 * Tests the Utility manifest functions on files in a temporary folder, which the constructor
 * creates and Dispose deletes. Manifest builds an AppClientManifest in memory. SaveWorkflow saves
 * a workflow manifest for one product, built from Entry rows, and asserts that the save worked.
 * Each test then calls UpdateClientManifest and reads the files back to check which entries were
 * merged, which stayed pending, and when the call returns false or throws.
 */
using System;
using System.IO;
using System.Linq;
using ELDALIA.AutoUpdateInstaller;
using Xunit;

namespace ELDALIA.Tests
{
    /// <summary>
    /// 001's manifest calls: completed installs are merged into AppClientManifest.xml, and the meter's serial
    /// and PCN are written into the update folder's manifest.
    /// </summary>
    public class ManifestTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "manifest-" + Guid.NewGuid().ToString("N"));

        public ManifestTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static AppClientManifest Manifest(string pcn, string pcid, params Software[] softwares)
        {
            AppClientManifest manifest = new AppClientManifest();
            manifest.FileUpdateRequests.ProductPCN = pcn;
            manifest.FileUpdateRequests.PCID = pcid;
            foreach (Software software in softwares)
                manifest.FileUpdateRequests.AddSoftwares(software);
            return manifest;
        }

        /// <summary>
        /// The PC id is fixed at PC0401234. The pcn names the product that the workflow belongs to.
        /// </summary>
        private void SaveWorkflow(string pcn, params WorkflowList[] lists)
        {
            WorkFlowState state = new WorkFlowState(pcn, "PC0401234");
            foreach (WorkflowList list in lists)
                state.AddWorkflowList(list);
            Assert.True(Utility.SaveWorkFlowManager(Path.Combine(dir, Utility.WF_MANIFEST_NAME), new WorkflowManager(dir, state), Path.Combine(dir, "log.txt")));
        }

        /// <summary>
        /// The last two arguments are the download and installation statuses. The tests read the
        /// last one back as InstallationStatus.
        /// </summary>
        private static WorkflowList Entry(string part, string version, string download, string install)
        {
            return new WorkflowList("PCMC", part, version, part + ".msi", "10", "http://127.0.0.1/", "S", download, install);
        }

        /// <summary>
        /// The manifest starts with SW1 1.0. The workflow finishes SW1 2.0 and SW2 1.0, but SW3 is
        /// still at "P". After the update, only the two finished installs are listed, SW1 has a new
        /// LastUpdated, and SW3 is still pending. The workflow's "k700" matches the manifest's
        /// "K700".
        /// </summary>
        [Fact]
        public void CompletedInstallsAreMergedIntoTheClientManifest()
        {
            string path = Path.Combine(dir, Utility.CLT_MANIFEST_NAME);
            Assert.True(Utility.SaveClientManifest(path, Manifest("K700", "PC0401234", new Software("PCMC", "SW1", "1.0", "then")), Path.Combine(dir, "log.txt")));
            SaveWorkflow("k700", Entry("SW1", "2.0", "C", "C"), Entry("SW2", "1.0", "C", "C"), Entry("SW3", "1.0", "C", "P"));

            Assert.True(Utility.UpdateClientManifest(dir, Path.Combine(dir, "log.txt")));

            Software[] softwares = Utility.LoadAppClientManifest(path).FileUpdateRequests.Softwares;
            Assert.Equal(new[] { "SW1 2.0", "SW2 1.0" }, softwares.Select(s => s.SoftwarePart + " " + s.SoftwareVersion));
            Assert.NotEqual("then", softwares[0].LastUpdated);
            Assert.Equal(new[] { "SW3" }, Utility.LoadWorkFlowManager(Path.Combine(dir, Utility.WF_MANIFEST_NAME))
                .WorkFlowStateObject.WorkflowLists.Where(w => w.InstallationStatus == "P").Select(w => w.SoftwarePart));
        }

        /// <summary>
        /// A workflow for DM100 leaves the K700 manifest empty, yet the call still reports success.
        /// Without a client manifest the same call throws ApplicationException.
        /// </summary>
        [Fact]
        public void AnotherProductsWorkflowLeavesTheManifestAsItWas()
        {
            string path = Path.Combine(dir, Utility.CLT_MANIFEST_NAME);
            Utility.SaveClientManifest(path, Manifest("K700", "PC0401234"), Path.Combine(dir, "log.txt"));
            SaveWorkflow("DM100", Entry("SW1", "2.0", "C", "C"));

            Assert.True(Utility.UpdateClientManifest(dir, Path.Combine(dir, "log.txt")));
            Assert.Empty(Utility.LoadAppClientManifest(path).FileUpdateRequests.Softwares);

            File.Delete(path);
            Assert.Throws<ApplicationException>(() => Utility.UpdateClientManifest(dir, Path.Combine(dir, "log.txt")));
        }

        /// <summary>
        /// This overload works on the shared Update folder under CommonApplicationData, not on the
        /// temporary folder. The file is deleted first, so the call must return false. Once a
        /// manifest exists, the PCID becomes "PC" followed by the serial, and the product PCN
        /// becomes K700.
        /// </summary>
        [Fact]
        public void MeterSerialAndPcnAreWrittenIntoTheUpdateManifest()
        {
            string update = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LorriRa", "PC Meter Connect", "Update");
            string path = Path.Combine(update, Utility.CLT_MANIFEST_NAME);
            Directory.CreateDirectory(update);
            File.Delete(path);
            Assert.False(Utility.UpdateClientManifest("0401234", "K700", Path.Combine(dir, "log.txt")));

            Utility.SaveClientManifest(path, Manifest("OLD", "PC0"), Path.Combine(dir, "log.txt"));
            Assert.True(Utility.UpdateClientManifest("0401234", "K700", Path.Combine(dir, "log.txt")));

            FileUpdateRequest request = Utility.LoadAppClientManifest(path).FileUpdateRequests;
            Assert.Equal("PC0401234", request.PCID);
            Assert.Equal("K700", request.ProductPCN);
        }
    }
}
