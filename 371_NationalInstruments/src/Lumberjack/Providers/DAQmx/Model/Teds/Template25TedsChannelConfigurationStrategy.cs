using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// This class represents the strategy for configuring channels with TEDS Template 25 (24851-1-2010).
    /// The result of parsing the TEDS template is stored internally so ConfigureChannel can apply it later to any configuration.
    /// </summary>
    public class Template25TedsChannelConfigurationStrategy : IepeTedsTemplateChannelConfigurationStrategyBase
    {
        /// <inheritdoc />
        public Template25TedsChannelConfigurationStrategy(TedsInformation tedsInformation) : base(tedsInformation)
        {
        }

        /// <summary>
        /// Set only by ParseTedsInformation. Until then it holds the enum's default value.
        /// </summary>
        private PhysicalMeasurement _physicalMeasurement;

        internal override PhysicalMeasurement PhysicalMeasurement
        {
            get { return _physicalMeasurement; }
        }

        /// <inheritdoc />
        public override TedsConfigurationStatus ParseTedsInformation()
        {
            var tedsConfigurationStatus = base.ParseTedsInformation();
            if (!tedsConfigurationStatus.Success)
            {
                return tedsConfigurationStatus;
            }
            // Since there is no direct template for Physical measurements,  we assume that anything that is in MeterPerSecondSquared it is Acceleration and anything else Force
            _physicalMeasurement = PhysicalUnits == Unit.MetersPerSecondSquared ? PhysicalMeasurement.Acceleration : PhysicalMeasurement.Force;

            return TedsConfigurationStatusFactory.ForSuccess;
        }

        /// <inheritdoc />
        protected override TedsValueConverter<Unit> ExpectedSensitivityUnitsTedsValueConverter
        {
            get
            {
                // The keys are lowercase forms of the sensitivity unit strings. The value is the
                // physical unit implied by the sensitivity's denominator: "v/n" gives Newton, so
                // the measurement becomes Force.
                return new TedsValueConverter<Unit>(new System.Collections.Generic.Dictionary<string, Unit>
                {
                    // The standard 24851-1-2010 in table 26 mentions 
                    // File format representations:     "V/(m/s^2)" =  "136 37"   = Volt/MeterSecondSquared
                    // We also recognize the "V/N" as described in earlier versions of the TEDS Spec:
                    // File format representations:         "V/N" = "136 31"      = Voltage per Newton
                    { "v/(m/s^2)", Unit.MetersPerSecondSquared },
                    { "v/n", Unit.Newtons },
                });
            }
        }
    }

    /// <summary>
    /// This class represents the channel configuration strategy provider for TEDS Template 25 (24851-1-2010).
    /// </summary>
    [Export(typeof(ITedsChannelConfigurationStrategyProvider))]
    internal class Template25TedsChannelConfigurationStrategyProvider : TedsChannelConfigurationStrategyProviderBase
    {
        /// <inheritdoc />
        protected override TedsTransducerTemplates SupportedTemplate
        {
            get
            {
                return TedsTransducerTemplates.AccelerometerOrForceTransducer;
            }
        }

        /// <inheritdoc />
        public override ITedsChannelConfigurationStrategy Create(TedsInformation tedsInformation)
        {
            return new Template25TedsChannelConfigurationStrategy(tedsInformation);
        }
    }
}
