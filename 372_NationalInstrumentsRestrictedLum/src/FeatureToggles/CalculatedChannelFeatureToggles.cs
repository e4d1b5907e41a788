using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    // Written new (declared in no file; the formula's and statistics' view models read it): the calculated channels'
    // feature toggles, in the form of the DAQmx provider's own (FlexLoggerDAQmxFeatureToggles).
    /// <summary>
    /// The calculated channels' toggles: whether a formula's or a statistics channel's row offers the batch
    /// configuration of its channels (the detailed configuration column).
    /// </summary>
    [ExportFeatureToggles]
    public sealed class CalculatedChannelFeatureToggles : FeatureTogglesProvider<CalculatedChannelFeatureToggles>
    {
        public const string FormulaChannelsBatchChannelConfiguration = "CalculatedChannel.FeatureToggle.FormulaChannelsBatchChannelConfiguration";

        public const string StatisticsChannelsBatchChannelConfiguration = "CalculatedChannel.FeatureToggle.StatisticsChannelsBatchChannelConfiguration";

        private static readonly FeatureToggleValueCache _formulaChannelsBatchChannelConfiguration = CreateFeatureToggleValueCache(FormulaChannelsBatchChannelConfiguration);

        private static readonly FeatureToggleValueCache _statisticsChannelsBatchChannelConfiguration = CreateFeatureToggleValueCache(StatisticsChannelsBatchChannelConfiguration);

        /// <summary>Gets a value indicating whether a formula channel's row offers the batch configuration.</summary>
        public static bool IsFormulaChannelsBatchChannelConfigurationEnabled => _formulaChannelsBatchChannelConfiguration.IsEnabled;

        /// <summary>Gets a value indicating whether a statistics channel's row offers the batch configuration.</summary>
        public static bool IsStatisticsChannelsBatchChannelConfigurationEnabled => _statisticsChannelsBatchChannelConfiguration.IsEnabled;
    }
}
