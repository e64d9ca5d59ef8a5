/*
 * Reads a header block: the first two bytes are joined with a colon into a version string, and
 * bytes 4 to 7 give a big-endian entry size.
 */
using System;
using System.Linq;

namespace MyMeterPanel
{
    /// <summary>
    /// This class holds the header information
    /// </summary>
    public sealed class CHeader
    {
        #region Variables

        private string _Version = string.Empty;

        private int _SizeOfEntry;
        #endregion

        #region Fields
        /// <summary>
        /// Property
        /// </summary>
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
        /// <summary>
        /// Property
        /// </summary>
        public int SizeOfEntry
        {
            get { return _SizeOfEntry; }
            set { _SizeOfEntry = value; }
        }
        #endregion

        #region construction
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bytes">input bytes</param>
        public CHeader(byte[] bytes)
        {
            // A null array leaves Version empty and SizeOfEntry at 0 instead of throwing.
            if (bytes != null)
            {
                // For first bytes 1 and 2 this gives "1:2"; bytes 2 and 3 are not read.
                _Version = bytes[0].ToString() + ":" + bytes[1].ToString();

                byte[] bLength = new byte[4];
                Array.Copy(bytes, 4, bLength, 0, 4);
                // Reversing turns the big-endian size into the order BitConverter expects on a
                // little-endian host, and an input shorter than 8 bytes makes the copy throw.
                Array.Reverse(bLength, 0, 4);
                _SizeOfEntry = BitConverter.ToInt32(bLength, 0);
            }
        }
        #endregion
    }
}
