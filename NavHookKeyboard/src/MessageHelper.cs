using System;
using System.Runtime.InteropServices;

namespace RawInput_dll
{
    /// <summary>
    /// Finds a window by its title and sends it a struct as WM_COPYDATA through user32.
    /// </summary>
    class MessageHelper
    {
        public enum MSG_TYPE
        {
            COPY_DATA = 0x4A,   // WM_COPYDATA
        }

        /// <summary>
        /// The scanned code as the receiving window reads it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct BarCodeInfo
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string BarCode;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);

        /// <summary>
        /// The handle of the window with that class and title; 0 when there is none.
        /// </summary>
        public int getWindowId(String className, String windowTitle)
        {
            return FindWindow(className, windowTitle);
        }

        /// <summary>
        /// Sends info's bytes to the window, with number as the message's dwData.
        /// </summary>
        public int sendWindowsStructMessage(int windowId, int number, BarCodeInfo info, MSG_TYPE msgType)
        {
            int size = Marshal.SizeOf(info);
            IntPtr data = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(info, data, false);
                COPYDATASTRUCT copyData = new COPYDATASTRUCT();
                copyData.dwData = (IntPtr)number;
                copyData.cbData = size;
                copyData.lpData = data;
                return SendMessage(windowId, (int)msgType, 0, ref copyData);
            }
            finally
            {
                Marshal.FreeHGlobal(data);
            }
        }
    }
}
