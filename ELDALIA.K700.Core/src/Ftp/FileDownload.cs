/*
 * Runs the download protocol that the mode-specific subclasses reuse. The data connection is
 * created first, so in active mode PORT is sent before RETR. After that come REST for a resume and
 * then RETR. Only after RETR's reply is the data socket handed to FileTransfer, which opens it and
 * moves the bytes. Download blocks until the bytes and the server's final reply are in, while
 * BeginDownload returns at once and EndDownload collects the byte count later.
 */
namespace ELDALIA.K700.Core.Ftp
{
    using ELDALIA.K700.Core.Modules;
    using System;
    using System.IO;
    using System.Net.Sockets;

    /// <summary>
    /// Sends REST (resume only) and RETR on the control connection, then moves the data to the
    /// local file. Download closes the data socket from CreateDataConnection in finally;
    /// BeginDownload closes it only when the start fails, as its worker then owns it.
    /// </summary>
    public abstract class FileDownload : FileTransfer
    {
        public FileDownload(FtpConnection ftpConnection, string localFilename, string remoteFilename, TransferMode transferMode) : base(ftpConnection, localFilename, remoteFilename, transferMode)
        {
        }

        /// <summary>
        /// Blocks until the worker started by BeginDownload ends and returns its byte count;
        /// FileTransfer.EndTransfer does the checks and reads the reply.
        /// </summary>
        public long EndDownload(IDataTransferAsyncResult asyncResult)
        {
            return base.EndTransfer(asyncResult);
        }

        /// <summary>
        /// On a failed start, CloseSocket runs on the socket from CreateDataConnection. On success
        /// the worker closes the data socket when it is done (in active mode OpenActiveDataConnection
        /// has already closed the listener).
        /// </summary>
        public virtual IDataTransferAsyncResult BeginDownload(AsyncCallback callback)
        {
            FtpPacket packet;
            System.Net.Sockets.Socket dataConnection = null;
            try
            {
                // Created before any command so the PORT or PASV exchange comes ahead of REST and
                // RETR on the control connection.
                dataConnection = this.CreateDataConnection();
                switch (this.Mode)
                {
                    case FileTransfer.TransferMode.Overwrite:
                        break;

                    case FileTransfer.TransferMode.Resume:
                        {
                            // The offset is the local file's current length. A 1,000-byte partial
                            // file sends REST 1000, the server starts at byte 1000, and OpenFile
                            // opens the local file in Append mode so the new bytes follow. A
                            // missing local file makes FileInfo.Length throw, and the catch then
                            // closes the socket and rethrows.
                            long length = new FileInfo(this.LocalFilename).Length;
                            Utils.LogDebugDetails("FileDownload.BeginDownload:SendCommand" + FtpCommand.Rest + " , " + length.ToString());
                            base.Connection.SendCommand(FtpCommand.Rest, length.ToString());
                            packet = base.Connection.ReceiveReply();
                            Utils.LogDebugDetails("FileDownload.BeginDownload:" + packet.ToString());
                            if (!base.Connection.IsSuccess(FtpCommand.Rest, packet))
                            {
                                throw new ApplicationException(packet.ToString());
                            }
                            break;
                        }
                    // Append is an upload mode; here it is rejected after the data connection was
                    // already set up, and the catch closes it.
                    default:
                        throw new ApplicationException("Unsupported TransferMode.");
                }
                Utils.LogDebugDetails("FileDownload.BeginDownload:SendCommand" + FtpCommand.Retr + " , " + base.RemoteFilename);
                base.Connection.SendCommand(FtpCommand.Retr, base.RemoteFilename);
                packet = base.Connection.ReceiveReply();
                Utils.LogDebugDetails("FileDownload.BeginDownload:" + packet.ToString());
                // This reply precedes the data; the completion reply that follows is read later by
                // Transfer or EndTransfer.
                if (!base.Connection.IsSuccess(FtpCommand.Retr, packet))
                {
                    throw new ApplicationException(packet.ToString());
                }
                return base.BeginTransfer(false, dataConnection, callback);
            }
            catch
            {
                // CloseSocket tolerates a null socket, which is what remains when
                // CreateDataConnection itself threw.
                base.CloseSocket(dataConnection);
                throw;
            }
        }

        public virtual long Download()
        {
            FtpPacket packet;
            System.Net.Sockets.Socket dataConnection = null;
            try
            {
                Utils.LogDebugDetails("FileDownload.Download:Creating Data Connection...");
                dataConnection = this.CreateDataConnection();
                switch (this.Mode)
                {
                    case FileTransfer.TransferMode.Overwrite:
                        break;

                    case FileTransfer.TransferMode.Resume:
                        {
                            long length = new FileInfo(this.LocalFilename).Length;
                            Utils.LogDebugDetails("FileDownload.Download:SendCommand" + FtpCommand.Retr + " , " + base.RemoteFilename);
                            base.Connection.SendCommand(FtpCommand.Rest, length.ToString());
                            packet = base.Connection.ReceiveReply();
                            Utils.LogDebugDetails("FileDownload.Download:" + packet.ToString());
                            if (!base.Connection.IsSuccess(FtpCommand.Rest, packet))
                            {
                                throw new ApplicationException(packet.ToString());
                            }
                            break;
                        }
                    default:
                        throw new ApplicationException("Unsupported TransferMode.");
                }
                Utils.LogDebugDetails("FileDownload.Download:SendCommand" + FtpCommand.Retr + " , " + base.RemoteFilename);
                base.Connection.SendCommand(FtpCommand.Retr, base.RemoteFilename);
                packet = base.Connection.ReceiveReply();
                Utils.LogDebugDetails("FileDownload.Download:" + packet.ToString());
                if (!base.Connection.IsSuccess(FtpCommand.Retr, packet))
                {
                    throw new ApplicationException(packet.ToString());
                }
                // Transfer opens the data socket, waits for the worker and reads the completion
                // reply before returning.
                return base.Transfer(false, dataConnection);
            }
            finally
            {
                Utils.LogDebugDetails("Closing Data Connection");
                // Runs on success and failure; in active mode this is the listener
                // OpenActiveDataConnection already closed, and CloseSocket absorbs the repeated
                // close.
                base.CloseSocket(dataConnection);
            }
        }
    }
}
