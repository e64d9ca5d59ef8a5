/*
 * Downloads a file over an FTP active-mode data connection. Each entry point first sets the
 * server's representation type: TYPE A for Ascii, otherwise TYPE I. If the reply is not accepted,
 * it throws an ApplicationException carrying that reply; otherwise it hands over to FileDownload.
 * The base class then calls the two overrides here. CreateDataConnection opens a local listener
 * and announces it with PORT, and OpenDataConnection waits for the server to connect to that
 * listener after RETR. The resulting order on the control connection is TYPE, PORT, an optional
 * REST, then RETR.
 */
namespace ELDALIA.K700.Core.Ftp
{
    using ELDALIA.K700.Core.Modules;
    using System;
    using System.Net.Sockets;

    public class ActiveFileDownload : FileDownload
    {
        public ActiveFileDownload(FtpConnection ftpConnection, string localFilename, string remoteFilename, TransferMode transferMode) : base(ftpConnection, localFilename, remoteFilename, transferMode)
        {
        }

        public override IDataTransferAsyncResult BeginDownload(System.AsyncCallback callback)
        {
            FtpPacket packet;
            // Type defaults to Binary, so any value other than Ascii selects image mode I, which
            // sends bytes unchanged.
            if (base.Type == DataTransfer.TransferType.Ascii)
            {
                Utils.LogDebugDetails("ActiveDownload.BeginDownload:SendCommand: " + FtpCommand.Type + " , A");
                base.Connection.SendCommand(FtpCommand.Type, "A");
                packet = base.Connection.ReceiveReply();
            }
            else
            {
                Utils.LogDebugDetails("ActiveDownload.BeginDownload:SendCommand: " + FtpCommand.Type + " , I");
                base.Connection.SendCommand(FtpCommand.Type, "I");
                packet = base.Connection.ReceiveReply();
            }
            Utils.LogDebugDetails("ActiveDownload.BeginDownload:" + packet.ToString());
            if (!base.Connection.IsSuccess(FtpCommand.Type, packet))
            {
                throw new ApplicationException(packet.ToString());
            }
            return base.BeginDownload(callback);
        }

        public override long Download()
        {
            FtpPacket packet;
            if (base.Type == DataTransfer.TransferType.Ascii)
            {
                Utils.LogDebugDetails("ActiveDownload.Download:SendCommand: " + FtpCommand.Type + " , A");
                base.Connection.SendCommand(FtpCommand.Type, "A");
                packet = base.Connection.ReceiveReply();
            }
            else
            {
                Utils.LogDebugDetails("ActiveDownload.Download:SendCommand: " + FtpCommand.Type + " , I");
                base.Connection.SendCommand(FtpCommand.Type, "I");
                packet = base.Connection.ReceiveReply();
            }
            Utils.LogDebugDetails("ActiveDownload.Download:" + packet.ToString());
            if (!base.Connection.IsSuccess(FtpCommand.Type, packet))
            {
                throw new ApplicationException(packet.ToString());
            }
            return base.Download();
        }

        /// <summary>
        /// Returns the socket the server connected in, not the listener; OpenActiveDataConnection
        /// closes the listener in every outcome.
        /// </summary>
        protected override System.Net.Sockets.Socket OpenDataConnection(System.Net.Sockets.Socket socket)
        {
            return base.OpenActiveDataConnection(socket);
        }

        protected override System.Net.Sockets.Socket CreateDataConnection()
        {
            return base.CreateActiveDataConnection();
        }
    }
}
