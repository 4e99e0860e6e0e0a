using Autodesk.Revit.DB;
using DraneZo.BimCore.Services.ElementProviders;
using Xunit;

namespace DraneZo.Tests.Elements
{
    public class ElementsProviderOfTypeTests
    {
        [Fact]
        public void ProvideGivesTheElementsOfItsTypeInTheGivenDocument()
        {
            Plane plane = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, XYZ.Zero);
            Document doc = new Document(), other = new Document();
            new Transaction(doc, "Sketch").Start();
            new Transaction(other, "Sketch").Start();
            SketchPlane first = SketchPlane.Create(doc, plane), second = SketchPlane.Create(doc, plane);
            SketchPlane elsewhere = SketchPlane.Create(other, plane);
            var provider = new ElementsProviderOfType(typeof(SketchPlane));

            Assert.Equal(new Element[] { first, second }, provider.Provide(doc));
            Assert.Equal(new Element[] { elsewhere }, provider.Provide(other));
        }
    }
}
