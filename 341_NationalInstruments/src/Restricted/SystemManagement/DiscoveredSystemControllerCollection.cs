using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// An <see cref="IDiscoveredHardwareCollection"/> that only includes System Controller hardware.
    /// </summary>
    internal class DiscoveredSystemControllerCollection : FilteredDiscoveredHardwareCollection
    {
        /// <summary>Create a new instance</summary>
        /// <param name="discoveredHardwareCollection">The collection to take System Controllers from</param>
        public DiscoveredSystemControllerCollection(IDiscoveredHardwareCollection discoveredHardwareCollection) : base(discoveredHardwareCollection)
        {
        }

        /// <inheritdoc />
        protected override bool ShouldIncludeHardware(ISystemModelContent hardware) =>
            hardware.CheckValueIsTrue(DiscoverySymbols.IsSystemController);
    }
}
