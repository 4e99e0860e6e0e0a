using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Plumbing;
using DraneZo.QualeRia.Model.Enums;
using DraneZo.QualeRia.Service.DataService;
using DraneZo.QualeRia.Service.MapperService;
using DraneZo.QualeRia.Utilities;
using System.Collections.Generic;

namespace DraneZo.QualeRia.Model
{
    public class PipeConnection : AhuConnection
    {
        public PipeConnection(IAhuMapperService mapper) : base(mapper)
        {
        }

        private string _pipeName;
        private FlowDirection _flowDirection;
        private Revit.UnitUtilities.Enums.DisplayUnitTypeAc _dimensionUnit;
        private PressureLoss _pressureLoss;
        private Flow _flow;

        public string PipeName { get => _pipeName; set => _pipeName = value; }
        public FlowDirection FlowDirection { get => _flowDirection; set => _flowDirection = value; }
        public Revit.UnitUtilities.Enums.DisplayUnitTypeAc DimensionUnit { get => _dimensionUnit; set => _dimensionUnit = value; }
        public PressureLoss PressureLoss { get => _pressureLoss; set => _pressureLoss = value; }
        public Flow Flow { get => _flow; set => _flow = value; }

        /// <summary>
        /// When no face is passed, a thin square extrusion as wide as the pipe is built at Position
        /// facing Direction and its face is used. The connector is always round.
        /// </summary>
        public override void CreateConnector(Document doc, Face face = null)
        {
            if (face == null)
            {
                SetConnectionFace(doc, Direction, Diameter, Diameter);
            }
            else
            {
                _connectionFace = face;
            }

            if (ConnectionFace != null)
            {
                _connector = ConnectorElement.CreatePipeConnector(doc, GetSystemClassification(), ConnectionFace.Reference);
                SetConnectorParams();
            }
        }

        /// <summary>
        /// Keys are the names AhuParameterCreationService gives this connection's family parameters,
        /// in the order the mapper binds them: diameter, pressure drop, flow. PressureLoss and Flow
        /// must be set.
        /// </summary>
        public Dictionary<string, object> GetParameterNamesWithValues()
        {
            Dictionary<string, object> returnDic = new Dictionary<string, object>();

            returnDic.Add($"{PipeName} Diameter", Diameter);
            returnDic.Add($"{PipeName} Pressure Drop", PressureLoss.Value);
            returnDic.Add($"{PipeName} Flow", Flow.Value);

            return returnDic;
        }

        /// <summary>
        /// Seen from the unit: supply water flows in, return water and drainage flow out.
        /// </summary>
        public FlowDirectionType GetFlowDirecton()
        {
            switch (FlowDirection)
            {
                case FlowDirection.Supply:
                    return FlowDirectionType.In;
                case FlowDirection.Return:
                case FlowDirection.Drain:
                    return FlowDirectionType.Out;
                default:
                    return FlowDirectionType.Bidirectional;
            }
        }

        internal override void MapPropertiesToFamilyParameters(FamilyManager familyManager)
        {
            _mapper.MapPipeConnectionInfoToFamily(familyManager, this);
        }

        protected override void SetConnectorParams()
        {
            ParameterUtilsAc.SetParameterValue(Connector, BuiltInParameter.CONNECTOR_DIAMETER, Diameter);
        }

        protected PipeSystemType GetSystemClassification()
        {
            switch (FlowDirection)
            {
                case FlowDirection.Supply:
                    return PipeSystemType.SupplyHydronic;
                case FlowDirection.Return:
                    return PipeSystemType.ReturnHydronic;
                case FlowDirection.Drain:
                    return PipeSystemType.Sanitary;
                default:
                    return PipeSystemType.UndefinedSystemType;
            }
        }
    }
}
