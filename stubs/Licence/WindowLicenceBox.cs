// Stand-in for the maker's licence window (a WPF dialog in the maker's library, not served by any
// registry): it tells the user that there is no licence and changes nothing.
using System;
using Arkance.Licence.Common.Licence;

namespace Arkance.Licence.UI.WPF.Windows
{
    public static class WindowLicenceBox
    {
        public static void Show(ILicenceManager licenceManager)
        {
            Console.Error.WriteLine("Licence: " + licenceManager.LicenceState + ". No licence can be activated here.");
        }
    }
}
