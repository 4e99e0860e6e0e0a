/*
 * Enumerations in the Zalnevex application service. rvvmcmd picks New or Update, and rvAhuType
 * lists unit types, each tagged with a label key and a description through the Localized
 * attribute.
 */
using DraneZo.QualeRia.UI.Base;
using System.Linq;

namespace DraneZo.QualeRia.Service.ApplicationService.Zalnevex;

public enum rvvmcmd
{
    New,
    Update
}

public enum rvAhuType
{
    [Localized("labelOIK", "Air extract unit used for air extraction from premises.")] OIK,
    [Localized("labelOPK", "Air supply unit used for fresh air  supply into premises.")]OPK,
    [Localized("labelRISRIRS", "Heat recovery unit with rotor, plate heat exchangers.")] RISRIRS,
    [Localized("labelATSSIL", "Heat recovery unit with heat recovery coil.")]ATSSIL
}
