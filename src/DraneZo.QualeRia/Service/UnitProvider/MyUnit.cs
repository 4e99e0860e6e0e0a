using Autodesk.Revit.DB;

namespace DraneZo.QualeRia.Service.UnitProvider
{
    /// <summary>
    /// Converts values read from an AHU file into Revit's internal units (feet for lengths).
    /// </summary>
    public static class MyUnit
    {
        /// <summary>
        /// Millimetres to feet: 304.8 gives 1.
        /// </summary>
        public static double ConvertToInternalUnitsMillimeters(double value)
        {
            return UnitUtils.ConvertToInternalUnits(value, UnitTypeId.Millimeters);
        }

        /// <summary>
        /// A value in the given unit to Revit's internal units; an empty or unknown unit throws.
        /// </summary>
        public static double CovertToAPI(double value, ForgeTypeId unit)
        {
            return UnitUtils.ConvertToInternalUnits(value, unit);
        }
    }
}
