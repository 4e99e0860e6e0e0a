/*
 * Wraps Revit geometry retrieval so that failures become null. The element overload takes the
 * creation application from the element's document and forwards to the overload that builds
 * Options when none are given. The instance helpers return the placed geometry of a
 * GeometryInstance.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.Creation;

namespace DraneZo.QualeRia.Utilities
{
    internal class GeometryObjectUtils
    {
        public static GeometryElement GetGeometryElement(Element element, Options opt = null, bool computeReferences = true, bool includeNotVisible = false, ViewDetailLevel viewDetailLevel = ViewDetailLevel.Fine)
        {
            // element must be non-null, because element.Document is read here outside any try.
            return GetGeometryElement(element, element.Document.Application.Create, opt, computeReferences, includeNotVisible, viewDetailLevel);
        }

        public static GeometryElement GetGeometryElement(Element element, Autodesk.Revit.Creation.Application appCreate, Options opt = null, bool computeReferences = true, bool includeNotVisible = false, ViewDetailLevel viewDetailLevel = ViewDetailLevel.Fine)
        {
            GeometryElement oGeometry = null;
            try
            {
                // Caller-supplied Options are used as they are; computeReferences,
                // includeNotVisible and viewDetailLevel apply only to options built here.
                if (opt == null)
                {
                    opt = appCreate.NewGeometryOptions();
                    opt.ComputeReferences = computeReferences;
                    opt.DetailLevel = viewDetailLevel;
                    opt.IncludeNonVisibleObjects = includeNotVisible;
                }
                oGeometry = element.get_Geometry(opt);
            }
            catch
            {
                oGeometry = null;
            }
            return oGeometry;
        }

        public static GeometryElement GetInstanceGeometryElementFromGeometryInstance(GeometryInstance geometryInstance)
        {
            try
            {
                if (geometryInstance != null)
                {
                    return geometryInstance.GetInstanceGeometry();
                }
            }
            catch
            {
            }

            return null;
        }

        public static GeometryElement GetInstanceGeometryElementFromGeometryInstance(GeometryObject geometryObject)
        {
            // Any object that is not a GeometryInstance becomes null through the as cast and so
            // yields null.
            return GetInstanceGeometryElementFromGeometryInstance(geometryObject as Autodesk.Revit.DB.GeometryInstance);
        }
    }
}
