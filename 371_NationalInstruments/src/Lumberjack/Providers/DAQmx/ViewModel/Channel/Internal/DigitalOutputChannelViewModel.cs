using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    /// <summary>
    /// Channel view model for <see cref="DigitalOutputChannelModel"/>.
    /// </summary>
    internal sealed class DigitalOutputChannelViewModel : OutputChannelViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalOutputChannelViewModel"/> class.
        /// </summary>
        /// <param name="model">The associated model.</param>
        /// <param name="strategy">The strategy for updating the DAQmx hardware.</param>
        internal DigitalOutputChannelViewModel(DigitalOutputChannelModel model, IChannelProviderStrategy strategy)
            : base(model, strategy)
        {
        }

        /// <summary>
        /// Create the <see cref="ChannelSpecIOAttributeKeys.LiveValueEnumKey"/>.
        /// </summary>
        protected override void CreateLiveValueAttribute()
        {
            // Takes the host straight from the output model, while the input channel reaches it
            // through its module model. The value pairs and converter match the input channel.
            ChannelSpecIOAttributeFactory.AddLiveValueEnumAttribute(
                this,
                DigitalUtilities.DigitalValuePairs,
                Model.Host,
                Model.FullName,
                DigitalUtilities.ConvertDigitalValueToString);
        }

        /// <inheritdoc/>
        protected override void AddResetValueSetContent(ICommandPresentationContext context)
        {
            // Offers the output reset value as an enum command, built on the same digital value
            // set that the live value uses.
            context.AddEnumCommand(SetOutputResetValueEnumCommand.Instance, true);
        }
    }
}
