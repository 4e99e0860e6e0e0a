// Stand-in for the Revit API (Autodesk.Revit.UI), which only Revit itself provides: what an
// add-in's command implements, and what Revit hands it when its button is pressed.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class ExternalCommandData
    {
        /// <summary>
        /// The application, with the document the user works in.
        /// </summary>
        public UIApplication Application { get; set; }
    }
}
