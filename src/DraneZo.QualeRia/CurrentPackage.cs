/*
 * Loads the package definition and the matching installed package once, in the static constructor,
 * and keeps them in shared static fields that CurrentComponent builds on. Either load returning
 * null throws, so the first access fails and later accesses rethrow. CheckLicence hands both
 * records and the component id to the licence manager.
 */
namespace DraneZo.QualeRia
{
    internal class CurrentPackage
    {
        /// <summary>
        /// Product defined in this Software
        /// </summary>
        public static Ac.Products.Package Package;

        /// <summary>
        /// Software installed on this system
        /// </summary>
        public static Ac.Products.InstalledPackageBase InstalledPackage;

        /// <summary>
        /// Check Package Information
        /// </summary>
        static CurrentPackage()
        {
            //Current
            Package = Ac.Products.Package.Load();
            if (Package == null)
                throw new System.Exception("Failed to load product information for software '" + CurrentComponentId.Id + "')");

            InstalledPackage = Ac.Products.InstalledPackageAnalizer.GetInstalledPackage(Package, System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (InstalledPackage == null)
                throw new System.Exception("Failed to load installed product information for software '" + CurrentComponentId.Id + "')");
        }

        /// <summary>
        /// Check Licence
        /// </summary>
        public static bool CheckLicence()
        {
            // If this is the first access, it also runs the static constructor, so a load failure
            // surfaces here as TypeInitializationException rather than as false.
            return Ac.Products.Licence.Manager.CheckLicence(Package, InstalledPackage, CurrentComponentId.Id);
        }
    }
}
