/*
 * Carries four strings with an FTP event (data, source, error message and destination), each
 * readable and writable after construction.
 */
using System;

namespace ELDALIA.K700.Core.Ftp
{
	/// <summary>
	/// Summary description for FtpEventArgs
	/// </summary>
	public class FtpEventArgs : EventArgs 
	{
		/// <summary>
		/// Every field starts as an empty string, so a getter returns "" rather than null until its
		/// setter is called.
		/// </summary>
		string data = "";
		string source = "";
		string eMsg = "";
		string dest = "";
		
		public FtpEventArgs()
		{			
		}

		/// <summary>
		/// Destination is not taken here and stays empty until its setter is called.
		/// </summary>
		public FtpEventArgs(string data, string source, string eMsg)
		{
			this.data = data;
			this.source = source;
			this.eMsg = eMsg;
		}

		public string Data
		{
			get{
				return data;
			}
			set{
				data=value;
			}
		}

		public string Destination
		{
			get{
				return dest;	
			}
			set{
				dest=value;
			}

		}

		public string Source
		{
			get{
				return source;
			}
			set{
				source=value;
			}
		}

		public string ErrorMessage
		{
			get{
				return eMsg;
			}
			set{
				eMsg=value;
			}
		}

	}

}
