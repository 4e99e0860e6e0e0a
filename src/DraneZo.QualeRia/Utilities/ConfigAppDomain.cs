/*
 * Reads string settings stored as named data slots on the current AppDomain, falling back to a
 * default when a slot is unset or reading it fails.
 */
namespace DraneZo.QualeRia.Utilities
{
    /// <summary>
    ///Configuration in AppDomain for execution from MSBuild for a specific product
    /// </summary>
    public static class ConfigAppDomain
    {
        public static string GetComponentLibaryPathDomain()
        {
            try
            {
                return GetValue("DraneZo.Domain.LibraryPath", "");
            }
            catch { }
            return "";
        }

        public static string GetValue(string code, string defaulValue)
        {
            try
            {
                // GetData yields null for a name that was never set; any other object becomes text
                // through ToString.
                object result = System.AppDomain.CurrentDomain.GetData(code);

                if (result != null)
                    return result.ToString();
                else
                    return defaulValue;
            }
            catch { }
            return defaulValue;
        }
    }
}
