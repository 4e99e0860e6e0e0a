using Autodesk.Revit.DB;

namespace DraneZo.Geometry;

public static class AngleUtils
{
    /// <summary>The smaller angle between the two vectors, from 0 to pi.</summary>
    public static double GetMinAngle(XYZ vector1, XYZ vector2)
    {
        return vector1.AngleTo(vector2);
    }
}
