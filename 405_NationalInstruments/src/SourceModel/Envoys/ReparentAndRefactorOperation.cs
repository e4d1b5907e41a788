using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part of this generation; ReparentAndRefactorHelper is its empty older name): the
    // operations that move envoys under a new parent or rename an envoy, and update what refers to them — the
    // dependencies the project's linker holds get the envoys' new names. From their callers: the component editor's
    // drops and root namespace renames, the type definition drops, the system diagram's software moves.

    /// <summary>Told how far a refactoring went, in percent.</summary>
    /// <param name="percentComplete">The part done, 0 to 100.</param>
    public delegate void RefactorOperationProgress(int percentComplete);

    /// <summary>Told how far the update of the dependencies went, in percent (the older name of
    /// <see cref="RefactorOperationProgress"/>).</summary>
    /// <param name="percentComplete">The part done, 0 to 100.</param>
    public delegate void UpdateDependenciesProgress(int percentComplete);

    /// <summary>Which dependencies a refactoring updates.</summary>
    [Flags]
    public enum FindDependencyFlags
    {
        /// <summary>Every dependency that resolves to a changed envoy.</summary>
        None = 0,

        /// <summary>The default: every dependency that resolves to a changed envoy.</summary>
        Default = None,

        /// <summary>Only the dependencies that name their target by an absolute name.</summary>
        OnlyAbsolute = 1,

        /// <summary>Only the element references that name their target by an absolute name (the other name of
        /// <see cref="OnlyAbsolute"/>).</summary>
        UpdateOnlyAbsoluteElementReferences = OnlyAbsolute,

        /// <summary>Only the references are re-anchored to the changed envoys (the dependencies are found as by default;
        /// the component editor's dependency upgrade passes it).</summary>
        CreateNewAnchorOnly = 2,

        /// <summary>The refactoring goes on when libraries it touches are in use (the dependencies are found as by
        /// default).</summary>
        DoNotErrorIfImpactedLibrariesAreInUse = 4,

        /// <summary>Dependencies are also looked for through containers that hold the envoys indirectly (the dependencies
        /// are found as by default: the linker's dependencies of every scope are looked at).</summary>
        FindCorrespondencesAcrossIndirectContainers = 8,
    }

    /// <summary>An operation that changes envoys and updates what refers to them.</summary>
    public interface IRefactorOperation
    {
        /// <summary>Runs the operation.</summary>
        /// <param name="progress">Told how far it went, or null.</param>
        /// <returns>What was updated.</returns>
        Task<RefactorDependencyResults> RefactorAsync(RefactorOperationProgress progress = null);
    }

    /// <summary>What a refactoring updated: the dependencies given the new names, and what updated them.</summary>
    public class RefactorDependencyResults
    {
        private readonly List<string> _usageDescriptions = new List<string>();
        private readonly List<IQualifiedDependency> _updatedDependencies = new List<IQualifiedDependency>();

        /// <summary>Gets the descriptions of what updated the dependencies.</summary>
        public IEnumerable<string> UsageDescriptions => _usageDescriptions;

        /// <summary>Gets the dependencies given new target names.</summary>
        public IEnumerable<IQualifiedDependency> UpdatedDependencies => _updatedDependencies;

        /// <summary>Records what updated the dependencies (once each).</summary>
        /// <param name="description">The description.</param>
        public void AddUsageDescription(string description)
        {
            if (!string.IsNullOrEmpty(description) && !_usageDescriptions.Contains(description))
            {
                _usageDescriptions.Add(description);
            }
        }

        /// <summary>Records a dependency given a new target name.</summary>
        /// <param name="dependency">The dependency.</param>
        internal void AddUpdatedDependency(IQualifiedDependency dependency)
        {
            if (!_updatedDependencies.Contains(dependency))
            {
                _updatedDependencies.Add(dependency);
            }
        }

        /// <summary>Finds the dependencies of a linker that resolve to any of the envoys.</summary>
        /// <param name="linker">The linker of the envoys' project.</param>
        /// <param name="envoys">The envoys.</param>
        /// <param name="options">Which dependencies (only those named by absolute names, or all).</param>
        /// <returns>The dependencies.</returns>
        public static IList<IQualifiedDependency> FindDependencies(Linker linker, IEnumerable<Envoy> envoys, FindDependencyFlags options)
        {
            var targets = new HashSet<Envoy>((envoys ?? Enumerable.Empty<Envoy>()).Where(envoy => envoy != null));
            var onlyAbsolute = (options & FindDependencyFlags.OnlyAbsolute) != 0;
            return linker == null
                ? new List<IQualifiedDependency>()
                : linker.Dependencies.Where(dependency => dependency.QualifiedTargets.Any(targets.Contains) && (!onlyAbsolute || dependency.TargetName.IsAbsolute)).ToList();
        }

        /// <summary>
        /// Gives the dependencies of the linker that resolve to the envoys their new names (as the envoys now name
        /// themselves), and tells the linker's callbacks of each envoy's name change.
        /// </summary>
        /// <param name="linker">The linker of the envoys' project.</param>
        /// <param name="oldNames">The envoys with their names before the change.</param>
        /// <param name="options">Which dependencies are updated.</param>
        internal void UpdateDependencies(Linker linker, IDictionary<Envoy, QualifiedName> oldNames, FindDependencyFlags options = FindDependencyFlags.Default)
        {
            if (linker == null)
            {
                return;
            }
            var dependencies = linker.Dependencies.ToList();
            foreach (var pair in oldNames)
            {
                var newName = pair.Key.MakeRelativeDependencyName();
                if (newName == pair.Value)
                {
                    continue;
                }
                var onlyAbsolute = (options & FindDependencyFlags.OnlyAbsolute) != 0;
                foreach (var dependency in dependencies.Where(dependency => dependency.QualifiedTargets.Contains(pair.Key) && dependency.TargetName != newName
                    && (!onlyAbsolute || dependency.TargetName.IsAbsolute)))
                {
                    dependency.UpdateTargetNameForAbsoluteNameChange(newName);
                    AddUpdatedDependency(dependency);
                }
                linker.OnAbsoluteNameChanged(pair.Value, newName);
            }
        }
    }

    /// <summary>
    /// Moves envoys under a new parent: each becomes a child of <see cref="ParentEnvoy"/>, its file moves to the folder
    /// <see cref="GetEnvoyFilePath"/> names (on disk too, once it was saved), and the dependencies that resolve to it take
    /// its new name; all in one transaction. The moved envoys' files are kept in memory and handed to
    /// <see cref="OnReparentAndRefactorDoneAsync"/> and to the caller, who lets them go.
    /// </summary>
    public class ReparentAndRefactorOperation : IRefactorOperation
    {
        /// <summary>Initializes a new instance of the <see cref="ReparentAndRefactorOperation"/> class.</summary>
        /// <param name="parentEnvoy">The new parent.</param>
        /// <param name="envoysToReparent">The envoys to move.</param>
        public ReparentAndRefactorOperation(Envoy parentEnvoy, IEnumerable<Envoy> envoysToReparent)
            : this(parentEnvoy, envoysToReparent, string.Empty)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ReparentAndRefactorOperation"/> class.</summary>
        /// <param name="parentEnvoy">The new parent.</param>
        /// <param name="envoysToReparent">The envoys to move.</param>
        /// <param name="relativePathToParentEnvoy">The folder of the new parent, relative to the project's folder; empty
        /// when the parent's own file tells.</param>
        public ReparentAndRefactorOperation(Envoy parentEnvoy, IEnumerable<Envoy> envoysToReparent, string relativePathToParentEnvoy)
        {
            ParentEnvoy = parentEnvoy ?? throw new ArgumentNullException(nameof(parentEnvoy));
            EnvoysToReparent = (envoysToReparent ?? Enumerable.Empty<Envoy>()).Where(envoy => envoy != null).Distinct().ToList();
            RelativePathToParentEnvoy = relativePathToParentEnvoy ?? string.Empty;
        }

        /// <summary>Gets the new parent.</summary>
        public Envoy ParentEnvoy { get; }

        /// <summary>Gets the envoys to move.</summary>
        public IReadOnlyList<Envoy> EnvoysToReparent { get; }

        /// <summary>Gets the folder of the new parent relative to the project's folder, or empty.</summary>
        public string RelativePathToParentEnvoy { get; }

        /// <summary>Gets which dependencies of the moved envoys are updated.</summary>
        protected virtual FindDependencyFlags FindDependencyOptions => FindDependencyFlags.Default;

        /// <summary>Moves the envoys and updates what refers to them.</summary>
        /// <param name="progress">Told how far it went, or null.</param>
        /// <returns>The moved envoys' files, kept in memory until the caller disposes them.</returns>
        public async Task<IEnumerable<ILockedSourceFile>> ReparentAndRefactorAsync(RefactorOperationProgress progress = null)
        {
            return await ReparentAndRefactorAsync(progress, new RefactorDependencyResults());
        }

        /// <summary>Moves the envoys and updates what refers to them.</summary>
        /// <param name="progress">Told how far the update went.</param>
        /// <returns>The moved envoys' files, kept in memory until the caller disposes them.</returns>
        public Task<IEnumerable<ILockedSourceFile>> ReparentAndRefactorAsync(UpdateDependenciesProgress progress)
        {
            return ReparentAndRefactorAsync(progress == null ? (RefactorOperationProgress)null : percent => progress(percent));
        }

        /// <inheritdoc />
        public async Task<RefactorDependencyResults> RefactorAsync(RefactorOperationProgress progress = null)
        {
            var results = new RefactorDependencyResults();
            foreach (var lockedSourceFile in await ReparentAndRefactorAsync(progress, results))
            {
                lockedSourceFile.Dispose();
            }
            return results;
        }

        /// <summary>Gets the folder an envoy's files stand in: that of its file, else the new parent's given folder, else
        /// its owner's.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The folder, or an empty string.</returns>
        protected virtual string GetEnvoyDirectoryPath(Envoy envoy)
        {
            var storageManager = envoy?.Project?.StorageManager;
            if (storageManager == null)
            {
                return string.Empty;
            }
            var filePath = GetFullFilePath(envoy);
            if (!string.IsNullOrEmpty(filePath))
            {
                return storageManager.GetDirectory(filePath);
            }
            if (envoy == ParentEnvoy && !string.IsNullOrEmpty(RelativePathToParentEnvoy) && !envoy.Project.IsNewAndUnsaved)
            {
                return storageManager.MakeFullStoragePath(RelativePathToParentEnvoy, envoy.Project.RootDirectoryPath);
            }
            return envoy.Owner is Envoy owner ? GetEnvoyDirectoryPath(owner) : (envoy.Project.IsNewAndUnsaved ? string.Empty : envoy.Project.RootDirectoryPath);
        }

        /// <summary>Gets the full path an envoy's file has under its (new) owner: its file name in the owner's folder.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The path, or an empty string when the envoy has no file.</returns>
        protected virtual string GetEnvoyFilePath(Envoy envoy)
        {
            var filePath = GetFullFilePath(envoy);
            var storageManager = envoy.Project?.StorageManager;
            if (string.IsNullOrEmpty(filePath) || storageManager == null)
            {
                return filePath ?? string.Empty;
            }
            var directory = envoy.Owner is Envoy owner ? GetEnvoyDirectoryPath(owner) : string.Empty;
            return string.IsNullOrEmpty(directory) ? filePath : storageManager.Combine(directory, storageManager.GetFileName(filePath));
        }

        /// <summary>Called when the envoys were moved, with their files kept in memory.</summary>
        /// <param name="lockedSourceFilesOfDuplicatedEnvoys">The moved envoys' files.</param>
        /// <returns>The work.</returns>
        protected virtual Task OnReparentAndRefactorDoneAsync(List<ILockedSourceFile> lockedSourceFilesOfDuplicatedEnvoys)
        {
            return Task.CompletedTask;
        }

        private async Task<IEnumerable<ILockedSourceFile>> ReparentAndRefactorAsync(RefactorOperationProgress progress, RefactorDependencyResults results)
        {
            results.AddUsageDescription(GetType().Name);
            // An envoy is not moved under itself or its own descendant, nor again under the owner it has.
            var envoys = EnvoysToReparent.Where(envoy => envoy != ParentEnvoy && !envoy.IsAncestorOf(ParentEnvoy) && envoy.Owner != ParentEnvoy).ToList();
            var lockedSourceFiles = new List<ILockedSourceFile>();
            if (envoys.Any())
            {
                var oldNames = envoys.ToDictionary(envoy => envoy, envoy => envoy.MakeRelativeDependencyName());
                var transactionManager = ParentEnvoy.TransactionManager;
                using (var transaction = transactionManager.BeginTransaction("Move " + string.Join(", ", envoys.Select(envoy => envoy.Name.Last)), TransactionPurpose.User))
                {
                    for (var index = 0; index < envoys.Count; ++index)
                    {
                        var envoy = envoys[index];
                        var oldPath = GetFullFilePath(envoy);
                        envoy.ReparentUnder(ParentEnvoy);
                        MoveFile(envoy, oldPath, GetEnvoyFilePath(envoy));
                        var lockedSourceFile = envoy.GetReferencedFileService()?.KeepReferencedFileInMemory();
                        if (lockedSourceFile != null)
                        {
                            lockedSourceFiles.Add(lockedSourceFile);
                        }
                        progress?.Invoke((index + 1) * 90 / envoys.Count);
                    }
                    results.UpdateDependencies(ParentEnvoy.Project?.Linker, oldNames, FindDependencyOptions);
                    transaction.Commit();
                }
            }
            await OnReparentAndRefactorDoneAsync(lockedSourceFiles);
            progress?.Invoke(100);
            return lockedSourceFiles;
        }

        private static string GetFullFilePath(Envoy envoy)
        {
            var path = envoy?.GetFilePath();
            var storageManager = envoy?.Project?.StorageManager;
            if (string.IsNullOrEmpty(path) || storageManager == null)
            {
                return path ?? string.Empty;
            }
            return Path.IsPathRooted(path) ? storageManager.MakeFullStoragePath(path) : storageManager.MakeFullStoragePath(path, envoy.GetBaseDirectory());
        }

        private static void MoveFile(Envoy envoy, string oldPath, string newPath)
        {
            var fileReference = envoy as SourceFileReference;
            var storageManager = envoy.Project?.StorageManager;
            if (fileReference == null || storageManager == null || string.IsNullOrEmpty(oldPath) || string.IsNullOrEmpty(newPath)
                || string.Equals(oldPath, newPath, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            if (storageManager.FileExists(oldPath) && !storageManager.FileExists(newPath))
            {
                storageManager.CreateDirectory(storageManager.GetDirectory(newPath));
                storageManager.Move(oldPath, newPath);
            }
            // The reference keeps its path's form: full, or relative to its base directory.
            fileReference.StoragePath = Path.IsPathRooted(fileReference.StoragePath ?? string.Empty)
                ? newPath
                : storageManager.CreateRelativeStoragePath(newPath, envoy.GetBaseDirectory());
        }
    }

    /// <summary>
    /// Renames an envoy and updates what refers to it: the dependencies that resolve to it take its new name, in the
    /// rename's transaction.
    /// </summary>
    public class RenameAndRefactorOperation : IRefactorOperation
    {
        /// <summary>Initializes a new instance of the <see cref="RenameAndRefactorOperation"/> class.</summary>
        /// <param name="envoyToRename">The envoy.</param>
        /// <param name="newName">Its new name.</param>
        public RenameAndRefactorOperation(Envoy envoyToRename, QualifiedName newName)
        {
            EnvoyToRename = envoyToRename ?? throw new ArgumentNullException(nameof(envoyToRename));
            NewName = newName;
        }

        /// <summary>Gets the envoy.</summary>
        public Envoy EnvoyToRename { get; }

        /// <summary>Gets its new name.</summary>
        public QualifiedName NewName { get; }

        /// <inheritdoc />
        public async Task<RefactorDependencyResults> RefactorAsync(RefactorOperationProgress progress = null)
        {
            var results = new RefactorDependencyResults();
            results.AddUsageDescription(GetType().Name);
            if (EnvoyToRename.Name != NewName)
            {
                var oldNames = new Dictionary<Envoy, QualifiedName> { { EnvoyToRename, EnvoyToRename.MakeRelativeDependencyName() } };
                using (var transaction = EnvoyToRename.TransactionManager.BeginTransaction("Rename " + EnvoyToRename.Name.Last, TransactionPurpose.User))
                {
                    await RenameEnvoyAsync(new RenameRequest(EnvoyToRename, NewName));
                    results.UpdateDependencies(EnvoyToRename.Project?.Linker, oldNames);
                    transaction.Commit();
                }
            }
            progress?.Invoke(100);
            return results;
        }

        /// <summary>Renames the envoy (inside the rename's transaction, before the dependencies are updated).</summary>
        /// <param name="request">The envoy and its new name.</param>
        /// <returns>The rename.</returns>
        protected virtual Task RenameEnvoyAsync(RenameRequest request)
        {
            request.EnvoyToRename.Name = request.NewName;
            return Task.CompletedTask;
        }

        /// <summary>An envoy to rename and its new name.</summary>
        protected sealed class RenameRequest
        {
            /// <summary>Initializes a new instance of the <see cref="RenameRequest"/> class.</summary>
            /// <param name="envoyToRename">The envoy.</param>
            /// <param name="newName">Its new name.</param>
            public RenameRequest(Envoy envoyToRename, QualifiedName newName)
            {
                EnvoyToRename = envoyToRename;
                NewName = newName;
            }

            /// <summary>Gets the envoy.</summary>
            public Envoy EnvoyToRename { get; }

            /// <summary>Gets its new name.</summary>
            public QualifiedName NewName { get; }
        }
    }
}
