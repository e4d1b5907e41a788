using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Shell.Launcher
{
    /// <summary>
    /// Detects when a new page file is added to a Launcher's subdirectory owned for a RAD Solution.
    /// Since the page file is added as a two step process, this class is able to detect when page file
    /// is processed as copied in rather than when the file is created
    /// </summary>
    internal class LauncherContentFileSystemWatcher : IDisposable
    {
        /// <summary>
        /// Private timer to determine the completion of the file
        /// </summary>
        private readonly System.Timers.Timer _timer;

        /// <summary>
        /// Watcher for all files
        /// </summary>
        private readonly FileSystemWatcher _allFilesWatcher;

        /// <summary>
        /// Watcher for top level files only
        /// </summary>
        private readonly FileSystemWatcher _topLevelFileWatcher;

        /// <summary>
        /// Event triggered when page file(s) are added to the Launcher
        /// </summary>
        public event EventHandler<FileSystemEventArgs> ContentAdded;

        /// <summary>
        /// Instance variables
        /// </summary>
        private readonly Queue<FileSystemEventArgs> _args = new Queue<FileSystemEventArgs>();
        /// <summary>
        /// Guards _args, which is filled from watcher threads and drained from the timer thread.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pageSubdirectory"> File system subdirectory containing the page files </param>
        public LauncherContentFileSystemWatcher(string pageSubdirectory)
        {
            // FileSystemWatcher needs an existing directory, so a missing one is created first.
            if (!Directory.Exists(pageSubdirectory))
            {
                Directory.CreateDirectory(pageSubdirectory);
            }
            
            //create file watcher(s) to detect if file is added or changed within the page directory
            _topLevelFileWatcher = new FileSystemWatcher(pageSubdirectory) { EnableRaisingEvents = true, IncludeSubdirectories = false };
            // This watcher covers the whole tree and only serves to restart the timer while files
            // keep arriving.
            _allFilesWatcher = new FileSystemWatcher(pageSubdirectory) {IncludeSubdirectories = true, EnableRaisingEvents = true};

            //Attach handler to event
            _topLevelFileWatcher.Created += OnTopLevelCreated;

            // Top-level creations are queued as the reported content; nested creations only delay
            // the report.
            _allFilesWatcher.Created += OnFilesCreated;

            // One-shot timer: it fires once, 1000 ms after the last creation seen anywhere below
            // the folder.
            _timer = new System.Timers.Timer(1000) {AutoReset = false}; // one second, we should typically have all the files copied by that point
            _timer.Elapsed += OnContentAdded;
        }

        /// <summary>
        /// Timer elapsed handler function
        /// </summary>
        /// <param name="sender"> Invoking object </param>
        /// <param name="eventArgs"> Event arguments </param>
        protected virtual void OnContentAdded(Object sender, EventArgs eventArgs)
        {
            lock (_lock)
            {
                // With no subscriber the queue is left intact, so queued entries are delivered on
                // a later tick once someone subscribes.
                var handler = ContentAdded;
                if (handler != null)
                {
                    while (_args.Count != 0)
                    {
                        // Handlers run under the lock on the timer thread, so a slow handler
                        // blocks enqueueing from the watcher.
                        handler.Invoke(this, _args.Dequeue());
                    }
                }
            }
        }

        /// <summary>
        /// Handler for our _allFilesWatcher object, automatically invoked when file is added
        /// </summary>
        /// <param name="source"> Event source </param>
        /// <param name="e"> Event arguments </param>
        private void OnFilesCreated(object source, FileSystemEventArgs e)
        {
            // Stop then Start restarts the full interval, debouncing bursts: a copy of many files
            // reports once, one second after the last file.
            _timer.Stop();
            _timer.Start();
        }

        /// <summary>
        /// Handler for our topLevelFilWatcher object, automatically invoked when a directory is added.
        /// Only directories are added to the top level folder of the launcher.
        /// </summary>
        /// <param name="source"> Event source </param>
        /// <param name="e"> Event arguments </param>
        private void OnTopLevelCreated(object source, FileSystemEventArgs e)
        {
            lock (_lock)
            {
                // Only the event args are stored; each queued entry is raised once and then
                // removed.
                _args.Enqueue(e);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Watchers are disposed before the timer so no new creation restarts a disposed
                // timer.
                _allFilesWatcher.Dispose();
                _topLevelFileWatcher.Dispose();
                _timer.Dispose();
            }
        }
    }
}
