// Stand-in for the Revit API (Autodesk.Revit.DB.Arc), which only Revit itself provides: a circular
// arc that runs counterclockwise about its normal from end 0 to end 1.
using System;

namespace Autodesk.Revit.DB
{
    public class Arc : Curve
    {
        private readonly XYZ _xAxis;
        private readonly XYZ _yAxis;
        private readonly double _startAngle;
        private readonly double _endAngle;

        private Arc(XYZ center, double radius, XYZ xAxis, XYZ yAxis, double startAngle, double endAngle)
            : base(At(center, radius, xAxis, yAxis, startAngle), At(center, radius, xAxis, yAxis, endAngle))
        {
            Center = center;
            Radius = radius;
            _xAxis = xAxis;
            _yAxis = yAxis;
            _startAngle = startAngle;
            _endAngle = endAngle;
        }

        /// <summary>
        /// The arc about the plane's origin, its angles measured from the plane's XVec towards its
        /// YVec; endAngle must be greater than startAngle.
        /// </summary>
        public static Arc Create(Plane plane, double radius, double startAngle, double endAngle) =>
            new Arc(plane.Origin, radius, plane.XVec, plane.YVec, startAngle, endAngle);

        public XYZ Center { get; }
        public double Radius { get; }
        public XYZ Normal => _xAxis.CrossProduct(_yAxis);

        public override double Length => Radius * (_endAngle - _startAngle);

        public override XYZ Evaluate(double parameter, bool normalized) =>
            At(Center, Radius, _xAxis, _yAxis, normalized ? _startAngle + parameter * (_endAngle - _startAngle) : parameter);

        // Turning the y axis over turns the sense of rotation, so the angles change sign.
        public override Curve CreateReversed() => new Arc(Center, Radius, _xAxis, -_yAxis, -_endAngle, -_startAngle);

        public override IntersectionResult Project(XYZ point)
        {
            XYZ v = point - Center;
            double angle = Math.Atan2(v.DotProduct(_yAxis), v.DotProduct(_xAxis));
            angle -= 2 * Math.PI * Math.Floor((angle - _startAngle) / (2 * Math.PI));
            XYZ nearest = angle <= _endAngle ? Evaluate(angle, false)
                : point.DistanceTo(GetEndPoint(0)) < point.DistanceTo(GetEndPoint(1)) ? GetEndPoint(0) : GetEndPoint(1);
            return new IntersectionResult(nearest, point.DistanceTo(nearest));
        }

        private static XYZ At(XYZ center, double radius, XYZ xAxis, XYZ yAxis, double angle) =>
            center + (xAxis * Math.Cos(angle) + yAxis * Math.Sin(angle)) * radius;
    }
}
