using System.Collections;

namespace DraneZo.Utilities;

public static class CollectionUtils
{
    /// <summary>
    /// Null, empty, and a collection whose Count throws all count as empty.
    /// </summary>
    public static bool IsNullOrEmptyIList(this IList collection)
    {
        try
        {
            return collection == null || collection.Count == 0;
        }
        catch
        {
        }
        return true;
    }
}
