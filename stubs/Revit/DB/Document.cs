// Stand-in for the Revit API (Autodesk.Revit.DB.Document), which only Revit itself provides: the
// open model. The geometry helpers only pass it along, so it holds nothing yet.
namespace Autodesk.Revit.DB
{
    public class Document
    {
    }
}
