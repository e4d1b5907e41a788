using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    // Written new: the channel view-model providers create these rows, no file declared them. They are in the form of
    // their digital siblings (DigitalInputChannelViewModel, DigitalOutputChannelViewModel); a numeric channel's live
    // value is the formatted value its base shows.

    /// <summary>
    /// The I/O table row of a counter input channel (the on-board and chassis counters alike).
    /// </summary>
    internal sealed class CounterInputChannelViewModel : InputChannelViewModel
    {
        internal CounterInputChannelViewModel(CounterInputChannelModel model, IChannelProviderStrategy strategy)
            : base(model, strategy)
        {
        }
    }

    /// <summary>
    /// The I/O table row of an analog output channel: its live value in its generation units, its reset value a number.
    /// </summary>
    internal sealed class AnalogOutputChannelViewModel : OutputChannelViewModel
    {
        internal AnalogOutputChannelViewModel(AnalogOutputChannelModel model, IChannelProviderStrategy strategy)
            : base(model, strategy)
        {
        }

        protected override void CreateLiveValueAttribute()
        {
            this.AddLiveDoubleFormattedValueAttribute(Model.Host, Model.FullName, CreateValueFormatter);
        }

        protected override void AddResetValueSetContent(ICommandPresentationContext context)
        {
            context.Add(SetOutputResetValueCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
        }
    }
}
