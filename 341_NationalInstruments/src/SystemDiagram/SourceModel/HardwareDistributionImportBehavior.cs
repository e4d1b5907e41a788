/*
 * Holds the three import options that control how the hardware configuration tool runs after
 * installation. The values are read from the distribution's dynamic properties and are then turned
 * into command-line arguments by the post-install action factory.
 */
using NationalInstruments.SystemManagement;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Get-only properties make each value fixed once constructed.
    /// </summary>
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
	    public static HardwareDistributionImportBehavior GetHardwareDistributionImportBehavior(
		    this DistributionDefinition distribution)
	    {
		    // Each cast fails at runtime if a property value is not a boxed bool.
		    return new HardwareDistributionImportBehavior(
			    (bool) distribution.GetPropertyValue(HardwareDistributionSymbols.ClearAllConfiguration),
			    (bool) distribution.GetPropertyValue(HardwareDistributionSymbols.AllowUserInteraction),
			    (bool) distribution.GetPropertyValue(HardwareDistributionSymbols.CloseOnSuccess));
	    }
    }
}
