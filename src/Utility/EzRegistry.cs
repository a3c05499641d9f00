using System;
using Microsoft.Win32;

namespace Utility
{
    /// <summary>
    /// Keeps settings under
    /// HKEY_CURRENT_USER\Software\&lt;company&gt;\&lt;app&gt;\&lt;name&gt;\&lt;section&gt;. The
    /// company and app names are lower-cased.
    /// </summary>
    public class EzRegistry
    {
        public Exception lastException;

        public static RegistryKey RegistryCurrentUser = Registry.CurrentUser;
        /// <summary>
        /// Opened writable once per process and shared by every instance, so CreateSubKey can add
        /// the company key beneath it.
        /// </summary>
        public static RegistryKey RegistrySoftware = RegistryCurrentUser.OpenSubKey("Software", true);

        private RegistryKey _Root_RegistryKey = null;
        private RegistryKey _Base_RegistryKey = null;

        public RegistryKey RegBase
        {
            get { return _Base_RegistryKey; }
        }

        public EzRegistry(string CompName, string AppName)
        {
            RegistryKey companyKey = null;
            CompName = CompName.ToLower();
            AppName = AppName.ToLower();
            companyKey = RegistrySoftware.CreateSubKey(CompName);
            _Root_RegistryKey = companyKey.CreateSubKey(AppName);
            // Flush is called so the new company and app keys are committed right after creation.
            companyKey.Flush();
            companyKey.Close();
        }

        /// <summary>
        /// Only the root and base keys are closed. Section keys opened by GetSubRegKey on each call
        /// are not closed here.
        /// </summary>
        ~EzRegistry()
        {
            if (_Root_RegistryKey != null)
                _Root_RegistryKey.Close();
            if (_Base_RegistryKey != null)
                _Base_RegistryKey.Close();
        }

        public void Flush()
        {
            // Open must have succeeded first, or _Base_RegistryKey is null and this throws.
            _Base_RegistryKey.Flush();
        }


        /// <summary>
        /// 取得某個區域 Key
        /// 1. 未來也可能建立區段
        /// </summary>
        /// <param name="secName"></param>
        /// <returns></returns>
        private RegistryKey GetSubRegKey( string secName )
        {
            // CreateSubKey opens the section, or creates it if missing, so reading a missing
            // section leaves an empty key behind.
            return _Base_RegistryKey.CreateSubKey(secName);
        }

        public bool Open( string name )
        {
            try
            {
                // Open must run before any read or write, because every accessor goes through
                // _Base_RegistryKey.
                _Base_RegistryKey = _Root_RegistryKey.CreateSubKey(name);
                _Root_RegistryKey.Flush();
            }
            catch (Exception ex)
            {
                lastException = ex;
                return false;
            }
            return true;
        }

        private bool SetKeyItem(string name, object data, RegistryKey myKey)
        {
            // Value names are lower-cased when written and when read (ReadKeyItem), so lookups
            // match where the registry compares names by case too, as Mono's does.
            name = name.ToLower();
            try
            {
                // The registry kind follows the runtime type. int and bool become strings or
                // DWORDs as SetValue decides, uint and double become strings, which GetDWORD and
                // GetDouble convert back.
                myKey.SetValue(name, data);
            }
            catch (Exception ex)
            {
                lastException = ex;
                return false;
            }

            return true;
        }

        private object ReadKeyItem(string name, object defV, RegistryKey myKey)
        {
            object value = null;
            name = name.ToLower();
            try
            {
                value = myKey.GetValue(name, defV);
            }
            catch (Exception ex)
            {
                lastException = ex;
                // On failure the default is returned, as for a missing value.
                return defV;
            }
            return value;
        }

        // 寫入

        public bool WriteBool(String secName, String keyName, bool data)
        {
            return SetKeyItem(keyName, data, GetSubRegKey(secName));
        }

        public bool WriteKey(String secName, String keyName, object data)
        {
            return SetKeyItem(keyName, data, GetSubRegKey(secName));
        }

        public bool WriteString(String secName, String keyName, string data)
        {
            return SetKeyItem(keyName, data, GetSubRegKey(secName));
        }

        public bool WriteInt(String secName, String keyName, int data)
        {
            return SetKeyItem(keyName, data, GetSubRegKey(secName));
        }

        public bool WriteDWORD(String secName, String keyName, uint data)
        {
            return SetKeyItem(keyName, data, GetSubRegKey(secName));
        }

        public bool WriteDouble(String secName, String keyName, double data)
        {
            return SetKeyItem(keyName, data, GetSubRegKey(secName));
        }

        public bool WriteHex(String secName, String keyName, byte[] data)
        {
            string s = exTools.fGetHexString(data, 0, 0);
            return SetKeyItem(keyName, s, GetSubRegKey(secName));
        }

        // 讀取

        public bool GetBool(String secName, String keyName, bool defV = false)
        {
            // Convert.ToBoolean accepts both a bool default and a stored "True" or "False" string.
            return Convert.ToBoolean(ReadKeyItem(keyName, defV, GetSubRegKey(secName)));
        }

        public object GetKey(String secName, String keyName, object defV = null)
        {
            return ReadKeyItem(keyName, defV, GetSubRegKey(secName));
        }

        public string GetString(String secName, String keyName, string defV = "")
        {
            return (string)ReadKeyItem(keyName, defV, GetSubRegKey(secName));
        }

        public int GetInt(String secName, String keyName, int defV = 0)
        {
            // This unboxing cast needs a boxed int. A REG_SZ value throws.
            return (int)(ReadKeyItem(keyName, defV, GetSubRegKey(secName)));
        }

        public UInt32 GetDWORD(String secName, String keyName, uint defV = 0)
        {
            // WriteDWORD's uint is stored as a string, so it is converted back, not unboxed.
            return Convert.ToUInt32(ReadKeyItem(keyName, defV, GetSubRegKey(secName)));
        }

        public double GetDouble(String secName, String keyName, double defV = 0)
        {
            // WriteDouble's double is stored as a string, so it is converted back, not unboxed.
            return Convert.ToDouble(ReadKeyItem(keyName, defV, GetSubRegKey(secName)));
        }

        public byte[] GetHex(String secName, String keyName, string defV = "0000")
        {
            string s = GetString(secName, keyName, defV);
            return exTools.fConvertHexStringToBinary(s);
        }

        public string[] GetAllKeyNames(String secName)
        {
            // The keys written by the Write methods are the section's value names.
            return GetSubRegKey(secName).GetValueNames();
        }

        public string[] GetAllSectionNames()
        {
            return _Base_RegistryKey.GetSubKeyNames();
        }


    }  // EzRegistry class end
}
