using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace ELDALIA.AutoUpdateInstaller
{
	/// <summary>
	/// Serialization formats.
	/// </summary>
	public enum SerializedFormat
	{
		Binary,
		Document
	}

	/// <summary>
	/// States of a silent installation.
	/// </summary>
	public enum InstallationStates
	{
			/// <summary>
			/// Values are numbered from 0 in declaration order, so inserting a member renumbers
			/// every member after it.
			/// </summary>
			LoadingWorkflow,
			Downloading,
			Installing,
			UpdatingClientManifest,
			UpdateWorkflowManager,
			DeleteInstallerFiles,
			InstallationException,
			UpdatingClientManifestWithReboot,
	}

	/// <summary>
	/// Delegates created for dealing with the events for Silent Installation.
	/// </summary>
	public delegate void SilentInstallationEventHandler(Object silentInstallationEventArg);

	/// <summary>
	/// Structure with the properties necessary for event to silent installation events.
	/// </summary>
	public struct SilentInstallationEventArgs
	{
		/// <summary>
		/// Passed through an Object parameter, this struct is boxed as a copy, so changes a handler
		/// makes do not reach the raiser.
		/// </summary>
		public int TotalInstallers;
		public int CurrentInstaller;
		public string CurrentInstallerFile;
		public string [] InstallerFiles;
		public bool isSuccess;
		public string ErrorMessage;
		public InstallationStates State;
		public string NewProcessName;
	}
}
