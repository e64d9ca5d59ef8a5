using System;
using System.Globalization;
using System.Windows.Forms;
using ELDALIA.AutoUpdateInstaller;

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
    /// <summary>
    /// Installs a downloaded PC software update with the installer library's silent update, which
    /// restarts the program with the argument "DONE" when it is finished.
    /// </summary>
    public class AutoUpdateManager : IDisposable
    {
        private readonly string downloadFolder;
        private readonly string logFile;

        public AutoUpdateManager(string downloadFolder, string logFile)
        {
            this.downloadFolder = downloadFolder;
            this.logFile = logFile;
        }

        public void DoInstallation()
        {
            Utility.SilentUpdate(downloadFolder, Application.StartupPath, logFile, CultureInfo.CurrentUICulture.Name);
        }

        public void Dispose()
        {
        }
    }
}
