/*
 * Imports air handling units from a file the user picks into the active Revit document. After the
 * file dialog, the data service reads the file into a list of units while a progress window is
 * shown. In a family document only the first unit is loaded onto the open template. In a project
 * every unit is loaded as a family and the count is reported. When exactly one family came in, its
 * first type is offered for placement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using DraneZo.ProgressBar;
using DraneZo.QualeRia.Service.ApplicationService;
using DraneZo.QualeRia.Service.DataService;
using DraneZo.QualeRia.Service.DialogService;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DraneZo.QualeRia.Starts;

internal class InsertAhuFromFileMain
{
    internal static Result InsertAhuFromFile(UIApplication uiApp)
    {
        var doc = uiApp.ActiveUIDocument.Document;
        var dataService = ImporterFileDataService.Service;
        var fileDialogService = new FileDialogService(new DirectoryProviderFactory().Construct());
        IMessageDialogService messageDialogService = new MessageDialogService();

        // Cancelling the dialog returns before any progress window is shown.
        if (fileDialogService.Show("(*.rv5)|*.rv5| All files (*.*)|*.*") == System.Windows.Forms.DialogResult.Cancel)
        {
            return Result.Cancelled;
        }

        Progress.Show(Localization.GetString("titleLoading"), true);
        Progress.SetStatus(Localization.GetString("messageLoadingAHUFamilies"));

        var ahus = dataService.GetData(fileDialogService.Path);

        // A null result and an empty list both count as a failed read.
        if (ahus == null || ahus.Count == 0)
        {
            Progress.Hide(true);
            messageDialogService.Show(string.Format(Localization.GetString("messageFailedLoadingAhuFamily"), Environment.NewLine), Localization.GetString("titleFailedLoadingAhuFamily"));
            return Result.Failed;
        }

        if (doc.IsFamilyDocument)
        {
            var ahu = ahus.First();
            ahu.LoadAhuFamilyOnTemplate(uiApp, fileDialogService.Path);
            Progress.Hide(true);
        }
        else
        {
            var ahuFamilies = new List<Family>();
            ahus.ForEach(ahu => ahuFamilies.Add(ahu.LoadAhuFamily(uiApp, fileDialogService.Path)));
            Progress.Hide(true);

            FamilySymbol loadedAhuSymbol = null;
            // One family that failed to load makes the whole command fail, and no message is shown
            // to the user.
            if (ahuFamilies == null || ahuFamilies.Count == 0 || ahuFamilies.Any(f => f == null))
            {
                return Result.Failed;
            }

            var ahuCount = ahuFamilies.Count(ahu => ahu != null);
            messageDialogService.Show(string.Format(Localization.GetString("messageSuccessfullyLoaded"), ahuCount), Localization.GetString("titleSuccessfullyLoaded"));
            // With two or more families nothing is placed; the user only sees the success message.
            if (ahuFamilies.Count == 1)
            {
                loadedAhuSymbol = doc.GetElement(ahuFamilies.First().GetFamilySymbolIds().FirstOrDefault()) as FamilySymbol;
            }

            if (loadedAhuSymbol != null)
            {
                // The placement request runs after this command returns and lets the user click to
                // place the type.
                uiApp.ActiveUIDocument.PostRequestForElementTypePlacement(loadedAhuSymbol);
            }
        }

        return Result.Succeeded;
    }
}
