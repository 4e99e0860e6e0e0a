/*
 * Treats a list as empty when it is null, has a Count of zero, or throws while Count is read.
 */
#region Namespaces

using System.Collections;

#endregion Namespaces

namespace DraneZo.QualeRia.Utilities
{
    /// <summary>
    /// Collection Utilities
    /// </summary>
    public static class CollectionUtils
    {
        public static bool IsNullOrEmptyIList(IList collection)
        {
            try
            {
                return (collection == null || collection.Count == 0);
            }
            catch
            {
            }
            return true;
        }
    }
}
