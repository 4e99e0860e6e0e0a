/*
 * Resolves an element's type as an Element by looking up its type id in the element's own
 * document; a null element or any failure gives null.
 */
using Autodesk.Revit.DB;

namespace DraneZo.QualeRia.Utilities
{
    /// <summary>
    /// ElementInfo Utilities
    /// </summary>
    public static class ElementInfoUtils
    {

        #region Types

        /// <summary>
        /// GetObjectTypeAsElement
        /// </summary>
        public static Element GetObjectTypeAsElement(Element element, Document doc = null)
        {
            try
            {
                if (element != null)
                {
                    // ParameterUtilsAc uses this to fall back from instance parameters to type
                    // parameters.
                    ElementId typeId = element.GetTypeId();
                    return Utilities.CollectorUtils.GetElement(element.Document, typeId);
                }
            }
            catch
            {
            }
            return null;
        }

        #endregion Types
    }
}
