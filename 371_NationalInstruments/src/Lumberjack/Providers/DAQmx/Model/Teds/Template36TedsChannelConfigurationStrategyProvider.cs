/*
 * Exported through MEF as an ITedsChannelConfigurationStrategyProvider, this provider matches TEDS
 * data whose template ID equals the Thermocouple template. For that data it hands out a
 * Template36TedsChannelConfigurationStrategy.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// TEDS Channel Configuration Strategy provider for Class 2 BED TEDS Template 36 - Thermocouple.
    /// </summary>
    [Export(typeof(ITedsChannelConfigurationStrategyProvider))]
    internal class Template36TedsChannelConfigurationStrategyProvider : TedsChannelConfigurationStrategyProviderBase
    {
        /// <inheritdoc/>
        protected override TedsTransducerTemplates SupportedTemplate { get { return TedsTransducerTemplates.Thermocouple; } }

        /// <inheritdoc/>
        public override ITedsChannelConfigurationStrategy Create(TedsInformation tedsInformation)
        {
            // A fresh strategy is created on every call, wrapping only the TEDS data passed in, so
            // no state is shared between channels.
            return new Template36TedsChannelConfigurationStrategy(tedsInformation);
        }
    }
}
