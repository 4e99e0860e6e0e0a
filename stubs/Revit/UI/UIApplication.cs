// Stand-in for the Revit API (Autodesk.Revit.UI), which only Revit itself provides: the running
// application and the document active in it, as the host hands them to a command.
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        public UIApplication(Application application, UIDocument activeUIDocument)
        {
            Application = application;
            ActiveUIDocument = activeUIDocument;
        }

        public Application Application { get; }
        public UIDocument ActiveUIDocument { get; }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }
}
