namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Writes property values during generation.
    /// </summary>
    public interface IPropertyGenerator
    {
        /// <summary>
        /// Writes a value.
        /// </summary>
        void WriteValue(string value);

        /// <summary>
        /// Gets the owner of the property.
        /// </summary>
        IParsable Owner { get; }
    }
}
