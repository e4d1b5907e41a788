using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.ProjectFiles;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.DiskLayout;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Manager to convert a project file into a destination project file (and related files).
    /// </summary>
    public class ProjectConversionManager : ConversionManager
    {
        /// <summary>
        /// Construct a ConversionManager. The run instance will be converted to the same major
        /// version of the type of the object passed in.
        /// </summary>
        public ProjectConversionManager(Collection<TopLevelConversionItem> topLevelConversionItems, LVPath outputDirectory, CoreEventLog log)
            : base(topLevelConversionItems, outputDirectory, log)
        {
        }

        /// <inheritdoc />
        public override void InitializeMainThreadDependencies(ICompositionHost host)
        {
            base.InitializeMainThreadDependencies(host);
            // Package discovery is switched off before any project gets created, so new projects
            // only pick up installed packages when the settings ask for it.
            ConfigurePackageDiscoveryProjectCreation(host);
        }

        /// <summary>
        /// Populates the conversion manager by calculating dependencies of loaded files.
        /// </summary>
        public async Task LoadAsync(ICompositionHost host)
        {
            // Loading a second time without a reset would re-add gatherers and entries to packages
            // that are already locked, so repeated loads are flagged here.
            this.ConversionLog.Assert(3276020999, !DependenciesDetermined, "ProjectConversionManager should not load twice without resetting");

            try
            {
                ConversionEventSource.Log.LoadPhaseStarted();
                Initialize(host);

                // *** LOAD PHASE BEGIN ***
                var converter = new ConversionSessionBuilder(Host);

                // Determine what files should be converted based on the top level conversion items
                var dependencyGathererSet = CreateDependencyGatherers(TopLevelConversionItems);

                // Populate with all initial dependencies
                await PopulateDependenciesAsync(converter, dependencyGathererSet);
                // AddDependencies reads the package builders and shared data that
                // PopulateDependenciesAsync created, so this call must come after the await
                // completes.
                AddDependenciesForAllPackages(converter, dependencyGathererSet);
                Host.GetSharedExportedValue<ComponentManager>().InstantiateComponentsForEntries(converter);

                // Resolve the final paths to files after all dependencies have been determined
                MakeFileNamesUnique(converter);
                // Output paths are derived from the converted file names, so uniqueness has to be
                // settled first or two entries could end up on the same target path.
                UpdateOutputStructure(converter);

                // Create and publish the session which defines our conversion space
                ConversionSession = converter.BuildSession(this);

                // Lock the packages so that no new entries can be added
                foreach (var package in AllConversionPackages)
                {
                    package.LockEntries();
                }

                // *** LOAD PHASE END ***
                DependenciesDetermined = true;

                // *** CONTINUATION CODE BEGIN ***

                // Register all qualified names with the qualified name maps.  This will update verification issues in the qualified names.
                foreach (var package in AllConversionPackages.Where(p => p.CanConvert))
                {
                    // If NextGenPath is set, AND the content for a package is based on a file with path info, then we need to update QualifiedNameMap
                    // with the new path data
                    if (package.PackageState != ConversionPackageState.Failed && package.VerifyOutputPaths())
                    {
                        package.RegisterAllQualifiedNames();
                    }
                }

                // *** CONTINUATION CODE END ***
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Go through each package and reject all packages that were being converted by aborting them and everything that depends on them.
                foreach (var package in AllConversionPackages.Where(p => p.PackageState != ConversionPackageState.Failed))
                {
                    // Abort packages. We shouldn't be trying to convert anything now.  Don't include aborted packages in the list because aborting a
                    // package could cause another to be aborted, causing other packages to be aborted.
                    AbortPackageOnUnexpectedError(package, e);
                }

                // If the settings say to throw unhandled exceptions, do that.
                if (Host.GetSharedExportedValue<ConvertSettings>().RethrowUnexpectedExceptions)
                {
                    // Packages are already aborted at this point, so a rethrow still leaves the
                    // session in a consistent failed state; without this setting the error is
                    // swallowed and the caller sees only aborted packages.
                    throw;
                }
            }
            finally
            {
                // This runs on success, on a swallowed error and on a rethrow alike, so listeners
                // always see the end of the load phase.
                OnLoadPhaseFinished();
            }
        }
        
        /// <summary>
        /// Converts the populated conversion manager by processing all dependencies.
        /// </summary>
        public Task ConvertAsync()
        {
            // Start converting on all packages
            return ConvertPackagesAsync();
        }

        private DependencyGathererSet CreateDependencyGatherers(IEnumerable<TopLevelConversionItem> topLevelConversionItems)
        {
            var packageBuilderSet = new DependencyGathererSet();

            foreach (var topLevelItem in topLevelConversionItems)
            {
                // We need to determine what files are going to be loaded as part of this PackageBuilder
                if (topLevelItem is DirectoryTopLevelConversionItem)
                {
                    // Add files from this directory and its subdirectories
                    var filesToAdd = new Collection<LVPath>();
                    // The third argument controls recursion, so DoNotRecurse limits the scan to
                    // the top directory only.
                    FileHelper.EnumerateDirectory(filesToAdd, topLevelItem.SourceDirectory.LVPathToString(), !Settings.DoNotRecurse);
                    CreateDependencyGatherersForTopLevelItem(topLevelItem, filesToAdd.ToList(), packageBuilderSet);
                }
                else if (topLevelItem is ProjectTopLevelConversionItem)
                {
                    // Add a project file
                    CreateDependencyGatherersForTopLevelItem(topLevelItem, new List<LVPath> { topLevelItem.SourceFullPath }, packageBuilderSet);
                }
                else if (topLevelItem is LooseVITopLevelConversionItem)
                {
                    // Otherwise we should already have a reference to the loose files
                    CreateDependencyGatherersForTopLevelItem(topLevelItem, ((LooseVITopLevelConversionItem)topLevelItem).LooseVIs.ToList(), packageBuilderSet);
                }
                else
                {
                    // Only the three known item kinds are handled; any other kind stops the whole
                    // load and is caught by the load-phase handler.
                    throw new ArgumentException("topLevelItem must be either a directory, project, or loose file");
                }
            }

            return packageBuilderSet;
        }
        
        private async Task PopulateDependenciesAsync(ConversionSessionBuilder conversionSessionBuilder, DependencyGathererSet packageBuilderSet)
        {
            var canceled = Host.GetSharedExportedValue<ClassicFileManager>().FileLoadingCancellation;
            foreach (var projectDependencyGatherer in packageBuilderSet.ProjectDependencyGatherers)
            {
                // Cancellation is checked between gatherers only, so a gatherer that has already
                // started runs to completion; the remaining gatherers are skipped and leave no
                // package builder behind.
                if (canceled.IsCancellationRequested)
                {
                    break;
                }

                await projectDependencyGatherer.PopulateDependenciesAsync(conversionSessionBuilder);    
            }

            foreach (var looseFilesDependencyGatherer in packageBuilderSet.LooseFilesDependencyGatherers)
            {
                if (canceled.IsCancellationRequested)
                {
                    break;
                }

                await looseFilesDependencyGatherer.PopulateDependenciesAsync(conversionSessionBuilder);
            }
        }
        
        private void ConfigurePackageDiscoveryProjectCreation(ICompositionHost host)
        {
            var settings = host.GetSharedExportedValue<ConvertSettings>();
            if (!settings.AddAllInstalledPackages)
            {
                ConversionHelper.DisableNewProjectPackageDiscovery(host);
            }
        }
        
        /// <summary>
        /// Calculates and adds dependent files for all packages
        /// </summary>
        private void AddDependenciesForAllPackages(ConversionSessionBuilder conversionSessionBuilder, DependencyGathererSet packageBuilderSet)
        {
            // Populate dependencies from all project files:
            foreach (var projectDependencyGatherer in packageBuilderSet.ProjectDependencyGatherers)
            {
                // Project gatherers whose package was aborted return early inside AddDependencies,
                // so this loop needs no filtering.
                projectDependencyGatherer.AddDependencies();
            }

            // Also use the set of loose files:
            foreach (var looseFilesDependencyGatherer in packageBuilderSet.LooseFilesDependencyGatherers)
            {
                looseFilesDependencyGatherer.AddDependencies(conversionSessionBuilder);
            }
            
            // Now that the target builders have been fully populated with dependencies, run through them and add target dependency converts where needed.
            foreach (var conversionPackageBuilder in conversionSessionBuilder.ConversionPackageBuilders.Where(p => !p.Aborted))
            {
                foreach (var targetBuilder in conversionPackageBuilder.ProjectTargetBuilders)
                {
                    // A false result means a target is missing entries it expects; throwing here
                    // aborts every package through the load-phase catch instead of converting a
                    // partial target.
                    if (!TargetDependenciesSet.PostProcessTargetConversionEntryBuilders(targetBuilder))
                    {
                        throw new InvalidStateException("Some expected dependency ConversionEntries were missing.");
                    }
                }
            }
        }
        
        private void UpdateOutputStructure(ConversionSessionBuilder conversionSessionBuilder)
        {
            // With no output directory the files stay where they are, so every NextGen path is
            // cleared rather than left stale.
            if (OutputDirectory.IsNullOrEmpty())
            {
                // Currently directory-in-directory-out not supported.
                ClearOutputPaths();
                return;
            }
            
            // Disk layout is the NG part of CR81,  the pre-NG version of disk layout happens at the C&R layer.
            ProjectTreeDiskLayoutConverter.SetNextGenFilePaths(conversionSessionBuilder, OutputDirectory);
        }

        /// <summary>
        /// Clears all conversion output paths (only use if not converting to another disk location)
        /// </summary>
        private void ClearOutputPaths()
        {
            // The package list is materialized so that both passes work on the same snapshot of
            // packages.
            var packages = AllConversionPackages.ToList();
            packages.ForEach(p => { p.NextGenProjectPath = null; });
            packages.SelectMany(p => p.AllEntries).ForEach(e => { e.NextGenFilePath = null; });
        }

        private void CreateDependencyGatherersForTopLevelItem(TopLevelConversionItem topLevelItem, List<LVPath> filesToAdd,
            DependencyGathererSet dependencyGathererSet)
        {
            var looseVIsToAdd = new List<LVPath>();   
            foreach (var file in filesToAdd)
            {
                var classicFileType = FileHelper.DetermineClassicFileTypeBasedOnExtension(file, Host);
                if (classicFileType is ClassicProjectType)
                {
                    // If it's a project file, we should either load it, or create a dependency
                    if (!dependencyGathererSet.ProjectDependencyGatherers.Any(package => package.ProjectFile.Path.Compare(file, StringComparison.Ordinal) == 0))
                    {
                        // The cast assumes that a file whose extension maps to a project type
                        // always loads as a ProjectFile.
                        var classicFile = FileLoader.GetFile(file, Host);
                        ProjectFile projectFile = (ProjectFile)classicFile;
                        dependencyGathererSet.ProjectDependencyGatherers.Add(new ClassicProjectDependenciesGatherer(projectFile, topLevelItem));
                    }
                }
                else
                {
                    // Otherwise we can just load it
                    looseVIsToAdd.Add(file);
                }
            }
        
            if (!looseVIsToAdd.IsEmpty())
            {
                // We still have to determine files, so don't try to actually parse them yet
                string projectName;
                // A configured name takes precedence; otherwise loose-file items share
                // "LooseFiles", and directory items add their own name so that packages from
                // different directories do not collide.
                if (!string.IsNullOrEmpty(Settings.LooseFilesProjectName))
                {
                    projectName = Settings.LooseFilesProjectName;
                }
                else if (topLevelItem is LooseVITopLevelConversionItem)
                {
                    projectName = "LooseFiles";
                }
                else
                {
                    projectName = "LooseFiles_" + topLevelItem.TopLevelName;
                }
        
                LooseFilesDependenciesGatherer package = new LooseFilesDependenciesGatherer(projectName, looseVIsToAdd, topLevelItem);
                dependencyGathererSet.LooseFilesDependencyGatherers.Add(package);
            }
        }

        /// <summary>
        /// Ensure that file names are unique where needed
        /// </summary>
        internal static void MakeFileNamesUnique(ConversionSessionBuilder conversionSessionBuilder)
        {
            // Entries with the same parent must have unique names, except if they all have the same extension and the same file contents
            var nameScopes = FindNameScopes(conversionSessionBuilder);
            // Each scope is resolved on its own, so the same name may appear in different scopes.
            foreach (var nameScopeAsHashSet in nameScopes.Values)
            {
                MakeNamesUniqueWithinScope(nameScopeAsHashSet);
            }
        }

        /// <summary>
        /// Create groups of ConversionEntryBuilders in namescopes as identified by their parents' ConversionEntryConfigurations.
        /// </summary>
        private static Dictionary<NameScopeIdentifier, HashSet<ConversionEntryBuilder>> FindNameScopes(ConversionSessionBuilder conversionSessionBuilder)
        {
            Dictionary<NameScopeIdentifier, HashSet<ConversionEntryBuilder>> nameScopes = new Dictionary<NameScopeIdentifier, HashSet<ConversionEntryBuilder>>();
            var globalNamespace = new NamespaceNameScopeIdentifier(QualifiedName.Empty);

            foreach (var conversionEntry in conversionSessionBuilder.ConversionEntryBuilders)
            {
                var parentScope = conversionEntry.Parent?.ConversionEntryConfiguration as IConversionEntryParentConfiguration;
                // Entries that have no parent, or whose parent configuration defines no scope,
                // fall into one shared global scope.
                var nameScopeIdentifier = parentScope?.GetChildEntryNameScopeIdentifier(conversionEntry) ?? globalNamespace;

                HashSet<ConversionEntryBuilder> nameScope;
                if (!nameScopes.TryGetValue(nameScopeIdentifier, out nameScope))
                {
                    nameScope = new HashSet<ConversionEntryBuilder>();
                    nameScopes.Add(nameScopeIdentifier, nameScope);
                }

                nameScope.Add(conversionEntry);
            }

            return nameScopes;
        }
        
        /// <summary>
        /// Resolves conflicts within the namescope.
        /// </summary>
        private static void MakeNamesUniqueWithinScope(HashSet<ConversionEntryBuilder> nameScope)
        {
            // Split the set of conversionEntries into different sets of files by extension
            var extension_conversionEntryBuilders = nameScope.GroupBy(entry => entry.ConvertedFileName.GetExtension());

            // Check uniqueness separately for identical extension so we don't create unnecessary conflicts (CR#556857)
            foreach (var extensionGroup in extension_conversionEntryBuilders)
            {
                var extension = extensionGroup.Key;
                var group = extensionGroup.ToList();

                // Behavior suffixes are applied first, so entries separated only by behavior get
                // readable names before any numeric uniquifying happens.
                AddConversionBehaviorsToConflictingNames(group, extension);

                // The comparison ignores case, so "Foo" and "foo" in one scope count as a
                // conflict.
                HashSet<string> namesSoFar = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (var entry in group)
                {
                    // The problem is the entries could have the same file name, but different extension. Only split off the
                    // file name without extension so that we don't produce conflicts in the file extension.
                    // CR 419159
                    var fileBaseName = entry.ConvertedFileName.GetFileNameWithoutExtension();
                    // The first entry keeps its name and only later duplicates are renamed, so the
                    // final names depend on the order of the set.
                    if (namesSoFar.Contains(fileBaseName))
                    {
                        // Generate a unique name that won't conflict with the other files
                        fileBaseName = UniqueNameHelpers.CreateUniqueName(namesSoFar, fileBaseName);

                        // We want to change the file name, but we still need to define a new location for it
                        entry.ConvertedFileName = fileBaseName + extension;
                    }
                    // The renamed base is recorded too, so a later entry cannot be given the same
                    // generated name.
                    namesSoFar.Add(fileBaseName);
                }
            }
        }

        private static void AddConversionBehaviorsToConflictingNames(IEnumerable<ConversionEntryBuilder> conversionEntryBuilders, string commonFileExtension)
        {
            // Add file name suffixes for specific conversion behaviors:
            // By now, each ConversionEntry has a converted file path, but there are some ConversionEntries that are actually
            // the same thing. Rename all conversionEntries that need to be renamed. Ex: Global variables need to have seperate,
            // program, and application variants + a datasocket congregate
            var perFileNameEntries = conversionEntryBuilders.GroupBy(entry => entry.ConvertedFileName.GetFileNameWithoutExtension());
            foreach (var entryGroup in perFileNameEntries)
            {
                if (entryGroup.HasMoreThan(1))
                {
                    // A null behavior counts as its own distinct value, so one plain entry
                    // together with one behavior entry is enough to trigger suffixing.
                    var differentBehaviors = entryGroup.Select(entry => entry.ConversionBehavior?.GetType()).Distinct();
                    if (differentBehaviors.HasMoreThan(1))
                    {
                        var originalFilePath = entryGroup.Key;
                        foreach (var entry in entryGroup)
                        {
                            // Entries with no behavior keep their base name; for example "G.gv"
                            // plus a behavior entry with suffix "S" gives "G.gv" and "G (S).gv".
                            if (entry.ConversionBehavior != null)
                            {
                                entry.ConvertedFileName = string.Format(CultureInfo.InvariantCulture, "{0} ({1}){2}",
                                    originalFilePath, entry.ConversionBehavior.FileNameSuffix,
                                    commonFileExtension);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A wrapper class around a project file and its top level conversion item with additional information
        /// to create packages
        /// </summary>
        private class ClassicProjectDependenciesGatherer
        {
            public ClassicProjectDependenciesGatherer(ProjectFile projectFile, TopLevelConversionItem topLevelConversionItem)
            {
                ProjectFile = projectFile;
                _topLevelItem = topLevelConversionItem;
                _host = projectFile.Host;
            }
            
            public async Task PopulateDependenciesAsync(ConversionSessionBuilder conversionSessionBuilder)
            {
                // The package builder is defined even when loading failed, so a failed project
                // still shows up as an aborted package.
                _classicProjectPackageBuilder = (ClassicProjectPackageBuilder)conversionSessionBuilder.DefineClassicProjectConversionPackage(ProjectFile);
                _classicProjectPackageBuilder.TopLevelConversionItem = _topLevelItem;
                _classicProjectEntryBuilder = _classicProjectPackageBuilder.ProjectConversionEntryBuilder;
                
                // Prepare a package for conversion based on this ProjectFile
                if (ProjectFile.LoadResult != LoadResult.Success)
                {
                    _classicProjectEntryBuilder.AbortFromFileLoadResult(ProjectFile.LoadResult);
                    _classicProjectPackageBuilder.AbortPackage(null);
                    return;
                }

                _sharedData = _classicProjectPackageBuilder.ProjectConversionSharedData;

                // The project and system diagram dependencies must be populated before the item
                // walk below, which reads the item converters.
                ProjectFile.PopulateDependencies();
                _sharedData.SystemDiagramFile.PopulateDependencies();

                try
                {
                    foreach (var item in ProjectFile.RootNode.Items)
                    {
                        CalculateDependenciesForItem(_classicProjectPackageBuilder, (ItemNode)item, null);
                    }

                    // Create the hidden targets associated with Shared Library Disk Access.
                    foreach (var target in _classicProjectPackageBuilder.ProjectTargetBuilders)
                    {
                        await TargetDependenciesSet.PopulateFileGraphDependenciesAsync(target.RequestedFilePaths, target.CreateDependencyWalker(), _host, target.QualifiedNameMap);
                    }
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // We shouldn't be catching random unexpected code errors here and think they're related to one
                    // or a few files. Error at the package level and exit
                    ConversionMessage error = ConversionMessageFactory.ErrorConvertingProject();
                    _classicProjectPackageBuilder.AbortPackage(error);

                    // In tests the exception is rethrown after the abort, so it propagates out of
                    // LoadAsync and every package gets aborted.
                    if (GlobalTestingState.IsInTestCode)
                    {
                        // Any exceptions that are thrown under a test fixture are unexpected errors. Bottom out here so
                        // we actually see the exception
                        throw;
                    }

                    Log.ReportErrorInternal(1979877172, e, error.ToString());
                }
            }
            
            public void AddDependencies()
            {
                // This also protects against using _sharedData, which is never set when the file
                // failed to load.
                if (_classicProjectPackageBuilder == null || _classicProjectPackageBuilder.Aborted)
                {
                    return;
                }

                try
                {
                    foreach (var target in _classicProjectPackageBuilder.ProjectTargetBuilders)
                    {
                        ((TargetConverter)_sharedData.ItemConverters[target.ProjectNode]).ComputeTargetDependencies(target);
                    }
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // We shouldn't be catching random unexpected code errors here and think they're related to one
                    // or a few files. Error at the package level and exit
                    ConversionMessage error = ConversionMessageFactory.ErrorConvertingProject();
                    _classicProjectPackageBuilder.AbortPackage(error);

                    if (GlobalTestingState.IsInTestCode)
                    {
                        // Any exceptions that are thrown under a test fixture are unexpected errors. Bottom out here so
                        // we actually see the exception
                        throw;
                    }

                    Log.ReportErrorInternal(3411777736, e, error.ToString());
                }
            }

            /// <summary>
            /// Project file converter to be used for project
            /// </summary>
            public ProjectFile ProjectFile { get; }

            /// <summary>
            /// Recursively search the heirarchy of items. When we find a target, we get the files it depends on and
            /// map that to the target's name in the XML.
            /// </summary>
            private void CalculateDependenciesForItem(ClassicProjectPackageBuilder conversionPackageBuilder, ItemNode node, ItemNode ancestorTarget)
            {
                // Ideally this function should never know about what types of items/targets it's walking over
                // so that this walker is generic. Additionally, we only wouldn't expect to be walking non-target
                // nodes from within a target.         
                var convert = _sharedData.ItemConverters[node];
                
                // Nodes without a converter are skipped together with their whole subtree.
                if (convert != null)
                {
                    var targetConvert = convert as TargetConverter;
                    
                    // If this is a top-level target, that's what we're considering our target from here on out
                    if (targetConvert != null)
                    {
                        // A nested target replaces the outer one, so items below it are attributed
                        // to the closest enclosing target.
                        ancestorTarget = node;
                    }

                    // If any ancestor is targeted, we should add to the target's build items
                    if (ancestorTarget != null)
                    {
                        // Find (or create) the target object that the item to which we're adding belongs.
                        ProjectTargetBuilder projectTargetBuilder = CreateProjectTargetForNode(conversionPackageBuilder, ancestorTarget, targetConvert);

                        foreach (LVPath dependency in convert.GetItemDependencies(node, conversionPackageBuilder))
                        {
                            projectTargetBuilder.AddRequestedFilePath(dependency);
                        }
                    }

                    // Children of the Dependencies folder are not walked, so they are never added
                    // as requested files; the graph walk discovers them instead.
                    if (node.ItemType != "Dependencies")
                    {
                        foreach (var item in node.Items)
                        {
                            CalculateDependenciesForItem(conversionPackageBuilder, (ItemNode)item, ancestorTarget);
                        }
                    }
                }
            }
            
            private ProjectTargetBuilder CreateProjectTargetForNode(ConversionPackageBuilder conversionPackageBuilder, ItemNode targetNode, TargetConverter targetConverter)
            {
                // Targets are matched by their node, so repeated calls for the same target reuse
                // one builder.
                var projectTarget = conversionPackageBuilder.ProjectTargetBuilders.FirstOrDefault(t => t.ProjectNode == targetNode);
                if (projectTarget == null)
                {
                    projectTarget = conversionPackageBuilder.DefineProjectTarget();
                    projectTarget.ProjectNode = targetNode;
                    projectTarget.Name = targetNode.ItemName;
                    projectTarget.TargetConverter = targetConverter;
                    // The project entry belongs to every target, so aborting a target can reach
                    // the project entry as well.
                    projectTarget.AddConversionEntry(_classicProjectEntryBuilder);
                }

                return projectTarget;
            }
            
            private ConversionEntryBuilder _classicProjectEntryBuilder;
            private readonly ICompositionHost _host;
            private ClassicProjectPackageBuilder _classicProjectPackageBuilder;
            private readonly TopLevelConversionItem _topLevelItem;
            private ProjectConversionSharedData _sharedData;
        }
        
        /// <summary>
        /// Low-level conversion verifier class. These are independent (non-project) files. 
        /// </summary>
        private class LooseFilesDependenciesGatherer
        {
            public LooseFilesDependenciesGatherer(string packageName, IEnumerable<LVPath> looseFilePaths, TopLevelConversionItem topLevelItem)
            {
                _packageName = packageName;
                _looseFilePaths = looseFilePaths;
                _topLevelItem = topLevelItem;
            }
            
            public async Task PopulateDependenciesAsync(ConversionSessionBuilder conversionSessionBuilder)
            {
                try
                {
                    // Use of _looseFilePaths here is ok because we discover dependencies from these files,
                    // and then add back the original files later.
                    var dependencyWalker = new DependencyWalker(conversionSessionBuilder.Host);
                    _qualifiedNameMap = new QualifiedNameMap();
                    await TargetDependenciesSet.PopulateFileGraphDependenciesAsync(_looseFilePaths, dependencyWalker, conversionSessionBuilder.Host, _qualifiedNameMap);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // The error is only recorded here; the package is aborted later in
                    // AddDependencies, because no package builder exists yet at this point.
                    _errorMessage = ConversionMessageFactory.ErrorConvertingProject();
                    Log.ReportErrorInternal(797879848, e, _errorMessage.ToString());
                }
            }
            
            public void AddDependencies(ConversionSessionBuilder conversionSessionBuilder)
            {
                var resultLooseFilesToAdd = new List<LVPath>();
                var canceled = conversionSessionBuilder.Host.GetSharedExportedValue<ClassicFileManager>().FileLoadingCancellation;
                foreach (var looseFile in _looseFilePaths)
                {
                    // When cancelled, only the files checked so far are included, and the package
                    // may still be created with that partial set.
                    if (canceled.IsCancellationRequested)
                    {
                        break;
                    }

                    var classicFile = FileLoader.GetFile(looseFile, conversionSessionBuilder.Host);
                    if (ShouldIncludeLooseFileInPackage(classicFile, conversionSessionBuilder))
                    {
                        resultLooseFilesToAdd.Add(looseFile);
                    }
                }
                
                if (resultLooseFilesToAdd.Any())
                {
                    var looseFilesPackageBuilder = conversionSessionBuilder.DefineLooseFilesConversionPackage(_packageName);
                    try
                    {
                        looseFilesPackageBuilder.TopLevelConversionItem = _topLevelItem;
                        
                        var projectTargetBuilder = looseFilesPackageBuilder.DefineProjectTarget(_qualifiedNameMap);
                        projectTargetBuilder.Name = "Main";

                        foreach (var independentFile in resultLooseFilesToAdd)
                        {
                            projectTargetBuilder.AddRequestedFilePath(independentFile);
                        }
                        var dependencyWalker = new DependencyWalker(conversionSessionBuilder.Host);
                        TargetDependenciesSet.CreateHostTargetConversionEntryBuilders(projectTargetBuilder, dependencyWalker);
                    }
                    catch(Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                        _errorMessage = ConversionMessageFactory.ErrorConvertingProject();
                        
                        if (GlobalTestingState.IsInTestCode)
                        {
                            throw;
                        }

                        Log.ReportErrorInternal(3187705785, e, _errorMessage.ToString());
                    }
                    finally
                    {
                        // This also catches an error recorded during PopulateDependenciesAsync, so
                        // a failure there aborts this package even when the try block succeeds.
                        if (_errorMessage != null)
                        {
                            looseFilesPackageBuilder.AbortPackage(_errorMessage);
                        }
                    }
                }
            }
            
            private bool ShouldIncludeLooseFileInPackage(ClassicFile classicFile, ConversionSessionBuilder conversionSessionBuilder)
            {
                // Don't add invalid or unusable files.
                if (classicFile.FileType is InvalidType || classicFile.FileType is UnusableFileType)
                {
                    return false;
                }

                if (classicFile.FileType is NonNIFileType)
                {
                    var settings = classicFile.Settings;
                    TestLogger.LogCommandLine("SkipNonNIFiles", !settings.CopyNonNIFiles);
                    if (!settings.CopyNonNIFiles)
                    {
                        return false;
                    }
                }

                // If this file is already part of the project, don't add it directly.
                if (conversionSessionBuilder.ConversionEntryBuilders.Any(builder => builder.File == classicFile))
                {
                    return false;
                }

                return true;
            }

            private ConversionMessage _errorMessage;
            private readonly string _packageName;
            private readonly IEnumerable<LVPath> _looseFilePaths;
            private readonly TopLevelConversionItem _topLevelItem;
            private QualifiedNameMap _qualifiedNameMap;
        }
        
        /// <summary>
        /// This class is used to keep track of all of the ClassicProjectDependenciesGatherers and LooseFilesDependenciesGatherers
        /// found in a set of top level items.
        /// </summary>
        private class DependencyGathererSet
        {
            public List<ClassicProjectDependenciesGatherer> ProjectDependencyGatherers { get; } = new List<ClassicProjectDependenciesGatherer>();
            public List<LooseFilesDependenciesGatherer> LooseFilesDependencyGatherers { get; } = new List<LooseFilesDependenciesGatherer>();
        }
    }
}
