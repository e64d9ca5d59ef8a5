using System.IO;
using ELDALIA.K700.Core.Ftp;

namespace ELDALIA.K700.Core.Modules {
    /// <summary>
    /// FTP is the first member, value zero, so it is the default mode when none is chosen.
    /// </summary>
    public enum FileTransferMode {
        /// <summary>
        /// File transfe is using FTP-Client.
        /// </summary>
        FTP,
        /// <summary>
        /// File transfe is using HTTP-WebRequest
        /// </summary>
        HTTP,
        /// <summary>
        /// The meter downloads over HTTP, through the USB relay.
        /// </summary>
        HTTPAndUSB
    }
}
