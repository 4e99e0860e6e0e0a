using Autodesk.Revit.DB;
using DraneZo.Revit.UnitUtilities.Enums;

namespace DraneZo.Revit.UnitUtilities.HelperUtilities
{
    public static class UnitsAcExtensionMethods
    {
        /// <summary>
        /// Revit's unit for the file's unit. DUT_UNDEFINED, and any unit not listed, gives an empty
        /// id, which callers take as "leave the value as read".
        /// </summary>
        public static ForgeTypeId DisplayUnitTypeAcToRevit(this DisplayUnitTypeAc unit)
        {
            switch (unit)
            {
                case DisplayUnitTypeAc.DUT_MILLIMETERS:
                    return UnitTypeId.Millimeters;
                case DisplayUnitTypeAc.DUT_CUBIC_METERS_PER_HOUR:
                    return UnitTypeId.CubicMetersPerHour;
                case DisplayUnitTypeAc.DUT_LITERS_PER_SECOND:
                    return UnitTypeId.LitersPerSecond;
                case DisplayUnitTypeAc.DUT_PASCALS:
                    return UnitTypeId.Pascals;
                case DisplayUnitTypeAc.DUT_KILOPASCALS:
                    return UnitTypeId.Kilopascals;
                case DisplayUnitTypeAc.DUT_KILOWATTS:
                    return UnitTypeId.Kilowatts;
                case DisplayUnitTypeAc.DUT_AMPERES:
                    return UnitTypeId.Amperes;
                case DisplayUnitTypeAc.DUT_KILOGRAMS_MASS:
                    return UnitTypeId.Kilograms;
                default:
                    return new ForgeTypeId();
            }
        }
    }
}
