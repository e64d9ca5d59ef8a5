/*
 * Downloads a remote file over an FTP data connection made by CreatePassiveDataConnection.
 * BeginDownload and Download follow the same order. Each sends FtpCommand.Type on the control
 * connection, with "A" for ASCII transfers and "I" for every other type, and then reads the reply.
 * If the connection does not count that reply as a success, it throws, and only otherwise hands
 * off to the matching base method.
 */
using System;
using System.Net.Sockets;
using ELDALIA.K700.Core.Modules;

namespace ELDALIA.K700.Core.Ftp
{
	/// <summary>
	/// Downloads a file from remote source to local disk
	/// </summary>
	public class PassiveFileDownload : FileDownload
	{
		#region Constructor

		/// <summary>
		/// constructor, logs its creation
		/// </summary>
		public PassiveFileDownload(FtpConnection ftpConnection,
									string localFilename,
									string remoteFilename,
									FileTransfer.TransferMode transferMode)
							: base(ftpConnection, localFilename, remoteFilename, transferMode)
		{
        Utils.LogDataFromFtp("Inside PassiveFileDownload  Constructor");
		}

		#endregion
		
        #region BeginDownload
		/// <summary>
		/// starts the download
		/// </summary>
		public override IDataTransferAsyncResult  BeginDownload (System.AsyncCallback callback)
		{
      FtpPacket response;
			// Any Type other than Ascii falls to the else branch, so it is sent as "I".
			if(Type == TransferType.Ascii)
			{
            Utils.LogDataFromFtp("PassiveFileDownload.BeginDownload:SendCommand: " + FtpCommand.Type +" , A");
				Connection.SendCommand(FtpCommand.Type,"A");
                response = Connection.ReceiveReply();
			}
			else
			{
            Utils.LogDataFromFtp("PassiveFileDownload.BeginDownload:SendCommand: " + FtpCommand.Type + " , I");
				Connection.SendCommand(FtpCommand.Type,"I");
                response = Connection.ReceiveReply();
			}

        Utils.LogDataFromFtp("PassiveFileDownload.BeginDownload:" + response.ToString());

			// A rejected reply stops here, before base.BeginDownload starts any data transfer, and
			// the reply text becomes the exception message.
			if(!Connection.IsSuccess(FtpCommand.Type,response))
			{
				throw new ApplicationException(response.ToString());
			}

			return base.BeginDownload(callback);
		}
		#endregion

        #region Download
		/// <summary>
        /// downloads the file
		/// </summary>
		public override long Download()
		{
        FtpPacket response;

			if(Type == TransferType.Ascii)
			{
            Utils.LogDataFromFtp("PassiveFileDownload.Download:SendCommand: " + FtpCommand.Type + " , A");
				Connection.SendCommand(FtpCommand.Type,"A");
				response = Connection.ReceiveReply();
			}
			else
			{
            Utils.LogDataFromFtp("PassiveFileDownload.Download:SendCommand: " + FtpCommand.Type + " , I");
				Connection.SendCommand(FtpCommand.Type,"I");
				response = Connection.ReceiveReply();
			}

        Utils.LogDataFromFtp("PassiveFileDownload.Download:" + response.ToString());
			// This is the same reply check as in BeginDownload, so a failed type change ends the
			// synchronous download before base.Download runs.
			if(!Connection.IsSuccess(FtpCommand.Type,response))
			{
				throw new ApplicationException(response.ToString());
			}

			return base.Download();
		}	
		#endregion



        #region overridden methods
		
		/// <summary>
		/// replacement OpenDataConnection() 
		/// takes user-inputted socket
		/// </summary>
		/// <param name="socket">data connection socket</param>
		/// <returns>data connection immediately</returns>
		protected override Socket OpenDataConnection(Socket socket)
		{
          Utils.LogDataFromFtp("Inside PassiveFileDownload  :OpenDataConnection()");
			// No connect or accept happens here, because the socket passed in is returned as
			// given, so any connecting has to be done before this call.
			return socket;
		}
		/// <summary>
		///CreateDataConnection()
		/// establishes a socket by connecting to remote server
		/// </summary>
		/// <returns>data connection immediately</returns>
		protected override Socket CreateDataConnection()
		{
          Utils.LogDataFromFtp("Inside PassiveFileDownload  :CreateDataConnection()");
			// Creating the socket is left entirely to CreatePassiveDataConnection, and this
			// override adds only the log line.
			return CreatePassiveDataConnection();
		}
		#endregion
	}
}
