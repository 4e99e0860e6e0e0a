using Autodesk.Revit.DB;

namespace DraneZo.Geometry;

public static class PlaneUtils
{
    /// <summary>The plane through origin whose normal is direction.</summary>
    public static Plane NewPlane(XYZ direction, XYZ origin)
    {
        return Plane.CreateByNormalAndOrigin(direction, origin);
    }
}
