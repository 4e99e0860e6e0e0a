// Stand-in for the Revit API (Autodesk.Revit.DB), which only Revit itself provides: the ids of
// specs, units and parameter groups, and the conversion into Revit's internal units (feet,
// kilograms, seconds, amperes), with true factors.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    /// <summary>An id of a spec, unit or parameter group; equal when their TypeIds are.</summary>
    public class ForgeTypeId
    {
        public ForgeTypeId()
        {
        }

        public ForgeTypeId(string typeId)
        {
            TypeId = typeId;
        }

        public string TypeId { get; } = "";

        public bool Empty() => TypeId.Length == 0;

        public override bool Equals(object obj) => obj is ForgeTypeId other && other.TypeId == TypeId;

        public override int GetHashCode() => TypeId.GetHashCode();
    }

    /// <summary>
    /// The specs the project names. The stand-in's template and family files name specs by these
    /// TypeIds; a parameter of the text spec stores a string, of the integer spec an integer,
    /// of any other a double.
    /// </summary>
    public static class SpecTypeId
    {
        internal const string Text = "autodesk.spec:spec.string";
        internal const string Int = "autodesk.spec:spec.int64";

        public static ForgeTypeId AirFlow { get; } = new ForgeTypeId("autodesk.spec.aec.hvac:airFlow");
        public static ForgeTypeId HvacPressure { get; } = new ForgeTypeId("autodesk.spec.aec.hvac:pressure");
        public static ForgeTypeId PipeSize { get; } = new ForgeTypeId("autodesk.spec.aec.piping:pipeSize");

        internal static StorageType GetStorageType(ForgeTypeId spec) =>
            spec.TypeId == Text ? StorageType.String : spec.TypeId == Int ? StorageType.Integer : StorageType.Double;
    }

    public static class GroupTypeId
    {
        public static ForgeTypeId Geometry { get; } = new ForgeTypeId("autodesk.parameter.group:geometry");
        public static ForgeTypeId MechanicalAirflow { get; } = new ForgeTypeId("autodesk.parameter.group:mechanicalAirflow");
    }

    public static class LabelUtils
    {
        private static readonly Dictionary<ForgeTypeId, string> GroupLabels = new Dictionary<ForgeTypeId, string>
        {
            { GroupTypeId.Geometry, "Dimensions" },
            { GroupTypeId.MechanicalAirflow, "Mechanical - Flow" },
        };

        /// <summary>The group's name as Revit's user interface shows it; an unknown group throws.</summary>
        public static string GetLabelForGroup(ForgeTypeId groupTypeId) => GroupLabels[groupTypeId];
    }

    public static class UnitTypeId
    {
        public static ForgeTypeId Millimeters { get; } = new ForgeTypeId("autodesk.unit.unit:millimeters");
        public static ForgeTypeId CubicMetersPerHour { get; } = new ForgeTypeId("autodesk.unit.unit:cubicMetersPerHour");
        public static ForgeTypeId LitersPerSecond { get; } = new ForgeTypeId("autodesk.unit.unit:litersPerSecond");
        public static ForgeTypeId Pascals { get; } = new ForgeTypeId("autodesk.unit.unit:pascals");
        public static ForgeTypeId Kilopascals { get; } = new ForgeTypeId("autodesk.unit.unit:kilopascals");
        public static ForgeTypeId Kilowatts { get; } = new ForgeTypeId("autodesk.unit.unit:kilowatts");
        public static ForgeTypeId Amperes { get; } = new ForgeTypeId("autodesk.unit.unit:amperes");
        public static ForgeTypeId Kilograms { get; } = new ForgeTypeId("autodesk.unit.unit:kilograms");
    }

    public static class UnitUtils
    {
        private const double Foot = 0.3048; // metres

        // One unit in internal units: lengths in ft, flows in ft³/s, pressures in kg/(ft·s²),
        // power in kg·ft²/s³.
        private static readonly Dictionary<ForgeTypeId, double> Factors = new Dictionary<ForgeTypeId, double>
        {
            { UnitTypeId.Millimeters, 0.001 / Foot },
            { UnitTypeId.CubicMetersPerHour, 1 / (Foot * Foot * Foot) / 3600 },
            { UnitTypeId.LitersPerSecond, 0.001 / (Foot * Foot * Foot) },
            { UnitTypeId.Pascals, Foot },
            { UnitTypeId.Kilopascals, 1000 * Foot },
            { UnitTypeId.Kilowatts, 1000 / (Foot * Foot) },
            { UnitTypeId.Amperes, 1 },
            { UnitTypeId.Kilograms, 1 },
        };

        /// <summary>The value given in that unit, in Revit's internal units; an unknown unit throws.</summary>
        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId)
        {
            if (!Factors.TryGetValue(unitTypeId, out double factor))
                throw new ArgumentException("'" + unitTypeId.TypeId + "' is not a unit.", nameof(unitTypeId));
            return value * factor;
        }
    }
}
