// Stand-in for the Revit API (Autodesk.Revit.DB.Category), which only Revit itself provides: the
// category of an element, by the built-in category it stands for, and a document's categories.
namespace Autodesk.Revit.DB
{
    public class Category
    {
        internal Category(BuiltInCategory builtInCategory)
        {
            BuiltInCategory = builtInCategory;
        }

        public BuiltInCategory BuiltInCategory { get; }
    }

    public class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    public class Categories
    {
        public Category get_Item(BuiltInCategory categoryId) => new Category(categoryId);
    }
}
