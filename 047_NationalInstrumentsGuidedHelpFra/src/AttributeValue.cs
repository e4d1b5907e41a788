using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;


namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    /// <summary>
    /// This class simply stores an Attribute String and a Value String into
    /// an object that is intended to work nicely with the IParseGenerate Interface
    /// </summary>
    public class AttributeValue
    {
        /// <summary>
        /// This Constructor creates an AttributeValue Object and takes a string Attribute and a
        /// string value
        /// </summary>
        public AttributeValue(string attribute, string value)
        {
            // Both strings are stored as given. Null or empty is not rejected, and both stay
            // settable afterwards.
            this.Attribute = attribute;
            this.Value = value;
        }
        /// <summary>
        /// this is the Attribute name
        /// </summary>
        public string Attribute { get; set; }
        /// <summary>
        /// this is the value of the attribute
        /// </summary>
        public string Value { get; set; }
    }
}
