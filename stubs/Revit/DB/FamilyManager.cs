// Stand-in for the Revit API (Autodesk.Revit.DB), which only Revit itself provides: a family
// document's parameters with their values (the family has one type), and the element parameters
// each one drives.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FamilyParameter
    {
        internal FamilyParameter(Definition definition)
        {
            Definition = definition;
        }

        public Definition Definition { get; }
        public StorageType StorageType => SpecTypeId.GetStorageType(Definition.Spec);

        /// <summary>The value of the family's type; null until one is set.</summary>
        internal object Value { get; set; }

        /// <summary>The element parameters that take this parameter's value.</summary>
        internal List<Parameter> Associated { get; } = new List<Parameter>();
    }

    public class FamilyManager
    {
        private readonly Document _document;

        internal FamilyManager(Document document)
        {
            _document = document;
        }

        internal List<FamilyParameter> Parameters { get; } = new List<FamilyParameter>();

        /// <summary>The family parameter of that name, else null.</summary>
        public FamilyParameter get_Parameter(string name) => Parameters.FirstOrDefault(p => p.Definition.Name == name);

        /// <summary>Adds a family parameter from a shared parameter's definition; the name must be new.</summary>
        public FamilyParameter AddParameter(ExternalDefinition familyDefinition, ForgeTypeId groupTypeId, bool isInstance)
        {
            if (get_Parameter(familyDefinition.Name) != null)
                throw new ArgumentException("The family already has a parameter named '" + familyDefinition.Name + "'.");
            return Add(new InternalDefinition(familyDefinition.Name, familyDefinition.Spec) { Group = groupTypeId }, null);
        }

        internal FamilyParameter Add(Definition definition, object value)
        {
            var parameter = new FamilyParameter(definition) { Value = value };
            _document.Modify(() => Parameters.Remove(parameter));
            Parameters.Add(parameter);
            return parameter;
        }

        public void Set(FamilyParameter familyParameter, string value) => Set(familyParameter, StorageType.String, value);

        public void Set(FamilyParameter familyParameter, double value) => Set(familyParameter, StorageType.Double, value);

        public void Set(FamilyParameter familyParameter, int value) => Set(familyParameter, StorageType.Integer, value);

        /// <summary>The element parameter then takes the family parameter's value; both must store the same type.</summary>
        public void AssociateElementParameterToFamilyParameter(Parameter elementParameter, FamilyParameter familyParameter)
        {
            if (elementParameter.StorageType != familyParameter.StorageType)
                throw new ArgumentException("The parameters do not store the same type of value.");
            _document.Modify(() => familyParameter.Associated.Remove(elementParameter));
            familyParameter.Associated.Add(elementParameter);
            if (familyParameter.Value != null)
                elementParameter.Assign(familyParameter.Value);
        }

        private void Set(FamilyParameter familyParameter, StorageType storageType, object value)
        {
            if (familyParameter.StorageType != storageType)
                throw new InvalidOperationException("The parameter '" + familyParameter.Definition.Name + "' does not store a " + storageType + ".");
            object old = familyParameter.Value;
            _document.Modify(() => familyParameter.Value = old);
            familyParameter.Value = value;
            familyParameter.Associated.ForEach(p => p.Assign(value));
        }
    }
}
