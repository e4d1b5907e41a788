using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.RuntimeSerialization
{
    /// <summary>
    /// Metadata implementation
    /// </summary>
    public class TypeConverterMetadataImplementation : MetadataViewBase, ITypeConverterMetadata
    {
        /// <summary>
        /// Creates a new <see cref="TypeConverterMetadataImplementation"/>.
        /// </summary>
        public TypeConverterMetadataImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// The type that is converted by the converter.
        /// </summary>
        public string ConvertedType { get; private set; }
    }

    /// <summary>
    /// Metadata implementation
    /// </summary>
    public class TypeConverterTagMetadataImplementation : MetadataViewBase, ITypeConverterTagMetadata
    {
        /// <summary>
        /// Creates a new <see cref="TypeConverterTagMetadataImplementation"/>.
        /// </summary>
        public TypeConverterTagMetadataImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// The type that is converted by the converter.
        /// </summary>
        public string ConvertedType { get; private set; }

        /// <summary>
        /// The tag that identifies converted type.
        /// </summary>
        public string ConvertedTypeTag { get; private set; }
    }
}
