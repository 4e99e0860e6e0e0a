// Stand-in for the Revit API (Autodesk.Revit.DB.Mechanical.DuctSystemType), which only Revit
// itself provides: the system classifications of duct connectors that the project names.
namespace Autodesk.Revit.DB.Mechanical
{
    public enum DuctSystemType
    {
        UndefinedSystemType,
        SupplyAir,
        ReturnAir,
        ExhaustAir
    }
}
