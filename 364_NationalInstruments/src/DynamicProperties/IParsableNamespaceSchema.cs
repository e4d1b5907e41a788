using System;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// A namespace schema that can itself be parsed.
    /// </summary>
    public interface IParsableNamespaceSchema : INamespaceSchema, IXmlMutationFactory, IParsable
    {
        /// <summary>
        /// Checks the compatibility of persisted content with this namespace.
        /// </summary>
        ParsableNamespaceCompatibility CheckCompatibility(Version currentNamespaceVersion, Version oldestParsableVersion);
    }
}
