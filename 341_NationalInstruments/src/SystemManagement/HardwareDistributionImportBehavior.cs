/*
 * Bundles three import flags, read from a distribution's properties, into a read-only value. The
 * post-install action factory turns that value into command-line arguments for the configuration
 * tool.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SystemManagement
{
    internal struct HardwareDistributionImportBehavior
    {
        public HardwareDistributionImportBehavior(bool clearAllConfiguration, bool allowUserInteraction, bool closeOnSuccess)
        {
            ClearAllConfiguration = clearAllConfiguration;
            AllowUserInteraction = allowUserInteraction;
            CloseOnSuccess = closeOnSuccess;
        }

        public bool ClearAllConfiguration { get; }
        public bool AllowUserInteraction { get; }
        public bool CloseOnSuccess { get; }
    }

    internal static class HardwareDistributionImportBehaviorExtensions
    {
        public static HardwareDistributionImportBehavior GetHardwareDistributionImportBehavior(this DistributionDefinition distribution)
        {
            // The arguments go in constructor order: clear-all, user interaction, then
            // close-on-success. Each property value is unboxed straight to bool, so a stored value
            // of any other type throws here instead of falling back to a default.
            return new HardwareDistributionImportBehavior(
                (bool)distribution.GetPropertyValue(HardwareDistributionSymbols.ClearAllConfiguration),
                (bool)distribution.GetPropertyValue(HardwareDistributionSymbols.AllowUserInteraction),
                (bool)distribution.GetPropertyValue(HardwareDistributionSymbols.CloseOnSuccess));
        }
    }
}
