/*
 * Picks a strategy provider for a TEDS reading by comparing the reading's template ID with the
 * template that a derived provider declares. Derived providers supply only that template and the
 * Create factory, and share this matching logic.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using System;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// IsSupported and Create are meant to be used together: Create is only meaningful for TEDS
    /// data that IsSupported accepted.
    /// </summary>
    internal abstract class TedsChannelConfigurationStrategyProviderBase : ITedsChannelConfigurationStrategyProvider
    {
        #region Child Classes should Implement

        /// <summary>
        /// Gets the <see cref="TedsTransducerTemplates">TEDS Transducer Template</see> ID that is supported.
        /// </summary>
        protected abstract TedsTransducerTemplates SupportedTemplate { get; }


        /// <inheritdoc/>
        public abstract ITedsChannelConfigurationStrategy Create(TedsInformation tedsInformation);

        #endregion

        /// <inheritdoc/>
        public bool IsSupported(TedsInformation tedsInformation)
        {
            // Converting the enum gives its underlying numeric value, so the match is purely
            // numeric and the culture argument has no effect on it.
            return tedsInformation.TemplateId == Convert.ToUInt32(SupportedTemplate, System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
