/*
 * Collects usage metrics for one hierarchy build per envoy and logs them as a single record. Each
 * recording method finds or creates a HierarchyViewerCeipData entry in a shared concurrent map,
 * keyed by the envoy's CachedIdPath string, and sets one field on it. LogAndFlushData removes that
 * entry and passes it to CoreEventSource usage logging under the NG_HIERARCHY_VIEWER key. Every
 * method does nothing unless usage logging is enabled. TimeTakenInMilliseconds is only meaningful
 * when HierarchyBuildStart and HierarchyBuildStop were both called before flushing; otherwise the
 * unset time stays at its default value.
 */
using System;
using System.Collections.Concurrent;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.HierarchyViewer
{
    /// <summary>
    /// Ceip data to be logged for Hierarchy Viewer
    /// </summary>
    [Serializable]
    internal class HierarchyViewerCeipData
    {
        /// <summary>
        /// Gets start time
        /// </summary>
        public DateTime Start { get; internal set; }

        /// <summary>
        /// Gets Number of nodes
        /// </summary>
        public int Nodes { get; internal set; }

        /// <summary>
        /// Gets Number of edges
        /// </summary>
        public int Edges { get; internal set; }

        /// <summary>
        /// Gets number of components
        /// </summary>
        public int Components { get; internal set; }

        /// <summary>
        /// Gets end time
        /// </summary>
        public DateTime End { get; internal set; }

        /// <summary>
        /// Gets time taken in milliseconds
        /// </summary>
        public long TimeTakenInMilliseconds => (long)(End - Start).TotalMilliseconds;
    }

    /// <summary>
    /// This class is used to log CEIP data for Hierarchy Viewer
    /// </summary>
    public static class HierarchyViewerCeipLogger
    {
        /// <summary>
        /// One pending record per envoy path; entries stay here until LogAndFlushData removes them,
        /// so a build that is never flushed keeps its entry.
        /// </summary>
        private static readonly ConcurrentDictionary<string, HierarchyViewerCeipData> Map = new ConcurrentDictionary<string, HierarchyViewerCeipData>();
        internal static string Identifier = "]NRXL\\PYMW``XLaTY";

        internal static string Key => "NG_HIERARCHY_VIEWER";

        /// <summary>
        /// Start and Stop write DateTime.Now, so the measured duration follows the local clock; the
        /// two calls must share the same envoy to land in one record.
        /// </summary>
        internal static void HierarchyBuildStart(Envoy key)
        {
            if (IsEnabled())
            {
                var data = GetOrAdd(key);
                data.Start = DateTime.Now;
            }
        }

        internal static void HierarchyBuildStop(Envoy key)
        {
            if (IsEnabled())
            {
                var data = GetOrAdd(key);
                data.End = DateTime.Now;
            }
        }

        internal static void RecordNodeCount(Envoy key, int count)
        {
            if (IsEnabled())
            {
                var data = GetOrAdd(key);
                data.Nodes = count;
            }
        }

        internal static void RecordEdgesCount(Envoy key, int count)
        {
            if (IsEnabled())
            {
                var data = GetOrAdd(key);
                data.Edges = count;
            }
        }

        internal static void RecordComponentCount(Envoy key, int count)
        {
            if (IsEnabled())
            {
                var data = GetOrAdd(key);
                data.Components = count;
            }
        }

        internal static void LogAndFlushData(Envoy key)
        {
            if (IsEnabled())
            {
                HierarchyViewerCeipData data;
                // Removing the entry before logging means a second flush for the same envoy starts
                // from a fresh record.
                Map.TryRemove(new CachedIdPath(key).ToString(), out data);
                CoreEventSource.Log.LogUsage(Key, data, Identifier);
            }
        }

        private static HierarchyViewerCeipData GetOrAdd(Envoy key)
        {
            // A new data object is built on every call but is only stored when the key is absent;
            // concurrent callers with the same key get the same stored instance.
            var data = Map.GetOrAdd(new CachedIdPath(key).ToString(), new HierarchyViewerCeipData());
            return data;
        }

        /// <summary>
        /// Checked on each call, so a record holds only the fields that were set while logging was
        /// enabled.
        /// </summary>
        private static bool IsEnabled() => CoreEventSource.Log.IsUsageLoggingEnabled();
    }
}
