/*
 * Supplies strain scale parameters for a channel. Bridge type, Poisson ratio, gage resistance,
 * gage factor and shunt gain adjustment are read from its StrainSensorModel. Lead resistance and
 * initial voltage are fixed at 0, and excitation voltage at 1.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class StrainScaleParameters : IStrainScaleParameters
    {
        private readonly InputChannelModel _channelModel;

        /// <summary>
        /// The ?. gives null for a null channel, but each property that reads the sensor model then
        /// throws. A sensor model of another type makes the cast throw.
        /// </summary>
        private StrainSensorModel SensorModel => (StrainSensorModel)_channelModel?.SensorModel;

        public StrainScaleParameters(InputChannelModel channelModel)
        {
            _channelModel = channelModel;
        }
        
        /// <summary>
        /// The bridge type enum is first converted to its driver value and then cast to int.
        /// </summary>
        public int BridgeType => (int)StrainInputModel.StrainGageBridgeTypeConverter.ConvertValueToDriver(SensorModel.StrainGageBridgeType);

        public double PoissonRatio => SensorModel.ScaleModel.PoissonRatio;

        public double GageResistance => SensorModel.BridgeResistance;

        public double LeadResistance => 0.0;

        public double InitialVoltage => 0.0;

        public double GageFactor => SensorModel.ScaleModel.GageFactor;

        public double ShuntCalibrationGainAdjust => SensorModel.EffectiveShuntGainAdjustmentValue;

        public double ExcitationVoltage => 1.0;
    }
}
