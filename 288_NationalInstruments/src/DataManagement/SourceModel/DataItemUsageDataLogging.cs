/*
 * Keeps, for each open project, the highest counts of TDMS data items, groups and data viewer
 * plots seen, and sends them as usage events when the project closes. The static entry points
 * first check whether usage logging is enabled. They then fetch the shared exported instance of
 * this class through a host and get or create a per-project helper from its dictionary. The helper
 * holds sets of current item keys plus running maxima, and only the maxima are reported. Allowed
 * exceptions are swallowed, with Debug.Fail flagging them in debug builds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Class for logging data items / data plots usage data 
    /// </summary>
    [Export]
    public class DataItemUsageDataLogging
    {
        /// <summary>
        /// One helper per Project instance, created on first use by
        /// GetDataItemProjectUsageDataLogHelper and dropped by OnProjectClose.
        /// </summary>
        private readonly Dictionary<Project, DataItemProjectUsageDataLogHelper> _dataItemProjectUsageLoggerMap = new Dictionary<Project, DataItemProjectUsageDataLogHelper>();

        private sealed class DataItemProjectUsageDataLogHelper
        {
            /// <summary>
            /// These maxima never go down, because removals only shrink the sets. Example: add A
            /// and B (count 2, max 2), remove A (count 1, max 2), add C (count 2, max still 2).
            /// </summary>
            private int _maxDataItemSetCount;
            private int _maxDataGroupSetCount;
            private int _maxPlots;
            private int _maxVisiblePlotsShown;
            /// <summary>
            /// Items are keyed by string, so two items with the same key count once.
            /// </summary>
            private readonly HashSet<string> _dataItemsSet = new HashSet<string>();
            private readonly HashSet<string> _dataItemGroupsSet = new HashSet<string>();

            internal DataItemProjectUsageDataLogHelper()
            {
            }

            internal void LogUsageInformation()
            {
                // All four values share one metadata object. Invariant-culture formatting keeps
                // the logged numbers independent of the user's locale.
                var logMetadata = UsageLogMetadata.CreateMetadata(LogMessageFrequency.Standard, LogMessageSize.Small);
                CoreEventSource.Log.LogUsage("NG_MAX_DATAITEMS", _maxDataGroupSetCount.ToString(System.Globalization.CultureInfo.InvariantCulture), Usage.NG_MAX_DATAITEMS, logMetadata);
                CoreEventSource.Log.LogUsage("NG_MAX_DATAGROUPS", _maxDataItemSetCount.ToString(System.Globalization.CultureInfo.InvariantCulture), Usage.NG_MAX_DATAGROUPS, logMetadata);
                CoreEventSource.Log.LogUsage("NG_MAX_VISIBLE_PLOTS_DATAVIEWER", _maxVisiblePlotsShown.ToString(System.Globalization.CultureInfo.InvariantCulture), Usage.NG_MAX_VISIBLE_PLOTS_DATAVIEWER, logMetadata);
                CoreEventSource.Log.LogUsage("NG_MAX_PLOTS_DATAVIEWER", _maxPlots.ToString(System.Globalization.CultureInfo.InvariantCulture), Usage.NG_MAX_PLOTS_DATAVIEWER, logMetadata);
            }

            internal void OnProjectItemAdd(TDMSBaseProjectItemInfo projectItemInfo)
            {
                // Group item infos go into one set keyed by the envoy's Name; every other item
                // info type goes into the other set keyed by the envoy's ToString().
                if (projectItemInfo is TDMSGroupProjectItemInfo)
                {
                    _dataItemsSet.Add(projectItemInfo.AssociatedEnvoy.Name.ToString());
                    _maxDataItemSetCount = Math.Max(_maxDataItemSetCount, _dataItemsSet.Count);
                }
                else
                {
                    _dataItemGroupsSet.Add(projectItemInfo.AssociatedEnvoy.ToString());
                    _maxDataGroupSetCount = Math.Max(_maxDataGroupSetCount, _dataItemGroupsSet.Count);
                }
            }

            internal void OnProjectItemRemove(TDMSBaseProjectItemInfo projectItemInfo)
            {
                if (projectItemInfo is TDMSGroupProjectItemInfo)
                {
                    // Removal is keyed by Name, matching how group items are added. The maximum
                    // stays where it was.
                    _dataItemsSet.Remove(projectItemInfo.AssociatedEnvoy.Name.ToString());
                }
                else
                {
                    // Removing a key that was never added is a no-op for a HashSet.
                    _dataItemGroupsSet.Remove(projectItemInfo.AssociatedEnvoy.ToString());
                }
            }

            internal void UpdateDataViewerMaxPlotInformation(int plotsCount)
            {
                // Callers only reach this with a count above zero, so the default of zero stays
                // until a real plot count arrives.
                _maxPlots = Math.Max(_maxPlots, plotsCount);
            }

            internal void UpdateDataViewerMaxVisiblePlotInformation(int plotsCount)
            {
                _maxVisiblePlotsShown = Math.Max(_maxVisiblePlotsShown, plotsCount);
            }
        }

        /// <summary>
        /// Static, so the enabled state is read once per process from the first host that exports
        /// IUsageDataLogging, and it is never refreshed afterwards.
        /// </summary>
        private static bool _usageLoggerInfoInitialized;
        private static bool _usageLoggerEnabled;
        //If we cannot determine if the user has opted out of logging, we still log. This should not happen as we always set it before we do logging.
        public static bool IsUsageLoggerEnabled => !_usageLoggerInfoInitialized || _usageLoggerEnabled;

        internal static void OnDataViewerUsed(string viewName, string viewMode, ICompositionHost host)
        {
            try
            {
                // Records a count right away, with no enabled check and no per-project state.
                CoreEventSource.Log.RecordUsageCount("DataViewer " + viewName + " " + viewMode);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                Debug.Fail("Unexpected failure calling OnDataViewerUsed: This exception should be handled and nothing should happen when this method fails.");
            }
        }

        internal static void LogVisiblePlotInformation(Project project, int plotCount)
        {
            try
            {
                // Counts of zero or less skip both the enabled check and the helper lookup, so the
                // stored maximum is left untouched.
                if (plotCount > 0 && InitializeUsageInfoAndCheckIfEnabled(project))
                {
                    // The instance may be absent from the host, in which case the null-conditional
                    // call below records nothing.
                    var dataItemUsageDataLogging = project.Host.GetSharedExportedValueOrDefault<DataItemUsageDataLogging>();
                    dataItemUsageDataLogging?.GetDataItemProjectUsageDataLogHelper(project).UpdateDataViewerMaxVisiblePlotInformation(plotCount);
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                Debug.Fail("Unexpected failure calling LogVisiblePlotInformation. This exception should be handled and nothing should happen when this method fails.");
            }
        }

        internal static void LogPlotInformation(Project project, int plotCount)
        {
            try
            {
                if (plotCount > 0 && InitializeUsageInfoAndCheckIfEnabled(project))
                {
                    var dataItemUsageDataLogging = project.Host.GetSharedExportedValueOrDefault<DataItemUsageDataLogging>();
                    dataItemUsageDataLogging?.GetDataItemProjectUsageDataLogHelper(project).UpdateDataViewerMaxPlotInformation(plotCount);
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                Debug.Fail("Unexpected failure calling LogPlotInformation. This exception should be handled and nothing should happen when this method fails.");
            }
        }

        internal static void OnProjectItemAdd(TDMSBaseProjectItemInfo projectItemInfo)
        {
            try
            {
                // A null item info, envoy or project passes a null project here. The check then
                // answers from the cached state alone, without initializing it.
                if (InitializeUsageInfoAndCheckIfEnabled(projectItemInfo?.AssociatedEnvoy?.Project))
                {
                    // If the envoy or its host is missing, this yields null and nothing is
                    // recorded.
                    var dataItemUsageDataLogging = projectItemInfo?.AssociatedEnvoy?.Host?.GetSharedExportedValueOrDefault<DataItemUsageDataLogging>();
                    dataItemUsageDataLogging?.GetDataItemProjectUsageDataLogHelper(projectItemInfo.AssociatedEnvoy?.Project).OnProjectItemAdd(projectItemInfo);
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                Debug.Fail("Unexpected failure calling OnProjectItemAdd. This exception should be handled and nothing should happen when this method fails.");
            }
        }

        internal static void OnProjectItemRemove(TDMSBaseProjectItemInfo projectItemInfo)
        {
            try
            {
                if (InitializeUsageInfoAndCheckIfEnabled(projectItemInfo?.AssociatedEnvoy?.Project))
                {
                    var dataItemUsageDataLogging = projectItemInfo?.AssociatedEnvoy?.Host?.GetSharedExportedValueOrDefault<DataItemUsageDataLogging>();
                    dataItemUsageDataLogging?.GetDataItemProjectUsageDataLogHelper(projectItemInfo.AssociatedEnvoy?.Project).OnProjectItemRemove(projectItemInfo);
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                Debug.Fail("Unexpected failure calling OnProjectItemRemove. This exception should be handled and nothing should happen when this method fails.");
            }
        }

        internal static void OnProjectClose(Project project)
        {
            // This check runs outside the try block, so a disabled logger returns before any host
            // lookup.
            if (!InitializeUsageInfoAndCheckIfEnabled(project))
            {
                return;
            }

            try
            {
                var dataItemUsageDataLogging = project.Host.GetSharedExportedValueOrDefault<DataItemUsageDataLogging>();
                // TryGetValue means a project that never recorded anything sends no usage events
                // on close.
                if (dataItemUsageDataLogging != null && dataItemUsageDataLogging._dataItemProjectUsageLoggerMap.TryGetValue(project, out var dataItemUsageHelper))
                {
                    dataItemUsageHelper.LogUsageInformation();
                    // Removing the entry after logging means a reopened project counts from zero
                    // again, and the closed Project is no longer referenced by the map.
                    dataItemUsageDataLogging._dataItemProjectUsageLoggerMap.Remove(project);
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                Debug.Fail("Unexpected failure calling OnProjectClose. This exception should be handled and nothing should happen when this method fails.");
            }
        }

        private DataItemProjectUsageDataLogHelper GetDataItemProjectUsageDataLogHelper(Project project)
        {
            // Lazily creates the helper, so the first add, remove or plot update for a project
            // starts all of its maxima at zero.
            if (!_dataItemProjectUsageLoggerMap.TryGetValue(project, out var dataItemProjectUsageDataLogHelper))
            {
                dataItemProjectUsageDataLogHelper = new DataItemProjectUsageDataLogHelper();
                _dataItemProjectUsageLoggerMap.Add(project, dataItemProjectUsageDataLogHelper);
            }

            return dataItemProjectUsageDataLogHelper;
        }

        private static bool InitializeUsageInfoAndCheckIfEnabled(Project project)
        {
            var host = project?.Host;
            // Initialization happens only once and needs a host. When a project has no host, or
            // the host exports no IUsageDataLogging, the flag stays false and the next call tries
            // again.
            if (host != null && !_usageLoggerInfoInitialized)
            {
                if (host.GetSharedExportedValueOrDefault<IUsageDataLogging>() is { } usageDataLoggingHelper)
                {
                    // The enabled value is captured here, so a later change in the user's setting
                    // is not seen by this class.
                    _usageLoggerEnabled = usageDataLoggingHelper.IsEnabled;
                    _usageLoggerInfoInitialized = true;
                }
            }

            // While still uninitialized this returns true, so calls made before any host supplied
            // the setting still record data.
            return IsUsageLoggerEnabled;
        }
    }
}
