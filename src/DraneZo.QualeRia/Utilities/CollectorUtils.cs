/*
 * Fetches an element by id from a document, giving null for a null document or when the lookup
 * throws.
 */
using Autodesk.Revit.DB;

namespace DraneZo.QualeRia.Utilities
{
    public static class CollectorUtils
    {
        public static Element GetElement(Document oDocument, ElementId elementId)
        {
            try
            {
                if (oDocument != null)
                {
                    return oDocument.GetElement(elementId);
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
    }
}
