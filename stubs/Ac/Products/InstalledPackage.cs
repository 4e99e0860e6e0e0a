// Stand-in for the installation side of Ac.Products of the maker's framework (not served by any
// registry), written from the project's calls. What is installed is worked out from where the
// assembly lies: every component of the package, its program in the assembly's folder, its
// library in the "Libraries" folder beside the assembly. The language is the current UI culture.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Ac.Products
{
    public static class InstalledPackageAnalizer
    {
        /// <summary>The package as installed with the assembly at assemblyPath; null when either is missing.</summary>
        public static InstalledPackageBase GetInstalledPackage(Package package, string assemblyPath)
        {
            if (package == null || string.IsNullOrEmpty(assemblyPath) || !File.Exists(assemblyPath))
                return null;

            string folder = Path.GetDirectoryName(Path.GetFullPath(assemblyPath));
            var installed = new InstalledPackageBase { Id = package.Definition.Id, Language = CultureInfo.CurrentUICulture.Name };
            foreach (Component component in package.Components.Items)
                installed.InstalledComponents.Items.Add(new InstalledComponent
                {
                    Id = component.Definition.Id,
                    ProgramLocation = folder,
                    LibraryLocation = Path.Combine(folder, "Libraries"),
                });
            return installed;
        }
    }

    public class InstalledPackageBase
    {
        public string Id { get; internal set; }
        public string Language { get; internal set; }
        public InstalledComponentCollection InstalledComponents { get; } = new InstalledComponentCollection();
    }

    public class InstalledComponentCollection
    {
        internal List<InstalledComponent> Items { get; } = new List<InstalledComponent>();

        /// <summary>The installed component with that id, else null.</summary>
        public InstalledComponent GetInstalledComponent(string id) => Items.FirstOrDefault(c => c.Id == id);
    }

    public class InstalledComponent
    {
        public string Id { get; internal set; }
        public string ProgramLocation { get; internal set; }
        public string LibraryLocation { get; internal set; }
    }
}
