// Stand-in for the Revit API (Autodesk.Revit.UI), which only Revit itself provides: what an
// add-in's application class implements, and the result Revit reads back from it.
namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Cancelled = 1,
        Succeeded = 0,
        Failed = -1
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }
}
