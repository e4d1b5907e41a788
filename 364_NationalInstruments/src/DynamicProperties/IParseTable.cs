namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// A table of shared content used while parsing.
    /// </summary>
    public interface IParseTable : IParsable
    {
        /// <summary>
        /// Gets a value indicating whether the table contents are serialized.
        /// </summary>
        bool SerializeTableContents { get; }

        /// <summary>
        /// Gets a value indicating whether the table is kept after parsing.
        /// </summary>
        bool RetainAfterParse { get; }

        /// <summary>
        /// Merges another table into this one.
        /// </summary>
        void Merge(IParseTable other);
    }
}
