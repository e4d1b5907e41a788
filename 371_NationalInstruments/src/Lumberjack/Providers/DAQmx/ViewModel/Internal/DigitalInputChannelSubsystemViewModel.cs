/*
 * Wraps a digital input channel subsystem model in the shared channel-subsystem view model and
 * changes only how sample-rate commands are offered. An on-demand subsystem gets one
 * software-timed command under a static table header, and every other sample-rate level falls back
 * to the base class's commands.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using Model = NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using Resources = NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class DigitalInputChannelSubsystemViewModel : ChannelSubsystemViewModel
    {
        public DigitalInputChannelSubsystemViewModel(Model.DigitalInputChannelSubsystemModel model, IChannelProviderStrategy strategy)
            :base(model, strategy)
        {
        }

        public override void AddSampleRateCommands(ICommandPresentationContext context)
        {
            if (Model.SampleRateLevel == SampleRateLevel.OnDemand)
            {
                // In the on-demand case the base method is not called, so the base class adds none
                // of its sample-rate commands here.
                context.Add(new SoftwareTimedSampleRateLevelCommand(),
                    StaticDigitalOnDemandTextBlockFactory.ForTableHeader(Resources.LocalizedStrings.SoftwareTimedSampleRateLevel));
            }
            else
            {
                base.AddSampleRateCommands(context);
            }
        }
    }
}
