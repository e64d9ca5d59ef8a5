namespace ELDALIA.K700.Core.Ftp
{
	/// <summary>
	/// Enums specifying the type of FTP command.
	/// </summary>
	public enum FtpCommand
	{
		/// <summary>
		/// The order of members fixes their implicit numeric values from zero upward, so inserting
		/// a member renumbers everything after it.
		/// </summary>
		Cwd, 
		Dele, 
		Pass, 
		Port, 
		Retr, 
		Stor, 
		Type, 
		User, 

		Abor, 
		List, 
		Pwd, 
		Quit, 
		Rnto, 

		Appe, 
		Rnfr, 
		Rmd, 
		Mkd, 
		Rest, 
		Pasv,
		Syst, 
		Noop,
		Size
	};
}
