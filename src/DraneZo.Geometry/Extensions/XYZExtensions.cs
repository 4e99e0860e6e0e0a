using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DraneZo.Geometry.Extensions;

public static class XYZExtensions
{
    /// <summary>Equal when each coordinate differs by less than the tolerance.</summary>
    public static bool IsTwoPointsEqualByDoubleComparison(this XYZ point1, XYZ point2, double tolerance = CurveUtils.Tolerance)
    {
        return Math.Abs(point1.X - point2.X) < tolerance && Math.Abs(point1.Y - point2.Y) < tolerance && Math.Abs(point1.Z - point2.Z) < tolerance;
    }

    public static XYZ GetCrossProduct(this XYZ vector1, XYZ vector2)
    {
        return vector1.CrossProduct(vector2);
    }

    /// <summary>
    /// A sorted copy: by position along the first direction, points level along it (within the
    /// tolerance) by the next direction, and so on.
    /// </summary>
    public static List<XYZ> SortPointsByMultipleDirections(this List<XYZ> points, params XYZ[] directions)
    {
        List<XYZ> sorted = new(points);
        sorted.Sort((a, b) => ComparePointsByDirections(a, b, directions));
        return sorted;
    }

    public static List<XYZ> SortPointsInDirection(this List<XYZ> points, XYZ direction)
    {
        return points.SortPointsByMultipleDirections(direction);
    }

    internal static int ComparePointsByDirections(XYZ point1, XYZ point2, XYZ[] directions)
    {
        foreach (XYZ direction in directions)
        {
            double difference = (point1 - point2).DotProduct(direction);
            if (Math.Abs(difference) >= CurveUtils.Tolerance)
                return Math.Sign(difference);
        }
        return 0;
    }
}
