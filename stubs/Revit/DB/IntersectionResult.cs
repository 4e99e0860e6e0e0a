// Stand-in for the Revit API (Autodesk.Revit.DB.IntersectionResult), which only Revit itself
// provides: what a projection onto geometry gives back.
namespace Autodesk.Revit.DB
{
    public class IntersectionResult
    {
        internal IntersectionResult(XYZ point, double distance)
        {
            XYZPoint = point;
            Distance = distance;
        }

        public XYZ XYZPoint { get; }
        public double Distance { get; }
    }
}
