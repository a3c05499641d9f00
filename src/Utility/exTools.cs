/*
 * Static helpers shared across the program: cursor creation, colour packing between RGB and a
 * one-byte 3-3-2 code, bit-to-byte expansion for monochrome images, Bitmap format conversion and
 * BMP byte round trips, drawing text to images, CRC-32 and CRC-16 checksums, hex and C-array text,
 * byte masking, string splitting and little-endian integer packing. The only shared state is the
 * CRC-32 lookup table, built once under a lock on first use. Most image helpers return new objects
 * for the caller to dispose; RotateImage instead changes and returns its argument, and the format
 * converters return Bitmaps that read a locked source's memory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WinAPI;

namespace Utility
{
    public class exTools
    {
        #region "RGB Position Structure"

        /// <summary>
        /// Bit3ToByte ORs these together to widen a 3-bit value: bit 2 fills bits 7-6, bit 1 fills
        /// bits 5-3 and bit 0 fills bits 2-0.
        /// </summary>
        private const byte High2Bits = 0xc0;

        private const byte Middle3Bits = 0x38;

        private const byte Low3Bits = 0x07;
        #endregion

        //Creates a cursor from an image. 
        public static Cursor CreateCursor(Image img, int xHotSpot, int yHotSpot)
        {
            // GetIconInfo yields the image's colour and mask bitmaps; with the hot spot set and
            // fIcon false, CreateIconIndirect builds a cursor handle from them.
            Bitmap bmp = new Bitmap(img);
            USER.IconInfo iconInfo = new USER.IconInfo();
            USER.GetIconInfo(bmp.GetHicon(), ref iconInfo);
            iconInfo.xHotspot = xHotSpot;
            iconInfo.yHotspot = yHotSpot;
            iconInfo.fIcon = false;

            return new Cursor(USER.CreateIconIndirect(ref iconInfo));
        }

        public static byte Bit3ToByte(Byte v)
        {
            // v = 5 (bits 2 and 0) gives 0xC0 | 0x07 = 0xC7; bits above bit 2 are ignored.
            byte ret = 0;
            if ((v & 4) != 0)    //高2位
                ret |= High2Bits;
            if ((v & 2) != 0)    //中3位
                ret |= Middle3Bits;
            if ((v & 1) != 0)    //低3位
                ret |= Low3Bits;
            return ret;
        }
        public static byte Bit2ToByte(Byte v)
        {
            // Bit 0 sets 0x7F and bit 1 sets 0xC0, so 0, 1, 2 and 3 map to 0x00, 0x7F, 0xC0 and
            // 0xFF.
            byte ret = 0;
            if ((v & 1) != 0)    //bit
                ret |= 0x7f;
            if ((v & 2) != 0)    //bit2
                ret |= High2Bits;
            return ret;
        }

        public static byte Convert3ByteToByte(byte r, byte g, byte b)
        {
            // Keeps the top 3 bits of red and green and the top 2 of blue, packed as RRRGGGBB: r
            // 255, g 128, b 64 give 7<<5 | 4<<2 | 1 = 0xF1.
            byte cr, cg, cb;
            //色彩原理是 R、G、B顺序
            cr = r;
            cr >>= 5;
            cg = g;
            cg >>= 5;
            cb = b;
            cb >>= 6;
            return (byte)((cr << 5) | (cg << 2) | cb);
        }

        public static Color ConvertByteToColor(byte r, byte g, byte b)
        {
            // Only each argument's low two bits count, so every channel ends as 0x00, 0x7F, 0xC0
            // or 0xFF.
            r = Bit2ToByte(r);
            g = Bit2ToByte(g);
            b = Bit2ToByte(b);
            return Color.FromArgb(r, g, b);
        }
        /// <summary>
        /// Unpacks a 3-3-2 byte: the 3-bit red and green fields are scaled from 0-7 to 0-255, and
        /// the 2-bit blue field goes through Bit2ToByte.
        /// </summary>
        public static Color ConvertByteToColor(byte v)
        {
            // Integer division truncates: byte 0xF1 has red field 7, giving 255, green field 4,
            // giving 1020/7 = 145, and blue 1, giving 0x7F.
            int r = ((v & 0xe0) >> 5) * 255 / 7;
            int g = ((v & 0x1c) >> 2) * 255 / 7;
            int b = Bit2ToByte((byte)(v & 0x03));
            return Color.FromArgb(r, g, b);
        }

        public static void ExpandBit2Byte(ref byte[] src, int offset, ref byte[] target, int offset2, int len, byte ValFor0, byte ValFor1)
        {
            // Reads len bits starting at byte offset of src, most significant bit of each byte
            // first, and writes one byte a bit into target from offset2. For i = 10 it tests
            // src[offset + 1] with mask 0x20.
            for (int i=0;i<len;i++)
            {
                target[i + offset2] = ((src[offset + i / 8] & (1 << (7 - (i % 8)))) == 0) ? ValFor0 : ValFor1;
            }
        }

        //Converts an image format into a specified format.
        public static Bitmap ConverBitmapFormat(Bitmap xbmp, PixelFormat targetFormat)
        {
            // The result wraps the locked memory of the intermediate copy made from xbmp instead
            // of owning its own pixels, so it reads that copy's bits.
            Bitmap bmp = new Bitmap(xbmp);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, targetFormat);
            Bitmap converted = new Bitmap(data.Width, data.Height, data.Stride, targetFormat, data.Scan0);
            return converted;
        }

        public static byte[] ConvertByteToBit(byte[] byteData, int offset, int ColWidth, int RowHeight)
        {
            // Rows are ceil(ColWidth/8) bytes, each starting on a fresh byte with no 4-byte
            // padding; with ColWidth 10 a row takes 2 bytes and a dot at column 9 sets bit 6 of
            // the second byte.
            int col;
            int row;
            int i;
            int i2;
            int col2;
            int val;
            int bytesPerRow = ColWidth / 8;
            bytesPerRow += (ColWidth % 8 > 0) ? 1 : 0;
            byte[] bytes = new byte[bytesPerRow * RowHeight];

            for (row = 0; row < RowHeight; row++)
            {
                for (col = 0; col < ColWidth; col++)
                {
                    col2 = col;
                    if (row < 0 || row >= RowHeight || col2 < 0 || col2 >= ColWidth)
                        continue;
                    else
                    {
                        i = col / 8;
                        i2 = col % 8;
                        int index = (row * bytesPerRow) + i;

                        val = byteData[offset + row * ColWidth + col2] > 0 ? 1 : 0;

                        bytes[index] |= (Byte)(val << (7 - i2));
                    }
                }
            }
            return bytes;
        }

        #region "Get Version Information From Assembly"

        public static string GetAssemblyVersion(string path = "")
        {
            string val;
            try
            {
                // An empty path reads the version of the assembly holding this code; any failure,
                // including a null Version, returns the error text instead of throwing.
                if (path.Length == 0)
                {
                    val = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                else
                {
                    val = Assembly.LoadFile(path).GetName().Version.ToString();
                }
            }
            catch (Exception)
            {
                val = "Error : Can not get Version info";
            }
            return val;
        }
        #endregion

        public static Bitmap ConvertBitmapFormat(Bitmap bmp, PixelFormat targetFormat)
        {
            // The result reads bmp's locked pixels directly, so it is valid only while bmp lives,
            // and bmp cannot be locked again while it holds this lock.
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, targetFormat);
            Bitmap converted = new Bitmap(data.Width, data.Height, data.Stride, targetFormat, data.Scan0);
            return converted;
        }

        public static Bitmap RotateImage(Image xbmp, RotateFlipType way = RotateFlipType.Rotate180FlipX)
        {
            Bitmap x;
            // The cast throws for any Image that is not a Bitmap; the flip is in place, so
            // argument and result are the same object, and the default is a vertical flip.
            x = (Bitmap)xbmp;
            x.RotateFlip(way);
            return x;
        }

        public static byte[] GetByteArrayFromImage(Image img, ImageFormat fmt)
        {
            // For ImageFormat.Bmp the bytes are a whole BMP file, header first, which is why
            // callers read the pixel offset at bytes 10-13.
            if (img == null)
            {
                return null;
            }
            else
            {
                MemoryStream memoryStream = new MemoryStream();
                img.Save(memoryStream, fmt);
                return memoryStream.ToArray();
            }
        }

        public static Image GetImageFromBytes(byte[] imgDataArray, bool bROM = true, RotateFlipType way= RotateFlipType.Rotate180FlipX)
        {
            // The stream is left open, since GDI+ may read from it for as long as the image lives;
            // with bROM the image is flipped, vertically by default.
            MemoryStream stream = new MemoryStream(imgDataArray);
            Image image = System.Drawing.Image.FromStream(stream);
            if (bROM)
            {
                image.RotateFlip(way);
            }
            return image;
        }
        //獲取對應的Palette數據數組
        public static byte[] GetPaletteValue(ref ColorPalette x)
        {
            //256 colors
            int i;
            Color color;
            // Each of the 256 entries becomes a 3-3-2 byte: red's top 3 bits stay at 7-5, green's
            // move to 4-2 and blue's top 2 to 1-0, so (255, 128, 64) gives 0xF1, as
            // Convert3ByteToByte does. The palette needs at least 256 entries.
            byte[] bval = new byte[256];

            for (i = 0; i < 256; i++)
            {
                color = x.Entries[i];
                bval[i] = (byte)(color.R & 0xE0);
                bval[i] |= (byte)((color.G & 0xE0) >> 3);
                bval[i] |= (byte)((color.B & 0xC0) >> 6);
            }
            return bval;
        }

        //取得顯示的文字所需的Bmp圖片長寬(fontset)
        public static Size GetTextImageSize(string sImageText, string fntName = "Georgia", FontStyle fntStyle = FontStyle.Regular, int fntSize = 20)
        {
            // Measures with the font size in pixels on a 1x1 scratch bitmap; both sizes are
            // truncated toward zero, so they can fall up to a pixel short of the drawn text.
            Bitmap bmp = new Bitmap(1, 1);
            Size s = new Size();
            Font font = new Font(fntName, fntSize, fntStyle, GraphicsUnit.Pixel);
            Graphics graphics = Graphics.FromImage(bmp);

            s.Width = (int)graphics.MeasureString(sImageText, font).Width;
            s.Height = (int)graphics.MeasureString(sImageText, font).Height;
            graphics.Dispose();
            font.Dispose();
            bmp.Dispose();

            return s;
        }
        //文字圖片
        public static Bitmap CreateImageFromText(Size bmpSize, string sImageText,
            Color forecolor, Color backcolor,
            string fntName = "Georgia", FontStyle fntStyle = FontStyle.Regular, int fntSize = 20,
            bool bMultiline = false)
        {
            // Clears a 32-bit bitmap of bmpSize to backcolor and draws anti-aliased text;
            // bMultiline wraps the text inside the bitmap's rectangle, otherwise it runs from
            // (0,0) and is clipped at the edges. The caller owns the result.
            Font font = new Font(fntName, fntSize, fntStyle, GraphicsUnit.Pixel);
            Bitmap bmp = new Bitmap(bmpSize.Width, bmpSize.Height, PixelFormat.Format32bppRgb);
            Graphics graphics = Graphics.FromImage(bmp);
            Brush brush = new SolidBrush(forecolor);

            graphics.Clear(backcolor);
            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            if (bMultiline)
            {
                graphics.DrawString(sImageText, font, brush, new Rectangle(0, 0, bmpSize.Width, bmpSize.Height));
            }
            else
            {
                graphics.DrawString(sImageText, font, brush, 0, 0);
            }
            graphics.Flush();
            brush.Dispose();
            graphics.Dispose();
            font.Dispose();
            return bmp;
        }
        //在一個Bmp上面畫文字
        public static void DrawTextImage(Bitmap drawBmp, int x, int y, string sImageText,
            Color forecolor, Color backcolor,
            string fntName = "Georgia", FontStyle fntStyle = FontStyle.Regular, int fntSize = 20)
        {
            Font font = new Font(fntName, fntSize, fntStyle, GraphicsUnit.Pixel);
            // Draws straight onto drawBmp with one-bit, non-anti-aliased text, so stroke edges
            // have no blended pixels.
            Graphics graphics = Graphics.FromImage(drawBmp);

            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            Brush brush = new SolidBrush(forecolor);
            graphics.DrawString(sImageText, font, brush, x, y);
            graphics.Flush();
            brush.Dispose();
            graphics.Dispose();
            font.Dispose();
        }

        public static void CountDown(int iMin, int iSec)
        {
            // Blocks the calling thread by waiting on an event nothing signals, e.g. 1 min 30 s
            // waits 90,000 ms. A total of zero or less returns at once after yielding with
            // Sleep(0), and totals beyond int range wrap around.
            ManualResetEvent evt = new ManualResetEvent(false);
            int iMilliSec = ((iMin * 60) + iSec) * 1000;
            Thread.Sleep(0);
            if (iMilliSec > 0)
                evt.WaitOne(iMilliSec);
        }
        #region "CRC32 Support"

        public static uint fGetCRC32(ref byte[] buf, int posStart, int len)
        {
            // Builds the lookup table on first use, under a lock so that no thread reads it half
            // built.
            InitCRC32();
            // Starts and ends with an XOR of all ones; each byte indexes the table with the low
            // byte of CRC ^ byte, and the CRC shifts right by 8. Bytes posStart to posStart + len
            // - 1 must exist.
            uint CRC32 = uint.MaxValue;
            for (int i = 0; i < len; i++)
            {
                CRC32 = (((CRC32 >> 8) & 0x00FFFFFF) ^ crc32_Table[((int)CRC32 ^ buf[posStart + i]) & 0xFF]);
            }
            return CRC32 ^ uint.MaxValue;
        }
        /// <summary>
        /// Null until InitCRC32 builds it, then shared by every caller on every thread.
        /// </summary>
        private static uint[] crc32_Table;

        private static void _fGenerateCRC32Table()
        {
            uint crc32;
            // 0xEDB88320 is the bit-reversed CRC-32 polynomial, matching the right-shifting loop;
            // entry i is i after 8 shift steps.
            uint CRC32_POLYNOMIAL = 0xEDB88320;
            for (int i = 0; i < 256; i++)
            {
                crc32 = (uint)i;
                for (int j = 8; j > 0; j--)
                {
                    if ((crc32 & 1) > 0)
                        crc32 = (crc32 >> 1) ^ CRC32_POLYNOMIAL;
                    else
                        crc32 = (crc32 >> 1);
                }
                crc32_Table[i] = crc32;
            }
        }

        #endregion
        private static void InitCRC32()
        {
            lock (typeof(exTools))
            {
                if (crc32_Table == null)
                {
                    crc32_Table = new uint[256];
                    _fGenerateCRC32Table();
                }
            }
        }
        #region "CRC16"

        public static ushort fGetCRC16(ref byte[] data, int posStart)
        {
            // data.Length is passed as the end index, so the bytes from posStart to the end are
            // covered.
            return fGetCRC16(ref data, posStart, data.Length);
        }
        public static ushort fGetCRC16(ref byte[] data, int posStart, int length)
        {
            // length is an end index, not a count: posStart 2 with length 10 processes 8 bytes.
            // The CRC is reflected, starts at 0xFFFF, XORs in 0xA001 whenever a set bit shifts
            // out, and takes no final XOR.
            ushort crc16 = 0xFFFF;
            char flag;
            int i, j;
            j = posStart;
            while (j < length)
            {
                crc16 ^= data[j];
                for (i = 0; i < 8; i++)
                {
                    flag = (char)(crc16 & 0x01);
                    crc16 = (ushort)((crc16 >> 1) & 0x7FFF);
                    if (flag == 0x01)
                        crc16 ^= 0xA001;
                }
                j++;
            }
            return crc16;
        }
        #endregion

        #region "Hex Translate"

        private static int getHexVal(char hex)
        {
            // Subtracts '0' below ':' and '7' otherwise, mapping 'A'-'F' to 10-15; lowercase must
            // be upper-cased first, and nothing is checked, so 'G' gives 16.
            return hex - ((hex < ':') ? '0' : '7');
        }

        private static int getHexVal(byte hex)
        {
            // The byte form of the same rule, with 58 for ':', 48 for '0' and 55 for '7'.
            return hex - ((hex < 58) ? 48 : 55);
        }

        public static void fXCHG(ref byte[] data, ref byte[] table, int offset = 0, int cnt = -1)
        {
            int end;
            // cnt -1 runs to the end of data and a count past the end is cut there; the range
            // always starts at offset, so offset 4 with cnt 10 on 8 bytes covers indices 4-7. Each
            // byte is replaced by table[byte], so table needs 256 entries.
            if (cnt == -1)
            {
                end = data.Length;
            }
            else if (cnt + offset > data.Length)
            {
                end = data.Length;
            }
            else
            {
                end = cnt + offset;
            }
            for (int i= offset; i<end; i++)
            {
                data[i]=table[data[i]];
            }
        }

        public static void fXOR(ref byte[] data, int offset = 0, int cnt = -1, byte val = 0xff)
        {
            // Same range rules as fXCHG; the default 0xFF inverts every bit.
            int end;
            if (cnt == -1)
            {
                end = data.Length;
            }
            else if (cnt + offset > data.Length)
            {
                end = data.Length;
            }
            else
            {
                end = cnt + offset;
            }
            for (int i = offset; i < end; i++)
            {
                data[i] ^= val;
            }
        }

        public static void fAND(ref byte[] data, int offset = 0, int cnt = -1, byte val = 0xff)
        {
            // Same range rules as fXCHG; the default 0xFF leaves the data unchanged, while 0x0F
            // keeps only the low nibbles.
            int end;
            if (cnt == -1)
            {
                end = data.Length;
            }
            else if (cnt + offset > data.Length)
            {
                end = data.Length;
            }
            else
            {
                end = cnt + offset;
            }
            for (int i = offset; i < end; i++)
            {
                data[i] &= val;
            }
        }

        public static void fOR(ref byte[] data, int offset = 0, int cnt = -1, byte val = 0x00)
        {
            // Same range rules as fXCHG; the default 0x00 leaves the data unchanged.
            int end;
            if (cnt == -1)
            {
                end = data.Length;
            }
            else if (cnt + offset > data.Length)
            {
                end = data.Length;
            }
            else
            {
                end = cnt + offset;
            }
            for (int i = offset; i < end; i++)
            {
                data[i] |= val;
            }
        }

        public static byte[] fConvertHexStringToBinary(string hex)
        {
            byte[] writebuf;
            int i;

            // Odd length returns null; "0a1F" is upper-cased to "0A1F" and gives {0x0A, 0x1F}.
            // Non-hex characters are not rejected, and their out-of-range digit values are mixed
            // into the byte.
            if (hex.Length % 2 == 1)
            {
                return null;
            }

            string hex1 = hex.ToUpper();
            byte[] b = System.Text.Encoding.ASCII.GetBytes(hex1);
            if (b.Length % 2 == 1)
            {
                return null;
            }
            writebuf = new byte[b.Length >> 1];
            for (i = 0; i < writebuf.Length; i++)
            {
                writebuf[i] = (byte)((getHexVal(hex1[i << 1]) << 4) + getHexVal(hex1[(i << 1) + 1]));
            }
            return writebuf;
        }
        // ' <summary>
        // ' 取字串
        // ' </summary>
        // ' <param name="data">封包來源</param>
        // ' <param name="startIdx">開始取出的索引</param>
        // ' <param name="len">讀取容量</param>
        // ' <returns></returns>
        // ' <remarks></remarks>
        public static string fGetHexString(byte[] data, int startIdx = 0, int len = 0)
        {
            // Skips the first startIdx bytes, writes the rest as two uppercase hex digits each and
            // stops after len bytes when len is non-zero: {0x01, 0x02, 0xAB} with startIdx 1 and
            // len 1 gives "02". Null data gives an empty string.
            int count = 0;
            string val = string.Empty;
            if (data != null)
            {
                foreach (byte bVal in data)
                {
                    count += 1;
                    if (count > startIdx)
                    {
                        val += bVal.ToString("X02");
                    }
                    if (len != 0)
                    {
                        if (count - startIdx == len)
                        {
                            break;
                        }
                    }
                }
            }
            return val;
        }

        public static string fGetCArrayString(byte[] data, int startIdx = 0)
        {
            // Writes the bytes from startIdx on as 0x.. items with a comma after every item but
            // the last, starting a new line after each 16; the bracketed count is the number of
            // items. Null data throws.
            int count = 0;
            string strResult = " Matrix[" + (data.Length - startIdx).ToString() + "] = {\r\n";
            for (int i= startIdx; i<data.Length; i++)
            {
                count = count + 1;
                strResult += "0x";
                strResult += data[i].ToString("X02");
                if (i < (data.Length - 1))
                {
                    strResult += ",";
                }
                if (count >= 16)
                {
                    count = 0;
                    strResult += "\r\n";
                }
            }
            strResult += " } ";
            return strResult;
        }

        #endregion

        #region String utility

        public static string fBinToUnicodeString(byte[] bc)
        {
            int idx;
            // An empty input still needs room for the closing null pair.
            byte[] strb = new byte[Math.Max(bc.Length, 1) * 2];
            idx = 0;
            // Each byte below 0x80 followed by a non-zero byte is written as that byte then 0x00;
            // otherwise the pair is copied in order and i skips its second byte. The buffer is
            // then decoded as big-endian UTF-16, and its unused zero bytes decode as trailing
            // U+0000 characters.
            for (int i = 0; i < bc.Length - 1; i++)
            {
                if ((bc[i] == 0x0D) && (bc[i + 1] == 0x0A))
                    break;
                if ((i + 1) == bc.Length)
                {
                    strb[idx++] = bc[i];
                    strb[idx++] = 0x00;
                    break;
                }
                else
                {
                    if ((bc[i] < 0x80) && (bc[i + 1] != 0x00))
                    {
                        strb[idx++] = bc[i];
                        strb[idx++] = 0x00;
                    }
                    else
                    {
                        strb[idx++] = bc[i++];
                        strb[idx++] = bc[i];
                    }
                }
            }
            strb[idx++] = 0x00;
            strb[idx] = 0x00;
            return Encoding.BigEndianUnicode.GetString(strb);
        }

        public static List<string> fSplitContentToStrings(string content)
        {
            var strContentLine = new List<string>();
            string line;
            int nPos;
            int bPos = 0;
            do
            {
                // Searching from bPos+1 keeps each '\r' at the start of the next line, and a '\r'
                // at index 0 is never found as a break. An empty content is searched from 0.
                nPos = content.IndexOf('\r', Math.Min(bPos + 1, content.Length));

                if (nPos > 0)
                {
                    line = content.Substring(bPos, nPos - bPos);
                }
                else
                {
                    line = content.Substring(bPos);
                }
                if (line.Length > 0)
                {
                    strContentLine.Add(line);
                }
                bPos = nPos;
            } while (nPos != -1);
            return strContentLine;
        }

        public static string fRemoveSpace(string data)
        {
            while (true)
            {
                // Removes each ' ' one at a time; tabs and other whitespace stay.
                int nPos = data.IndexOf(' ');
                if (nPos < 0)
                {
                    return data;
                }
                else
                {
                    data = data.Substring(0, nPos) + data.Substring(nPos + 1);
                }
            }
        }
        #endregion

        #region Data convert

        public static byte[] fConvt4bytes(int data)
        {
            // Little-endian, lowest byte first: 0x12345678 gives {0x78, 0x56, 0x34, 0x12}. The
            // shift keeps the sign, so -1 gives four 0xFF bytes.
            byte[] buffer = new byte[4];
            int i;

            int tmp = data;
            for (i = 0; i < 4; i++)
            {
                buffer[i] = (byte)(tmp & 255);
                tmp >>= 8;
            }
            return buffer;
        }
        public static void fConvt4bytes(int data, ref byte[] bytedata, int offset)
        {
            // Writes the same four bytes to bytedata[offset] through bytedata[offset + 3], which
            // must exist.
            int i;
            int tmp = data;
            for (i = 0; i < 4; i++)
            {
                bytedata[i + offset] = (byte)(tmp & 255);
                tmp >>= 8;
            }
        }

        public static ulong fGetValueFromBytes(byte[] buf, int pos, int len)
        {
            ulong val;
            
            // Reads up to 8 bytes from pos as a little-endian unsigned value: {0x36, 0x04, 0x00,
            // 0x00} with len 4 gives 0x436 = 1078, the pixel offset of a BMP with 14 + 40 header
            // bytes and a 1024-byte palette.
            val = 0;
            if (len > 8)
            {
                len = 8;
            }
            for (int i = len-1; i>=0; i--)
            {
                val = (val << 8) + buf[pos + i];
            }
            return val;
        }
        // ' <summary>
        // ' 檢查是Unicode字串...
        // ' </summary>
        // ' <param name="veriString"></param>
        // ' <returns></returns>
        // ' <remarks></remarks>
        public static bool IsUniCodeString(string veriString)
        {
            // Verify if unicode
            Encoding enc = Encoding.ASCII;
            // ASCII encoding turns each character above 0x7F into '?', so the round trip differs
            // exactly when such a character is present; an ASCII '?' itself round-trips unchanged.
            byte[] b = enc.GetBytes(veriString.ToCharArray());
            return enc.GetString(b) != veriString;
        }
        // ' <summary>
        // ' 複寫內容....
        // ' </summary>
        // ' <param name="ucs"></param>
        // ' <param name="data"></param>
        // ' <remarks></remarks>
        public static void fStringToAsciiBytes(string ucs, ref byte[] data)
        {
            // Copies one byte a character, with non-ASCII characters as '?', into the start of
            // data, which must hold at least ucs.Length bytes; later bytes are left as they were.
            Array.Copy(Encoding.ASCII.GetBytes(ucs.ToCharArray()), data, ucs.Length);
        }

        public static byte[] fStringToAsciiBytes(string ucs)
        {
            return Encoding.ASCII.GetBytes(ucs.ToCharArray());
        }

        public static DateTime fGetTimeOffset(DateTime refTime, int nDays, int nHours)
        {
            // Days and hours of opposite sign return refTime unchanged: (2, -3) does nothing, (1,
            // 6) adds 30 hours and (-1, -6) goes back 30 hours.
            if ((nDays * nHours) < 0)
                return refTime;
            TimeSpan val = new TimeSpan(nDays, nHours, 0, 0);
            if (nDays >= 0)
            {
                return refTime.Add(val);
            }
            else
            {
                // val is already negative here, so its length is what goes back.
                return refTime.Subtract(val.Duration());
            }
        }
        // ' <summary>
        // ' 週期計算
        // ' </summary>
        // ' <param name="dtPassed"></param>
        // ' <returns></returns>
        // ' <remarks></remarks>
        public static int fGetWeekNumber(DateTime dtPassed)
        {
            // With FirstDay and Monday, week 1 runs from the year's first day to the day before
            // the next Monday, on the current culture's calendar.
            return System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(dtPassed, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
        }
        #endregion

    }
}
