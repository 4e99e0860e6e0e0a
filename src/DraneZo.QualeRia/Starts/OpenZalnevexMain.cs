/*
 * Opens the importer dialog, provided the external program is installed. The installation check
 * runs first; when it fails, the user is shown the program's full name and Failed is returned.
 * Otherwise a modal InsertAhuView is shown, and Succeeded is returned once it closes, whatever the
 * user did inside it.
 */
using Ac.Mui;
using Ac.Products.Licence;
using DraneZo.ProgressBar;
using DraneZo.QualeRia.Menu;
using DraneZo.QualeRia.Model;
using DraneZo.QualeRia.Service.ApplicationService;
using DraneZo.QualeRia.Service.DataService;
using DraneZo.QualeRia.Service.DialogService;
using DraneZo.QualeRia.Service.ParameterService;
using DraneZo.QualeRia.UI.ViewModel;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace DraneZo.QualeRia.Starts;

internal static class OpenZalnevexMain
{
    internal static Result OpenImporter(UIApplication uiApp)
    {
        IImporterApplicationService appService = new ImporterApplicationService(CreateMenu.GetImporterRootName());
        IMessageDialogService messageDialogService = new MessageDialogService();
        if (!appService.IsZalnevexInstalled)
        {
            messageDialogService.Show(
                string.Format(Localization.GetString("messageImporterNotFound"), CreateMenu.GetImporterFullName()),
                Localization.GetString("titleNotFound"));

            return Result.Failed;
        }

        // The view model gets its own application service instance rather than appService.
        var view = new UI.View.InsertAhuView(new InsertAhuViewModel(new ImporterApplicationService(CreateMenu.GetImporterRootName())));
        view.ShowDialog();

        return Result.Succeeded;
    }
}
