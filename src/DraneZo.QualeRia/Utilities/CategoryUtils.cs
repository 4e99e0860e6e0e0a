/*
 * Looks up a built-in category in a document's settings and returns null instead of throwing when
 * the lookup fails.
 */
using Autodesk.Revit.DB;

namespace DraneZo.QualeRia.Utilities
{
    /// <summary>
    /// Category Utilities
    /// </summary>
    public static class CategoryUtils
    {
        /// <summary>
        /// GetCategory
        /// </summary>
        public static Autodesk.Revit.DB.Category GetCategory(Document document, BuiltInCategory category)
        {
            try
            {
                return document.Settings.Categories.get_Item(category);
            }
            catch
            {
            }
            return null;
        }
    }
}
