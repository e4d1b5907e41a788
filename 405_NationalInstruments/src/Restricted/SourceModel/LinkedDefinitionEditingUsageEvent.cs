/*
 * Logs one usage event carrying a single integer count: the count goes into a dictionary keyed by
 * a private enum and is passed, with two fixed keys and metadata, to the core event source.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Restricted.SourceModel
{
    internal static class LinkedDefinitionEditingUsageEvent
    {
        #region Property Enum

        /// <summary>
        /// Members name the entries of the logged value dictionary.
        /// </summary>
        private enum Property
        {
            NumberLocked
        }

        #endregion

        private const string Key = "NG_LOCK_EDITING_LINKED_DEFINITIONS";
        private const string UniqueKey = "]NV^JUTKScPXVSS]ROSKOUPXX[S^U]";

        public static void Log(int numberLocked)
        {
            var values = new Dictionary<Property, int>
            {
                {Property.NumberLocked, numberLocked}
            };

            // Tags the message as small and twice-per-day.
            var meta = UsageLogMetadata.CreateMetadata(LogMessageFrequency.TwicePerDay, LogMessageSize.Small);

            CoreEventSource.Log.LogUsage(Key, values, UniqueKey, meta);
        }
    }
}
