// Stand-in for the Revit API (Autodesk.Revit.Creation), which only Revit itself provides: the
// factories of geometry options and of a family's elements.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    public class Application
    {
        public Options NewGeometryOptions() => new Options();
    }

    public class FamilyItemFactory
    {
        private readonly Document _document;

        internal FamilyItemFactory(Document document)
        {
            _document = document;
        }

        /// <summary>An extrusion of the profile drawn on the sketch plane, from 0 to end along its normal (a void is made as a solid).</summary>
        public Extrusion NewExtrusion(bool isSolid, CurveArrArray profile, SketchPlane sketchPlane, double end) =>
            new Extrusion(_document, profile, sketchPlane, end);
    }
}
