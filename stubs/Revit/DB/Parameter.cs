// Stand-in for the Revit API (Autodesk.Revit.DB), which only Revit itself provides: an element's
// parameters and their definitions. A parameter keeps the value set on it; Set succeeds only
// for the parameter's own storage type and, like every change, only inside a transaction.
namespace Autodesk.Revit.DB
{
    /// <summary>The built-in parameters the project names; others are used by their raw ids.</summary>
    public enum BuiltInParameter
    {
        INVALID = -1,
        CONNECTOR_WIDTH = 1,
        CONNECTOR_HEIGHT,
        CONNECTOR_DIAMETER,
        RBS_CONNECTOR_DESCRIPTION
    }

    public abstract class Definition
    {
        internal Definition(string name, ForgeTypeId spec)
        {
            Name = name;
            Spec = spec;
        }

        public string Name { get; }

        /// <summary>What the value is (length, air flow, text ...); it sets the storage type.</summary>
        internal ForgeTypeId Spec { get; }

        /// <summary>The group the parameter is shown in; empty (Other) unless one was given.</summary>
        internal ForgeTypeId Group { get; set; } = new ForgeTypeId();

        public ForgeTypeId GetGroupTypeId() => Group;
    }

    /// <summary>The definition of a built-in or family parameter.</summary>
    public class InternalDefinition : Definition
    {
        internal InternalDefinition(string name, ForgeTypeId spec, BuiltInParameter builtInParameter = BuiltInParameter.INVALID)
            : base(name, spec)
        {
            BuiltInParameter = builtInParameter;
        }

        internal BuiltInParameter BuiltInParameter { get; }
    }

    public class Parameter
    {
        private object _value;

        internal Parameter(Element element, Definition definition)
        {
            Element = element;
            Definition = definition;
            element.Parameters.Add(this);
        }

        internal Element Element { get; }
        public Definition Definition { get; }
        internal StorageType StorageType => SpecTypeId.GetStorageType(Definition.Spec);
        public bool IsReadOnly => false;

        public bool Set(string value) => Set(StorageType.String, value);
        public bool Set(int value) => Set(StorageType.Integer, value);
        public bool Set(double value) => Set(StorageType.Double, value);
        public bool Set(ElementId value) => Set(StorageType.ElementId, value);

        /// <summary>The value of a string parameter, else null.</summary>
        public string AsString() => _value as string;
        public double AsDouble() => _value is double value ? value : 0;
        public int AsInteger() => _value is int value ? value : 0;

        private bool Set(StorageType storageType, object value)
        {
            if (storageType != StorageType)
                return false;
            Assign(value);
            return true;
        }

        /// <summary>Writes the value in the element's document, which must be modifiable.</summary>
        internal void Assign(object value)
        {
            object old = _value;
            Element.Document.Modify(() => _value = old);
            _value = value;
        }
    }
}
