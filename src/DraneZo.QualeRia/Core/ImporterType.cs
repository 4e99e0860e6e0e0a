/*
 * Lists the importer variants; menu labels and icons switch on this value.
 */
namespace DraneZo.QualeRia.Core;

public enum ImporterType
{
    Zalnevex, DrateniaVentilation, DalveRex
}
