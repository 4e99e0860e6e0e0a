using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace DraneZo.Geometry;

public class LineComparer : IEqualityComparer<Line>
{
    public bool Equals(Line x, Line y)
    {
        return LineUtils.AreLinesEqual(x, y);
    }

    public int GetHashCode(Line obj)
    {
        try
        {
            // Hashes the text of endpoint 0 followed by endpoint 1, so lines whose endpoints print
            // identically get the same hash.
            return (CurveUtils.GetEndPoint(obj, 0).ToString()
                + CurveUtils.GetEndPoint(obj, 1).ToString()).GetHashCode();
        }
        catch
        {
        }

        // Reached only when reading an endpoint throws; the line's own hash is used instead.
        return obj.GetHashCode();
    }
}
