using System.Collections.Generic;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Creates property parsers.
    /// </summary>
    public interface IPropertyParserFactory
    {
        /// <summary>
        /// Creates a property parser.
        /// </summary>
        IPropertyParser CreatePropertyParser(IParsable propertyOwner, UniversalParsingAlgorithm algorithm, IEnumerable<SerializablePropertySymbol> symbols);
    }
}
