// Stand-in for the Revit API (Autodesk.Revit.DB.ConnectorElement), which only Revit itself
// provides: a duct or pipe connector of a family, placed on a face, with its parameters: the size
// that fits its shape, its description, and the flow parameters the project names by raw id
// (its system type is not kept).
using System;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;

namespace Autodesk.Revit.DB
{
    public enum ConnectorProfileType
    {
        Invalid,
        Round,
        Rectangular,
        Oval
    }

    /// <summary>Stored as the integer value of a connector's flow direction parameter.</summary>
    public enum FlowDirectionType
    {
        Bidirectional,
        In,
        Out
    }

    public class ConnectorElement : Element
    {
        private static readonly ForgeTypeId Integer = new ForgeTypeId(SpecTypeId.Int);

        private ConnectorElement(Document document, ConnectorProfileType shape, Reference planarFace, ForgeTypeId size) : base(document)
        {
            if (planarFace == null)
                throw new ArgumentNullException(nameof(planarFace));
            Shape = shape;
            if (shape == ConnectorProfileType.Round)
            {
                Add("Diameter", size, BuiltInParameter.CONNECTOR_DIAMETER);
            }
            else
            {
                Add("Width", size, BuiltInParameter.CONNECTOR_WIDTH);
                Add("Height", size, BuiltInParameter.CONNECTOR_HEIGHT);
            }
            Add("Description", new ForgeTypeId(SpecTypeId.Text), BuiltInParameter.RBS_CONNECTOR_DESCRIPTION);
        }

        public ConnectorProfileType Shape { get; }

        public static ConnectorElement CreateDuctConnector(Document document, DuctSystemType ductSystemType, ConnectorProfileType profileShape, Reference planarFace)
        {
            var connector = new ConnectorElement(document, profileShape, planarFace, new ForgeTypeId("autodesk.spec.aec.hvac:ductSize"));
            connector.Add("Loss Method", Integer, (BuiltInParameter)(-1114136));
            connector.Add("Flow", SpecTypeId.AirFlow, (BuiltInParameter)(-1013405));
            connector.Add("Pressure Drop", SpecTypeId.HvacPressure, (BuiltInParameter)(-1114108));
            return connector;
        }

        /// <summary>A round pipe connector.</summary>
        public static ConnectorElement CreatePipeConnector(Document document, PipeSystemType pipeSystemType, Reference planarFace)
        {
            var connector = new ConnectorElement(document, ConnectorProfileType.Round, planarFace, SpecTypeId.PipeSize);
            connector.Add("Loss Method", Integer, (BuiltInParameter)(-1140230));
            connector.Add("Flow Direction", Integer, (BuiltInParameter)(-1140248));
            connector.Add("Flow Configuration", Integer, (BuiltInParameter)(-1140223));
            connector.Add("Pressure Drop", SpecTypeId.HvacPressure, (BuiltInParameter)(-1140213));
            connector.Add("Flow", new ForgeTypeId("autodesk.spec.aec.piping:flow"), (BuiltInParameter)(-1140205));
            return connector;
        }

        private void Add(string name, ForgeTypeId spec, BuiltInParameter builtInParameter) =>
            new Parameter(this, new InternalDefinition(name, spec, builtInParameter));
    }
}
