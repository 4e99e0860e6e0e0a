/*
 * Dialog contracts returning a WinForms DialogResult; the file variant adds a filter argument and
 * a Path property.
 */
using System.Windows.Forms;

namespace DraneZo.QualeRia.Service.DialogService;

public interface IDialogService
{
    DialogResult Show();
}

public interface IFileDialogService : IDialogService
{
    string Path { get; set; }
    DialogResult Show(string filter);
}
