/*
 * Reads and writes INI values by section and key through WinAPI.Kernel methods named after the
 * Win32 private-profile calls; the file path is the only state. Open has to come first: it records
 * the path and creates a missing file with a comment line, and until then most getters return null
 * or an empty string and most writers return false. The typed getters and writers convert to and
 * from text: numbers through ToString and Convert, booleans as Y or N, and bytes as hex through
 * exTools. The name lists come back as a NUL-separated buffer that stringToList splits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Utility
{
    class WinINI
    {
        /// <summary>
        /// An empty string means "not opened"; Open resets it to empty when creating the file
        /// fails.
        /// </summary>
        string iniFilePath;

        public WinINI()
        {
            iniFilePath = string.Empty;
        }

        ~WinINI()
        {
            // The finalizer runs Flush so cached profile writes are pushed out when the object is
            // collected.
            Flush();
        }

        public bool Open( string iniPath )
        {

            iniFilePath = iniPath;
            // An existing file is accepted without reading its content.
            if (File.Exists(iniPath))
            {
                return true;
            }

            try
            {
                FileStream s = File.OpenWrite(iniPath);

                // GetBytes never adds the byte-order mark, so the file starts directly with this
                // '#' comment text, with no line break after it.
                byte[] preamble = (new UTF8Encoding(true)).GetBytes("# INI File Created by WinINI class from bramelio");
                s.Write(preamble, 0, preamble.Length);

                s.Close();
            }
            catch (Exception)
            {
                // Clearing the path makes later calls act as if Open was never called.
                iniFilePath = String.Empty;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 取得所有區段名稱
        /// </summary>
        /// <returns>
        /// Nothing: 沒有開啟檔案
        /// 不應有 Array(0) 情形
        /// </returns>
        public List<String> GetAllSectionNames()
        {
            if (this.iniFilePath == String.Empty)
            {
                return null;
            }

            String r = new string(' ', 4096);
            // The size passed is 2048, half of the 4096-character buffer, and stringToList stops
            // at the first empty entry, so the trailing spaces are never read.
            WinAPI.Kernel.GetPrivateProfileSectionNames(r, 2048, this.iniFilePath);
            return stringToList(r);
        }


        /// <summary>
        /// 取得區段中所有鍵名
        /// </summary>
        /// <param name="secName"></param>
        /// <returns>
        /// Nothing: 沒有開啟檔案
        /// </returns>
        public List<String> GetAllKeyNames(String secName)
        {
            if (this.iniFilePath == String.Empty)
            {
                return null;
            }

            String r = new String(' ', 4096);
            // A null key name is the Win32 way to ask for all key names in the section.
            WinAPI.Kernel.GetPrivateProfileString(secName, null, "", r, 2048, iniFilePath);

            return stringToList(r);
        }


        /// <summary>
        /// 取得 INI 資料區中 key 的 值
        /// </summary>
        /// <param name="secName"> 資料群組名 </param>
        /// <param name="keyName"> 鍵名 </param>
        /// <param name="defVal"> 預設值 </param>
        public string GetKey(String secName, String keyName, String defVal = "*")
        {

            if (this.iniFilePath == string.Empty)
            {
                return String.Empty;
            }

            String r = new String(' ', 4096);
            // A missing key returns defVal, so with the default "*" a stored "*" and a missing key
            // look the same.
            WinAPI.Kernel.GetPrivateProfileString(secName, keyName, defVal, r, 2048, iniFilePath);

            // 取所有字串後, 只取 0 之前的字串
            r = r.Substring(0, r.IndexOf('\0'));

            return r;
        }

        public int GetInt(String secName, String keyName, int defV = 0)
        {
            string defVal = defV.ToString();
            // The default travels as text: with defV 5 and no key, "5" converts back to 5. A
            // stored value that is not a number makes Convert.ToInt32 throw FormatException.
            return Convert.ToInt32(GetKey(secName, keyName, defVal));
        }
        public uint GetDWORD(String secName, String keyName, uint defV = 0)
        {
            string defVal = defV.ToString();
            return Convert.ToUInt32(GetKey(secName, keyName, defVal));
        }
        public bool GetBool(String secName, String keyName, bool defV = false)
        {
            string defVal = (defV) ? "Y" : "N";
            // Only the first character counts, so "yes", "True" and "1" read as true and anything
            // else as false; an empty stored value makes Substring(0, 1) throw.
            string s = GetKey(secName, keyName, defVal).ToUpper().Substring(0, 1);
            return ((s == "Y") || (s == "T") || (s == "1"));
        }

        public byte[] GetHex(String secName, String keyName, string defV = "00")
        {
            string s = GetKey(secName, keyName, defV);
            return exTools.fConvertHexStringToBinary(s);
        }

        public double GetDouble(String secName, String keyName, double defV = 0)
        {
            string defVal = defV.ToString();
            return Convert.ToDouble(GetKey(secName, keyName, defVal));
        }

        public bool WriteKey(String secName, String keyName, String Val)
        {

            if (this.iniFilePath == string.Empty)
            {
                return false;
            }

            // Success is a positive result from the write call.
            return (WinAPI.Kernel.WritePrivateProfileString(secName, keyName, Val, this.iniFilePath) > 0);
        }

        public bool WriteInt(String secName, String keyName, int Val)
        {
            if (this.iniFilePath == string.Empty)
            {
                return false;
            }

            string s = Val.ToString();
            return (WinAPI.Kernel.WritePrivateProfileString(secName, keyName, s, this.iniFilePath) > 0);
        }
        public bool WriteDWORD(String secName, String keyName, uint Val)
        {
            if (this.iniFilePath == string.Empty)
            {
                return false;
            }

            string s = Val.ToString();
            return (WinAPI.Kernel.WritePrivateProfileString(secName, keyName, s, this.iniFilePath) > 0);
        }

        public bool WriteHex(String secName, String keyName, byte[] val)
        {
            // The text from fGetHexString is turned back into bytes by fConvertHexStringToBinary
            // in GetHex.
            string s = exTools.fGetHexString(val, 0, 0);
            return (WinAPI.Kernel.WritePrivateProfileString(secName, keyName, s, this.iniFilePath) > 0);
        }

        public bool WriteDouble(String secName, String keyName, double Val)
        {
            if (this.iniFilePath == string.Empty)
            {
                return false;
            }

            string s = Val.ToString();
            return (WinAPI.Kernel.WritePrivateProfileString(secName, keyName, s, this.iniFilePath) > 0);
        }

        public bool WriteBool(String secName, String keyName, bool Val)
        {
            if (this.iniFilePath == string.Empty)
            {
                return false;
            }

            // Y and N match the letters GetBool accepts.
            string s = (Val) ? "Y" : "N";
            return (WinAPI.Kernel.WritePrivateProfileString(secName, keyName, s, this.iniFilePath) > 0);
        }

        // Private Methods

        private List<string> stringToList(String data)
        {
            // ini API 傳回資料格式
            //      str1 =\0
            //      str2 =\0
            //      str3 =\0\0

            int s = 0;
            // Starting e at -1 makes the first entry begin at index 0.
            int e = -1;
            string tmp = null;
            List<string> strList;

            if (data == null)
            {
                return null;
            }
            // Null or empty input gives null, not an empty list.
            if (data.Length == 0)
            {
                return null;
            }

            strList = new List<string>();

            do
            {
                s = e + 1;
                e = data.IndexOf('\0', s);
                // e equal to s means two NULs in a row, the end of the list. For "ab\0cd\0\0": s
                // 0, e 2 gives "ab"; s 3, e 5 gives "cd"; s 6, e 6 stops. The input must contain
                // that double NUL, otherwise IndexOf returns -1 and Substring throws.
                if (e == s)
                {
                    break;          // 出口處
                }
                tmp = data.Substring(s, e - s);
                strList.Add(tmp);
            } while (true);

            return strList;
        }

        public void Flush()
        {
            // Asks WinAPI.Kernel to flush cached profile data; no path is passed.
            WinAPI.Kernel.WritePrivateProfileFlush();
        }
    }
}
