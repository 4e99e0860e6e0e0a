using System.Collections.Generic;
using System.Xml.Serialization;

namespace DraneZo.Licensing
{
    /// <summary>
    /// Holds the add entries of the appSettings section.
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// Each repeated add element becomes one entry, in document order; null when there are
        /// none.
        /// </summary>
        [XmlElement("add")]
        public List<AddElement> Adds { get; set; }
    }
}
