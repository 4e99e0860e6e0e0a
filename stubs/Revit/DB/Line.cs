// Stand-in for the Revit API (Autodesk.Revit.DB.Line), which only Revit itself provides: a
// straight bound curve between two points.
using System;

namespace Autodesk.Revit.DB
{
    public class Line : Curve
    {
        private Line(XYZ end0, XYZ end1) : base(end0, end1)
        {
        }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2) => new Line(endpoint1, endpoint2);

        /// <summary>The unit vector from end 0 to end 1.</summary>
        public XYZ Direction => (GetEndPoint(1) - GetEndPoint(0)).Normalize();

        public override double Length => GetEndPoint(0).DistanceTo(GetEndPoint(1));

        public override XYZ Evaluate(double parameter, bool normalized) =>
            GetEndPoint(0) + (GetEndPoint(1) - GetEndPoint(0)) * (normalized ? parameter : parameter / Length);

        public override Curve CreateReversed() => new Line(GetEndPoint(1), GetEndPoint(0));

        public override IntersectionResult Project(XYZ point)
        {
            XYZ along = GetEndPoint(1) - GetEndPoint(0);
            double t = Math.Max(0, Math.Min(1, (point - GetEndPoint(0)).DotProduct(along) / along.DotProduct(along)));
            XYZ nearest = Evaluate(t, true);
            return new IntersectionResult(nearest, point.DistanceTo(nearest));
        }
    }
}
