/*
 * Shows a message with a caption and WinForms buttons, OK by default.
 */
using System.Windows.Forms;

namespace DraneZo.QualeRia.Service.DialogService;

public interface IMessageDialogService
{
    void Show(string message, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK);
}
