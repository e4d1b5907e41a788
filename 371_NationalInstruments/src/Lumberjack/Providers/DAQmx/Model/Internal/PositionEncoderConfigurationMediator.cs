/*
 * Base mediator for position encoder counter channels that combines the sensor, input and scale
 * models. The Z-index value comes from the sensor model in scaled units and is converted back to
 * raw units by reversing the linear scale. The initial value is the scale's effective y-intercept,
 * and whether the Z pulse is used comes from the input model. Subclasses supply the units per
 * pulse.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal abstract class PositionEncoderConfigurationMediator : CounterInputConfigurationMediator, IPositionEncoderConfigurationMediator
    {
        protected PositionEncoderConfigurationMediator(InputChannelModel channel)
            : base(channel)
        {
        }

        private PositionEncoderSensorModel SensorModel
        {
            get
            {
                // These three properties use direct casts, so a channel holding another model type
                // throws InvalidCastException instead of yielding null.
                return (PositionEncoderSensorModel)base.SensorModel;
            }
        }

        private PositionEncoderInputModel InputModel
        {
            get
            {
                return (PositionEncoderInputModel)base.InputModel;
            }
        }

        private LinearScaleApiModel ScaleModel
        {
            get
            {
                return (LinearScaleApiModel)base.ScaleModel;
            }
        }

        public double ZIndexValue
        {
            get
            {
                return SensorModel.ZIndexValue;
            }
        }
        
        public double UnscaledZIndexValue
        {
            get
            {
                // The scaled Z-index value is mapped back to raw counts through the inverse of the
                // linear scale model.
                return ScaleModel.ReverseScale(ZIndexValue);
            }
        }

        public bool UseZPulse
        {
            get
            {
                return InputModel.UseZPulse;
            }
        }

        public double InitialValue
        {
            get
            {
                return ScaleModel.EffectiveYIntercept;
            }
        }

        public abstract double UnitPerPulse { get; }
    }
}
