using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An implementation of <see cref="IRegistrantCapabilities"/>.
    /// </summary>
    internal sealed class RegistrantCapabilitiesImplementation : MetadataViewBase, IRegistrantCapabilities
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RegistrantCapabilitiesImplementation"/> class.
        /// </summary>
        /// <param name="metadataValues">The metadata values.</param>
        public RegistrantCapabilitiesImplementation(IDictionary<string, object> metadataValues) : base(metadataValues)
        {
        }

        /// <inheritdoc />
        /// <value><inheritdoc /></value>
        public IEnumerable<string> AssociatedNamespaces { get; private set; }

        /// <inheritdoc />
        /// <value><inheritdoc /></value>
        public bool IsRestrictedToInternalNamespaces { get; private set; }
    }
}
