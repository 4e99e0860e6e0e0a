/*
 * Collects the faces of an element's solids and keeps those that pass through a given point.
 * GetFacesAll walks the element's geometry, taking faces from top-level solids and from solids
 * inside each geometry instance, one level deep. GetFacesOnPoint projects the point onto every
 * face and keeps the faces within 0.001 internal length units of it. The element overload chains
 * both steps through GeometryObjectUtils and ProjectionUtils and turns any failure into null.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.Creation;

namespace DraneZo.QualeRia.Utilities
{
    /// <summary>
    /// Face Utilities
    /// </summary>
    public static class FaceUtils
    {
        /// <summary>
        /// GetFacesOnPoint
        /// </summary>
        public static List<Autodesk.Revit.DB.Face> GetFacesOnPoint(Autodesk.Revit.DB.Element element, Autodesk.Revit.DB.XYZ point)
        {
            try
            {
                // Geometry is read with the GeometryObjectUtils defaults: references computed,
                // fine detail, and non-visible objects left out.
                List<Autodesk.Revit.DB.Face> faces = GetFacesAll(element);

                // The result is null on failure or when the element has no faces, and an empty
                // list when faces exist but none touches the point.
                return GetFacesOnPoint(faces, point);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// GetFacesAll
        /// </summary>
        public static List<Autodesk.Revit.DB.Face> GetFacesAll(Autodesk.Revit.DB.Element oElement)
        {
            return FaceUtils.GetFacesAll(Utilities.GeometryObjectUtils.GetGeometryElement(oElement));
        }

        /// <summary>
        /// GetFacesAll
        /// </summary>
        public static List<Autodesk.Revit.DB.Face> GetFacesAll(GeometryElement oGeometry)
        {
            List<Autodesk.Revit.DB.Face> faces = new List<Autodesk.Revit.DB.Face>();
            // A null geometry yields an empty list, not null.
            if (oGeometry != null)
            {
                foreach (GeometryObject g in oGeometry)
                {
                    // Only solids contribute faces; curves, meshes and other geometry objects are
                    // skipped.
                    if (g != null && g is Autodesk.Revit.DB.Solid)
                    {
                        Autodesk.Revit.DB.Solid s = g as Autodesk.Revit.DB.Solid;
                        if (s != null && s.Faces != null)
                        {
                            FaceArrayIterator fiterator = s.Faces.ForwardIterator();
                            while (fiterator.MoveNext())
                            {
                                if (fiterator.Current != null && fiterator.Current is Autodesk.Revit.DB.Face)
                                {
                                    Autodesk.Revit.DB.Face oFace = fiterator.Current as Autodesk.Revit.DB.Face;
                                    if (oFace != null)
                                    {
                                        faces.Add(oFace);
                                    }
                                }
                            }
                        }
                    }
                    if (g != null && g is Autodesk.Revit.DB.GeometryInstance)
                    {
                        // Instance geometry is the symbol geometry placed by the instance's
                        // transform, so its faces share coordinates with the element's own solids.
                        // Instances nested deeper than this are not walked.
                        GeometryElement ge = Utilities.GeometryObjectUtils.GetInstanceGeometryElementFromGeometryInstance(g);
                        if (ge != null)
                        {
                            foreach (GeometryObject gf in ge)
                            {
                                if (gf != null && gf is Autodesk.Revit.DB.Solid)
                                {
                                    Autodesk.Revit.DB.Solid s = gf as Autodesk.Revit.DB.Solid;
                                    if (s != null && s.Faces != null)
                                    {
                                        FaceArrayIterator fiterator = s.Faces.ForwardIterator();
                                        while (fiterator.MoveNext())
                                        {
                                            if (fiterator.Current != null && fiterator.Current is Autodesk.Revit.DB.Face)
                                            {
                                                Autodesk.Revit.DB.Face oFace = fiterator.Current as Autodesk.Revit.DB.Face;
                                                if (oFace != null)
                                                {
                                                    faces.Add(oFace);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return faces;
        }

        /// <summary>
        /// GetFacesOnPoint
        /// </summary>
        public static List<Autodesk.Revit.DB.Face> GetFacesOnPoint(List<Autodesk.Revit.DB.Face> faces, Autodesk.Revit.DB.XYZ point)
        {
            try
            {
                // A null or empty face list, or a null point, returns null rather than an empty
                // list.
                if (CollectionUtils.IsNullOrEmptyIList(faces) == false && point != null)
                {
                    List<Autodesk.Revit.DB.Face> facesOnPoint = new List<Autodesk.Revit.DB.Face>();
                    foreach (Autodesk.Revit.DB.Face face in faces)
                    {
                        // A face that throws while projecting is skipped on its own, so the
                        // remaining faces are still tested.
                        try
                        {
                            XYZ pointProjected = ProjectionUtils.GetPointProjected(face, point);
                            // Example: a face whose projection lies 0.0005 from the point is kept,
                            // and one at 0.002 is dropped.
                            if (pointProjected != null && point.DistanceTo(pointProjected) < 0.001)
                            {
                                facesOnPoint.Add(face);
                            }
                        }
                        catch
                        {
                        }
                    }
                    return facesOnPoint;
                }
            }
            catch
            {
            }
            return null;
        }
    }
}
