using Autodesk.Revit.DB;

namespace DraneZo.Geometry;

public static class LineUtils
{
    /// <summary>
    /// Same end points in the same order, to 1e-9: well inside the six decimals of the points'
    /// text that LineComparer hashes, so that equal lines hash alike.
    /// </summary>
    public static bool AreLinesEqual(Line line1, Line line2)
    {
        return CurveUtils.IsCurvesEqual(line1, line2, 1e-9);
    }
}
