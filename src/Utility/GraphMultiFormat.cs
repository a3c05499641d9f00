using System;
using System.Drawing;
using System.IO;

namespace Utility
{
    /// <summary>
    /// Holds one image loaded from a file in one of three forms; only the bitmap form can be
    /// returned as a Bitmap.
    /// </summary>
    internal class GraphMultiFormat
    {
        private enumGraphFileFormat _format;
        private Bitmap _bmp;
        private string _CodeString;
        private string _HexString;

        public GraphMultiFormat()
        {
            _bmp = null;
            _CodeString = string.Empty;
            _HexString = string.Empty;
            _format = enumGraphFileFormat.None;
        }

        public bool Load(string filepath, enumGraphFileFormat fmt)
        {
            bool flag = false;
            if (!File.Exists(filepath))
            {
                return flag;
            }

            _format = fmt;
            // A format with no case here leaves the format set to the requested value yet returns
            // false.
            switch (fmt)
            {
                case enumGraphFileFormat.Format_Bitmap:
                    try
                    {
                        _bmp = new Bitmap(filepath, true);
                        flag = true;
                    }
                    catch (Exception)
                    {
                        _format = enumGraphFileFormat.None;
                        flag = false;
                    }
                    return flag;
                case enumGraphFileFormat.Format_C:
                    try
                    {
                        StreamReader text = new StreamReader(filepath);
                        _CodeString = text.ReadToEnd();
                        text.Dispose();
                        flag = true;
                    }
                    catch (Exception)
                    {
                        flag = false;
                    }
                    if (!flag)
                    {
                        _CodeString = string.Empty;
                        _format = enumGraphFileFormat.None;
                    }
                    return flag;
                case enumGraphFileFormat.Format_Hex:
                    try
                    {
                        StreamReader text2 = new StreamReader(filepath);
                        _HexString = text2.ReadToEnd();
                        text2.Dispose();
                        flag = true;
                        // Hex text needs two characters per byte, so an odd length fails the load;
                        // a trailing newline counts toward the length.
                        if (_HexString.Length % 2 == 1)
                        {
                            flag = false;
                        }
                    }
                    catch (Exception)
                    {
                        flag = false;
                    }
                    // On failure the text is emptied and the format reset, so a later call never
                    // sees half-loaded data.
                    if (!flag)
                    {
                        _HexString = string.Empty;
                        _format = enumGraphFileFormat.None;
                    }
                    return flag;
            }

            return flag;
        }

        public Bitmap GetBitmap()
        {
            if (_bmp != null)
            {
                return _bmp;
            }
            // Text loaded in C or hex form is not turned into a bitmap here, so every non-bitmap
            // path returns null.
            if (_CodeString.Length == 0 && _HexString.Length == 0)
            {
                return null;
            }

            return null;
        }
    }
}
