using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace MyMeterPanel
{
    /// <summary>
    /// Turns the run-length image data of an ad or inscription (as downloaded from the meter, or
    /// as CGraphicsComponent.ImageData) into an Image. The data is a run of Block commands: a
    /// Repeat command is followed by the one byte it repeats, a Literal command by its CNT bytes,
    /// and an EndOfRow command closes the current row. Each decoded byte holds eight pixels, the
    /// leftmost in the top bit, and a set bit is printed (black).
    /// </summary>
    public sealed class ADGraphics
    {
        private byte[] _Data;
        private int _Width;
        private int _Height;

        /// <summary>
        /// Width in pixels; 0 takes the longest row.
        /// </summary>
        public int Width { get { return _Width; } set { _Width = value; } }

        /// <summary>
        /// Height in pixels; 0 takes the number of rows.
        /// </summary>
        public int Height { get { return _Height; } set { _Height = value; } }

        public ADGraphics(byte[] rleData)
        {
            _Data = rleData ?? new byte[0];
        }

        /// <summary>
        /// Decodes the commands into rows of packed pixels. A command whose bytes run past the end
        /// of the data ends the decoding.
        /// </summary>
        private List<byte[]> DecodeRows()
        {
            List<byte[]> rows = new List<byte[]>();
            List<byte> row = new List<byte>();
            int index = 0;
            while (index < _Data.Length)
            {
                Block block = new Block(_Data[index++]);
                if (block.CmdType == EnumCmdType.EndOfRow)
                {
                    rows.Add(row.ToArray());
                    row.Clear();
                    continue;
                }
                int count = (block.CmdType == EnumCmdType.Repeat) ? 1 : block.CNT;
                if (index + count > _Data.Length)
                {
                    break;
                }
                byte[] bytes = new byte[count];
                Array.Copy(_Data, index, bytes, 0, count);
                index += count;
                block.GenerateContent(bytes);
                row.AddRange(block.Content);
            }
            if (row.Count > 0)
            {
                rows.Add(row.ToArray());
            }
            return rows;
        }

        /// <summary>
        /// Draws the decoded rows on a white bitmap. Returns null when there is nothing to draw.
        /// </summary>
        public Image DrawGraphics()
        {
            List<byte[]> rows = DecodeRows();
            int width = _Width;
            if (width <= 0)
            {
                foreach (byte[] r in rows)
                {
                    width = Math.Max(width, r.Length * 8);
                }
            }
            int height = (_Height > 0) ? _Height : rows.Count;
            if (width <= 0 || height <= 0)
            {
                return null;
            }

            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
            }
            for (int y = 0; y < height && y < rows.Count; y++)
            {
                byte[] r = rows[y];
                for (int x = 0; x < width && x < r.Length * 8; x++)
                {
                    if ((r[x / 8] & (0x80 >> (x % 8))) != 0)
                    {
                        bitmap.SetPixel(x, y, Color.Black);
                    }
                }
            }
            return bitmap;
        }
    }
}
