/*
 * Tests for NavHookKeyboard. They start the built program with redirected input and read what it
 * writes to a window file, feed keys straight to HandleKeyEvent, and check how MultiLanguage picks
 * its language file from softinfo.irt, then the registry, then English. Every test gets a fresh
 * temporary folder, which the STUB_C_DRIVE and STUB_WINDOWS variables point to. The registry key
 * is deleted after each test. Tests run one at a time because they share environment variables,
 * the registry and MultiLanguage's static state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using NavHookKeyboard;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class NavHookKeyboardTests : IDisposable
    {
        /// <summary>
        /// Trimming and re-adding the slash leaves exactly one, so file names can simply be
        /// appended.
        /// </summary>
        static readonly string Here = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly string window;

        static NavHookKeyboardTests()
        {
            // Mono keeps HKEY_LOCAL_MACHINE in this folder: the tests' registry starts empty.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
        }

        public NavHookKeyboardTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "c", "navusers"));
            Directory.CreateDirectory(Path.Combine(root, "windows"));
            window = Path.Combine(root, "windows", "Nav");
            // The window file starts empty, so assertions can compare its whole content.
            File.WriteAllText(window, "");
            // A child process started without the shell inherits these variables.
            Environment.SetEnvironmentVariable("STUB_C_DRIVE", Path.Combine(root, "c"));
            Environment.SetEnvironmentVariable("STUB_WINDOWS", Path.Combine(root, "windows"));
        }

        public void Dispose()
        {
            // Passing false avoids an exception when a test never created the key.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\NavHookKeyboard", false);
            Directory.Delete(root, true);
        }

        void WriteSoftinfo(string text)
        {
            File.WriteAllText(Path.Combine(root, "c", "navusers", "softinfo.irt"), text);
        }

        static string ChosenFile()
        {
            // This reads a private static field by reflection, so renaming that field breaks every
            // language test here.
            return (string)typeof(MultiLanguage).GetField("m_MultiLanguagePath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void StartShowsTheStatusLineAndRelaysTheScansItReads()
        {
            // The argument Nav names the window, which matches the file created in the
            // constructor.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Here + "NavHookKeyboard.exe\" Nav");
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.WorkingDirectory = Here;
            using (Process program = Process.Start(start))
            {
                program.StandardInput.Write("0012345\n");
                program.StandardInput.Flush();
                // The pause lets the first scan be relayed on its own before the second arrives.
                // Closing input must then end the program within the timeout.
                Thread.Sleep(1500);
                program.StandardInput.Write("9876\n");
                program.StandardInput.Close();
                Assert.True(program.WaitForExit(20000));
                Assert.Equal("Waiting for scans for the window Nav", program.StandardOutput.ReadLine());
            }
            // Each scan becomes one line, 0x560 followed by the digits.
            Assert.Equal("0x560 0012345\n0x560 9876\n", File.ReadAllText(window));
        }

        [Fact]
        public void AScanIsSentOnceAfterTheKeysStopAndAnEmptyBufferSendsNothing()
        {
            HandleKeyEvent keyEvent = new HandleKeyEvent("Nav");
            // The carriage return and line feed are fed as keys too, yet the expected line holds
            // only the digits.
            foreach (char key in "0012345\r\n")
            {
                Program.FeedKey(keyEvent, key);
            }
            Thread.Sleep(1500);
            Assert.Equal("0x560 0012345\n", File.ReadAllText(window));
            // Sending the scan also empties the buffer.
            Assert.Equal("", keyEvent.m_KeyboardEvent);

            keyEvent.SendKeyboardMsg(null, null);
            Assert.Equal("0x560 0012345\n", File.ReadAllText(window));
        }

        [Theory]
        [InlineData("2", "Uicode_chi.bin")]
        [InlineData("3", "Uicode_eng.bin")]
        public void TheLanguageAndCommonPathComeFromSoftinfoIrt(string language, string file)
        {
            // The second section differs in case and has spaces around the equals sign. Its value
            // 2 or 3 still wins over the registry's 1.
            WriteSoftinfo("[SOFTWARE\\NavHookKeyboard\\BootSetting]\r\nLanguage = " + language + "\r\n[software\\navhookkeyboard]\r\ncommonpath=D:\\Nav\\\r\n");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\NavHookKeyboard\BootSetting").SetValue("Language", "1");

            MultiLanguage.SetLanguageSetting("Language", "CommonPath");
            Assert.Equal("D:\\Nav\\language\\" + file, ChosenFile());
        }

        [Fact]
        public void WithoutSoftinfoIrtEntriesTheRegistryIsRead()
        {
            // The file has the section but not the wanted entries, so Language 2 and E:\Nav\ come
            // from the registry.
            WriteSoftinfo("[SOFTWARE\\NavHookKeyboard]\r\nOther=1\r\n");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\NavHookKeyboard\BootSetting").SetValue("Language", "2");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\NavHookKeyboard").SetValue("CommonPath", "E:\\Nav\\");

            MultiLanguage.SetLanguageSetting("Language", "CommonPath");
            Assert.Equal("E:\\Nav\\language\\Uicode_chi.bin", ChosenFile());
        }

        [Fact]
        public void NoLanguageSettingMeansEnglish()
        {
            MultiLanguage.SetLanguageSetting("Language", "CommonPath");
            // With neither source, the path stays relative and English is used.
            Assert.Equal("language\\Uicode_eng.bin", ChosenFile());
        }

        [Fact]
        public void GetMultiLanguageTranslatesFromTheChosenFileOrGivesTheTextBack()
        {
            // The common path is the build folder, so the real Chinese file there is read, with
            // bare line feeds.
            WriteSoftinfo("[SOFTWARE\\NavHookKeyboard\\BootSetting]\nLanguage=2\n[SOFTWARE\\NavHookKeyboard]\nCommonPath=" + Here + "\n");

            MultiLanguage.SetLanguageSetting("Language", "CommonPath");
            Assert.Equal("等待掃描，目標視窗", MultiLanguage.GetMultiLanguage("Status", "Waiting for scans for the window"));
            Assert.Equal("No such text", MultiLanguage.GetMultiLanguage("Status", "No such text"));
        }
    }
}
