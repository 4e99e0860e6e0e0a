/*
 * Revit external application entry point: on startup it sets the localization language from the
 * installed package, flags the menu as built during Revit startup, then builds the ribbon;
 * shutdown only reports success.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using DraneZo.QualeRia.Menu;
using System.IO;

namespace DraneZo.QualeRia.Applications;

[Transaction(TransactionMode.Manual), Regeneration(RegenerationOption.Manual)]
internal class StartUp : IExternalApplication
{
    #region IExternalApplication Members

    public Result OnShutdown(UIControlledApplication application)
    {
        return Result.Succeeded;
    }

    public Result OnStartup(UIControlledApplication application)
    {
        Ac.Mui.Localization.Language = CurrentPackage.InstalledPackage.Language;
        CreateMenu.InitializedFromRevitStartUp = true;
        CreateMenu.Create(application);

        return Result.Succeeded;
    }

    #endregion
}
