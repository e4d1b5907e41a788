using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Information about a parsable that is not known.
    /// </summary>
    public interface IUnknownParsableInfo
    {
        /// <summary>
        /// Gets the name of the parsable.
        /// </summary>
        XName Name { get; }

        /// <summary>
        /// Gets the schema of the parsable.
        /// </summary>
        IParsableNamespaceSchema Schema { get; }
    }
}
