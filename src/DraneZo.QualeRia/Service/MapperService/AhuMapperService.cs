/*
 * Turns deserialized AhuData into an AirHandlingUnit model and writes that model back into a Revit
 * family. MapToAhu takes the first AHU object for the unit's own values. It then adds a section,
 * air connection or pipe connection for each matching object, and MapToBase gives each object its
 * direction and positions. Property values are fetched by type through GetPropertyData, which
 * converts unit-bearing values to Revit API units in place. The three Map…InfoToFamily methods set
 * family parameter values, connector parameters and the associations between them, and depend on
 * the order of parameter names the model objects return.
 */
using Autodesk.Revit.DB;
using DraneZo.QualeRia.Model;
using DraneZo.QualeRia.Service.DataService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DraneZo.Revit.UnitUtilities;
using DraneZo.Revit.UnitUtilities.Enums;
using DraneZo.QualeRia.Model.Enums;
using DraneZo.QualeRia.Utilities;
using DraneZo.QualeRia.Service.ParameterService;
using DraneZo.QualeRia.Service.UnitProvider;

namespace DraneZo.QualeRia.Service.MapperService
{
    public class AhuMapperService : IAhuMapperService
    {
        /// <summary>
        /// Connector parameters addressed by raw BuiltInParameter values rather than named members;
        /// they are used only by the two connector methods at the end.
        /// </summary>
        private const BuiltInParameter DuctConnectorLossMethodParameter = (BuiltInParameter)(-1114136);
        private const BuiltInParameter DuctConnectorFlowParameter = (BuiltInParameter)(-1013405);
        private const BuiltInParameter DuctConnectorPressureDropParameter = (BuiltInParameter)(-1114108);
        private const BuiltInParameter PipeConnectorLossMethodParameter = (BuiltInParameter)(-1140230);
        private const BuiltInParameter PipeConnectorFlowDirectionParameter = (BuiltInParameter)(-1140248);
        private const BuiltInParameter PipeConnectorFlowConfigurationParameter = (BuiltInParameter)(-1140223);
        private const BuiltInParameter PipeConnectorPressureDropParameter = (BuiltInParameter)(-1140213);
        private const BuiltInParameter PipeConnectorFlowParameter = (BuiltInParameter)(-1140205);

        private static AhuMapperService _service;

        // Default construction removed for implementing Singleton pattern
        private AhuMapperService()
        {
        }

        static AhuMapperService()
        {
            _service = new AhuMapperService();
        }

        public static AhuMapperService Service
        {
            get { return _service; }
        }

        private void MapToBase(AhuObjectBase ahu, AhuObjectData ahuObjectData)
        {
            // Direction components are copied unconverted, so only positions change scale.
            ahu.Direction = new XYZ(ahuObjectData.DirectionX, ahuObjectData.DirectionY, ahuObjectData.DirectionZ);

            // StringPosition keeps the coordinates exactly as read; Position holds them after
            // MyUnit's millimetre conversion, so code reading either must know which one it uses.
            ahu.StringPosition = new XYZ(
                ahuObjectData.PositionX,
                ahuObjectData.PositionY,
                ahuObjectData.PositionZ);

            double xOffset = MyUnit.ConvertToInternalUnitsMillimeters(ahuObjectData.PositionX);
            double yOffset = MyUnit.ConvertToInternalUnitsMillimeters(ahuObjectData.PositionY);
            double zOffset = MyUnit.ConvertToInternalUnitsMillimeters(ahuObjectData.PositionZ);

            ahu.Position = new XYZ(xOffset, yOffset, zOffset);

            ahu.Name = ahuObjectData.Name;
        }

        private T GetPropertyData<T>(AhuObjectPropertiesData propData) 
        {
            // Takes the first item of type T, or the default for T when none is present.
            T propertyValue = propData.Items.OfType<T>().FirstOrDefault();

            // Conversion applies only to types exposing both a Value and a u property, with u of
            // type DisplayUnitTypeAc; other types are returned untouched.
            PropertyInfo valueProperty = typeof(T).GetProperty("Value");
            PropertyInfo unitProperty = typeof(T).GetProperty("u");

            if( (valueProperty != null) 
                && (unitProperty != null) 
                && (unitProperty.PropertyType == typeof(DisplayUnitTypeAc)))
            {
                DisplayUnitTypeAc valueUnit = (DisplayUnitTypeAc)unitProperty.GetValue(propertyValue);
                object value = valueProperty.GetValue(propertyValue);

                ForgeTypeId revitUnit = DraneZo.Revit.UnitUtilities.HelperUtilities.UnitsAcExtensionMethods.DisplayUnitTypeAcToRevit(valueUnit);

                // Skips conversion when the unit has no Revit equivalent or Value is not a double,
                // e.g. a string value.
                if (!(revitUnit.Empty() || !(value is double)))
                {
                    // The stored item itself is changed, so a second call for the same T on the
                    // same data would convert again; every mapping method below reads each type
                    // once per object, and u keeps the file's unit.
                    valueProperty.SetValue(propertyValue, MyUnit.CovertToAPI((double)value, revitUnit));
                }
            }
            
            return propertyValue;
        }

        private List<double> MapStringToNumList(string text, char seperator)
        {
            List<double> result = new List<double>();

            // Any token that fails to parse makes the whole result null. E.g. "45 50 52" gives
            // [45, 50, 52], while "45  50" has an empty token between the two spaces and gives
            // null. Parsing uses the current culture.
            string[] seperatedNum = text.Split(seperator);

            foreach(string num in seperatedNum)
            {
                double d = 0.0;
                if (double.TryParse(num, out d))
                {
                    result.Add(d);
                }
                else
                {
                    return null;
                }
            }

            return result;
        }

        public AirHandlingUnit MapToAhu(AhuData ahuData)
        {
            // First throws when the data holds no AHU object.
            AhuObjectData ahuObjectData = ahuData.ObjectType.First(o => o.ObjectType == ObjectType.AHU);
            AhuObjectPropertiesData ahuProperties = ahuObjectData.AHUPropData;

            // Height is fetched once because both its converted Value and its unit u are used.
            Height height = GetPropertyData<Height>(ahuProperties);

            // The unit receives the shared mapper, importer and parameter creation services.
            // bool.Parse throws unless the Ecodesign values read "True" or "False", ignoring case
            // and surrounding white space; a non-numeric sound string gives a null
            // SoundGeneration.
            AirHandlingUnit ahu = new AirHandlingUnit(
                Service,
                ImporterFileDataService.Service,
                AhuParameterCreationService.Service)
            {
                ProductType = GetPropertyData<AhuType>(ahuProperties).Value,
                ProductName = GetPropertyData<Name>(ahuProperties).Value,
                EnergyClass = GetPropertyData<DraneZo.QualeRia.Service.DataService.EnergyClass>(ahuProperties),
                Weight = GetPropertyData<Weight>(ahuProperties).Value,
                Sfp = GetPropertyData<AhuSfp>(ahuProperties),
                DimensionUnit = height.u,
                EcoDesign2016 = bool.Parse(GetPropertyData<Ecodesign2016>(ahuProperties).Value),
                EcoDesign2018 = bool.Parse(GetPropertyData<Ecodesign2018>(ahuProperties).Value),
                SumCurrent = GetPropertyData<SumCurrent>(ahuProperties),
                ExhaustAirFlow = GetPropertyData<ExhaustAirFlow>(ahuProperties),
                ExhaustPressure = GetPropertyData<ExhaustPressure>(ahuProperties),
                OfferNumber = GetPropertyData<OfferNumber>(ahuProperties),
                SoundGeneration = MapStringToNumList(GetPropertyData<SoundGenerationDB>(ahuProperties).Value, ' '),
                SumPower = GetPropertyData<SumPower>(ahuProperties),
                SupplyAirFlow = GetPropertyData<SupplyAirFlow>(ahuProperties),
                SupplyPressure = GetPropertyData<SupplyPressure>(ahuProperties)
            };

            double price = 0;
            // An unreadable price leaves 0, since TryParse sets the out value to 0 on failure.
            double.TryParse(GetPropertyData<Price>(ahuProperties).Value, out price);

            ahu.Price = price;
            ahu.Height = height.Value;
            ahu.Length = GetPropertyData<DraneZo.QualeRia.Service.DataService.Length>(ahuProperties).Value;
            ahu.Width = GetPropertyData<DraneZo.QualeRia.Service.DataService.Width>(ahuProperties).Value;
            // DxfFullName is the .dxf name GetData derived from the XML entry.
            ahu.DxfFullName = ahuData.DxfName;
            ahu.SupportFrameHeight = GetPropertyData<SupportFrameHeight>(ahuProperties).Value;

            // Name, direction and positions come from the AHU object itself, not from its property
            // list.
            MapToBase(ahu, ahuObjectData);

            // All objects are scanned, including the AHU one, which falls to the default case
            // along with any other type.
            foreach (AhuObjectData obj in ahuData.ObjectType)
            {
                switch (obj.ObjectType)
                {
                case ObjectType.AhuSection:
                    ahu.Sections.Add(MapToAhuSection(obj));
                    break;
                case ObjectType.AirConnection:
                    ahu.AirConnections.Add(MapToAirConnection(obj));
                    break;
                case ObjectType.PipeConnection:
                    ahu.PipeConnections.Add(MapToPipeConnection(obj));
                    break;
                default:
                    break;                 
                }
            }

            return ahu;
        }

        public AhuSection MapToAhuSection(AhuObjectData ahuObjectData)
        {
            AhuObjectPropertiesData properties = ahuObjectData.AHUPropData;

            Height height = GetPropertyData<Height>(properties);

            // Weight is kept as the whole property object here, while the AHU stores only its
            // Value.
            AhuSection ahu = new AhuSection
            {
                Weight = GetPropertyData<Weight>(properties),
                Height = height.Value,
                Width = GetPropertyData<Width>(properties).Value,
                Length = GetPropertyData<DraneZo.QualeRia.Service.DataService.Length>(properties).Value,
                DimensionUnit = height.u,
            };

            MapToBase(ahu, ahuObjectData);

            return ahu;
        }

        public AirConnection MapToAirConnection(AhuObjectData ahuObjectData)
        {
            AhuObjectPropertiesData properties = ahuObjectData.AHUPropData;
            // Enum.TryParse in this overload is case-sensitive, and on failure it writes the
            // enum's zero value over the initial assignment.
            AirConnectionType type = AirConnectionType.unknown;
            Enum.TryParse(GetPropertyData<SystemType>(properties).Value, out type);
            Height height = GetPropertyData<Height>(properties);
            
            // Diameter as well as Height and Width are read; the connector's shape later decides
            // which ones are tied to family parameters.
            AirConnection airConnection = new AirConnection(Service)
            {
                SystemType = type,
                Diameter = GetPropertyData<Diameter>(properties).Value,
                Height = height.Value,
                Width = GetPropertyData<Width>(properties).Value,
                DimensionUnit = height.u,
                AirFlow = GetPropertyData<AirFlow>(properties),
                PressureLoss = GetPropertyData<PressureLoss>(properties),
                SoundGeneration = MapStringToNumList(GetPropertyData<SoundGenerationDB>(properties).Value, ' ')
            };

            MapToBase(airConnection, ahuObjectData);

            return airConnection;
        }

        public PipeConnection MapToPipeConnection(AhuObjectData ahuObjectData)
        {
            AhuObjectPropertiesData properties = ahuObjectData.AHUPropData;
            // Diameter is the only dimension of a pipe connection and also supplies its unit.
            Diameter diameter = GetPropertyData<Diameter>(properties);

            PipeConnection pipeConnection = new PipeConnection(Service)
            {
                PipeName = GetPropertyData<Name>(properties).Value,
                FlowDirection = GetPropertyData<Direction>(properties).Value,
                Diameter = diameter.Value,
                DimensionUnit = diameter.u,
                PressureLoss = GetPropertyData<PressureLoss>(properties),
                Flow = GetPropertyData<Flow>(properties)
            };

            MapToBase(pipeConnection, ahuObjectData);

            return pipeConnection;
        }

        public void MapAhuInfoToFamily(FamilyManager familyManager, AirHandlingUnit ahu)
        {
            // Values are written in the model's units, where GetPropertyData already converted
            // them.
            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.ProductType, ahu.ProductType);
            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.ProductName, ahu.ProductName);
            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.ZalnevexFilePath, ahu.ZalnevexFilePath);

           
            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.Width, ahu.Width);

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.Height, ahu.Height);

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.Length, ahu.Length);
           
            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.SupplyAirFlow, ahu.SupplyAirFlow.Value);

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.ExhaustAirFlow, ahu.ExhaustAirFlow.Value);

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.SupplyStaticPressure, ahu.SupplyPressure.Value);

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.ExhaustStaticPressure, ahu.ExhaustPressure.Value);

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.SumPower, ahu.SumPower.Value);

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.SumCurrent, ahu.SumCurrent.Value);

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.SoundGenerationDB, ahu.SoundGenerationString);

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.Price, ahu.Price);

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.OfferNumber, ahu.OfferNumber.Value);

            // Convert.ToInt32 maps true to 1 and false to 0 before the cast, so the flags are
            // written as 1.0 or 0.0.
            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.Ecodesign2016, (double)Convert.ToInt32(ahu.EcoDesign2016));

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.Ecodesign2018, (double)Convert.ToInt32(ahu.EcoDesign2018));

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.AHUSpecificFanPower, ahu.Sfp.Value);

            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.Weight, ahu.Weight);
            
            ParameterUtilsAc.SetParameterValue(familyManager, AhuFamilyParameterNames.EnergyClass, ahu.EnergyClass.Value);
        }

        public void MapAirConnectionInfoToFamily(FamilyManager familyManager, AirConnection airConnection)
        {
            // Connections of type unknown get no description, parameters or associations.
            if(airConnection.SystemType == AirConnectionType.unknown)
            {
                return;
            }

            // Positions in this name list carry meaning below: 0 diameter, 1 width, 2 height, 3
            // flow, 4 pressure drop, so the order returned by GetParameterNamesWithValues must
            // stay fixed.
            var parameterNames = airConnection.GetParameterNamesWithValues();

            // The description comes from the connection's GetDesicription method and is written to
            // the connector, not to a family parameter.
            ParameterUtilsAc.SetParameterValue(airConnection.Connector, BuiltInParameter.RBS_CONNECTOR_DESCRIPTION, airConnection.GetDesicription());

            foreach (var parameter in parameterNames)
            {
                ParameterUtilsAc.SetParameterValue(familyManager, parameter.Key, parameter.Value);
            }

            // Round connectors tie only the diameter, rectangular ones width and height; other
            // shapes get no size association.
            switch (airConnection.Connector.Shape)
            {
                case ConnectorProfileType.Round:
                    ParameterUtilsAc.AssociateFamilyParameter(familyManager, parameterNames.Keys.ElementAt(0), airConnection.Connector, BuiltInParameter.CONNECTOR_DIAMETER);
                    break;
                case ConnectorProfileType.Rectangular:
                    ParameterUtilsAc.AssociateFamilyParameter(familyManager, parameterNames.Keys.ElementAt(1), airConnection.Connector, BuiltInParameter.CONNECTOR_WIDTH);
                    ParameterUtilsAc.AssociateFamilyParameter(familyManager, parameterNames.Keys.ElementAt(2), airConnection.Connector, BuiltInParameter.CONNECTOR_HEIGHT);
                    break;
                default:
                    break;
            }

            // Flow and pressure drop are tied for every shape, after the loss method is set.
            ParameterUtilsAc.SetParameterValue(airConnection.Connector, DuctConnectorLossMethodParameter, 4);
            ParameterUtilsAc.AssociateFamilyParameter(familyManager, parameterNames.Keys.ElementAt(3), airConnection.Connector, DuctConnectorFlowParameter);
            ParameterUtilsAc.AssociateFamilyParameter(familyManager, parameterNames.Keys.ElementAt(4), airConnection.Connector, DuctConnectorPressureDropParameter);
        }

        public void MapPipeConnectionInfoToFamily(FamilyManager familyManager, PipeConnection pipeConnection)
        {
            // Name positions used below: 0 diameter, 1 pressure drop, 2 flow.
            var parameterNames = pipeConnection.GetParameterNamesWithValues();

            // The pipe's name becomes the connector description.
            ParameterUtilsAc.SetParameterValue(pipeConnection.Connector, BuiltInParameter.RBS_CONNECTOR_DESCRIPTION, pipeConnection.PipeName);
            ParameterUtilsAc.SetParameterValue(pipeConnection.Connector, PipeConnectorLossMethodParameter, 4);
            // The flow direction comes from GetFlowDirecton, cast to its integer value for the
            // connector parameter.
            ParameterUtilsAc.SetParameterValue(pipeConnection.Connector, PipeConnectorFlowDirectionParameter, (int)pipeConnection.GetFlowDirecton());


            foreach (var parameter in parameterNames)
            {
                ParameterUtilsAc.SetParameterValue(familyManager, parameter.Key, parameter.Value);
            }

            // Drain connections get a flow configuration value and have the loss method set above
            // replaced, so this check must stay after that first assignment.
            if(pipeConnection.FlowDirection == FlowDirection.Drain)
            {
                ParameterUtilsAc.SetParameterValue(pipeConnection.Connector, PipeConnectorFlowConfigurationParameter, 1);
                ParameterUtilsAc.SetParameterValue(pipeConnection.Connector, PipeConnectorLossMethodParameter, 0);
            }

            // Unlike air connections, all three associations are made for every pipe connection.
            ParameterUtilsAc.AssociateFamilyParameter(familyManager, parameterNames.Keys.ElementAt(0), pipeConnection.Connector, BuiltInParameter.CONNECTOR_DIAMETER);
            ParameterUtilsAc.AssociateFamilyParameter(familyManager, parameterNames.Keys.ElementAt(1), pipeConnection.Connector, PipeConnectorPressureDropParameter);
            ParameterUtilsAc.AssociateFamilyParameter(familyManager, parameterNames.Keys.ElementAt(2), pipeConnection.Connector, PipeConnectorFlowParameter);
            
        }
    }
}
