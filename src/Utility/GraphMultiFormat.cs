/*
 * Loads a file in one of three forms picked by the caller's format value: a Bitmap, the whole text
 * of a code file, or the text of a hex file. Load records the requested format, fills only the
 * field for that format, and resets the format to None when reading fails. GetBitmap returns
 * whatever Bitmap an earlier bitmap load left in _bmp, and null otherwise.
 */
using System;
using System.Drawing;
using System.IO;

namespace Utility
{
    internal class GraphMultiFormat
    {
        /// <summary>
        /// Set at the start of Load to the requested format and put back to None when that load
        /// fails; a missing file leaves it as it was.
        /// </summary>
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
            bool loaded = false;
            // A missing file returns false before any field is touched, so every field keeps what
            // an earlier Load stored.
            if (!File.Exists(filepath))
            {
                return loaded;
            }

            _format = fmt;
            switch (fmt)
            {
                case enumGraphFileFormat.Format_Bitmap:
                    try
                    {
                        // The second argument asks GDI+ to apply the file's colour management; any
                        // exception, such as from a file that is not an image, is caught below.
                        _bmp = new Bitmap(filepath, true);
                        loaded = true;
                    }
                    catch (Exception)
                    {
                        // Only the format is reset here; a Bitmap from an earlier successful load
                        // stays in _bmp.
                        _format = enumGraphFileFormat.None;
                        loaded = false;
                    }
                    return loaded;
                case enumGraphFileFormat.Format_C:
                    try
                    {
                        StreamReader codeReader = new StreamReader(filepath);
                        _CodeString = codeReader.ReadToEnd();
                        codeReader.Dispose();
                        loaded = true;
                    }
                    catch (Exception)
                    {
                        loaded = false;
                    }
                    if (!loaded)
                    {
                        _CodeString = string.Empty;
                        _format = enumGraphFileFormat.None;
                    }
                    return loaded;
                case enumGraphFileFormat.Format_Hex:
                    try
                    {
                        StreamReader hexReader = new StreamReader(filepath);
                        _HexString = hexReader.ReadToEnd();
                        hexReader.Dispose();
                        loaded = true;
                        // Each byte needs two hex characters, so text of odd length is refused:
                        // "ABC" fails while "ABCD" loads. Line breaks in the file count towards
                        // the length.
                        if (_HexString.Length % 2 == 1)
                        {
                            loaded = false;
                        }
                    }
                    catch (Exception)
                    {
                        loaded = false;
                    }
                    if (!loaded)
                    {
                        _HexString = string.Empty;
                        _format = enumGraphFileFormat.None;
                    }
                    return loaded;
            }

            // Any other value, such as None, is still stored in _format and returns false without
            // reading the file.
            return loaded;
        }

        public Bitmap GetBitmap()
        {
            if (_bmp != null)
            {
                return _bmp;
            }
            if (_CodeString.Length == 0 && _HexString.Length == 0)
            {
                return null;
            }

            return null;
        }
    }
}
