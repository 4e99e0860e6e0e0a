/*
 * Object kinds: the unit, its air connections, sections and pipe connections.
 */
namespace DraneZo.QualeRia.Model.Enums;

public enum ObjectType
{
    AHU, AirConnection, AhuSection, PipeConnection
}
