// Stand-in for the Revit API (Autodesk.Revit.UI), which only Revit itself provides: the running
// application and the document active in it, as the host hands them to a command, with what the
// user does in it: the element picked is the one the user has selected, and a type asked to be
// placed is placed once, as the user's click would.
using System;
using System.Collections.Generic;
using System.Linq;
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
            Selection = new Selection.Selection(document);
        }

        public Document Document { get; }
        public Selection.Selection Selection { get; }

        /// <summary>
        /// Places one instance of the type in the document, where the user clicks.
        /// </summary>
        public void PostRequestForElementTypePlacement(ElementType elementType)
        {
            Document.Edit(() => new FamilyInstance(Document, (FamilySymbol)elementType));
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType
    {
        Element
    }

    public class Selection
    {
        private readonly Document _document;
        private ICollection<ElementId> _selected = new List<ElementId>();

        internal Selection(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// The elements the user has selected.
        /// </summary>
        public void SetElementIds(ICollection<ElementId> elementIds)
        {
            _selected = elementIds;
        }

        /// <summary>
        /// The element the user picks: the first selected one. With nothing selected the user
        /// cancels the pick, which throws as in Revit.
        /// </summary>
        public Reference PickObject(ObjectType objectType, string statusPrompt)
        {
            Element element = _selected.Select(_document.GetElement).FirstOrDefault(e => e != null);
            if (element == null)
            {
                throw new OperationCanceledException("The user aborted the pick operation.");
            }
            return new Reference(element);
        }
    }
}
