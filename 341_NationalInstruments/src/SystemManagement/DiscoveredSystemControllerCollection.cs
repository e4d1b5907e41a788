using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// An <see cref="FilteredDiscoveredHardwareCollection"/> object containing all discovered system controller RootHardware.
    /// </summary>
    internal sealed class DiscoveredSystemControllerCollection : FilteredDiscoveredHardwareCollection
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveredSystemControllerCollection"/> class.
        /// </summary>
        /// <param name="discoveredHardwareCollection"> The discovery collection to draw from.</param>
        public DiscoveredSystemControllerCollection(IDiscoveredHardwareCollection discoveredHardwareCollection)
            : base(discoveredHardwareCollection)
        {
        }
        #endregion

        /// <summary>
        /// Should the specified hardware should be included in this collection.
        /// </summary>
        /// <param name="hardware">The hardware to check.</param>
        /// <returns>True if it should be in the collection, false otherwise.</returns>
        protected override bool ShouldIncludeHardware(ISystemModelContent hardware)
        {
            // Includes only hardware whose IsSystemController value is true; a missing value
            // leaves the hardware out.
            return hardware.CheckValueIsTrue(DiscoverySymbols.IsSystemController);
        }
    }
}
