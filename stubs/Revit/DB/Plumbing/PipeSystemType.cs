// Stand-in for the Revit API (Autodesk.Revit.DB.Plumbing.PipeSystemType), which only Revit itself
// provides: the system classifications of pipe connectors that the project names.
namespace Autodesk.Revit.DB.Plumbing
{
    public enum PipeSystemType
    {
        UndefinedSystemType,
        SupplyHydronic,
        ReturnHydronic,
        Sanitary
    }
}
