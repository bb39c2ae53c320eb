/*
 * Builds the path of a language string file from stored settings and looks up translated strings
 * in it, returning the original text when there is no translation. SetLanguageSetting reads a
 * language number and a base folder, each first from a fixed INI file and then from the registry
 * when the INI lacks the key, and stores the combined path in a static field. GetMultiLanguage
 * reads from that path, so SetLanguageSetting must run before it.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using RawInput_dll;
using Keyboard;

namespace NavHookKeyboard
{
    class MultiLanguage
    {
        const int CMX_LANG_ENGLISH      = 1;
        const int CMX_LANG_CHINESE_T    = 2;
        const int CMX_LANG_SPANISH      = 3;
        const int CMX_LANG_GERMANY      = 4;
        const int CMX_LANG_FRENCH       = 5;
        const int CMX_LANG_RUSSIAN      = 6;
        const int CMX_LANG_JAPANESE     = 7;
        const int CMX_LANG_PORTUGUESE   = 8;
        const int CMX_LANG_ITALIAN      = 9;
        const int CMX_LANG_CHINESE_S    = 10;
        const int CMX_LANG_CZECH        = 11;
        const int CMX_LANG_SLOVENIAN    = 12;
        const int CMX_LANG_VIETNAMESE   = 13;
        const int CMX_LANG_HUNGARIAN    = 14;
        const int CMX_LANG_TURKEY       = 15;
        const int CMX_LANG_ARABIC       = 16;
        const int CMX_LANG_IRAN         = 17;
        const int CMX_LANG_BANGLA       = 18;
        const int CMX_LANG_DENMARK      = 19;

        /// <summary>
        /// Set by SetLanguageSetting and null until then.
        /// </summary>
        static private string m_MultiLanguagePath;


        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public static void SetLanguageSetting(String RegLanguage, String CommonPath)
        {
            //////////////////////////////////
            //Get Language
            String sValue;
            // Values longer than this buffer are cut off by GetPrivateProfileString.
            StringBuilder lpReturnString = new StringBuilder(0x0800);
            GetPrivateProfileString(Keyboard.Keyboard.REG_APP_PATH_BOOTSETTING, RegLanguage, "no_e3_1", lpReturnString, 0x0800, "c:\\navusers\\softinfo.irt");
            sValue = lpReturnString.ToString();

            // The default text comes back only when the INI key is missing, so it marks the case
            // that falls back to the registry.
            if (sValue.Equals("no_e3_1"))
            {
                sValue = Win32.ReadRegistryKey(Keyboard.Keyboard.REG_APP_PATH_BOOTSETTING, RegLanguage);
            }

            int nLanguageType;
            // An empty value means English; any other value must be numeric or Convert.ToInt32
            // throws.
            if (String.Empty == sValue)
            {
                nLanguageType = CMX_LANG_ENGLISH;
            }
            else
            {
                nLanguageType = Convert.ToInt32(sValue);
            }

            ////////////////////////////////////
            //Assemble
            lpReturnString.Clear();
            GetPrivateProfileString(Keyboard.Keyboard.REG_APP_PATH, CommonPath, "no_e3_1", lpReturnString, 0x0800, "c:\\navusers\\softinfo.irt");
            sValue = lpReturnString.ToString();

            if (sValue.Equals("no_e3_1"))
            {
                sValue = Win32.ReadRegistryKey(Keyboard.Keyboard.REG_APP_PATH, CommonPath);
            }

            // The base folder is used as is, so it needs a trailing backslash: "D:\App\" gives
            // "D:\App\language\".
            m_MultiLanguagePath = sValue + "language\\";

            String sFileName = "Uicode_eng.bin";
            // Only traditional Chinese (2) picks another file; every other number, including
            // unknown ones, uses the English file.
            if (nLanguageType == CMX_LANG_CHINESE_T)
            {
                sFileName = "Uicode_chi.bin";
            }

            m_MultiLanguagePath += sFileName;
        }

        public static String GetMultiLanguage(String section, String orgString)
        {
            Keyboard.IniFile IniLanguage = new Keyboard.IniFile(m_MultiLanguagePath);
            String multiString = IniLanguage.IniReadValue(section, orgString);
            // An empty result falls back to orgString, so untranslated entries show their lookup
            // text.
            if (multiString == String.Empty)
            {
                multiString = orgString;
            }
            return multiString;
        }
    }
}
