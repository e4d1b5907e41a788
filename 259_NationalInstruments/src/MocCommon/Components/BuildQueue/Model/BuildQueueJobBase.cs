using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Please do not derive from this class. Instead derive from the DerivableBuildQueueJobBase class for legally perfect and healthy code.
    /// </summary>
    /// <threadsafety>This API supports the product infrastructure and is not intended to be used directly from your code.</threadsafety>
    public abstract class BuildQueueJobBase : IBuildQueueJob, INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the <see cref="Name"/> property
        /// </summary>
        public const string NamePropertyName = "Name";

        /// <summary>
        /// Name of the <see cref="OutputPath"/> property
        /// </summary>
        public const string OutputPathPropertyName = "OutputPath";

        /// <summary>
        /// Name of the <see cref="BuildName"/> property
        /// </summary>
        public const string BuildNamePropertyName = "BuildName";

        /// <summary>
        /// Name of the <see cref="State"/> property
        /// </summary>
        public const string StatePropertyName = "State";

        /// <summary>
        /// Name of the <see cref="Status"/> property
        /// </summary>
        public const string StatusPropertyName = "Status";

        /// <summary>
        /// Name of the <see cref="LastTotalTime"/> property
        /// </summary>
        public const string LastTotalTimePropertyName = "LastTotalTime";

        /// <summary>
        /// Name of the <see cref="HasChild"/> property
        /// </summary>
        public const string HasChildPropertyName = "HasChild";

        /// <summary>
        /// Name of the qualified name property
        /// </summary>
        public const string QualifiedNamePropertyName = "QualifiedName";

        /// <summary>
        /// Name of the expand/collapse icon property
        /// </summary>
        public const string ExpandCollapseIconPropertyName = "ExpandCollapseIcon";

        /// <summary>
        /// Name of the show expand/collapse icon property
        /// </summary>
        public const string ShowExpandCollapseIconPropertyName = "ShowExpandCollapseIcon";

        private readonly IList<string> _buildSteps;
        private readonly IList<string> _localizedBuildSteps;
        private readonly CancellationTokenSource<CompileCancellationToken> _cancellationTokenSource;
        private ProgressToken _progressToken;
        private readonly ProgressToken _observedProgressToken;
        private readonly ExtendedQualifiedName _extendedQualifiedName;
        private readonly Project _project;
        /// <summary>
        /// Child names are recorded on the root job only: both RegisterChildJobIfNecessary and
        /// MarkChildJobFinishedIfNecessary are reached through GetRootJob. Being sets, they count a
        /// component once, however many times it appears in the dependency graph.
        /// </summary>
        private readonly HashSet<QualifiedName> _extendedQualifiedNamesOfChildJobs;
        private readonly HashSet<QualifiedName> _extendedQualifiedNamesOfFinishedChildJobs;
        private bool _isStale;
        private string _name;
        private string _outputPath;
        private int _totalFinishedChildJobs;
        private int _totalChildJobs;
        private bool _hasChildJobs;
        private string _buildName;
        private readonly BuildQueueJobId _buildQueueJobId;
        private JobState _state;
        private readonly object _lock = new object();
        private TimeSpan _lastTotalTime = new TimeSpan(0L);
        private int _currentStepIndex;
        private bool _shouldOpenErrorPane;
        /// <summary>
        /// Held weakly so the job does not keep the envoy alive. AssociatedEnvoy returns null once
        /// the envoy has been collected.
        /// </summary>
        private readonly WeakReference _associatedEnvoy;

        /// <summary>
        /// Default build steps
        /// </summary>
        /// <include file='doc\ExecutableBuildQueueJobBase.doc.xml' path='//member[@name="F:NationalInstruments.Moc.Components.Compiler.ExecutableBuildQueueJobBase.DefaultBuildSteps"]/*' />
        public static readonly Collection<string> DefaultBuildSteps = new Collection<string>
        {
            string.Concat (BuildStageConstants.BuildStagePrefix, BuildStageConstants.GeneralBuildingStageName)
        };

        /// <summary>
        /// Default build steps
        /// </summary>
        /// <include file='doc\ExecutableBuildQueueJobBase.doc.xml' path='//member[@name="F:NationalInstruments.Moc.Components.Compiler.ExecutableBuildQueueJobBase.DefaultLocalizedBuildSteps"]/*' />
        public static readonly Collection<string> DefaultLocalizedBuildSteps = new Collection<string>
        {
            BuildQueueStrings.Step_Building
        };

        /// <summary>
        /// An abstract type to denote what type of job this is.
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.JobTypeIdentifier"]/*' />
        public abstract string JobTypeIdentifier { get; }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="E:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.PropertyChanged"]/*' />
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Initializes a new instance <see cref="BuildQueueJobBase"/>.
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="M:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.#ctor(NationalInstruments.Moc.Components.Compiler.BuildQueueJobId,System.String,NationalInstruments.ComponentEditor.SourceModel.Envoys.Envoy,System.String,NationalInstruments.Compiler.CancellationTokenSource{NationalInstruments.Compiler.CompileCancellationToken},NationalInstruments.Compiler.ProgressToken,System.String)"]/*' />
        protected BuildQueueJobBase (BuildQueueJobId buildQueueJobId, string outputFilePath, Envoy envoy, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken? progressToken, string outputType) :
            this (buildQueueJobId, outputFilePath, buildName, envoy, cancellationTokenSource, progressToken, outputType)
        {
            // The chained constructor runs first and skips the envoy fields when envoy is null, so
            // this check is what rejects a null envoy.
            Verifier.VerifyArgumentIsNotNull (envoy, "envoy");
            _hasChildJobs = false;
            _shouldOpenErrorPane = false;
            _associatedEnvoy = new WeakReference (envoy);
        }

        /// <summary>
        /// Initializes a new instance <see cref="BuildQueueJobBase"/>.
        /// </summary>
        protected BuildQueueJobBase (BuildQueueJobId buildQueueJobId, bool hasChild, string outputFilePath, Envoy envoy, string buildName, JobState jobState, TimeSpan lastTotalTime, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken? progressToken, string outputType) :
            this (buildQueueJobId, outputFilePath, buildName, envoy, cancellationTokenSource, progressToken, outputType)
        {
            // Restored jobs take their state, last time and child flag from saved data, replacing
            // the NotStarted defaults set by the chained constructor.
            _state = jobState;
            _lastTotalTime = lastTotalTime;
            _hasChildJobs = hasChild;
            _associatedEnvoy = new WeakReference (envoy);
        }

        /// <summary>
        /// Initializes a new instance <see cref="BuildQueueJobBase"/> for a job read back from the project's job list:
        /// its state, times, child flag, staleness and the envoy its failure points at are the saved ones.
        /// </summary>
        protected BuildQueueJobBase (ParsedJobElement parsedJob, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken? progressToken, string outputType) :
            this (parsedJob.BuildQueueJobId, parsedJob.HasChild, parsedJob.OutputPath, envoy, parsedJob.BuildName, parsedJob.State, parsedJob.TotalTime, cancellationTokenSource, progressToken, outputType)
        {
            StartTime = parsedJob.StartTime;
            _isStale = parsedJob.IsStale;
            if (!parsedJob.QualifiedNameForHintEnvoy.IsEmpty && _project != null)
            {
                using (_project.AcquireModelReadLock())
                {
                    HintEnvoy = _project.Resolve(parsedJob.QualifiedNameForHintEnvoy).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Shared initialisation. With a null envoy, _extendedQualifiedName keeps its default and
        /// _project stays null.
        /// </summary>
        private BuildQueueJobBase (BuildQueueJobId buildQueueJobId, string outputFilePath, string buildName, Envoy? envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken? progressToken, string outputTypeName)
        {
            if (envoy != null)
            {
                _extendedQualifiedName = envoy.CreateExtendedQualifiedName();
                _project = envoy.Project;
            }

            _buildQueueJobId = buildQueueJobId;
            _outputPath = outputFilePath;
            // The job name is the file-name part of the output path, e.g. "C:\out\app.exe" gives
            // "app.exe".
            _name = LongPath.GetFileName(outputFilePath);
            _buildName = buildName;
            _state = JobState.NotStarted;
            _extendedQualifiedNamesOfChildJobs = new HashSet<QualifiedName>();
            _extendedQualifiedNamesOfFinishedChildJobs = new HashSet<QualifiedName>();
            OutputTypeName = outputTypeName;
            // Timing is measured from construction, not from the first progress event. Both
            // TotalTime and LastTotalTime subtract this value.
            StartTime = DateTime.Now;
            // These are shared static lists. CurrentStepIndex indexes both, so they must hold the
            // same steps in the same order.
            _buildSteps = DefaultBuildSteps;
            _localizedBuildSteps = DefaultLocalizedBuildSteps;
            _currentStepIndex = 0;
            _totalFinishedChildJobs = 0;
            _totalChildJobs = 0;
            _shouldOpenErrorPane = false;
            _cancellationTokenSource = cancellationTokenSource;
            _progressToken = progressToken;
            _observedProgressToken = progressToken;
            if (_observedProgressToken != null)
            {
                // The subscription is removed in MarkFinishOrCancel once the job reaches a final
                // state.
                _observedProgressToken.Progressed += HandleProgressed;
            }
        }

        #region Properties

        /// <summary>
        /// Last total time for a job since its started
        /// </summary>
        /// <remarks><see cref="TotalTime"/> calculates the elapsed time at every call and is unaware of external work being done. So use this property when you need to know how long a job has taken since its start.</remarks>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.LastTotalTime"]/*' />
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

        /// <summary>
        /// Object that provides progress notification to interested clients during execution of job.
        /// </summary>
        /// <include file='doc\ExecutableBuildQueueJob.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.ProgressToken"]/*' />
        public ProgressToken? ProgressToken
        {
            get
            {
                lock (_lock)
                {
                    return _progressToken;
                }
            }
            // The token canceled with the job; the job keeps following the events of the token it was made with.
            protected set
            {
                lock (_lock)
                {
                    _progressToken = value;
                }
            }
        }

        /// <summary>
        /// Gets the envoy a failed build points at (the one holding its errors), or null.
        /// </summary>
        public Envoy? HintEnvoy { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether a later job for the same output has taken this job's place.
        /// </summary>
        public bool IsStale
        {
            get
            {
                lock (_lock)
                {
                    return _isStale;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this job is the root of its build (not a job for a dependency).
        /// </summary>
        protected bool IsRootJob => BuildQueueJobId.IsRootJob(BuildQueueJobId);

        /// <summary>
        /// Gets the root job of this job's build: itself, or the root job in the job collection with the same root build id.
        /// </summary>
        internal BuildQueueJobBase? RootJob => GetRootJob();

        /// <summary>
        /// Get the qualified name for the encapsulated component for this job.
        /// </summary>
        internal QualifiedName QualifiedName => _extendedQualifiedName.Name;

        /// <summary>
        /// Output type name for this job. Needed to ge the correct string from Resources to display in UI.
        /// </summary>
        public string OutputTypeName { get; }

        /// <summary>
        /// Job output path
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.OutputPath"]/*' />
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
        /// Id <see cref="BuildQueueJobId"/> of job
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.BuildQueueJobId"]/*' />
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
        /// Job name
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.Name"]/*' />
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
                var shouldRaisePropertyChanged = false;

                lock (_lock)
                {
                    if (value != _name)
                    {
                        _name = value;
                        // Renaming keeps the directory and replaces only the file name:
                        // "C:\out\a.exe" renamed to "b.exe" gives "C:\out\b.exe".
                        _outputPath = LongPath.Combine(LongPath.GetDirectoryName(_outputPath), _name);
                        shouldRaisePropertyChanged = true;
                    }
                }

                // Raised after leaving the lock, so handlers never run while this job's lock is
                // held.
                if (shouldRaisePropertyChanged)
                {
                    OnPropertyChanged(NamePropertyName);
                }
            }
        }

        /// <summary>
        /// Build name for Build Specifications
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.BuildName"]/*' />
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
                var shouldRaisePropertyChanged = false;

                lock (_lock)
                {
                    if (value != _buildName)
                    {
                        _buildName = value;
                        shouldRaisePropertyChanged = true;
                    }
                }

                if (shouldRaisePropertyChanged)
                {
                    OnPropertyChanged(BuildNamePropertyName);
                }
            }
        }

        /// <summary>
        /// State of job
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.State"]/*' />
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
                var shouldRaisePropertyChanged = false;

                lock (_lock)
                {
                    if (value != _state)
                    {
                        _state = value;
                        shouldRaisePropertyChanged = true;
                    }
                }

                // Status is computed from State, so listeners of both names are told.
                if (shouldRaisePropertyChanged)
                {
                    OnPropertyChanged(StatePropertyName);
                    OnPropertyChanged(StatusPropertyName);
                }
            }
        }

        /// <summary>
        /// Status of job
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.Status"]/*' />
        public string Status
        {
            get
            {
                lock (_lock)
                {
                    // The nested property reads below take _lock again. Monitor locks are
                    // re-entrant on the same thread, so this does not block.
                    var jobRunningFormat = BuildQueueStrings.JobStateInProgressFormat;
                    if (State == JobState.InProgress)
                    {
                        // Always display the current action, so everyone can see when something is going slow
                        if (TotalChildJobs == TotalFinishedChildJobs)
                        {
                            // i.e. all the children jobs or if there are none, the root job have finished and there is now no way for any other job to be created
                            return CurrentActionDisplayName;
                        }

                        // Only the root job shows dependency counts, and the current job counts as
                        // one. With 3 children and 1 finished, it shows "(2 of 3)".
                        if (BuildQueueJobId.IsRootJob(BuildQueueJobId))
                        {
                            if (TotalChildJobs == 1)
                            {
                                return string.Format(
                                    CultureInfo.CurrentCulture,
                                    jobRunningFormat,
                                    BuildQueueStrings.JobStateBuildingDependency,
                                    1,
                                    1); // display in the format "Building Dependency (%d of %d)" where %d is printed as 1 of 1 for singular
                            }

                            // display in the format "Building Dependencies (%d of %d)" where %d's plural values are correctly calculated for display
                            // just add 1 to total finished child jobs, because this job is currently executing and has not finished yet
                            return string.Format(
                                CultureInfo.CurrentCulture,
                                jobRunningFormat,
                                BuildQueueStrings.JobStateBuildingDependencies,
                                TotalFinishedChildJobs + 1,
                                TotalChildJobs);
                        }

                        // not root job and no child jobs yet, so this job must currently be executing. Just tell the user to wait.
                        return BuildQueueStrings.JobStateWaiting;
                    }

                    // Builds a resource key such as "JobStateSuccess". If no resource matches, an
                    // empty string is shown.
                    var key = string.Concat("JobState", State);
                    return BuildQueueStrings.ResourceManager.GetString(key, CultureInfo.CurrentUICulture) ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Start time of the job on the local time
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.StartTime"]/*' />
        public DateTime StartTime { get; }

        /// <summary>
        /// Total time for a job
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.TotalTime"]/*' />
        public TimeSpan TotalTime
        {
            get
            {
                TimeSpan lastTotalTimeCopy;
                // The stored time is copied under the lock. State is read afterwards with its own
                // lock.
                lock (_lock)
                {
                    lastTotalTimeCopy = _lastTotalTime;
                }

                //If job is in progress, get the current time
                if (State == JobState.InProgress)
                {
                    // While running, the elapsed time is computed live. After a final state, the
                    // value frozen by MarkFinishOrCancel is returned.
                    return DateTime.Now - StartTime;
                }

                return lastTotalTimeCopy;
            }
        }

        /// <summary>
        /// Gets the total number of build steps.
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.TotalSteps"]/*' />
        public int TotalSteps => _buildSteps.Count;

        /// <summary>
        /// Get or set the total finished child jobs.
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.TotalFinishedChildJobs"]/*' />
        public int TotalFinishedChildJobs
        {
            get
            {
                lock (_lock)
                {
                    return _totalFinishedChildJobs;
                }
            }

            // Only Status depends on this count, so only Status is announced.
            set
            {
                var shouldRaisePropertyChanged = false;

                lock (_lock)
                {
                    if (value != _totalFinishedChildJobs)
                    {
                        _totalFinishedChildJobs = value;
                        shouldRaisePropertyChanged = true;
                    }
                }

                if (shouldRaisePropertyChanged)
                {
                    OnPropertyChanged(StatusPropertyName);
                }
            }
        }

        /// <summary>
        /// Get or set the total child jobs.
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.TotalChildJobs"]/*' />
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
                var shouldRaisePropertyChanged = false;

                lock (_lock)
                {
                    if (value != _totalChildJobs)
                    {
                        _totalChildJobs = value;
                        shouldRaisePropertyChanged = true;
                    }
                }

                if (shouldRaisePropertyChanged)
                {
                    OnPropertyChanged(StatusPropertyName);
                }
            }
        }

        /// <summary>
        /// Returns true if the child job list has at least one job
        /// </summary>
        public bool HasChild
        {
            get
            {
                lock (_lock)
                {
                    return _hasChildJobs;
                }
            }
            // Set only by RegisterChildJobIfNecessary. The tree's expand/collapse bindings rely on
            // the three notifications below.
            private set
            {
                var shouldRaisePropertyChanged = false;

                lock (_lock)
                {
                    if (value != _hasChildJobs)
                    {
                        _hasChildJobs = value;
                        shouldRaisePropertyChanged = true;
                    }
                }

                if (shouldRaisePropertyChanged)
                {
                    OnPropertyChanged(ExpandCollapseIconPropertyName);
                    OnPropertyChanged(ShowExpandCollapseIconPropertyName);
                    OnPropertyChanged(HasChildPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the index of the current step in the build steps.
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.CurrentStepIndex"]/*' />
        public int CurrentStepIndex
        {
            get
            {
                return _currentStepIndex;
            }
            // Index into both step lists. Setting it refreshes Status, which shows the step name
            // once all children are done.
            set
            {
                var shouldRaisePropertyChanged = false;

                lock (_lock)
                {
                    if (value != _currentStepIndex)
                    {
                        _currentStepIndex = value;
                        shouldRaisePropertyChanged = true;
                    }
                }

                if (shouldRaisePropertyChanged)
                {
                    OnPropertyChanged(StatusPropertyName);
                }
            }
        }

        /// <summary>
        /// The current action name using the localized text if available
        /// </summary>
        public string CurrentActionDisplayName => _localizedBuildSteps[CurrentStepIndex];

        /// <summary>
        /// Indicates whether the error pane should be opened or not when a job errors.
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="P:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.ShouldOpenErrorPane"]/*' />
        public bool ShouldOpenErrorPane
        {
            get
            {
                lock (_lock)
                {
                    return _shouldOpenErrorPane;
                }
            }
            // No change notification is raised; readers poll this flag.
            set
            {
                lock (_lock)
                {
                    _shouldOpenErrorPane = value;
                }
            }
        }

        /// <summary>
        /// Gets the envoy associated with this job if its still live otherwise returns null.
        /// </summary>
        public Envoy? AssociatedEnvoy => _associatedEnvoy?.Target as Envoy;

        #endregion

        #region Methods

        /// <summary>
        /// Restart the job from the beginning.
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="M:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.Restart"]/*' />
        public void Restart ()
        {
        }

        /// <summary>
        /// Cancel the job.
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="M:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.Cancel"]/*' />
        public void Cancel ()
        {
            // Child jobs created here share this source, so cancelling any job in the tree cancels
            // the same source. Without a source, nothing happens, including the progress token.
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _progressToken?.MarkCanceled();
            }
        }

        /// <summary>
        /// This is called when the user disconnects from a device. 
        /// If the job is InProgress, we process it as if the user clicked cancel.
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="M:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.Disconnect"]/*' />
        public void Disconnect ()
        {
            // Only running jobs are cancelled; finished or not-started jobs are left as they are.
            if (State == JobState.InProgress)
            {
                Cancel();
            }
        }

        /// <summary>
        /// This is called when the user removes a job from the job list
        /// </summary>
        /// <include file='doc\BuildQueueJobBase.doc.xml' path='//member[@name="M:NationalInstruments.Moc.Components.Compiler.BuildQueueJobBase.OnRemove(NationalInstruments.Moc.Components.Compiler.JobRemoveReason)"]/*' />
        public void OnRemove (JobRemoveReason reason)
        {
        }

        /// <summary>
        /// This is called when the user disconnects from a device: a running job is canceled.
        /// </summary>
        /// <returns>The finished disconnect.</returns>
        public Task DisconnectAsync ()
        {
            Disconnect();
            return Task.FromResult(true);
        }

        /// <summary>
        /// Marks the job stale: a later job for the same output has taken its place.
        /// </summary>
        public void SetStale ()
        {
            lock (_lock)
            {
                if (_isStale)
                {
                    return;
                }
                _isStale = true;
            }
            OnPropertyChanged(nameof(IsStale));
        }

        /// <summary>
        /// Invoked whenever the effective value of any property is modified.
        /// </summary>
        protected virtual void OnPropertyChanged (string propertyName)
        {
            // The null-conditional reads the delegate once, so an unsubscribe between the check
            // and the call cannot cause a null call.
            PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (propertyName));
        }

        /// <summary>
        /// Handles progress item start and stop events
        /// </summary>
        /// <param name="sender">object that sent event</param>
        /// <param name="eventArgs">arguments for event</param>
        void HandleProgressed (object? sender, EventArgs eventArgs)
        {
            // Events with any other argument type are ignored.
            if (!(eventArgs is ProgressTokenEventArgs progressTokenEventArgs))
            {
                return;
            }

            var currentTaskId = progressTokenEventArgs.TaskId;
            var originatingProgressToken = progressTokenEventArgs.OriginatingProgressToken ?? _observedProgressToken;
            switch (progressTokenEventArgs.ProgressType)
            {
                case ProgressType.TaskStarted:
                    HandleTaskStartedEvent(currentTaskId, originatingProgressToken);
                    break;
                case ProgressType.TaskFinished:
                    HandleTaskFinishedEvent(currentTaskId, originatingProgressToken);
                    break;
                case ProgressType.AllFinished:
                    HandleAllFinishedEvent();
                    break;
                // A Canceled event finalises this job as Canceled. This is a no-op if it already
                // reached a final state.
                case ProgressType.Canceled:
                    MarkFinishOrCancel(true);
                    break;
            }
        }

        private void HandleTaskStartedEvent(ProgressTaskId currentTaskId, ProgressToken originatingProgressToken)
        {
            // If this is the very first event in the whole compile
            if (State == JobState.NotStarted)
            {
                State = JobState.InProgress;
            }

            UpdateObservedProgressToken(currentTaskId, originatingProgressToken);

            if (IsProgressTaskForCurrentJob(currentTaskId))
            {
                // No need to do anything more if the task isn't one of this job's build stages.
                if (IsBuildStageEvent(currentTaskId))
                {
                    UpdateJobProgress(currentTaskId);
                }
            }
            else if (RequiresLoadBeforeProgressedNotifications(currentTaskId))
            {
                SpawnChildJob(currentTaskId, originatingProgressToken);
            }
        }

        /// <summary>
        /// This is called when one of this job's build stages starts: the current step becomes that stage.
        /// </summary>
        /// <param name="progressTaskId">The stage's task.</param>
        protected virtual void UpdateJobProgress(ProgressTaskId progressTaskId)
        {
            // The step is found by its unlocalized description. The same index then selects
            // the localized display text.
            CurrentStepIndex = _buildSteps.IndexOf(progressTaskId.TaskDescription);
        }

        /// <summary>
        /// This is called for each task that starts, with the token that reported it.
        /// </summary>
        /// <param name="taskId">The task.</param>
        /// <param name="progressToken">The token the task started on.</param>
        protected virtual void UpdateObservedProgressToken(ProgressTaskId taskId, ProgressToken progressToken)
        {
        }

        /// <summary>
        /// Whether a task for another definition than this job's is one this job makes a child job for (its definition is
        /// resolved and loaded to make it); by default none is.
        /// </summary>
        /// <param name="taskId">The task.</param>
        /// <returns>True when the task's definition gets a child job.</returns>
        protected virtual bool RequiresLoadBeforeProgressedNotifications(ProgressTaskId taskId)
        {
            return false;
        }

        /// <summary>
        /// Spawn a build job for the definition a started task builds.
        /// </summary>
        /// <param name="taskId">The started task.</param>
        /// <param name="progressToken">The token the task started on; the child job follows it.</param>
        protected virtual void SpawnChildJob(ProgressTaskId taskId, ProgressToken progressToken)
        {
        }

        /// <summary>
        /// This is called when a task is completed.
        /// </summary>
        /// <param name="taskId">The finished task.</param>
        /// <param name="originatingProgressToken">The token the task finished on.</param>
        protected virtual void HandleTaskFinishedEvent(ProgressTaskId taskId, ProgressToken originatingProgressToken)
        {
        }

        /// <summary>
        /// This is called when the build fails, with the envoy holding its errors, before the job is marked failed.
        /// </summary>
        /// <param name="hintEnvoy">The envoy the failure points at.</param>
        protected virtual void HandleOverallBuildFailure(Envoy hintEnvoy)
        {
        }

        /// <summary>
        /// Returns if a task builds this job's own definition.
        /// </summary>
        /// <param name="taskId">task of interest</param>
        /// <returns>true if the task is for this job's definition</returns>
        protected bool IsProgressTaskForCurrentJob(ProgressTaskId taskId)
        {
            return taskId.CompilableDefinitionNameForTaskItem.SourceName == _extendedQualifiedName.Name;
        }

        /// <summary>
        /// Makes the job of a dependency this job's build builds, unless the root job already has one for it.
        /// </summary>
        /// <param name="creationInfo">The child job's envoy, type, id, output path and token.</param>
        /// <returns>The new job, or null when one is already registered for that definition.</returns>
        internal IBuildQueueJob? CreateNewChildJobIfNotExisting(ChildBuildQueueJobCreationInfo creationInfo)
        {
            var childName = creationInfo.BuiltEnvoy.CreateExtendedQualifiedName().Name;

            // Registration happens on the root, so dependencies of children are counted under
            // the root too. Only the first registration for a name returns true, so shared or
            // cyclic dependencies make one job. A missing root makes none.
            if (GetRootJob()?.RegisterChildJobIfNecessary(childName) != true)
            {
                return null;
            }

            // The new job is created through the shared job collection and reuses this job's
            // cancellation source.
            return _project.Host.GetSharedExportedValue<IJobCollection>().CreateNewJob(creationInfo.JobID, creationInfo.BuiltEnvoy,
                creationInfo.JobTypeIdentifier, creationInfo.OutputFilePath, _cancellationTokenSource, creationInfo.ObservedProgressToken);
        }

        /// <summary>
        /// Reports to the root job that the job of a dependency finished.
        /// </summary>
        /// <param name="targetName">The dependency's definition.</param>
        protected void ReportCompletionOfChildJob(CompilableDefinitionName targetName)
        {
            GetRootJob()?.MarkChildJobFinishedIfNecessary(targetName.SourceName);
        }

        /// <summary>
        /// This is called when the whole build finished: the job is marked finished.
        /// </summary>
        protected virtual void HandleAllFinishedEvent()
        {
            // A child reports its completion to the root before finalising itself, so the root's
            // "(n of m)" count advances.
            if (!BuildQueueJobId.IsRootJob (BuildQueueJobId))
            {
                MarkChildJobOnRootJobFinishedIfNecessary(_extendedQualifiedName);
            }

            //Note that this is a noop if the job has been marked as completed before
            MarkFinishOrCancel(false);
        }

        /// <summary>
        /// Returns if this is an extended qualified name for a component
        /// </summary>
        /// <param name="extendedQualifiedName">extended qualified name of interest</param>
        /// <returns>true if name is for a component</returns>
        protected static bool IsExtendedQualifiedNameForComponent(ExtendedQualifiedName extendedQualifiedName)
        {
            // A component is any name whose last segment has the ".gcomp" extension. string.Equals
            // is ordinal here, so "Lib.gcomp" matches and "Lib.GCOMP" does not.
            return LongPath.GetExtension(extendedQualifiedName.Name.Last).Equals(".gcomp");
        }

        /// <summary>
        /// Returns if this is a progress event for this job's component
        /// </summary>
        /// <param name="extendedQualifiedName">extended qualified name of interest</param>
        /// <returns>true if event is for this job's component</returns>
        protected bool IsEventForOriginalItem(ExtendedQualifiedName extendedQualifiedName)
        {
            return _extendedQualifiedName == extendedQualifiedName;
        }

        /// <summary>
        /// Returns if this is a build stage progress event
        /// </summary>
        /// <param name="currentTaskId">task id of interest</param>
        /// <returns>true if event is for a build stage</returns>
        protected static bool IsBuildStageEvent(ProgressTaskId currentTaskId)
        {
            // Ordinal prefix test, so step descriptions must begin with the exact prefix
            // characters.
            return currentTaskId.TaskDescription.StartsWith(BuildStageConstants.BuildStagePrefix, StringComparison.Ordinal);
        }

        /// <summary>
        /// This returns the output file path for the child job spawned by a build queue job
        /// </summary>
        /// <param name="componentConfiguration"><see cref="ComponentConfiguration"/> of component to find path for</param>
        /// <param name="buildableComponentSubtype"><see cref="IBuildableComponentSubtype"/> of component that currently registered component file</param>
        /// <returns>String containing output file path</returns>
        protected virtual string GetOutputPathForChildJob(ComponentConfiguration componentConfiguration, IBuildableComponentSubtype buildableComponentSubtype)
        {
            //By default, we use the parent's output directory
            return ComponentTargetCompileFileHelpers.GetOutputFilePathForChildComponent(componentConfiguration, buildableComponentSubtype, OutputPath);
        }

        /// <summary>
        /// Mark job timings if it finishes or is canceled
        /// </summary>
        /// <param name="isCanceled">True if job is to be marked as canceled. False if it is finished</param>
        protected void MarkFinishOrCancel(bool isCanceled)
        {
            // Canceled, Success and Failed are final. A later Cancelled or AllFinished event
            // cannot overwrite them or reset the time.
            var currentJobState = State;
            if (currentJobState == JobState.Canceled || currentJobState == JobState.Success || currentJobState == JobState.Failed )
            {
                //Job has already been cancelled or finished. No need to mark it again.
                return;
            }

            // Set before State so that State handlers, which also serialize LastTotalTime, see the
            // final duration.
            LastTotalTime = DateTime.Now - StartTime;
            if (isCanceled)
            {
                State = JobState.Canceled;
            }
            else
            {
                var hasErrors = HasErrors ();
                if (hasErrors)
                {
                    HandleOverallBuildFailure(ResolveJobEnvoy());
                }
                State = hasErrors ? JobState.Failed : JobState.Success;
                // The error pane is requested only for failed builds and is cleared on success.
                ShouldOpenErrorPane = hasErrors;
            }

            // After this, later events on the shared token no longer reach this job.
            _observedProgressToken!.Progressed -= HandleProgressed;
        }

        private Envoy? ResolveJobEnvoy ()
        {
            // The job's name is resolved under the project read lock and the first match is used.
            using (_project.AcquireModelReadLock())
            {
                // We don't know which Envoy this job pertains to so we'll find the first Envoy we can. If the file type is source file then fine.
                return _project.Resolve(_extendedQualifiedName.Name).FirstOrDefault();
            }
        }

        /// <summary>
        /// Find out if associated Envoy has any error messages
        /// </summary>
        /// <returns>True in case of errors, False otherwise</returns>
        [SuppressMessage ("NationalInstruments.Analyzers", "NI1503", Justification = "It's technically a read-only query currently")]
        protected bool HasErrors ()
        {
            var envoy = ResolveJobEnvoy();

            // A component that no longer resolves is treated as failed.
            if (envoy == null)
            {
                return true;
            }

            using (envoy.AcquireModelReadLock())
            {
                // Only Error severity fails the job; warnings do not.
                return envoy.MessageScope.AllMessages.Any (messageInfo =>
                    messageInfo.Message.Severity == MessageSeverity.Error);
            }
        }

        /// <summary>
        ///   Creates a child build queue job.
        /// </summary>
        /// <remarks>
        ///   Typically, the child job is created by the <see cref="SpawnChildJobIfNecessary"/> method.
        /// </remarks>
        /// <param name="componentDefinitionEnvoy">The component definition envoy.</param>
        /// <param name="componentConfiguration">The component configuration envoy.</param>
        /// <param name="progressToken">The progress token.</param>
        [SuppressMessage ("NationalInstruments.Analyzers", "NI1503", Justification = "This is a compute-only method.")]
        private void CreateChildBuildQueueJob(
            Envoy componentDefinitionEnvoy,
            ComponentConfiguration componentConfiguration,
            ProgressToken progressToken)
        {
            string outputPath;
            BuildId buildId;
            string outputType;
            // All configuration reads happen under one read lock. The cast throws
            // InvalidCastException if the subtype is not buildable.
            using (componentConfiguration.AcquireModelReadLock())
            {
                var componentSubtype = componentConfiguration.ComponentSubtype;
                outputType = componentSubtype.XmlName;
                var buildableComponentSubtype = (IBuildableComponentSubtype)componentSubtype;
                outputPath = GetOutputPathForChildJob(componentConfiguration, buildableComponentSubtype);
                buildId = buildableComponentSubtype.CreateBuildId(componentConfiguration);
            }

            // The child carries this job's RootBuildId, so its own GetRootJob finds the same root
            // and its completions are counted there.
            var buildQueueJobId = buildId.CreateBuildQueueJobId(this.BuildQueueJobId.RootBuildId);
            // The new job is created through the shared job collection and reuses this job's
            // cancellation source.
            _project.Host.GetSharedExportedValue<IJobCollection>().CreateNewJob(buildQueueJobId, componentDefinitionEnvoy, outputType, outputPath, _cancellationTokenSource, progressToken);
        }

        /// <summary>
        /// Marks the originating build job as having child job if this isn't the originating build job itself
        /// </summary>
        /// <param name="extendedQualifiedNameOfCurrentTaskId">Extended qualified name of the component having the build job spawned</param>
        /// <remarks>This has to be done this way instead of on Caching events since the Caching events are sent before the build even for the originating build job</remarks>
        /// <returns>Returns true if child job is successfully registered</returns>
        private bool RegisterChildJobIfNecessary(QualifiedName extendedQualifiedNameOfCurrentTaskId)
        {
            var registeredChild = false;
            int totalChildJobs;
            lock (_lock)
            {
                if (!_extendedQualifiedNamesOfChildJobs.Contains(extendedQualifiedNameOfCurrentTaskId))
                {
                    registeredChild = true;
                    _extendedQualifiedNamesOfChildJobs.Add(extendedQualifiedNameOfCurrentTaskId);
                }

                // The count is taken under the lock and published afterwards, so notifications
                // fire outside it.
                totalChildJobs = _extendedQualifiedNamesOfChildJobs.Count ();
            }

            // HasChild becomes true even when the name was already registered.
            HasChild = true;
            TotalChildJobs = totalChildJobs;
            return registeredChild;
        }

        /// <summary>
        /// Marks the originating build job as having completed a child job building if this isn't the originating build job itself
        /// </summary>
        /// <param name="extendedQualifiedName">Extended qualified name of the component having the build job completed</param>
        protected void MarkChildJobOnRootJobFinishedIfNecessary(ExtendedQualifiedName extendedQualifiedName)
        {
            GetRootJob()?.MarkChildJobFinishedIfNecessary(extendedQualifiedName.Name);
        }

        /// <summary>
        /// Marks the originating build job as having completed a child job building
        /// </summary>
        /// <param name="extendedQualifiedNameOfCurrentTaskId">Extended qualified name of the component having the build job completed</param>
        private void MarkChildJobFinishedIfNecessary(QualifiedName extendedQualifiedNameOfCurrentTaskId)
        {
            int totalFinishedChildJobs;
            lock (_lock)
            {
                // A repeated finish for the same name leaves the count unchanged.
                if (!_extendedQualifiedNamesOfFinishedChildJobs.Contains(extendedQualifiedNameOfCurrentTaskId))
                {
                    _extendedQualifiedNamesOfFinishedChildJobs.Add(extendedQualifiedNameOfCurrentTaskId);
                }

                totalFinishedChildJobs = _extendedQualifiedNamesOfFinishedChildJobs.Count();
            }

            TotalFinishedChildJobs = totalFinishedChildJobs;
        }

        /// <summary>
        /// Gets the root build queue job if we are currently building one
        /// </summary>
        private BuildQueueJobBase? GetRootJob()
        {
            // A non-root job searches the shared collection for the root with the same
            // RootBuildId. It gets null if no such root is listed.
            return BuildQueueJobId.IsRootJob(BuildQueueJobId)
                ? this
                : (BuildQueueJobBase?)_project.Host.GetSharedExportedValue<IJobCollection>().FirstOrDefault(job => BuildQueueJobId.IsRootJob(job.BuildQueueJobId) && job.BuildQueueJobId.RootBuildId == BuildQueueJobId.RootBuildId);
        }

        #endregion
    }

    /// <summary>
    /// Helper class to serialize and un-serialize build queue job
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    /// <platforms>
    /// <include file="Platforms.xml" path='//platform[@name="All"]/*'/>
    /// </platforms>
    public static class BuildQueueJobBaseHelper
    {
        /// <summary>
        /// These tags equal the property-name constants (BuildName, State, HasChild).
        /// HandleSerializedContentChange relies on that to switch on property names.
        /// </summary>
        private const string OutputPathTag = "OutputPath";
        private const string BuildNameTag = "BuildName";
        private const string StateTag = "State";
        private const string LastTotalTimeTag = "LastTotalTime";
        private const string HasChildTag = "HasChild";
        private const string QualifiedNameTag = "QualifiedName";
        private const string IsStaleTag = "IsStale";
        private const string StartTimeTag = "StartTime";
        private const string HintEnvoyQualifiedNameTag = "HintEnvoyQualifiedName";

        /// <summary>
        /// Serialize job
        /// </summary>
        /// <param name="job">Job to serialize</param>
        /// <param name="jobElement">Xml element to serialize data to</param>
        /// <param name="projectPath">Path of the associated project</param>
        public static void SerializeJob(this BuildQueueJobBase job, XElement jobElement, string projectPath)
        {
            // There are nodes that appear in multiple jobs (occurs during a cyclical dependency or if a component depends on multiple other components)
            // Instead of storing the qualified name of the envoy as the component id, store a unique job ID
            job.BuildQueueJobId.Serialize (jobElement);
            // Stored relative to the project. ParseJobElement combines it with the project
            // directory again.
            var outputPath = JobList.MakeRelativePath(projectPath, job.OutputPath);
            jobElement.Add(new XElement(OutputPathTag, outputPath));
            jobElement.Add(new XElement(BuildNameTag, job.BuildName));
            // Written as the enum member name, which Enum.Parse reads back.
            jobElement.Add(new XElement(StateTag, Enum.GetName(typeof(JobState), job.State)));
            // The custom format writes hours, minutes and seconds, with the days in front when there
            // are any; fractions are dropped: 1.02:03:04.5 is stored as "1.02:03:04".
            jobElement.Add(new XElement(LastTotalTimeTag, job.GetLastTotalTimeString()));
            // Invariant "True"/"False", read back by bool.Parse.
            jobElement.Add(new XElement(HasChildTag, job.HasChild.ToString(CultureInfo.InvariantCulture)));
            // The encoded form, read back by QualifiedName.TryParse.
            jobElement.Add(new XElement(QualifiedNameTag, job.QualifiedName.ToEncodedString()));
            // The round-trip form, read back by DateTime.Parse with RoundtripKind.
            jobElement.Add(new XElement(StartTimeTag, job.StartTime.ToString("o", CultureInfo.InvariantCulture)));
            jobElement.Add(new XElement(IsStaleTag, job.IsStale.ToString(CultureInfo.InvariantCulture)));
            jobElement.Add(new XElement(HintEnvoyQualifiedNameTag, job.HintEnvoy?.MakeAbsoluteQualifiedName().ToEncodedString() ?? string.Empty));
        }

        /// <summary>
        /// Update XML element with job changes
        /// </summary>
        /// <param name="job">Job that has changed</param>
        /// <param name="propertyName">Name of the property that has changed</param>
        /// <param name="jobElement">Element in XML to edit with changed job</param>
        public static void HandleSerializedContentChange(this BuildQueueJobBase? job, string propertyName, XElement jobElement)
        {
            if(job == null)
            {
                return;
            }

            // Other property names, such as Status or Name, leave the XML unchanged. OutputPath
            // and QualifiedName are written only by SerializeJob.
            switch (propertyName)
            {
                case BuildNameTag:
                    UpdateJobElement(jobElement, BuildNameTag, job.BuildName);
                    break;

                // A state change also rewrites the time, because MarkFinishOrCancel sets the final
                // time just before the state.
                case StateTag:
                    UpdateJobElement(jobElement, StateTag, Enum.GetName(typeof(JobState), job.State));
                    UpdateJobElement(jobElement, LastTotalTimeTag, job.GetLastTotalTimeString());
                    break;

                case HasChildTag:
                    UpdateJobElement(jobElement, HasChildTag, job.HasChild.ToString (CultureInfo.InvariantCulture));
                    break;

                case IsStaleTag:
                    UpdateJobElement(jobElement, IsStaleTag, job.IsStale.ToString(CultureInfo.InvariantCulture));
                    break;
            }
        }

        /// <summary>
        /// Parse the Job XML element into various serializable properties
        /// </summary>
        /// <param name="jobElement">Job Element to parse</param>
        /// <param name="projectDirectory">Directory of the project</param>
        /// <returns>A <see cref="ParsedJobElement"/> containing a parsing of the various properties that constitute this job element.</returns>
        public static ParsedJobElement ParseJobElement(XElement jobElement, string projectDirectory)
        {
            var buildQueueJobId = BuildQueueJobIdHelper.Deserialize (jobElement);
            // Every tag must be present. A missing element makes Value throw
            // NullReferenceException. Any unparsable text also throws and aborts the whole parse.
            var hasChild = bool.Parse(jobElement.Element(HasChildTag)!.Value);

            var outputPath = jobElement.Element(OutputPathTag)!.Value;
            var fullOutputPath = LongPath.Combine(projectDirectory, outputPath);

            var buildName = jobElement.Element(BuildNameTag)!.Value;
            // Enum.Parse is case-sensitive here and throws ArgumentException for an unknown name.
            var state = (JobState)Enum.Parse(typeof(JobState), jobElement.Element(StateTag)!.Value);
            // Reads the "hh:mm:ss" or "d.hh:mm:ss" form written by serialization, e.g. "02:03:04"
            // gives 2 h 3 min 4 s.
            var lastTotalTime = TimeSpan.Parse(jobElement.Element(LastTotalTimeTag)!.Value, CultureInfo.InvariantCulture);

            // This is a fix for CAR 562298
            if (!QualifiedName.TryParse(jobElement.Element(QualifiedNameTag)!.Value, out var qualifiedName))
            {
                // When the whole text does not parse, it is split on colons that are not escaped.
                // Each part is then parsed and joined in order.
                var splitList = StringUtilities.SplitOnUnescapedCharacter (':', jobElement.Element(QualifiedNameTag)!.Value);
                foreach (var element in splitList)
                {
                    var token = QualifiedName.Parse (element);
                    qualifiedName = QualifiedName.Join(qualifiedName, token);
                }
            }
            
            // The start time, staleness and hint envoy are written by the newer serialization only: a job list written
            // before them reads as started now, not stale, with no hint envoy.
            var startTime = DateTime.TryParse(jobElement.Element(StartTimeTag)?.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var savedStartTime)
                ? savedStartTime
                : DateTime.Now;
            var isStale = bool.TryParse(jobElement.Element(IsStaleTag)?.Value, out var savedIsStale) && savedIsStale;
            var hintEnvoyName = QualifiedName.TryParse(jobElement.Element(HintEnvoyQualifiedNameTag)?.Value ?? string.Empty, out var savedHintEnvoyName)
                ? savedHintEnvoyName
                : QualifiedName.Empty;

            return new ParsedJobElement(buildQueueJobId, isStale, hasChild, fullOutputPath, buildName, state, lastTotalTime, startTime, qualifiedName, hintEnvoyName);
        }

        /// <summary>
        /// Update an XML element
        /// </summary>
        /// <param name="job">job element to change</param>
        /// <param name="name">name of element to change</param>
        /// <param name="value">value to change to</param>
        private static void UpdateJobElement(XElement job, string name, string value)
        {
            // A missing element is left absent; this never adds one.
            var element = job.Element(name);
            if (element != null)
            {
                element.Value = value;
            }
        }

        /// <summary>
        /// Gets the last total time string
        /// </summary>
        private static string GetLastTotalTimeString(this BuildQueueJobBase job)
        {
            var format = job.LastTotalTime.Days != 0 ? @"d\.hh\:mm\:ss" : @"hh\:mm\:ss";
            return job.LastTotalTime.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
