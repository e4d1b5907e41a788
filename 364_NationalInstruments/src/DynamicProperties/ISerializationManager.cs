namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Manages the serialization of properties.
    /// </summary>
    public interface ISerializationManager
    {
        /// <summary>
        /// Parses a property.
        /// </summary>
        bool ParseProperty(IPropertyParser propertyParser, SerializablePropertySymbol symbol, IParsableErrorReporter errorReporter);
    }
}
