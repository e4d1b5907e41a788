using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Adds the key metadata value.
    /// Also provides a constant for the name of the XML attribute required on definition tags
    /// to support this export property.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class KeyAttribute : Attribute
    {
        /// <summary>
        /// Le XML required attribute for Key property, to support the key property on definitions.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XML", Justification = "TODO")]
        public static readonly string XMLAttributeName = "Key";

        /// <summary>
        /// Exposed as composition metadata through the Key property; definition XML carries it
        /// under the attribute named by XMLAttributeName.
        /// </summary>
        private readonly string _key;

        /// <summary>
        /// Creates a new instance of a KeyAttribute.
        /// </summary>
        /// <param name="key">Key to be attached to the attributed class.</param>
        public KeyAttribute(string key) : base()
        {
            _key = key;
        }

        /// <summary>
        /// The key to be attached to the attributed export.
        /// </summary>
        public string Key
        {
            get { return _key; }
        }
    }
}
