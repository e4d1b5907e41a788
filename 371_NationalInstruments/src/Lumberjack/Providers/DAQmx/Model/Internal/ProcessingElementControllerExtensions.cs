/*
 * Decides whether a subsystem channel, or the channel behind a controller, counts as active. It
 * must be a channel model or an unscaled output, and a resampled output counts only when data rate
 * resampling is enabled. The channel must also be enabled, available and configured.
 */
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal static class ProcessingElementControllerExtensions
    {
        public static bool IsActive(this IProcessingElementCommonController controller)
        {
            return IsActive(controller.SubsystemInfo);
        }

        public static bool IsActive(this ISubsystemChannel channel)
        {
            var subsystemChannel = channel as SubsystemChannel;
            // A channel that is not a SubsystemChannel casts to null and fails both type tests, so
            // it returns false below before any member is read.
            var isActive = subsystemChannel is IChannelModel || subsystemChannel is UnscaledOutputProcessingElementOutputInfo;

            // Resampled outputs derive from unscaled outputs, so they pass the test above and must
            // be switched off here when the toggle is off.
            if (isActive && subsystemChannel is ResampledProcessingElementOutputInfo && !FlexLoggerDAQmxFeatureToggles.IsDataRateResamplingEnabled)
                isActive = false;

            if (!isActive || subsystemChannel.Disabled || !subsystemChannel.Available || !subsystemChannel.Configured)
                return false;

            return true;
        }
    }
}
