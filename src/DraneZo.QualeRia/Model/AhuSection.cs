/*
 * Describes one AHU section by width, height, length and weight, and draws it as a solid extrusion
 * in a family document. CreateSolid builds a rectangle on the plane made from the given direction
 * and Position and extrudes it by Length. It can also place the extrusion in a subcategory, and it
 * remembers the new element's id in SectionID.
 */
using DraneZo.QualeRia.Service.DataService;
using DraneZo.QualeRia.Utilities;
using Autodesk.Revit.DB;

namespace DraneZo.QualeRia.Model
{
    public class AhuSection : AhuObjectBase
    {
        private Revit.UnitUtilities.Enums.DisplayUnitTypeAc _dimensionUnit;
        private double _width;
        private double _height;
        private double _length;
        private Weight _weight;
        private ElementId _sectionID;
        public Revit.UnitUtilities.Enums.DisplayUnitTypeAc DimensionUnit { get => _dimensionUnit; set => _dimensionUnit = value; }
        public double Width { get => _width; set => _width = value; }
        public double Height { get => _height; set => _height = value; }
        public double Length { get => _length; set => _length = value; }
        public Weight Weight { get => _weight; set => _weight = value; }
        public ElementId SectionID { get => _sectionID; }

        public ElementId CreateSolid(Document doc, XYZ direction, Category subCategory = null)
        {
            CurveArrArray profile = new CurveArrArray();
            CurveArray curves = new CurveArray();

            var plane = GetAhuObjectPlane(doc, direction);

            // This rectangle is not centred like the connector one. Width is centred on the origin
            // along X, while Height runs from the origin along +Y. With Width 2 and Height 1, the
            // corners are (-1,0), (-1,1), (1,1) and (1,0) in plane coordinates, so the bottom edge
            // passes through Position.
            XYZ sizeVector1 = plane.YVec * Height;
            XYZ sizeVector2 = plane.XVec * Width;

            XYZ startPoint = plane.Origin - sizeVector2 / 2;
            XYZ endPoint = plane.Origin + sizeVector1 - sizeVector2 / 2;
            XYZ altStartPoint = plane.Origin + sizeVector1 + sizeVector2 / 2;
            XYZ altEndPoint = plane.Origin + sizeVector2 / 2;

            Line line1 = Line.CreateBound(startPoint, endPoint);
            Line line2 = Line.CreateBound(endPoint, altStartPoint);
            Line line3 = Line.CreateBound(altStartPoint, altEndPoint);
            Line line4 = Line.CreateBound(altEndPoint, startPoint);

            curves.Append(line1);
            curves.Append(line2);
            curves.Append(line3);
            curves.Append(line4);

            profile.Append(curves);

            // The extrusion depth is Length, so a zero Length gives a flat profile that Revit
            // cannot extrude.
            var extrusion = doc.FamilyCreate.NewExtrusion(true, profile, PlaneUtils.NewSketchPlane(doc, plane), Length);

            if (subCategory is not null)
            {
                extrusion.Subcategory = subCategory;
            }

            // Kept so SectionID returns the latest extrusion; a second call overwrites the id.
            _sectionID = extrusion.Id;

            return extrusion.Id;
        }

        internal override void MapPropertiesToFamilyParameters(FamilyManager familyManager)
        {
        }
    }
}
