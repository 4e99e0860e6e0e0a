/*
 * Orders, traces and groups Revit curves that make up profile and contour loops. Most methods walk
 * from curve to curve by matching end points within a tolerance, and they restart their scan of
 * the input after each match, so a chain is built in connection order whatever the input order.
 * MakeCurvesGoClockwiseByLowestLeftPoint and its IncludingGap variant choose a start point at the
 * lowest left corner and reorient the curves so each starts where the previous one ends.
 * FindContourLoop is reused by FindCurvesBetween and by both loop-splitting methods. Several
 * methods change the list they are given, and many swallow exceptions and return what they have
 * gathered so far.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using DraneZo.Common;
using DraneZo.Utilities;
using DraneZo.Geometry;
using DraneZo.Geometry.Extensions;
using DraneZo.Geometry.Comparers;

namespace DraneZo.GeometryAnalyzer.Analyzers
{
    /// <summary>
    /// Stateless: every member is static and works only on its arguments.
    /// </summary>
    public class CurvesAnalyzer
    {
        /// <summary>
        /// Walks profileCurves from startPoint, each step taking a curve with an end at the current
        /// point, and returns the chain in walk order. It stops after adding the first curve that
        /// connects to any endSide curve, or when no curve touches the current point. Matched
        /// curves are removed from the caller's profileCurves list.
        /// </summary>
        public static List<Curve> SearchForCurvesFromPointTillSideCurves(List<Curve> profileCurves, XYZ startPoint, List<Curve> endSide)
        {
            List<Curve> profileSectionConnectedCurves = new();

            bool hasFinalPoint = true;
            while (hasFinalPoint)
            {
                Curve connectedC = CurveUtils.GetCurveByEndPointEqualToPoint(profileCurves, startPoint);
                if (connectedC != null)
                {
                    // Removing every equal copy keeps the next lookup from returning the curve
                    // just used, so the walk cannot bounce back along it.
                    profileCurves.RemoveAll(x => CurveUtils.IsCurvesEqual(x, connectedC));
                    profileSectionConnectedCurves.Add(connectedC);

                    // The connecting curve is added to the result before stopping, so the chain
                    // reaches the side it ends on.
                    bool reachedEndOfLoop = endSide.Any(x => CurveUtils.AreConnected(connectedC, x));
                    if (reachedEndOfLoop)
                    {
                        hasFinalPoint = false;
                        break;
                    }
                    // The next search point is whichever end of the matched curve is not the
                    // current point, compared within CurveUtils.Tolerance.
                    if (CurveUtils.GetEndPoint(connectedC, 0).IsTwoPointsEqualByDoubleComparison(startPoint, CurveUtils.Tolerance))
                        startPoint = CurveUtils.GetEndPoint(connectedC, 1);
                    else
                        startPoint = CurveUtils.GetEndPoint(connectedC, 0);
                }
                else { hasFinalPoint = false; break; }
            }
            return profileSectionConnectedCurves;
        }
        /// <summary>
        /// Returns the curves reoriented into one chain that starts at the lowest left point. The
        /// first arc is made clockwise about leftToRight × bottomToTop, and each next curve starts
        /// where the previous one ends. Curves that never join the chain at its current end are
        /// left out. Any exception ends the work and returns the curves ordered so far.
        /// </summary>
        public static List<Curve> MakeCurvesGoClockwiseByLowestLeftPoint(Document doc,
            List<Curve> curves, XYZ leftToRight, XYZ bottomToTop, double curvesTolerance = CurveUtils.Tolerance, bool loopIsNotClosed = false)
        {
            List<Curve> orderedCurves = new();
            XYZ leftLP;
            try
            {
                // The first point after sorting by bottomToTop and leftToRight is taken as the
                // start of the chain.
                List<XYZ> pointsByDirection = curves.GetAllPoints().SortPointsByMultipleDirections(bottomToTop, leftToRight);

                leftLP = pointsByDirection.FirstOrDefault();
                // Arcs are tested for clockwise sense against this normal.
                XYZ clockwiseVector = leftToRight.GetCrossProduct(bottomToTop);
                List<Curve> connectedCurves = curves.GetCurvesWithEndPoint(leftLP, curvesTolerance);
                try
                {
                    // In an open chain, a start point shared by two curves lies in the middle of
                    // the chain. The scan below moves the start to the first sorted point that
                    // only one curve touches, which is a free end. Errors in this scan are ignored
                    // and the original start is kept.
                    if (loopIsNotClosed && connectedCurves.Count > 1)
                    {
                        foreach (XYZ pointOfCurves in pointsByDirection)
                        {
                            List<Curve> curvesWithEndPoint = curves.GetCurvesWithEndPoint(pointOfCurves, curvesTolerance);
                            if (curvesWithEndPoint.Count == 1)
                            {
                                leftLP = pointOfCurves;
                                connectedCurves = curvesWithEndPoint;
                                break;
                            }
                        }
                    }
                }
                catch { }
                if (!connectedCurves.IsNullOrEmptyIList())
                {
                    Curve firstCurve = null;
                    // When several curves leave the start, the one whose direction from leftLP
                    // makes the smallest angle with bottomToTop is taken first, so the walk goes
                    // up before going across.
                    if (connectedCurves.Count > 1)
                        firstCurve = connectedCurves.OrderBy(x => AngleUtils.GetMinAngle(x.GetVectorFromPoint(leftLP), bottomToTop)).FirstOrDefault();
                    else firstCurve = connectedCurves[0];

                    Curve curveToAdd = null;
                    Arc arc = firstCurve as Arc;
                    if (arc != null)
                    {
                        // Arcs keep their own geometry, so only their sense can change: an arc
                        // that is not clockwise about clockwiseVector is reversed.
                        if (!arc.IsArcClocwise(clockwiseVector, doc))
                        {
                            curveToAdd = firstCurve.CreateReversed();
                        }
                        else curveToAdd = arc;
                    }
                    else
                    {
                        //Create Line Curve
                        curveToAdd = firstCurve.MakeCurveGoDirection(firstCurve.GetVectorFromPoint(leftLP));
                    }
                    orderedCurves.Add(curveToAdd);

                    // connectionPoint tracks the free end of the chain; a curve is appended only
                    // if it meets the last appended curve at this point.
                    XYZ connectionPoint = curveToAdd.GetEndPoint(1);

                    // After each append, i is set to -1 so the scan restarts from the first curve.
                    // The loop ends after a full pass over curves adds nothing, which can take up
                    // to about n passes over n curves.
                    for (int i = 0; i < curves.Count; i++)
                    {
                        // Curves already in the chain are skipped whichever way they run, because
                        // the appended copies may be reversed.
                        if (!orderedCurves.Any(x => CurveUtils.IsCurvesEqualAnyDirection(curves[i], x, curvesTolerance)))
                        {
                            XYZ curveConnectionPoint = CurveUtils.GetConnectionPoint(firstCurve, curves[i], curvesTolerance);
                            if (curveConnectionPoint != null && connectionPoint.IsTwoPointsEqualByDoubleComparison(curveConnectionPoint, curvesTolerance))
                            {
                                Curve newCurveToAdd = curves[i].StartCurvePromPoint(connectionPoint, curvesTolerance);
                                connectionPoint = newCurveToAdd.GetEndPoint(1);
                                orderedCurves.Add(newCurveToAdd);
                                firstCurve = newCurveToAdd;
                                i = -1;
                            }
                            else if (curveConnectionPoint != null && curves.Count == 2)
                            {
                                // With exactly two curves, both arcs, the two meet at both ends,
                                // so GetConnectionPoint may report the end away from the chain's
                                // free end. Example: arcs A from P to Q and B joining P and Q,
                                // with A oriented to end at Q. If the reported point is P, the
                                // other end of B is Q, which matches connectionPoint, so B is
                                // appended starting at Q.
                                if (curves.All(x => x is Arc))
                                {
                                    curveConnectionPoint = CurveUtils.GetPointsOfCurves(new List<Curve> { curves[i] }, false, false, false, false)
                                        .Find(x => !x.IsTwoPointsEqualByDoubleComparison(curveConnectionPoint, curvesTolerance));
                                    if (curveConnectionPoint != null && connectionPoint.IsTwoPointsEqualByDoubleComparison(curveConnectionPoint, curvesTolerance))
                                    {
                                        Curve newCurveToAdd = curves[i].StartCurvePromPoint(connectionPoint, curvesTolerance);
                                        connectionPoint = newCurveToAdd.GetEndPoint(1);
                                        orderedCurves.Add(newCurveToAdd);
                                        firstCurve = newCurveToAdd;
                                        i = -1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            return orderedCurves;
        }
        /// <summary>
        /// Returns the first curve in the order set by
        /// CurveByMultipleDirectionComparerByNearestEndPoint over primaryDir and secondaryDir.
        /// Curves not parallel to primaryDir within 0.01 are preferred; if every curve is parallel,
        /// all of them are ranked. An empty curves list makes First throw, and this method does not
        /// catch it.
        /// </summary>
        public static Curve FindCurveByTwoDirectionsNotParallelToPrimaryDirection(Document doc, List<Curve> curves, XYZ primaryDir, XYZ secondaryDir)
        {
            List<Curve> foundedCurves = curves.FindAll(x => !x.AreParallel(primaryDir, 0.01));
            if (foundedCurves.IsNullOrEmptyIList())
                foundedCurves = curves.ToList();
            CurveByMultipleDirectionComparerByNearestEndPoint comparer = new CurveByMultipleDirectionComparerByNearestEndPoint(primaryDir, secondaryDir, doc);
            foundedCurves.Sort(comparer);
            //Return First Curve Is Leftest Lowest Point
            return foundedCurves.First();
        }
        /// <summary>
        /// Gathers, group by group, the curves of each list that lie on some curve of contourLoop,
        /// keeping group order. Groups for which the single-list overload returns null or nothing
        /// add nothing.
        /// </summary>
        public static List<Curve> FindCurvesOnCurves(List<Curve> contourLoop, List<List<Curve>> list)
        {
            List<Curve> selectedOppesiteCurves = new List<Curve>();
            try
            {
                foreach (List<Curve> oppesite in list)
                {
                    List<Curve> oppesiteCurves = FindCurvesOnCurves(contourLoop, oppesite);
                    if (!oppesiteCurves.IsNullOrEmptyIList())
                    {
                        selectedOppesiteCurves.AddRange(oppesiteCurves);
                    }
                }

            }
            catch { }
            return selectedOppesiteCurves;
        }
        /// <summary>
        /// Keeps the curves that lie on at least one contourLoop curve, tested with IsOnCurve at a
        /// fixed tolerance of 0.001. Returns null if the test throws.
        /// </summary>
        public static List<Curve> FindCurvesOnCurves(List<Curve> contourLoop, List<Curve> curves)
        {
            try
            {
                return curves.FindAll(c => contourLoop.Any(x => CurveUtils.IsOnCurve(c, x, 0.001)));
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Finds the curve loops that fill the gaps between consecutive side curves. The side
        /// curves are ordered along the direction of the first one. For each neighbouring pair that
        /// does not touch, the loop traced from a curve ending at the gap is added. An empty
        /// sideCurves list, or any other exception, returns what was found so far.
        /// </summary>
        public static List<Curve> FindCurvesBetween(List<Curve> sideCurves, List<Curve> curves, double curvesTolerance = CurveUtils.Tolerance)
        {
            List<Curve> curvesBetween = new List<Curve>();
            try
            {
                // This working copy loses each traced loop, so a later gap cannot collect the same
                // loop again, while the caller's curves list is left as it was.
                List<Curve> remainedCurves = curves.ToList();


                XYZ primaryDir = sideCurves[0].GetVectorOfCurve();
                List<Curve> orderedCurves = sideCurves.OrderCurvesByDirection(primaryDir);
                if (!orderedCurves.IsNullOrEmptyIList())
                {
                    for (int i = 0; i < orderedCurves.Count - 1; i++)
                    {
                        if (!CurveUtils.AreConnected(orderedCurves[i], orderedCurves[i + 1], curvesTolerance))
                        {
                            List<XYZ> twoCurvesEndPoints = new List<Curve> { orderedCurves[i], orderedCurves[i + 1] }.GetEndPoints(true);
                            // The end points of the two side curves are sorted along primaryDir.
                            // The second of these points is where the search for a loop curve
                            // starts.
                            twoCurvesEndPoints = twoCurvesEndPoints.SortPointsInDirection(primaryDir);
                            Curve foundedCurve = remainedCurves.GetCurveByEndPointEqualToPoint(twoCurvesEndPoints[1], curvesTolerance);
                            if (foundedCurve != null)
                            {
                                List<Curve> currentLoop = FindContourLoop(foundedCurve, remainedCurves, curvesTolerance);
                                if (!currentLoop.IsNullOrEmptyIList())
                                {
                                    curvesBetween.AddRange(currentLoop);
                                    // Removes every curve gathered so far, in either direction,
                                    // from the working copy.
                                    remainedCurves.RemoveAll(x => curvesBetween.Any(c => c.IsCurvesEqualAnyDirection(x, curvesTolerance)));
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            return curvesBetween;
        }
        /// <summary>
        /// Traces a chain of connected curves starting with firstCurve and returns them in walk
        /// order, as given, without reversing any. The chain ends when a full pass over curves
        /// finds no curve joining the current free end, so the result can be an open chain and
        /// always holds at least firstCurve. Two arcs that close a loop on their own end the trace
        /// at once.
        /// </summary>
        public static List<Curve> FindContourLoop(Curve firstCurve, List<Curve> curves, double tolerance = 0.001, Document doc = null)
        {
            List<Curve> contourLoop = new List<Curve>();
            contourLoop.Add(firstCurve);
            Curve currentCurve = firstCurve;
            XYZ cP = CurveUtils.GetEndPoint(currentCurve, 1);
            List<Curve> foundedConnectedCurves = curves.GetCurvesWithEndPoint(cP, tolerance);
            if (!foundedConnectedCurves.IsNullOrEmptyIList())
            {
                foundedConnectedCurves.RemoveAll(x => x.IsCurvesEqual(firstCurve, tolerance));
            }
            // The walk leaves from end 1 of firstCurve unless no other curve touches that end, in
            // which case it leaves from end 0. This way a curve at the open end of a chain still
            // leads into the chain.
            if (foundedConnectedCurves.IsNullOrEmptyIList())
            {
                cP = CurveUtils.GetEndPoint(currentCurve, 0);
            }
            for (int i = 0; i < curves.Count; i++)
            {
                if (!contourLoop.Any(x => curves[i].IsCurvesEqual(x)))
                {
                    XYZ connectionPoint = CurveUtils.GetConnectionPoint(currentCurve, curves[i], tolerance);
                    if (connectionPoint != null)
                    {
                        // Two arcs that meet at both ends form a closed loop by themselves, so the
                        // second arc is added and the trace stops.
                        if (currentCurve is Arc && curves[i] is Arc)
                        {
                            if (new List<Curve> { currentCurve, curves[i] }.CheckIfLoopIsClosed(null, tolerance))
                            {
                                contourLoop.Add(curves[i]);
                                break;
                            }
                        }

                        if (cP.IsTwoPointsEqualByDoubleComparison(connectionPoint, tolerance))
                        {
                            List<XYZ> pointsOfCurwe = CurveUtils.GetPointsOfCurves(new List<Curve> { curves[i] }, false, false, false, false);
                            // The new free end is the end of curves[i] that is not the current
                            // one. With i reset to -1, the scan starts again from the first curve.
                            cP = pointsOfCurwe.Find(x => !x.IsTwoPointsEqualByDoubleComparison(cP, tolerance));
                            contourLoop.Add(curves[i]);
                            currentCurve = curves[i];
                            i = -1;
                        }
                    }
                }
            }
            return contourLoop;
        }
        /// <summary>
        /// Works like FindContourLoop, but every curve in the result is reoriented to run along the
        /// walk. firstCurve is reversed when nothing else touches its end 1, and each added curve
        /// is made to go from the joint to its far end. Reoriented curves are written back into the
        /// caller's curves list. Default tolerances are used throughout, and an exception returns
        /// the loop built so far.
        /// </summary>
        public static List<Curve> FindContourLoopAndReverse(Curve firstCurve, List<Curve> curves)
        {
            List<Curve> contourLoop = new List<Curve>();
            contourLoop.Add(firstCurve);
            try
            {
                Curve currentCurve = firstCurve;
                XYZ cP = CurveUtils.GetEndPoint(currentCurve, 1);
                List<Curve> foundedConnectedCurves = curves.GetCurvesWithEndPoint(cP);
                if (!foundedConnectedCurves.IsNullOrEmptyIList())
                {
                    foundedConnectedCurves.RemoveAll(x => x.IsCurvesEqual(firstCurve));
                }
                if (foundedConnectedCurves.IsNullOrEmptyIList())
                {
                    currentCurve = currentCurve.CreateReversed();
                    contourLoop[0] = currentCurve;
                    cP = CurveUtils.GetEndPoint(currentCurve, 1);
                }
                for (int i = 0; i < curves.Count; i++)
                {
                    // The comparison ignores direction because the first entry may be a reversed
                    // copy of its match in curves.
                    if (!contourLoop.Any(x => curves[i].IsCurvesEqualAnyDirection(x)))
                    {
                        XYZ connectionPoint = CurveUtils.GetConnectionPoint(currentCurve, curves[i]);
                        if (connectionPoint != null && cP.IsTwoPointsEqualByDoubleComparison(connectionPoint))
                        {
                            List<XYZ> pointsOfCurve = CurveUtils.GetPointsOfCurves(new List<Curve> { curves[i] }, false, false, false, false);
                            cP = pointsOfCurve.Find(x => !x.IsTwoPointsEqualByDoubleComparison(cP));
                            bool isClosed = false;
                            // curves[i] is replaced with the reoriented copy before it is added,
                            // so the caller's list sees the new direction.
                            curves[i] = CurveUtils.MakeCurveGoDirection(curves[i], CurveUtils.GetVector(connectionPoint, cP), ref isClosed);
                            contourLoop.Add(curves[i]);
                            currentCurve = curves[i];
                            i = -1;
                        }
                    }

                }
            }
            catch (Exception) { }
            return contourLoop;
        }
        /// <summary>
        /// Splits curves into loops recursively. It traces a loop from the first curve, adds it to
        /// loops, and recurses on the curves that AreEqual matches to none of the loop's members.
        /// Recursion ends on an empty list. Exceptions are swallowed, keeping the loops already
        /// added, and one level of recursion is used per loop found.
        /// </summary>
        public static void FindAllPossibleLoops(List<Curve> curves, ref List<List<Curve>> loops)
        {
            List<Curve> newLoop = null;
            try
            {
                if (!curves.IsNullOrEmptyIList())
                {
                    newLoop = FindContourLoop(curves[0], curves);
                }
                if (!newLoop.IsNullOrEmptyIList())
                {
                    loops.Add(newLoop);
                    FindAllPossibleLoops(curves.FindAll(c => !newLoop.Any(l => l.AreEqual(c))), ref loops);
                }
            }
            catch { }
        }

        /// <summary>
        /// Splits curves into loops iteratively, removing each traced loop from the caller's list,
        /// and stops when a loop has as many curves as remain. Example: with 7 curves and a first
        /// loop of 4, those 4 are removed. A second loop of the remaining 3 matches the count, so
        /// the search ends with two loops. An empty list makes curves[0] throw.
        /// </summary>
        public static List<List<Curve>> FindAllPossibleContourLoops(List<Curve> curves)
        {
            List<List<Curve>> loops = new List<List<Curve>>();
            bool foundedLoop = true;
            while (foundedLoop)
            {
                List<Curve> newLoop = FindContourLoop(curves[0], curves);
                if (newLoop.IsNullOrEmptyIList())
                {
                    foundedLoop = false;
                    break;
                }
                else
                {
                    loops.Add(newLoop);
                    if (curves.Count != newLoop.Count)
                    {
                        curves.RemoveAll(x => newLoop.Any(y => x.IsCurvesEqualAnyDirection(y)));
                    }
                    else
                    {
                        foundedLoop = false;
                        break;
                    }
                }
            }
            return loops;
        }
        /// <summary>
        /// Uses the same start point and first-curve choice as
        /// MakeCurvesGoClockwiseByLowestLeftPoint, but the chain does not stop at a gap. When no
        /// unused curve touches the free end, the nearest unused curve is taken instead, starting
        /// from its end closer to the free end. This way curves with gaps between them still join
        /// one ordered list. An exception returns the chain built so far.
        /// </summary>
        public static List<Curve> MakeCurvesGoClockwiseByLowestLeftPointIncludingGap(Document doc,
            List<Curve> curves, XYZ leftToRight, XYZ bottomToTop, double curvesTolerance = CurveUtils.Tolerance, bool loopIsNotClosed = false)
        {
            List<Curve> orderedCurves = new();
            try
            {
                List<XYZ> allPoints = curves.GetAllPoints();

                XYZ clockwiseVector = leftToRight.GetCrossProduct(bottomToTop);
                List<XYZ> pointsByDirection = allPoints.SortPointsByMultipleDirections(bottomToTop, leftToRight);

                XYZ leftLP = pointsByDirection.FirstOrDefault();
                List<Curve> connectedCurves = curves.GetCurvesWithEndPoint(leftLP, curvesTolerance);
                try
                {
                    if (loopIsNotClosed && connectedCurves.Count > 1)
                    {
                        foreach (XYZ pointOfCurves in pointsByDirection)
                        {
                            List<Curve> curvesWithEndPoint = curves.GetCurvesWithEndPoint(pointOfCurves, curvesTolerance);
                            if (curvesWithEndPoint.Count == 1)
                            {
                                leftLP = pointOfCurves;
                                connectedCurves = curvesWithEndPoint;
                                break;
                            }
                        }
                    }
                }
                catch { }
                if (!connectedCurves.IsNullOrEmptyIList())
                {
                    Curve firstCurve = null;
                    if (connectedCurves.Count > 1)
                        firstCurve = connectedCurves.OrderBy(x => AngleUtils.GetMinAngle(x.GetVectorFromPoint(leftLP), bottomToTop)).FirstOrDefault();
                    else firstCurve = connectedCurves[0];

                    Curve curveToAdd = null;
                    Arc arc = firstCurve as Arc;
                    if (arc != null)
                    {
                        if (!arc.IsArcClocwise(clockwiseVector, doc))
                        {
                            curveToAdd = firstCurve.CreateReversed();
                        }
                        else curveToAdd = arc;
                    }
                    else
                    {
                        //Create Line Curve
                        curveToAdd = firstCurve.MakeCurveGoDirection(firstCurve.GetVectorFromPoint(leftLP));
                    }

                    orderedCurves.Add(curveToAdd);
                    // The walk goes on from the end where the reoriented curveToAdd finishes.
                    XYZ nextPoint = curveToAdd.GetEndPoint(1);
                    for (int i = 0; i < curves.Count; i++)
                    {
                        // The first choice is an unused curve with an end within curvesTolerance
                        // of nextPoint, reoriented to start there.
                        Curve foundedCurve = curves.FindAll(c => !orderedCurves.Any(x => c.IsCurvesEqualAnyDirection(x, CurveUtils.Tolerance))).GetCurvesWithEndPoint(nextPoint,
                            curvesTolerance)?.FirstOrDefault();
                        if (foundedCurve != null)
                        {
                            Curve newCurveToAdd = foundedCurve.StartCurvePromPoint(nextPoint, curvesTolerance);
                            nextPoint = newCurveToAdd.GetEndPoint(1);
                            orderedCurves.Add(newCurveToAdd);
                            i = -1;
                        }
                        else
                        {
                            // In the gap case, the curve nearest nextPoint is added from its
                            // closer end. Example: with the free end at (0,0,0) and a nearest
                            // unused line from (5,0,0) to (1,0,0), the closer end is (1,0,0). The
                            // line is added running from (1,0,0) to (5,0,0), and nextPoint becomes
                            // (5,0,0).
                            Curve nearestCurve = curves.FindAll(c => !orderedCurves.Any(x => c.IsCurvesEqualAnyDirection(x, curvesTolerance))).GetNearestCurve(nextPoint);
                            if (nearestCurve != null)
                            {
                                var closerEnd = nearestCurve.CloserEndToPoint(nextPoint);
                                XYZ nearestCurveNextPoint = nearestCurve.EndPoint(closerEnd);
                                Curve newCurveToAdd = nearestCurve.StartCurvePromPoint(nearestCurveNextPoint, curvesTolerance);
                                nextPoint = newCurveToAdd.GetEndPoint(1);
                                orderedCurves.Add(newCurveToAdd);
                                // Resetting i gives another full pass. Once neither lookup yields
                                // a curve, i runs up to curves.Count and the loop ends.
                                i = -1;
                            }
                        }
                    }
                }
            }
            catch { }
            return orderedCurves;
        }
        /// <summary>
        /// Returns (determined, clockwise). Item1 and Item2 are both false when the curves do not
        /// form a closed loop, have fewer than three curves, or have a turning sum perpendicular to
        /// viewDirection. Otherwise Item1 is true and Item2 is VectorUtils.IsVectorPointingToSide
        /// applied to the normalized sum and viewDirection.
        /// </summary>
        public static Tuple<bool, bool> IsLoopClockwise(List<Curve> curves, XYZ viewDirection)
        {
            //Check if is a closed loop
            if (CurveUtils.CheckIfLoopIsClosed(curves) && curves.Count > 2)
            {
                XYZ directionFactor = XYZ.Zero;
                for (int i = 1; i < curves.Count; i++)
                {
                    // The normalized cross products of consecutive curve directions, each weighted
                    // by its turning angle, are summed, including the wrap from the last curve
                    // back to the first. The sum's sign along viewDirection gives the turning sense.
                    XYZ current = curves[i].GetVectorOfCurve(), previous = curves[i - 1].GetVectorOfCurve();
                    // Example: a square traced counterclockwise in the XY plane goes +X, then +Y,
                    // then −X, then −Y. Each turn gives current × previous = −Z times π/2, and the
                    // wrap term X × (−Y) also gives −Z·π/2. The sum is −2πZ, and its normalized
                    // dot product with a +Z view direction is −1.
                    directionFactor += current.CrossProduct(previous).Normalize() * current.AngleTo(previous);
                }

                XYZ first = curves[0].GetVectorOfCurve(), last = curves[curves.Count - 1].GetVectorOfCurve();
                directionFactor += first.CrossProduct(last).Normalize() * first.AngleTo(last);

                // A sum perpendicular to viewDirection has no turning sense to report along it, so
                // the result is marked undetermined.
                if (directionFactor.Normalize().DotProduct(viewDirection.Normalize()).IsZero())
                {
                    return new Tuple<bool, bool>(false, false);
                }
                bool isClockwise = VectorUtils.IsVectorPointingToSide(directionFactor.Normalize(), viewDirection.Normalize());
                return new Tuple<bool, bool>(true, isClockwise);
            }
            return new Tuple<bool, bool>(false, false);
        }
    }

}
