/*
 * Loads a project file into a separate read-only project for comparison, exposes it through
 * ICompareFile, and provides the compare engine manager that maps model definition types to
 * compare engines. LoadProjectAsync turns off package installation, picks a storage manager, loads
 * the project with mutations disallowed, discards its transactions and then groups file envoys
 * under artificial folders. A nested, reference-counted locked source file closes the project
 * source file and disposes the project's composition host once its count reaches zero or when it
 * is closed explicitly. A refresh clones the host, closes the current project, reloads from the
 * same path and takes over the new project. CompareEngineManager builds its extension and name
 * table after MEF has satisfied its imports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using NationalInstruments.Restricted;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare;
using NationalInstruments.Restricted.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SystemModel.Envoys;
using System.Threading.Tasks;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    #region Initial Data
    /// <summary>
    /// Wraps one loaded Project for the compare service. Equality follows the project reference,
    /// and a new locked source file is created each time the project is replaced.
    /// </summary>
    internal sealed class ProjectCompareFile : ICompareFile
    {
        public Project Project { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ProjectCompareFile.
        /// </summary>
        /// <param name="project">The project to wrap.</param>
        public ProjectCompareFile(Project project)
        {
            Project = project;
            // The new locked source file starts with a usage count of zero. Every
            // KeepReferencedFileInMemory, LoadAsync or refresh call adds one to that count.
            _lockedSourceFile = new ProjectLockedSourceFile(project);
        }

        // This method passed in owernship of project
        private void TakeOwnershipOfProjectFromExisting(ProjectCompareFile other)
        {
            // During a refresh the old locked source file has already been closed. A new wrapper
            // with a fresh count and closed flag is built for the taken-over project, and the
            // other instance's wrapper is not reused.
            Project = other.Project;
            _lockedSourceFile = new ProjectLockedSourceFile(Project);
        }

        private static IStorageManager CreateStorageManager(NationalInstruments.Composition.ICompositionHost host)
        {
            // Uses the first storage type in the order produced by the feature set's sorting of
            // allowed types. If no type is allowed, an InvalidOperationException is thrown.
            var featureSet = host.GetSharedExportedValue<IApplicationFeatureSet>();
            var storageTypeProviders = host.GetExports<IStorageType, IStorageTypeInfo>();
            var storageType =
                featureSet.GetSortedAllowedStorageTypes(storageTypeProviders).Select(lazy => lazy.Value).FirstOrDefault();
            if (storageType == null)
            {
                throw new InvalidOperationException(LocalizedStrings.DocumentManager_Error_NoProjectStorageTypes);
            }
            return storageType.CreateStorageManager();
        }

        /// <summary>
        /// Reads at background priority with no cancellation. The project loads with mutations
        /// disallowed and in-memory-only user settings, so loading for compare should not write
        /// back to the project or its user settings.
        /// </summary>
        private static async Task<Project> OpenProjectForCompareAsync(NationalInstruments.Composition.ICompositionHost host,
            IStorageManager storageManager, string filePath)
        {
            ProjectSourceFile sourceFile = null;
            var priority = AsyncTaskPriority.BackgroundNormal;
            using (var fileStream = await storageManager.OpenReadStreamAsync(filePath, priority, CancellationToken.None))
            {
                CompareException loadError = null;
                try
                {
                    var options = new ProjectLoadOptions(host, storageManager, fileStream, filePath)
                    {
                        AllowProjectMutations = false,
                        UseInMemoryOnlyUserSettings = true,
                    };
                    sourceFile = await ProjectSourceFile.LoadProjectAndUserSettingsAsync(options);
                }
                catch (ProjectMutationDisallowedException)
                {
                    // A project that could only load by being changed gets its own compare error.
                    // Any other catchable failure is reported as an invalid source format.
                    loadError = CompareExceptionHelper.CannotOpenProjectWithMutationRequired(filePath);
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    loadError = CompareExceptionHelper.FailedToLoadFileInvalidSourceFormat(filePath, ex);
                }

                if (loadError != null)
                {
                    // The host is disposed before the error is thrown. A caller that sees a load
                    // failure must therefore treat the host as unusable.
                    host.Dispose();
                    throw loadError;
                }
            }

            Log.AssertIsNotNull(3195129979, sourceFile, "Load project file for compare.");
            // Clears the transactions recorded during loading, so the artificial-folder
            // transaction that follows starts from an empty history.
            sourceFile.TransactionManager.DiscardAllTransactions();

            CreateArtificialFolders(sourceFile.Project);
            return sourceFile.Project;
        }

        // This used to be separate step in the 2012 days, but list view merging the folders into the
        // project explorer artificial folders is stuck in Project View code so its easier to just add the folders
        internal static void CreateArtificialFolders(Project project)
        {
            // All folder changes are made in one committed transaction. The file list is copied
            // with ToList because reparenting changes the envoy tree while it is walked. For a
            // file whose split path is ["a", "b", "f"], the code finds or creates folder "a" under
            // the file's owner, then "b" under "a", and moves the file under "b". A file with a
            // single segment is left where it is.
            using (var transaction = project.TransactionManager.BeginTransaction("Create artificial folders", TransactionPurpose.Create))
            {
                foreach (var fileEnvoy in ProjectCompare.FilesCompareEngine.GetFileEnvoysToReport(project).ToList())
                {
                    var splitPath = EnvoyWrapper.SplitPathToFileOrFolder(fileEnvoy);
                    if (splitPath.Count > 1)
                    {
                        Envoy currentEnvoy = (Envoy)fileEnvoy.Owner;
                        foreach (string segment in splitPath.Take(splitPath.Count - 1))
                        {
                            // A folder is reused only if its last name matches the segment and it
                            // already carries the artificial folder keyword. A real envoy with the
                            // same name is not reused.
                            Envoy artificialEnvoy = currentEnvoy.Envoys.FirstOrDefault(e => e.Name.Last == segment && EnvoyWrapper.IsEnvoyAnArtificialFolder(e));
                            if (artificialEnvoy == null)
                            {
                                artificialEnvoy = currentEnvoy.AddNewAutoResolveUpScope(new QualifiedName(segment), NameUniqueness.None).Envoy;
                                // The keyword marks the new envoy as an artificial folder. This
                                // lets later loop passes, and IsEnvoyAnArtificialFolder, find it.
                                artificialEnvoy.AddBindingKeyword(EnvoyWrapper.ArtificialFolderKeyword);
                            }
                            currentEnvoy = artificialEnvoy;
                        }
                        fileEnvoy.ReparentUnder(currentEnvoy);
                    }
                }

                transaction.Commit();
            }
        }
        
        public static async Task<ProjectCompareFile> LoadProjectAsync(string filePath, NationalInstruments.Composition.ICompositionHost host)
        {
            // Package installation must be switched off on the shared initialization before
            // loading starts. If no PackageDiscoveryProjectInitialization is exported, First
            // throws.
            DisableUpdatingInstalledPackagesOnProjectLoad(host);
            var storageManager = CreateStorageManager(host);
            var project = await OpenProjectForCompareAsync(host, storageManager, filePath);

            // The file service owns this instance's references now.
            return new ProjectCompareFile(project);
        }

        private static void DisableUpdatingInstalledPackagesOnProjectLoad(NationalInstruments.Composition.ICompositionHost host)
        {
            var packageDiscoveryInitialization = host.GetSharedExportedValues<IProjectInitialization>()
                .OfType<PackageDiscoveryProjectInitialization>().First();
            packageDiscoveryInitialization.EnableInstallLatestPackages = false;
        }
        #endregion

        /// <summary>
        /// Uses the file name of the storage path when there is one, falls back to the project file
        /// name, and returns an empty string when neither exists.
        /// </summary>
        public string NameForDisplay => (!string.IsNullOrEmpty(StoragePath) ? LongPath.GetFileName(StoragePath) : Project?.ProjectFileName) ?? string.Empty;

        public string StoragePath => Project?.StoragePath;

        /// <summary>
        /// Both model definition properties return this project keyword. The same keyword is used
        /// by FileTypeName and by the special case in CompareEngineManager.
        /// </summary>
        public BindingKeyword OverridingModelDefinitionType => (BindingKeyword)"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager";

        public BindingKeyword ModelDefinitionType => OverridingModelDefinitionType;

        public string FileTypeName => Project is null
            ? string.Empty
            : Project.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeInfo((BindingKeyword)"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager").Name;

        public bool IsLoaded => true;

        public bool SupportsZoomToFit => false;
        
        /// <summary>
        /// Control whether we support generating reports.
        /// </summary>
        public bool SupportsReportGeneration => CompareEngineFeatureToggles.IsProjectCompareReportEnabled;

        /// <summary>
        /// Since the project needs to go through the diagram compare engine, and since it can support icons, 
        /// we want to use decorators, since that is the most visual aesthetically pleasing method to indicate 
        /// what has changed.
        /// </summary>
        public bool ReportGenerationShouldShowDecorators => true;

        public bool SupportsFiltering => false;
        public bool SupportsHidingDifferences => false;
        public bool SupportsShowingDocumentPropertyChangesInFileHeader => false;

        public bool SupportsShowingDocumentPropertyChangesInToolbar => true;
        /// <summary>
        /// Set while BindDocument or RefreshReferencedFileAsync is running and reset when the scope
        /// from RefreshingCompareFile is disposed.
        /// </summary>
        public bool Refreshing { get; private set; }

        /// <summary>
        /// Returns three summary entries: the system diagram envoy, the package references under
        /// the null target, and the null target envoy itself. GetOrCreateNullTarget may add a null
        /// target to the project. Returns nothing when no project is set.
        /// </summary>
        public IEnumerable<ElementToSummarize> ElementsToSummarize
        {
            get
            {
                if (Project is null) return Enumerable.Empty<ElementToSummarize>();
                return new List<ElementToSummarize>
                {
                    new(EnvoyManagementUtilities.FindSystemDiagramEnvoy(Project), Resources.LocalizedStrings.ProjectPropertiesPopup_OtherChanges_SystemDesigner, Resources.LocalizedStrings.ProjectPropertiesPopup_OtherChanges_SystemDesignerToolTip),
                    new(Project.GetPackageReferencesEnvoyUnderNullTarget(), Resources.LocalizedStrings.ProjectPropertiesPopup_OtherChanges_Addons, Resources.LocalizedStrings.ProjectPropertiesPopup_OtherChanges_AddonsToolTip),
                    new(Project.GetOrCreateNullTarget().Envoy, Resources.LocalizedStrings.ProjectPropertiesPopup_OtherChanges_CapturedData, Resources.LocalizedStrings.ProjectPropertiesPopup_OtherChanges_CapturedDataToolTip)            
                };
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is not ProjectCompareFile other) return false;
            // projects are heavy to create and are probably unique, so I'm using the reference equality for equality
            return Project == other.Project;
        }

        /// <summary>
        /// Matches Equals by using the project's hash, or 0 when there is no project.
        /// </summary>
        public override int GetHashCode() => Project?.GetHashCode() ?? 0;
        
        #region API
        /// <summary>
        /// Shared by KeepReferencedFileInMemory, LoadAsync and refresh. Each handle a caller
        /// receives should be disposed once, and the last dispose closes the project.
        /// </summary>
        private ProjectLockedSourceFile _lockedSourceFile;

        public ILockedSourceFile KeepReferencedFileInMemory()
        {
            _lockedSourceFile.IncrementUsageCount();
            return _lockedSourceFile;
        }

        /// <summary>
        /// The project is already loaded, so loadOptions is ignored and the task completes
        /// immediately with the counted handle.
        /// </summary>
        public Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
        {
            _lockedSourceFile.IncrementUsageCount();
            return Task.FromResult<ILockedSourceFile>(_lockedSourceFile);
        }

        public void RemoveFileFromProject(IDocumentManager documentManager)
        {
            // If the project is in the 'unloaded' state, we have already cleaned up
            if (Project is not null && Project.State == ElementState.Loaded) CloseProjectForCompare();
        }

        /// <summary>
        /// Returns any document already bound to the project's root envoy. Otherwise it creates a
        /// ProjectDiffDocument on the project's host, binds it to that envoy and registers it as
        /// open. The cast requires the manager to be a DocumentManager.
        /// </summary>
        public Document BindDocument(IDocumentManager documentManager)
        {
            using (RefreshingCompareFile())
            {
                var rootEnvoy = Project.EnvoyManagerRootEnvoy;
                var existingProjectPropertiesDocument = documentManager.GetAlreadyBoundDocument(rootEnvoy);
                if (existingProjectPropertiesDocument != null) return existingProjectPropertiesDocument;

                var containerDocument = new ProjectDiffDocument { Host = Project.Host };
                if (containerDocument is null) throw new InvalidOperationException("IDocumentType must create a valid, non-null document");

                containerDocument.InitializeToEnvoy(rootEnvoy);  //for bind
                ((DocumentManager)documentManager).AddOpenDocument(containerDocument);
                return containerDocument;
            }
        }

        private void CloseProjectForCompare()
        {
            _lockedSourceFile.CloseProjectForCompare();
        }

        /// <summary>
        /// Reads the storage path and clones the host before closing, because closing disposes the
        /// current host. The old project stays closed even if the reload fails. On failure the
        /// clone is disposed unless the load already disposed it, and the exception is rethrown. On
        /// success this instance takes over the new project and counts one use for the returned
        /// handle.
        /// </summary>
        public async Task<ILockedSourceFile> RefreshReferencedFileAsync()
        {
            using (RefreshingCompareFile())
            {
                Log.Assert(2373321224, Project != null, "should not call RefreshReferencedFileAsync() if the project isn't loaded!");

                var storagePath = Project.StoragePath;
                var compareHost = Project.Host.CreateClone();

                CloseProjectForCompare();
                ProjectCompareFile newCompareFile;
                try
                {
                    newCompareFile = await LoadProjectAsync(storagePath, compareHost);
                }
                catch
                {
                    if (!compareHost.IsDisposed)
                    {
                        compareHost.Dispose();
                    }
                    throw;
                }

                TakeOwnershipOfProjectFromExisting(newCompareFile);
                _lockedSourceFile.IncrementUsageCount();
                return _lockedSourceFile;
            }
        }

        /// <summary>
        /// Only a Definition request yields anything, namely the project itself; the cast depends
        /// on Project being a Definition. Every other T returns an empty sequence.
        /// </summary>
        public IEnumerable<T> GetElements<T>(SourceModelHierarchyLockingManager lockManager) where T : Content
        {
            if (typeof(T) == typeof(Definition))
            {
                return (IEnumerable<T>)Project.ToEnumerable();
            }
            return Enumerable.Empty<T>();
        }

        /// <summary>
        /// Checks that the document to close is the ProjectDiffDocument created in BindDocument.
        /// </summary>
        /// <param name="documentToClose">The document to clean up.</param>
        public void CloseDocument(Document documentToClose)
        {
            // Performs no cleanup itself. Closing the project is left to the locked source file.
            Log.Assert(2823241178, documentToClose is ProjectDiffDocument, "Expect to close a ProjectDiffDocument.");
        }

        /// <summary>
        /// Refreshing is a plain flag, not a counter, so disposing any scope clears it.
        /// </summary>
        private IDisposable RefreshingCompareFile()
        {
            Refreshing = true;
            return new DisposeAction(() => { Refreshing = false; });
        }
        #endregion

        /// <summary>
        /// Reference-counted handle for the compare project. When it is disposed down to zero, or
        /// closed directly, it closes the project source file and disposes the host.
        /// </summary>
        private sealed class ProjectLockedSourceFile : ILockedSourceFile
        {
            private Project Project { get; }

            /// <summary>
            /// Guards only the closed flag, so concurrent close calls perform the close exactly
            /// once.
            /// </summary>
            private object _lock = new object();

            public ProjectLockedSourceFile(Project project)
            {
                Project = project;
            }

            public Envoy Envoy => Project?.EnvoyManagerRootEnvoy;

            private int _usageCount;
            private bool _alreadyClosed;

            /// <summary>
            /// Example: two LoadAsync calls raise the count to 2. The first Dispose lowers it to 1,
            /// and the second lowers it to 0, which closes the project. Any further Dispose takes
            /// the count below zero without closing again.
            /// </summary>
            public void Dispose()
            {
                if (DecrementUsageCount() == 0)
                {
                    CloseProjectForCompare();
                }
            }

            /// <summary>
            /// The flag is checked and set under the lock, but the actual closing runs outside it,
            /// so a second caller returns without waiting for the first close to finish.
            /// </summary>
            public void CloseProjectForCompare()
            {
                var shouldCloseSourceFile = false;
                lock (_lock)
                {
                    if (!_alreadyClosed)
                    {
                        _alreadyClosed = true;
                        shouldCloseSourceFile = true;
                    }
                }
                if (shouldCloseSourceFile)
                {
                    ProjectSourceFile.CloseProjectSourceFile(Project.ProjectSourceFile);
                    // The host is disposed after the source file is closed, and skipped if it has
                    // already been disposed.
                    if (!this.Project.Host.IsDisposed)
                    {
                        this.Project.Host.Dispose();
                    }
                }
            }

            public void IncrementUsageCount()
            {
                Interlocked.Increment(ref _usageCount);
            }

            private int DecrementUsageCount()
            {
                return Interlocked.Decrement(ref _usageCount);
            }
        }
    }

    #region Compare Engine Manager
    /// <summary>
    /// MEF supplies Host and CompareEngineTypes, then calls OnImportsSatisfied, which fills the
    /// extension table before that table can be read.
    /// </summary>
    [Export(typeof(ICompareEngineManager))]
    public class CompareEngineManager : ICompareEngineManager, IPartImportsSatisfiedNotification
    {
        [System.ComponentModel.Composition.Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        [ImportMany]
        public IEnumerable<Lazy<IDefinitionCompareEngineType, BindsToModelDefinitionTypeMetadataView>> CompareEngineTypes { get; set; }

        /// <summary>
        /// Enumerates the metadata keywords of every imported engine type on each call. A keyword
        /// bound by two engines appears twice.
        /// </summary>
        public IEnumerable<BindingKeyword> FileTypesSupportedByCompare
        {
            get
            {
                foreach (var compareType in CompareEngineTypes)
                {
                    foreach (var type in compareType.Metadata.BindsToModelDefinitionType)
                    {
                        yield return type;
                    }
                }
            }
        }
        
        public Dictionary<BindingKeyword, FileExtensionAndName> FileExtensionsAndNamesSupportedByCompare { get; private set; }

        /// <summary>
        /// Returns if a file is supported.
        /// </summary>
        /// <param name="fileType">The file type to check.</param>
        /// <returns>True if the file is supported by the compare engine.</returns>
        public bool IsFileTypeSupportedByCompare(BindingKeyword fileType)
        {
            return FileTypesSupportedByCompare.Contains(fileType);
        }

        /// <summary>
        /// The first engine in import order whose metadata lists the keyword wins. Reading Value
        /// creates it if needed, and null is returned when no engine matches.
        /// </summary>
        public IDefinitionCompareEngineType GetBestDefinitionCompareEngineType(BindingKeyword modelDefinition)
        {
            foreach (var type in CompareEngineTypes)
            {
                if (type.Metadata.BindsToModelDefinitionType.Contains(modelDefinition)) return type.Value;
            }

            return null;
        }

        public void OnImportsSatisfied()
        {
            FileExtensionsAndNamesSupportedByCompare = new Dictionary<BindingKeyword, FileExtensionAndName>();
            
            foreach (var type in FileTypesSupportedByCompare)
            {
                string fileExtension;
                string fileExtensionName;
                // Project files take the host's project extension and the default project base
                // name instead of a file type manager lookup.
                if (type.Equals((BindingKeyword)"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager"))
                {
                    fileExtension = Project.GetProjectFileExtension(Host);
                    fileExtensionName = LocalizedStrings.ProjectStrings_DefaultProjectFileBaseName;
                }
                else
                {
                    var fileTypeProvider = Host.GetSharedExportedValue<IFileTypeManager>();
                    var fileType = fileTypeProvider.GetFileTypeInfo(type);
                    // Types that have no registered file type info get no entry in the table.
                    if (fileType == null)
                    {
                        // Happens in unit tests
                        continue;
                    }

                    fileExtension = fileType.FileExtension;
                    fileExtensionName = fileType.FileExtensionName;
                    // When a file type has no extension name, its type name is used instead.
                    if (string.IsNullOrEmpty(fileExtensionName))
                    {
                        fileExtensionName = fileType.Name;
                    }
                }

                // The indexer overwrites rather than throws, so a keyword listed more than once
                // keeps the last values.
                FileExtensionsAndNamesSupportedByCompare[type] = new FileExtensionAndName(fileExtension, fileExtensionName);
            }
        }
    }
    #endregion
}
