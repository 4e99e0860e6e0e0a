using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using DraneZo.GeometryAnalyzer.Analyzers;
using Xunit;

namespace DraneZo.Tests.Geometry
{
    public class CurvesAnalyzerTests
    {
        private static readonly XYZ X = XYZ.BasisX, Y = XYZ.BasisY, Z = XYZ.BasisZ;

        private static XYZ P(double x, double y, double z = 0) => new XYZ(x, y, z);

        private static Curve L(double x0, double y0, double x1, double y1) => Line.CreateBound(P(x0, y0), P(x1, y1));

        // 4 x 2, edges out of order and running either way.
        private static List<Curve> Rectangle() => new() { L(0, 0, 4, 0), L(0, 2, 4, 2), L(4, 2, 4, 0), L(0, 0, 0, 2) };

        // (0,0) (2,0) (2,1) (1,1) (1,3) (0,3), edges out of order and running either way.
        private static List<Curve> LShape() => new() { L(1, 1, 1, 3), L(2, 0, 0, 0), L(0, 3, 0, 0), L(2, 1, 1, 1), L(0, 3, 1, 3), L(2, 0, 2, 1) };

        // A circle about (10,0) closed by two half arcs.
        private static List<Curve> Circle()
        {
            Plane plane = Plane.CreateByNormalAndOrigin(Z, P(10, 0));
            return new() { Arc.Create(plane, 1, 0, Math.PI), Arc.Create(plane, 1, Math.PI, 2 * Math.PI) };
        }

        private static void AssertPoint(XYZ expected, XYZ actual) => Assert.Equal(expected.ToString(), actual.ToString());

        // Each curve starts where the one before ends; closed, the last ends where the first starts.
        private static void AssertChain(List<Curve> curves, bool closed)
        {
            for (int i = 1; i < curves.Count + (closed ? 1 : 0); i++)
                AssertPoint(curves[i - 1].GetEndPoint(1), curves[i % curves.Count].GetEndPoint(0));
        }

        [Fact]
        public void LoopsAreTracedFromCurvesInAnyOrder()
        {
            List<Curve> curves = Rectangle().Concat(Circle()).ToList();

            List<List<Curve>> loops = new();
            CurvesAnalyzer.FindAllPossibleLoops(curves, ref loops);
            Assert.Equal(new[] { 4, 2 }, loops.Select(l => l.Count));
            Assert.Equal(new[] { 4, 2 }, CurvesAnalyzer.FindAllPossibleContourLoops(curves.ToList()).Select(l => l.Count));

            List<Curve> rectangle = Rectangle();
            List<Curve> reoriented = CurvesAnalyzer.FindContourLoopAndReverse(rectangle[0], rectangle);
            Assert.Equal(4, reoriented.Count);
            AssertChain(reoriented, true);
        }

        [Fact]
        public void ProfileIsOrderedClockwiseFromItsLowestLeftPoint()
        {
            List<Curve> ordered = CurvesAnalyzer.MakeCurvesGoClockwiseByLowestLeftPoint(null, LShape(), X, Y);

            Assert.Equal(6, ordered.Count);
            AssertPoint(P(0, 3), ordered[0].GetEndPoint(1));
            AssertChain(ordered, true);
            Assert.Equal(Tuple.Create(true, true), CurvesAnalyzer.IsLoopClockwise(ordered, Z));

            List<Curve> circle = CurvesAnalyzer.MakeCurvesGoClockwiseByLowestLeftPoint(null, Circle(), X, Y);
            Assert.Equal(2, circle.Count);
            AssertChain(circle, true);
            Assert.All(circle, c => Assert.True(((Arc)c).Normal.Z < 0));
        }

        [Fact]
        public void GapInProfileIsBridgedToTheNearestCurve()
        {
            List<Curve> broken = new() { L(4, 2, 0.5, 2), L(0, 0, 4, 0), L(0, 2, 0, 0), L(4, 0, 4, 2) };

            Assert.Single(CurvesAnalyzer.MakeCurvesGoClockwiseByLowestLeftPoint(null, broken, X, Y));

            List<Curve> ordered = CurvesAnalyzer.MakeCurvesGoClockwiseByLowestLeftPointIncludingGap(null, broken, X, Y);
            Assert.Equal(4, ordered.Count);
            AssertPoint(P(0.5, 2), ordered[1].GetEndPoint(0));
            AssertChain(ordered.Skip(1).ToList(), false);
            AssertPoint(P(0, 0), ordered[3].GetEndPoint(1));
        }

        [Fact]
        public void OpenChainIsWalkedFromItsFreeEnd()
        {
            // (0,2) - (1,0) - (3,1): the lowest point is in the middle of the chain.
            List<Curve> chain = new() { L(1, 0, 0, 2), L(3, 1, 1, 0) };

            List<Curve> ordered = CurvesAnalyzer.MakeCurvesGoClockwiseByLowestLeftPoint(null, chain, X, Y, loopIsNotClosed: true);
            Assert.Equal(2, ordered.Count);
            AssertPoint(P(3, 1), ordered[0].GetEndPoint(0));
            AssertChain(ordered, false);

            // End 1 of the first curve is free, so the trace goes on from its end 0.
            Assert.Equal(2, CurvesAnalyzer.FindContourLoop(chain[0], chain).Count);
            // ... and FindContourLoopAndReverse turns that curve round instead.
            List<Curve> reoriented = CurvesAnalyzer.FindContourLoopAndReverse(chain[0], chain.ToList());
            AssertPoint(P(0, 2), reoriented[0].GetEndPoint(0));
            AssertChain(reoriented, false);
        }

        [Fact]
        public void CurvesAreCollectedOnAndBetweenSides()
        {
            Curve onBottom = L(1, 0, 2, 0), inside = L(1, 1, 2, 1);
            Assert.Equal(new[] { onBottom }, CurvesAnalyzer.FindCurvesOnCurves(Rectangle(), new List<Curve> { onBottom, inside }));
            Assert.Equal(new[] { onBottom }, CurvesAnalyzer.FindCurvesOnCurves(Rectangle(), new List<List<Curve>> { new() { inside }, new() { onBottom } }));

            // A side split in two, with a notch (0,1) (-1,1) (-1,2) (0,2) between its pieces.
            List<Curve> sides = new() { L(0, 2, 0, 3), L(0, 0, 0, 1) };
            List<Curve> notch = new() { L(-1, 2, 0, 2), L(0, 1, -1, 1), L(-1, 1, -1, 2) };
            Assert.Equal(3, CurvesAnalyzer.FindCurvesBetween(sides, notch.Concat(new[] { L(5, 5, 6, 6) }).ToList()).Count);

            // The walk stops at the curve touching the end side; picked curves leave the list.
            List<Curve> profile = notch.Concat(new[] { L(0, 2, 1, 2.5) }).ToList();
            Assert.Equal(notch.Count, CurvesAnalyzer.SearchForCurvesFromPointTillSideCurves(profile, P(0, 1), new List<Curve> { sides[0] }).Count);
            Assert.Single(profile);
        }

        [Fact]
        public void FirstCurveNotAlongThePrimaryDirectionIsTheLowestLeft()
        {
            List<Curve> lShape = LShape();
            Assert.Same(lShape[2], CurvesAnalyzer.FindCurveByTwoDirectionsNotParallelToPrimaryDirection(null, lShape, X, Y));

            // When every curve runs along the primary direction, all are kept.
            List<Curve> parallel = new() { L(0, 1, 2, 1), L(3, 0, 0, 0) };
            Assert.Same(parallel[1], CurvesAnalyzer.FindCurveByTwoDirectionsNotParallelToPrimaryDirection(null, parallel, X, Y));
        }

        [Fact]
        public void LoopTurningIsToldAgainstTheViewDirection()
        {
            List<Curve> clockwise = new() { L(0, 0, 0, 2), L(0, 2, 4, 2), L(4, 2, 4, 0), L(4, 0, 0, 0) };
            Assert.Equal(Tuple.Create(true, true), CurvesAnalyzer.IsLoopClockwise(clockwise, Z));
            Assert.Equal(Tuple.Create(true, false), CurvesAnalyzer.IsLoopClockwise(clockwise, -Z));
            Assert.Equal(Tuple.Create(false, false), CurvesAnalyzer.IsLoopClockwise(clockwise.Take(3).ToList(), Z));

            // Clockwise too, with three convex corners and four reflex ones along its arched bottom.
            List<Curve> arch = new() { L(0, 0, 5, 10), L(5, 10, 10, 0), L(10, 0, 8, 3), L(8, 3, 6, 4), L(6, 4, 4, 4), L(4, 4, 2, 3), L(2, 3, 0, 0) };
            Assert.Equal(Tuple.Create(true, true), CurvesAnalyzer.IsLoopClockwise(arch, Z));

            // The same loop standing in the XZ plane, seen from above: edge-on.
            List<Curve> upright = clockwise.Select(c => (Curve)Line.CreateBound(
                P(c.GetEndPoint(0).X, 0, c.GetEndPoint(0).Y), P(c.GetEndPoint(1).X, 0, c.GetEndPoint(1).Y))).ToList();
            Assert.Equal(Tuple.Create(false, false), CurvesAnalyzer.IsLoopClockwise(upright, Z));
        }
    }
}
