/*
 * Exposes read-only application settings through one shared instance. Each property looks its
 * value up by name through the base class indexer. When the configuration file has no entry, the
 * DefaultSettingValue text is used, converted to the property's type.
 */
namespace AutoUpdateAgent.Properties
{
	/// <summary>
	/// Application settings read by Utility.
	/// </summary>
	internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the instance so that access from several threads is serialized on it.
		/// </summary>
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("\\Galvato Briveto\\PC Meter Connect")]
		public string mailstationAssistantDataFolderSuffix
		{
			get
			{
				return ((string)(this["mailstationAssistantDataFolderSuffix"]));
			}
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("mailstation.xml")]
		public string FileName_mailstationXML
		{
			get
			{
				return ((string)(this["FileName_mailstationXML"]));
			}
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("60000")]
		public int HTTP_DOWNLOAD_TIMEOUT
		{
			get
			{
				return ((int)(this["HTTP_DOWNLOAD_TIMEOUT"]));
			}
		}
	}
}
