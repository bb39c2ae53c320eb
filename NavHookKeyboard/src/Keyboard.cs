namespace Keyboard
{
    /// <summary>
    /// The program's registry key paths under HKEY_LOCAL_MACHINE, which are also the section names
    /// of c:\navusers\softinfo.irt.
    /// </summary>
    class Keyboard
    {
        public const string REG_APP_PATH = @"SOFTWARE\NavHookKeyboard";
        public const string REG_APP_PATH_BOOTSETTING = @"SOFTWARE\NavHookKeyboard\BootSetting";
    }
}
