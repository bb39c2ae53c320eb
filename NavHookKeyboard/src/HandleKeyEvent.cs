/*
 * Gathers keyboard text into a buffer and forwards it, inside a barcode structure, as a copy-data
 * message to the window whose title was given to the constructor. Two timers work on the shared
 * buffer: the 1000 ms reset timer discards it, and the 250 ms auto-send timer sends any non-empty
 * buffer and then resets. Both timers start disabled, so code that fills m_KeyboardEvent must
 * enable them.
 */
using System;
using RawInput_dll;

namespace NavHookKeyboard
{
    class HandleKeyEvent
    {
        public UserDevcieInfo m_UserDeviceInfo;
        public System.Timers.Timer mTimerReset;
        public System.Timers.Timer mTimerAutoSend;

        public MessageHelper.BarCodeInfo m_BarCodeInfo;
        public bool m_IsShiftPress = false;
        public bool m_IsShiftPress_KeyUp = false;
        /// <summary>
        /// Collected text; an empty string means there is nothing to send.
        /// </summary>
        public string m_KeyboardEvent = "";

        private String mTargetTitle = "";

        public HandleKeyEvent(String sTargetTitle)
        {
            m_UserDeviceInfo = new UserDevcieInfo();
            
            mTargetTitle = sTargetTitle;
            mTimerReset = new System.Timers.Timer();
            mTimerReset.Enabled = false;
            mTimerReset.Interval = 1000;
            mTimerReset.Elapsed += new System.Timers.ElapsedEventHandler(ResetCode);

            mTimerAutoSend = new System.Timers.Timer();
            mTimerAutoSend.Enabled = false;
            mTimerAutoSend.Interval = 250;
            mTimerAutoSend.Elapsed += new System.Timers.ElapsedEventHandler(SendKeyboardMsg);

         }

        /// <summary>
        /// Clears the buffer and shift flag and disables both timers, so neither fires again until
        /// re-enabled; m_IsShiftPress_KeyUp is left unchanged.
        /// </summary>
        private void ResetCode(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_KeyboardEvent = "";
            mTimerReset.Enabled = false;
            mTimerAutoSend.Enabled = false;
            m_IsShiftPress = false;

        }

        public void SendKeyboardMsg(object sender, System.Timers.ElapsedEventArgs e)
        {
            // An empty buffer, for example after a reset, sends nothing.
            if(m_KeyboardEvent.Length == 0)
            {
                return;
            }

            MessageHelper msgHelper = new MessageHelper();
            int windowId = msgHelper.getWindowId(null, mTargetTitle);
            // The buffered text is placed in the barcode structure before sending.
            m_BarCodeInfo.BarCode = m_KeyboardEvent;
            msgHelper.sendWindowsStructMessage(windowId, 0x560, m_BarCodeInfo, MessageHelper.MSG_TYPE.COPY_DATA);
            // Resetting after the send clears the buffer and stops the timers, so the same text is
            // not sent twice.
            ResetCode(null, null);
        }

       

    }
}
