using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: what the compiler (357) asks of its project: the activity manager its work is scheduled on, the
    // revision of the project's storage its caches are keyed by, whether its caches are kept (a scratch project's are
    // not), how unsaved files count, and the batch operations during which it defers its work.

    /// <summary>How a project's compiler treats files that are open and changed but not saved.</summary>
    public enum ConsiderUnsavedState
    {
        /// <summary>No file is unsaved: the files on disk are the truth.</summary>
        NoUnsavedFiles,

        /// <summary>Unsaved changes are not taken into the caches.</summary>
        IgnoreInMemoryFiles,

        /// <summary>Unsaved changes are compiled and kept in the caches as if saved (a new project that was never saved).</summary>
        PersistInMemoryFiles,

        /// <summary>Unsaved files are being saved.</summary>
        SaveInMemoryFiles,
    }

    public partial class Project
    {
        private ConsiderUnsavedState _considerUnsavedState;
        private int _batchOperationDepth;

        /// <summary>Raised when the outermost batch operation (see <see cref="BeginBatchOperation"/>) ends.</summary>
        public event EventHandler BatchOperationComplete;

        /// <summary>Gets whether the project is a scratch project, whose compiled code is not cached on disk: one never saved.</summary>
        public bool IsScratchProject => IsNewAndUnsaved;

        /// <summary>Gets or sets how the project's compiler treats unsaved files.</summary>
        public ConsiderUnsavedState ConsiderUnsavedState
        {
            get => _considerUnsavedState;
            set
            {
                if (_considerUnsavedState != value)
                {
                    _considerUnsavedState = value;
                    NotifyPropertyChanged(nameof(ConsiderUnsavedState));
                }
            }
        }

        /// <summary>
        /// Gets whether the project counts as unsaved: it was never saved, or its compiler keeps its unsaved files as if
        /// saved (<see cref="ConsiderUnsavedState.PersistInMemoryFiles"/>).
        /// </summary>
        public bool ConsiderUnsaved => IsNewAndUnsaved || ConsiderUnsavedState == ConsiderUnsavedState.PersistInMemoryFiles;

        /// <summary>Makes the project count as unsaved though it has a file (<see cref="ConsiderUnsaved"/>): its compiler keeps
        /// its unsaved files as if saved, and the user is asked where to keep it.</summary>
        public void MarkAsConsiderUnsaved()
        {
            ConsiderUnsavedState = ConsiderUnsavedState.PersistInMemoryFiles;
        }

        /// <summary>Gets whether a batch operation (many changes made as one) is in progress.</summary>
        public bool BatchOperationInProgress => _batchOperationDepth > 0;

        private ITargetScopeService _activeTarget;

        /// <summary>Gets or sets the target the user works in (the target scope the compiler builds for).</summary>
        public ITargetScopeService ActiveTarget
        {
            get => _activeTarget;
            set
            {
                if (_activeTarget != value)
                {
                    _activeTarget = value;
                    NotifyPropertyChanged(nameof(ActiveTarget));
                }
            }
        }

        /// <summary>The name of the directory beside the project file that holds the project's own data when all its
        /// files stand in one directory.</summary>
        public const string SingleDirectoryName = ".projectdata";

        /// <summary>Gets whether all the project's files stand in one directory, its own data in
        /// <see cref="SingleDirectoryName"/> beside the project file.</summary>
        public bool IsSingleDirectoryProject =>
            IsRooted
            && System.IO.Directory.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(StoragePath), SingleDirectoryName));

        /// <summary>Gets whether the project stands at a full path on disk (it has been saved there; an untitled project
        /// has only its name).</summary>
        public bool IsRooted => !string.IsNullOrEmpty(StoragePath) && System.IO.Path.IsPathRooted(StoragePath);

        /// <summary>
        /// Starts a batch operation, ended by disposing the result; batch operations nest, and
        /// <see cref="BatchOperationComplete"/> is raised when the outermost ends.
        /// </summary>
        /// <returns>The operation.</returns>
        public IDisposable BeginBatchOperation()
        {
            _batchOperationDepth++;
            return new BatchOperation(this);
        }

        /// <summary>Gets the revision of the project's storage (<see cref="RevisionToken.Invalid"/> for a project never saved).</summary>
        /// <returns>The revision token.</returns>
        public RevisionToken GetRevisionToken() => CacheRevisionTokenCalculationHelpers.CalculateCacheRevisionToken(this);

        private void EndBatchOperation()
        {
            if (--_batchOperationDepth == 0)
            {
                BatchOperationComplete?.Invoke(this, EventArgs.Empty);
            }
        }

        private sealed class BatchOperation : IDisposable
        {
            private Project _project;

            public BatchOperation(Project project)
            {
                _project = project;
            }

            public void Dispose()
            {
                _project?.EndBatchOperation();
                _project = null;
            }
        }
    }
}
