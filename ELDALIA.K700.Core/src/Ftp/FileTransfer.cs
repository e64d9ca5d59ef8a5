/*
 * Moves a file between the local disk and an open data socket, for uploads and downloads. OpenFile
 * picks the FileStream mode from the direction and the TransferMode. The stream is kept in a field
 * shared with the DataTransferAsyncResult worker and with Close. Transfer runs the worker and
 * waits on its thread; BeginTransfer starts it, and EndTransfer must later be called to join it,
 * read the server's reply and close the file. Both paths read one control-connection reply after
 * the data, so that reply is not mistaken for the next command's.
 */
namespace ELDALIA.K700.Core.Ftp
{
    using ELDALIA.K700.Core.Modules;
    using System;
    using System.IO;
    using System.Net.Sockets;

    public abstract class FileTransfer : DataTransfer
    {
        /// <summary>
        /// Set by OpenFile and released by Close; a second transfer on the same instance overwrites
        /// it.
        /// </summary>
        private System.IO.FileStream file;
        /// <summary>
        /// Invoker handed to the worker by the synchronous Transfer; BeginTransfer passes this
        /// instead.
        /// </summary>
        private Proxy oProxy;
        private string lclFilename;
        private string rmtFilename;
        private TransferMode txMode;
        /// <summary>Where a resumed upload starts reading: the remote file's size, named in REST.</summary>
        protected long restOffset;

        public FileTransfer(FtpConnection ftpConnection, string localFilename, string remoteFilename, TransferMode transferMode) : base(ftpConnection)
        {
            // Checked after the base constructor has stored the connection; DataTransfer only
            // stores it, so nothing uses a null value before this throws.
            if (ftpConnection == null)
            {
                throw new ArgumentNullException("ftpConnection");
            }
            if (localFilename == null)
            {
                throw new ArgumentNullException("localFilename");
            }
            if (remoteFilename == null)
            {
                throw new ArgumentNullException("remoteFilename");
            }
            this.lclFilename = localFilename;
            this.rmtFilename = remoteFilename;
            base.Type = TransferType.Binary;
            this.txMode = transferMode;
        }

        /// <summary>
        /// Each step swallows errors, so Close can run in finally blocks even when OpenFile threw
        /// and the field is null.
        /// </summary>
        private void  Close()
        {
            try
            {
                this.file.Flush();
            }
            catch
            {
            }
            try
            {
                this.file.Close();
            }
            catch
            {
            }
        }

        private void  OpenFile(bool upload)
        {
            if (upload)
            {
                switch (this.Mode)
                {
                    case TransferMode.Overwrite:
                        // Every upload mode opens the file read-only with FileShare.Read, so other
                        // readers may keep it open during the transfer.
                        this.file = new System.IO.FileStream(this.LocalFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                        return;
                    case TransferMode.Resume:
                        this.file = new System.IO.FileStream(this.LocalFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                        // Resume sends the part of the file past what the server already holds.
                        this.file.Position = this.restOffset;
                        return;

                    case TransferMode.Append:
                        // The whole local file is sent; APPE adds it to the end of the remote file.
                        this.file = new System.IO.FileStream(this.LocalFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                        return;
                }
                throw new ApplicationException("Unsupported TransferMode.");
            }
            switch (this.Mode)
            {
                case TransferMode.Overwrite:
                    // Create truncates an existing file, so an Overwrite download starts from zero
                    // bytes.
                    this.file = new System.IO.FileStream(this.LocalFilename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read);
                    return;
                case TransferMode.Resume:
                    // Append positions the stream at the end, matching the REST offset
                    // FileDownload took from the same file's length.
                    this.file = new System.IO.FileStream(this.LocalFilename, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.Read);
                    return;
            }
            // Reached for a download in Append mode.
            throw new ApplicationException("Unsupported TransferMode.");
        }

        protected IDataTransferAsyncResult BeginTransfer(bool upload, System.Net.Sockets.Socket dataConnection, AsyncCallback callback)
        {
            Utils.LogDebugDetails("Inside FileTransfer.BeginTransfer:");
            // Checked before the file is opened so a null socket leaves nothing to close.
            if (dataConnection == null)
            {
                Utils.LogDebugDetails("Inside FileTransfer.BeginTransfer:dataConnection==null");
                throw new ArgumentNullException("dataConnection");
            }
            try
            {
                Utils.LogDebugDetails("Inside FileTransfer.BeginTransfer:OpenFile");
                this.OpenFile(upload);
                Utils.LogDebugDetails("Inside FileTransfer.BeginTransfer:Calling DataTransferAsyncResult...");
                // OpenDataConnection runs after the file is open and may block, since in active
                // mode it waits for the server to connect. On failure only the file is closed
                // here; the data socket stays with the caller.
                return new DataTransferAsyncResult(this, callback, this.file, this.OpenDataConnection(dataConnection), upload, base.Type == DataTransfer.TransferType.Ascii, true);
            }
            catch (Exception exception)
            {
                this.Close();
                throw exception;
            }
        }

        /// <summary>
        /// Blocks until the transfer thread finishes, rethrows the worker's error and reads the
        /// server's completion reply, as Transfer does, then closes the local file even when
        /// validation throws.
        /// </summary>
        protected long EndTransfer(IDataTransferAsyncResult asyncResult)
        {
            long bytesTransferred;
            try
            {
                Utils.LogDebugDetails("Inside FileTransfer.EndTransfer:");
                if (asyncResult == null)
                {
                    throw new ArgumentNullException("asyncResult");
                }
                DataTransferAsyncResult result = asyncResult as DataTransferAsyncResult;
                if (!(result.Invoker is FileTransfer))
                {
                    throw new ArgumentException("This IDataTransferAsyncResult object was not created by calling BeginTransfer on this class.");
                }
                result.Thread.Join();
                if (result.Error != null)
                {
                    throw result.Error;
                }
                Utils.LogDebugDetails("Inside FileTransfer.EndTransfer:" + this.Connection.ReceiveReply());
                Utils.LogDebugDetails("Inside FileTransfer.EndTransfer:result.BytesTransferred" + result.BytesTransferred.ToString());
                bytesTransferred = result.BytesTransferred;
            }
            finally
            {
                this.Close();
            }
            return bytesTransferred;
        }

        protected long Transfer(bool upload, System.Net.Sockets.Socket dataConnection)
        {
            try
            {
                Utils.LogDebugDetails("Inside FileTransfer.Transfer:");
                this.OpenFile(upload);
                this.oProxy = new Proxy();
                Utils.LogDebugDetails("Inside FileTransfer.Transfer:Calling DataTransferAsyncResult...");
                // Same worker as the asynchronous path, with no callback and a Proxy as invoker;
                // the Join makes this call blocking.
                DataTransferAsyncResult result = new DataTransferAsyncResult(this.oProxy, null, this.file, this.OpenDataConnection(dataConnection), upload, base.Type == DataTransfer.TransferType.Ascii, false);
                result.Thread.Join();
                if (result.Error != null)
                {
                    throw result.Error;
                }
                // Read only after the worker ends, since the server sends this reply after the
                // data; left unread, it would be taken as the reply to the next command.
                Utils.LogDebugDetails("Inside FileTransfer.Transfer:" + this.Connection.ReceiveReply());
                return result.BytesTransferred;
            }
            finally
            {
                // Closes the local file whether the transfer succeeded or threw; the data socket
                // is left to the caller.
                this.Close();
            }
        }

        public TransferMode Mode
        {
            get
            {
                return this.txMode;
            }
        }

        public string RemoteFilename
        {
            get
            {
                return this.rmtFilename;
            }
        }

        public string LocalFilename
        {
            get
            {
                return this.lclFilename;
            }
        }

        public enum TransferMode
        {
            /// <summary>
            /// OpenFile accepts Append only for uploads; a download in Append mode throws
            /// ApplicationException.
            /// </summary>
            Resume,
            Overwrite,
            Append
        }
    }
}
