using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents export metadata about the capabilities of a registrant.
    /// </summary>
    [MetadataViewImplementation(typeof(RegistrantCapabilitiesImplementation))]
    public interface IRegistrantCapabilities
    {
        /// <summary>
        /// Gets the namespaces associated with the registrant.
        /// </summary>
        IEnumerable<string> AssociatedNamespaces { get; }

        /// <summary>
        /// Gets a value indicating whether the registrant is restricted to internal namespaces.
        /// </summary>
        bool IsRestrictedToInternalNamespaces { get; }
    }
}
