// Stand-in for the Revit API (Autodesk.Revit.DB.SketchPlane), which only Revit itself provides: a
// plane kept in the document, for sketches to be drawn on.
namespace Autodesk.Revit.DB
{
    public class SketchPlane : Element
    {
        private SketchPlane(Document document, Plane plane) : base(document)
        {
            Plane = plane;
        }

        public static SketchPlane Create(Document document, Plane plane) => new SketchPlane(document, plane);

        /// <summary>The plane it was made on, for what is drawn on it.</summary>
        internal Plane Plane { get; }
    }
}
