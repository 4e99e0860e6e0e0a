/*
 * Forces the static setup of CurrentPackage and CurrentComponent and reports whether product
 * information loaded, showing a message and the exception details on failure.
 */
namespace DraneZo.QualeRia
{
    internal class CheckCurrentPackageAndSoftware
    {
		public static bool Check()
		{
			try
			{
                // Reading each field first runs its type's static constructor; a throw there
                // arrives as TypeInitializationException and is handled by the catch below.
                _ = CurrentPackage.Package.Definition.Id;

                _ = CurrentPackage.InstalledPackage.Id;

                _ = CurrentComponent.Component.Definition.Id;

                 _ = CurrentComponent.InstalledComponent.Id;

                return true;
            }
			catch(System.Exception e)
			{
                System.Windows.Forms.MessageBox.Show("Unable to load product information.\r\nPlease try to reinstall this product.");
                Ac.Gui.Forms.ExceptionHandler.Show(e);

                return false;
            }
        }
    }
}
