using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// This class represents the strategy for configuring channels with TEDS Templates 31 (24580), since TEDS Template 31 is currently equal from a driver perspective to TEDS Template 30 (24585) without IEPE
    /// The result of parsing the TEDS template is stored internally so ConfigureChannel can apply it later to any configuration.
    /// </summary>
    public class Template31TedsChannelConfigurationStrategy : GeneralPurposeTedsTemplateChannelConfigurationStrategyBase
    {
        /// <inheritdoc />
        protected override TedsValueConverter<Unit> ElectricalUnitTedsValueConverter
        {
            get
            {
                // Lowercase keys are used, and both ampere and milliampere abbreviations are
                // accepted. Scaling still runs in amperes through ElectricalUnitsForScaling.
                return new TedsValueConverter<Unit>(new Dictionary<string, Unit>
                {
                    // TEDS template 31 standard (24851-1-2010) ignores electrical units in table 23, so recognize potential abbreviations for these electrical units.
                    { "a", Unit.Amps },
                    { "ma", Unit.MilliAmps },
                });
            }
        }

        internal override SensorClass SensorClass
        {
            get { return SensorClass.Current; }
        }

        /// <summary>
        /// Amperes is the scaling unit regardless of whether the datasheet said "a" or "ma".
        /// </summary>
        internal override Unit ElectricalUnitsForScaling
        {
            get { return Unit.Amps; }
        }

        /// <inheritdoc />
        public Template31TedsChannelConfigurationStrategy(TedsInformation tedsInformation) : base(tedsInformation)
        {
        }
    }

    /// <summary>
    /// This class represents the channel configuration strategy provider for TEDS Template 31 (24580).
    /// We can do that since TEDS Template 31 is currently equal from a driver perspective to TEDS Template 30 (24585) without IEPE
    /// </summary>
    [Export(typeof(ITedsChannelConfigurationStrategyProvider))]
    internal class Template31TedsChannelConfigurationStrategyProvider : TedsChannelConfigurationStrategyProviderBase
    {
        /// <inheritdoc />
        protected override TedsTransducerTemplates SupportedTemplate
        {
            get
            {
                return TedsTransducerTemplates.CurrentLoopOutput;
            }
        }

        /// <inheritdoc />
        public override ITedsChannelConfigurationStrategy Create(TedsInformation tedsInformation)
        {
            return new Template31TedsChannelConfigurationStrategy(tedsInformation);
        }
    }
}
