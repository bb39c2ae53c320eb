using System;

namespace NavHookKeyboard
{
    /// <summary>
    /// Console start: relays each code read from standard input, which stands in for the scanner,
    /// to the window whose title is the first argument.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: NavHookKeyboard.exe \"<target window title>\"");
                return 2;
            }
            MultiLanguage.SetLanguageSetting("Language", "CommonPath");
            Console.WriteLine(MultiLanguage.GetMultiLanguage("Status", "Waiting for scans for the window") + " " + args[0]);

            HandleKeyEvent keyEvent = new HandleKeyEvent(args[0]);
            int key;
            while ((key = Console.In.Read()) != -1)
            {
                FeedKey(keyEvent, (char)key);
            }
            // A scan still buffered when the input ends is sent before the program exits.
            keyEvent.mTimerAutoSend.Enabled = false;
            keyEvent.SendKeyboardMsg(null, null);
            return 0;
        }

        /// <summary>
        /// Buffers one key of a scan and restarts the auto-send timer; line ends are not part of a code.
        /// </summary>
        public static void FeedKey(HandleKeyEvent keyEvent, char key)
        {
            if (key == '\r' || key == '\n')
            {
                return;
            }
            keyEvent.m_KeyboardEvent += key;
            keyEvent.mTimerAutoSend.Stop();
            keyEvent.mTimerAutoSend.Start();
            keyEvent.mTimerReset.Enabled = true;
        }
    }
}
