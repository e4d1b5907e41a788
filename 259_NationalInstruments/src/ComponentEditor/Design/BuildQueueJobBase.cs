using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Provides a base class to build an LVComponent as a build job.
    /// </summary>
    public abstract class BuildQueueJobBase : IBuildQueueJob, INotifyPropertyChanged
    {
        /// <summary>
        /// The build steps that will be shown when the job is building its output. This value is localizable.
        /// </summary>
        public static readonly Collection<string> DefaultBuildSteps = new Collection<string>
        {
            BuildStageConstants.BuildStagePrefix + BuildStageConstants.GeneralBuildingStageName,
        };

        /// <summary>
        /// The localized build steps that will be shown when the job is building its output. This value is localizable.
        /// </summary>
        public static readonly Collection<string> DefaultLocalizedBuildSteps = new Collection<string>
        {
            BuildQueueStrings.Step_Building,
        };

        /// <summary>
        /// Guards the mutable job fields; PropertyChanged is always raised after this lock is
        /// released, so handlers that read other properties cannot deadlock on it.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Starts out as the shared static DefaultBuildSteps collection, so it must never be
        /// modified in place or every job would see the change.
        /// </summary>
        private readonly IList<string> _buildSteps; // Lock on this when reading or writing
        private readonly IList<string> _localizedBuildSteps; // Lock on this when reading or writing
        private readonly CancellationTokenSource<CompileCancellationToken> _cancellationTokenSource;
        private readonly ProgressToken _progressToken;
        private readonly ExtendedQualifiedName _extendedQualifiedName;
        private readonly Project _project;

        /// <summary>
        /// Used only on the root job; a set ensures a component reported several times is counted
        /// once.
        /// </summary>
        private readonly HashSet<ExtendedQualifiedName> _extendedQualifiedNamesOfChildJobs;
        private readonly HashSet<ExtendedQualifiedName> _extendedQualifiedNamesOfFinishedChildJobs;

        private string _name; // 'Name' isn't readonly because the ComponentEditor build output name can be changed by the user
        private string _outputPath;
        private int _totalFinishedChildJobs;
        private int _totalChildJobs;
        private bool _hasChildJobs;
        private string _buildName;
        private readonly BuildQueueJobId _buildQueueJobId;
        private JobState _state;
        private int _currentStepIndex;
        private bool _shouldOpenErrorPane;
        /// <summary>
        /// Weak, so a queued job does not keep the envoy alive after its project closes;
        /// AssociatedEnvoy then returns null.
        /// </summary>
        private readonly WeakReference _associatedEnvoy;

        /// <summary>
        /// Initializes a new BuildQueueJobBase.
        /// </summary>
        /// <param name="buildQueueJobId">Id for the build queue job</param>
        /// <param name="outputFilePath">Output path for the job.</param>
        /// <param name="envoy">Envoy for the job.</param>
        /// <param name="buildName">Build name for the job.</param>
        /// <param name="cancellationTokenSource">Cancellation token source used to trigger cancellation.</param>
        /// <param name="progressToken">Progress token for the job.</param>
        /// <param name="outputType">The type of the output for the job. This value is localizable.</param>
        protected BuildQueueJobBase(BuildQueueJobId buildQueueJobId, string outputFilePath, Envoy envoy, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, string outputType)
            : this(buildQueueJobId, outputFilePath, buildName, envoy, cancellationTokenSource, progressToken, outputType)
        {
            // Only this constructor requires an envoy; a deserialized job may be restored without
            // one.
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));
            _hasChildJobs = false;
            _shouldOpenErrorPane = false;
            _associatedEnvoy = new WeakReference(envoy);
        }

        /// <summary>
        /// Initializes a new BuildQueueJobBase. Use this constructor when deserializing a job.
        /// </summary>
        /// <param name="buildQueueJobId">Id for the build queue job</param>
        /// <param name="hasChild">Flag to sinify the job has child jobs.</param>
        /// <param name="outputFilePath">Output path for the job.</param>
        /// <param name="envoy">Envoy for the job. May be null if the  build queue was saved and the project closed prior to the job being built.</param>
        /// <param name="buildName">Build name for the job.</param>
        /// <param name="jobState">The state of the job.</param>
        /// <param name="lastTotalTime">The amount of time it took to build the job last time.</param>
        /// <param name="cancellationTokenSource">Cancellation token source used to trigger cancellation.</param>
        /// <param name="progressToken">Progress token for the job.</param>
        /// <param name="outputType">The type of the output for the job. This value is localizable.</param>
        protected BuildQueueJobBase(BuildQueueJobId buildQueueJobId, bool hasChild, string outputFilePath, Envoy envoy, string buildName, JobState jobState, TimeSpan lastTotalTime, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, string outputType)
            : this(buildQueueJobId, outputFilePath, buildName, envoy, cancellationTokenSource, progressToken, outputType)
        {
            // These assignments run after the private constructor, so they override its NotStarted
            // state and zero time.
            _state = jobState;
            _lastTotalTime = lastTotalTime;
            _hasChildJobs = hasChild;
            _associatedEnvoy = new WeakReference(envoy);
        }

        /// <summary>
        /// Shared setup for both constructors. With a null envoy, _extendedQualifiedName and
        /// _project stay null, so QualifiedName, HasErrors and child-job handling would throw for
        /// such a job.
        /// </summary>
        private BuildQueueJobBase(BuildQueueJobId buildQueueJobId, string outputFilePath, string buildName, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, string outputTypeName)
        {
            if (envoy != null)
            {
                _extendedQualifiedName = ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(envoy);
                _project = envoy.Project;
            }
            _buildQueueJobId = buildQueueJobId;
            _outputPath = outputFilePath;
            // The display name is the file name of the output path, e.g. "out/Pump.lvlibp" gives
            // "Pump.lvlibp".
            _name = LongPath.GetFileName(outputFilePath);
            _buildName = buildName;
            _state = JobState.NotStarted;
            _extendedQualifiedNamesOfChildJobs = new HashSet<ExtendedQualifiedName>();
            _extendedQualifiedNamesOfFinishedChildJobs = new HashSet<ExtendedQualifiedName>();
            OutputTypeName = outputTypeName;
            // StartTime is fixed at construction, so TotalTime while in progress includes any time
            // the job spent queued.
            StartTime = DateTime.Now;
            _buildSteps = DefaultBuildSteps;
            _localizedBuildSteps = DefaultLocalizedBuildSteps;
            _currentStepIndex = 0;
            _totalFinishedChildJobs = 0;
            _totalChildJobs = 0;
            _shouldOpenErrorPane = false;
            _cancellationTokenSource = cancellationTokenSource;
            _progressToken = progressToken;
            if (_progressToken != null)
            {
                // Unsubscribed again in MarkFinishOrCancel once the job reaches a final state.
                _progressToken.Progressed += HandleProgressed;
            }
        }

        private TimeSpan _lastTotalTime = new TimeSpan(0);
        public TimeSpan LastTotalTime
        {
            get
            {
                lock (_lock)
                {
                    return _lastTotalTime;
                }
            }
            private set
            {
                lock (_lock)
                {
                    _lastTotalTime = value;
                }
            }
        }

        public ProgressToken ProgressToken
        {
            get
            {
                lock (_lock)
                {
                    return _progressToken;
                }
            }
        }

        internal QualifiedName QualifiedName
        {
            // Throws for a job built without an envoy, because the name is then unset.
            get { return _extendedQualifiedName.Name; }
        }

        #region Public properties

        /// <summary>
        /// Identifies the type of the job.
        /// </summary>
        public abstract string JobTypeIdentifier { get; }

        /// <summary>
        /// Event for property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Path to where the file(s) generated as part of the job should be placed
        /// </summary>
        public string OutputPath
        {
            get
            {
                lock (_lock)
                {
                    return _outputPath;
                }
            }
        }

        /// <summary>
        /// An ID that refers to a unique build queue job
        /// </summary>
        public BuildQueueJobId BuildQueueJobId
        {
            get
            {
                lock (_lock)
                {
                    return _buildQueueJobId;
                }
            }
        }

        /// <summary>
        /// Name of the job
        /// </summary>
        public string Name
        {
            get
            {
                lock (_lock)
                {
                    return _name;
                }
            }
            set
            {
                bool shouldFireChangeEvent = false;
                lock (_lock)
                {
                    if (value != _name)
                    {
                        _name = value;
                        // Renaming keeps the directory and replaces only the file name, e.g.
                        // "C:\b\old.x" renamed to "new.x" gives "C:\b\new.x". No OutputPath change
                        // is raised.
                        _outputPath = LongPath.Combine(LongPath.GetDirectoryName(_outputPath), _name);
                        shouldFireChangeEvent = true;
                    }
                }
                if (shouldFireChangeEvent)
                {
                    OnPropertyChanged(NamePropertyName);
                }
            }
        }

        /// <summary>
        /// Name of the build specification
        /// </summary>
        public string BuildName
        {
            get
            {
                lock (_lock)
                {
                    return _buildName;
                }
            }
            set
            {
                bool shouldFireChangeEvent = false;
                lock (_lock)
                {
                    if (value != _buildName)
                    {
                        _buildName = value;
                        shouldFireChangeEvent = true;
                    }
                }
                if (shouldFireChangeEvent)
                {
                    OnPropertyChanged(BuildNamePropertyName);
                }
            }
        }

        public string OutputTypeName { get; }

        /// <summary>
        /// State of the job
        /// </summary>
        public JobState State
        {
            get
            {
                lock (_lock)
                {
                    return _state;
                }
            }
            set
            {
                bool shouldFireChangeEvent = false;
                lock (_lock)
                {
                    if (value != _state)
                    {
                        _state = value;
                        shouldFireChangeEvent = true;
                    }
                }
                if (shouldFireChangeEvent)
                {
                    OnPropertyChanged(StatePropertyName);
                    OnPropertyChanged(StatusPropertyName);
                }
            }
        }

        /// <summary>
        /// Status of the job:
        /// For root job: When child jobs exist, status should display the total number of completed child jobs and the total children jobs as "w-of-x Build Dependencies...", where w is the total number of completed child jobs and x is the total number of child jobs.
        /// When child jobs do not exist, status should display "Building...".
        /// When the job has completed, status should display "Builing...", "Success", "Failed", or "Cancel".
        /// </summary>
        public string Status
        {
            get
            {
                lock (_lock)
                {
                    string jobStateInProgressFormat = BuildQueueStrings.JobStateInProgressFormat;
                    if (State == JobState.InProgress)
                    {
                        // When every known child has finished, or there are none (0 == 0), the
                        // current build step name is shown.
                        if (TotalChildJobs == TotalFinishedChildJobs)
                        {
                            return CurrentActionName;
                        }
                        if (BuildQueueJobId.IsRootJob(BuildQueueJobId))
                        {
                            if (TotalChildJobs == 1)
                            {
                                return string.Format(CultureInfo.CurrentCulture, jobStateInProgressFormat, BuildQueueStrings.JobStateBuildingDependency, 1, 1);
                            }
                            else
                            {
                                // Shows the dependency being built, one-based: with 1 of 3
                                // finished, this shows 2 of 3.
                                return string.Format(CultureInfo.CurrentCulture, jobStateInProgressFormat, BuildQueueStrings.JobStateBuildingDependencies, TotalFinishedChildJobs + 1, TotalChildJobs);
                            }
                        }
                        else
                        {
                            // A child job that has its own children waits without a count.
                            return BuildQueueStrings.JobStateWaiting;
                        }
                    }

                    // Other states come from resource keys named "JobState" plus the enum name,
                    // e.g. "JobStateSuccess"; a missing key gives an empty string.
                    var jobStateStringKey = "JobState" + State;
                    return BuildQueueStrings.ResourceManager.GetString(jobStateStringKey, CultureInfo.CurrentUICulture) ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Time and day build queue job was started.
        /// </summary>
        public DateTime StartTime { get; }

        public TimeSpan TotalTime
        {
            get
            {
                TimeSpan lastTotalTime;
                lock (_lock)
                {
                    lastTotalTime = _lastTotalTime;
                }
                // While running, the time is measured live from StartTime; after that, the stored
                // final duration is used.
                if (State == JobState.InProgress)
                {
                    return DateTime.Now - StartTime;
                }
                else
                {
                    return lastTotalTime; // These aren't accessed in order, but that's fine given how they're being used.
                }
            }
        }

        /// <summary>
        /// Total steps that will be shown when the job is building as its output.
        /// </summary>
        public int TotalSteps
        {
            get { return _buildSteps.Count; }
        }

        public int TotalFinishedChildJobs
        {
            get
            {
                lock (_lock)
                {
                    return _totalFinishedChildJobs;
                }
            }
            set
            {
                bool valueChanged = false;
                lock (_lock)
                {
                    if (value != _totalFinishedChildJobs)
                    {
                        _totalFinishedChildJobs = value;
                        valueChanged = true;
                    }
                }
                if (valueChanged)
                {
                    OnPropertyChanged(StatusPropertyName);
                }
            }
        }

        public int TotalChildJobs
        {
            get
            {
                lock (_lock)
                {
                    return _totalChildJobs;
                }
            }
            set
            {
                bool valueChanged = false;
                lock (_lock)
                {
                    if (value != _totalChildJobs)
                    {
                        _totalChildJobs = value;
                        valueChanged = true;
                    }
                }
                if (valueChanged)
                {
                    OnPropertyChanged(StatusPropertyName);
                }
            }
        }

        public bool HasChild
        {
            get
            {
                lock (_lock)
                {
                    return _hasChildJobs;
                }
            }
            private set
            {
                bool valueChanged = false;
                lock (_lock)
                {
                    if (value != _hasChildJobs)
                    {
                        _hasChildJobs = value;
                        valueChanged = true;
                    }
                }
                if (valueChanged)
                {
                    // The expand/collapse icon properties depend on HasChild, so they are raised
                    // with it.
                    OnPropertyChanged(ExpandCollapseIconPropertyName);
                    OnPropertyChanged(ShowExpandCollapseIconPropertyName);
                    OnPropertyChanged(HasChildPropertyName);
                }
            }
        }

        /// <summary>
        /// The index of the current step job in the step array.
        /// </summary>
        public int CurrentStepIndex
        {
            // Read without the lock; the int read is atomic, but it may briefly lag a concurrent
            // write.
            get { return _currentStepIndex; }
            set
            {
                bool shouldFireChangeEvent = false;
                lock (_lock)
                {
                    if (value != _currentStepIndex)
                    {
                        _currentStepIndex = value;
                        shouldFireChangeEvent = true;
                    }
                }

                if (shouldFireChangeEvent)
                {
                    OnPropertyChanged(StatusPropertyName);
                }
            }
        }

        public string CurrentActionName
        {
            // A step description not found in _buildSteps sets the index to -1 in
            // HandleJobStartedEvent, and this indexer would then throw.
            get { return _localizedBuildSteps[CurrentStepIndex]; }
        }

        public bool ShouldOpenErrorPane
        {
            get
            {
                lock (_lock)
                {
                    return _shouldOpenErrorPane;
                }
            }
            set
            {
                lock (_lock)
                {
                    _shouldOpenErrorPane = value;
                }
            }
        }

        public Envoy AssociatedEnvoy
        {
            // Null when the job was restored without an envoy or the envoy has been collected.
            get { return _associatedEnvoy?.Target as Envoy; }
        }

        #endregion Public properties

        /// <summary>
        /// Restarts the job. This job type does nothing on restart.
        /// </summary>
        public void Restart()
        {
        }

        /// <summary>
        /// Cancels a build queue job by canceiing its associated cancelation token and progress token.
        /// </summary>
        public void Cancel()
        {
            // A token is marked canceled only when there is a source to cancel.
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _progressToken?.MarkCanceled();
            }
        }

        /// <summary>
        /// Handles being disconnected (or closed) from its worker thread.
        /// </summary>
        public void Disconnect()
        {
            // Only a running job is cancelled; queued or finished jobs are left as they are.
            if (State == JobState.InProgress)
            {
                Cancel();
            }
        }

        /// <summary>
        /// Handles the job being removed from the build queue to the target.
        /// </summary>
        /// <param name="reason">Reason for removing the job from the queue.</param>
        public void OnRemove(JobRemoveReason reason)
        {
        }

        #region PropertyNames
        public const string NamePropertyName = "Name";
        public const string OutputPathPropertyName = "OutputPath";
        public const string BuildNamePropertyName = "BuildName";
        public const string StatePropertyName = "State";
        public const string StatusPropertyName = "Status";
        public const string LastTotalTimePropertyName = "LastTotalTime";
        public const string HasChildPropertyName = "HasChild";
        public const string QualifiedNamePropertyName = "QualifiedName";
        public const string ExpandCollapseIconPropertyName = "ExpandCollapseIcon";
        public const string ShowExpandCollapseIconPropertyName = "ShowExpandCollapseIcon";
        #endregion // Property Name variables

        public BuildQueueJobViewModel CreateJobViewModel(ICompositionHost host)
        {
            return new BuildQueueJobViewModel(host, this, false);
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region ProgressToken
        private void HandleProgressed(object sender, EventArgs e)
        {
            // Other EventArgs types carry no task id and are ignored.
            ProgressToken.ProgressTokenEventArgs progressTokenEventArgs = e as ProgressToken.ProgressTokenEventArgs;
            if (progressTokenEventArgs == null)
            {
                return;
            }

            ProgressToken.ProgressType progressType = progressTokenEventArgs.ProgressType;
            ProgressToken.TaskId currentTaskId = progressTokenEventArgs.TaskId;
            ExtendedQualifiedName extendedQualifiedNameOfCurrentTaskId = currentTaskId.QualifiedNameForTaskItem;

            switch (progressType)
            {
                case ProgressToken.ProgressType.Started:
                    HandleJobStartedEvent(progressTokenEventArgs);
                    break;
                case ProgressToken.ProgressType.Finished:
                    HandleJobFinishedEvent(extendedQualifiedNameOfCurrentTaskId, currentTaskId);
                    break;
                case ProgressToken.ProgressType.AllFinished:
                    HandleAllFinishedProgressType();
                    break;
                case ProgressToken.ProgressType.Canceled:
                    // Cancellation ends the job without counting it as a finished child of the
                    // root.
                    MarkFinishOrCancel(true);
                    break;
                case ProgressToken.ProgressType.Changed:
                    break;
            }
        }

        private void HandleJobStartedEvent(ProgressToken.ProgressTokenEventArgs progressTokenEventArgs)
        {
            ProgressToken.TaskId currentTaskId = progressTokenEventArgs.TaskId;

            // The first Started event of any task, including a child's, moves the job to
            // InProgress.
            if (State == JobState.NotStarted)
            {
                State = JobState.InProgress;
            }

            // Only build-stage events for this job's own item move the step; events for other
            // components may instead spawn child jobs.
            if (IsEventForOriginalItem(currentTaskId.QualifiedNameForTaskItem) && IsBuildStageEvent(currentTaskId))
            {
                CurrentStepIndex = _buildSteps.IndexOf(progressTokenEventArgs.TaskId.TaskDescription);
                HandleBuildEventStartedForCurrentItem(progressTokenEventArgs);
            }
            else
            {
                // This job doesn't get BuildStageXX TaskIds for child jobs.  We may need to spawn child jobs.
                if (IsExtendedQualifiedNameForComponent(currentTaskId.QualifiedNameForTaskItem))
                {
                    SpawnChildJobIfNecessary(progressTokenEventArgs);
                }
            }
        }

        /// <summary>
        /// Derived classes can override this in order to take extra action when a build event is raised for a job.
        /// </summary>
        /// <param name="progressTokenEventArgs">The progress event for handling the build event of a current item.</param>
        protected virtual void HandleBuildEventStartedForCurrentItem(ProgressToken.ProgressTokenEventArgs progressTokenEventArgs)
        {
        }

        /// <summary>
        /// Derived classes can override this in order to create child jobs for a given job if the job is required.
        /// </summary>
        /// <param name="progressTokenEventArgs">The progress event for spawning a child job.</param>
        protected virtual void SpawnChildJobIfNecessary(ProgressToken.ProgressTokenEventArgs progressTokenEventArgs)
        {
            ProgressToken.TaskId currentTaskId = progressTokenEventArgs.TaskId;
            ProgressToken originatingProgressToken = progressTokenEventArgs.OriginatingProgressToken;
            ExtendedQualifiedName extendedQualifiedNameOfCurrentTaskId = currentTaskId.QualifiedNameForTaskItem;
            Envoy componentDefinitionEnvoy;
            ComponentConfiguration componentConfiguration;

            using (_project.AcquireModelReadLock())
            {
                // First() assumes the name resolves; an unresolved child name throws here.
                componentDefinitionEnvoy = _project.Resolve(extendedQualifiedNameOfCurrentTaskId.Name).First();
            }

            using (componentDefinitionEnvoy.AcquireModelReadLock())
            {
                componentConfiguration = componentDefinitionEnvoy.GetActiveComponentConfiguration();
            }
            if (componentConfiguration.ComponentSubtype is IBuildableComponentSubtype)
            {
                BuildQueueJobBase rootJob = GetRootJob();
                // Registration happens on the root job so each component is spawned once across
                // the whole tree, and only on first sight.
                if (rootJob != null && rootJob.RegisterChildJobIfNecessary(extendedQualifiedNameOfCurrentTaskId))
                {
                    CreateChildBuildQueueJob(componentDefinitionEnvoy, componentConfiguration, originatingProgressToken);
                }
            }
        }

        /// <summary>
        /// Derived classes can override this in order to perform special actions after a BuildQueueJob's job has finished.
        /// </summary>
        /// <param name="extendedQualifiedNameOfCurrentTaskId">The qualified name of the envoy associated with the job.</param>
        /// <param name="currentTaskId">The current task id of the job.</param>
        protected virtual void HandleJobFinishedEvent(ExtendedQualifiedName extendedQualifiedNameOfCurrentTaskId, ProgressToken.TaskId currentTaskId)
        {
        }

        private void HandleAllFinishedProgressType()
        {
            if (!BuildQueueJobId.IsRootJob(BuildQueueJobId))
            {
                // A child reports completion to its root before finalizing, so the root's count is
                // updated before this job's state changes.
                MarkChildJobOnRootJobFinishedIfNecessary(_extendedQualifiedName);
            }
            MarkFinishOrCancel(false);
        }

        /// <summary>
        /// Determines if a given extended qualified name is associated with a component.
        /// </summary>
        /// <param name="extendedQualifiedName">The extended qualified name for which to make a determination.</param>
        /// <returns>A value indicating whether the given qualified name is for a component.</returns>
        protected static bool IsExtendedQualifiedNameForComponent(ExtendedQualifiedName extendedQualifiedName)
        {
            // Uses the last segment of the qualified name, compared case-sensitively to ".gcomp".
            var extension = LongPath.GetExtension(extendedQualifiedName.Name.Last);
            return extension.Equals(".gcomp");
        }

        /// <summary>
        /// Determines if the extended qualified name is part of this job.
        /// </summary>
        /// <param name="extendedQualifiedName">The extended qualified name for which to make a determination.</param>
        /// <returns>
        /// A value of <c>true</c> if the given extended qualified name is part of the job; otherwise <c>False</c>
        /// </returns>
        protected bool IsEventForOriginalItem(ExtendedQualifiedName extendedQualifiedName)
        {
            return _extendedQualifiedName == extendedQualifiedName;
        }

        /// <summary>
        /// Determines if the event contains the build stage finished task id.
        /// </summary>
        /// <param name="currentTaskId">The progress task id with which to make a determination.</param>
        /// <returns>
        /// A value indicating whether the event contains the build stage finished task id.
        /// </returns>
        protected static bool IsBuildStageEvent(ProgressToken.TaskId currentTaskId)
        {
            return currentTaskId.TaskDescription.StartsWith(BuildStageConstants.BuildStagePrefix, StringComparison.Ordinal);
        }

        /// <summary>
        /// Gets the output file path for a given component configuration and buildable component subtype.  This can be overridden upstream if required.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration for which to get the output file path.</param>
        /// <param name="buildableComponentSubtype">The component subtype for which to get the output file path.</param>
        /// <returns>The output file path for a given component configuration and buildable component subtype.</returns>
        protected virtual string GetOutputPathForChildJob(ComponentConfiguration componentConfiguration, IBuildableComponentSubtype buildableComponentSubtype)
        {
            return ComponentTargetCompileFileHelpers.GetOutputFilePathForChildComponent(componentConfiguration, buildableComponentSubtype, OutputPath);
        }

        /// <summary>
        /// Marks a job as being finished or canceled by setting its final values and stops listening to progress events.
        /// </summary>
        /// <param name="isCanceled">A value indicating that the job should be marked as having been canceled.</param>
        protected void MarkFinishOrCancel(bool isCanceled)
        {
            var state = State;
            // Final states are sticky: later Finished or Canceled events do nothing and the
            // handler is not removed twice.
            if (state == JobState.Canceled || state == JobState.Success || state == JobState.Failed)
            {
                return;
            }
            // The duration is stored before State changes, so the State change handler serializes
            // the final time.
            LastTotalTime = DateTime.Now - StartTime;
            if (isCanceled)
            {
                State = JobState.Canceled;
            }
            else
            {
                var hasErrors = HasErrors();
                State = hasErrors ? JobState.Failed : JobState.Success;

                // Set after State, so listeners to the State change do not yet see the new value.
                ShouldOpenErrorPane = hasErrors;
            }
            _progressToken.Progressed -= HandleProgressed; // From what I read, this might cause a memory leak otherwise
        }

        private bool HasErrors()
        {
            Envoy envoy;
            using (_project.AcquireModelReadLock())
            {
                envoy = _project.Resolve(_extendedQualifiedName.Name).FirstOrDefault();
            }

            if (envoy == null)
            {
                // An item that no longer resolves is treated as failed.
                return true;
            }

            using (envoy.AcquireModelReadLock())
            {
                return envoy.MessageScope.AllMessages.Any(messageInfo => messageInfo.Message.Severity == MessageSeverity.Error);
            }
        }

        private void CreateChildBuildQueueJob(Envoy componentDefinitionEnvoy, ComponentConfiguration componentConfiguration, ProgressToken progressToken)
        {
            string outputPath;
            BuildId buildId;
            string xmlName;
            using (componentConfiguration.AcquireModelReadLock())
            {
                var compSubtype = componentConfiguration.ComponentSubtype;
                xmlName = compSubtype.XmlName;
                var iLabVIEWComponentSubtype = (IBuildableComponentSubtype)compSubtype;
                outputPath = GetOutputPathForChildJob(componentConfiguration, iLabVIEWComponentSubtype);
                buildId = iLabVIEWComponentSubtype.CreateBuildId(componentConfiguration);
            }

            // The child's id shares this job's RootBuildId, which lets GetRootJob find the root
            // again.
            var buildQueueJobId = BuildQueueJobExtension.CreateBuildQueueJobId(buildId, BuildQueueJobId.RootBuildId);
            var jobCollection = _project.Host.GetSharedExportedValue<IJobCollection>();
            // The child shares the parent's cancellation source, so cancelling any job in the tree
            // cancels them all.
            jobCollection.CreateNewJob(buildQueueJobId, componentDefinitionEnvoy, xmlName, outputPath, _cancellationTokenSource, progressToken);
        }

        private bool RegisterChildJobIfNecessary(ExtendedQualifiedName extendedQualifiedNameOfCurrentTaskId)
        {
            bool containedItem = false;
            int total;
            lock (_lock)
            {
                if (!_extendedQualifiedNamesOfChildJobs.Contains(extendedQualifiedNameOfCurrentTaskId))
                {
                    // Despite its name, this flag is true only when the item was newly added.
                    containedItem = true;
                    _extendedQualifiedNamesOfChildJobs.Add(extendedQualifiedNameOfCurrentTaskId);
                }
                total = _extendedQualifiedNamesOfChildJobs.Count;
            }
            // Set even when the item was already registered; only changed values raise events.
            HasChild = true;
            TotalChildJobs = total;
            return containedItem;
        }

        protected void MarkChildJobOnRootJobFinishedIfNecessary(ExtendedQualifiedName extendedQualifiedName)
        {
            GetRootJob()?.MarkChildJobFinishedIfNecessary(extendedQualifiedName);
        }

        private void MarkChildJobFinishedIfNecessary(ExtendedQualifiedName extendedQualifiedNameOfCurrentTaskId)
        {
            int total;
            lock (_lock)
            {
                if (!_extendedQualifiedNamesOfFinishedChildJobs.Contains(extendedQualifiedNameOfCurrentTaskId))
                {
                    _extendedQualifiedNamesOfFinishedChildJobs.Add(extendedQualifiedNameOfCurrentTaskId);
                }
                total = _extendedQualifiedNamesOfFinishedChildJobs.Count;
            }
            TotalFinishedChildJobs = total;
        }

        private BuildQueueJobBase GetRootJob()
        {
            if (BuildQueueJobId.IsRootJob(BuildQueueJobId))
            {
                return this;
            }
            var jobCollection = _project.Host.GetSharedExportedValue<IJobCollection>();
            // Looks up the root in the shared job collection by RootBuildId; returns null if it
            // has been removed.
            return (BuildQueueJobBase)jobCollection.FirstOrDefault(job => BuildQueueJobId.IsRootJob(job.BuildQueueJobId) && job.BuildQueueJobId.RootBuildId == BuildQueueJobId.RootBuildId);
        }
        #endregion // ProgressToken
    }
}
