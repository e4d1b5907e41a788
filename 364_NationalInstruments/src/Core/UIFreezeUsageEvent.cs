/*
 * Records a usage event when a dispatcher operation's execution time reaches the threshold and
 * usage logging is enabled; the event carries that time and the operation's priority as text, and
 * is sent under a fixed key and id.
 */
using System.Collections.Generic;
using System.Windows.Threading;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Core
{
    internal static class UIFreezeUsageEvent
    {
        private enum UsageProperty
        {
            FreezeTimeInMilliseconds,
            DispatcherPriority
        }

        private const string Key = "NG_UI_FREEZE";

        private const string UniqueId = "]N_XM\\TLdT";

        internal const long UIFreezeThreshold = 500;

        public static void LogUIFreezeIfNecessary(
            long executionTime,
            DispatcherOperation operation)
        {
            // Only times below the threshold are skipped, so a time of exactly 500 is logged and
            // 499 is not.
            if (executionTime < UIFreezeThreshold
                || !CoreEventSource.Log.IsUsageLoggingEnabled())
            {
                return;
            }

            var usageProperties = new Dictionary<UsageProperty, object>
            {
                { UsageProperty.FreezeTimeInMilliseconds, executionTime },
                { UsageProperty.DispatcherPriority, operation.Priority.ToString() }
            };

            CoreEventSource.Log.LogUsage(Key, usageProperties, UniqueId);
        }
    }
}
