// Stand-in for the Revit API (Autodesk.Revit.DB.Plane), which only Revit itself provides: a plane
// given by its origin and two unit axes; its normal is XVec x YVec.
namespace Autodesk.Revit.DB
{
    public class Plane
    {
        private Plane(XYZ origin, XYZ xVec, XYZ yVec)
        {
            Origin = origin;
            XVec = xVec;
            YVec = yVec;
        }

        /// <summary>
        /// XVec is horizontal (BasisZ x normal; BasisX when the normal is vertical) and YVec is
        /// normal x XVec, so for a horizontal normal YVec points up.
        /// </summary>
        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            XYZ n = normal.Normalize();
            XYZ x = XYZ.BasisZ.CrossProduct(n);
            x = x.GetLength() < 1e-9 ? XYZ.BasisX : x.Normalize();
            return new Plane(origin, x, n.CrossProduct(x));
        }

        public XYZ Origin { get; }
        public XYZ XVec { get; }
        public XYZ YVec { get; }
        public XYZ Normal => XVec.CrossProduct(YVec);
    }
}
