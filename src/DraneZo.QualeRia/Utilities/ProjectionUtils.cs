/*
 * Projects a point onto a face and returns the projected point, or null when Project gives no
 * result; exceptions, such as one from a null face, pass to the caller.
 */
using Autodesk.Revit.DB;

namespace DraneZo.QualeRia.Utilities
{
    public static class ProjectionUtils
    {
        public static XYZ GetPointProjected(Autodesk.Revit.DB.Face face, Autodesk.Revit.DB.XYZ point)
        {
            IntersectionResult intersectionResult = face.Project(point);
            if (intersectionResult != null && intersectionResult.XYZPoint != null)
            {
                return intersectionResult.XYZPoint;
            }
            return null;
        }
    }
}
