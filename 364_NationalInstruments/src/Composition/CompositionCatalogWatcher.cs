using NationalInstruments.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Object to track when a file that might affect a composition changes
    /// </summary>
    internal sealed class CompositionCatalogWatcher : Disposable
    {
        /// <summary>
        /// Read once by each constructor to seed BatchDelay; changing it affects only watchers
        /// created afterwards.
        /// </summary>
        internal static int OverrideDefaultBatchDelayMilliseconds = DefaultBatchDelayMilliseconds;

        public const int DefaultBatchDelayMilliseconds = 2000;

        /// <summary>
        /// Event raised to notify that the composition changed.
        /// </summary>
        public event EventHandler CatalogChanged;

        /// <summary>
        /// Batch delay for change notifications. Notifications will only be sent after no changes
        /// have been detected for the specified time span. The batch delay is used to effectively
        /// "bundle" or debounce the notifications.
        /// </summary>
        public int BatchDelay { get; set; }

        private readonly ConcurrentDictionary<string, WatcherChangeTypes> _changedPaths;
        private readonly ConcurrentDictionary<string, FileSystemWatcher> _trackedPaths;
        private readonly ConcurrentDictionary<string, bool> _trackedExtensions;

        private int _batchScheduled;
        private System.Threading.Timer _raiseCompositionChanged;
        private DateTime _lastFileSystemWatcherActivity;

        internal IEnumerable<string> ExtractPathsToAdd()
        {
            var pathsToAdd = new List<string>();
            // Paths are removed one at a time with TryRemove, so a path taken by a concurrent
            // extraction is not returned twice. A path whose flags pick up Deleted between the
            // filter and the removal is still returned here.
            foreach (var path in _changedPaths.Where(c => !c.Value.HasFlag(WatcherChangeTypes.Deleted)))
            {
                if (_changedPaths.TryRemove(path.Key, out WatcherChangeTypes value))
                {
                    pathsToAdd.Add(path.Key);
                }
            }

            return pathsToAdd;
        }

        internal IEnumerable<string> ExtractPathsToDelete()
        {
            var pathsToDelete = new List<string>();
            // Any path whose accumulated flags include Deleted is treated as deleted, even if it
            // was also created or changed during the same batch.
            foreach (var path in _changedPaths.Where(c => c.Value.HasFlag(WatcherChangeTypes.Deleted)))
            {
                if (_changedPaths.TryRemove(path.Key, out WatcherChangeTypes value))
                {
                    pathsToDelete.Add(path.Key);
                }
            }

            return pathsToDelete;
        }

        public CompositionCatalogWatcher(IEnumerable<ComponentLocation> componentLocations)
        {
            BatchDelay = OverrideDefaultBatchDelayMilliseconds;
            _batchScheduled = 0;
            // Path and extension keys compare ordinally and ignore case, so paths that differ only
            // in letter case share one entry.
            _changedPaths = new ConcurrentDictionary<string, WatcherChangeTypes>(StringComparer.OrdinalIgnoreCase);
            _trackedPaths = new ConcurrentDictionary<string, FileSystemWatcher>(StringComparer.OrdinalIgnoreCase);
            // Both suffixes start out tracked. The bool value is never read by the shown code; it
            // only records whether an extension was added later through AddFileExtension.
            _trackedExtensions = new ConcurrentDictionary<string, bool>(new[]
            {
                new KeyValuePair<string, bool>(@".cache.dll",false),
                new KeyValuePair<string, bool>(@".dll",false)
            }, StringComparer.OrdinalIgnoreCase);
            foreach (var location in componentLocations)
            {
                AddLocation(location);
            }

            // The timer is created without a due time, so it stays idle until the first tracked
            // change arms it.
            _raiseCompositionChanged = new System.Threading.Timer(CatalogChangedTimerProc);
        }

        /// <summary>
        /// Adds a <see cref="ComponentLocation"/> to watch.
        /// </summary>
        /// <param name="location">Location to watch for changes</param>
        /// <returns>True if the watcher watches the component location</returns>
        public bool AddLocation(ComponentLocation location)
        {
            // Locations with WatchChanges off are skipped and return false. An empty filter makes
            // the watcher report every file, and OnCatalogChanged then filters by extension.
            return location.WatchChanges && AddDirectory(location.RootPath, string.Empty, location.Recursive);
        }

        /// <summary>
        /// Begins watching a directory
        /// </summary>
        /// <param name="directory">Directory to begin watching</param>
        /// <param name="filter">The filter (ex: "*.dll") to define the file watching for a new file system watcher</param>
        /// <param name="recursive">True if recursive to watch the subdirectories, otherwise false</param>
        /// <returns>True if the watcher successfully watches the directory, otherwise false</returns>
        public bool AddDirectory(string directory, string filter, bool recursive)
        {
            var startedWatching = false;
            if (!string.IsNullOrEmpty(directory))
            {
                startedWatching = RegisterFileSystemWatcher(directory, filter, recursive);
            }

            return startedWatching;
        }

        /// <summary>
        /// Begins watching the file extension
        /// </summary>
        /// <remarks>
        /// This is used to include file types such as .dll that may be located outside of the WatchChanges path for a
        /// <see cref="ComponentLocation"/>
        /// </remarks>
        /// <param name="fileExtension">File extension to begin watching</param>
        public void AddFileExtension(string fileExtension)
        {
            // Adding an extension that is already tracked is ignored, and the existing entry is
            // left unchanged.
            _trackedExtensions.TryAdd(fileExtension, true);
        }

        private void OnCatalogChanged(object source, FileSystemEventArgs e)
        {
            var fullPath = e.FullPath;

            // If we're changing a file we track
            if (_trackedExtensions.ContainsKey(fullPath.GetFileNameExtension()))
            {
                // And it is a change invoking a rebuild of the composition
                if (e.ChangeType.HasFlag(WatcherChangeTypes.Changed)
                    || e.ChangeType.HasFlag(WatcherChangeTypes.Created)
                    || e.ChangeType.HasFlag(WatcherChangeTypes.Deleted))
                {
                    _changedPaths.AddOrUpdate(fullPath, e.ChangeType, (key, stored) => stored | e.ChangeType);
                    // Change flags are OR-ed into any value already stored, so Created followed by
                    // Deleted keeps Deleted set and the path is then reported by
                    // ExtractPathsToDelete rather than ExtractPathsToAdd.
                    CoreEventSource.Log.CatalogWatcherRecordedFileChange(fullPath, e.ChangeType);

                    _lastFileSystemWatcherActivity = DateTime.Now;
                    // Don't start the batched notification if we've already got one going
                    if (Interlocked.CompareExchange(ref _batchScheduled, 1, 0) == 0)
                    {
                        // The timer is periodic with the batch delay as its period, so it keeps
                        // firing until a tick finds a full quiet period. With a 2000 ms delay and
                        // changes at 0 ms and 1500 ms, the tick at 2000 ms sees 500 ms of quiet
                        // and returns, and the tick at 4000 ms sees 2500 ms and raises the event.
                        var timer = _raiseCompositionChanged;
                        bool changed = false;
                        try
                        {
                            changed = timer != null && timer.Change(BatchDelay, BatchDelay);
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                        CoreEventSource.Log.CatalogWatcherStartedTimer(changed ? BatchDelay : -1);
                    }
                }
            }
        }

        private void CatalogChangedTimerProc(object state)
        {
            var msSinceLastActivity = (DateTime.Now - _lastFileSystemWatcherActivity).TotalMilliseconds;
            CoreEventSource.Log.CatalogWatcherTimerFired(msSinceLastActivity);
            // The event is raised only once no change has been recorded for at least BatchDelay
            // milliseconds; an earlier tick does nothing and leaves the timer running.
            if (msSinceLastActivity >= BatchDelay)
            {
                // Stop the timer from ticking again
                bool isTimerStopped = _raiseCompositionChanged.Change(Timeout.Infinite, Timeout.Infinite);

                // The flag is cleared after the timer is stopped and before handlers run, so a
                // change recorded while the event is being handled arms a new batch instead of
                // being dropped.
                _batchScheduled = 0;
                CoreEventSource.Log.CatalogWatcherRaisingCatalogChanged(msSinceLastActivity, isTimerStopped);
                CatalogChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private bool RegisterFileSystemWatcher(string directory, string filter, bool recursive)
        {
            FileSystemWatcher fileSystemWatcher = null;
            if (!string.IsNullOrEmpty(filter))
            {
                fileSystemWatcher = new FileSystemWatcher(directory, filter);
            }
            else
            {
                fileSystemWatcher = new FileSystemWatcher(directory);
            }
            fileSystemWatcher.IncludeSubdirectories = recursive;
            fileSystemWatcher.Changed += OnCatalogChanged;
            fileSystemWatcher.Deleted += OnCatalogChanged;
            fileSystemWatcher.Created += OnCatalogChanged;
            fileSystemWatcher.EnableRaisingEvents = true;

            // If the directory is already tracked, TryAdd returns false and the new watcher,
            // which is not stored, is disposed here.
            var added = _trackedPaths.TryAdd(directory, fileSystemWatcher);
            if (!added)
            {
                DisposeFileSystemWatcher(fileSystemWatcher);
            }
            return added;
        }

        private bool RemoveFileSystemWatcher(string directory)
        {
            bool removed = _trackedPaths.TryRemove(directory, out FileSystemWatcher fileSystemWatcher);
            if (removed)
            {
                DisposeFileSystemWatcher(fileSystemWatcher);
            }
            return removed;
        }

        private void DisposeFileSystemWatcher(FileSystemWatcher fileSystemWatcher)
        {
            // Raising is turned off and the handlers are detached before Dispose, so no further
            // OnCatalogChanged calls come from this watcher.
            fileSystemWatcher.EnableRaisingEvents = false;
            fileSystemWatcher.Created -= OnCatalogChanged;
            fileSystemWatcher.Deleted -= OnCatalogChanged;
            fileSystemWatcher.Changed -= OnCatalogChanged;
            fileSystemWatcher.Dispose();
        }

        protected override void DisposeManagedResources()
        {
            // The timer is disposed and set to null before the watchers are shut down, so a file
            // event already in progress could reach OnCatalogChanged while the timer field is
            // null; OnCatalogChanged then leaves the timer alone.
            _raiseCompositionChanged.Dispose();
            _raiseCompositionChanged = null;
            foreach (var fileSystemWatcher in _trackedPaths.Values)
            {
                DisposeFileSystemWatcher(fileSystemWatcher);
            }
            _trackedPaths.Clear();
        }
    }
}
