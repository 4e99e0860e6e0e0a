/*
 * Creates a sketch plane only when the document is non-null and modifiable, which in Revit means a
 * transaction is open; otherwise, or on failure, it returns null.
 */
using Autodesk.Revit.DB;

namespace DraneZo.QualeRia.Utilities
{
    public static class PlaneUtils
    {
        public static SketchPlane NewSketchPlane(Document doc, Plane plane)
        {
            SketchPlane sketchPlane = null;

            try
            {
                if (doc != null && doc.IsModifiable)
                {
                    sketchPlane = SketchPlane.Create(doc, plane);
                }
            }
            catch
            {
                sketchPlane = null;
            }

            return sketchPlane;
        }
    }
}
