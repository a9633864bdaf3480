/*
 * A TextBox that reports Enter and Escape key-down messages as already handled, so they go no
 * further through WinForms key preprocessing.
 */
using System;

using System.Windows.Forms;

using Microsoft.Win32;

namespace UtilityLib
{
    /// <summary>
    /// This class extends the WinForms TextBox to swallow Enter and Escape
    /// key down messages
    /// </summary>
    public class KeyTextBox : TextBox
    {
        /// <summary>
        /// checks messages for keydown
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            bool bRetVal = false;
            IntPtr hWndEnterKey = new IntPtr(m_nEnterMsg);
            IntPtr hWndEscKey = new IntPtr(m_nEscMsg);

            if (msg.Msg == m_nSystemMsg)
            {
                if (msg.WParam == hWndEnterKey)  // if it's an enter key, return true
                {
                    bRetVal = true;
                }
                else if (msg.WParam == hWndEscKey) // if it's an escape key, return true
                {
                    bRetVal = true;
                }
            }

            // Returning true ends preprocessing for the message; base.PreProcessMessage runs only
            // for other messages and keys. The constants are WM_KEYDOWN and the Enter and Escape
            // virtual-key codes, matched against WParam.
            return bRetVal || base.PreProcessMessage(ref msg);
        }

        private const int m_nSystemMsg = 0x0100;
        private const int m_nEnterMsg = 0x000D;
        private const int m_nEscMsg = 0x001B;
    }
}
