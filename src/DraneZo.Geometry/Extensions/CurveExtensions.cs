using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace DraneZo.Geometry.Extensions;

public static class CurveExtensions
{
    /// <summary>The curves' end points, each once.</summary>
    public static List<XYZ> GetAllPoints(this List<Curve> curves)
    {
        return curves.GetEndPoints(true);
    }

    public static List<XYZ> GetEndPoints(this List<Curve> curves, bool distinct)
    {
        return CurveUtils.GetPointsOfCurves(curves, false, distinct, false, false);
    }

    public static List<Curve> GetCurvesWithEndPoint(this List<Curve> curves, XYZ point, double tolerance = CurveUtils.Tolerance)
    {
        return curves.FindAll(c => CurveUtils.HasEndPoint(c, point, tolerance));
    }

    /// <summary>The curve that passes nearest to the point, or null for no curves.</summary>
    public static Curve GetNearestCurve(this List<Curve> curves, XYZ point)
    {
        return curves.OrderBy(c => c.Project(point).Distance).FirstOrDefault();
    }

    /// <summary>The curves sorted by their end point that comes first along the direction.</summary>
    public static List<Curve> OrderCurvesByDirection(this List<Curve> curves, XYZ direction)
    {
        return curves.OrderBy(c => Math.Min(c.GetEndPoint(0).DotProduct(direction), c.GetEndPoint(1).DotProduct(direction))).ToList();
    }

    /// <summary>The unit vector from end 0 to end 1.</summary>
    public static XYZ GetVectorOfCurve(this Curve curve)
    {
        return CurveUtils.GetVector(curve.GetEndPoint(0), curve.GetEndPoint(1));
    }

    /// <summary>
    /// The unit vector in which the curve leaves its end nearer to the point: a line's direction
    /// away from that end, an arc's tangent there.
    /// </summary>
    public static XYZ GetVectorFromPoint(this Curve curve, XYZ point)
    {
        int end = curve.CloserEndToPoint(point);
        XYZ along = curve is Arc arc ? arc.Normal.CrossProduct(curve.GetEndPoint(end) - arc.Center) : curve.GetVectorOfCurve();
        return (end == 0 ? along : -along).Normalize();
    }

    /// <summary>The curve made to start at the point: reversed when its end 1 is the point.</summary>
    public static Curve StartCurvePromPoint(this Curve curve, XYZ point, double tolerance = CurveUtils.Tolerance)
    {
        return curve.GetEndPoint(1).IsTwoPointsEqualByDoubleComparison(point, tolerance) ? curve.CreateReversed() : curve;
    }

    /// <summary>True when the curve runs along or against the direction; the tolerance bounds the sine of the angle.</summary>
    public static bool AreParallel(this Curve curve, XYZ direction, double tolerance = CurveUtils.Tolerance)
    {
        return curve.GetVectorOfCurve().CrossProduct(direction.Normalize()).GetLength() < tolerance;
    }

    public static bool AreEqual(this Curve curve1, Curve curve2)
    {
        return curve1.IsCurvesEqual(curve2);
    }

    /// <summary>0 or 1: the end nearer to the point.</summary>
    public static int CloserEndToPoint(this Curve curve, XYZ point)
    {
        return curve.GetEndPoint(0).DistanceTo(point) <= curve.GetEndPoint(1).DistanceTo(point) ? 0 : 1;
    }

    public static XYZ EndPoint(this Curve curve, int index)
    {
        return CurveUtils.GetEndPoint(curve, index);
    }

    /// <summary>
    /// True when the arc turns clockwise seen from the tip of the vector: an arc turns
    /// counterclockwise about its own normal, so its normal points away from the vector.
    /// </summary>
    public static bool IsArcClocwise(this Arc arc, XYZ clockwiseVector, Document doc = null)
    {
        return arc.Normal.DotProduct(clockwiseVector) < 0;
    }
}
