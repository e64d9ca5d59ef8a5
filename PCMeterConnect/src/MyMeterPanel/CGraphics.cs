/*
 * Splits a graphics image, given as a file path or a byte buffer, into components. CHeader reads
 * the header, and a table of 28-byte CEntry records starting at byte 8 locates each component.
 * Each component's payload is handed to CGraphicsComponent and stored in graphicsList. Entries
 * with ID 0 and entries whose range does not fit in the data are skipped. The two constructors
 * differ only in the dictionary key: the component's GraphicsName for a file and its ImageID for a
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MyMeterPanel {
    /// <summary>
    /// 1. Reads in Image file and parses the header section
    /// </summary>
    public sealed class CGraphics {
        private CHeader header;
        private List<CEntry> entryList = new List<CEntry>();
        private string _FilePathName = string.Empty;

        /// <summary>
        /// Keys must be unique; Dictionary.Add throws ArgumentException if two components produce
        /// the same key.
        /// </summary>
        public Dictionary<string, CGraphicsComponent> graphicsList = new Dictionary<string, CGraphicsComponent>();

        public CGraphics(string strFilePathName) {
            _FilePathName = strFilePathName;
            // When the file does not exist, nothing is parsed, header stays null and graphicsList
            // stays empty.
            if (File.Exists(_FilePathName)) {
                FileInfo fileInfo = new FileInfo(_FilePathName);
                byte[] data = new byte[fileInfo.Length];

                FileStream fs = fileInfo.OpenRead();
                fs.Read(data, 0, (int)fileInfo.Length);
                fs.Close();
                fs.Dispose();


                header = new CHeader(data);

                // Buid Entry objects
                if (header != null && FitsIn(data, 8, (long)CEntry.EntrySize * header.SizeOfEntry)) {
                    int length = CEntry.EntrySize * header.SizeOfEntry;
                    byte[] bEntry = new byte[length];
                    Array.Copy(data, 8, bEntry, 0, length);
                    for (int k = 0; k < header.SizeOfEntry; k++) {
                        byte[] bOneEntry = new byte[CEntry.EntrySize];
                        Array.Copy(bEntry, k * CEntry.EntrySize, bOneEntry, 0, CEntry.EntrySize);

                        CEntry entry = new CEntry(bOneEntry);
                        if (entry != null) {
                            if (entry.GraphicsID != 0) {
                                entryList.Add(entry);
                            }
                        }
                    }
                }

                int iContentSize = 0;
                foreach (CEntry cEntry in entryList) {
                    // The first 12 bytes at each entry's StartOffset are skipped and the next Size
                    // - 12 bytes are copied; for StartOffset 100 and Size 40 that copies bytes 112
                    // to 139. A Size below 12 gives a negative count and the entry is skipped,
                    // while a Size of exactly 12 yields an empty payload.
                    if (!FitsIn(data, (long)cEntry.StartOffset + 12, (long)cEntry.Size - 12)) {
                        continue;
                    }
                    iContentSize = cEntry.Size - 12;
                    byte[] bContent = new byte[iContentSize];

                    Array.Copy(data, cEntry.StartOffset + 12, bContent, 0, iContentSize);

                    CGraphicsComponent component = new CGraphicsComponent(bContent, cEntry.GraphicsID, cEntry.ComponentType);
                    if (component != null) {
                        graphicsList.Add(component.GraphicsName, component);
                    }
                }
            }
        }
        /// <summary>
        /// Parses the same way as the file constructor, but works directly on the caller's buffer
        /// and keys components by ImageID.
        /// </summary>
        public CGraphics(Byte[] buffer) {
            header = new CHeader(buffer);

            // Buid Entry objects
            if (header != null && FitsIn(buffer, 8, (long)CEntry.EntrySize * header.SizeOfEntry)) {
                int length = CEntry.EntrySize * header.SizeOfEntry;
                byte[] bEntry = new byte[length];
                Array.Copy(buffer, 8, bEntry, 0, length);
                for (int k = 0; k < header.SizeOfEntry; k++) {
                    byte[] bOneEntry = new byte[CEntry.EntrySize];
                    Array.Copy(bEntry, k * CEntry.EntrySize, bOneEntry, 0, CEntry.EntrySize);

                    CEntry entry = new CEntry(bOneEntry);
                    if (entry != null) {
                        if (entry.GraphicsID != 0) {
                            entryList.Add(entry);
                        }
                    }
                }
            }

            int iContentSize = 0;
            foreach (CEntry cEntry in entryList) {
                if (!FitsIn(buffer, (long)cEntry.StartOffset + 12, (long)cEntry.Size - 12)) {
                    continue;
                }
                iContentSize = cEntry.Size - 12;
                byte[] bContent = new byte[iContentSize];

                Array.Copy(buffer, cEntry.StartOffset + 12, bContent, 0, iContentSize);

                CGraphicsComponent component = new CGraphicsComponent(bContent, cEntry.GraphicsID, cEntry.ComponentType);
                if (component != null) {
                    graphicsList.Add((component.ImageID).ToString(), component);
                }
            }
        }

        /// <summary>
        /// Works in long so that offset plus count cannot overflow int. Returns false for a null
        /// array or any negative value, and accepts a range that ends exactly at the array's end.
        /// </summary>
        private static bool FitsIn(byte[] data, long offset, long count) {
            return data != null && offset >= 0 && count >= 0 && offset + count <= data.Length;
        }
    }
}
