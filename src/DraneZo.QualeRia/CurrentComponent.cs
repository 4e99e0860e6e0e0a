/*
 * Resolves, once per AppDomain, the component definition and the installed component for the fixed
 * component id from the current package, and picks the main button's large image. The static
 * constructor runs on first use and reads CurrentPackage, which triggers that type's own static
 * setup. It throws at the first missing piece, which leaves the type unusable from then on.
 * SetBitmapForMainButton reads Component's parameters, so it needs that setup to have succeeded.
 */
namespace DraneZo.QualeRia
{
    internal class CurrentComponent
    {
        /// <summary>
        /// Component
        /// </summary>
        public static Ac.Products.Component Component;

        /// <summary>
        /// Instaled component
        /// </summary>
        public static Ac.Products.InstalledComponent InstalledComponent;

        public static string ProgramDataFolder;

        static CurrentComponent()
        {
            // Package
            if (CurrentPackage.Package == null)
                throw new System.Exception("Failed to load product information for software '" + CurrentComponentId.Id + "')");

            // Asset
            Component = CurrentPackage.Package.Components.GetComponent(CurrentComponentId.Id);
            // Each lookup is checked before the next one depends on it, and each exception message
            // names the component id.
            if (Component == null)
                throw new System.Exception("Software '" + CurrentComponentId.Id + "' not found in product '" + CurrentPackage.Package.Definition.Id + "')");

            // Installed Package
            if (CurrentPackage.InstalledPackage == null)
                throw new System.Exception("Failed to load installed product information for software '" + CurrentComponentId.Id + "')");

            // Installed Asset
            InstalledComponent = CurrentPackage.InstalledPackage.InstalledComponents.GetInstalledComponent(CurrentComponentId.Id);
            if (InstalledComponent == null)
                throw new System.Exception("Installed Software '" + CurrentComponentId.Id + "' not found in product '" + CurrentPackage.InstalledPackage.Id + "')");

            // Example: a ProgramLocation of ...\Tool gives ...\Tool\Data. This needs
            // InstalledComponent, which the checks above guarantee is set.
            ProgramDataFolder = System.IO.Path.Combine(CurrentComponent.InstalledComponent.ProgramLocation, "Data");
        }

        internal static void SetBitmapForMainButton(Ac.Revit.Menu.DropDownButton mainButton, bool update)
        {
            //IMAGE
            switch (Core.Core.Importer)
            {
                // An importer value that is not listed here leaves LargeImage as it was.
                case Core.ImporterType.Zalnevex:
                    mainButton.LargeImage = Properties.Resources.Zalnevex_32x32;
                    break;

                case Core.ImporterType.DrateniaVentilation:
                    mainButton.LargeImage = Properties.Resources.DrateniaVentilation_32x32;
                    break;

                case Core.ImporterType.DalveRex:
                    mainButton.LargeImage = Properties.Resources.DalveRex_32x32;
                    break;
            }

            // Any failure in this block, such as an unreadable bitmap, keeps the image the switch
            // chose.
            try
            {
                // The image file is looked for next to this assembly, not under ProgramLocation;
                // Path.Combine returns imageFileName unchanged when it is rooted.
                string sInstalledFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                string imageFileName = CurrentComponent.Component.Parameters.GetValue("ImageFileName");
                if (imageFileName != null)
                {
                    var path = System.IO.Path.Combine(sInstalledFolder, imageFileName);
                    if (System.IO.File.Exists(path))
                    {
                        var img = new System.Drawing.Bitmap(path);
                        mainButton.LargeImage = img;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
