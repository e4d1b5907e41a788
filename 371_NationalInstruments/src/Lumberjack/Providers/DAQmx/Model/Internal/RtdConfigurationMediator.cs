/*
 * Exposes an RTD channel's sensor coefficients, excitation value and maximum resistance range by
 * narrowing the inherited input and sensor models to their RTD types.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class RtdConfigurationMediator : ResistanceConfigurationMediator, IRtdConfigurationMediator
    {
        public RtdConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }

        /// <summary>
        /// Both narrowed accessors yield null when the channel's models are not RTD types, and
        /// every getter below dereferences them. The channel must therefore carry an RtdInputModel
        /// and an RtdSensorModel.
        /// </summary>
        private RtdInputModel InputModel
        {
            get { return base.InputModel as RtdInputModel; }
        }

        private new RtdSensorModel SensorModel
        {
            get { return base.SensorModel as RtdSensorModel; }
        }

        public RtdAlphaCoefficient AlphaCoefficient
        {
            get { return SensorModel.AlphaCoefficient; }
        }
        public double R0
        {
            get { return SensorModel.R0; }
        }
        public double A
        {
            get { return SensorModel.A; }
        }
        public double B
        {
            get { return SensorModel.B; }
        }
        public double C
        {
            get { return SensorModel.C; }
        }
        /// <summary>
        /// Read through the input model's excitation model, not through the sensor.
        /// </summary>
        public double ExcitationValue
        {
            get { return InputModel.ExcitationModel.ExcitationValue; }
        }
        public ValueAndUnit<Range<double>> MaximumRtdResistanceRange
        {
            get { return InputModel.MaximumRtdResistanceRange; }
        }
    }
}
