using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Source model builder for the pxi chassis slots
    /// </summary>
    internal interface IPxiChassisSlotBuilder
    {
        /// <summary>
        /// Gets a value that indicates whether the slot contributes to the total slot count.
        /// </summary>
        /// <remarks>
        /// If the chassis has shared EEPROM, most slots will have a count value of 1 so that they count toward the total
        /// number of slots that get built. In an EEPROM sharing mode, one slot's device will take the value of X where
        /// X is equal to the number of slots in the chassis and will count towards the total True value here.
        /// </remarks>
        bool ContributesToSlotCount { get; }

        /// <summary>
        /// Builds the pxi chassis slot source model.
        /// </summary>
        /// <param name="builder">The source model builder</param>
        /// <param name="helper">The chassis helper holding source model information for the built device</param>
        /// <param name="root">Process introspection root</param>
        /// <param name="slotNumber">current slot number</param>
        void Build(ICatalogItemBuilder builder, IChassisHighLevelHelper helper, IProcess root, int slotNumber);
    }
}
