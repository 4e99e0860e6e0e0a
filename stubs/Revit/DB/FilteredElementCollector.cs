// Stand-in for the Revit API (Autodesk.Revit.DB.FilteredElementCollector), which only Revit
// itself provides: a document's elements, narrowed by each filter applied to the collector.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> _elements;

        public FilteredElementCollector(Document document)
        {
            _elements = document.Elements;
        }

        /// <summary>Keeps the elements of that class or of a class derived from it.</summary>
        public FilteredElementCollector OfClass(Type type)
        {
            _elements = _elements.Where(type.IsInstanceOfType);
            return this;
        }

        /// <summary>Keeps the elements of that category.</summary>
        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            _elements = _elements.Where(e => e.Category != null && e.Category.BuiltInCategory == category);
            return this;
        }

        public IEnumerator<Element> GetEnumerator() => _elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
