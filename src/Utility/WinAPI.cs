using System;
using System.Runtime.InteropServices;

namespace WinAPI
{
    /// <summary>
    /// user32.dll declarations used by exTools.
    /// </summary>
    public static class USER
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        [DllImport("user32.dll")]
        public static extern bool GetIconInfo(IntPtr hIcon, ref IconInfo pIconInfo);

        [DllImport("user32.dll")]
        public static extern IntPtr CreateIconIndirect(ref IconInfo icon);
    }

    /// <summary>
    /// kernel32.dll profile (INI file) declarations used by WinINI. The return buffers are
    /// strings that the caller preallocates; the call fills them in place.
    /// </summary>
    public static class Kernel
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileSectionNames(string lpszReturnBuffer, int nSize, string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, string lpReturnedString, int nSize, string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

        /// <summary>
        /// All four arguments null makes the profile API write its cached data to disk.
        /// </summary>
        public static int WritePrivateProfileFlush()
        {
            return WritePrivateProfileString(null, null, null, null);
        }
    }
}
