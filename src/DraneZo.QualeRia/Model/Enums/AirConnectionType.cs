/*
 * Air connection kinds of an AHU: outdoor, supply, extract, exhaust, or unknown.
 */
namespace DraneZo.QualeRia.Model.Enums;

public enum AirConnectionType
{
    con_outdoor, con_supply, con_extract, con_exhaust, unknown
}
