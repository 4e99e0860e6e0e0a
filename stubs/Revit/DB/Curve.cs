// Stand-in for the Revit API (Autodesk.Revit.DB.Curve), which only Revit itself provides: a bound
// curve with two end points, that can be evaluated, reversed and projected onto.
namespace Autodesk.Revit.DB
{
    public abstract class Curve
    {
        private readonly XYZ[] _ends;

        protected Curve(XYZ end0, XYZ end1)
        {
            _ends = new[] { end0, end1 };
        }

        /// <summary>End 0 or end 1; any other index throws.</summary>
        public XYZ GetEndPoint(int index) => _ends[index];

        public abstract double Length { get; }

        /// <summary>The point at the parameter; normalized, 0 is end 0 and 1 is end 1.</summary>
        public abstract XYZ Evaluate(double parameter, bool normalized);

        /// <summary>The same curve running from end 1 to end 0.</summary>
        public abstract Curve CreateReversed();

        /// <summary>The point of the curve nearest to the given point, and its distance.</summary>
        public abstract IntersectionResult Project(XYZ point);
    }
}
