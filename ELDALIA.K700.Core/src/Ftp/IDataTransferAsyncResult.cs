using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace ELDALIA.K700.Core.Ftp {
    /// <summary>
    /// Interface for data transfer async results.
    /// </summary>
    public interface IDataTransferAsyncResult : IAsyncResult {
        /// <summary>
        /// Aborts a data transfer before its scheduled to finish.
        /// </summary>
        void Abort();
        /// <summary>
        /// The number of bytes transferred so far.
        /// </summary>
        long BytesTransferred {
            // Read-only here; the count may grow while the transfer runs and stays where it
            // stopped after Abort.
            get;
        }
        Stream Stream { get; }
        Exception Error { get; }
    }
}
