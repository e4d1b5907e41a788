namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Reads a value from the text it is saved as.
    /// </summary>
    public abstract class XmlValueSerializer
    {
        /// <summary>
        /// Reads a value.
        /// </summary>
        /// <param name="serializedValue">The text.</param>
        /// <returns>The value.</returns>
        public abstract object Parse(string serializedValue);
    }
}
