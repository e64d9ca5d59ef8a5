using System;
using ELDALIA.K700.Core.Ftp;
using ELDALIA.K700.Core.Modules;

namespace ELDALIA.K700.Core.Ftp
{
	
	/// <summary>
	/// This class acts as an adaptor over the Network Stream used for Ftp Communication
	/// It also creates a set of utility functions to performs FTP Commands such as Store ,Append ,etc.
	/// </summary>
	public class FtpConnection
	{

		private  FtpStream m_ftpConnStream = null;
		
		
        /// <summary>
        /// This is the static method which is to be called during communication with the actual FTP SERVER
        /// It can also raise Exceptions which needs to be handled by the calling environment.
        /// The Control Channel is established here based on the passed in arguments hostIP and Port
        /// </summary>
        public static FtpConnection Open(string hostIP, 
            Int16 port,
			string username, string password,
            string wcd)
		{
			if(username==null)
			{
				throw(new ArgumentNullException("username"));
			}else if(password==null)
			{
				throw(new ArgumentNullException("password"));
			}else if(port<1)
			{
				throw(new ArgumentOutOfRangeException("port",port,"port must be greater than zero."));
			}
			FtpStream ftpConnStream = FtpStream.OpenConnection(hostIP,port);
			FtpPacket serverReply;
			try
			{
				serverReply = ftpConnStream.ReadAll();
			}// try
			catch(Exception e)
			{
				string strExcep = "FtpConnection Open: Recieving CreateConnection Reply from the FTP server. " + e.Message;
				throw(new System.ApplicationException(strExcep));
			}// catch

            Utils.LogDebugDetails(serverReply.ToString());
			
			// Only the last line of a multi-line greeting carries the final code, and ReadAll has
			// read every continuation line. 220 is the only accepted ready reply.
			if(serverReply.ReplyCode!=220)
			{
				throw(new System.ApplicationException(serverReply.ToString()));
			}	// if

			ftpConnStream.Write(FtpCommand.User + " " + username);
			serverReply = ftpConnStream.ReadAll();
            Utils.LogDebugDetails(serverReply.ToString());
			
			// 331 means a password is still required and 230 means the user is already logged in;
			// any other code aborts the login before PASS is sent.
			if(serverReply.ReplyCode!=331 && serverReply.ReplyCode!=230)
			{
				throw(new System.ApplicationException(serverReply.ToString()));
			}// if

			// On 230 the session is usable without PASS and without the CWD step below.
			if(serverReply.ReplyCode==230)
			{
				return new FtpConnection(ftpConnStream);
			}
            // The local copy is overwritten with the same number of X characters after sending,
            // e.g. "abc" becomes "XXX", so only the length survives in the variable.
            ftpConnStream.Write(FtpCommand.Pass + " " + password);
            // Password length is kept so the masked value below has the same length as the
            // original.
            int passLen = password.Length;
            password = password.Remove(0, passLen);
            password = password.PadLeft(passLen,'X');
			try
			{
				serverReply = ftpConnStream.ReadAll();
                Utils.LogDebugDetails(serverReply.ToString());
			}// try

			catch(Exception e)
			{				
				string strExcep = "An error occurred while receiving data from the FTP server. " + e.Message;
				throw(new ApplicationException(strExcep));
			}// catch
			
			if(serverReply.ReplyCode!=230)
			{
				throw(new System.ApplicationException(serverReply.ToString()));
			}// if
			
            // A null or empty directory skips CWD and leaves the server's default working
            // directory in place.
            if (!String.IsNullOrEmpty(wcd))
			{
				ftpConnStream.Write(FtpCommand.Cwd+" "+wcd);
				serverReply = ftpConnStream.ReadAll();
				// Only 250 is accepted for CWD; a multi-line reply is read whole, so its final
				// line carries the code.
				if(serverReply.ReplyCode!=250)
				{
					throw(new ApplicationException(serverReply.ToString()));
				}
			}
            Utils.LogDebugDetails(serverReply.ToString());
			
			return new FtpConnection(ftpConnStream);
		}


        /// <summary>
        /// 
        /// Constructor of FTPConnection class is marked as private to prevent manual instantiation.
        /// Instances can only be created via the Open static method
        /// ConnectionStream property provides access to the actual underlying connection stream
        /// (encapsulated in FTPStream) with which the Ftp session is being carried out with the server.
        /// </summary>
        /// <param name="ftpConnStream"></param>
		
		private FtpConnection(FtpStream ftpConnStream)
		{
			if(ftpConnStream==null)
			{
				throw(new ArgumentNullException("ftpConnStream"));
			}
			m_ftpConnStream = ftpConnStream;

		}
		
		/// <summary>
		/// Closes the underlying Connection Stream and freess all its allocated resources..
		/// </summary>
		
		public virtual void Close()
		{
			m_ftpConnStream.Close();
		}

		
		/// <summary>
		/// Sends out an Ftp Command using the underlying connection stream
		/// </summary>
		/// <param name="command">FtpCommand <see cref="T:ELDALIA.K700.Core.Ftp.FtpCommand"/></param>
		/// <param name="parameter">string,The value for the command's parameter</param>
		/// <returns>
		/// string,The command that was sent excluding \r\n,
		/// else an Exception will be raised
		/// </returns>
		public string SendCommand(FtpCommand command, string parameter)
		{
			// A null parameter sends the bare command name with no trailing space.
			if(parameter!=null)
			{
				m_ftpConnStream.Write(command.ToString().ToUpper() + " "+parameter);
			}// if
			else
			{
				m_ftpConnStream.Write(command.ToString().ToUpper());
			}// else
			// For Pass the parameter must not be null, because its Length is read here.
			if(command == FtpCommand.Pass)
			{
				int passLen = parameter.Length;
				parameter = parameter.Remove(0, passLen);
				parameter = parameter.PadLeft(passLen,'X');
			}
			// The returned text always has a space after the command, even when the parameter is
			// null.
			return command.ToString().ToUpper() + " "+parameter;
		}

        /// <summary>
        /// Evaluates the server response
        /// </summary> 
        /// <param name="command">The actual Ftp Command</param>
        /// <param name="serverReply">The actual reply from the server</param>
        /// <returns>bool, true if the command was succesful according to ftpserver rule.Else false.</returns>
		public bool IsSuccess(FtpCommand command,FtpPacket serverReply)
		{
			switch(command)
			{
				case FtpCommand.Stor:
				{
					// 150 and 125 both mean the data connection is opening or open, so either
					// counts as a started upload.
					if(serverReply.ReplyCode==150 || serverReply.ReplyCode==125)
					{
						return true;
					}
					return false;
				}// case
				
				case FtpCommand.Pasv:
				{
					if(serverReply.ReplyCode==227)
					{
						return true;
					}
					return false;
				}// case
				
				case FtpCommand.Appe:
				{
					// Like Stor: 125 when the data connection is already open.
					if(serverReply.ReplyCode==150 || serverReply.ReplyCode==125)
					{
						return true;
					}
					return false;
				}// case
				
				case FtpCommand.Noop:
				{
					if(serverReply.ReplyCode==200)
					{
						return true;
					}
					return false;
				}// case

				case FtpCommand.Mkd:
				{
					if(serverReply.ReplyCode==257)
					{
						return true;
					}
					return false;
				}// case
				
				case FtpCommand.Dele:
				{
					if(serverReply.ReplyCode==250)
					{
						return true;
					}
					return false;
				}// case
			
				case FtpCommand.Rnfr:
				{
					if(serverReply.ReplyCode==350)
					{
						return true;
					}
					return false;
				}// case
				
				case FtpCommand.Rnto:
				{
					if(serverReply.ReplyCode==250)
					{
						return true;
					}
					return false;
				}// case
				
				case FtpCommand.Rmd:
				{
					if(serverReply.ReplyCode==250)
					{
						return true;
					}
					return false;
				}// case
				
				case FtpCommand.Syst:
				{
					if(serverReply.ReplyCode==215)
					{
						return true;
					}
					return false;
				}// case
				
				case FtpCommand.User:
				{
					if(serverReply.ReplyCode==230 || serverReply.ReplyCode==331)
					{
						return true;
					}
					return false;
				}// case

				case FtpCommand.Pass:
				{
					if(serverReply.ReplyCode==230)
					{
						return true;
					}
					return false;
				}// case

				case FtpCommand.Type:
				{
					if(serverReply.ReplyCode==200)
					{
						return true;
					}
					return false;
				}// case
				
				case FtpCommand.Port:
				{
					if(serverReply.ReplyCode==200)
					{
						return true;
					}
					return false;
				}// case
				
				case FtpCommand.List:
				{
					// List accepts both the preliminary codes 150 and 125 and the completion code
					// 226, so the caller may pass either reply.
					if(serverReply.ReplyCode==226 || serverReply.ReplyCode==150 || serverReply.ReplyCode==125)
						
					{
						return true;
					}
					return false;
				}// case

				case FtpCommand.Rest:
				{
					if(serverReply.ReplyCode == 350)
					{
						return true;
					}
					return false; 
				}// case

				case FtpCommand.Pwd:
				{
					if(serverReply.ReplyCode==257)
					{
						return true;
					}
					return false; 
				}// case

				case FtpCommand.Cwd:
				{
					if(serverReply.ReplyCode==250)
					{
						return true;
					}
					return false; 
				}// case

				case FtpCommand.Retr:
				{
					// Retr, like List, accepts preliminary and completion codes alike.
					if((serverReply.ReplyCode == 150) || (serverReply.ReplyCode == 226))
					{
						return true;
					}
					if(serverReply.ReplyCode == 125)
					{
						return true;
					}
					return false; 
				}// case
				default:
				{
					return false;
				}// case Default
			}// switch
		}// isSuccess
		
		
		/// <summary>
		/// Receives the NetworkStream Response and returns it as a FtpPacket  structure
		/// <see cref="T:ELDALIA.K700.Core.Ftp.FtpPacket"/>
		/// </summary>
		/// <returns>
		/// FtpPacket,The server response as FtpPacket
		/// </returns>
		public FtpPacket ReceiveReply()
		{
			return m_ftpConnStream.ReadAll();
		}

		protected FtpStream ConnectionStream
		{
			get{return m_ftpConnStream;}
		}

	}// class FtpConnection
}// namespace FTP
