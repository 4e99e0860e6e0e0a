/*
 * Describes the XML layout that XmlSerializer maps to and from objects for a document whose root
 * element is named root and holds repeated ObjectType elements. Each such element becomes an
 * AhuObjectData with a type, a name, a position, a direction and a property block. The property
 * block is a mixed list whose entry class is chosen by element name. Every entry class carries two
 * attributes and a text value, kept as a string, a double or an enum depending on the class.
 * Numbers and enums are parsed during deserialization, so one malformed value makes the whole read
 * throw.
 */
using DraneZo.Revit.UnitUtilities.Enums;
using DraneZo.QualeRia.Model.Enums;
using System.Xml.Serialization;

namespace DraneZo.QualeRia.Service.DataService
{
    [XmlType(AnonymousType = true)]
    [XmlRoot(ElementName = "root", Namespace = "", IsNullable = false)]
    public partial class AhuData
    {
        /// <summary>
        /// There is no wrapper element: each ObjectType child of root becomes one array entry, in
        /// document order.
        /// </summary>
        [XmlElement("ObjectType")]
        public AhuObjectData[] ObjectType { get; set; }
        /// <summary>
        /// This property is excluded from the XML mapping, so it is null after deserialization and
        /// any value must be assigned in code.
        /// </summary>
        [XmlIgnore]
        public string? DxfName { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public partial class AhuObjectData
    {
        /// <summary>
        /// This value is read from an ObjectType element nested inside each ObjectType entry. Its
        /// text must match an enum member name exactly, including case, or deserialization throws.
        /// </summary>
        public ObjectType ObjectType { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Output is written in declaration order, so position and direction elements appear as X,
        /// Z, Y; no Order settings are given.
        /// </summary>
        public double PositionX { get; set; }
        public double PositionZ { get; set; }
        public double PositionY { get; set; }
        public double DirectionX { get; set; }
        public double DirectionZ { get; set; }
        public double DirectionY { get; set; }

        /// <summary>
        /// This maps to a child element named AHUPropData, because no attribute renames it; if that
        /// element is absent the property stays null.
        /// </summary>
        public AhuObjectPropertiesData AHUPropData { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public partial class AhuObjectPropertiesData
    {
        /// <summary>
        /// XmlSerializer picks each entry's class from its element name, so Type yields AhuType and
        /// SoundGeneration_dB yields SoundGenerationDB. Entries keep document order and may repeat,
        /// so readers must test each item's runtime type. Element names not listed here are skipped
        /// by default rather than rejected. When serializing, an item whose class is not listed
        /// makes the serializer throw.
        /// </summary>
        [XmlElement("AhuSfp", typeof(AhuSfp))]
        [XmlElement("AirFlow", typeof(AirFlow))]
        [XmlElement("Diameter", typeof(Diameter))]
        [XmlElement("Direction", typeof(Direction))]
        [XmlElement("RV5path", typeof(RV5path))]
        [XmlElement("EnergyClass", typeof(EnergyClass))]
        [XmlElement("ExhaustAirFlow", typeof(ExhaustAirFlow))]
        [XmlElement("ExhaustPressure", typeof(ExhaustPressure))]
        [XmlElement("Flow", typeof(Flow))]
        [XmlElement("Height", typeof(Height))]
        [XmlElement("Length", typeof(Length))]
        [XmlElement("Name", typeof(Name))]
        [XmlElement("OfferNumber", typeof(OfferNumber))]
        [XmlElement("PressureLoss", typeof(PressureLoss))]
        [XmlElement("Price", typeof(Price))]
        [XmlElement("SoundGeneration_dB", typeof(SoundGenerationDB))]
        [XmlElement("SumCurrent", typeof(SumCurrent))]
        [XmlElement("SumPower", typeof(SumPower))]
        [XmlElement("SupplyAirFlow", typeof(SupplyAirFlow))]
        [XmlElement("SupplyPressure", typeof(SupplyPressure))]
        [XmlElement("SupportFrameHeight", typeof(SupportFrameHeight))]
        [XmlElement("SystemType", typeof(SystemType))]
        [XmlElement("Type", typeof(AhuType))]
        [XmlElement("Weight", typeof(Weight))]
        [XmlElement("Width", typeof(Width))]
        [XmlElement("ecodesign2016", typeof(Ecodesign2016))]
        [XmlElement("ecodesign2018", typeof(Ecodesign2018))]
        public object[] Items { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public partial class AhuSfp
    {
        /// <summary>
        /// Both attributes of this class are plain strings, so any text is accepted and an absent
        /// attribute leaves null.
        /// </summary>
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public string u { get; set; }
        /// <summary>
        /// The text stays a string, so this entry is not parsed or checked.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class AirFlow
    {
        [XmlAttribute]
        public string d { get; set; }
        /// <summary>
        /// This attribute is parsed into DisplayUnitTypeAc by member name. A value that matches no
        /// member makes deserialization throw, and a missing attribute leaves the enum's zero
        /// value.
        /// </summary>
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        /// <summary>
        /// The text is parsed as an XML Schema double, regardless of the current culture, so "1.5"
        /// reads as 1.5 while "1,5" or empty text throws.
        /// </summary>
        [XmlText]
        public double Value { get; set; }
    }

    [XmlType(AnonymousType = true)]
    public partial class Diameter
    {
        /// <summary>
        /// This class uses the same mapping as AirFlow: an enum attribute and double text, with the
        /// same parse rules.
        /// </summary>
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class Direction
    {
        [XmlAttribute]
        public string d { get; set; }
        /// <summary>
        /// Unlike the numeric entries, this attribute is a plain string and is not checked against
        /// DisplayUnitTypeAc.
        /// </summary>
        [XmlAttribute]
        public string u { get; set; }
        /// <summary>
        /// The text is parsed as the FlowDirection enum by member name, and any other text makes
        /// deserialization throw.
        /// </summary>
        [XmlText]
        public FlowDirection Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class RV5path
    {

        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public string u { get; set; }
        /// <summary>
        /// This value is kept as a plain string, like EnergyClass below, so no check applies.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class EnergyClass
    {

        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public string u { get; set; }
        [XmlText]
        public string Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class ExhaustAirFlow
    {
        /// <summary>
        /// The exhaust and supply flow and pressure classes all use the double text and enum
        /// attribute mapping described for AirFlow.
        /// </summary>
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class ExhaustPressure
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class Flow
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class Height
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class Length
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class Name
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public string u { get; set; }
        /// <summary>
        /// This Name class is the property-block entry; the object's own Name above is a separate
        /// plain string element.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class OfferNumber
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public string u { get; set; }
        [XmlText]
        public string Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class PressureLoss
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class Price
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public string u { get; set; }
        /// <summary>
        /// This value is text, not a number, so whatever the source contains passes through
        /// unchanged.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class SoundGenerationDB
    {
        /// <summary>
        /// The class name differs from the element name SoundGeneration_dB; the link between them
        /// is made only by the Items attribute list.
        /// </summary>
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public string u { get; set; }
        [XmlText]
        public string Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class SumCurrent
    {
        /// <summary>
        /// The current, power, frame height, weight and width classes use the same double and enum
        /// mapping as AirFlow.
        /// </summary>
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class SumPower
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class SupplyAirFlow
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class SupplyPressure
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class SupportFrameHeight
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class SystemType
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public string u { get; set; }
        [XmlText]
        public string Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class AhuType
    {
        /// <summary>
        /// This class is reached through the element name Type, as listed on Items.
        /// </summary>
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public string u { get; set; }
        [XmlText]
        public string Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class Weight
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class Width
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public DisplayUnitTypeAc u { get; set; }
        [XmlText]
        public double Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class Ecodesign2016
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public string u { get; set; }
        /// <summary>
        /// Both ecodesign entries keep their text as plain strings with no parsing.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
    [XmlType(AnonymousType = true)]
    public partial class Ecodesign2018
    {
        [XmlAttribute]
        public string d { get; set; }
        [XmlAttribute]
        public string u { get; set; }
        /// <summary>
        /// The element name ecodesign2018 starts lower-case, and element names are matched by case,
        /// so only that exact spelling maps here.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
}
