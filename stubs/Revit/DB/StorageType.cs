// Stand-in for the Revit API (Autodesk.Revit.DB.StorageType), which only Revit itself provides:
// how a parameter stores its value; None, the default, stores none.
namespace Autodesk.Revit.DB
{
    public enum StorageType
    {
        None,
        Integer,
        Double,
        String,
        ElementId
    }
}
