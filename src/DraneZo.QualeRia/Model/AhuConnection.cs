/*
 * Base for AHU connections that keeps a connector element, the face that hosts it and a diameter,
 * and lets subclasses build that face. SetConnectionFace draws a rectangle centred on the plane
 * made from a direction and Position. It extrudes the rectangle 0.01 thick in the family document
 * and keeps the one face of that extrusion that lies on Position. Subclasses implement
 * CreateConnector, which needs the face first, and SetConnectorParams, which needs the connector
 * to exist.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using DraneZo.QualeRia.Service.MapperService;
using DraneZo.QualeRia.Utilities;
using System;
using System.Linq;

namespace DraneZo.QualeRia.Model
{
    public abstract class AhuConnection : AhuObjectBase

    {
        /// <summary>
        /// AirConnection makes a round connector when this is above zero and a rectangular one
        /// otherwise.
        /// </summary>
        protected double _diameter;
        protected ConnectorElement _connector;
        protected Face _connectionFace;
        protected IAhuMapperService _mapper;

        public abstract void CreateConnector(Document doc, Face face = null);
        
        protected abstract void SetConnectorParams();

        public AhuConnection(IAhuMapperService mapper)
        {
            _mapper = mapper;
        }

        public double Diameter { get => _diameter; set => _diameter = value; }
        public ConnectorElement Connector { get => _connector; }
        public Face ConnectionFace { get => _connectionFace; }

        protected void SetConnectionFace(Document doc, XYZ direction, double width, double height)
        {
            var extrusionShape = GetConnectorExtrusion(doc, direction, width, height);
            // Single throws if no face, or more than one face, of the new extrusion passes through
            // Position.
            _connectionFace = FaceUtils.GetFacesOnPoint(extrusionShape, Position).Single();
        }

        protected Extrusion GetConnectorExtrusion(Document doc, XYZ direction, double width, double height)
        {
            CurveArrArray profile = new CurveArrArray();
            CurveArray curves = new CurveArray();

            var plane = GetAhuObjectPlane(doc, direction);

            // Width runs along the plane's Y vector and height along its X vector. With width 2
            // and height 1, the corners sit at ±1 on Y and ±0.5 on X around the origin.
            XYZ sizeVector1 = plane.YVec * width;
            XYZ sizeVector2 = plane.XVec * height;

            XYZ startPoint = plane.Origin - sizeVector1 / 2 - sizeVector2 / 2;
            XYZ endPoint = plane.Origin + sizeVector1 / 2 - sizeVector2 / 2;
            XYZ altStartPoint = plane.Origin + sizeVector1 / 2 + sizeVector2 / 2;
            XYZ altEndPoint = plane.Origin - sizeVector1 / 2 + sizeVector2 / 2;

            Line line1 = Line.CreateBound(startPoint, endPoint);
            Line line2 = Line.CreateBound(endPoint, altStartPoint);
            Line line3 = Line.CreateBound(altStartPoint, altEndPoint);
            Line line4 = Line.CreateBound(altEndPoint, startPoint);

            curves.Append(line1);
            curves.Append(line2);
            curves.Append(line3);
            curves.Append(line4);

            profile.Append(curves);

            // The 0.01 depth is in Revit internal length units. doc.FamilyCreate limits this to a
            // family document, and the call needs an open transaction.
            return doc.FamilyCreate.NewExtrusion(true, profile, PlaneUtils.NewSketchPlane(doc, plane), 0.01);
        }
    }
}
