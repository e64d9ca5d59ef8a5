using System;
using System.Net.Sockets;

namespace ELDALIA.K700.Core
{
    namespace Ftp
    {
        /// <summary>
        /// The <b>ActiveFileUpload</b> class uploads files using FTP's Active file transfer mode.
        /// </summary>
        /// <remarks>
        /// Active transfers require the following process: Client opens a channel to Server, then Server
        /// opens a data channel to the Client. This class implements the client side port open command 
        /// semantics only.
        /// </remarks>
        public class ActiveFileUpload : FileUpload
        {
            /// <summary>
            /// Initializes a new instance of the ActiveFileUpload class using the specified FtpConnection, local filename and remote filename.
            /// </summary>
            /// <param name="ftpConnection">The FtpConnection to associate this ActiveFileUpload with.</param>
            /// <param name="localFilename">The name of the local file to upload.</param>
            /// <param name="remoteFilename">The name of the remote file to create on the server.</param>
            /// <param name="transferMode">The type of transfer to make with this ActiveFileUpload.</param>
            /// <exception cref="ArgumentNullException">ftpConnection was a null reference.</exception>
            /// <exception cref="ArgumentNullException">localFilename was a null reference.</exception>
            /// <exception cref="ArgumentNullException">remoteFilename was a null reference.</exception>
            public ActiveFileUpload(FtpConnection ftpConnection, string localFilename, string remoteFilename, FileTransfer.TransferMode transferMode) : base(ftpConnection, localFilename, remoteFilename, transferMode)
            {
            }

            /// <summary>
            /// Uploads a file from the local host to the server using the specified FtpConnection, local filename, remote filename,
            /// transfer mode and transfer type.
            /// </summary>
            /// <returns>The total number of bytes uploaded for this transfer.</returns>
            /// <exception cref="ApplicationException">An exception occurred uploading the file.</exception>
			public override long Upload()
			{
				// The TYPE reply is read to keep the control channel in step with the commands,
				// but its status is not checked.
				if(Type==FileTransfer.TransferType.Ascii)
				{
					Connection.SendCommand(FtpCommand.Type,"A");
					Connection.ReceiveReply();
				}
				else
				{
					Connection.SendCommand(FtpCommand.Type,"I");
					Connection.ReceiveReply();
				}

				// Return number of bytes transferred.
				return base.Upload();
			}

			/// <summary>
			/// Starts an asynchronous upload after the same TYPE command as Upload: a new session is in
			/// ASCII mode, in which the server rewrites the line ends of a binary file.
			/// </summary>
			public override IDataTransferAsyncResult BeginUpload(AsyncCallback callback)
			{
				Connection.SendCommand(FtpCommand.Type, Type == FileTransfer.TransferType.Ascii ? "A" : "I");
				Connection.ReceiveReply();
				return base.BeginUpload(callback);
			}

			/// <summary>
			/// Opens a data connection for an ActiveFileUpload transfer on the specified socket.
			/// </summary>
			/// <param name="socket">The DataSocket that will handle the data transfer for this ActiveFileUpload.</param>
			/// <returns>The Socket to immediately use to transfer data.</returns>
			protected override Socket OpenDataConnection(Socket socket)
			{
				// Accepts the server's connection on the PORT listener, then closes the listener.
				return OpenActiveDataConnection(socket);
			}

			/// <summary>
			/// Creates a data connection for an ActiveFileUpload transfer.
			/// </summary>
			/// <returns>The DataSocket to use to transfer data.</returns>
			protected override Socket CreateDataConnection()
			{
				return CreateActiveDataConnection();
			}
		}
	}
}
