using System.Configuration;

namespace ELDALIA.K700.MeterInterface
{
    /// <summary>
    /// Settings of the meter driver: its message log and the name it captures the shared proxy
    /// under.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("log")]
        public string FolderName_Log
        {
            get { return (string)this["FolderName_Log"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("K700DriverMessages.txt")]
        public string FileName_K700DriverMessagesTXT
        {
            get { return (string)this["FileName_K700DriverMessagesTXT"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Everyone")]
        public string FileSystemAccessRule_Everyone
        {
            get { return (string)this["FileSystemAccessRule_Everyone"]; }
        }

        /// <summary>KB; the log is deleted past this size.</summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("500")]
        public int MaxLogFileSize
        {
            get { return (int)this["MaxLogFileSize"]; }
        }

        /// <summary>The name this program holds the proxy server's capture under.</summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("mailstationAssistant")]
        public string MeterControlAppName
        {
            get { return (string)this["MeterControlAppName"]; }
        }
    }
}
