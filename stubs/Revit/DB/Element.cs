// Stand-in for the Revit API (Autodesk.Revit.DB.Element), which only Revit itself provides: the
// base of everything a document holds. Elements are made only by the API's own creation methods
// (such as SketchPlane.Create), each of which registers the new element in its document.
namespace Autodesk.Revit.DB
{
    public class Element
    {
        /// <summary>Registers the new element in the document, which gives it its ids.</summary>
        protected Element(Document document)
        {
            Document = document;
            document.Register(this);
        }

        public Document Document { get; }
        public ElementId Id { get; internal set; }
        public string UniqueId { get; internal set; }

        /// <summary>Null for elements of no category.</summary>
        public Category Category { get; internal set; }
    }
}
