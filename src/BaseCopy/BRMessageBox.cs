/*
 * Shows a standard Windows Forms message box through a wrapper whose parameters all have defaults,
 * so callers can pass only the text, or nothing at all for an empty box with an OK button.
 */
using System.Windows.Forms;

namespace VALBENO.FileUpdator.BaseCopy
{
    internal static class BRMessageBox
    {
        public static DialogResult Show(string text = null, string caption = null,
            MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1,
            bool displayHelpButton = false)
        {
            return ShowCore(text, caption, buttons, icon, defaultButton, displayHelpButton);
        }

        private static DialogResult ShowCore(string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, bool displayHelpButton)
        {
            // Casting 0 passes no MessageBoxOptions flags.
            return MessageBox.Show(text, caption, buttons, icon, defaultButton,
                (MessageBoxOptions)0, displayHelpButton);
        }
    }
}
