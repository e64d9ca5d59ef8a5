/*
 * Decodes one fixed-size 28-byte directory entry of a graphics image into its offset, size, ID,
 * flag, feature ID, component type and 12-character name; CGraphics builds one per table slot and
 * keeps only the entries with a nonzero ID.
 */
using System;

namespace MyMeterPanel {
    public sealed class CEntry {
        public static int EntrySize = 28;

        private int _StartOffset;
        public int StartOffset {
            get {
                return _StartOffset;
            }
        }

        private int _Size;
        public int Size {
            get {
                return _Size;
            }
        }

        private int _GraphicsID;
        public int GraphicsID {
            get {
                return _GraphicsID;
            }
        }

        private string _GraphicsFlag = string.Empty;
        public string GraphicsFlag {
            get {
                return _GraphicsFlag;
            }
        }

        private int _FeatureID;
        public int FeatureID {
            get {
                return _FeatureID;
            }
        }

        private GraphicsTypeEnum _ComponentType;
        public GraphicsTypeEnum ComponentType {
            get {
                return _ComponentType;
            }
        }
        
        private string _GraphicDataName = string.Empty;
        public string GraphicsDataName {
            get {
                return _GraphicDataName;
            }
        }
        
        private string _Pad = string.Empty;

        /// <summary>
        /// Multi-byte fields are stored big-endian: each is copied out, reversed and read by
        /// BitConverter, which matches on a little-endian host. For example, bytes 00 00 01 00 give
        /// 256. The input must hold at least 25 bytes or Array.Copy throws.
        /// </summary>
        public CEntry(Byte[] bytes) {
            Byte[] bytesTmp = new byte[4];
            Array.Copy(bytes, bytesTmp, 4);
            Array.Reverse(bytesTmp, 0, 4);
            _StartOffset = BitConverter.ToInt32(bytesTmp, 0);

            Array.Copy(bytes, 4, bytesTmp, 0, 4);
            Array.Reverse(bytesTmp, 0, 4);
            _Size = BitConverter.ToInt32(bytesTmp, 0);

            bytesTmp = new byte[2];
            Array.Copy(bytes, 8, bytesTmp, 0, 2);
            Array.Reverse(bytesTmp, 0, 2);
            _GraphicsID = BitConverter.ToInt16(bytesTmp, 0);

            // An ID of zero marks an empty slot, so the remaining fields stay empty or zero.
            if (_GraphicsID == 0) {
                return;
            }

            _GraphicsFlag = Convert.ToChar(bytes[10]).ToString();
            _FeatureID = Convert.ToInt32(bytes[11]);
            int iComponentType = Convert.ToInt32(bytes[12]);
            // Only codes 10 and 20 are mapped; any other code leaves the enum at its default
            // value.
            if (iComponentType == 10) {
                _ComponentType = GraphicsTypeEnum.ADSlogan;
            }
            else if (iComponentType == 20) {
                _ComponentType = GraphicsTypeEnum.Inscription;
            }
            bytesTmp = new byte[12];
            Array.Copy(bytes, 13, bytesTmp, 0, 12);
            // Bytes 13 through 24 become the name as ASCII without trimming, so any padding bytes
            // stay in the string; bytes 25 to 27 are not read.
            _GraphicDataName = System.Text.Encoding.ASCII.GetString(bytesTmp);
        }
    }
}
