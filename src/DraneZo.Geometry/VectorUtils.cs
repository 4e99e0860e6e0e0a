using Autodesk.Revit.DB;

namespace DraneZo.Geometry;

public static class VectorUtils
{
    /// <summary>True when the vector points to the side that side points to (positive dot product).</summary>
    public static bool IsVectorPointingToSide(XYZ vector, XYZ side)
    {
        return vector.DotProduct(side) > 0;
    }
}
