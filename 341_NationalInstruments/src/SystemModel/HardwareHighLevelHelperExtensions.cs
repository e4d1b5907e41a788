using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// The form of <see cref="IHardwareHighLevelHelper.CreateRoot"/> without a hardware identifier (written new: the DAQmx
    /// plug-in's catalog items call it so): as with a null identifier, the helpers take the one the catalog item's metadata gives, if any.
    /// </summary>
    public static class HardwareHighLevelHelperExtensions
    {
        /// <summary>Creates the root process of a hardware catalog item that has no hardware identifier.</summary>
        public static IProcess CreateRoot(this IHardwareHighLevelHelper helper, KindName kind, string localizedHardwareName, string catalogItemName)
        {
            return helper.CreateRoot(kind, localizedHardwareName, catalogItemName, null);
        }
    }
}
