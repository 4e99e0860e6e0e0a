// Stand-in for the Revit API (Autodesk.Revit.DB), which only Revit itself provides: views, and a
// CAD drawing imported into one (Document.Import) with its options.
namespace Autodesk.Revit.DB
{
    public abstract class View : Element
    {
        protected View(Document document) : base(document)
        {
            Category = new Category(BuiltInCategory.OST_Views);
        }
    }

    /// <summary>A 3D view; a family document made from a template holds one, as Revit's templates do.</summary>
    public class View3D : View
    {
        internal View3D(Document document) : base(document)
        {
        }
    }

    /// <summary>An imported drawing, named after its file.</summary>
    public class ImportInstance : Element
    {
        internal ImportInstance(Document document, string name) : base(document)
        {
            Name = name;
        }
    }

    public enum ImportUnit
    {
        Default,
        Millimeter
    }

    public enum ImportColorMode
    {
        Preserved
    }

    public class DWGImportOptions
    {
        public ImportUnit Unit { get; set; }
        public ImportColorMode ColorMode { get; set; }
    }
}
