// Stand-in for the Revit API (Autodesk.Revit.DB.BuiltInCategory), which only Revit itself
// provides: the built-in categories that the project names.
namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory
    {
        OST_Views
    }
}
