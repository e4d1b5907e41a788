using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Mediates the configuration of an edge counting channel: the reset on a PFI line comes from its input model, the
    /// initial value and the increment per pulse from its pulse counter scale, and the driver's counts are those values
    /// taken back through the scale.
    /// </summary>
    internal sealed class EdgeCounterConfigurationMediator : CounterInputConfigurationMediator, IEdgeCounterConfigurationMediator
    {
        public EdgeCounterConfigurationMediator(InputChannelModel channel) : base(channel)
        {
        }

        private new EdgeCounterInputModel InputModel => (EdgeCounterInputModel)base.InputModel;

        private new PulseCounterScaleModel ScaleModel => (PulseCounterScaleModel)base.ScaleModel;

        public double PFIResetValue => InputModel.PFIResetValue;

        public bool ResetCountOnPFILine => InputModel.ResetCountOnPFILine;

        public double InitialValue => ScaleModel.InitialCount.Value;

        public double IncrementPerPulse => ScaleModel.IncrementPerPulse.Value;

        public double UnscaledInitialValue => ScaleModel.ReverseScale(InitialValue);

        public double UnscaledPFIResetValue => ScaleModel.ReverseScale(PFIResetValue);
    }
}
