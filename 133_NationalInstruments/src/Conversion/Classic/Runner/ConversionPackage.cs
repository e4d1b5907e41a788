using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.DiskLayout;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Converters.VIInlining;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Base class for a conversion package.
    /// LabVIEW package conversion will modify the output next gen project depending on what various converters choose to do.
    /// </summary>
    public abstract class ConversionPackage : IIndicateDisposed, IDisposable, IPackageDiskLayout
    {
        /// <summary>
        /// Shared by every package in the process; incremented atomically in the constructor, so
        /// the first package gets suffix 2, the next 3, and so on.
        /// </summary>
        private static int _id = 1;
        /// <summary>
        /// Holds each entry at most once; AddEntry returns early on a duplicate, so list order is
        /// the order of first addition.
        /// </summary>
        private readonly List<ConversionEntry> _allEntries = new List<ConversionEntry>();
        /// <summary>
        /// Filled by converters and emptied after a save when the manager says entries should
        /// be saved, or when the package is disposed.
        /// </summary>
        private readonly List<ILockedSourceFile> _sourceFilesToDispose = new List<ILockedSourceFile>();
        /// <summary>
        /// Only references confirmed present by VerifyPackageReferences land here, stored as the
        /// project's own reference URI rather than the requested string.
        /// </summary>
        private readonly List<string> _packageReferencesAddedToProject = new List<string>();
        /// <summary>
        /// A set, so a reference passed twice to the constructor is added and verified only once.
        /// </summary>
        private readonly HashSet<string> _requiredPackageReferences = new HashSet<string>();
        private readonly List<MappingQuery> _mappingQueries = new List<MappingQuery>();
        private readonly NationalInstruments.Restricted.Conversion.SourceMapping.MappingGeneratorManager _mappingGeneratorManager;
        private ConversionPackageState _packageState;
        public static event EventHandler<ConversionPackageEventArgs> ConversionPackageStateChanged;
        public static event EventHandler<ConversionOutputWriterEventArgs> ConversionReportWrittenToDisk;
        public static event EventHandler<ConversionPackageEventArgs> ConversionPackageChangedOutputPath;
        private LVPath _nextGenProjectPath;
        /// <summary>
        /// Once true, AddEntry throws for any entry not already in the list; nothing in this class
        /// sets it back to false.
        /// </summary>
        private bool _entriesLocked;

        /// <summary>
        /// Gets the composition provider for this conversion package.
        /// </summary>
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the output next gen project.
        /// </summary>
        public NationalInstruments.SourceModel.Envoys.Project Project { get; private set; }

        /// <summary>
        /// Gets the containing conversion manager.
        /// </summary>
        public ConversionManager ConversionManager { get; }

        /// <summary>
        /// Gets a value that represents whether files in this package can be converted.
        /// </summary>
        public abstract bool CanConvert { get; }

        internal abstract CompatibilityVICache CompatibilityVICache { get; }
        internal QualifiedNameMap QualifiedNameMap { get; } = new QualifiedNameMap();

        /// <summary>
        /// Creates the output project of this package.
        /// </summary>
        protected abstract Task<NationalInstruments.SourceModel.Envoys.Project> CreateProjectInternalAsync();

        /// <summary>
        /// Adds the references this package needs to the output project.
        /// </summary>
        public abstract Task AddReferencesToProjectAsync();

        /// <summary>
        /// Creates the targets of the output project.
        /// </summary>
        protected abstract Task CreateProjectTargetsAsync();

        /// <summary>
        /// Saves the output project to disk.
        /// </summary>
        protected abstract Task SaveAllInternalAsync();

        /// <summary>
        /// Gets the top level conversion item that created this package.
        /// </summary>
        public TopLevelConversionItem TopLevelConversionItem { get; }

        /// <summary>
        /// Gets the name of the output project.
        /// </summary>
        public string ProjectName { get; }

        /// <summary>
        /// Gets a unique ID for the package. This is used when performing concurrent conversions to avoid conflicts.
        /// </summary>
        public string PackageId { get; }

        /// <summary>
        /// Gets the project targets for this project. This information is available before the project is fully closed, which lets us ask OS-specific questions about the project.
        /// </summary>
        public IEnumerable<ProjectTarget> ProjectTargets { get; }

        /// <summary>
        /// Gets an array of all entries in this package.
        /// </summary>
        public IEnumerable<ConversionEntry> AllEntries => _allEntries.ToArray();

        /// <summary>
        /// Gets the current conversion state of the package.
        /// </summary>
        public ConversionPackageState PackageState
        {
            get
            {
                return _packageState;
            }

            set
            {
                _packageState = value;
                // The original project path is preferred for logging; the output path is used only
                // when there is no original path, as for copy-paste conversion.
                ConversionEventSource.Log.ConversionPackageStateUpdate(CurrentGenProjectPath ?? NextGenProjectPath, value);
                // Raised on every assignment, even when the new state equals the old one.
                OnPackageStateChanged();
            }
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        public string NextGenFileName { get => ProjectName + Project.GetProjectFileExtension(Host); }

        /// <summary>
        /// Gets and sets the output NextGen project path.
        /// </summary>
        public LVPath NextGenProjectPath
        {
            get { return _nextGenProjectPath; }

            set
            {
                // Null is rejected here, but an empty or invalid path is accepted and only caught
                // later by VerifyOutputPaths.
                if (null == value)
                    throw new System.IO.InvalidDataException("Cannot set project path to null.");

                _nextGenProjectPath = value;
                ConversionEventSource.Log.ConversionUpdate(CurrentGenProjectPath ?? NextGenProjectPath, "Updated Package Output Path", NextGenProjectPath);

                // The event carries the current package state so listeners can tell at which stage
                // the output moved.
                OnPackageChangedOutputPath(PackageState);
            }
        }

        /// <summary>
        /// Gets whether this conversion package is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Gets whether this package is a standalone VI.cprj packge created by the standalone file conversion path.
        /// </summary>
        public virtual bool IsStandaloneFileConversion
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the path to the project before conversion started.
        /// </summary>
        public LVPath CurrentGenProjectPath { get; }

        /// <summary>
        /// Gets the error log for the conversion.
        /// </summary>
        public IMessageLog ErrorLog { get; }

        /// <summary>
        /// Gets the logger for the conversion.
        /// </summary>
        public CoreEventLog ConversionLog => ConversionManager.ConversionLog;

        /// <summary>
        /// Gets the TypeDefinitionCache for this package. The cache is used to unify the mapping from class definitions to class typedefs.
        /// </summary>
        public NationalInstruments.Restricted.Conversion.Classic.Converters.TypeDefinitionCache TypeDefinitionCache { get; }

        internal IEnumerable<MappingQuery> MappingQueries
        {
            get { return _mappingQueries; }
        }

        protected IEnumerable<string> PackageReferencesAddedToProject
        {
            get { return _packageReferencesAddedToProject; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected ConversionPackage(LVPath projectPath, string projectName, NationalInstruments.Composition.ICompositionHost host, ConversionManager conversionManager, TopLevelConversionItem topLevelConversionItem, IEnumerable<ProjectTarget> projectTargets, IEnumerable<string> requiredPackageReferences)
        {
            ProjectName = projectName;
            CurrentGenProjectPath = projectPath;
            Host = host;
            // Called before anything else is built, so construction from the wrong thread fails
            // before the package gains any state.
            Host.CheckAccess();

            ConversionManager = conversionManager;
            TopLevelConversionItem = topLevelConversionItem;
            ProjectTargets = projectTargets;
            _requiredPackageReferences.AddRange(requiredPackageReferences);

            // The counter suffix keeps ids distinct for packages with the same project name, for
            // example "Demo2" and "Demo3".
            PackageId = ProjectName + Interlocked.Increment(ref _id);
            TypeDefinitionCache = new NationalInstruments.Restricted.Conversion.Classic.Converters.TypeDefinitionCache(this);

            ErrorLog = new SimpleMessageLog();
            _mappingGeneratorManager = new NationalInstruments.Restricted.Conversion.SourceMapping.MappingGeneratorManager();
        }

        /// <summary>
        /// Creates a new output project for the conversion. This is the first step of the conversion since it allows us to create files and add them to the next gen project.
        /// </summary>
        public async Task CreateProjectAsync()
        {
            // The state changes only after the project exists, so listeners reacting to
            // Initialized can read Project.
            Project = await CreateProjectInternalAsync();
            PackageState = ConversionPackageState.Initialized;
        }

        /// <summary>
        /// Creates a project that is geared towards copy paste conversion.
        /// </summary>
        public void InitializeForCopyPaste()
        {
            // A package that cannot convert stays in its previous state and is never reported as
            // initialized.
            if (!CanConvert)
                return;

            PackageState = ConversionPackageState.Initialized;
        }

        /// <summary>
        /// Registers all known definitions from a project, so that the knowledge can be used by other conversion entries.
        /// </summary>
        public void RegisterAllQualifiedNames()
        {
            var seenFiles = new HashSet<Conversion.Classic.FileTypes.Common.ClassicFile>();
            // AllEntries is a snapshot array, so the inner Count scan below is quadratic in the
            // number of entries.
            foreach (var entry in AllEntries)
            {
                Conversion.Classic.FileTypes.Common.ClassicFile file = entry.ClassicFile;
                // Custom control types are the only files checked for duplicate names; when two
                // entries share a name, each of them logs the message.
                if (file.FileType is Conversion.Classic.VI.ClassicCustomControlType
                    && AllEntries.Count(e => e.ClassicFile.QualifiedName == file.QualifiedName) > 1)
                {
                    file.ErrorLog.LogMessage(ConversionMessageFactory.AmbiguousTypeDefinitionNameNotSupported(entry.ClassicFile.QualifiedName.ToString()));
                }

                // The same file can back several entries, so its names are registered only once.
                if (!seenFiles.Contains(file))
                {
                    seenFiles.Add(file);
                    if (file.LoadResult == LoadResult.Success)
                    {
                        // Files that fail to load register nothing, so their names later resolve
                        // as not found rather than to a broken path.
                        if (!file.QualifiedName.IsEmpty)
                            QualifiedNameMap.RegisterQualifiedName(file.QualifiedName, file.Path);
                        file.RegisterLinkedQualifiedNames(QualifiedNameMap);
                    }
                }
            }
            // Ambiguity is reported once per package, after every file has registered, rather than
            // once per clash.
            if (QualifiedNameMap.HasAmbiguousQualifiedNames)
                ErrorLog.LogMessage(ConversionMessageFactory.AmbiguousQualifiedNames());
        }

        /// <summary>
        /// API to get a qualified name resolution result. Uses the resolved path if successful.
        /// </summary>
        public QualifiedNameResolutionResult TryResolveQualifiedName(QualifiedName name, out LVPath resolvedPath)
        {
            return QualifiedNameMap.TryResolveQualifiedName(name, out resolvedPath);
        }

        /// <summary>
        /// API to get a qualified name pseudopath. Uses the resolved path if successful.
        /// </summary>
        public QualifiedNameResolutionResult TryGetQualifiedNamePseudopath(QualifiedName name, out LVPath pseudopath)
        {
            return QualifiedNameMap.TryGetQualifiedNamePseudopath(name, out pseudopath);
        }

        /// <summary>
        /// API to get a qualified name resolution result.
        /// </summary>
        public QualifiedNameResolutionResult GetQualifiedNameResolutionResult(QualifiedName name)
        {
            LVPath unused;
            return TryResolveQualifiedName(name, out unused);
        }

        /// <summary>
        /// Gets the package references that need to be added to this package.
        /// </summary>
        public IEnumerable<string> GatherNecessaryPackageReferences()
        {
            return _requiredPackageReferences;
        }

        public async Task AddPackageReferencesAsync()
        {
            // Computed before any package is loaded, so the list names only the references that
            // were missing at the start.
            var packageReferencesToAdd = ComputeRequiredPackageReferencesNotInProject().ToList();

            var settings = Host.GetSharedExportedValue<ConvertSettings>();
            // Even when all installed packages are added, the missing list is still verified, so
            // required packages that are not installed are still reported.
            if (settings.AddAllInstalledPackages)
            {
                await Project.AddLatestInstalledPackagesAsync();
            }
            else
            {
                await AddNecessaryPackageReferencesToProjectAsync(packageReferencesToAdd);
            }
            VerifyPackageReferences(packageReferencesToAdd);

            // Runs after packages are added, so providers see the references the project actually
            // resolved.
            LogPackageConversionMessages();

            // Mapping files are looked up for every required reference, including those already in
            // the project or missing on this machine.
            LoadMappingFilesFromPackages();
        }

        private void LogPackageConversionMessages()
        {
            var messageProviders = Host.GetSharedExportedValues<IConversionPackageMessageProvider>();
            var requiredPackages = GetAbstractedPackageReferencesOfRequiredPackages();

            foreach (var provider in messageProviders)
            {
                foreach (var message in provider.GetMessagesForPackageReferences(requiredPackages))
                {
                    ErrorLog.LogMessage(message);
                }
            }
        }

        private async Task AddNecessaryPackageReferencesToProjectAsync(IEnumerable<string> packageReferencesToAdd)
        {
            foreach (var packageReference in packageReferencesToAdd)
            {
                try
                {
                    // Add the package. This is done synchronously (at least for now) to preserve ordering of package references in the project.
                    await Project.LoadPackageOrOneWithSameProvidesAsync(packageReference);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    var errorMessage = ConversionMessageFactory.ErrorAddingPackageReference(packageReference);
                    ErrorLog.LogMessage(errorMessage);
                }
            }
        }

        private IEnumerable<string> ComputeRequiredPackageReferencesNotInProject()
        {
            // Deferred query: it reflects the project's references at the moment it is enumerated,
            // which is why the caller materializes it with ToList.
            return _requiredPackageReferences.Where(reference => !IsPackageReferencedByProject(reference));
        }

        private bool IsPackageReferencedByProject(string packageReference)
        {
            return FindPackageReferencedByProject(packageReference) != null;
        }

        private AbstractedPackageReference FindPackageReferencedByProject(string packageReference)
        {
            // A match is any reference that provides the same thing, not only an exact URI match,
            // so an equivalent package counts as present.
            return Project.GetAbstractedPackageReferences().FirstOrDefault(abstractedReference => abstractedReference.DoesProvideSame(packageReference));
        }

        private IEnumerable<AbstractedPackageReference> GetAbstractedPackageReferencesOfRequiredPackages()
        {
            var abstractedPackageReferences = Project.GetAbstractedPackageReferences();
            // Required references with no matching project reference are dropped rather than
            // yielded as null.
            return _requiredPackageReferences.Select(package => abstractedPackageReferences.FirstOrDefault(abstractReference => abstractReference.DoesProvideSame(package))
                                             ).Where(packageReference => packageReference != null);
        }

        private void VerifyPackageReferences(IEnumerable<string> packageReferencesToAdd)
        {
            foreach (var uri in packageReferencesToAdd)
            {
                // Looked up again after loading, because a load may have brought in an equivalent
                // package under another URI.
                var abstractReference = FindPackageReferencedByProject(uri);
                if (abstractReference != null)
                {
                    _packageReferencesAddedToProject.Add(abstractReference.Uri);
                }
                else
                {
                    var errorMessage = ConversionMessageFactory.NecessaryPackageIsNotInstalled(uri);
                    ErrorLog.LogMessage(errorMessage);
                }
            }
        }

        /// <summary>
        /// Loads mapping related resources from the reference packages associated with this package.
        /// </summary>
        private void LoadMappingFilesFromPackages()
        {
            var mappingManager = Host.GetSharedExportedValue<MappingManager>();
            foreach (var mappingFilePath in FindMappingFilePaths())
            {
                mappingManager.LoadMappingFile(mappingFilePath.ToString());
            }
        }

        private IEnumerable<LVPath> FindMappingFilePaths()
        {
            var packageMappingManager = Host.GetSharedExportedValue<PackageMappingManager>();
            return _requiredPackageReferences.SelectMany(packageReference => packageMappingManager.FindMappingFilePaths(packageReference));
        }

        /// <summary>
        /// Adds a new entry to the package.
        /// </summary>
        public virtual void AddEntry(ConversionEntry entry)
        {
            // Re-adding a known entry is harmless even after LockEntries, because this check comes
            // before the lock check.
            if (_allEntries.Contains(entry))
                return;

            if (_entriesLocked)
            {
                throw new InvalidStateException($"Tried to add a {nameof(ConversionEntry)} after locking this {nameof(ConversionPackage)}. This may mean that something else incorrectly depends on the {nameof(ConversionEntry)}.");
            }

            _allEntries.Add(entry);
            // The package is added to the entry first, so that PrimaryPackage reflects it before
            // the check below.
            entry.AddPackage(this);
            if (entry.PrimaryPackage == this)
            {
                // Only the primary package subscribes, so an entry shared by several packages sets
                // up its mapping source generator once.
                entry.Finished += OnFinishedConversionEntry;
            }
        }

        /// <summary>
        /// Locks the list of entries in this package from changing.
        /// </summary>
        public void LockEntries()
        {
            _entriesLocked = true;
        }

        internal void AddMappingQuery(MappingQuery mappingQuery)
        {
            _mappingQueries.Add(mappingQuery);
        }

        /// <summary>
        /// Adds a mapping of old source file to the in-memory version of those files.
        /// </summary>
        public void AddLockedSourceFileToDispose(ILockedSourceFile sourceFile)
        {
            _sourceFilesToDispose.Add(sourceFile);
        }


        /// <summary>
        /// Gets the name of the package.
        /// </summary>
        public override string ToString()
        {
            return ProjectName;
        }

        /// <summary>
        /// Disposes of this package.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Checks the various outputs in the package to see if they are correct.
        /// </summary>
        public bool VerifyOutputPaths()
        {
            // Checked before the null-or-empty test, so an InvalidPath instance is rejected
            // whatever text it holds.
            if (NextGenProjectPath is InvalidPath)
                return false;

            if (LVPathHelper.IsNullOrEmpty(NextGenProjectPath))
                return false;

            // Paths with no parent directory, such as a bare root, cannot hold the output project.
            if (LVPathHelper.GetDirectoryName(NextGenProjectPath) == null)
                return false;
            return true;
        }

        /// <summary>
        /// Moves the conversion package to the dump phase, used when conversion will abort.
        /// </summary>
        public void MoveToErrorPhase()
        {
            ConversionEventSource.Log.ConversionPackageAborted(ProjectName);
            // The Failed state and the output call both come before HandleAbort, so derived
            // cleanup sees the package already marked as failed.
            PackageState = ConversionPackageState.Failed;
            ConversionManager.Output(this);

            // We are going to throw an exception shortly to abort conversion. Save the current exit code.
            ConversionRunner.ExitCode = -1;

            HandleAbort();
        }

        /// <summary>
        /// HandleAbort allows derived classes to clean up when conversion will abort.
        /// </summary>
        protected virtual void HandleAbort()
        { }

        /// <summary>
        /// Invoked when the package's state has changed.
        /// </summary>
        internal virtual void OnPackageStateChanged()
        {
            if (ConversionPackageStateChanged != null)
                ConversionPackageStateChanged(this, new ConversionPackageEventArgs(this, PackageState));
        }

        /// <summary>
        /// Invoked when the report for this package has been written to disk.
        /// </summary>
        internal virtual void OnReportWrittenToDisk(float weight)
        {
            if (ConversionReportWrittenToDisk != null)
                ConversionReportWrittenToDisk(this, new ConversionOutputWriterEventArgs(this, weight));
        }

        /// <summary>
        /// Invoked when the package's path has changed.
        /// </summary>
        internal virtual void OnPackageChangedOutputPath(ConversionPackageState packageState)
        {
            if (ConversionPackageChangedOutputPath != null)
                ConversionPackageChangedOutputPath(this, new ConversionPackageEventArgs(this, packageState));
        }

        /// <summary>
        /// Saves all the changes in the project to disk and marks the package state as saved.
        /// </summary>
        public async Task SaveAllAsync()
        {
            // Caches are filled before derived classes save, so everything they write can be
            // reached through the envoys.
            await Project.PopulateAllEnvoyManagerCachesAsync();

            await SaveAllInternalAsync();

            // Runs only after the internal save succeeds; if the save throws, state and Project
            // are left unchanged.
            await SavedAsync();
        }

        /// <summary>
        /// Generates a mapping from classic sources to next gen sources, which allows us to retrack errors from the next gen source to the
        /// right classic source.
        /// </summary>
        protected async Task GenerateMappingsAsync()
        {
            await _mappingGeneratorManager.GenerateMappingAsync(Host, NextGenProjectPath);
        }
        /// <summary>
        /// Allows the package to do any post-processing that it may need to do after the project was saved.
        /// </summary>
        private async Task SavedAsync()
        {
            // Project is saved,  no need to keep the project conversion context, so that the memory can be recycled.
            foreach (ConversionEntry entry in this.AllEntries.Where(e => e.PrimaryPackage == this))
            {
                // Only entries this package owns are cleared, because other packages that share an
                // entry may still need its context.
                entry.ProjectConversionContext = null;

                // Clear out the converted project item managers. These have references to envoys that are invalid.
                entry.QueryService<IConvertedProjectItemManager>().FirstOrDefault()?.ClearEnvoys();
            }

            if (ConversionManager.ShouldSaveEntries)
            {
                // Throw out any recently loaded files.
                DisposeSourceFiles();
            }

            if (this.ConversionManager.ShouldCloseLastProject)
            {
                // Now that the project is saved to disk, close it.
                await Host.GetSharedExportedValue<IDocumentManager>().CloseProjectAsync(false);
            }

            // Set before Project is nulled, so state-change listeners can still read the project.
            PackageState = ConversionPackageState.Saved;

            // Finally, null out the raw project for GC usage.
            Project = null;
        }

        private void DisposeSourceFiles()
        {
            foreach (ILockedSourceFile file in _sourceFilesToDispose)
                file.Dispose();

            // Cleared so that a second call does not dispose the same files twice.
            _sourceFilesToDispose.Clear();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposal marks the package and releases source files; lists and events are not
                // released here.
                DisposeSourceFiles();
                IsDisposed = true;
            }
        }

        /// <summary>
        /// Adds the report that we just wrote into the project.
        /// </summary>
        protected void AddReportToProject()
        {
            // The path is too long.
            // This is a mitigation of an unknown error that occurs when we have a 260+ length path in the project creator.
            if (string.IsNullOrEmpty(Project.StoragePath) || Project.StoragePath.Length > LVPathHelper.MaxPathLength)
            {
                return;
            }
            // The report reference is added inside a transaction so the change is grouped under
            // one named step.
            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(Project.ActiveTargetEnvoy.TransactionManager, $"Add Report to project {ToString()}"))
            {
                EnvoyCreateInfo createInfo = EnvoyCreateInfo.CreateForFile((BindingKeyword)"NationalInstruments.ConversionReport.ConversionReport", Restricted.Conversion.ConversionReport.ConversionReportHelper.ConversionRelativePath);
                Project.ActiveTargetEnvoy.AddNewEmbeddedDefinitionReference(createInfo);
                transaction.Commit();
            }
        }

        public void RegisterQualifiedName(QualifiedName name, LVPath path)
        {
            QualifiedNameMap.RegisterQualifiedName(name, path);
        }

        public void RegisterQualifiedNamePseudopath(QualifiedName name, LVPath path)
        {
            QualifiedNameMap.RegisterQualifiedNamePseudopath(name, path);
        }

        /// <summary>
        /// Every entry must implement IConversionEntryDiskLayout; Cast throws on the first one that
        /// does not.
        /// </summary>
        IEnumerable<IConversionEntryDiskLayout> IPackageDiskLayout.EntryDiskLayouts => AllEntries.Cast<IConversionEntryDiskLayout>();
        ITopLevelItemDiskLayout IPackageDiskLayout.ParentTopLevelItemDiskLayout => TopLevelConversionItem;
        bool IPackageDiskLayout.WillBeConverted => CanConvert;

        internal void OnFinishedConversionEntry(object sender, ConversionEntryEventArgs eventArgs)
        {
            // The entry is passed through as given; which generator is used is decided by the
            // manager.
            _mappingGeneratorManager.InitializeMappingSourceGenerator(eventArgs.Entry);
        }
    }

    /// <summary>
    /// Provides helper extension methods for ConversionPhase.
    /// </summary>
    public static class ConversionPhaseExtensions
    {
        /// <summary>
        /// Checks to see if one conversion phase enum value should be considered before another.
        /// </summary>
        /// <param name="first">The conversion phase this method acts on.</param>
        /// <param name="second">The conversion phase to compare to.</param>
        public static bool IsBefore(this ConversionPhase first, ConversionPhase second)
        {
            // Order follows the enum's underlying values, so phases must be declared in execution
            // order.
            return first < second;
        }

        /// <summary>
        /// Checks to see if one conversion phase enum value should be considered after another.
        /// </summary>
        /// <param name="first">The conversion phase this method acts on.</param>
        /// <param name="second">The conversion phase to compare to.</param>
        public static bool IsAfter(this ConversionPhase first, ConversionPhase second)
        {
            return first > second;
        }

        /// <summary>
        /// Checks to see if one conversion phase enum value should be before or equal to another.
        /// </summary>
        /// <param name="first">The conversion phase this method acts on.</param>
        /// <param name="second">The conversion phase to compare to.</param>
        public static bool IsBeforeOrEqual(this ConversionPhase first, ConversionPhase second)
        {
            return first.IsBefore(second) || first == second;
        }

        /// <summary>
        /// Checks to see if one conversion phase enum value should be after or equal to another.
        /// </summary>
        /// <param name="first">The conversion phase this method acts on.</param>
        /// <param name="second">The conversion phase to compare to.</param>
        public static bool IsAfterOrEqual(this ConversionPhase first, ConversionPhase second)
        {
            return first.IsAfter(second) || first == second;
        }
    }
}
