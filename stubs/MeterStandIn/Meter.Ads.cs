// Stand-in for the postage meter: its envelope ads and inscriptions, the lists and graphics the
// main window's My Meter tab downloads (in chunks, each acknowledged by the PC) and the choice of
// the ad and inscription the meter prints. A graphic is the item's name drawn in the meter's
// 5x7 dot font inside a frame, one bit per dot, as rows of run-length commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace MeterStandIn
{
    public partial class Meter
    {
        [Command("ReqAdList")]
        private string ReqAdList(XmlElement msg)
        {
            return ItemList("Ads", "ReqAdListRsp", "CurrAd", "AdsPerChunk", "Ad", State.Ads, State.CurrentAd);
        }

        [Command("ReqAdListAck")]
        private string ReqAdListAck(XmlElement msg)
        {
            return NextChunk("Ads", msg);
        }

        [Command("ReqInscList")]
        private string ReqInscList(XmlElement msg)
        {
            return ItemList("Insc", "ReqInscListRsp", "CurrInsc", "InscsPerChunk", "Insc", State.Inscriptions, State.CurrentInscription);
        }

        [Command("ReqInscListAck")]
        private string ReqInscListAck(XmlElement msg)
        {
            return NextChunk("Insc", msg);
        }

        /// <summary>
        /// The list of ads or inscriptions in chunks; status 1 when the meter lacks the feature, 2
        /// when it holds none.
        /// </summary>
        private string ItemList(string feature, string cmd, string current, string perChunkName, string itemName, List<NamedItem> items, int currentId)
        {
            if (!State.Features[feature])
                return Reply(cmd, new XElement("Status", 1));
            if (items.Count == 0)
                return Reply(cmd, new XElement("Status", 2));
            int perChunk = State.AdsPerChunk;
            int total = (items.Count + perChunk - 1) / perChunk;
            List<string> chunks = new List<string>();
            for (int n = 0; n < total; n++)
            {
                chunks.Add(Reply(cmd,
                    new XElement("Status", 0),
                    new XElement(current, currentId),
                    new XElement("TotalChunks", total),
                    new XElement("ChunkNumber", n + 1),
                    new XElement(perChunkName, perChunk),
                    new XElement(feature == "Ads" ? "Ads" : "Inscs",
                        items.Skip(n * perChunk).Take(perChunk).Select(i => new XElement(itemName,
                            new XAttribute("Name", HexName(i.Name)), new XAttribute("ID", i.ID))))));
            }
            return StartTransfer(feature, chunks);
        }

        /// <summary>The ad (0 = none) the meter prints from now on; -1 for an unknown ad.</summary>
        [Command("SelectAd")]
        private string SelectAd(XmlElement msg)
        {
            int id = int.Parse(Text(msg, "AdID"));
            bool known = id == 0 || State.Ads.Any(a => a.ID == id);
            if (known)
                State.CurrentAd = id;
            return Reply("SelectAdRsp", new XElement("Status", known ? 0 : -1));
        }

        [Command("SelectInsc")]
        private string SelectInsc(XmlElement msg)
        {
            int id = int.Parse(Text(msg, "InscID"));
            bool known = id == 0 || State.Inscriptions.Any(i => i.ID == id);
            if (known)
                State.CurrentInscription = id;
            return Reply("SelectInscRsp", new XElement("Status", known ? 0 : -1));
        }

        /// <summary>The graphic of ad (GraphicType 1) or inscription (2) GraphicID, in chunks.</summary>
        [Command("GetGraphicInfo")]
        private string GetGraphicInfo(XmlElement msg)
        {
            int id = int.Parse(Text(msg, "GraphicID"));
            NamedItem item = (Text(msg, "GraphicType") == "1" ? State.Ads : State.Inscriptions).FirstOrDefault(i => i.ID == id);
            if (item == null)
                return Reply("GetGraphicInfoRsp", new XElement("Status", -1));
            int width, height;
            byte[] data = Graphic(item.Name, out width, out height);
            return StartTransfer("Graphic", "GetGraphicInfoRsp", data, State.GraphicBytesPerChunk,
                new XElement("Status", 0), new XElement("Width", width), new XElement("Height", height));
        }

        [Command("GetGraphicInfoAck")]
        private string GetGraphicInfoAck(XmlElement msg)
        {
            return NextChunk("Graphic", msg);
        }

        // The meter's dot font: five columns a character, bit 0 the top dot of seven.
        private const string FontChars = " 0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-'.!&";
        private static readonly byte[] Font =
        {
            0x00,0x00,0x00,0x00,0x00, 0x3E,0x51,0x49,0x45,0x3E, 0x00,0x42,0x7F,0x40,0x00, 0x42,0x61,0x51,0x49,0x46,
            0x21,0x41,0x45,0x4B,0x31, 0x18,0x14,0x12,0x7F,0x10, 0x27,0x45,0x45,0x45,0x39, 0x3C,0x4A,0x49,0x49,0x30,
            0x01,0x71,0x09,0x05,0x03, 0x36,0x49,0x49,0x49,0x36, 0x06,0x49,0x49,0x29,0x1E, 0x7E,0x11,0x11,0x11,0x7E,
            0x7F,0x49,0x49,0x49,0x36, 0x3E,0x41,0x41,0x41,0x22, 0x7F,0x41,0x41,0x22,0x1C, 0x7F,0x49,0x49,0x49,0x41,
            0x7F,0x09,0x09,0x09,0x01, 0x3E,0x41,0x49,0x49,0x7A, 0x7F,0x08,0x08,0x08,0x7F, 0x00,0x41,0x7F,0x41,0x00,
            0x20,0x40,0x41,0x3F,0x01, 0x7F,0x08,0x14,0x22,0x41, 0x7F,0x40,0x40,0x40,0x40, 0x7F,0x02,0x0C,0x02,0x7F,
            0x7F,0x04,0x08,0x10,0x7F, 0x3E,0x41,0x41,0x41,0x3E, 0x7F,0x09,0x09,0x09,0x06, 0x3E,0x41,0x51,0x21,0x5E,
            0x7F,0x09,0x19,0x29,0x46, 0x46,0x49,0x49,0x49,0x31, 0x01,0x01,0x7F,0x01,0x01, 0x3F,0x40,0x40,0x40,0x3F,
            0x1F,0x20,0x40,0x20,0x1F, 0x3F,0x40,0x38,0x40,0x3F, 0x63,0x14,0x08,0x14,0x63, 0x07,0x08,0x70,0x08,0x07,
            0x61,0x51,0x49,0x45,0x43, 0x08,0x08,0x08,0x08,0x08, 0x00,0x05,0x03,0x00,0x00, 0x00,0x60,0x60,0x00,0x00,
            0x00,0x00,0x5F,0x00,0x00, 0x36,0x49,0x55,0x22,0x50
        };

        /// <summary>
        /// Draws text at twice the dot size inside a one-dot frame and codes each row as run-length
        /// commands: 0x80|n then a byte repeats it n times, n then n bytes copies them, 0x00 ends
        /// the row. A row's bytes hold eight dots each, the leftmost in the top bit.
        /// </summary>
        private static byte[] Graphic(string text, out int width, out int height)
        {
            const int scale = 2, margin = 6;
            text = text.ToUpperInvariant();
            width = (2 * margin + text.Length * 6 * scale + 7) / 8 * 8;
            height = 2 * margin + 7 * scale;
            bool[,] dots = new bool[height, width];
            for (int x = 0; x < width; x++)
                dots[0, x] = dots[height - 1, x] = true;
            for (int y = 0; y < height; y++)
                dots[y, 0] = dots[y, width - 1] = true;
            for (int c = 0; c < text.Length; c++)
            {
                int glyph = Math.Max(0, FontChars.IndexOf(text[c]));
                for (int col = 0; col < 5; col++)
                    for (int row = 0; row < 7; row++)
                        if ((Font[glyph * 5 + col] & (1 << row)) != 0)
                            for (int d = 0; d < scale * scale; d++)
                                dots[margin + row * scale + d / scale, margin + (c * 6 + col) * scale + d % scale] = true;
            }

            List<byte> data = new List<byte>();
            int rowBytes = width / 8;
            for (int y = 0; y < height; y++)
            {
                byte[] row = new byte[rowBytes];
                for (int x = 0; x < width; x++)
                    if (dots[y, x])
                        row[x / 8] |= (byte)(0x80 >> (x % 8));
                int i = 0;
                while (i < rowBytes)
                {
                    int run = 1;
                    while (i + run < rowBytes && run < 127 && row[i + run] == row[i])
                        run++;
                    if (run >= 3)
                    {
                        data.Add((byte)(0x80 | run));
                        data.Add(row[i]);
                        i += run;
                        continue;
                    }
                    int start = i;
                    while (i < rowBytes && i - start < 127 && !(i + 2 < rowBytes && row[i] == row[i + 1] && row[i] == row[i + 2]))
                        i++;
                    data.Add((byte)(i - start));
                    for (int k = start; k < i; k++)
                        data.Add(row[k]);
                }
                data.Add(0x00);
            }
            return data.ToArray();
        }
    }
}
