/*
 * Exported through MEF as an ITedsChannelConfigurationStrategyProvider, this provider matches TEDS
 * data whose template ID equals StrainGage. It creates the bridge-based strain strategy that reads
 * range, bridge and gage settings.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// TEDS Channel Configuration Strategy provider for Class 2 BED TEDS Template 35 - Strain Gages.
    /// </summary>
    [Export(typeof(ITedsChannelConfigurationStrategyProvider))]
    internal class Template35TedsChannelConfigurationStrategyProvider : TedsChannelConfigurationStrategyProviderBase
    {
        /// <inheritdoc/>
        protected override TedsTransducerTemplates SupportedTemplate { get { return TedsTransducerTemplates.StrainGage; } }

        /// <inheritdoc/>
        public override ITedsChannelConfigurationStrategy Create(TedsInformation tedsInformation)
        {
            // Each call builds a new strategy for the given data. Parsing must succeed before its
            // channel checks or configuration run.
            return new Template35TedsChannelConfigurationStrategy(tedsInformation);
        }
    }
}
