using System;
using System.Xml.Serialization;

namespace Elsavel.Common
{
    /// <summary>
    /// This represents a name/value pair.
    /// </summary>
    [Serializable]
    public class NameValuePair
    {
        private string _name;
        private string _value;
        
        /// <summary>
        /// Default constructor required by xml serializer.
        /// </summary>
        public NameValuePair()
        {
        }

        /// <summary>
        /// Initializes a new instance of NameValuePair class to the
        /// specified name and value.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="value">Value.</param>
        public NameValuePair(string name, string value)
        {
            _name = name;
            _value = value;
        }

        /// <summary>
        /// Gets or sets a name.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            // Both properties are written as XML attributes, so null values are left out of the
            // serialized output.
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets a value.
        /// </summary>
        [XmlAttribute]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
