/*
 * Shows a modal Windows Forms message box and ignores which button the user pressed.
 */
using System.Windows.Forms;

namespace DraneZo.QualeRia.Service.DialogService
{
    public class MessageDialogService : IMessageDialogService
    {
        public void Show(string message, string caption, MessageBoxButtons buttons)
        {
            MessageBox.Show(message, caption, buttons);
        }
    }
}
