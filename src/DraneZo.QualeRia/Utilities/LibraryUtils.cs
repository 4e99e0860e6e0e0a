/*
 * Finds the library folder. An AppDomain setting wins; otherwise the installed component's
 * LibraryLocation is taken, and a Libraries folder near this assembly replaces it when that folder
 * exists.
 */
namespace DraneZo.QualeRia.Utilities
{
    public static class LibraryUtils
    {
        public static string GetInstalledLibraryLocation(Ac.Products.InstalledComponent installedComponent)
        {
            string installedLocation = Utilities.ConfigAppDomain.GetComponentLibaryPathDomain();

            if (string.IsNullOrWhiteSpace(installedLocation))
            {
                if (installedComponent != null)
                {
                    try
                    {
                        installedLocation = installedComponent.LibraryLocation;
                    }
                    catch
                    { }
                }

                try
                {
                    // Three GetDirectoryName calls climb from the file: an assembly at A\B\C\x.dll
                    // gives A, so the candidate is A\Libraries.
                    string installedFolder = System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)));
                    string libFolder = System.IO.Path.Combine(installedFolder, "Libraries");
                    if (System.IO.Directory.Exists(libFolder))
                    {
                        installedLocation = libFolder;
                    }
                }
                catch
                {
                }
            }

            // The result may still be blank when no setting, component location or folder is
            // found.
            return installedLocation;
        }
    }
}
