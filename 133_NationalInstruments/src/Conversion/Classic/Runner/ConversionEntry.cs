using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.DiskLayout;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.SourceModel;
using LongPath = NationalInstruments.Core.IO.LongPath;

namespace NationalInstruments.Conversion.Classic.Runner
{

    /// <summary>
    /// Represents a the entry in the ConversionLog for a file we're converting.
    /// This also contains a reference to the ClassicFile (might be disposed).
    /// This also has a way to get the NextGenFile when it's done.
    /// 
    /// This separates some important concerns allowing us to free up the large ClassicFile
    /// memory after we're done with it, while preserving important aspects of conversion.
    /// </summary>
    [DebuggerDisplay("{ClassicFileType.GetType().Name}: {ClassicFileDiskPath}, {ConversionBehavior}, {Phase}")]
    public class ConversionEntry : IConversionEntryDiskLayout, IQueryService
    {
        /// <summary>
        /// Every package that claims this file, in the order added; the first one added becomes
        /// PrimaryPackage.
        /// </summary>
        private readonly List<ConversionPackage> _conversionPackages = new List<ConversionPackage>();
        private readonly List<ProjectTarget> _projectTargets = new List<ProjectTarget>();
        /// <summary>
        /// A set, so re-adding an equal Dependency is a no-op; AddDependency relies on Add
        /// returning false to skip the back-link and package registration.
        /// </summary>
        private readonly HashSet<Dependency> _dependencies = new HashSet<Dependency>();
        private readonly List<ConversionEntry> _dependsOnMe = new List<ConversionEntry>();
        private readonly List<DependencyTarget> _dependencyTargets = new List<DependencyTarget>();

        private ClassicFile _file;
        private ConversionPhase _phase;
        /// <summary>
        /// Guards _dependencies and _dependsOnMe; AddDependency also takes the dependency's own
        /// lock to write into its _dependsOnMe.
        /// </summary>
        private object _phaseLock = new object();
        private Dictionary<ConversionPhase, TaskCompletionSource<bool>> _phaseCompletions;
        /// <summary>
        /// Holds every event ever handed out, including the per-phase ones, so Abort and reaching
        /// Complete can resolve all of them at once.
        /// </summary>
        private Collection<TaskCompletionSource<bool>> _allConversionEvents = new Collection<TaskCompletionSource<bool>>();
        
        private ConversionEntry _parent;
        private List<ConversionEntry> _children;
        private List<object> _services;
        private bool? _classicFileExists;

        internal ConversionEntry(ClassicFile file, IVIConversionBehavior conversionBehavior)
        {
            // Runs before anything else so every ConversionPhase already has a completion that
            // GetPhaseCompletion can return.
            InitializePhaseCompletions();

            Host = file.Host;
            ClassicFile = file;
            ClassicFileDiskPath = file.Path;
            ClassicFileType = file.FileType;
            ErrorLog = new BasicObjectConversionLog();            
            // A supplied behavior wins; otherwise only VI file types get a default
            // VIConversionBehavior, and every other type keeps null.
            ConversionBehavior = conversionBehavior ??
                (ClassicFileType is ClassicVIType ? new VIConversionBehavior() : null);
        }

        private void InitializePhaseCompletions()
        {
            _phaseCompletions = new Dictionary<ConversionPhase, TaskCompletionSource<bool>>();
            foreach (ConversionPhase phase in Enum.GetValues(typeof(ConversionPhase)))
            {
                _phaseCompletions[phase] = CreateConversionEvent();
            }
        }

        /// <summary>
        /// Events created after an abort come back already resolved to false, so no awaiter can
        /// wait forever on an aborted entry.
        /// </summary>
        public TaskCompletionSource<bool> CreateConversionEvent()
        {
            var conversionEvent = new TaskCompletionSource<bool>();

            _allConversionEvents.Add(conversionEvent);
            if (Aborted)
            {
                conversionEvent.TrySetResult(false);
            }

            return conversionEvent;
        }

        /// <summary>Host in which this object was created.</summary>
        public ICompositionHost Host { get; }

        /// <summary>The ConversionEntryManager that created this ConversionEntry.</summary>
        public ConversionEntryManager ConversionEntryManager
        {
            get { return Host.GetSharedExportedValue<ConversionEntryManager>(); }
        }

        internal ConversionEntryBuilder ConversionEntryBuilder { get; set; }

        #region Dependency Management

        public event EventHandler<ConversionEntryEventArgs> Finished;

        /// <summary>
        /// Query the list of <see cref="Dependency"/> objects that describe the inputs to this conversion target.
        /// Lists what this conversion target will need before it can do its job.
        /// </summary>
        public IEnumerable<Dependency> Dependencies
        {
            get { return _dependencies.AsEnumerable(); } 
        }

        /// <summary>
        /// Query the enumerable describing this ConversionEntry's dependents, i.e. what other ConversionEntry 
        /// objects depend on the output of this ConversionEntry.
        /// </summary>
        public IEnumerable<ConversionEntry> DependsOnMe { get { return _dependsOnMe.AsReadOnly(); } }

        /// <summary>Query the list of <see cref="DependencyTarget"/> objects that will use the results from this conversion.</summary>
        public IEnumerable<DependencyTarget> DependencyTargets { get { return _dependencyTargets; } }

        /// <summary>Call this method to indicate this ConversionEntry has finished.</summary>
        public void OnFinishedConversionEntry()
        {
            if (Finished != null)
            {
                Finished(this, new ConversionEntryEventArgs(this));
            }
        }

        #endregion Dependency Management        

        /// <summary>
        /// The reason this entry was aborted, if any.
        /// </summary>
        public ConversionError Error { get; private set; }

        /// <summary>
        /// The log that collects the messages of this entry.
        /// </summary>
        public BasicObjectConversionLog ErrorLog { get; }

        /// <summary>
        /// The file type of the classic file.
        /// </summary>
        public ClassicFileType ClassicFileType { get; }

        /// <summary>
        /// When this is true it indicates that it is OK to convert this file.
        /// False means we will pass this file through with just the changes needed for
        /// it to adapt to changes to other files that it references.
        /// Effectively this is pass-through conversion.
        /// </summary>
        public bool IsConvertible
        {
            get { return ClassicFile.Convertible; }
        }

        /// <summary>
        /// When this is true it indicates that it is OK to save this file.
        /// False may indicate that this file was detected as corrupted.
        /// </summary>
        public bool IsSavable
        {
            get { return ClassicFile.IsSavable; }
        }

        /// <summary>
        /// False for built-in files and LLBs.
        /// </summary>
        public bool CanBeAddedToProject
        {
            get { return ClassicFile.CanBeAddedToProject; }
        }

        /// <summary>
        /// Resolution order is behavior first, then file type, then BindingKeyword.Empty when both
        /// are null.
        /// </summary>
        public BindingKeyword NextGenModelDefinitionType
        {
            get
            {
                if (ConversionBehavior != null)
                {
                    return ConversionBehavior.NextGenModelDefinitionType;
                }
                if (ClassicFileType != null)
                {
                    return ClassicFileType.NextGenModelDefinitionType;
                }
                return BindingKeyword.Empty;
            }
        }

        public IVIConversionBehavior ConversionBehavior { get; set; }

        /// <summary>
        /// Use this to get the ClassicFile that was loaded (might be disposed).
        /// </summary>
        internal ClassicFile ClassicFile
        {
            get { return _file; }
            set { _file = value; }
        }

        public bool ClassicFileExists
        {
            get
            {
                if (!_classicFileExists.HasValue)
                {
                    // Cached on first read: true when a ClassicFile is held, else a disk check of
                    // the path. A later change to the file or path is not reflected.
                    _classicFileExists = (ClassicFile != null) ||
                        (!ClassicFileDiskPath.IsNullOrEmpty() && LVPathHelper.FileExists(ClassicFileDiskPath, PrimaryPackage.Host));
                }
                return _classicFileExists.Value;
            }
        }

        /// <summary>
        /// Use this for querying the location of the classic file.
        /// </summary>
        public virtual LVPath ClassicFileDiskPath { get; }

        public ClassicFileConverter Converter
        {
            get
            {
                return QueryService<ClassicFileConverter>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Use this to set the final location of the NextGen file (the converted output).
        /// This needs to get set during conversion before validation occurs.
        /// When this is populated and IVIRule.Shell is true we can notify the
        /// that the child file has been created and to continue conversion (create the parent).
        /// DEPRECATED: Get an IConvertedProjectItemManager service and use its FindEnvoy method instead.
        /// If you are assigning this Envoy, use the NextGenFilePath property instead.
        /// </summary>
        [Obsolete("Get an IConvertedProjectItemManager service and use its FindEnvoy method instead."
            , false)]
        [ExcludeFromCodeCoverage]
        public Envoy NextGenFile { get; set; }

        /// <summary>Use this to set the final location of the NextGen file (the converted output).</summary>
        public LVPath NextGenFilePath { get; set; }

        /// <summary>
        /// DEPRECATED: Get an IConvertedProjectItemManager service and use its FindEnvoy method, then get a scope from that instead.
        /// If you are trying to get the Envoy, use NextGenFile instead.
        /// Use this to set the Scope (from the kernel) to store the NextGen file in.
        /// </summary>
        [Obsolete("Get an IConvertedProjectItemManager service and use its FindEnvoy method, then get a scope from that instead.", false)]
        [ExcludeFromCodeCoverage]
        public IQualifiedScope NextGenScope
        {
            // NOTE: When getting the NextGenScope we can't use: Model.Host.GetSharedExportedValue<IQualifiedScopeService>();
            // because it might be that it is dependent upon the ConversionEntryLoader.  So to break the dependency, just walk
            // up the parent (BuildSpecification) and get that instead.  That's OK because it will get the root BuildSpecification
            // for the conversion VIEntry which matches what we had before.
            get
            {
                if (NextGenFile == null)
                {
                    return null;
                }
                return NextGenFile.GetOwningBuildSpecificationScope().Scope;
            }
        }

        /// <summary>
        /// DEPRECATED: Use this to specify what paths the converted file should be displayed in.
        /// If Converter is a DefinitionGeneratingConverter, use its Targets property instead.
        /// </summary>
        [Obsolete("If Converter is a DefinitionGeneratingConverter, use its Targets property instead.", false)]
        [ExcludeFromCodeCoverage]
        public HashSet<ITargetScopeService> NextGenTargets { get; private set; }

        /// <summary>
        /// The current phase at which the ConversionEntry resides.
        /// </summary>
        public ConversionPhase Phase
        {
            get { return _phase; }
            // Setting the same phase again does nothing: no log entry, no manager notification, no
            // completions.
            private set
            {
                if (_phase != value)
                {
                    _phase = value;
                    ConversionEventSource.Log.ConversionEntryPhaseUpdated(ClassicFileDiskPath, _phase);
                    ConversionEntryManager.OnPhaseChanged(this);

                    // Reaching Complete resolves every event, including ones made with
                    // CreateConversionEvent. Any other phase resolves only that phase and the ones
                    // before it, so a skipped intermediate phase is still signaled.
                    var phasesToComplete = ((_phase == ConversionPhase.Complete) ?
                        _allConversionEvents :
                        Enum.GetValues(typeof(ConversionPhase))
                            .Cast<ConversionPhase>()
                            .Where(p => p.IsBeforeOrEqual(_phase))
                            .Select(p => _phaseCompletions[p]));

            
                    foreach (var completion in phasesToComplete)
                    {
                        // TrySetResult leaves already-resolved events alone, so events set to
                        // false by an abort stay false.
                        completion.TrySetResult(true);
                    }
                }
            }
        }

        public IEnumerable<NextGenFileDependency> NextGenFileDependencies
        {
            get
            {
                // If the File is not convertible, it doesn't have next gen file dependencies (so there shouldn't be any loaded converter at all)
                // if the file has a failed load result the converter doesn't get to analyze the file, if therefore doesn't have know any file dependencies.
                // Generating next gen file dependencies therefore doesn't do anything, returning nothing at all, which could result downstream errors,
                // If we explicitly generate package dependencies here.
                // In that case the converter will at least know the package, that the converter that converted this file belongs to,
                // the consumers could then e.g. display warnings to the user to install that package so the converted file might behave normal.
                if (IsConvertible && (ClassicFile.LoadResult == LoadResult.Success) && Converter != null)
                    return Converter.NextGenFileDependencies;

                // (No Converter accessible)
                return Enumerable.Empty<NextGenFileDependency>();                
            }
        }


        public TaskCompletionSource<bool> GetPhaseCompletion(ConversionPhase phase)
        {
            return _phaseCompletions[phase];
        }

        /// <summary>
        /// Retrieves a list of ALL packages that claim the file either as owned or extra.
        /// Check for the ClaimedFileState enum to see which type.
        /// </summary>
        public ReadOnlyCollection<ConversionPackage> Packages
        {
            get { return _conversionPackages.AsReadOnly(); }
        }

        internal IEnumerable<ProjectTarget> ProjectTargets
        {
            get { return _projectTargets; }
        }

        /// <summary>
        /// Retrieves the primary owning conversion target for this entry.
        /// This is the first package added to the entry</summary>
        public ConversionPackage PrimaryPackage { get; internal set; }

        /// <summary>
        /// Obsolete version of ConversionManager, kept around for 3rd party devs.  Please migrate to ConversionManager.
        /// </summary>
        [Obsolete("Use ConversionManager instead.")]
        public ProjectConversionManager ProjectConversionManager { get { return ConversionManager as ProjectConversionManager; } }

        /// <summary>
        /// The ConversionTarget associated with thie entry and the primary parent target.
        /// </summary>
        public ConversionManager ConversionManager { get { return PrimaryPackage.ConversionManager; } }

        /// <summary>
        /// Get at the ConversionLog from the ConversionTarget.
        /// </summary>
        public CoreEventLog ConversionLog { get { return ConversionManager.ConversionLog; } }

        /// <summary>
        /// Obsolete.  Used to be used for storing the name of the node that will be created in PathName form.
        /// If Converter is a DefinitionGeneratingConverter, use its RelativeDependencyName property instead.
        /// </summary>
        [Obsolete("If Converter is a DefinitionGeneratingConverter, use its RelativeDependencyName property instead.")]
        [ExcludeFromCodeCoverage]
        public QualifiedName QualifiedName { get; set; }

        /// <summary>
        /// Use this to store the time the VIEntry started to convert.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Use this to access the ProjectConversionContext that the associated file is going to be used in.
        /// </summary>
        public ProjectConversionContext ProjectConversionContext { get; internal set; }

        /// <summary>
        /// Use this to access the ProjectConvertedFileContext that the converted file was added to.
        /// </summary>
        public ProjectConvertedFileContext ProjectContext
        {
            get { return ProjectConversionContext?.ProjectContext; }
            set { }
        }

        /// <summary>
        /// Reassigning detaches this entry from the old parent's child list before attaching it to
        /// the new one, so an entry sits under at most one parent. Setting null only detaches.
        /// </summary>
        public ConversionEntry Parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null)
                {
                    _parent.RemoveChild(this);
                }

                _parent = value;

                if (_parent != null)
                {
                    _parent.AddChild(this);
                }
            }
        }

        public IEnumerable<ConversionEntry> Children
        {
            // _children stays null until the first AddChild; ToSafeEnumerable is used because the
            // list can be missing.
            get { return _children.ToSafeEnumerable(); }
        }

        private void AddChild(ConversionEntry child)
        {
            if (_children == null)
                _children = new List<ConversionEntry>();

            _children.Add(child);
        }

        private void RemoveChild(ConversionEntry child)
        {
            if (_children != null)
            {
                _children.Remove(child);
            }
        }

        /// <summary>
        /// Pre-order: this entry first, then each child's whole subtree in insertion order.
        /// </summary>
        public IEnumerable<ConversionEntry> GetSelfAndDescendantsDepthFirst()
        {
            yield return this;

            foreach(ConversionEntry subEntry in Children.SelectMany(child => child.GetSelfAndDescendantsDepthFirst()))
                yield return subEntry;
        }

        public void AddPackage(ConversionPackage package)
        {
            Verifier.VerifyArgumentIsNotNull(package, nameof(package));
            // Duplicates are ignored, and only the first package ever added is made primary.
            lock (_conversionPackages)
            {
                if (!_conversionPackages.Contains(package))
                {
                    _conversionPackages.Add(package);

                    if (PrimaryPackage == null)
                    {
                        // This is the first time being added, so set the primary package.
                        PrimaryPackage = package;
                    }
                }
            }
        }

        internal void AddProjectTarget(ProjectTarget projectTarget)
        {
            if (!_projectTargets.Contains(projectTarget))
            {
                _projectTargets.Add(projectTarget);
            }
        }

        /// <summary>
        /// Held for the whole batch so concurrent readers never see a half-added set of
        /// dependencies from one call.
        /// </summary>
        public void AddDependencies(IEnumerable<Dependency> dependencies)
        {
            lock (_phaseLock)
            {
                foreach (var dependency in dependencies)
                {
                    AddDependency(dependency);
                }
            }
        }

        private void AddDependency(Dependency dependency)
        {
            // Prevent from being added multiple times.
            if ((dependency.ConversionEntry == this) || !_dependencies.Add(dependency)) 
            {
                return;
            }

            lock (dependency.ConversionEntry._phaseLock)
            {
                dependency.ConversionEntry._dependsOnMe.Add(this);    
            }
            
            // Only convertible dependency types are registered with this entry's packages, so they
            // get converted too. The type check does not depend on the package.
            foreach (var package in Packages)
            {
                if (dependency.DependencyType.IsConvertibleType())
                {
                    package.AddEntry(dependency.ConversionEntry);
                }
            }
        }

        internal void AddDependencyTarget(DependencyTarget dependencyTarget)
        {
            _dependencyTargets.Add(dependencyTarget);
        }

        public DependencyTarget FindDependencyTarget(ScheduledDependency dependency)
        {
            return DependencyTargets.FirstOrDefault(target => target.Dependency == dependency);
        }

        /// <summary>
        /// Verifies the current thread has access to this ConversionEntry 
        /// and can perform the requested operation (i.e. verifies that the <see cref="Host"/> can be accessed).
        /// </summary>
        public void CheckAccess()
        {
            Host.CheckAccess();
        }

        /// <summary>
        /// Use this to move forward to the next stage of conversion.
        /// Errors when you try to move back or to the same phase.
        /// </summary>
        /// <param name="nextPhase">ConversionPhase to go to.</param>
        public void AdvancePhase(ConversionPhase nextPhase)
        {
            CheckAccess();

            // Abort is checked first, so an aborted entry throws InvalidOperationException even
            // for a forward phase.
            if (Aborted)
            {
                throw new InvalidOperationException("You cannot advance if you have already aborted.");
            }
            else if (nextPhase.IsAfter(Phase))
            {
                Phase = nextPhase;
            }
            else
            {
                throw new ArgumentException("You cannot move back or to the same phase.", nameof(nextPhase));
            }
        }

        public void Abort(ConversionError reason, ConversionMessage message)
        {
            Abort(reason, message.ToEnumerable());
        }

        public void Abort(ConversionError reason, IEnumerable<ConversionMessage> messages)
        {
            // Only the first abort takes effect; later calls do not overwrite Error or log again.
            if (Error == ConversionError.NoError && !Aborted)
            {
                ErrorLog.AbortedConverting(messages);
                ConversionEventSource.Log.ConversionEntryAborted(ClassicFileDiskPath, reason, messages);
                AbortCore(reason);
            }
        }

        [Obsolete("Call the Abort method that takes the messages related to the failure instead.", false)]
        [ExcludeFromCodeCoverage]
        public void Abort(ConversionError reason)
        {
            if (Error == ConversionError.NoError && !Aborted)
            {
                ErrorLog.FinishedConverting();
                AbortCore(reason);
            }
        }

        private void AbortCore(ConversionError reason)
        {
            // Aborted is set before the events are resolved, so CreateConversionEvent calls made
            // during the callbacks also return false.
            Aborted = true;
            Error = reason;
            foreach (var task in _allConversionEvents)
            {
                task.TrySetResult(false);
            }
            ConversionEntryManager.OnAborted(this);

            Converter?.OnAborted();

            ConversionEntryFinished();

            // If all children are forced to "fail" as well so that any unconverted files will not be converted to re-do
            // or conversion will not be attempted multiple times. The children can be VIs owned by multiple libs or a
            // top level lib owns/referenced VIs that are owned by multiple libs.
            foreach (var childEntry in Children)
            {
                childEntry.Abort(ConversionError.UnexpectedError, ConversionMessageFactory.FileOwnerNotConverted(ClassicFileDiskPath.GetFileName()));
            }
        }

        /// <summary>
        /// Use this to query whether this file aborted conversion in the middle.
        /// </summary>
        public bool Aborted { get; private set; }

        /// <summary>
        /// This should be called after conversion.
        /// </summary>
        public void ConversionEntryFinished()
        {
            ErrorLog.FinishedConverting();
        }

        public string NextGenFileName { get; set; }

        /// <summary>
        /// Gets the conversion messages gathered, for files that were on disk.
        /// This is a debug only method, returning all the load messages (from the classic file),
        /// and the detect packages that are not installed, that were gathered in
        /// <see cref="ConversionEntryFileLoaderAlgorithm"/>.
        /// </summary>
        /// <returns></returns>
        public async Task<IEnumerable<ConversionMessage>> GatherLoadConversionMessagesAsync()
        {
            var messages = ClassicFile.ErrorLog.Messages.Concat(ErrorLog.Messages).ToList();

            var packageLocatorServiceHelper = PrimaryPackage.Host.GetSharedExportedValue<PackageLocatorServiceHelper>();

            // Get any other .nipkg dependencies that are not yet installed after conversion
            var expectedPackages = NextGenFileDependencies
                .Where(p => p.HasNextGenPackagePath())
                .Select(path => path.NextGenPackagePath)
                .Distinct(StringComparer.OrdinalIgnoreCase);

            foreach (var package in expectedPackages)
            {
                // Each package is checked in turn, so the checks run one after another and not in
                // parallel.
                if (!await packageLocatorServiceHelper.IsPackageInstalledAsync(PrimaryPackage.Host, package))
                {
                    messages.Add(ConversionMessageFactory.NecessaryPackageIsNotInstalledBeforeConversion(package));
                }
            }
            return messages;
        }

        #region IConversionEntryDiskLayout Implementations
        IEnumerable<IPackageDiskLayout> IConversionEntryDiskLayout.ParentPackageDiskLayouts
        {
            get { return _conversionPackages.Cast<IPackageDiskLayout>(); }
        }

        LVPath IConversionEntryDiskLayout.CurrentGenFilePath
        {
            get { return ClassicFileDiskPath; }
        }

        IMessageLog IConversionEntryDiskLayout.ErrorLog
        {
            get { return ErrorLog; }
        }

        #endregion IConversionEntryDiskLayout Implementations

        internal void AddServices(IEnumerable<object> services)
        {
            if (_services == null)
            {
                _services = new List<object>();
            }
            _services.AddRange(services);
        }

        internal void UpdateNextGenFileNameWithConversionBehavior()
        {
            var directory = LongPath.GetDirectoryName(NextGenFileName);
            var fileName = LongPath.GetFileNameWithoutExtension(NextGenFileName);

            // Example: "dir\\a.gvi" with suffix "X" and extension ".gvi" becomes "dir\\a
            // (X).gvi". GetDirectoryName gives no trailing separator, so the directory and the
            // file name are joined with Path.Combine.
            NextGenFileName = System.IO.Path.Combine(directory ?? string.Empty, fileName +
                " (" + ConversionBehavior.FileNameSuffix + ")" +
                ConversionBehavior.NextGenNameExtension);
        }

        /// <summary>
        /// Every entry counts as one unit of work.
        /// </summary>
        public float Weight { get { return 1; } }


        /// <summary>
        /// Returns an empty result, not null, when no services were ever added.
        /// </summary>
        public QueryResult<T> QueryService<T>() where T : class
        {            
            return new QueryResult<T>(_services?.OfType<T>() ?? Enumerable.Empty<T>());
        }
    }
}
