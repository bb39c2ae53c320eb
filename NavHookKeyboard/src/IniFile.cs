using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Keyboard
{
    /// <summary>
    /// Reads the values of an INI file through kernel32.
    /// </summary>
    class IniFile
    {
        private String m_Path;

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public IniFile(String path)
        {
            m_Path = path;
        }

        /// <summary>
        /// The value of key in section; String.Empty when the file, the section or the key is missing.
        /// </summary>
        public String IniReadValue(String section, String key)
        {
            StringBuilder value = new StringBuilder(0x0800);
            GetPrivateProfileString(section, key, "", value, 0x0800, m_Path);
            return value.ToString();
        }
    }
}
