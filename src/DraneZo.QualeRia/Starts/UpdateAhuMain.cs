/*
 * Updates a placed air handling unit by running the external program on its source file and then
 * reloading families from that file. The checks run in this order: project document, program
 * installed, element picked. The picked element must be a family instance whose instance or type
 * has the file path parameter; otherwise the command ends with Failed. One progress window covers
 * both the wait for the program and the reload.
 */
using System;
using System.IO;
using Ac.Mui;
using DraneZo.ProgressBar;
using DraneZo.QualeRia.Menu;
using DraneZo.QualeRia.Service.ApplicationService;
using DraneZo.QualeRia.Service.DataService;
using DraneZo.QualeRia.Service.DialogService;
using DraneZo.QualeRia.Service.MapperService;
using DraneZo.QualeRia.Utilities;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace DraneZo.QualeRia.Starts;

internal class UpdateAhuMain
{
    /// <summary>
    /// Refreshes one placed unit. The program is asked to update the file in the unit's "ZalneVex
    /// File Path" parameter, then families are reloaded from that file. Family documents and a
    /// missing program return Cancelled before anything is picked.
    /// </summary>
    internal static Result UpdateAhu(UIApplication uiApp)
    {
        // This starts as Failed, so every path after the pick that does not reach a successful
        // reload returns Failed.
        var result = Result.Failed;
        IImporterApplicationService appService = new ImporterApplicationService(CreateMenu.GetImporterRootName());
        var dataService = ImporterFileDataService.Service;
        IMessageDialogService msgDialogService = new MessageDialogService();
        var doc = uiApp.ActiveUIDocument.Document;
        if (doc.IsFamilyDocument)
        {
            msgDialogService.Show(string.Format(Localization.GetString("messageUpdateNotAllowed"), Environment.NewLine), Localization.GetString("titleNotAllowed"));
            return Result.Cancelled;
        }
        if (!appService.IsZalnevexInstalled)
        {
            msgDialogService.Show(
                string.Format(Localization.GetString("messageImporterNotFound"), CreateMenu.GetImporterFullName()),
                Localization.GetString("titleNotFound"));

            return Result.Cancelled;
        }

        Autodesk.Revit.DB.Reference reference = null;
        try
        {
            reference = uiApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element, "Select AHU instance.");
        }
        catch
        {
            return Result.Cancelled;
        }

        if (doc.GetElement(reference.ElementId) is FamilyInstance ahuInstance)
        {
            var filePathParam = ahuInstance.GetParameter_InstanceOrType(AhuFamilyParameterNames.ZalnevexFilePath);
            if (filePathParam != null)
            {
                Progress.Show(Localization.GetString("titleWaiting"), true);
                Progress.SetStatus(string.Format(Localization.GetString("messageWaitingForImporter"), CreateMenu.GetMainButtonName()));
                Progress.HideCancelButton();

                // The command, the current Windows user name and the stored file path are passed
                // as quoted command-line arguments.
                var isStarted = appService.Start(true, "-rvcmd=\"update\"", "-rvvmclientname=\"" + Environment.UserName + "\"", "-rvvmfilename=\"" + filePathParam.AsString() + "\"");

                Progress.SetTitle(Localization.GetString("titleUpdating"));
                Progress.SetStatus(Localization.GetString("messageUpdatingAHUFamilies"));
                Progress.BringToFront();

                // The reload happens only when the program started and a file exists at the stored
                // path afterwards.
                if (isStarted && File.Exists(filePathParam.AsString()))
                {
                    var ahus = dataService.GetData(filePathParam.AsString());
                    if (ahus != null)
                    {
                        // Succeeded is set once every unit has been loaded, whatever each
                        // LoadAhuFamily call returns.
                        ahus.ForEach(ahu => ahu.LoadAhuFamily(uiApp, filePathParam.AsString()));
                        result = Result.Succeeded;
                    }
                }
            }
        }

        // The progress window is hidden on every path that follows the pick, including paths where
        // it was never shown.
        Progress.Hide(true);
        return result;
    }
}
