using System.Collections.Generic;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Serializes property values.
    /// </summary>
    public interface IPropertySerializer
    {
        /// <summary>
        /// Generates a property value.
        /// </summary>
        void Generate(SerializablePropertySymbol symbol, IPropertyGenerator generator, object value);

        /// <summary>
        /// Tries to parse a property value.
        /// </summary>
        bool TryParse(SerializablePropertySymbol symbol, IPropertyParser parser, out object value);

        /// <summary>
        /// Determines whether a property value is set.
        /// </summary>
        bool IsSet(SerializablePropertySymbol symbol, IParsable parsable, object currentValue, object defaultValue);

        /// <summary>
        /// Gets the namespace version compatibility information.
        /// </summary>
        IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility { get; }
    }
}
