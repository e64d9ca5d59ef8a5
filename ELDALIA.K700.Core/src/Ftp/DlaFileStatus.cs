namespace ELDALIA.K700.Core.Ftp
{
	/// <summary>
	/// Enums specifying the download status of a file.
	/// </summary>
	public enum DlaFileStatus
	{
		/// <summary>
		/// Explicit values put Downloaded at zero, so a default or unset field reads as downloaded,
		/// not downloading.
		/// </summary>
		Downloading = 1,
		Dowloaded = 0
	};
}
