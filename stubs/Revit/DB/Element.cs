// Stand-in for the Revit API (Autodesk.Revit.DB.Element), which only Revit itself provides: the
// base of everything a document holds. Elements are made only by the API's own creation methods
// (such as SketchPlane.Create), each of which registers the new element in its document; as in
// Revit, that needs an open transaction.
using System.Collections.Generic;
using System.Linq;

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
        public string Name { get; internal set; }

        /// <summary>Null for elements of no category.</summary>
        public Category Category { get; internal set; }

        internal List<Parameter> Parameters { get; } = new List<Parameter>();

        /// <summary>The built-in parameter of this element, else null.</summary>
        public Parameter get_Parameter(BuiltInParameter parameterId) =>
            Parameters.FirstOrDefault(p => (p.Definition as InternalDefinition)?.BuiltInParameter == parameterId);

        /// <summary>The first parameter of that name, else null.</summary>
        public Parameter LookupParameter(string name) => Parameters.FirstOrDefault(p => p.Definition.Name == name);

        /// <summary>The id of the element's type; InvalidElementId for elements without one.</summary>
        public virtual ElementId GetTypeId() => ElementId.InvalidElementId;

        /// <summary>The element's geometry; null for elements that have none.</summary>
        public virtual GeometryElement get_Geometry(Options options) => null;
    }
}
