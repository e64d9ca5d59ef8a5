/*
 * Uploads a local file to an FTP server over a data socket that a subclass supplies through
 * CreateDataConnection. Upload and BeginUpload run the same mode switch on the control connection:
 * Overwrite sends STOR, Append sends APPE, and Resume goes through StartResumedStore, which sets
 * the base class's restOffset. The socket is then handed to the base Transfer or BeginTransfer. A
 * BeginUpload call must be paired with EndUpload, which waits for the worker and reads the
 * server's closing reply before the control connection is used again.
 */
namespace ELDALIA.K700.Core.Ftp
{
    using System;
    using System.IO;
    using System.Net.Sockets;

    /// <summary>
    /// Sends STOR (for a resume SIZE, REST and STOR) or APPE on the control connection, then
    /// streams the local file over the data socket.
    /// </summary>
    public abstract class FileUpload : FileTransfer
    {
        public FileUpload(FtpConnection ftpConnection, string localFilename, string remoteFilename, FileTransfer.TransferMode transferMode) : base(ftpConnection, localFilename, remoteFilename, transferMode)
        {
        }

        /// <summary>
        /// Unlike Upload, this keeps the data socket open on failure, because it has no finally
        /// block.
        /// </summary>
        public virtual IDataTransferAsyncResult BeginUpload(AsyncCallback callback)
        {
            System.Net.Sockets.Socket dataConnection = null;
            // The data connection is set up before any store command. In active mode it sends
            // PORT, and in passive mode it sends PASV; either must reach the server before the
            // STOR or APPE that makes the server use the data channel.
            dataConnection = this.CreateDataConnection();
            // Only Overwrite, Resume and Append are handled. Any other TransferMode value throws
            // before any store command is sent.
            switch (base.Mode)
            {
                case FileTransfer.TransferMode.Overwrite:
                    {
                        base.Connection.SendCommand(FtpCommand.Stor, base.RemoteFilename);
                        FtpPacket packet = base.Connection.ReceiveReply();
                        // The STOR reply is checked against the rules for RETR.
                        if (!base.Connection.IsSuccess(FtpCommand.Retr, packet))
                        {
                            throw new ApplicationException(packet.ToString());
                        }
                        break;
                    }
                case FileTransfer.TransferMode.Resume:
                    {
                        this.StartResumedStore();
                        break;
                    }
                case FileTransfer.TransferMode.Append:
                    {
                        base.Connection.SendCommand(FtpCommand.Appe, base.RemoteFilename);
                        FtpPacket packet3 = base.Connection.ReceiveReply();
                        if (!base.Connection.IsSuccess(FtpCommand.Appe, packet3))
                        {
                            throw new ApplicationException(packet3.ToString());
                        }
                        break;
                    }
                default:
                    throw new ApplicationException("Unsupported TransferMode.");
            }
            // Passes true where the download classes pass false, with the same socket that the
            // command above prepared.
            return base.BeginTransfer(true, dataConnection, callback);
        }

        /// <summary>
        /// Waits for the worker thread, which closes the local file, then reads the server's final
        /// reply so the next command's reply is not mixed up with it.
        /// </summary>
        public virtual long EndUpload(IDataTransferAsyncResult asyncResult)
        {
            if (asyncResult == null)
            {
                throw new ArgumentNullException("asyncResult");
            }
            DataTransferAsyncResult result = asyncResult as DataTransferAsyncResult;
            // A result whose Invoker is not a FileUpload, such as one from BeginDownload, is
            // rejected here.
            if (!(result.Invoker is FileUpload))
            {
                throw new ArgumentException("This IDataTransferAsyncResult object was not created by calling BeginUpload on this class.");
            }
            // Join blocks until the worker thread ends, so BytesTransferred and Error are final
            // when they are read below.
            result.Thread.Join();
            if (result.Error != null)
            {
                // The worker's exception is rethrown on the caller's thread, before the closing
                // reply is read.
                throw result.Error;
            }
            // The reply is consumed but its status is not checked.
            base.Connection.ReceiveReply();
            return result.BytesTransferred;
        }

        /// <summary>
        /// Synchronous upload. The data socket is closed whatever the outcome.
        /// </summary>
        public virtual long Upload()
        {
            System.Net.Sockets.Socket dataConnection = null;
            try
            {
                dataConnection = this.CreateDataConnection();
                switch (base.Mode)
                {
                    case FileTransfer.TransferMode.Overwrite:
                        {
                            base.Connection.SendCommand(FtpCommand.Stor, base.RemoteFilename);
                            FtpPacket packet = base.Connection.ReceiveReply();
                            if (!base.Connection.IsSuccess(FtpCommand.Retr, packet))
                            {
                                throw new ApplicationException(packet.ToString());
                            }
                            break;
                        }
                    case FileTransfer.TransferMode.Resume:
                        {
                            this.StartResumedStore();
                            break;
                        }
                    case FileTransfer.TransferMode.Append:
                        {
                            base.Connection.SendCommand(FtpCommand.Appe, base.RemoteFilename);
                            FtpPacket packet3 = base.Connection.ReceiveReply();
                            if (!base.Connection.IsSuccess(FtpCommand.Appe, packet3))
                            {
                                throw new ApplicationException(packet3.ToString());
                            }
                            break;
                        }
                    default:
                        throw new ApplicationException("Unsupported TransferMode.");
                }
                // Returns the byte count from the base Transfer, which is also Upload's result.
                return base.Transfer(true, dataConnection);
            }
            finally
            {
                // If CreateDataConnection threw, dataConnection is still null. The catch blocks in
                // CloseSocket absorb the error this raises, so the original exception still
                // propagates.
                base.CloseSocket(dataConnection);
            }
        }

        /// <summary>
        /// Starts a resumed store: REST is given the remote file's size, where OpenFile starts
        /// reading, and STOR stores from there.
        /// </summary>
        private void StartResumedStore()
        {
            // SIZE comes first because the remote length decides where the resumed store begins. A
            // remote file that does not exist makes this path throw, not fall back to a fresh
            // STOR.
            base.Connection.SendCommand(FtpCommand.Size, base.RemoteFilename);
            FtpPacket sizePacket = base.Connection.ReceiveReply();
            // 213 is the success code for SIZE. Any other reply aborts the resume before REST is
            // sent.
            if (sizePacket.ReplyCode != 213)
            {
                throw new ApplicationException(sizePacket.ToString());
            }
            // Trim removes the space around the number, so a reply message of " 1024" gives
            // restOffset 1024 and the command "REST 1024". A message that is not a whole number
            // makes long.Parse throw.
            base.restOffset = long.Parse(sizePacket.ReplyMessage.Trim());
            base.Connection.SendCommand(FtpCommand.Rest, base.restOffset.ToString());
            FtpPacket packet2 = base.Connection.ReceiveReply();
            if (!base.Connection.IsSuccess(FtpCommand.Rest, packet2))
            {
                throw new ApplicationException(packet2.ToString());
            }
            // STOR is sent only after REST succeeds, so the server applies the offset to this
            // store.
            base.Connection.SendCommand(FtpCommand.Stor, base.RemoteFilename);
            packet2 = base.Connection.ReceiveReply();
            if (!base.Connection.IsSuccess(FtpCommand.Stor, packet2))
            {
                throw new ApplicationException(packet2.ToString());
            }
        }
    }
}
