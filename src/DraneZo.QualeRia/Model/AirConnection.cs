/*
 * An air duct connection of an AHU. It holds the system type, a rectangular size or a diameter,
 * air flow, pressure loss and a list of sound generation values, and turns them into a Revit duct
 * connector and family parameter values. CreateConnector takes or builds the host face and chooses
 * a round or rectangular profile from Diameter. It then creates the connector with a duct system
 * derived from SystemType and sizes it through SetConnectorParams. GetParameterNamesWithValues and
 * GetDesicription translate SystemType into parameter names and a label.
 * MapPropertiesToFamilyParameters hands the object to the mapper service.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using DraneZo.QualeRia.Model.Enums;
using DraneZo.QualeRia.Service.DataService;
using DraneZo.QualeRia.Service.MapperService;
using DraneZo.QualeRia.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DraneZo.QualeRia.Model
{
    public class AirConnection : AhuConnection
    {
        /// <summary>
        /// The base class stores the mapper, and MapPropertiesToFamilyParameters is its only user
        /// here.
        /// </summary>
        public AirConnection(IAhuMapperService mapper) : base(mapper)
        {
        }

        private AirConnectionType _systemType;
        private double _width;
        private double _height;
        private List<double> _soundGeneration;
        private Revit.UnitUtilities.Enums.DisplayUnitTypeAc _dimensionUnit;
        private AirFlow _airFlow;
        private PressureLoss _pressureLoss;

        public AirConnectionType SystemType { get => _systemType; set => _systemType = value; }
        public double Width { get => _width; set => _width = value; }
        public double Height { get => _height; set => _height = value; }
        /// <summary>
        /// This is the product of the two sides in their own units, so 0.5 by 0.4 gives 0.2;
        /// Diameter plays no part.
        /// </summary>
        public double Area => Width * Height;
        public List<double> SoundGeneration { get => _soundGeneration; set => _soundGeneration = value; }
        /// <summary>
        /// Joins the values with single spaces in the current culture's number format, so [63.5,
        /// 70] gives "63.5 70". An empty list makes Aggregate throw, and a null list makes Select
        /// throw.
        /// </summary>
        public string SoundGenerationString => SoundGeneration.Select(n => n.ToString()).Aggregate((n1, n2) => n1 + " " + n2);
        public Revit.UnitUtilities.Enums.DisplayUnitTypeAc DimensionUnit { get => _dimensionUnit; set => _dimensionUnit = value; }
        public AirFlow AirFlow { get => _airFlow; set => _airFlow = value; }
        public PressureLoss PressureLoss { get => _pressureLoss; set => _pressureLoss = value; }

        public override void CreateConnector(Document doc, Face face = null)
        {
            // Without a supplied face, a new thin extrusion is drawn at Position and its face
            // becomes the host, with Width laid along the plane's Y vector.
            if (face == null)
            {
                SetConnectionFace(doc, Direction, Width, Height);
            }
            else
            {
                _connectionFace = face;
            }

            // Any positive Diameter gives a round profile, and Width and Height are then left out
            // of the connector size.
            ConnectorProfileType shape = this.Diameter > 0 ? ConnectorProfileType.Round : ConnectorProfileType.Rectangular;

            if (ConnectionFace != null)
            {
                // SetConnectorParams reads Connector.Shape, so it has to run after the connector
                // is created here.
                _connector = ConnectorElement.CreateDuctConnector(doc, GetSystemClasiffication(), shape, ConnectionFace.Reference);
                SetConnectorParams();
            }
        }

        /// <summary>
        /// con_extract is labelled "Return Air", and any type outside the four cases gives an empty
        /// string.
        /// </summary>
        public string GetDesicription()
        {
            switch (_systemType)
            {
                case AirConnectionType.con_supply:
                    return "Supply Air";
                case AirConnectionType.con_outdoor:
                    return "Outdoor Air";
                case AirConnectionType.con_exhaust:
                    return "Exhaust Air";
                case AirConnectionType.con_extract:
                    return "Return Air";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Builds the six family parameter values for this connection. SystemType chooses the
        /// parameter names, while the values always come from the same properties. Any other type
        /// returns an empty dictionary. For the four listed types, AirFlow and PressureLoss must
        /// not be null and SoundGeneration must not be empty, because every case reads them.
        /// </summary>
        public Dictionary<string, object> GetParameterNamesWithValues()
        {
            Dictionary<string, object> returnDic = new Dictionary<string, object>();

            switch (SystemType)
            {
                case AirConnectionType.con_exhaust:
                    returnDic.Add(AhuFamilyParameterNames.ExhaustAirConnectionDiameter, Diameter);
                    returnDic.Add(AhuFamilyParameterNames.ExhaustAirConnectionWidth, Width);
                    returnDic.Add(AhuFamilyParameterNames.ExhaustAirConnectionHeight, Height);
                    returnDic.Add(AhuFamilyParameterNames.ActualExhaustAirFlow, AirFlow.Value);
                    returnDic.Add(AhuFamilyParameterNames.ActualExhaustPressureDrop, PressureLoss.Value);
                    returnDic.Add(AhuFamilyParameterNames.ExhaustOutletSoundGenerationDB, SoundGenerationString);
                    break;
                case AirConnectionType.con_extract:
                    returnDic.Add(AhuFamilyParameterNames.ReturnAirConnectionDiameter, Diameter);
                    returnDic.Add(AhuFamilyParameterNames.ReturnAirConnectionWidth, Width);
                    returnDic.Add(AhuFamilyParameterNames.ReturnAirConnectionHeight, Height);
                    returnDic.Add(AhuFamilyParameterNames.ActualReturnAirFlow, AirFlow.Value);
                    returnDic.Add(AhuFamilyParameterNames.ActualReturnPressureDrop, PressureLoss.Value);
                    returnDic.Add(AhuFamilyParameterNames.ReturnOutletSoundGenerationDB, SoundGenerationString);
                    break;
                case AirConnectionType.con_outdoor:
                    returnDic.Add(AhuFamilyParameterNames.OutdoorAirConnectionDiameter, Diameter);
                    returnDic.Add(AhuFamilyParameterNames.OutdoorAirConnectionWidth, Width);
                    returnDic.Add(AhuFamilyParameterNames.OutdoorAirConnectionHeight, Height);
                    returnDic.Add(AhuFamilyParameterNames.ActualOutdoorAirFlow, AirFlow.Value);
                    returnDic.Add(AhuFamilyParameterNames.ActualOutdoorPressureDrop, PressureLoss.Value);
                    returnDic.Add(AhuFamilyParameterNames.OutdoorOutletSoundGenerationDB, SoundGenerationString);
                    break;
                case AirConnectionType.con_supply:
                    returnDic.Add(AhuFamilyParameterNames.SupplyAirConnectionDiameter, Diameter);
                    returnDic.Add(AhuFamilyParameterNames.SupplyAirConnectionWidth, Width);
                    returnDic.Add(AhuFamilyParameterNames.SupplyAirConnectionHeight, Height);
                    returnDic.Add(AhuFamilyParameterNames.ActualSupplyAirFlow, AirFlow.Value);
                    returnDic.Add(AhuFamilyParameterNames.ActualSupplyPressureDrop, PressureLoss.Value);
                    returnDic.Add(AhuFamilyParameterNames.SupplyOutletSoundGenerationDB, SoundGenerationString);
                    break;
            }

            return returnDic;
        }

        /// <summary>
        /// All writing is delegated to the mapper given to the constructor.
        /// </summary>
        internal override void MapPropertiesToFamilyParameters(FamilyManager familyManager)
        {
            _mapper.MapAirConnectionInfoToFamily(familyManager, this);
        }

        /// <summary>
        /// Same centred rectangle, 0.01 thick, as the base version, except that Height runs along
        /// the plane's Y vector and Width along X. That is the reverse of how CreateConnector
        /// passes them to the base method.
        /// </summary>
        protected Extrusion GetConnectorExtrusion(Document doc, XYZ direction)
        {
            CurveArrArray profile = new CurveArrArray();
            CurveArray curves = new CurveArray();

            var plane = GetAhuObjectPlane(doc, direction);

            XYZ sizeVector1 = plane.YVec * Height;
            XYZ sizeVector2 = plane.XVec * Width;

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

            return doc.FamilyCreate.NewExtrusion(true, profile, PlaneUtils.NewSketchPlane(doc, plane), 0.01);
        }

        /// <summary>
        /// A rectangular connector gets Height and Width and a round one gets Diameter, which
        /// covers both shapes CreateConnector can choose.
        /// </summary>
        protected override void SetConnectorParams()
        {
            if (Connector.Shape == ConnectorProfileType.Rectangular)
            {
                ParameterUtilsAc.SetParameterValue(Connector, BuiltInParameter.CONNECTOR_HEIGHT, Height);
                ParameterUtilsAc.SetParameterValue(Connector, BuiltInParameter.CONNECTOR_WIDTH, Width);
            }
            else if (Connector.Shape == ConnectorProfileType.Round)
            {
                ParameterUtilsAc.SetParameterValue(Connector, BuiltInParameter.CONNECTOR_DIAMETER, Diameter);
            }
        }

        /// <summary>
        /// Outdoor air gets SupplyAir just like supply, extract becomes ReturnAir, and any unlisted
        /// type becomes UndefinedSystemType.
        /// </summary>
        protected DuctSystemType GetSystemClasiffication()
        {
            switch (SystemType)
            {
                case AirConnectionType.con_supply:
                    return DuctSystemType.SupplyAir;
                case AirConnectionType.con_outdoor:
                    return DuctSystemType.SupplyAir;
                case AirConnectionType.con_extract:
                    return DuctSystemType.ReturnAir;
                case AirConnectionType.con_exhaust:
                    return DuctSystemType.ExhaustAir;
                default:
                    return DuctSystemType.UndefinedSystemType;
            }
        }
    }
}
