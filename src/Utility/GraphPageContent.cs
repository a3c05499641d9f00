/*
 * Holds one page of dots as a width-by-height byte matrix, xSketchMaker, indexed [column, row],
 * and moves it to and from BMP bytes, files and Bitmaps. A colour page stores a 3-3-2 colour code
 * in each byte, shown through CreatePalette; a monochrome page treats any non-zero byte as a lit
 * dot. SetResolution must run before the matrix is used, since it allocates it, and changing
 * bIsColorData clears it. GetByteArray and SetDataToMatrix both find the pixel area at the offset
 * in bytes 10-13 of a BMP, and Save and Load flip images vertically with Rotate180FlipX on the way
 * out and in.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using static Utility.exTools;
using resolution = Utility.resolutionset;

namespace Utility
{

    //for GraphContol Data Structure

    #region "Graph Page Content Structure"

    public struct resolutionset
    {
        public int Width;
        public int Height;
        public int PosY;
        public Byte GridSize;

        /// <summary>
        /// The grid size comes before the Y position here, the reverse of the field order.
        /// </summary>
        public resolutionset(int W, int H, Byte g, int Y)
        {
            Width = W;
            Height = H;
            GridSize = g;
            PosY = Y;
        }
    }

    #region "Graph Page Content"
    //PageContent[x,y]
    public class GraphPageContent
    {
        /// <summary>
        /// Decides how every byte of xSketchMaker is read: as a colour code, or as a lit or unlit
        /// flag.
        /// </summary>
        private bool _IsColorData;
        //byte value, not bitmap
        public byte PageNo;
        public Byte ResolutionMode;	//CHIP
        /// <summary>
        /// Indexed [column, row] and sized Width by Height by SetResolution; null until then.
        /// </summary>
        public Byte[,] xSketchMaker;

        public resolutionset ResolutionInfo; //依型态衍生

        /// <summary>
        /// Cleared by the constructor, by Clear and by a successful Save; nothing in this class
        /// sets it to true.
        /// </summary>
        public bool Modified;

        public bool bIsColorData
        {
            get
            {
                return _IsColorData;
            }
            set
            {
                // Values mean different things in the two modes, so a switch wipes the matrix. In
                // the constructors ResolutionInfo is still all zeros, so Clear's loops run zero
                // times and the still-null matrix is never touched.
                if (_IsColorData != value)
                {
                    Clear();
                    _IsColorData = value;
                }
            }
        }

        public static ColorPalette CreatePalette()
        {
            // A throwaway 8-bit indexed bitmap supplies a 256-entry palette, read before the
            // bitmap is disposed. Entry i is set to ConvertByteToColor(i), so an indexed pixel
            // value shows as the colour that page code stands for.
            Bitmap bmp = new Bitmap(64, 64, PixelFormat.Format8bppIndexed);
            ColorPalette tempPalette = bmp.Palette;
            bmp.Dispose();
            for (int i = 0; i < 256; i++)
            {
                tempPalette.Entries[i] = ConvertByteToColor((byte)i);
            }
            return tempPalette;
        }
        public GraphPageContent(byte pageNo)
        {
            // 0xFF marks no resolution yet, so the first SetResolution with any other mode
            // allocates the matrix.
            ResolutionMode = 0xFF;//none
            PageNo = pageNo;
            bIsColorData = false;
            Modified = false;
        }

        public GraphPageContent(byte pageNo, bool bIsColor, byte resMode, resolution res)
        {
            // Resetting to 0xFF forces SetResolution below to allocate, unless resMode is itself
            // 0xFF, in which case xSketchMaker stays null.
            ResolutionMode = 0xFF;
            PageNo = pageNo;
            bIsColorData = bIsColor;
            this.SetResolution(resMode, res);
        }

        public void Clear()
        {
            // Zeroes Width by Height entries; with a zero width or height nothing is touched.
            for (int i = 0; i < ResolutionInfo.Width; i++)
            {
                for (int j = 0; j < ResolutionInfo.Height; j++)
                {
                    xSketchMaker[i, j] = 0;
                }
            }
            this.Modified = false;
        }
        public void SetResolution(Byte mode, resolution res)
        {
            // A call with the current mode does nothing, even when res differs, so the matrix
            // keeps its size and contents.
            if (mode != ResolutionMode)
            {
                ResolutionMode = mode;
                ResolutionInfo = res;
                xSketchMaker = null;
                // A new array already holds zeros; the Clear call also resets Modified.
                xSketchMaker = new byte[ResolutionInfo.Width, ResolutionInfo.Height];
                this.Clear();
            }
        }
        public byte[] GetByteArray(bool bSetIntoBMP = false, byte vDraw = 255, byte vNone = 0)
        {
            // With bSetIntoBMP false the result is Width*Height bytes, one a dot, row 0 first;
            // with it true the result is a whole BMP file of the page's size with the pixel area
            // filled in. The rows go in matrix order, so matrix row 0 lands in the first stored
            // BMP row, which BMP shows at the bottom; Save flips to undo this. With width 8, the
            // dot at column 3, row 1 goes to offset 8 + 3 = 11.
            int offset;
            int n, m;

            Byte chipval;
            Byte[] retVal;

            Bitmap xConvert = null;
            int startOffsetImgBits = 0;

            if (bSetIntoBMP == true)
            {
                // An empty indexed bitmap of the page's size gives the BMP header and pixel area.
                if (bIsColorData)
                {
                    xConvert = new Bitmap(ResolutionInfo.Width, ResolutionInfo.Height, PixelFormat.Format8bppIndexed);
                    xConvert.Palette = CreatePalette();
                }
                else
                {
                    xConvert = new Bitmap(ResolutionInfo.Width, ResolutionInfo.Height, PixelFormat.Format1bppIndexed);
                }
                retVal = GetByteArrayFromImage(xConvert, ImageFormat.Bmp);
                xConvert.Dispose();
                // Bytes 10-13 of a BMP file hold, little-endian, where the pixel data starts after
                // the headers and palette.
                startOffsetImgBits = (int)fGetValueFromBytes(retVal, 10, 4);
            }
            else
            {
                startOffsetImgBits = 0;
                retVal = new byte[ResolutionInfo.Width * ResolutionInfo.Height];
            }

            if (bSetIntoBMP && !bIsColorData)
            {
                // A 1-bit BMP holds one bit a dot, most significant bit first, a set bit for a lit
                // dot; every width in the table fills whole 4-byte rows, so rows need no padding.
                byte[] bits = ConvertByteToBit(GetByteArray(false), 0, ResolutionInfo.Width, ResolutionInfo.Height);
                // The recursive call uses the defaults 255 and 0, and ConvertByteToBit packs them;
                // the packed rows replace the blank bitmap's bits, e.g. a 32-wide page packs each
                // row into 4 bytes.
                Array.Copy(bits, 0, retVal, startOffsetImgBits, bits.Length);
                return retVal;
            }

            for (m = 0; m < ResolutionInfo.Height; m++)
            {
                for (n = 0; n < ResolutionInfo.Width; n++)
                {
                    // Pixels are written as width bytes per row, one byte per pixel; in an 8-bit
                    // BMP every width in the table fills whole 4-byte rows, so there is no padding.
                    offset = (m * ResolutionInfo.Width) + n;
                    if (bIsColorData)
                    {
                        retVal[offset + startOffsetImgBits] = xSketchMaker[n, m];
                    }
                    else
                    {
                        // Any non-zero dot gives vDraw and zero gives vNone; with the defaults a
                        // stored 3 comes out as 255.
                        chipval = xSketchMaker[n, m] > 0 ? vDraw : vNone;
                        retVal[startOffsetImgBits + offset] = chipval;
                    }
                }
            }
            return retVal;
        }

        public bool Save(string path)
        {
            Image img;

            // The BMP bytes store matrix row 0 as the bottom row, and the flip in
            // GetImageFromBytes makes it the top row of the saved file.
            img = GetImageFromBytes(GetByteArray(true), true, RotateFlipType.Rotate180FlipX);

            try
            {
                img.Save(path, ImageFormat.Bmp);
            }
            catch (Exception)
            {
                // On failure Modified stays set.
                img.Dispose();
                return false;
            }

            img.Dispose();

            this.Modified = false;
            return true;
        }

        //設定SketchMaker的顏色....
        public void SetDataToMatrix(byte[] data, bool bIsBmpData = true)
        {
            // Fills the matrix row by row from data, Width bytes a row with no padding, starting
            // at the BMP pixel offset when bIsBmpData is true and at 0 otherwise. Positions past
            // the end of data are skipped, so those dots keep their old values.
            int i, j, offset;
            int startOffsetImgBits;

            if (bIsBmpData)
            {
                startOffsetImgBits = (int)fGetValueFromBytes(data, 10, 4);
            }
            else
            {
                startOffsetImgBits = 0;
            }

            for (i = 0; i < ResolutionInfo.Height; i++)
            {
                for (j = 0; j < ResolutionInfo.Width; j++)
                {
                    offset = (i * ResolutionInfo.Width) + j;
                    if ((startOffsetImgBits + offset) < data.Length)
                    {
                        if (bIsColorData)
                        {
                            xSketchMaker[j, i] = data[startOffsetImgBits + offset];
                        }
                        else
                        {
                            // Monochrome BMP input is inverted: a zero byte becomes 255 (drawn)
                            // and anything else becomes 0. Page bytes (GetByteArray(false)) are not.
                            bool bdata = (data[startOffsetImgBits + offset] == 0) == bIsBmpData;
                            xSketchMaker[j, i] = (byte)(bdata ? 255 : 0);
                        }
                    }

                }
            }
        }

        public bool Load(string path)
        {
            // Returns false when the file is missing or cannot be opened as an image. An image
            // wider or taller than the page is scaled to exactly Width by Height, which can change
            // its aspect ratio; a smaller one is used at its own size.
            Size sized;
            byte[] pData, pConvertData;
            int iMemoryDataOffset, iBmpOffset;
            Bitmap xBmpR, xBmp, xBmpConvert;
            Image img;

            sized = new Size();

            if (!File.Exists(path))
            {
                return false;
            }

            try
            {
                img = Image.FromFile(path);
            }
            catch (Exception)
            {
                return false;
            }

            // A blank 8-bit BMP of the page's size gives a pixel area with one byte a dot, which
            // receives the expanded monochrome bits below.
            Bitmap xBmpEmpty = new Bitmap(ResolutionInfo.Width, ResolutionInfo.Height, PixelFormat.Format8bppIndexed);

            if ((img.Width > ResolutionInfo.Width) || (img.Height > ResolutionInfo.Height))
            {
                sized.Width = ResolutionInfo.Width;
                sized.Height = ResolutionInfo.Height;
                xBmp = new Bitmap(img, sized);
            }
            else
            {
                xBmp = (Bitmap)img;
            }
            // RotateImage flips xBmp in place and returns the same object; flipping first means
            // BMP's bottom-up storage puts the image's top row in matrix row 0, matching Save.
            xBmpR = RotateImage(xBmp);

            if (bIsColorData)
            {
                if (xBmpR.PixelFormat != PixelFormat.Format8bppIndexed)
                {
                    // The palette indices of the 8-bit result are taken directly as colour codes
                    // by SetDataToMatrix.
                    xBmpConvert = ConvertBitmapFormat(xBmpR, PixelFormat.Format8bppIndexed);
                }
                else
                {
                    xBmpConvert = xBmpR;
                }

                pData = GetByteArrayFromImage(xBmpConvert, ImageFormat.Bmp);
                SetDataToMatrix(pData);
            }
            else
            {
                xBmpConvert = ConvertBitmapFormat(xBmpR, PixelFormat.Format1bppIndexed);
                pData = GetByteArrayFromImage(xBmpConvert, ImageFormat.Bmp);
                pConvertData = GetByteArrayFromImage(xBmpEmpty, ImageFormat.Bmp);



                // The 1-bit BMP's bits, most significant first, are spread to one byte a dot, 0xFF
                // for a clear bit and 0x00 for a set bit; SetDataToMatrix inverts these again, so
                // a set bit ends as a lit dot of 255.
                iMemoryDataOffset = (int)fGetValueFromBytes(pData, 10, 4);
                iBmpOffset = (int)fGetValueFromBytes(pConvertData, 10, 4);

                ExpandBit2Byte(ref pData, iMemoryDataOffset, ref pConvertData, iBmpOffset, (ResolutionInfo.Width * ResolutionInfo.Height), 0xFF, 0x00);
                SetDataToMatrix(pConvertData);
            }
            // The converted bitmap uses the locked memory of xBmpR (which is xBmp), so it goes
            // first; xBmp may be img itself.
            xBmpConvert.Dispose();
            xBmp.Dispose();
            img.Dispose();
            xBmpEmpty.Dispose();
            xBmp = null;
            return true;
        }

        public Bitmap GetBitmap()
        {

            // Builds a Bitmap in the default 32-bit format, showing each dot through
            // ConvertByteToColor with row 0 at the top and no flip, so monochrome 255 shows white
            // and 0 black. The caller owns the result.
            Bitmap bmp;
            byte vChip;
            bmp = new Bitmap(ResolutionInfo.Width, ResolutionInfo.Height);
            Graphics graphic = Graphics.FromImage(bmp);
            graphic.Clear(Color.Black);
            graphic.Dispose();
            int width = ResolutionInfo.Width;
            int height = ResolutionInfo.Height;
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    vChip = xSketchMaker[j, i];
                    bmp.SetPixel(j, i, ConvertByteToColor(vChip));
                }
            }
            return bmp;
        }
        public void SetBmpToMatrix(Bitmap bmp, byte drawColor, int iPositionToColumn, int iPositionToRow)
        {
            // Stamps bmp with its top-left corner at (iPositionToColumn, iPositionToRow) and clips
            // it to the page; negative offsets start the loops off the page and the row and column
            // checks skip those parts. At column -2 a 5-wide bmp writes page columns 0-2 from its
            // source columns 2-4.
            int column, row;
            int width = ResolutionInfo.Width;
            int height = ResolutionInfo.Height;

            Color cColor;

            for (row = iPositionToRow; row < height; row++)
            {
                if ((row - iPositionToRow) >= bmp.Height)
                {
                    break;
                }
                else
                {
                    if ((row - iPositionToRow) >= 0)
                    {
                        for (column = iPositionToColumn; column < width; column++)
                        {
                            if (column - iPositionToColumn >= bmp.Width)
                            {
                                break;
                            }
                            else
                            {
                                if ((column - iPositionToColumn) >= 0)
                                {
                                    if ((column >= 0) && (row >= 0))
                                    {
                                        cColor = bmp.GetPixel(column - iPositionToColumn, row - iPositionToRow);
                                        if (bIsColorData)
                                        {
                                            // Colour pages take drawColor wherever the source
                                            // pixel is not pure black; other dots keep their
                                            // values, so stamping only adds.
                                            if ((cColor.R != 0) || (cColor.G != 0) || (cColor.B != 0))
                                            {
                                                xSketchMaker[column, row] = drawColor;
                                            }
                                        }
                                        else
                                        {
                                            // Monochrome pages light every dot whose red channel
                                            // is below 255, so any dark or coloured source pixel
                                            // counts as ink.
                                            if (cColor.R != 255)
                                            {
                                                xSketchMaker[column, row] = 255;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
    }

    #endregion





    #endregion
}
