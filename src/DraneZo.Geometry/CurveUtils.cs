using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneZo.Geometry.Extensions;

namespace DraneZo.Geometry;

/// <summary>
/// Points count as equal when each coordinate differs by less than the tolerance
/// (IsTwoPointsEqualByDoubleComparison).
/// </summary>
public static class CurveUtils
{
    public const double Tolerance = 0.0001;

    public static XYZ GetEndPoint(Curve curve, int index)
    {
        return curve.GetEndPoint(index);
    }

    /// <summary>The unit vector from one point to the other.</summary>
    public static XYZ GetVector(XYZ from, XYZ to)
    {
        return (to - from).Normalize();
    }

    /// <summary>
    /// Each curve's end 0, middle and end 1 in turn: the middle only when asked for, the ends
    /// unless skipped; distinct drops points equal to one listed before.
    /// </summary>
    public static List<XYZ> GetPointsOfCurves(List<Curve> curves, bool includeMidPoints, bool distinct, bool skipStartPoints, bool skipEndPoints)
    {
        List<XYZ> points = new();
        foreach (Curve curve in curves)
        {
            if (!skipStartPoints)
                points.Add(curve.GetEndPoint(0));
            if (includeMidPoints)
                points.Add(curve.Evaluate(0.5, true));
            if (!skipEndPoints)
                points.Add(curve.GetEndPoint(1));
        }
        if (distinct)
            points = points.Where((p, i) => !points.Take(i).Any(q => q.IsTwoPointsEqualByDoubleComparison(p))).ToList();
        return points;
    }

    public static List<XYZ> GetCurvePoints(Curve curve, bool includeMidPoint, bool distinct)
    {
        return GetPointsOfCurves(new List<Curve> { curve }, includeMidPoint, distinct, false, false);
    }

    /// <summary>The first end of curve1 that is also an end of curve2, or null.</summary>
    public static XYZ GetConnectionPoint(Curve curve1, Curve curve2, double tolerance = Tolerance)
    {
        return GetCurvePoints(curve1, false, false).Find(p => HasEndPoint(curve2, p, tolerance));
    }

    public static bool AreConnected(Curve curve1, Curve curve2, double tolerance = Tolerance)
    {
        return GetConnectionPoint(curve1, curve2, tolerance) != null;
    }

    internal static bool HasEndPoint(Curve curve, XYZ point, double tolerance)
    {
        return curve.GetEndPoint(0).IsTwoPointsEqualByDoubleComparison(point, tolerance)
            || curve.GetEndPoint(1).IsTwoPointsEqualByDoubleComparison(point, tolerance);
    }

    public static Curve GetCurveByEndPointEqualToPoint(this List<Curve> curves, XYZ point, double tolerance = Tolerance)
    {
        return curves.GetCurvesWithEndPoint(point, tolerance).FirstOrDefault();
    }

    /// <summary>
    /// Same end points in the same order and the same middle point, which tells apart arcs
    /// between the same ends.
    /// </summary>
    public static bool IsCurvesEqual(this Curve curve1, Curve curve2, double tolerance = Tolerance)
    {
        List<XYZ> points2 = GetCurvePoints(curve2, true, false);
        return GetCurvePoints(curve1, true, false).Select((p, i) => p.IsTwoPointsEqualByDoubleComparison(points2[i], tolerance)).All(x => x);
    }

    public static bool IsCurvesEqualAnyDirection(this Curve curve1, Curve curve2, double tolerance = Tolerance)
    {
        return curve1.IsCurvesEqual(curve2, tolerance) || curve1.IsCurvesEqual(curve2.CreateReversed(), tolerance);
    }

    /// <summary>True when curve lies on onCurve: its ends and middle are within the tolerance of it.</summary>
    public static bool IsOnCurve(Curve curve, Curve onCurve, double tolerance = Tolerance)
    {
        return GetCurvePoints(curve, true, false).All(p => onCurve.Project(p).Distance < tolerance);
    }

    /// <summary>
    /// Closed when the list is not empty and every end of every curve is an end of another curve
    /// of the list, in whatever order the curves come.
    /// </summary>
    public static bool CheckIfLoopIsClosed(this List<Curve> curves, Document doc = null, double tolerance = Tolerance)
    {
        return curves.Count > 0 && curves.All(c => GetCurvePoints(c, false, false).All(p => curves.Any(o => o != c && HasEndPoint(o, p, tolerance))));
    }

    /// <summary>The curve, reversed when it runs against the direction (end 0 to end 1).</summary>
    public static Curve MakeCurveGoDirection(this Curve curve, XYZ direction)
    {
        bool isClosed = false;
        return MakeCurveGoDirection(curve, direction, ref isClosed);
    }

    /// <summary>
    /// As above; isClosed tells whether the curve's ends meet, and such a curve, which has no
    /// direction from end to end, comes back as it is.
    /// </summary>
    public static Curve MakeCurveGoDirection(Curve curve, XYZ direction, ref bool isClosed)
    {
        XYZ chord = curve.GetEndPoint(1) - curve.GetEndPoint(0);
        isClosed = chord.GetLength() < Tolerance;
        return !isClosed && chord.DotProduct(direction) < 0 ? curve.CreateReversed() : curve;
    }
}
