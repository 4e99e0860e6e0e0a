// Stand-in for the Revit API (Autodesk.Revit.DB.Document), which only Revit itself provides: the
// open model, which keeps its elements by id.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private readonly Dictionary<ElementId, Element> _elements = new Dictionary<ElementId, Element>();
        private long _lastId;

        /// <summary>A new, empty project document, as the host hands one over.</summary>
        public Document()
        {
        }

        /// <summary>The element of this document with that id, else null.</summary>
        public Element GetElement(ElementId id) =>
            id != null && _elements.TryGetValue(id, out Element element) ? element : null;

        /// <summary>The elements in the order they were made.</summary>
        internal IEnumerable<Element> Elements => _elements.Values;

        /// <summary>
        /// Keeps a new element (Element's constructor calls this): gives it the document's next id and
        /// a unique id of its own.
        /// </summary>
        internal void Register(Element element)
        {
            element.Id = new ElementId(++_lastId);
            element.UniqueId = Guid.NewGuid().ToString();
            _elements.Add(element.Id, element);
        }
    }
}
