using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Base class for file graph traversals.  This class performs a graph traversal starting from a list of initial
    /// files.
    /// </summary>
    public abstract class FileGraphTraverser
    {
        /// <summary>
        /// Both fields are null outside TraverseFileGraphAsync, and the enqueue and invalidate
        /// methods rely on that to throw.
        /// </summary>
        private Queue<ClassicFile> _filesToWalk;
        private HashSet<ClassicFile> _handledFiles;

        /// <summary>
        /// Constructs a new instance of <see cref="FileGraphTraverser"/>.
        /// </summary>
        protected FileGraphTraverser(ICompositionHost host)
        {
            Host = host;
        }

        /// <summary>
        /// Gets the active host
        /// </summary>
        protected ICompositionHost Host { get; private set; }

        /// <summary>
        /// Virtual method implemented by derived classes which control the behavior of traversal
        /// </summary>
        protected abstract Task HandleFileAsync(ClassicFile file);

        /// <summary>
        /// Causes the specified file to be re-traversed.  This allows for conservatively processing
        /// files as discovered, and revisiting files which were encountered before additional information
        /// was made available.
        /// </summary>
        protected void InvalidateFile(ClassicFile file)
        {
            // we are iterating over the queue.  do anything to it here might cause issues (e.g. invalidated enumerators).
            if (_handledFiles != null)
            {
                // Removing the file from the handled set lets the loop handle it again when it is
                // dequeued.
                _handledFiles.Remove(file);
                EnqueueFileForTraversal(file);                
            }
            else
            {
                throw new InvalidOperationException("Cannot invalidate files outside of traversal.");
            }
        }

        /// <summary>
        /// Adds a new file to the set of files which should be traversed.
        /// </summary>
        protected void EnqueueFileForTraversal(ClassicFile file)
        {
            // we are iterating over the queue.  do anything to it here might cause issues (e.g. invalidated enumerators).
            if (_filesToWalk != null)
            {
                _filesToWalk.Enqueue(file);                
            }
            else
            {
                throw new InvalidOperationException("Cannot enqueue new files for traversal outside of traversal.");
            }
        }

        /// <summary>
        /// Structures the initial traversal and allows for sub-class specific behavior.
        /// </summary>
        public async Task TraverseFileGraphAsync(IEnumerable<LVPath> initialFilePaths, CancellationToken cancellation)
        {
            _handledFiles = new HashSet<ClassicFile>();
            // Paths are loaded eagerly here; once cancellation is requested the remaining initial
            // paths are not loaded.
            _filesToWalk = new Queue<ClassicFile>(initialFilePaths
                                                .Where(path => !cancellation.IsCancellationRequested)
                                                .Select(path => FileLoader.GetFile(path, Host)));

            // Cancellation stops the walk after the file being handled; files still queued are
            // dropped.
            while (_filesToWalk.Any() && !cancellation.IsCancellationRequested)
            {
                var currentFile = _filesToWalk.Dequeue();
                // A file may be queued several times, but only its first dequeue is handled unless
                // it was invalidated in between.
                if (!_handledFiles.Contains(currentFile))
                {
                    // Marked before handling, so a file that queues itself while being handled is
                    // not handled twice.
                    _handledFiles.Add(currentFile);
                    await HandleFileAsync(currentFile);
                }
            }

            // Fields are cleared before TraversalFinished, so the override cannot enqueue more
            // files.
            _filesToWalk = null;
            _handledFiles = null;

            TraversalFinished();
        }

        /// <summary>
        /// Subclasses may optionally override this method to execute post-traversal work.
        /// </summary>
        protected virtual void TraversalFinished()
        {}

        /// <summary>
        /// Helper method to establish traversal requirements for <see cref="ScheduledDependency"/>s
        /// </summary>
        protected async Task EnqueueConvertibleFilesFromScheduledDependencyAsync(
            ClassicFile file, QualifiedNameMap qualifiedNameMap, DependencyWalker dependencyWalker, ScheduledDependency scheduledDependency)
        {
            LVPath convertibleFilePath;

            var rtIdentifier = scheduledDependency.DependencyIdentifier as QualifiedNameDependencyIdentifier;
            var resourceNameIdentifier = scheduledDependency.DependencyIdentifier as ResourceNameDependencyIdentifier;
            var sharedLibraryEntryPointIdentifier =
                scheduledDependency.DependencyIdentifier as SharedLibraryEntryPointDependencyIdentifier;

            if (rtIdentifier != null
                && qualifiedNameMap.TryGetConvertibleFilePathFromQualifiedName(Host, rtIdentifier.DependencyName, (int)file.Version.Major, out convertibleFilePath))
            {
                EnqueueFileForTraversal(await FileLoader.GetFileAsync(convertibleFilePath, Host));
            }
            // Make sure that any RequiredResources in the system diagram are converted (LV-49520)
            // Conservatively assume that we will need the target resource so that all necessary
            // PPLs can be determined. It won't be part of the project if it doesn't need conversion.
            else if (resourceNameIdentifier != null)
            {
                // Either file may be null; each one present is queued on its own.
                if (dependencyWalker.SystemDiagramFile != null)
                {
                    EnqueueFileForTraversal(dependencyWalker.SystemDiagramFile);
                }
                if (dependencyWalker.TargetResourceFile != null)
                {
                    EnqueueFileForTraversal(dependencyWalker.TargetResourceFile);
                }
            }
            else if (sharedLibraryEntryPointIdentifier != null)
            {
                EnqueueFileForTraversal(sharedLibraryEntryPointIdentifier.GetSharedLibraryDocument());
            }
        }
    }
}
