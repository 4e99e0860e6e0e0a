/*
 * Shared state for AHU model objects: a name, Position, StringPosition and Direction, a plane
 * helper, and an abstract hook that writes an object's values into family parameters.
 */
using Autodesk.Revit.DB;
using DraneZo.QualeRia.Utilities;

namespace DraneZo.QualeRia.Model
{
    public abstract class AhuObjectBase
    {
        protected string _name;
        protected XYZ _position;
        protected XYZ _stringPosition;
        protected XYZ _direction;

        internal abstract void MapPropertiesToFamilyParameters(FamilyManager familyManager);

        public string Name { get => _name; set => _name = value; }
        public XYZ Position { get => _position; set => _position = value; }
        public XYZ StringPosition { get => _stringPosition; set => _stringPosition = value; }
        public XYZ Direction { get => _direction; set => _direction = value; }

        /// <summary>
        /// The plane uses the current Position, so Position must be set before any geometry is
        /// built.
        /// </summary>
        internal Plane GetAhuObjectPlane(Document doc, XYZ direction)
        {
            return DraneZo.Geometry.PlaneUtils.NewPlane(direction, Position);
        }
    }
}
