using Autodesk.Revit.DB;
using DraneZo.ElementExtentions.StorageClasses;
using Xunit;

namespace DraneZo.Tests.Elements
{
    public class InsertedElementDataTests
    {
        [Fact]
        public void DeleteRemovesOnlyTheFirstPairOfTheInsertedElement()
        {
            Document doc = new Document();
            new Transaction(doc, "Sketch").Start();
            Plane plane = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, XYZ.Zero);
            SketchPlane host = SketchPlane.Create(doc, plane), other = SketchPlane.Create(doc, plane);
            SketchPlane inserted = SketchPlane.Create(doc, plane), kept = SketchPlane.Create(doc, plane);

            var data = new InsertedElementData { Items = null };
            InsertedElementDataItem first = data.AddItem(host, inserted);
            var second = new InsertedElementDataItem { RelatedElement = other, InsertedElement = inserted };
            data.AddItem(second);
            InsertedElementDataItem third = data.AddItem(other, kept);

            Assert.Equal((host, inserted), (first.RelatedElement, first.InsertedElement));
            Assert.Equal(new[] { first, second, third }, data.Items);

            data.Delete(inserted);
            Assert.Equal(new[] { second, third }, data.Items);
            data.Delete(inserted);
            Assert.Equal(new[] { third }, data.Items);
            data.Delete(inserted);
            Assert.Equal(new[] { third }, data.Items);
        }
    }
}
