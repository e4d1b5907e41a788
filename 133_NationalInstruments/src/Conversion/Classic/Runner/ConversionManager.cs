using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.NativeTarget;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>Manages the conversion of classic files to next gen.</summary>
    public abstract class ConversionManager
    {
        /// <summary>
        /// Completed when the active project's pending load count drops to zero; it exists only
        /// while PackageCompleteAsync is waiting and is null otherwise.
        /// </summary>
        private TaskCompletionSource<bool> _projectPendingLoads;

        /// <summary>
        /// Filled once by EnqueuePackagesForConvert and drained one package at a time, so only one
        /// package is active at any moment.
        /// </summary>
        private readonly ConcurrentQueue<ConversionPackage> _topLevelPackagesConvertQueue = new();

        /// <summary>
        /// Records each classic file whose file-wide error log has already been written, so that
        /// log goes to the first package only. It is touched only from Output, which runs on the
        /// captured synchronization context.
        /// </summary>
        private readonly HashSet<ClassicFile> _fileErrorLogsWritten = new();
        
        protected ConversionManager(
            IEnumerable<TopLevelConversionItem> topLevelConversionItems,
            LVPath outputDirectory,
            CoreEventLog log)
        {
            OutputDirectory = outputDirectory;
            TopLevelConversionItems = topLevelConversionItems;
            ConversionLog = log;
        }

        /// <summary>Occurs when starting conversion of a file.</summary>
        public event EventHandler<ConversionEntryEventArgs> FileConvertStarted;

        /// <summary>Occurs when finished converting a file.</summary>
        public event EventHandler<ConversionEntryEventArgs> FileConvertFinished;

        /// <summary>Occurs when a file is completely finished going through conversion.</summary>
        public event EventHandler<ConversionEntryEventArgs> FileComplete;

        /// <summary>Occurs when finished the load phase.</summary>
        public event EventHandler<EventArgs> LoadPhaseFinished;

        /// <summary>Occurs when conversion has fully completed.</summary>
        public event EventHandler<EventArgs> ConversionFinished;

        /// <summary>Gets the items that will be converted.</summary>
        protected IEnumerable<TopLevelConversionItem> TopLevelConversionItems { get; }

        /// <summary>Gets or sets the event log used for this conversion session.</summary>
        internal CoreEventLog ConversionLog { get; set; }

        /// <summary>Gets the active package whose entries are currently being converted.</summary>
        public ConversionPackage ActivePackage { get; protected set; }

        /// <summary>Gets the envoy data model of the active project.</summary>
        public Project ActiveProject => ActivePackage?.Project;

        /// <summary>All conversion packages that are in the conversion session, including dependency packages.</summary>
        public IEnumerable<ConversionPackage> AllConversionPackages =>
            TopLevelConversionItems.SelectMany(i => i.ConversionPackages);

        /// <summary>Gets the entity manager for this conversion session.</summary>
        public ConversionEntryManager ConversionEntryManager { get; protected set; }

        /// <summary>
        /// Holds the session this manager runs in; the manager itself never reads it.
        /// </summary>
        internal ConversionSession ConversionSession { get; set; }

        /// <summary>Gets the Composition host for this conversion session.</summary>
        public ICompositionHost Host { get; protected set; }

        /// <summary>Gets the object that writes output.</summary>
        /// <remarks>
        /// This type is defined at a higher layer so that we don't have to create a dependency on Conversion.Core.
        /// The object is created by LabVIEW.
        /// </remarks>
        internal GenerateOutput OutputWriter => Host.GetSharedExportedValueOrDefault<GenerateOutput>();

        /// <summary>Gets the settings that should be used in this conversion session.</summary>
        public ConvertSettings Settings { get; protected set; }

        /// <summary>Gets whether or not dependencies have been determined.</summary>
        /// <value>True if dependencies have been determined, False otherwise.</value>
        public bool DependenciesDetermined { get; protected set; }

        /// <summary>Gets whether to initialize mapping file on calling ConversonManager.InitializeMainThreadDependencies()</summary>
        protected virtual bool InitializeMappingFiles => true;

        /// <summary>Gets the output directory for the converted files.</summary>
        public LVPath OutputDirectory { get; }

        /// <summary>
        /// Decides whether the final project is closed after conversion; defaults to true.
        /// </summary>
        internal bool ShouldCloseLastProject { get; set; } = true;

        /// <summary>
        /// Derived managers can return false to convert entries without saving them to disk.
        /// </summary>
        internal virtual bool ShouldSaveEntries => true;

        /// <summary>Gets or sets whether the UI is given a chance to update between conversion steps.</summary>
        public bool AllowUIUpdatesWhileConverting { get; set; }

        /// <summary>
        /// Initializes manager state that requires dependencies which must be on the main thread
        /// These dependencies do not have to be initailized again if the conversion manager is run multiple times on a given host
        /// </summary>
        /// <param name="host">The MEF container host.</param>
        public virtual void InitializeMainThreadDependencies(ICompositionHost host)
        {
            // Make sure the conversion modules are deployed.
            host.GetSharedExportedValue<ConnectorPaneConverter>();

            var settings = host.GetSharedExportedValue<ConvertSettings>();

            if (settings.ShouldConvertActiveX())
            {
                // If ShouldConvertActiveX is set, we need to initialize the ActiveX database because we may
                // need to use it to convert VIs as well as ActiveX Control VIs.
                host.GetActiveXLibraryManager();
            }

            var mapperManager = host.GetSharedExportedValue<MappingManager>();

            if (InitializeMappingFiles)
            {
                // Initialize the mappings file first so that the user input file will override it.
                mapperManager.Initialize();
            }

            // Load the input mapping file
            var inputMappingFilePath = settings.InputMappingFilePath;

            if (inputMappingFilePath.IsNullOrEmpty() == false)
            {
                // The input mapping file loads after the built-in mappings, so its entries
                // override them.
                TestLogger.LogCommandLine(nameof(ConvertSettings.InputMappingFilePath), true);
                mapperManager.LoadInputMappingFile(inputMappingFilePath);
            }

            // Test runs skip this because there may be no installation to read.
            if (!GlobalTestingState.IsInTestCode)
            {
                host.GetSharedExportedValue<LabVIEWInstallationInfo>().Initialize();
            }
        }

        /// <summary>
        /// Async variant of ConvertPackages.
        /// Performs the conversion actions that are made outside of both a main-thread CaeSynchronizationContext and any invocations of the UI dispatcher.
        /// </summary>
        protected async Task ConvertPackagesAsync()
        {
            try
            {
                ConversionEventSource.Log.ConvertPhaseStarted();

                EnqueuePackagesForConvert();

                // The output directory is created only when there is at least one package to
                // convert and a path has been given.
                if (_topLevelPackagesConvertQueue.Any() && !OutputDirectory.IsNullOrEmpty())
                {
                    // Create the top level output directory
                    LongPathDirectory.CreateDirectory(OutputDirectory.LVPathToString());
                }

                // Packages run one after another. ActivePackage must match an entry's
                // PrimaryPackage for ConvertEntryAsync and FinishEntryAsync to act on that entry.
                while (_topLevelPackagesConvertQueue.TryDequeue(out var package))
                {
                    try
                    {
                        ActivePackage = package;

                        // Each package gets its own mapping context. The finally block below
                        // closes both contexts in reverse order, including when a package fails.
                        Host.GetSharedExportedValue<MappingManager>().BeginMappingContext();
                        Host.GetSharedExportedValue<RefnumTypeCache>().BeginMappingContext();

                        await package.CreateProjectAsync();
                        // The loop variable is captured so the lambdas below compare against this
                        // package even after ActivePackage is cleared.
                        var packageClosure = package;

                        package.PackageState = ConversionPackageState.ReportingIndividualEntryState;

                        // The steps are ordered: references must exist before mappings load, and
                        // mappings must load before signatures convert. Otherwise signature
                        // conversion could not resolve its dependencies.
                        await package.AddReferencesToProjectAsync();
                        await PerformMappingLoadsAsync(package);
                        await ConvertSignaturesAsync(package);

                        // Signature conversion may modify mapping exports (e.g. QualifiedNames.Unboxed conversions modify their Tag converters).
                        // Linking ensures that exports are "bound" by their respective containers.
                        await package.Project.Linker.ProcessDeferredOnExportsChangedAsync();

                        // Use deferredExports change notification until after all files have converted
                        // because of load order (e.g. causes compile process to delay in obtaining vi scope).
                        package.Project.Linker.BeginBatchDeferExportsChanged();

                        // Entries already Complete, such as cross-listed entries finished by an
                        // earlier package, are skipped. Inside ConvertEntryAsync, entries whose
                        // primary package is a different package do nothing.
                        await Task.WhenAll(package.AllEntries.Select(async entry =>
                        {
                            if (entry.Phase < ConversionPhase.Complete)
                            {
                                await ConvertEntryAsync(entry);
                                await AllowUIUpdatesIfNecessaryAsync();
                            }
                        }));

                        package.PackageState = ConversionPackageState.Linking;

                        // This may take a significant amount of time as the linker processes deferred exports.
                        await package.Project.Linker.EndBatchDeferExportsChangedAsync();

                        package.PackageState = ConversionPackageState.ReportingIndividualEntryState;

                        // This second pass saves the entries. Only after the linker has processed
                        // the deferred exports can saving see fully bound exports.
                        await Task.WhenAll(package.AllEntries.Select(async entry =>
                        {
                            if (entry.Phase < ConversionPhase.Complete)
                            {
                                if (!entry.Aborted)
                                {
                                    await FinishEntryAsync(entry);
                                }

                                // Only advance the phase of a cross-listed entry if all referring packages have been
                                // processed. The caller to FinishEntryAsync() should never see an entry here that is
                                // marked Aborted. In that case, the entry should be removed and disposed already, and
                                // thus not be part of package.AllEntries.
                                if (entry.Phase == ConversionPhase.Complete && entry.PrimaryPackage == packageClosure)
                                {
                                    entry.ConversionEntryFinished();
                                }
                            }

                            // The output wants to be updated by the UI thread.
                            // The scheduler consumes a bit of time due to context switching.
                            // Do not output in parallel because we will not be able to atomically log issues
                            // which would allow log texts to weave in non-obvious reports
                            // (partly problematic on CI, but also causes confusion for end user).
                            await Task.Factory.StartNew(() => Output(entry), CancellationToken.None, TaskCreationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                        }));

                        // Falls back to the next-gen project path when no current-gen project path
                        // exists.
                        ConversionEventSource.Log.ConversionUpdate(package.CurrentGenProjectPath ?? package.NextGenProjectPath, "Package Complete", package.Project.ProjectFileName);
                        await PackageCompleteAsync();
                        ActivePackage = null;
                    }
                    catch (Exception exception) when (exception.ShouldExceptionBeCaught())
                    {
                        // A failure marks the whole package as failed, and the loop moves on to
                        // the next package unless the settings ask for the exception to be
                        // rethrown.
                        AbortPackageOnUnexpectedError(package, exception);
                        if (Host.GetSharedExportedValue<ConvertSettings>().RethrowUnexpectedExceptions)
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        Host.GetSharedExportedValue<RefnumTypeCache>().EndMappingContext();
                        Host.GetSharedExportedValue<MappingManager>().EndMappingContext();
                    }
                }
            }
            finally
            {
                // This event is raised even when a rethrown exception ends the loop.
                OnConversionFinished();
            }
        }


        // This method should only be called on the UI thread because it creates proxies for non-threadsafe
        // mapping objects. In theory, we should be able to create proxies in a background thread and then
        // expose them on the UI thread (if we discontinue the ConvertActiveX() check that causes implicit
        // ActiveX lookups).
        private async Task PerformMappingLoadsAsync(ConversionPackage package)
        {
            // The lambda captures this local, so the filter sees exactly the package that was
            // passed in.
            var packageClosure = package;
            // Groups project targets by mapping query, so each query loads once for every scope
            // that needs it rather than once per entry.
            var activeLoads = new Dictionary<MappingQuery, HashSet<ProjectTarget>>();
            foreach (var conversionEntry in package.AllEntries.Where(entry => entry.PrimaryPackage == packageClosure))
            {
                // This is a performance optimization that looks through the dependency targets of the target entries
                // to collect the mappings queries that need to be loaded. We also keep track of the project target that contains the
                // mapping source file being queried. Loads are only performed for the mapping source files,
                // because that is the file that is the ultimate owner of the source mappings.

                // Only select the project that is relevant to this entry. With Package assets, there may
                // be many projects with the same name. We need to get the right project back, so we look
                // through it
                var conversionPackageProjectTarget = package.ProjectTargets.First(target => target.ConversionEntries.Contains(conversionEntry));

                // First() throws if no project target lists this entry; every primary entry is
                // expected to belong to a target.
                foreach (var mappedDependencyTarget in conversionEntry.DependencyTargets.OfType<MappedEnvoyDependencyTarget>())
                {
                    var query = mappedDependencyTarget.MappingQuery;
                    if (!activeLoads.TryGetValue(query, out var contextQueries))
                    {
                        contextQueries = new HashSet<ProjectTarget>();
                        activeLoads[query] = contextQueries;
                    }

                    contextQueries.Add(conversionPackageProjectTarget);
                }
            }

            foreach (var query in activeLoads)
            {
                // Queries load one after another instead of in parallel, which matches the
                // UI-thread requirement above.
                await query.Key.LoadAsync(query.Value.Select(target => target.Scope));
            }
        }

        private async Task ConvertSignaturesAsync(ConversionPackage package)
        {
            // The list is empty when a dependency cycle is found, and then no signatures are
            // converted.
            var signatureConversionOrdering = GetOrderedSignatureConversionEntries(package).ToList();
            foreach (var signatureEntry in signatureConversionOrdering)
            {
                try
                {
                    // Cast should happen on main thread, not in parallel code.
                    var converter = (ISignatureDefinitionConverter)signatureEntry.Converter;

                    // Aborted is checked again before each step, because any earlier step may
                    // abort the entry.
                    if (!signatureEntry.Aborted)
                    {
                        signatureEntry.AdvancePhase(ConversionPhase.ConvertingSignature);

                        await converter.ConvertSignatureDefinitionBeforeLinkerUpdates();
                    }

                    if (!signatureEntry.Aborted)
                    {
                        await converter.ConvertSignatureDefinitionAfterLinkerUpdates();
                    }

                    if (!signatureEntry.Aborted)
                    {
                        signatureEntry.AdvancePhase(ConversionPhase.ConvertedSignature);
                    }

                    await AllowUIUpdatesIfNecessaryAsync();
                }
                catch (Exception exception) when (exception.ShouldExceptionBeCaught())
                {
                    // Only this entry is aborted; the remaining signatures still convert.
                    signatureEntry.Abort(ConversionError.UnexpectedError, ConversionMessageFactory.ErrorConvertingFile());
                }
            }
        }

        /// <summary>
        /// Gets an ordering of signature conversions that satisfies inter-file dependencies.
        /// Dependency order preference may not be correct with e.g. FirstStage representations involved with SubVI assignments.
        /// </summary>
        /// <param name="package">The package being converted.</param>
        /// <returns>An ordering of signature conversions that satisfies inter-file dependencies.</returns>
        private IEnumerable<ConversionEntry> GetOrderedSignatureConversionEntries(ConversionPackage package)
        {
            // Limit the entries to process to those relevant to this package.
            var signatureEntrySet = package.AllEntries
                .Where(entry =>
                    entry.IsConvertible &&
                    entry.Phase < ConversionPhase.Complete &&
                    entry.Converter is ISignatureDefinitionConverter)
                .ToHashSet();

            // Enumerate dependencies once to save time.
            var signatureDependencies = new Dictionary<ConversionEntry, IEnumerable<ConversionEntry>>();
            // Each entry's dependencies are materialized once, because the component search and
            // the sort comparer both read them many times.
            foreach (var entry in signatureEntrySet)
            {
                // Only dependencies on signature usage during the ConvertingSignature phase count,
                // and only when the target is also in the set. Example: if A uses B's signature,
                // then A depends on B, and B converts first.
                signatureDependencies[entry] = SignatureDependencies(signatureEntrySet, entry).ToList();
            }

            // Validate that connected strong components are singular before attempting to sort topologically.
            // This is just for handling potential user model errors when reporting, not our algorithm.
            if (new PathBasedStrongComponentAlgorithm<ConversionEntry>(
                    signatureEntrySet, entry => signatureDependencies[entry])
                .FindStronglyConnectedComponents()
                .Any(component => component.Length > 1))
            {
                // Returning an empty ordering leaves every signature entry unconverted instead of
                // converting them in an arbitrary order.
                Log.ReportError(
                    2992072744,
                    "Found a dependency cycle among two or more file signatures; cannot compute a dependency order.");
                return Enumerable.Empty<ConversionEntry>();
            }

            return signatureEntrySet.TopologicalSort((left, right) =>
                // Left is greater than right if it uses the right signature (performs right first).
                signatureDependencies[left].Contains(right));
        }

        private static IEnumerable<ConversionEntry> SignatureDependencies(HashSet<ConversionEntry> signatureEntrySet, ConversionEntry entry)
        {
            foreach (var envoyDependencyTarget in entry.DependencyTargets.OfType<ConversionEntryDependencyTarget>())
            {
                if (envoyDependencyTarget.Dependency.TargetUsage == DependencyTargetUsage.Signature &&
                    envoyDependencyTarget.Dependency.UsagePhase == ConversionPhase.ConvertingSignature &&
                    signatureEntrySet.Contains(envoyDependencyTarget.TargetEntry))
                {
                    yield return envoyDependencyTarget.TargetEntry;
                }
            }
        }

        /// <summary>
        /// Logs the occurrence of an event that starts converting a file.
        /// </summary>
        /// <param name="entry">The entry for the file being converted.</param>
        protected virtual void OnFileConvertStarted(ConversionEntry entry)
        {
            // Handler exceptions are swallowed so that a listener cannot interrupt conversion.
            if (FileConvertStarted != null)
            {
                try
                {
                    FileConvertStarted(this, new ConversionEntryEventArgs(entry));
                }
                catch (Exception ex) when (ex.ShouldExceptionBeCaught())
                {
                    // Exceptions thrown from event handlers aren't terribly interesting
                }
            }
        }

        /// <summary>
        /// Logs the occurrence of an event that finishes converting a file.
        /// </summary>
        /// <param name="entry">The entry for the file being converted.</param>
        protected virtual void OnFileConvertFinished(ConversionEntry entry)
        {
            if (FileConvertFinished != null)
            {
                try
                {
                    FileConvertFinished(this, new ConversionEntryEventArgs(entry));
                }
                catch (Exception ex) when (ex.ShouldExceptionBeCaught())
                {
                    // Exceptions thrown from event handlers aren't terribly interesting
                }
            }
        }

        /// <summary>
        /// Logs the occurrence of an event that occurs when a file is completely done going through conversion,
        /// including writing the converted file to disk.
        /// </summary>
        /// <param name="entry">The entry for the file being converted.</param>
        protected virtual void OnFileComplete(ConversionEntry entry)
        {
            // Unlike the start and finish events, exceptions from these handlers propagate to the
            // caller.
            FileComplete?.Invoke(this, new ConversionEntryEventArgs(entry));
        }
        
        /// <summary>
        /// Logs the occurrence of an event that informs the subscribers that the final load phase has completed.
        /// </summary>
        protected virtual void OnLoadPhaseFinished()
        {
            LoadPhaseFinished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Logs the occurrence of an event that occurs when the converter finishes converting the files and writing the files to the project files
        /// </summary>
        protected virtual void OnConversionFinished()
        {
            ConversionFinished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when there is an unexpected error during manager operation that leaves at least one package in a bad
        /// state: all sub-programs are marked as failures and the category used is UnexpectedError.
        /// </summary>
        /// <param name="package">The package that will be finished up.</param>
        /// <param name="exception">The exception that indicates the failure.</param>
        protected void AbortPackageOnUnexpectedError(ConversionPackage package, Exception exception)
        {
            // The same message goes to the package log for the user and to the session log
            // together with the exception.
            var unexpectedErrorMessage = ConversionMessageFactory.ErrorConvertingProject();
            package.ErrorLog.LogMessage(unexpectedErrorMessage);
            ConversionLog.ReportErrorInternal(
                1882269120,
                exception,
                unexpectedErrorMessage.ToString());

            // Abort the entire package
            package.MoveToErrorPhase();
        }

        /// <summary>Stores state that is initialized on the UI thread prior to running conversion on a thread pool thread.</summary>
        /// <param name="host">Composition host to acquire conversion-wide dependencies from.</param>
        /// <exception cref="InvalidOperationException">ConversionManager is already initialized.</exception>
        protected virtual void Initialize(ICompositionHost host)
        {
            // Initialize may run only once per manager; a second call throws.
            if (Host != null)
            {
                throw new InvalidOperationException("ConversionManager is already initialized");
            }

            Host = host;

            ConversionEntryManager = Host.GetSharedExportedValue<ConversionEntryManager>();
            Settings = host.GetSharedExportedValue<ConvertSettings>();
        }

        /// <summary>
        /// Collects all the package assembly references required by the conversion artifacts.
        /// </summary>
        /// <returns>The set of necessary assembly references.</returns>
        internal IEnumerable<string> GatherNecessaryPackages()
        {
            var packages = new HashSet<string>();
            // Failed packages contribute no references, and the set removes duplicates across
            // packages.
            foreach (var package in AllConversionPackages.Where(p => p.PackageState != ConversionPackageState.Failed))
            {
                packages.AddRange(package.GatherNecessaryPackageReferences());
            }

            return packages;
        }

        /// <summary>
        /// Writes the ErrorLog for each Package an entry corresponds to.
        /// </summary>
        /// <param name="entry">The entry for the file being converted.</param>
        internal void Output(ConversionEntry entry)
        {
            // File wide errors only get logged to the first package they are found in because
            // the file name is unique within a package and we use the full path to identify
            // in the errors.  This will need to be revised if we allow different files to
            // work together.
            var fileErrorLogHasBeenWritten = _fileErrorLogsWritten.Add(entry.ClassicFile);

            // Entries that never recorded a start time report a duration of zero.
            var completeTime = DateTime.Now;
            var startTime = entry.StartTime > DateTime.MinValue ? entry.StartTime : completeTime;

            // Get the qualified name of the original classic top level component that triggered the conversion.
            var topLevelComponentQualifiedName = QualifiedName.Empty;
            var definitionConverter = entry.Converter as DefinitionGeneratingConverter;
            var projectTarget = entry.ProjectTargets.FirstOrDefault();
            // The qualified name stays Empty unless the converter generates definitions and the
            // first project target has a scope containing the envoy.
            if (definitionConverter != null && projectTarget?.Scope != null)
            {
                var topLevelComponentEnvoy = definitionConverter.FindEnvoy(projectTarget.Scope);
                if (topLevelComponentEnvoy != null)
                {
                    topLevelComponentQualifiedName = topLevelComponentEnvoy.MakeAbsoluteQualifiedName();
                }
            }

            // A cross-listed entry writes its own log into every package that contains it.
            foreach (var package in entry.Packages)
            {
                OutputWriter?.OutputMessageLogInPackage(package,
                    entry.ClassicFileDiskPath,
                    entry.NextGenFilePath,
                    topLevelComponentQualifiedName,
                    startTime,
                    completeTime,
                    entry.ErrorLog);

                // The file-wide log is written for the first package of the entry on the first call
                // for this file, and never on later calls.
                if (fileErrorLogHasBeenWritten)
                {
                    fileErrorLogHasBeenWritten = false;
                    OutputWriter?.OutputMessageLogInPackage(package,
                        entry.ClassicFileDiskPath,
                        entry.NextGenFilePath,
                        topLevelComponentQualifiedName,
                        startTime,
                        completeTime,
                        entry.ClassicFile.ErrorLog);
                }
            }
        }

        /// <summary>
        /// Writes the ErrorLog for the package.
        /// </summary>
        /// <param name="package">The package for the file being converted.</param>
        internal void Output(ConversionPackage package)
        {
            OutputWriter?.OutputMessageLogInPackage(package,
                package.CurrentGenProjectPath,
                package.NextGenProjectPath,
                QualifiedName.Empty,
                DateTime.Now,
                DateTime.Now,
                package.ErrorLog);
        }

        /// <summary>
        /// Enqueue all the conversion packages that are top level and ready to be converted. (packageState is not in error)
        /// </summary>
        private void EnqueuePackagesForConvert()
        {
            // Packages that cannot be converted are left out, and packages whose output paths are
            // too long are failed and logged instead of being queued.
            foreach (var package in AllConversionPackages.Where(p => p.CanConvert))
            {
                // Verify the output paths don't violate the max file path length limit
                if (!package.VerifyOutputPaths())
                {
                    package.ErrorLog.LogMessage(ConversionMessageFactory.FileOutputPathTooLong());
                    package.MoveToErrorPhase();
                }
                else if (package.PackageState != ConversionPackageState.Failed)
                {
                    _topLevelPackagesConvertQueue.Enqueue(package);
                }
            }
        }

        /// <summary>
        /// Querys owned convert services and converts using ConversionClient entry.
        /// </summary>
        /// <param name="entry">The conversion entry to create the client for.</param>
        /// <remarks>This method must perform actions that modify classic model state on CAE context only.</remarks>
        internal async Task ConvertEntryAsync(ConversionEntry entry)
        {
            var currentPackage = ActivePackage;
            // Nothing happens for entries owned by another package, entries already past
            // conversion, or aborted entries.
            if (entry.PrimaryPackage == currentPackage && entry.Phase.IsBefore(ConversionPhase.Complete) && !entry.Aborted)
            {
                try
                {
                    // Files that are not loadable or not convertible are left at their current
                    // phase here.
                    if (entry.ClassicFileType.IsLoadable && entry.IsConvertible)
                    {
                        await ConvertFileAsync(entry);
                    }
                }
                catch (Exception exception) when (exception.ShouldExceptionBeCaught())
                {
                    entry.AbortOnUnexpectedError(exception);
                    if (Host.GetSharedExportedValue<ConvertSettings>().RethrowUnexpectedExceptions)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>Finishes outputting the entry and loads it into the project, if it is not already.</summary>
        /// <param name="entry">The entry to "load". This means it should already have been converted.</param>
        /// <remarks>This method must perform actions that modify classic model state on CAE context only.</remarks>
        internal async Task FinishEntryAsync(ConversionEntry entry)
        {
            // if entry has aborted, there may not be some settings, e.g. the dependencies from file content conversion
            var currentPackage = ActivePackage;
            // An aborted entry skips saving but still records the output-results event.
            if (entry.PrimaryPackage == currentPackage && entry.Phase.IsBefore(ConversionPhase.Complete))
            {
                if (!entry.Aborted)
                {
                    // Use a block so safe-guard operations are not caught by below condition.
                    try
                    {
                        if (ShouldSaveEntries)
                        {
                            await WriteToDiskAsync(entry);
                        }

                        // The entry may have aborted while being written, so it is checked again
                        // before finishing.
                        if (entry.IsConvertible && !entry.Aborted)
                        {
                            entry.OnFinishedConversionEntry();
                        }
                    }
                    catch (Exception exception) when (exception.ShouldExceptionBeCaught())
                    {
                        entry.AbortOnUnexpectedError(exception);
                        if (Host.GetSharedExportedValue<ConvertSettings>().RethrowUnexpectedExceptions)
                        {
                            throw;
                        }
                    }

                    // An entry becomes Complete only if nothing aborted it during writing or
                    // finishing.
                    if (!entry.Aborted)
                    {
                        entry.AdvancePhase(ConversionPhase.Complete);
                    }
                }

                ConversionEventSource.Log.ConversionUpdate(entry.ClassicFileDiskPath, "Output results");
            }
        }

        /// <summary>Converts the specified conversion entry file.</summary>
        /// <param name="entry">Conversion entry for the file to be converted.</param>
        private async Task ConvertFileAsync(ConversionEntry entry)
        {
            // In theory this should not be necessary since we only convert file contents.
            if (!entry.Aborted)
            {
                try
                {
                    // The finish event is raised even when ConvertAsync throws.
                    OnFileConvertStarted(entry);

                    entry.AdvancePhase(ConversionPhase.Converting);
                    await entry.Converter.ConvertAsync();
                    if (!entry.Aborted)
                    {
                        entry.AdvancePhase(ConversionPhase.Converted);
                    }
                }
                finally
                {
                    OnFileConvertFinished(entry);
                }
            }
        }

        /// <summary>Writes the file to disk (to the Project File Structures, as named by the Converted File Location History items stored on conversionEntry).</summary>
        /// <param name="entry">Entry for the file to write to disk.</param>
        private async Task WriteToDiskAsync(ConversionEntry entry)
        {
            try
            {
                entry.AdvancePhase(ConversionPhase.WritingToDisk);
                // Entries without a converted item manager save nothing but still advance to
                // WrittenToDisk.
                var convertedManager = entry.QueryService<IConvertedProjectItemManager>().FirstOrDefault();

                if (convertedManager != null)
                {
                    await convertedManager.SaveAsync();
                }

                if (!entry.Aborted)
                {
                    entry.AdvancePhase(ConversionPhase.WrittenToDisk);
                }
            }
            finally
            {
                // The complete event fires whether or not saving succeeded.
                OnFileComplete(entry);
            }
        }

        /// <summary>
        /// Wait until the active project is fully loaded before saving.
        /// </summary>
        private async Task PackageCompleteAsync()
        {
            Verifier.VerifyValueIsNotNull(ActivePackage, nameof(ActivePackage));

            // This wait is to deal with loading saved scripts. Scripts can be loaded after
            // the assets they reference and therefore need to be loaded asynchronously to
            // find the scope for linking. Those loads can take some time and won't be completed
            // when the initial wait to be converted has completed so we need to wait for the
            // load.
            if (ActiveProject.LoadsPendingCount > 0)
            {
                // The handler is subscribed only while loads are pending and removed once the task
                // completes. The task never completes if the count never reaches zero.
                _projectPendingLoads = new TaskCompletionSource<bool>();

                ActiveProject.PropertyChanged += ProjectPropertyChangedAsyncHandler;
                await _projectPendingLoads.Task;
                ActiveProject.PropertyChanged -= ProjectPropertyChangedAsyncHandler;

                _projectPendingLoads =  null;
            }

            // Derived managers get their hook before the package is saved.
            await ActivePackageReadyToBeSavedAndClosedAsync();
            await ActivePackage.SaveAllAsync();

            // Wrap in try-catch because summary generation/writing, log file write, etc., shouldn't be vital to the
            // success of conversion.
            try
            {
                // Failures while writing the package log are ignored so that they cannot fail the
                // package.
                Output(ActivePackage);
            }
            catch (Exception exception) when (exception.ShouldExceptionBeCaught())
            {
            }
        }

        private void ProjectPropertyChangedAsyncHandler(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            Verifier.VerifyValueIsNotNull(ActiveProject, nameof(ActiveProject));

            if(propertyChangedEventArgs.PropertyName == nameof(ActiveProject.LoadsPendingCount) && ActiveProject.LoadsPendingCount == 0)
            {
                // TrySetResult tolerates repeated notifications after the first time the count
                // reaches zero.
                _projectPendingLoads.TrySetResult(true);
            }
        }

        /// <summary>
        /// This notification is sent to the manager once all the entries have been converted for a given package.
        /// This can be used in conjunction with a <see cref="BuildTargetsConversionStrategy"/> to start a build.
        /// </summary>
        protected virtual Task ActivePackageReadyToBeSavedAndClosedAsync()
        {
            return Task.FromResult(false);
        }

        private async Task AllowUIUpdatesIfNecessaryAsync()
        {
            if (AllowUIUpdatesWhileConverting)
            {
                // Yielding lets queued UI work run between entries when this is enabled.
                await Task.Yield();
            }
        }
    }
}
