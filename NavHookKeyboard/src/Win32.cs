using System;
using Microsoft.Win32;

namespace RawInput_dll
{
    static class Win32
    {
        /// <summary>
        /// The value under HKEY_LOCAL_MACHINE\keyPath as a string; String.Empty when the key or the
        /// value is missing.
        /// </summary>
        public static String ReadRegistryKey(String keyPath, String valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                object value = (key == null) ? null : key.GetValue(valueName);
                return (value == null) ? String.Empty : value.ToString();
            }
        }
    }
}
