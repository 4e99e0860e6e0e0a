using System.Collections.Generic;
using Autodesk.Revit.DB;
using DraneZo.Geometry.Extensions;

namespace DraneZo.Geometry.Comparers;

/// <summary>
/// Orders curves by their nearest end point: the end that comes first along the primary
/// direction, then along the secondary one. Curves compare as those points do.
/// </summary>
public class CurveByMultipleDirectionComparerByNearestEndPoint : IComparer<Curve>
{
    private readonly XYZ[] _directions;

    public CurveByMultipleDirectionComparerByNearestEndPoint(XYZ primaryDirection, XYZ secondaryDirection, Document doc = null)
    {
        _directions = new[] { primaryDirection, secondaryDirection };
    }

    public int Compare(Curve x, Curve y)
    {
        return XYZExtensions.ComparePointsByDirections(NearestEndPoint(x), NearestEndPoint(y), _directions);
    }

    private XYZ NearestEndPoint(Curve curve)
    {
        return CurveUtils.GetCurvePoints(curve, false, false).SortPointsByMultipleDirections(_directions)[0];
    }
}
