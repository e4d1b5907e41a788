/*
 * Answers a bridge channel's configuration questions, reading the bridge settings from the
 * channel's sensor model and the offered choices from its input model.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Mediates a bridge channel's configuration: the bridge settings stored on its sensor and the choices
    /// its input offers.
    /// </summary>
    internal class BridgeConfigurationMediator : AnalogInputConfigurationMediator, IBridgeConfigurationMediator
    {
        public BridgeConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }

        /// <summary>
        /// The cast with as gives null unless the sensor is a bridge sensor, and the members below
        /// read it without a check.
        /// </summary>
        protected new BridgeSensorModel SensorModel => base.SensorModel as BridgeSensorModel;

        private new BridgeInputModel InputModel => base.InputModel as BridgeInputModel;

        public BridgeConfiguration BridgeConfiguration => SensorModel.BridgeConfiguration;

        /// <summary>
        /// A new list is built on each read, so the caller's copy does not follow later changes.
        /// </summary>
        public IReadOnlyList<BridgeConfiguration> SupportedBridgeConfigurations => InputModel.SupportedBridgeConfigurations.ToList();

        public double BridgeResistance => SensorModel.BridgeResistance;

        /// <summary>
        /// Pairs the stored offset with its own stored unit, not a fixed unit.
        /// </summary>
        public ValueAndUnit<double> InitialBridgeOffset =>
            new ValueAndUnit<double>(SensorModel.InitialBridgeOffset, SensorModel.InitialBridgeOffsetUnits);

        public IEnumerable<double> QuarterBridgeCompletionResistorValues => InputModel.QuarterBridgeCompletionResistorValues;

        public double ShuntCalibrationGainAdjustment => SensorModel.EffectiveShuntGainAdjustmentValue;

        public bool SupportsShuntCalibration => InputModel.SupportsShuntCalibration;
    }
}
