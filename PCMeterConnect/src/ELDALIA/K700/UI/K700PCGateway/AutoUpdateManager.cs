using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using ELDALIA.AutoUpdateInstaller;
using ELDALIA.K700.UI.Properties;
using K700PCGateway;

namespace ELDALIA.AutoUpdator
{
    /// <summary>
    /// The steps of a PC software update, in the order they are reported.
    /// </summary>
    public enum UpdateState
    {
        CheckingForUpdate,
        NoUpdate,
        DownloadingUpdate,
        UpdateReady,
        DownloadingError_Install
    }

    /// <summary>
    /// Argument of AutoUpdateEventHandler: the step the update has reached.
    /// </summary>
    public class UpdateArguments
    {
        public UpdateState state;
    }
}

namespace ELDALIA.K700.UI.K700PCGateway
{
    using ELDALIA.AutoUpdator;

    /// <summary>
    /// The PC software update. Created, it asks the update server (Settings.CIC_DLA + "prdupdate.dll") with the
    /// client manifest which software this PC lacks, downloads it into the update folder and writes
    /// WorkflowManager.xml there, reporting each step to its handler on the thread that created it.
    /// DoInstallation hands the folder to the installer library's silent update, which installs the downloads
    /// and records them in AppClientManifest.xml, then restarts the program with the argument "DONE".
    /// </summary>
    public class AutoUpdateManager : IDisposable
    {
        /// <summary>The folder of AppClientManifest.xml that the installer library's UpdateClientManifest keeps.</summary>
        internal static readonly string UpdateFolder = Utility.AppendTerminalBackSlash(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\LorriRa\\PC Meter Connect\\Update");

        private readonly AutoUpdateEventHandler handler;
        private readonly SynchronizationContext context;
        private readonly string logFile = K700Utilities.ApplicationDataFolder + Path.DirectorySeparatorChar +
            Settings.Default.FolderName_Log + Path.DirectorySeparatorChar + Settings.Default.FileName_K700DriveMessagesTXT;
        private bool installed, failed;
        private string newProcessName;

        public AutoUpdateManager(AutoUpdateEventHandler handler)
        {
            this.handler = handler;
            context = SynchronizationContext.Current ?? new SynchronizationContext();
            Thread worker = new Thread(CheckAndDownload);
            worker.IsBackground = true;
            worker.Start();
        }

        private void Report(UpdateState state)
        {
            UpdateArguments args = new UpdateArguments();
            args.state = state;
            context.Post(delegate { handler(args); }, null);
        }

        private void CheckAndDownload()
        {
            Report(UpdateState.CheckingForUpdate);
            try
            {
                Directory.CreateDirectory(UpdateFolder);
                string clientManifest = UpdateFolder + Utility.CLT_MANIFEST_NAME;
                AppClientManifest manifest = File.Exists(clientManifest) ? Utility.LoadAppClientManifest(clientManifest) : new AppClientManifest();
                manifest.FileUpdateRequests.PCID = "PC" + K700Utilities.configInfo.MeterInfo.meterSerialNumber;
                manifest.FileUpdateRequests.ProductPCN = K700Utilities.configInfo.MeterInfo.meterPcn;
                Utility.SaveClientManifest(clientManifest, manifest, logFile);

                // The server answers with the workflow of the software this PC lacks, each file still to download.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Settings.Default.CIC_DLA + "prdupdate.dll");
                request.Method = "POST";
                request.ContentType = "text/xml";
                using (Stream body = request.GetRequestStream())
                    new XmlSerializer(typeof(AppClientManifest)).Serialize(body, manifest);
                WorkflowManager workflow;
                using (WebResponse response = request.GetResponse())
                using (Stream answer = response.GetResponseStream())
                    workflow = (WorkflowManager)new XmlSerializer(typeof(WorkflowManager)).Deserialize(answer);

                if (workflow.WorkFlowStateObject.WorkflowLists.Length == 0)
                {
                    Report(UpdateState.NoUpdate);
                    return;
                }
                Report(UpdateState.DownloadingUpdate);
                foreach (WorkflowList update in workflow.WorkFlowStateObject.WorkflowLists)
                {
                    if (!Utility.HttpDownload(update.FilePath, update.FileName, UpdateFolder, logFile, WebRequest.DefaultWebProxy as WebProxy))
                        throw new WebException("Download of " + update.FilePath + update.FileName + " failed");
                    update.DownloadStatus = Utility.DWLD_STAT_COMPLETE;
                    update.DownloadedLocation = UpdateFolder;
                }
                // The silent update hands AppPath on as the program to start again.
                workflow.AppPath = typeof(AutoUpdateManager).Assembly.Location;
                if (!Utility.SaveWorkFlowManager(UpdateFolder + Utility.WF_MANIFEST_NAME, workflow, logFile))
                    throw new IOException("WorkflowManager.xml not written");
                Report(UpdateState.UpdateReady);
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage("PC software update: " + ex.Message);
                Report(UpdateState.DownloadingError_Install);
            }
        }

        public void DoInstallation()
        {
            Utility.SilentInstallationEvent += OnSilentInstallation;
            try
            {
                Utility.SilentUpdate(UpdateFolder, Application.StartupPath, logFile, CultureInfo.CurrentUICulture.Name);
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage("PC software update: " + ex.Message);
                failed = true;
            }
            Dispose();
            if (!installed || failed)
            {
                Report(UpdateState.DownloadingError_Install);
                return;
            }
            K700Utilities.mainProgram.OnApplicationExit();
            Process.Start(newProcessName, "DONE");
        }

        /// <summary>
        /// The silent update's progress: an installer that failed, and at the end whether the client manifest
        /// took the installed software.
        /// </summary>
        private void OnSilentInstallation(object eventArg)
        {
            if (!(eventArg is SilentInstallationEventArgs))
                return;
            SilentInstallationEventArgs args = (SilentInstallationEventArgs)eventArg;
            failed |= args.State == InstallationStates.InstallationException;
            installed = args.isSuccess && (args.State == InstallationStates.UpdatingClientManifest ||
                                           args.State == InstallationStates.UpdatingClientManifestWithReboot);
            newProcessName = args.NewProcessName;
        }

        public void Dispose()
        {
            Utility.SilentInstallationEvent -= OnSilentInstallation;
        }
    }
}
