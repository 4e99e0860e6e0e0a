using System.Xml.Serialization;

namespace DraneZo.Licensing
{
    /// <summary>
    /// Root of an XML configuration document read with XmlSerializer; the element name must match
    /// the file exactly.
    /// </summary>
    [XmlRoot("configuration")]
    public class DistributorConfiguration
    {
        /// <summary>
        /// Null when the document has no appSettings element.
        /// </summary>
        [XmlElement("appSettings")]
        public AppSettings AppSettings { get; set; }
    }
}
