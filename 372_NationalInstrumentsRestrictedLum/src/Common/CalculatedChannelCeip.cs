using NationalInstruments.Core;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Common
{

    /// <summary>
    /// Class defining the CalculatedChannel custom CEIP provider.
    /// </summary>
    public static class CalculatedChannelCeip
    {

        /// <summary>
        /// CEIP key used for logging the statistics channel
        /// </summary>
        public static readonly string StatisticsChannelKey = "FLEXLOGGER_STATISTICSCHANNEL";

        /// <summary>
        /// Keys of the usage record; their names become the property names in the log.
        /// </summary>
        private enum Property
        {
            Action,
            CalculationType
        }

        private enum StatisticsChannelAction
        {
            Add,
            Remove
        }

        /// <summary>
        /// Logs CEIP regarding add of a Statistics channel
        /// </summary>
        /// <param name="channel">Channel which was added</param>
        public static void StatisticsChannelAdded(IStatisticsChannelDescription channel)
        {
            LogStatisticsChannelCeip(channel, StatisticsChannelAction.Add);
        }

        /// <summary>
        /// Logs CEIP regarding remove of a Statistics channel
        /// </summary>
        /// <param name="channel">Channel which was removed</param>
        public static void StatisticsChannelRemoved(IStatisticsChannelDescription channel)
        {
            LogStatisticsChannelCeip(channel, StatisticsChannelAction.Remove);
        }

        private static void LogStatisticsChannelCeip(IStatisticsChannelDescription channel, StatisticsChannelAction action)
        {
            // Enum names are logged as text, so renaming an Action or StatisticsType member
            // changes the recorded values.
            var properties = new Dictionary<Property, string>()
            {
                [Property.Action] = action.ToString(),
                [Property.CalculationType] = channel.CalculationType.ToString()
            };

            // Add and remove share one key and differ only by the Action property.
            CoreEventSource.Log.LogUsage(StatisticsChannelKey, properties, "USOgSYVNOaZ^P[Sb[SRZMWHX]LV");
        }
    }
}
