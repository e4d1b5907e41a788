using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// View Model for the build jobs to be shown in the <see cref="IBuildQueue"/>.
    /// </summary>
    public class BuildQueueJobViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Ticks once a second so the duration column keeps counting until the job reaches a final
        /// state.
        /// </summary>
        private DispatcherTimer _timer;

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildQueueJobViewModel"/> class for a job of a type no view model
        /// factory knows: its output is not opened (opening the job opens its associated document).
        /// </summary>
        /// <param name="host">ICompositionHost instance.</param>
        /// <param name="job">Job for the viewModel.</param>
        public BuildQueueJobViewModel(ICompositionHost host, IBuildQueueJob job)
            : this(host, job, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildQueueJobViewModel"/> class.
        /// </summary>
        /// <param name="host">ICompositionHost instance.</param>
        /// <param name="job">Job for the viewModel.</param>
        /// <param name="openAllowed">Whether the job can be opened.</param>
        public BuildQueueJobViewModel(ICompositionHost host, IBuildQueueJob job, bool openAllowed)
        {
            Job = job;
            // The subscription keeps this view model alive as long as the job lives;
            // BatchCancelCommandHandler removes it before cancelling.
            Job.PropertyChanged += OnJobPropertyChanged;
            Host = host;
            // The timer starts in the constructor, which must therefore run on a thread with a
            // Dispatcher, normally the UI thread.
            SetDurationUpdateTimer();
            OpenAllowed = openAllowed;
            IsVisible = true;
            ShowChildren = true;
        }

        #region Properties

        /// <summary>
        /// <see cref="INotifyPropertyChanged.PropertyChanged"/>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the job associated with this view model.
        /// </summary>
        public IBuildQueueJob Job { get; }

        /// <summary>
        /// Gets the composition host.
        /// </summary>
        protected ICompositionHost Host { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Method to implement batch cancel on a collection of <see cref="BuildQueueJobViewModel"/>.
        /// </summary>
        /// <param name="jobs">Jobs to be cancelled.</param>
        /// <param name="host">ICompositionHost instance.</param>
        /// <param name="site">Shell-specific DocumentEditSite on which to cancel the jobs.</param>
        public static void BatchCancelCommandHandler(IList<BuildQueueJobViewModel> jobs, ICompositionHost host, DocumentEditSite site)
        {
            // An empty list returns before the document manager is resolved, so nothing is
            // cancelled or deleted.
            if (jobs.Count == 0)
            {
                return;
            }

            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            _ = documentManager.ActiveProject;
            List<string> outputPaths = new List<string>();
            foreach (var job in jobs)
            {
                // Unsubscribing first keeps the cancel's own property changes from reaching view
                // models that are being removed.
                job.Job.PropertyChanged -= job.OnJobPropertyChanged;
                job.Job.Cancel();
                job._timer.Stop();
                // Every cancelled job's output path is collected, so partial outputs are all
                // deleted together in one call afterwards.
                outputPaths.Add(job.Job.OutputPath);
            }

            if (outputPaths.Count != 0)
            {
                // Only paths are deleted, no envoys; the delete runs without being awaited, so
                // failures do not reach this caller.
                AsyncHelpers.IgnoreAwait(ProjectItemFileHelpers.DeleteAsync(System.Linq.Enumerable.Empty<Envoy>(), outputPaths, site));
            }
        }

        /// <summary>
        /// This method returns a string of time in hh:mm:ss format corresponding to the time interval passed to it.
        /// </summary>
        /// <param name="timeInterval">Timespan for which the display string is needed.</param>
        /// <returns>Timespan display string.</returns>
        public static string GetTimeSpanDisplayString(TimeSpan timeInterval)
        {
            // Negative intervals show as an empty cell instead of a signed time.
            if (timeInterval < TimeSpan.Zero)
            {
                return string.Empty;
            }

            // Hours use TotalHours, so they can pass 24: 1 day 2 h 3 min 4 s shows as "26:03:04".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}", (int)timeInterval.TotalHours, timeInterval.Minutes, timeInterval.Seconds);
        }
        #endregion

        #region Intermediate Properties

        /// <summary>
        /// Gets a value indicating whether the jobViewModel is a child job.
        /// </summary>
        public bool IsChild
        {
            get { return !BuildQueueJobId.IsRootJob(Job.BuildQueueJobId); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to make job view model visible in the build window.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show children.
        /// </summary>
        public bool ShowChildren { get; set; }

        /// <summary>
        /// Gets a value indicating whether to display the expand-collapse icon.
        /// </summary>
        public bool ShowExpandCollapseIcon
        {
            get { return !IsChild && Job.HasChild; }
        }
        #endregion

        #region Output Properties

        /// <summary>
        /// Gets the name of the job.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return LongPath.GetFileName(Job.OutputPath);
            }
        }

        /// <summary>
        /// Gets the build name associated with the job.
        /// </summary>
        public virtual string BuildName
        {
            get { return Job.BuildName; }
        }

        /// <summary>
        /// Gets the build type associated with the job.
        /// </summary>
        public virtual string BuildOutputType
        {
            get { return Job.OutputTypeName; }
        }

        /// <summary>
        /// Gets the state associated with the job.
        /// </summary>
        public virtual JobViewModelState State
        {
            get { return JobStateToJobViewModelState(); }
        }

        /// <summary>
        /// Gets the ExpandCollapse icon to be shown in the Build window.
        /// </summary>
        public virtual JobViewModelIcon ExpandCollapseIcon
        {
            get
            {
                return ShowChildren ? JobViewModelIcon.Expanded : JobViewModelIcon.Collapsed;
            }
        }

        /// <summary>
        /// Gets the status of the job.
        /// </summary>
        public string Status
        {
            get { return Job.Status; }
        }

        /// <summary>
        /// Gets the stringified duration of the build job.
        /// </summary>
        public virtual string Duration
        {
            // The Job != null check never fails here, since the constructor already dereferenced
            // Job.
            get { return Job != null ? GetTimeSpanDisplayString(Job.TotalTime) :  GetTimeSpanDisplayString(TimeSpan.Zero);  }
        }

        /// <summary>
        /// Gets the build server name associated with the build job.
        /// </summary>
        public virtual string Server
        {
            get { return "localhost"; }
        }

        /// <summary>
        /// Gets the name of the current build step.
        /// </summary>
        public virtual string CurrentActionDisplayName
        {
            get
            {
                return Job.CurrentActionDisplayName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the open command can be executed on the build job.
        /// Value will be true if the job can be opened.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public virtual bool OpenAllowed { get; }

        /// <summary>
        /// Gets a value indicating whether the retry command can be executed on the build job.
        /// Value will be true if the job can be retried.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public virtual bool RetryAllowed
        {
            get { return false; }
        }

        /// <summary>
        /// Run any cleanup necessary before removing this ViewModel from the display.
        /// </summary>
        public virtual void Cleanup()
        {
            return;
        }
        #endregion

        #region Intermediate Properties

        /// <summary>
        /// Gets a value indicating whether the job succeeded.
        /// </summary>
        public virtual bool Success
        {
            get { return Job.State == JobState.Success; }
        }

        /// <summary>
        /// Gets a value indicating whether the job failed.
        /// </summary>
        public virtual bool Failed
        {
            // Canceled counts as failed here, whereas State maps it to its own Canceled value.
            get { return Job.State == JobState.Failed || Job.State == JobState.Error || Job.State == JobState.Canceled; }
        }

        /// <summary>
        /// Gets the message to be shown when the job failed.
        /// </summary>
        public virtual string Message
        {
            get { return BuildQueueStrings.JobStateFailedToolTipMessage; }
        }

        /// <summary>
        /// Raised when the job reaches a final state (succeeded, failed or canceled).
        /// </summary>
        public event EventHandler JobCompleted;

        /// <summary>
        /// Gets whether the job is stale (its saved record no longer matches the project, so it can't be opened).
        /// </summary>
        public bool IsStale => Job.IsStale;

        /// <summary>
        /// Gets whether the job's row flashes when it completes: a top-level job's does, its child jobs' don't.
        /// </summary>
        public bool ShouldFlashJobItemOnComplete => !IsChild;

        /// <summary>
        /// Gets whether the build queue's tab header flashes when the job completes: for top-level jobs.
        /// </summary>
        public bool ShouldFlashTabHeaderOnComplete => !IsChild;

        /// <summary>
        /// Opens the job's document (its output, or the document its errors are in) as <see cref="TryOpenDocumentForJob"/>.
        /// </summary>
        /// <param name="site">The edit site.</param>
        /// <returns>True when the document couldn't be opened.</returns>
        public System.Threading.Tasks.Task<bool> TryOpenDocumentForJobAsync(DocumentEditSite site)
        {
            return System.Threading.Tasks.Task.FromResult(TryOpenDocumentForJob(site));
        }

        /// <summary>
        /// Tries to open the document associated with a <see cref="IBuildQueueJob"/>.
        /// </summary>
        /// <param name="site">Shell-specific DocumentEditSite on which to open the document.</param>
        /// <returns>Boolean indicating if the document can be opened.</returns>
        public virtual bool TryOpenDocumentForJob(DocumentEditSite site)
        {
            return TryOpenDocumentForJobCore(site, Job.AssociatedEnvoy);
        }

        /// <summary>
        /// Opens the output document in the designated editor.
        /// Called as a specialized case when the Success icon in the Status column is clicked.
        /// </summary>
        /// <returns>True if there were document opening problems, false otherwise.</returns>
        internal bool TryOpenOutputDocumentForJob()
        {
            // Returns true only when opening was allowed but no output envoy could be found or
            // added.
            bool docOpeningProblems = false;
            if (OpenAllowed)
            {
                var outputFileEnvoy = FindOrAddOutputFileEnvoy();
                if (outputFileEnvoy == null)
                {
                    docOpeningProblems = true;
                }
                else
                {
                    OpenDocument(outputFileEnvoy);
                }
            }

            return docOpeningProblems;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Converts <see cref="JobState"/> to <see cref="JobViewModelState"/>.
        /// </summary>
        /// <returns>Job state converted to JobViewModelState.</returns>
        protected JobViewModelState JobStateToJobViewModelState()
        {
            // Failed and Error both show as Error; every state not listed, including waiting ones,
            // shows as InProgress.
            JobState state = Job.State;
            JobViewModelState jobViewModelState;
            switch (state)
            {
                case JobState.Failed:
                case JobState.Error:
                    {
                        jobViewModelState = JobViewModelState.Error;
                        break;
                    }

                case JobState.Success:
                    {
                        jobViewModelState = JobViewModelState.Success;
                        break;
                    }

                case JobState.Canceled:
                    {
                        jobViewModelState = JobViewModelState.Canceled;
                        break;
                    }

                default:
                    {
                        jobViewModelState = JobViewModelState.InProgress;
                        break;
                    }
            }

            return jobViewModelState;
        }

        /// <summary>
        /// A handle for objects that need to update their display when a job property changes.
        /// E.g. an item view.  Should be called within the UI thread.  A job may be end up being
        /// notified of changes on the project error thread.  It needs to pass these notifications
        /// onto the UI thread.
        /// </summary>
        /// <param name="propertyName">Property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Overload that also provides access to the job's associated envoy. The associated envoy
        /// for jobs may come from differing sources, e.g. BuildQueueJob stores it's associated
        /// envoy internally and an ExecutionJob (RefreshActiveXLTIP) loads it in a completely
        /// different call.
        /// </summary>
        /// <param name="site">Shell-specific DocumentEditSite to be passed to TryOpenOutputDocumentForJob.</param>
        /// <param name="documentEnvoy">Envoy, the document associated with which is to be opened.</param>
        /// <returns>Boolean indicating if there were problems opening the document.</returns>
        protected bool TryOpenDocumentForJobCore(DocumentEditSite site, Envoy documentEnvoy)
        {
            bool docOpeningProblems = false;
            // When the job asks for the error pane, its envoy is opened with the message window
            // instead of the output file, even if OpenAllowed is true.
            bool showInErrorPane = Job.ShouldOpenErrorPane;
            if (OpenAllowed && !showInErrorPane)
            {
                docOpeningProblems = TryOpenOutputDocumentForJob();
            }
            else
            {
                OpenDocument(documentEnvoy);
                if (showInErrorPane)
                {
                    site.ShowToolWindow(StandardToolWindowIDs.MessageWindowID, true);
                }
            }

            return docOpeningProblems;
        }

        private void SetDurationUpdateTimer()
        {
            _timer = new DispatcherTimer
            {
                Interval = TimeSpan.FromSeconds(1)
            };

            _timer.Tick += OnTimerTick;
            _timer.Start();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(Duration));
        }

        private void OnJobPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Only a Status change can end the job's timing; after a final state the timer is
            // stopped and Duration is raised once more so it shows its final value.
            if (eventArgs.PropertyName == "Status")
            {
                if (State == JobViewModelState.Error
                    || State == JobViewModelState.Success
                    || State == JobViewModelState.Canceled)
                {
                    _timer.Stop();
                    OnPropertyChanged(nameof(Duration));
                    JobCompleted?.Invoke(this, EventArgs.Empty);
                }
            }

            // Every job change is forwarded under the same property name, so the view model's
            // property names must match the job's.
            OnPropertyChanged(eventArgs.PropertyName);
        }

        /// <summary>
        /// Gets the output file envoy of the build job, or adds a new one if no previous output file envoys are found.
        /// </summary>
        /// <returns>Output file envoy of the build job.</returns>
        private NationalInstruments.SourceModel.Envoys.Envoy FindOrAddOutputFileEnvoy()
        {
            var project = Host.GetSharedExportedValue<IDocumentManager>().ActiveProject;

            // The external file is re-added on every call; reuse of an existing envoy depends on
            // AddExternalFile.
            using (IActiveTransaction transaction = project.TransactionManager.BeginTransaction("Re-add output file to project.", TransactionPurpose.UserDataModelChange))
            {
                var scopeService = project.GetOrCreateNullTarget();
                var outputFileEnvoy = project.AddExternalFile(scopeService, Job.OutputPath);
                // Committed before returning so the envoy is in the project when the document is
                // opened.
                transaction.CommitAndDiscardUnsafely();
                return outputFileEnvoy;
            }
        }

        private static void OpenDocument(Envoy documentEnvoy)
        {
            // Null or deleted envoys are ignored without notice; only TryOpenOutputDocumentForJob
            // reports a missing envoy.
            if (documentEnvoy == null || documentEnvoy.IsDeleted)
            {
                return;
            }

            EditDocumentInfo info = new EditDocumentInfo()
            {
                ActivateExistingMode = ActivateExistingMode.Reload
            };

            var documentEditTask = documentEnvoy.EditAsync(info);
            // The edit task is not awaited, so open failures are not reported to the caller.
            AsyncHelpers.IgnoreAwait(documentEditTask);
        }
        #endregion
    }
}
