/*
 * Decodes one graphics component record from a raw byte array, keeping the caller's image ID and
 * graphics type alongside it. The constructor does all the work in one pass. Fixed header fields
 * sit in the first 16 bytes, and a big-endian UTF-16 name runs from offset 18 up to the graphic
 * data area address. From that address a running index walks through variable-length sections
 * whose sizes come from earlier fields. Only the name, width, height, image bytes, ID and type are
 * exposed, and none can be changed after construction.
 */
using System;
using System.Linq;
using System.Text;

namespace MyMeterPanel
{
    public sealed class CGraphicsComponent
    {
        private int _ComponentSum;
        private int _ComponentSize;
        private int _Visibility;
        private string _SchemaVersion = string.Empty;
        private int _GraphicDataAreaSize;
        private int _GraphicDataAreaAddr;
        private int _ComponentType;
        private int _NumberOfNameDescriptors;
        private string _NameDescriptors = string.Empty;
        private int _SizeOfiButtonHashAndSig;
        private byte[] _iButtonHashAndSig;
        private int _CurrencyType;
        private byte[] _Reserved;
        private byte[] _GraphicDataNameRev;
        private int _Width;
        private int _Height;
        private int _NumberOfRegisterGroups;
        private int _pad;
        private int _NumberOfRegFieldDescRecords;
        private int _SizeofGraphicImage;
        private int _OffsetRegFieldDescRecords;
        private int _OffsetGraphicImage;
        private byte[] _RegistersVCL;
        private byte[] _RegFieldDescRecords;
        private byte[] _ImageData;

        private int _ImageID;

        private GraphicsTypeEnum _GraphicsType;

        public string GraphicsName
        {
            get
            {
                return this._NameDescriptors;
            }
        }

        public int Width
        {
            get
            {
                return this._Width;
            }
        }

        public int Height
        {
            get
            {
                return this._Height;
            }
        }

        public byte[] ImageData
        {
            get
            {
                return this._ImageData;
            }
        }

        public int ImageID
        {
            get
            {
                return this._ImageID;
            }
        }

        public GraphicsTypeEnum GraphicsType
        {
            get
            {
                return this._GraphicsType;
            }
        }

        public CGraphicsComponent(byte[] bytes, int imageID, GraphicsTypeEnum graphicsType)
        {
            this._GraphicsType = graphicsType;

            this._ImageID = imageID;

            // Multi-byte fields are stored big-endian, so the bytes are copied out, reversed and
            // read with BitConverter, which gives the right value on a little-endian host; for
            // example 00 00 01 2C becomes 2C 01 00 00 and reads as 300.
            byte[] bMaxTransferSize = new byte[4];
            Array.Copy(bytes, bMaxTransferSize, 4);
            Array.Reverse(bMaxTransferSize);
            this._ComponentSum = BitConverter.ToInt32(bMaxTransferSize, 0);

            bMaxTransferSize = new byte[4];
            Array.Copy(bytes, 4, bMaxTransferSize, 0, 4);
            Array.Reverse(bMaxTransferSize);
            _ComponentSize = BitConverter.ToInt32(bMaxTransferSize, 0);

            // Byte 9 feeds both the visibility value and the schema version text, and byte 8 is
            // not read.
            _Visibility = Convert.ToInt32(bytes[9]);

            _SchemaVersion = Convert.ToString(bytes[9]);

            bMaxTransferSize = new byte[2];
            Array.Copy(bytes, 10, bMaxTransferSize, 0, 2);
            Array.Reverse(bMaxTransferSize);
            // Two-byte fields are read as signed Int16 and widened to int, so a stored value of
            // 0x8000 or more turns negative.
            _GraphicDataAreaSize = BitConverter.ToInt16(bMaxTransferSize, 0);


            bMaxTransferSize = new byte[2];
            Array.Copy(bytes, 12, bMaxTransferSize, 0, 2);
            Array.Reverse(bMaxTransferSize);
            _GraphicDataAreaAddr = BitConverter.ToInt16(bMaxTransferSize, 0);

            _ComponentType = Convert.ToInt32(bytes[14]);

            _NumberOfNameDescriptors = Convert.ToInt32(bytes[15]);

            // The name fills the span from offset 18 up to the graphic data area address, so that
            // address must be at least 20 or the allocation or the copy throws.
            int length = _GraphicDataAreaAddr - 18;

            bMaxTransferSize = new byte[length];

            // Only length - 2 bytes are copied, so the buffer's last two bytes stay zero and the
            // decoded name ends in a null character; with an address of 50, bytes 18 to 47 go into
            // a 32-byte buffer.
            Array.Copy(bytes, 18, bMaxTransferSize, 0, length - 2);

            _NameDescriptors = Encoding.BigEndianUnicode.GetString(bMaxTransferSize);

            // From here parsing is sequential: iIndex starts at the graphic data area address and
            // each field moves it forward by its own width.
            int iIndex = 18 + length;
            bMaxTransferSize = new byte[2];
            Array.Copy(bytes, iIndex, bMaxTransferSize, 0, 2);
            iIndex += 2;
            Array.Reverse(bMaxTransferSize);
            // This length sizes the next allocation and copy, so a negative value makes the
            // allocation throw.
            _SizeOfiButtonHashAndSig = BitConverter.ToInt16(bMaxTransferSize, 0);

            _iButtonHashAndSig = new byte[_SizeOfiButtonHashAndSig];
            Array.Copy(bytes, iIndex, _iButtonHashAndSig, 0, _SizeOfiButtonHashAndSig);

            iIndex += _SizeOfiButtonHashAndSig;

            _CurrencyType = Convert.ToInt32(bytes[iIndex]);

            iIndex++;
            _Reserved = new byte[7];
            Array.Copy(bytes, iIndex, _Reserved, 0, 7);

            iIndex += 7;

            _GraphicDataNameRev = new byte[12];
            Array.Copy(bytes, iIndex, _GraphicDataNameRev, 0, 12);

            iIndex += 12;

            bMaxTransferSize = new byte[2];
            Array.Copy(bytes, iIndex, bMaxTransferSize, 0, 2);
            Array.Reverse(bMaxTransferSize);
            _Width = BitConverter.ToInt16(bMaxTransferSize, 0);
            iIndex += 2;

            bMaxTransferSize = new byte[2];
            Array.Copy(bytes, iIndex, bMaxTransferSize, 0, 2);
            Array.Reverse(bMaxTransferSize);
            _Height = BitConverter.ToInt16(bMaxTransferSize, 0);

            iIndex += 2;

            _NumberOfRegisterGroups = Convert.ToInt32(bytes[iIndex]);

            // The step of 2 passes over one extra byte after the register group count before the
            // record count is read.
            iIndex += 2;

            bMaxTransferSize = new byte[2];
            Array.Copy(bytes, iIndex, bMaxTransferSize, 0, 2);
            Array.Reverse(bMaxTransferSize);
            _NumberOfRegFieldDescRecords = BitConverter.ToInt16(bMaxTransferSize, 0);
            iIndex += 2;

            bMaxTransferSize = new byte[2];
            Array.Copy(bytes, iIndex, bMaxTransferSize, 0, 2);
            Array.Reverse(bMaxTransferSize);
            _SizeofGraphicImage = BitConverter.ToInt16(bMaxTransferSize, 0);
            iIndex += 2;

            bMaxTransferSize = new byte[2];
            Array.Copy(bytes, iIndex, bMaxTransferSize, 0, 2);
            Array.Reverse(bMaxTransferSize);
            _OffsetRegFieldDescRecords = BitConverter.ToInt16(bMaxTransferSize, 0);
            iIndex += 2;

            bMaxTransferSize = new byte[2];
            Array.Copy(bytes, iIndex, bMaxTransferSize, 0, 2);
            Array.Reverse(bMaxTransferSize);
            // The record and image offsets are kept in fields, while the copies below go on from
            // iIndex.
            _OffsetGraphicImage = BitConverter.ToInt16(bMaxTransferSize, 0);

            iIndex += 2;

            _RegistersVCL = new byte[_NumberOfRegisterGroups];

            Array.Copy(bytes, iIndex, _RegistersVCL, 0, _NumberOfRegisterGroups);

            iIndex += _NumberOfRegisterGroups;

            // The record count is used directly as a byte count for this copy.
            _RegFieldDescRecords = new byte[_NumberOfRegFieldDescRecords];
            Array.Copy(bytes, iIndex, _RegFieldDescRecords, 0, _NumberOfRegFieldDescRecords);

            iIndex += _NumberOfRegFieldDescRecords;

            _ImageData = new byte[_SizeofGraphicImage];
            // Any copy that runs past the end of bytes throws ArgumentException, so the input must
            // hold the whole component.
            Array.Copy(bytes, iIndex, _ImageData, 0, _SizeofGraphicImage);
            

        }
    }
}
