namespace DraneZo.Revit.UnitUtilities.Enums
{
    /// <summary>
    /// The units an AHU file names in its "u" attributes, by the attribute's text. The first member
    /// stands for no unit: a value without a "u" attribute keeps it and is not converted.
    /// </summary>
    public enum DisplayUnitTypeAc
    {
        DUT_UNDEFINED,
        DUT_MILLIMETERS,
        DUT_CUBIC_METERS_PER_HOUR,
        DUT_LITERS_PER_SECOND,
        DUT_PASCALS,
        DUT_KILOPASCALS,
        DUT_KILOWATTS,
        DUT_AMPERES,
        DUT_KILOGRAMS_MASS
    }
}
