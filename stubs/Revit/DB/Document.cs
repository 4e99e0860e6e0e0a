// Stand-in for the Revit API (Autodesk.Revit.DB.Document), which only Revit itself provides: the
// open model, which keeps its elements by id. It changes only inside a transaction, and a
// transaction rolled back undoes its changes. A family document (Application.NewFamilyDocument)
// also has its family parameters, is saved in the stand-in's family file format (see
// Application) and is loaded into a project as a family whose type holds its parameter values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.Creation;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private static int _lastFamilyNumber;
        private readonly Dictionary<ElementId, Element> _elements = new Dictionary<ElementId, Element>();
        private long _lastId;
        private List<Action> _undo;

        /// <summary>A new, empty project document, as the host hands one over.</summary>
        public Document()
        {
        }

        /// <summary>A new, empty family document, named as Revit names unsaved ones.</summary>
        internal Document(ApplicationServices.Application application)
        {
            Application = application;
            FamilyManager = new FamilyManager(this);
            FamilyCreate = new FamilyItemFactory(this);
            Title = "Family" + ++_lastFamilyNumber;
        }

        /// <summary>The application that made the document; null for a project handed over by the host.</summary>
        public ApplicationServices.Application Application { get; }
        public bool IsFamilyDocument => FamilyManager != null;

        /// <summary>The family's parameters; null in a project.</summary>
        public FamilyManager FamilyManager { get; }

        /// <summary>Makes the elements of a family; null in a project.</summary>
        public FamilyItemFactory FamilyCreate { get; }
        public Settings Settings { get; } = new Settings();

        /// <summary>True while a transaction is open.</summary>
        public bool IsModifiable => _undo != null;

        /// <summary>The file's name without its extension once saved; a family loaded from it takes this name.</summary>
        internal string Title { get; private set; }

        /// <summary>The element of this document with that id, else null.</summary>
        public Element GetElement(ElementId id) =>
            id != null && _elements.TryGetValue(id, out Element element) ? element : null;

        /// <summary>The elements in the order they were made.</summary>
        internal IEnumerable<Element> Elements => _elements.Values;

        /// <summary>
        /// Keeps a new element (Element's constructor calls this): gives it the document's next id and
        /// a unique id of its own.
        /// </summary>
        internal void Register(Element element)
        {
            Modify(() => _elements.Remove(element.Id));
            element.Id = new ElementId(++_lastId);
            element.UniqueId = Guid.NewGuid().ToString();
            _elements.Add(element.Id, element);
        }

        /// <summary>Notes how to undo a change about to be made; outside a transaction it throws, as Revit does.</summary>
        internal void Modify(Action undo)
        {
            if (_undo == null)
                throw new InvalidOperationException("Attempt to modify the model outside of transaction.");
            _undo.Add(undo);
        }

        internal void Begin()
        {
            if (_undo != null)
                throw new InvalidOperationException("Another transaction is already open in this document.");
            _undo = new List<Action>();
        }

        /// <summary>Ends the open transaction; without commit its changes are undone, last first.</summary>
        internal void End(bool commit)
        {
            for (int i = _undo.Count - 1; !commit && i >= 0; i--)
                _undo[i]();
            _undo = null;
        }

        /// <summary>Makes a change in a transaction of Revit's own.</summary>
        internal void Edit(Action change)
        {
            Begin();
            change();
            End(true);
        }

        /// <summary>
        /// Imports the drawing into the view as an ImportInstance named after the file. The file
        /// must exist; its geometry is not read.
        /// </summary>
        public bool Import(string file, DWGImportOptions options, View pDBView, out ElementId elementId)
        {
            if (!File.Exists(file))
                throw new ArgumentException("The file '" + file + "' does not exist.", nameof(file));
            elementId = new ImportInstance(this, Path.GetFileName(file)).Id;
            return true;
        }

        /// <summary>
        /// Writes the family's parameters and their values in the family file format; the document
        /// then takes the file's name.
        /// </summary>
        public void SaveAs(string filepath, SaveAsOptions options)
        {
            if (!IsFamilyDocument || IsModifiable)
                throw new InvalidOperationException("Only a family document outside a transaction is saved here.");
            if (File.Exists(filepath) && !options.OverwriteExistingFile)
                throw new InvalidOperationException("The file '" + filepath + "' already exists.");
            new XDocument(new XElement("Family", FamilyManager.Parameters.Select(p => new XElement("Parameter",
                new XAttribute("Name", p.Definition.Name), new XAttribute("Spec", p.Definition.Spec.TypeId),
                p.Value == null ? null : new XAttribute("Value", p.Value))))).Save(filepath);
            Title = Path.GetFileNameWithoutExtension(filepath);
        }

        /// <summary>
        /// Loads this family into the project, outside any transaction of it, as the family named
        /// after this document, with one type that holds the family's parameter values. A family of
        /// that name already there is replaced when the options answer so, and keeps its values
        /// unless they ask to overwrite them.
        /// </summary>
        public Family LoadFamily(Document targetDocument, IFamilyLoadOptions familyLoadOptions)
        {
            if (!IsFamilyDocument || targetDocument.IsModifiable)
                throw new InvalidOperationException("Only a family is loaded, and only into a document without an open transaction.");
            Family family = targetDocument.Elements.OfType<Family>().FirstOrDefault(f => f.Name == Title);
            bool overwrite = true;
            if (family != null && !familyLoadOptions.OnFamilyFound(false, out overwrite))
                return family;

            targetDocument.Edit(() =>
            {
                family = family ?? new Family(targetDocument, Title);
                family.FamilyDocument = this;
                foreach (FamilyParameter familyParameter in FamilyManager.Parameters)
                {
                    Parameter parameter = family.Symbol.LookupParameter(familyParameter.Definition.Name);
                    if (parameter == null || overwrite)
                        (parameter ?? new Parameter(family.Symbol, familyParameter.Definition)).Assign(familyParameter.Value);
                }
            });
            return family;
        }

        /// <summary>The document of a family loaded into this one (Revit opens a copy of it).</summary>
        public Document EditFamily(Family loadedFamily)
        {
            if (IsModifiable)
                throw new InvalidOperationException("EditFamily is not allowed while a transaction is open.");
            return loadedFamily.FamilyDocument;
        }
    }
}
