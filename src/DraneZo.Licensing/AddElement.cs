using System.Xml.Serialization;

namespace DraneZo.Licensing
{
    /// <summary>
    /// One key and value pair read from the attributes of an add element.
    /// </summary>
    public class AddElement
    {
        /// <summary>
        /// A missing attribute leaves this null, so read it with a null check.
        /// </summary>
        [XmlAttribute("key")]
        public string Key { get; set; }

        /// <summary>
        /// Kept as text; callers convert it to whatever type they need.
        /// </summary>
        [XmlAttribute("value")]
        public string Value { get; set; }
    }
}
