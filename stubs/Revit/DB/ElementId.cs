// Stand-in for the Revit API (Autodesk.Revit.DB.ElementId), which only Revit itself provides: an
// element's id within its document; two ids of the same number are equal.
namespace Autodesk.Revit.DB
{
    public class ElementId
    {
        private readonly long _value;

        public ElementId(long id)
        {
            _value = id;
        }

        /// <summary>The id of no element.</summary>
        public static ElementId InvalidElementId { get; } = new ElementId(-1);

        public override bool Equals(object obj) => obj is ElementId other && other._value == _value;

        public override int GetHashCode() => _value.GetHashCode();
    }
}
