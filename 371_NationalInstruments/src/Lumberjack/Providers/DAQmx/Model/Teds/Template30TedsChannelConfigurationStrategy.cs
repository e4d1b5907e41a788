using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
	/// This class represents the strategy for configuring channels with TEDS default Template 30 (24585) without IEPE.
	/// The result of parsing the TEDS template is stored internally so ConfigureChannel can apply it later to any configuration.
	/// </summary>
	public class Template30TedsChannelConfigurationStrategy : GeneralPurposeTedsTemplateChannelConfigurationStrategyBase
	{
		/// <inheritdoc />
		protected override TedsValueConverter<Unit> ElectricalUnitTedsValueConverter
		{
			get
			{
				// "v" and "volts" both map to Volt, so either spelling in the datasheet parses.
				return new TedsValueConverter<Unit>(new Dictionary<string, Unit>
                {
                    // TEDS Spec:                   24851_TEDSFinalDISWOImplementationSigned.pdf
                    // File format representations:     volts = 141: (Volts)
                    { "v", Unit.Volts },
                    { "volts", Unit.Volts },
                });
			}
		}

		internal override SensorClass SensorClass
		{
			get { return SensorClass.Voltage; }
		}

		/// <summary>
		/// This matches the electrical unit, so no unit conversion is needed when scaling.
		/// </summary>
		internal override Unit ElectricalUnitsForScaling
		{
			get { return Unit.Volts; }
		}

		/// <inheritdoc />
		public Template30TedsChannelConfigurationStrategy(TedsInformation tedsInformation) : base(tedsInformation)
		{
		}
	}

	/// <summary>
    /// This class represents the channel configuration strategy provider for TEDS default Template 30 (24585) without IEPE.
    /// </summary>
    [Export(typeof(ITedsChannelConfigurationStrategyProvider))]
	internal class Template30TedsChannelConfigurationStrategyProvider : TedsChannelConfigurationStrategyProviderBase
	{
        /// <inheritdoc />
        protected override TedsTransducerTemplates SupportedTemplate
        {
            get
            {
                return TedsTransducerTemplates.HighLevelVoltageOutput;
            }
        }

		/// <inheritdoc />
		public override ITedsChannelConfigurationStrategy Create(TedsInformation tedsInformation)
		{
			return new Template30TedsChannelConfigurationStrategy(tedsInformation);
		}
	}
}
