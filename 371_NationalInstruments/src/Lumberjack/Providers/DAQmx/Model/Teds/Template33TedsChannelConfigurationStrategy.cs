using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    /// <summary>
    /// This class represents the strategy for configuring channels with TEDS Template 33 (96-005 / 11-1124-17).
    /// The result of parsing the TEDS template is stored internally so ConfigureChannel can apply it later to any configuration.
    /// </summary>
    public class Template33TedsChannelConfigurationStrategy : GeneralPurposeTedsTemplateChannelConfigurationStrategyBase
    {
        private TedsBridgeConfigurationParameters _bridgeConfigurationParameters;
        internal TedsBridgeConfigurationParameters BridgeConfigurationParameters
        {
            get { return _bridgeConfigurationParameters; }
        }

        /// <inheritdoc />
        protected override TedsValueConverter<Unit> ElectricalUnitTedsValueConverter
        {
            get
            {
                // Only "v/v" is recognized. Scaling is then done in mV/V through
                // ElectricalUnitsForScaling.
                return new TedsValueConverter<Unit>(new Dictionary<string, Unit>
                {
                    // TEDS Spec:                   176-024_TEDS_Templates_v2.7.0
                    // File format representations:     v/v = 3    = :31:   or :155:   = Volts per volt
                    { "v/v", Unit.VoltsOverVolts },
                });
            }
        }

        internal override SensorClass SensorClass
        {
            get { return SensorClass.Bridge; }
        }

        internal override Unit ElectricalUnitsForScaling
        {
            get { return Unit.MillivoltsPerVolt; }
        }

        /// <inheritdoc />
        public Template33TedsChannelConfigurationStrategy(TedsInformation tedsInformation) : base(tedsInformation)
        {
        }

        /// <inheritdoc />
        public override TedsConfigurationStatus ParseTedsInformation()
        {
            // Bridge parameters are read only after a successful base parse, so a failed base
            // parse leaves them unset.
            var tedsConfigurationStatus = base.ParseTedsInformation();
            if (!tedsConfigurationStatus.Success)
            {
                return tedsConfigurationStatus;
            }

            // Currently the user is not asked whether the excitation is on the high side (false) or return low side (true), so we choose false (high side) as default.
            return this.TedsInformation.TryGetBridgeConfigurationParameters(false, out _bridgeConfigurationParameters);
        }

        /// <inheritdoc />
        public override TedsConfigurationStatus CanConfigureChannel(AnalogInputChannelModel analogInputChannelModel)
        {
            var tedsConfigurationStatus = base.CanConfigureChannel(analogInputChannelModel);
            if (!tedsConfigurationStatus.Success)
            {
                return tedsConfigurationStatus;
            }
            // Bridge-specific limits are checked only once the generic scale checks have passed,
            // so the first failure found is the one returned.
            tedsConfigurationStatus = BridgeConfigurationParameters.CanConfigureChannel(analogInputChannelModel);
            if (!tedsConfigurationStatus.Success)
            {
                return tedsConfigurationStatus;
            }
            return TedsConfigurationStatusFactory.ForSuccess;
        }

        /// <inheritdoc />
        public override void ConfigureChannel(AnalogInputChannelModel analogInputChannelModel)
        {
            // Scaling is applied before the bridge settings, in the same order as in the checks.
            base.ConfigureChannel(analogInputChannelModel);

            // Configure bridge settings.
            // Only two point scale based settings could be derived.
            BridgeConfigurationParameters.ConfigureChannel(analogInputChannelModel);
        }
    }

    /// <summary>
    /// This class represents the channel configuration strategy provider for TEDS Template 33 (96-005 / 11-1124-17).
    /// </summary>
    [Export(typeof(ITedsChannelConfigurationStrategyProvider))]
    internal class Template33TedsChannelConfigurationStrategyProvider : TedsChannelConfigurationStrategyProviderBase
    {
        /// <inheritdoc />
        protected override TedsTransducerTemplates SupportedTemplate
        {
            get
            {
                return TedsTransducerTemplates.BridgeWithLinearOutput;
            }
        }

        /// <inheritdoc />
        public override ITedsChannelConfigurationStrategy Create(TedsInformation tedsInformation)
        {
            return new Template33TedsChannelConfigurationStrategy(tedsInformation);
        }
    }
}
