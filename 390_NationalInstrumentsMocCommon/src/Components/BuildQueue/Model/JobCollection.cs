using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// A job collection implementation. It support add job, remove job and get job operation of a set of <see cref="IBuildQueueJob"/> objects.
    /// Also, it notifies listeners of dynamic changes, such as when items get added and removed or the whole list is refreshed.
    /// </summary>
    [Export(typeof(IJobCollection))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class JobCollection : IJobCollection, IReadOnlyCollection<IBuildQueueJob>, INotifyCollectionChanged
    {
        /// <summary>
        /// One lock guards _jobs, _activeRootJobs, _project and JobListInstance; collection change
        /// events and job list file writes must run with it released, which the assert helpers
        /// check.
        /// </summary>
        private readonly PrivateMemberLock _lock = new PrivateMemberLock(nameof(JobCollection));
        // Active root jobs are replaced when old builds are consider stale. There could additional jobs that are currently
        // active that are no longer in the current jobs collection. Those jobs represent stale builds that were running
        // at the same time as newer builds.
        private readonly Dictionary<string, IBuildQueueJob> _activeRootJobs = new Dictionary<string, IBuildQueueJob>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Set once by Initialize and cleared only by Reset; later Initialize calls with another
        /// project are ignored until then.
        /// </summary>
        private Project _project;
        private readonly Collection<IBuildQueueJob> _jobs = new Collection<IBuildQueueJob>();

        /// <summary>
        /// Gets an IJobList instance.
        /// </summary>
        public JobList JobListInstance { get; private set; }

        /// <summary>
        /// Gets or sets the installed job factories.
        /// </summary>
        [ImportMany]
        private IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> Factories { get; set; }

        /// <summary>
        /// Occurs when the collection changes.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        //Sometimes we need to do a sequence action. For example, add a
        //job then delete if it's duplicated.
        //But sequential writers doesn't go well with our concurrent locking,
        //so if we want to do a sequence action we have to do that outside of
        //the lock. We have to take care of the thread safety by ourselves.
        private void OnJobRemoved(IBuildQueueJob removed)
        {
            // The job is wrapped in a one-item sequence so removal uses the same Remove
            // notification path as batch changes.
            OnCollectionChanged(null, removed.ToEnumerable());
        }

        /// <summary>
        /// This basically assumes that if one job was duplicated, it was the only one.
        /// </summary>
        private void OnJobAdded(IBuildQueueJob added, IBuildQueueJob duplicate)
        {
            // A null duplicate becomes a null removed set, so only the Add notification is raised.
            OnCollectionChanged((added).ToEnumerable(), (duplicate != null) ? duplicate.ToEnumerable() : null);
        }

        /// <summary>
        /// This overload is used when there are multiple duplicates as a result of a rename operation.
        /// </summary>
        private void OnJobAdded(IBuildQueueJob added, IEnumerable<IBuildQueueJob> duplicates)
        {
            OnCollectionChanged((added).ToEnumerable(), duplicates);
        }

        /// <summary>
        /// Handle add.
        /// </summary>
        private void OnJobAdded(IEnumerable<IBuildQueueJob> added)
        {
            OnCollectionChanged(added, null);
        }

        /// <summary>
        /// Removals are raised before additions so a listener showing rows drops the replaced job
        /// before the replacing one appears.
        /// </summary>
        private void OnCollectionChanged(IEnumerable<IBuildQueueJob> added, IEnumerable<IBuildQueueJob> removed)
        {
            // Handlers may call back into this collection, so raising events under the lock could
            // deadlock or re-enter.
            AssertLockNotHeld();
            // The handler is copied once so both notifications go to the same subscribers even if
            // one unsubscribes in between.
            var handler = CollectionChanged;

            if (removed != null && removed.Any() && handler != null)
            {
                // ToList fixes the items, so a lazy sequence over _jobs is not enumerated later
                // while another thread changes it.
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed.ToList()));
            }

            if (added != null && added.Any() && handler != null)
            {
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added.ToList()));
            }
        }

        /// <summary>
        /// Handle reset.
        /// </summary>
        private void OnCollectionReset()
        {
            AssertLockNotHeld();
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void AssertLockNotHeld()
        {
            Log.Assert(2583430631, !_lock.IsHeld, "must not be holding lock");
        }

        private void AssertLockHeld()
        {
            Log.Assert(568395906, _lock.IsHeld, "must acquire lock");
        }

        /// <summary>
        /// JobList writes the cache file under its own lock, so this runs outside the collection
        /// lock to avoid nested locking and disk I/O while holding it.
        /// </summary>
        private void AddToJobList(IBuildQueueJob job)
        {
            AssertLockNotHeld();

            JobListInstance?.Add(job);
        }

        private void RemoveFromJobList(IBuildQueueJob job)
        {
            AssertLockNotHeld();

            JobListInstance?.Remove(job);
        }

        /// <summary>
        /// Gets the number of jobs in the row
        /// </summary>
        public int Count
        {
            get
            {
                using (_lock.Acquire())
                {
                    return _jobs.Count;
                }
            }
        }

        /// <summary>
        /// Initialize the job in collection with retrieving all state data stored in the its <see cref="Project" /> instance.
        /// </summary>
        /// <param name="project">the envoy of the job.</param>
        public void Initialize(Project project)
        {
            // A null project throws here, before the lock is taken.
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));
            using (_lock.Acquire())
            {
                // A second call, including the one made by each CreateNewJob, keeps the first
                // project and its JobList.
                if (_project != null)
                {
                    return;
                }
                _project = project;
                // Building a JobList copies any existing cache file to a backup, so this runs once
                // per project and can throw IOException if no backup can be written.
                JobListInstance = new JobList(project, Factories);
            }
        }

        /// <summary>
        /// Return whether the job with provided output path is in progress.
        /// </summary>
        /// <param name="outputPath">output path of the job we are checking.</param>
        /// <returns>true if the job is in progress; otherwise false.</returns>
        public bool JobInProgress(string outputPath)
        {
            using (_lock.Acquire())
            {
                // Only the current non-stale root for the path is checked; stale builds still
                // running for the same path do not count.
                return _activeRootJobs.TryGetValue(outputPath, out IBuildQueueJob buildQueueJob) &&
                    buildQueueJob.State == JobState.InProgress;
            }
        }

        /// <summary>
        /// Create a new <see cref="IBuildQueueJob"/> instance and add it to Job List.
        /// </summary>
        /// <param name="buildQueueJobId">an <see cref="BuildQueueJobId"/> instance.</param>
        /// <param name="envoy">an <see cref="Envoy"/> instance.</param>
        /// <param name="jobTypeIdentifier">the job type identifier.</param>
        /// <param name="outputPath">output path of the job.</param>
        /// <param name="cancellationTokenSource">a <see cref="CancellationTokenSource{T}"/> instance.</param>
        /// <param name="progressToken">a <see cref="ProgressToken"/> instance.</param>
        /// <returns>an <see cref="IBuildQueueJob"/> instance.</returns>
        public IBuildQueueJob CreateNewJob(BuildQueueJobId buildQueueJobId,
                                           Envoy envoy,
                                           string jobTypeIdentifier,
                                           string outputPath,
                                           CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
                                           ProgressToken progressToken)
        {
            IBuildQueueJob ret = null;
            // The envoy's project becomes the collection's project only if none was set yet.
            Initialize(envoy.Project);
            IBuildQueueJobFactory jobFactory = JobList.GetJobFactory(Factories, jobTypeIdentifier);
            if (jobFactory != null)
            {
                ret = jobFactory.CreateJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
                AddNewJob(ret);
            }
            else
            {
                // An identifier with no matching exported factory is not supported and throws.
                throw new NotImplementedException();
            }
            return ret;
        }

        /// <summary>
        /// Persisting happens before AddJob so the job is in the cache file before older jobs with
        /// the same output path are marked stale.
        /// </summary>
        private void AddNewJob(IBuildQueueJob job)
        {
            if (job == null)
            {
                return;
            }
            AddToJobList(job);
            AddJob(job);
            // A new job replaces no row, since older jobs are only marked stale, not removed.
            OnJobAdded(job, (IBuildQueueJob)null);
        }

        /// <summary>
        /// Remove all the non-stale, root subitems for the specified job's root job.
        /// </summary>
        private IEnumerable<IBuildQueueJob> RemoveDuplicatedJob(IBuildQueueJob job)
        {
            // Called with the lock held; RemoveJobCore re-acquires it, which relies on the lock
            // being re-entrant.
            AssertLockHeld();
            IEnumerable<IBuildQueueJob> buildQueueJobsRemoved = null;
            if (TryGetNonStaleRootJobByOutputPath(job.OutputPath, out IBuildQueueJob existingJob))
            {
                // Get all non-stale jobs with the same root job id
                var jobs = GetSelfAndChildJobs(existingJob).ToList();

                // Remove non-stale jobs so we don't try to skip them
                foreach (var jobToRemove in jobs)
                {
                    RemoveJobCore(jobToRemove);
                }
                buildQueueJobsRemoved = jobs;
            }
            return buildQueueJobsRemoved;
        }

        /// <summary>
        /// Removes the active root job with the output path of the specified job and
        /// returns that root job together with its child jobs.
        /// Apply write lock before using this.
        /// </summary>
        /// <returns>the jobs that are to be marked stale.</returns>
        private IEnumerable<IBuildQueueJob> PrepareToSetExistingJobsStale(IBuildQueueJob newJob)
        {
            AssertLockHeld();
            if (TryGetNonStaleRootJobByOutputPath(newJob.OutputPath, out IBuildQueueJob rootJob))
            {
                // Starting a new build while the same output is still in progress trips this
                // assert, but the old root is still displaced.
                Log.Assert(1901050646, rootJob.State != JobState.InProgress, "A build for a component that is already in progress has been started!");

                // Remove rootJob regardless of its state because we would like to see a new row added
                // for this new job even if the old job is active.
                _activeRootJobs.Remove(newJob.OutputPath);

                // Materialized while locked because the result is enumerated after the lock is
                // released, when _jobs may have changed.
                return GetSelfAndChildJobs(rootJob).ToList();
            }
            // No active root for the path means nothing to mark stale.
            return (Enumerable.Empty<IBuildQueueJob>());
        }

        private bool IsSamePath(string path1, string path2)
        {
            return LongPath.PathNameEquals(path1, path2);
        }

        /// <summary>
        /// Create a new <see cref="IBuildQueueJob"/> instance and add it to Job List.
        /// </summary>
        /// <param name="buildQueueJobId">an <see cref="BuildQueueJobId"/> instance.</param>
        /// <param name="jobTypeIdentifier">the job type id.</param>
        /// <param name="outputPath">output path of the job.</param>
        /// <param name="buildName">build name of the job.</param>
        /// <param name="cancellationTokenSource">a <see cref="CancellationTokenSource{T}"/> instance.</param>
        /// <param name="progressToken">a <see cref="ProgressToken"/> instance.</param>
        /// <param name="host">Host to get the envoy from.</param>
        /// <returns>an <see cref="IBuildQueueJob"/> instance.</returns>
        public IBuildQueueJob CreateNewJob(BuildQueueJobId buildQueueJobId,
                                           string jobTypeIdentifier,
                                           string outputPath,
                                           string buildName,
                                           CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
                                           ProgressToken progressToken,
                                           NationalInstruments.Composition.ICompositionHost host)
        {
            IBuildQueueJob ret = null;
            // Unlike the envoy overload, this one does not call Initialize, so the cache file is
            // only written if a project was already set.
            IBuildQueueJobFactory jobFactory = JobList.GetJobFactory(Factories, jobTypeIdentifier);
            if (jobFactory != null)
            {
                ret = jobFactory.CreateJob(buildQueueJobId, outputPath, buildName, cancellationTokenSource, progressToken, host);
                AddNewJob(ret);
            }
            else
            {
                throw new NotImplementedException();
            }
            return ret;
        }

        /// <summary>
        /// Retrieves all the jobs from a job list on disk
        /// </summary>
        /// <param name="project">the envoy for the job list.</param>
        public void RecoverJobs(Project project)
        {
            try
            {
                IEnumerable<IBuildQueueJob> jobs = null;
                Initialize(project);
                // Without a project storage path or an existing backup file there is nothing to
                // recover.
                if (!TryGetAndValidateProjectDirectory(out string projectDirectory) ||
                    !TryGetAndValidateBackupPath(out string backupPath))
                {
                    return;
                }
                // Jobs come from the backup copy rather than the live cache file, which the new
                // JobList rewrites as jobs are added.
                jobs = JobList.Load(backupPath, projectDirectory, project, Factories);
                foreach (IBuildQueueJob job in jobs)
                {
                    // Each recovered job is written back into the new cache file before being
                    // restarted.
                    AddToJobList(job);
                    AddJob(job);

                    // Restart the recovered job.
                    job.Restart();
                }
                try
                {
                    // The backup is removed only after every job has been re-added, so a failure
                    // above leaves it for the next load.
                    LongPathFile.Delete(backupPath);
                }
                catch (UnauthorizedAccessException)
                {
                    // The backup file is left in place if it cannot be deleted.
                }
                // One Add notification covers all recovered jobs; it is skipped when an
                // XmlException aborts the load.
                OnJobAdded(jobs);
            }
            catch (XmlException)
            {
                //This only occurs when the comp list is corrupted, we will not show an error in this case and just not recover jobs
            }
        }

        private bool TryGetAndValidateProjectDirectory(out string projectDirectory)
        {
            projectDirectory = string.Empty;
            if (string.IsNullOrWhiteSpace(_project?.StoragePath))
            {
                return false;
            }
            // The trailing separator matches the save directory JobList.Add passes to factories,
            // so relative paths in the file resolve the same way.
            projectDirectory = LongPath.GetDirectoryName(_project.StoragePath) + LongPath.DirectorySeparatorChar;
            return true;
        }

        private bool TryGetAndValidateBackupPath(out string backupPath)
        {
            backupPath = string.Empty;
            if (string.IsNullOrWhiteSpace(JobListInstance?.BackupFilePath) ||
                !LongPathFile.Exists(JobListInstance.BackupFilePath))
            {
                return false;
            }
            backupPath = JobListInstance.BackupFilePath;
            return true;
        }

        /// <summary>
        /// Get all job with the same root job id.
        /// There should be only one or zero job that is not stale.
        /// </summary>
        public IEnumerable<IBuildQueueJob> GetSelfAndChildJobs(IBuildQueueJob rootJob)
        {
            // Reads _jobs without taking the lock; callers inside this class already hold it. The
            // result is lazy and must be materialized before the lock is released.
            return _jobs.Where(existingJob => existingJob.BuildQueueJobId.RootBuildId == rootJob.BuildQueueJobId.RootBuildId);
        }

        /// <summary>
        /// Retry a build queue job.
        /// It creates a new job with its settings, replaces the given job with it
        /// and restarts the new job.
        /// </summary>
        /// <param name="job">the build queue job to be retried.</param>
        /// <param name="project">the project that contains this job.</param>
        public void RetryJob(IBuildQueueJob job, Project project)
        {
            // A missing factory or a null retry job makes the retry do nothing.
            IBuildQueueJob newJob = JobList.GetJobFactory(Factories, job.JobTypeIdentifier)?.CreateRetryJob(job, project);
            if (newJob != null)
            {
                // The new job is persisted before the old one is dropped so the cache file always
                // holds at least one of them.
                AddToJobList(newJob);

                // Remove the existing job, then restart it.
                RemoveJobCore(job);

                if (newJob != null)
                {
                    AddJob(newJob);
                    newJob.Restart();
                }

                // After restarting the job, wait to remove the previous job from the jobs list.
                // If we remove it immediately, Job View will hide the newly created job too.
                job.OnRemove(JobRemoveReason.RemoveForRetry);
                RemoveFromJobList(job);

                // One notification removes the old row and adds the new one.
                OnJobAdded(newJob, job);
            }
        }

        /// <summary>
        /// Disconnects all jobs.
        /// </summary>
        public async Task DisconnectJobsAsync()
        {
            List<IBuildQueueJob> buildJobs = new List<IBuildQueueJob>();
            using (_lock.Acquire())
            {
                // A copy is taken under the lock so the disconnect calls, which may be slow or
                // re-enter, run without holding it.
                buildJobs.AddRange(_jobs);
            }

            List<Task> disconnectTasks = new List<Task>();
            foreach (IBuildQueueJob job in buildJobs)
            {
                disconnectTasks.Add(job.DisconnectAsync());
            }
            // Do this in a loop, WhenAll will aggregate the exceptions.
            await Task.WhenAll(disconnectTasks);
        }

        /// <summary>
        /// Get root <see cref="IBuildQueueJob"/> with specified output path.
        /// </summary>
        /// <param name="outputPath">output path of <see cref="IBuildQueueJob"/> that user are tying to get.</param>
        /// <param name="buildQueueJob">return the job if it's found, otherwise null.</param>
        /// <returns> true if found, otherwise false.</returns>
        public bool TryGetNonStaleRootJobByOutputPath(string outputPath, out IBuildQueueJob buildQueueJob)
        {
            bool result = false;
            using (_lock.Acquire())
            {
                // Keys compare paths case-insensitively, so paths differing only in letter case
                // find the same root.
                result = _activeRootJobs.TryGetValue(outputPath, out buildQueueJob);
            }
            return result;
        }

        /// <summary>
        /// Remove all job in the list.
        /// </summary>
        public void Reset()
        {
            using (_lock.Acquire())
            {
                // This call's result is discarded and has no effect on the collection.
                _jobs.ToList();
                _jobs.Clear();
                // Dropping the JobList stops further cache file writes until Initialize runs again
                // for a project.
                JobListInstance = null;
                _activeRootJobs.Clear();
                _project = null;
            }
            OnCollectionReset();
        }

        /// <summary>
        /// Update job collection if a top-level envoy is saved after rename operation.
        /// This method moves the root job from the old path to the new path and marks it and its children stale.
        /// </summary>
        /// <param name="oldOutputFilePath">the output file path before renaming operation.</param>
        /// <param name="newOutputFilePath">the output file path after renaming operation.</param>
        /// <param name="newJobName">the name of VI's new path.</param>
        public void HandleOutputFileRename(string oldOutputFilePath, string newOutputFilePath, string newJobName)
        {
            // The jobs are marked stale after the lock is released because SetStale may raise
            // property changes that write the cache file through JobList.
            AssertLockNotHeld();

            IEnumerable<IBuildQueueJob> buildQueueJobsRenamed = Enumerable.Empty<IBuildQueueJob>();

            using (_lock.Acquire())
            {
                // Update the root job collection.
                if (_activeRootJobs.TryGetValue(oldOutputFilePath, out IBuildQueueJob rootJob) &&
                    _activeRootJobs.Remove(rootJob.OutputPath))
                {
                    rootJob.Name = newJobName;
                    // The root is already removed, so this finds nothing unless another root is
                    // registered under the renamed job's output path.
                    buildQueueJobsRenamed = PrepareToSetExistingJobsStale(rootJob);
                    // Add throws if another job is already registered as root for
                    // newOutputFilePath.
                    _activeRootJobs.Add(newOutputFilePath, rootJob);
                }
            }

            // Mark the existing jobs as stale.
            foreach (var buildQueueJob in buildQueueJobsRenamed)
            {
                buildQueueJob.SetStale();
            }
        }

        /// <summary>
        /// Remove the previously added job from the job collection.
        /// </summary>
        /// <param name="job">the previously added job.</param>
        public void RemoveJob(IBuildQueueJob job)
        {
            // The job leaves the collection before OnRemove runs, so handlers see it already gone.
            RemoveJobCore(job);
            job.OnRemove(JobRemoveReason.NormalRemove);
            RemoveFromJobList(job);
            OnJobRemoved(job);
        }

        private void RemoveJobCore(IBuildQueueJob job)
        {
            using (_lock.Acquire())
            {
                // Only root jobs are keyed in _activeRootJobs; child jobs live in _jobs alone.
                if (BuildQueueJobId.IsRootJob(job.BuildQueueJobId))
                {
                    _activeRootJobs.Remove(job.OutputPath);
                }
                _jobs.Remove(job);
            }
        }

        /// <summary>
        /// Cancel the job.
        /// </summary>
        /// <param name="buildQueueJob">
        /// The <see cref="IBuildQueueJob"/> to cancel.
        /// </param>
        public void CancelJob(IBuildQueueJob buildQueueJob)
        {
            bool isCancellingAddedJob = false;
            // If the job is pending, remove it immediately
            using (_lock.Acquire())
            {
                // ContainsKey throws on a null job because its key is null; only a pending job
                // that is still its path's active root is removed at once.
                if (_activeRootJobs.ContainsKey(buildQueueJob?.OutputPath) &&
                    buildQueueJob.State == JobState.NotStarted)
                {
                    RemoveJobCore(buildQueueJob);
                    isCancellingAddedJob = true;
                }
            }
            if (isCancellingAddedJob)
            {
                buildQueueJob.OnRemove(JobRemoveReason.NormalRemove);
                RemoveFromJobList(buildQueueJob);
                OnJobRemoved(buildQueueJob);
            }
            // Tell the runtime it's cancelled, in case it's debugging or is already running.
            // It may just logs a warning and/or we may remove it later.
            buildQueueJob?.Cancel();
        }

        /// <summary>
        /// Gets whether the jobs file can be written and loaded.
        /// </summary>
        /// <param name="project">the envoy for the job list.</param>
        /// <returns>true if the compile file can be written and loaded, false otherwise.</returns>
        public bool IsCompileFileAccessible(Project project)
        {
            return JobList.IsCompileFileAccessible(project);
        }

        /// <summary>
        /// Gets the jobs file path.
        /// </summary>
        /// <param name="project">the envoy for the compile file.</param>
        /// <returns>the compile file path.</returns>
        public string GetCompileFilePath(Project project)
        {
            return JobList.GetCompileFilePath(project);
        }

        /// <summary>
        /// Save a <see cref="IBuildQueueJob"/> instance to <see cref="Collection{T}"/>.
        /// Existing jobs with the same output path are marked stale.
        /// </summary>
        /// <param name="job">a <see cref="IBuildQueueJob"/> instance.</param>
        /// <returns>the added job.</returns>
        private IBuildQueueJob AddJob(IBuildQueueJob job)
        {
            AssertLockNotHeld();

            IEnumerable<IBuildQueueJob> buildQueueJobsAffected = Enumerable.Empty<IBuildQueueJob>();

            using (_lock.Acquire())
            {
                // Duplicate ids only raise an assert; the job is still added.
                Log.Assert(2656206383, !_jobs.Any(existingJob => (existingJob).BuildQueueJobId == job.BuildQueueJobId),
                    "The BuildQueueJobId should be unique.");

                // The previous root for this output path is displaced before the new one is
                // registered, or the Add below would throw on the duplicate key.
                buildQueueJobsAffected = PrepareToSetExistingJobsStale(job);

                //Don't activate stale jobs
                if (!job.IsStale && BuildQueueJobId.IsRootJob(job.BuildQueueJobId))
                {
                    _activeRootJobs.Add(job.OutputPath, job);
                }
                _jobs.Add(job);
            }

            // Mark the existing jobs as stale.
            foreach (var buildQueueJob in buildQueueJobsAffected)
            {
                buildQueueJob.SetStale();
            }

            return job;
        }

        /// <summary>
        /// Gets an <see cref="IBuildQueueJob"/> root job with same <see cref="BuildQueueJobId.RootBuildId"/>.
        /// </summary>
        /// <param name="job">An <see cref="IBuildQueueJob"/>.</param>
        /// <returns>Returns root <see cref="IBuildQueueJob"/> with the same <see cref="BuildQueueJobId.RootBuildId"/>.</returns>
        public IBuildQueueJob GetRootJob(IBuildQueueJob job)
        {
            // A job whose current id equals its root id is its own root and needs no lookup.
            if (job.BuildQueueJobId.RootBuildId == job.BuildQueueJobId.CurrentBuildId)
            {
                return job;
            }

            using (_lock.Acquire())
            {
                // Returns null when the root has already been removed from the collection.
                return
                    _jobs.FirstOrDefault(
                        jobInCollection =>
                        BuildQueueJobId.IsRootJob(jobInCollection.BuildQueueJobId) &&
                        jobInCollection.BuildQueueJobId.RootBuildId == job.BuildQueueJobId.RootBuildId
                        );
            }
        }

        /// <summary>
        /// A snapshot copy will be returned to prevent an exception
        /// caused by changing the collection during enumeration.
        /// </summary>
        /// <returns>
        /// An <see cref="IEnumerator{IBuildQueueJob}"/> instance.
        /// </returns>
        public IEnumerator<IBuildQueueJob> GetEnumerator()
        {
            using (_lock.Acquire())
            {
                // The copy is made under the lock; callers enumerate it afterwards without holding
                // the lock.
                return (new List<IBuildQueueJob>(_jobs)).GetEnumerator();
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
