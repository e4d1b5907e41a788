/*
 * Exported through MEF as an ITedsChannelConfigurationStrategyProvider, this provider accepts TEDS
 * data whose template ID equals MicrophoneWithBuiltInPreamplifier. For that data it builds an IEPE
 * sound pressure strategy that expects sensitivity in V/Pa.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// TEDS Channel Configuration Strategy provider for Class 2 BED TEDS Template 27 - Microphone.
    /// </summary>
    [Export(typeof(ITedsChannelConfigurationStrategyProvider))]
    internal class Template27TedsChannelConfigurationStrategyProvider : TedsChannelConfigurationStrategyProviderBase
    {
        /// <inheritdoc/>
        protected override TedsTransducerTemplates SupportedTemplate { get { return TedsTransducerTemplates.MicrophoneWithBuiltInPreamplifier; } }

        /// <inheritdoc/>
        public override ITedsChannelConfigurationStrategy Create(TedsInformation tedsInformation)
        {
            // Each call returns a new strategy that holds the given TEDS data.
            // ParseTedsInformation must succeed before ConfigureChannel, because the sensitivity
            // is only read from the data during parsing.
            return new Template27TedsChannelConfigurationStrategy(tedsInformation);
        }
    }
}
