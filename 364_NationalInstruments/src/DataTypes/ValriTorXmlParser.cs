using NationalInstruments.Composition;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Reads the XML of a data type (as the type XML generator writes it) in the context of an application's composition
    /// host (written new from its callers, which persist data types beside recorded data and compiled code).
    /// </summary>
    public class ValriTorXmlParser : ValriTorXmlParserBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValriTorXmlParser"/> class.
        /// </summary>
        /// <param name="factory">The factory the types are made by.</param>
        /// <param name="host">The composition host of the application the types belong to.</param>
        public ValriTorXmlParser(ValriTorFactory factory, ICompositionHost host)
            : base(factory)
        {
            Host = host;
        }

        /// <summary>Gets the composition host of the application the types belong to.</summary>
        public ICompositionHost Host { get; }
    }
}
