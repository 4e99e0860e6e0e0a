using System.Linq;
using Autodesk.Revit.DB;
using DraneZo.Geometry;
using Xunit;

namespace DraneZo.Tests.Geometry
{
    public class LineComparerTests
    {
        [Fact]
        public void RepeatedLinesAreDroppedByDistinct()
        {
            Line line = Line.CreateBound(new XYZ(0.3, 0, 0), new XYZ(1, 2, 0));
            Line[] lines =
            {
                line,
                Line.CreateBound(new XYZ(0.1 + 0.2, 0, 0), new XYZ(1, 2, 0)),
                Line.CreateBound(new XYZ(0.3, 0, 0), new XYZ(1, 3, 0)),
                // The hash follows end 0 then end 1, so a reversed line is another line.
                (Line)line.CreateReversed(),
            };

            Assert.Equal(3, lines.Distinct(new LineComparer()).Count());
        }
    }
}
