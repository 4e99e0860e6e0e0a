/*
 * String constants naming AHU family parameters. They cover unit properties, per-connection sizes,
 * actual flows and pressure drops, and outlet sound levels. Unit-level air flow and static
 * pressure exist only for supply and exhaust, while connection sizes, actual values and outlet
 * sound cover four sides: exhaust, outdoor, return and supply. The constant names do not always
 * match their values, so trace a parameter by its value string.
 */
using System;

namespace DraneZo.QualeRia.Service.MapperService;

/// <summary>
/// Holds only const strings, so each value is compiled into every piece of code that references it.
/// </summary>
public static class AhuFamilyParameterNames
{
    /// <summary>
    /// This name is spelled "ZalneVex" with a capital V.
    /// </summary>
    public const string ZalnevexFilePath = "ZalneVex File Path";
    /// <summary>
    /// Product Type and Product Name carry no AHU prefix, unlike the size, flow and pressure names
    /// that follow.
    /// </summary>
    public const string ProductType = "Product Type";
    public const string ProductName = "Product Name";
    public const string Width = "AHU Width";
    public const string Height = "AHU Height";
    public const string Length = "AHU Length";
    public const string SupplyAirFlow = "AHU Supply Air Flow";
    public const string ExhaustAirFlow = "AHU Exhaust Air Flow";
    public const string SupplyStaticPressure = "AHU Supply Static Pressure";
    public const string ExhaustStaticPressure = "AHU Exhaust Static Pressure";
    /// <summary>
    /// The constant and its value differ here: SumPower is "Total Power" and SumCurrent is "Total
    /// Current".
    /// </summary>
    public const string SumPower = "Total Power";
    public const string SumCurrent = "Total Current";
    public const string SoundGenerationDB = "AHU Sound Generation dB";
    /// <summary>
    /// Price is stored under the name "Cost".
    /// </summary>
    public const string Price = "Cost";
    public const string OfferNumber = "Offer Number";
    public const string Ecodesign2016 = "Ecodesign 2016";
    public const string Ecodesign2018 = "Ecodesign 2018";
    public const string AHUSpecificFanPower = "AHU Specific Fan Power";
    public const string Weight = "Product Weight";
    public const string EnergyClass = "Energy Class";
    /// <summary>
    /// Each of the four connections has a Diameter, a Width and a Height name.
    /// </summary>
    public const string ExhaustAirConnectionDiameter = "Exhaust Air Connection Diameter";
    public const string OutdoorAirConnectionDiameter = "Outdoor Air Connection Diameter";
    public const string ReturnAirConnectionDiameter = "Return Air Connection Diameter";
    public const string SupplyAirConnectionDiameter = "Supply Air Connection Diameter";
    public const string ExhaustAirConnectionWidth = "Exhaust Air Connection Width";
    public const string OutdoorAirConnectionWidth = "Outdoor Air Connection Width";
    public const string ReturnAirConnectionWidth = "Return Air Connection Width";
    public const string SupplyAirConnectionWidth = "Supply Air Connection Width";
    public const string ExhaustAirConnectionHeight = "Exhaust Air Connection Height";
    public const string OutdoorAirConnectionHeight = "Outdoor Air Connection Height";
    public const string ReturnAirConnectionHeight = "Return Air Connection Height";
    public const string SupplyAirConnectionHeight = "Supply Air Connection Height";
    /// <summary>
    /// Actual flows and pressure drops are per connection, unlike the unit-level supply and exhaust
    /// values above.
    /// </summary>
    public const string ActualSupplyAirFlow = "Actual Supply Air Flow";
    public const string ActualExhaustAirFlow = "Actual Exhaust Air Flow";
    public const string ActualReturnAirFlow = "Actual Return Air Flow";
    public const string ActualOutdoorAirFlow = "Actual Outdoor Air Flow";
    public const string ActualSupplyPressureDrop = "Actual Supply Pressure Drop";
    public const string ActualExhaustPressureDrop = "Actual Exhaust Pressure Drop";
    public const string ActualReturnPressureDrop = "Actual Return Pressure Drop";
    public const string ActualOutdoorPressureDrop = "Actual Outdoor Pressure Drop";
    /// <summary>
    /// Outlet sound levels are per connection, alongside the unit-wide "AHU Sound Generation dB".
    /// </summary>
    public const string ExhaustOutletSoundGenerationDB = "Exhaust Outlet Sound Generation dB";
    public const string OutdoorOutletSoundGenerationDB = "Outdoor Outlet Sound Generation dB";
    public const string ReturnOutletSoundGenerationDB = "Return Outlet Sound Generation dB";
    public const string SupplyOutletSoundGenerationDB = "Supply Outlet Sound Generation dB";
}
