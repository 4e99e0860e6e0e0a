// Stand-in for Ac.Products.Licence.Manager of the maker's framework (not served by any registry):
// the licence server's check. No licence server can be had here, so every check is refused and
// the user is told so on standard error.
using System;

namespace Ac.Products.Licence
{
    public static class Manager
    {
        public static bool CheckLicence(Package package, InstalledPackageBase installedPackage, string componentId)
        {
            Console.Error.WriteLine("No licence for component '" + componentId + "' of product '" + package?.Definition.Id
                + "': the licence server is not available, the licence is refused.");
            return false;
        }
    }
}
