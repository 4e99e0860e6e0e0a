// Stand-in for the Revit API (Autodesk.Revit.DB.ElementSet), which only Revit itself provides: the
// elements a failed command would point the user to.
namespace Autodesk.Revit.DB
{
    public class ElementSet
    {
    }
}
