/*
 * Keeps the project's build queue: a shared registry of jobs guarded by a private lock and indexed
 * by job id, plus a separate job list tied to the backup file. Jobs arrive through the create
 * methods (which pick a factory by job type identifier), through RecoverJobs at project load, or
 * through RetryJob. These paths touch the job list outside the lock, change the registry under it,
 * and raise change events only after it is released. Reset drops everything without notifying the
 * jobs, so the collection can be initialized again for another project.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    [Export(typeof(IJobCollection))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class JobCollection : IJobCollection
    {
    #region Add and Remove
        /// <summary>
        /// When a job replaces others, subscribers receive Remove before Add; Reset raises a single
        /// Reset event.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void OnJobRemoved(IBuildQueueJob removed)
        {
            this.OnCollectionChanged(added: null, removed: removed.ToEnumerable());
        }

        private void OnJobAdded(IBuildQueueJob added, IBuildQueueJob duplicate)
        {
            // Passing the replaced job as removed makes a retry show up as one Remove event
            // followed by one Add event.
            this.OnCollectionChanged(added: added.ToEnumerable(), removed: duplicate?.ToEnumerable());
        }

        private void OnJobAdded(IBuildQueueJob added, IEnumerable<IBuildQueueJob> duplicates)
        {
            this.OnCollectionChanged(added: added.ToEnumerable(), removed: duplicates);
        }

        private void OnJobAdded(IEnumerable<IBuildQueueJob> added)
        {
            this.OnCollectionChanged(added: added, removed: null);
        }

        /// <summary>
        /// Removed items are reported first and added items second, each as a single event. Null or
        /// empty sequences raise nothing. The assertion requires callers to have released the lock
        /// before any handler runs.
        /// </summary>
        private void OnCollectionChanged(IEnumerable<IBuildQueueJob> added, IEnumerable<IBuildQueueJob> removed)
        {
            this.AssertLockNotHeld();

            // The delegate is read once, so both events go to the same set of handlers.
            var remove = this.CollectionChanged;
            if (removed != null && removed.Any() && remove != null)
            {
                remove(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed.ToList()));
            }

            if (added != null && added.Any() && remove != null)
            {
                remove(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added.ToList()));
            }
        }

        private void OnCollectionReset()
        {
            this.AssertLockNotHeld();

            NotifyCollectionChangedEventHandler remove = this.CollectionChanged;
            if (remove != null)
            {
                remove(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// Guards the steps that touch the job list or raise events; these run after the lock is
        /// released.
        /// </summary>
        private void AssertLockNotHeld()
        {
            Log.Assert(0, !_lock.IsHeld, "must not be holding lock");
        }

        private void AssertLockHeld()
        {
            Log.Assert(0, _lock.IsHeld, "must acquire lock");
        }

        private void AddToJobList(IBuildQueueJob job)
        {
            this.AssertLockNotHeld();
            // The job list is null before Initialize and after Reset, and in those cases the add
            // is skipped.
            this.JobListInstance?.Add(job);
        }

        private void RemoveFromJobList(IBuildQueueJob job)
        {
            this.AssertLockNotHeld();
            this.JobListInstance?.Remove(job);
        }

        #endregion

        /// <summary>
        /// Counts the ordered collection. AddJob and RemoveJobCore change it together with the id
        /// map, so both hold the same jobs.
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
        /// MEF fills this with every exported job factory and its job type identifier metadata,
        /// held lazily.
        /// </summary>
        [ImportMany]
        private IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> Factories { get; set; }

        public JobList JobListInstance{ get; private set; }

        /// <summary>
        /// Binds the collection to the first project it is given. Later calls, even with another
        /// project, are ignored until Reset clears the stored project. The job list is created
        /// here, so job list updates and backup checks do nothing before the first call.
        /// </summary>
        public void Initialize(Project project)
        {
            Verifier.VerifyArgumentIsNotNull(project, "project");

            using (_lock.Acquire())
            {
                if (_project != null)
                {
                    // Already Initialized
                    return;
                }

                _project = project;

                JobListInstance = new JobList(project, Factories);
            }
        }

        /// <summary>
        /// True only when a job is registered under this id and is in progress; an unknown id
        /// returns false.
        /// </summary>
        public bool JobInProgress(BuildQueueJobId buildQueueJobId)
        {
            using (_lock.Acquire())
            {
                IBuildQueueJob job;
                return _activeJobs.TryGetValue(buildQueueJobId, out job) && job.State == JobState.InProgress;
            }
        }

        /// <summary>
        /// Calls Initialize with the envoy's project first, so the job list exists. Any registered
        /// job with the same id is removed; if that job is a root job, every job sharing its root
        /// id goes too. Each removed job is notified and dropped from the job list before one event
        /// pair reports the swap. A null job from the factory returns null with nothing changed,
        /// and an unknown job type throws NotImplementedException.
        /// </summary>
        public IBuildQueueJob CreateNewJob(BuildQueueJobId buildQueueJobId, Envoy envoy, string jobTypeIdentifier, string outputPath,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            IBuildQueueJob outputJob = null;
            IEnumerable<IBuildQueueJob> duplicateJobs = null;
            this.Initialize(envoy.Project);
            IBuildQueueJobFactory factory = JobList.GetJobFactory(this.Factories, jobTypeIdentifier);

            if (factory != null)
            {
                outputJob = factory.CreateJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
                if (outputJob == null) { return null; }
                this.AddToJobList(outputJob);
                using (_lock.Acquire())
                {
                    // Duplicates are removed before AddJob. If the new job were registered first,
                    // it would match its own id and be swept away with them.
                    duplicateJobs = this.RemoveDuplicateJobs(outputJob);
                    this.AddJob(outputJob);
                }
            }
            else
            {
                throw new NotImplementedException();
            }

            if (duplicateJobs != null)
            {
                foreach (IBuildQueueJob job in duplicateJobs)
                {
                    // Removed jobs are notified and dropped from the job list outside the lock,
                    // after the registry no longer holds them.
                    job.OnRemove(JobRemoveReason.NormalRemove);

                    this.RemoveFromJobList(job);
                }
            }

            this.OnJobAdded(outputJob, duplicateJobs);

            return outputJob;
        }

        /// <summary>
        /// Called from within a lock.
        /// </summary>
        /// <param name="job">The job</param>
        /// <returns>The duplicate job that was removed, if any.</returns>
        private IEnumerable<IBuildQueueJob> RemoveDuplicateJobs(IBuildQueueJob job)
        {
            // Called with the lock held. It returns null rather than an empty list when no
            // registered job shares the id, and the callers' null checks rely on that.
            this.AssertLockHeld();
            var duplicateJobs = new List<IBuildQueueJob>();
            IEnumerable<IBuildQueueJob> removedJobs = null;

            duplicateJobs.AddRange(_jobs.Where(existingJob => existingJob.BuildQueueJobId == job.BuildQueueJobId));

            if (duplicateJobs.Any())
            {
                removedJobs = this.RemoveDuplicateJob(duplicateJobs);
            }

            return removedJobs;
        }

        /// <summary>
        /// Same sequence as the envoy overload, but without calling Initialize. On an uninitialized
        /// collection, the job is registered but not added to any job list.
        /// </summary>
        public IBuildQueueJob CreateNewJob(BuildQueueJobId buildQueueJobId, string jobTypeIdentifier, string outputPath, string buildName,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            IBuildQueueJob outputJob = null;
            IEnumerable<IBuildQueueJob> duplicateJobs = null;
            IBuildQueueJobFactory factory = JobList.GetJobFactory(this.Factories, jobTypeIdentifier);

            if (factory != null)
            {
                outputJob = factory.CreateJob(buildQueueJobId, outputPath, buildName, cancellationTokenSource, progressToken, host);
                if (outputJob == null) { return null; }
                this.AddToJobList(outputJob);
                using (_lock.Acquire())
                {
                    duplicateJobs = this.RemoveDuplicateJobs(outputJob);
                    this.AddJob(outputJob);
                }
            }
            else
            {
                throw new NotImplementedException();
            }

            if (duplicateJobs != null)
            {
                foreach (IBuildQueueJob job in duplicateJobs)
                {
                    job.OnRemove(JobRemoveReason.NormalRemove);
                    this.RemoveFromJobList(job);
                }
            }

            this.OnJobAdded(outputJob, duplicateJobs);

            return outputJob;
        }

        /// <summary>
        /// Returns early when the project has no storage path or the backup file is missing.
        /// Otherwise each loaded job joins the job list and is then registered and restarted under
        /// the lock, after which the backup file is deleted. A malformed backup that raises
        /// XmlException ends recovery without adding or announcing jobs.
        /// </summary>
        public void RecoverJobs(Project project)
        {
            try
            {
                IEnumerable<IBuildQueueJob> jobsToAdd = null;
                this.Initialize(project);

                string projectDir;
                string jobListBackupFilePath;
                if(!TryGetAndValidateProjectDir(out projectDir) || !TryGetAndValidateBackupPath(out jobListBackupFilePath))
                {
                    return;
                }

                jobsToAdd = JobList.Load(jobListBackupFilePath, projectDir, project, this.Factories);
                foreach (IBuildQueueJob job in jobsToAdd)
                {
                    this.AddToJobList(job);
                }

                using (_lock.Acquire())
                {
                    foreach (IBuildQueueJob job in jobsToAdd)
                    {
                        this.Restart(job);
                    }

                    try // delete the backup file
                    {
                        // Delete is attempted under the lock. An access denial leaves the file in
                        // place and recovery goes on.
                        LongPathFile.Delete(jobListBackupFilePath);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Can't do anything, since we might be in shared compile host
                    }
                }

                // A single Add event carries every recovered job. Any registered job a recovered
                // one replaced under the same id left without a Remove event.
                this.OnJobAdded(jobsToAdd);
            }
            catch (XmlException)
            {
                /* This is represents a badly formed BuildJobList File. It is impossible 
                   that such a structure should come about. But in case we some-how get here, 
                   catch the exception to avoid a crash dialog in release migration build. */
            }
        }

        private bool TryGetAndValidateProjectDir(out string projectDir)
        {
            projectDir = String.Empty;
            if (String.IsNullOrWhiteSpace(_project?.StoragePath))
            {
                return false;
            }

            // Example: a project stored at dir\App.proj gives dir\ with the separator appended,
            // ready to be used as a base directory.
            projectDir = LongPath.GetDirectoryName(_project.StoragePath) + LongPath.DirectorySeparatorChar;            
            return true;
        }

        private bool TryGetAndValidateBackupPath(out string backupPath)
        {
            backupPath = String.Empty;            
            // False when the job list has no backup path (as before Initialize or after Reset) or
            // when that file doesn't exist.
            if (String.IsNullOrWhiteSpace(this.JobListInstance?.BackupFilePath) ||
                !LongPathFile.Exists(this.JobListInstance.BackupFilePath))
            {
                return false;
            }

            backupPath = this.JobListInstance.BackupFilePath;            
            return true;
        }

        private void Restart(IBuildQueueJob job)
        {
            this.AssertLockHeld();
            // Null entries from the loaded list are skipped.
            if (job != null)
            {
                this.AddJob(job);
                job.Restart();
            }
        }

        /// <summary>
        /// Called from within a lock.
        /// </summary>
        private IEnumerable<IBuildQueueJob> RemoveDuplicateJob(List<IBuildQueueJob> duplicateJobs)
        {
            // Called with the lock held. A duplicate that is a root job takes every registered job
            // with the same root id along with it; a duplicate child job is removed alone.
            // Example: re-creating root R removes R, (C1,R) and (C2,R), and all three are
            // returned.
            this.AssertLockHeld();
            var removedJobs = new List<IBuildQueueJob>();

            foreach (IBuildQueueJob duplicateJob in duplicateJobs)
            {
                if (BuildQueueJobId.IsRootJob(duplicateJob.BuildQueueJobId))
                {
                    // Remove the child jobs of this root job and itself
                    List<IBuildQueueJob> jobsToRemove = _jobs.Where(existingJob => existingJob.BuildQueueJobId.RootBuildId == duplicateJob.BuildQueueJobId.RootBuildId).ToList();

                    foreach (IBuildQueueJob jobToRemove in jobsToRemove)
                    {
                        this.RemoveJobCore(jobToRemove);
                    }

                    removedJobs.AddRange(jobsToRemove);
                }
                else
                {
                    this.RemoveJobCore(duplicateJob);
                    removedJobs.Add(duplicateJob);
                }
            }
            return removedJobs;
        }

        /// <summary>
        /// Replaces a job with a new one built by the factory for the same job type. The new job is
        /// registered and restarted under the lock; then the old job is told it was removed for
        /// retry, and one Remove event plus one Add event are raised. Nothing happens if no factory
        /// matches or the factory returns null.
        /// </summary>
        public void RetryJob(IBuildQueueJob job, Project project)
        {
            IBuildQueueJobFactory factory = JobList.GetJobFactory(this.Factories, job.JobTypeIdentifier);
            IBuildQueueJob newJob = factory?.CreateRetryJob(job, project);
            if (newJob != null)
            {
                this.AddToJobList(newJob);
                using (_lock.Acquire())
                {
                    // The old job is unregistered first. If the new job shares its id, AddJob then
                    // finds nothing to replace, and its in-progress assertion is not reached.
                    this.RemoveJobCore(job);
                    if (newJob != null)
                    {
                        this.AddJob(newJob);
                        newJob.Restart();
                    }
                }
                job.OnRemove(JobRemoveReason.RemoveForRetry);
                this.RemoveFromJobList(job);
                this.OnJobAdded(newJob, duplicate: job);
            }
        }

        public void DisconnectJobs()
        {
            using (_lock.Acquire())
            {
                // Iterates a snapshot, so changes to the collection during Disconnect don't
                // invalidate the loop.
                foreach (IBuildQueueJob job in _jobs.ToList())
                {
                    job.Disconnect();
                }
            }
        }

        public IBuildQueueJob GetBuildQueueJob(BuildQueueJobId buildQueueJobId)
        {
            using (_lock.Acquire())
            {
                // Leaves the job null, and so returns null, for an unknown id.
                _activeJobs.TryGetValue(buildQueueJobId, out IBuildQueueJob job);

                return job;
            }
        }

        /// <summary>
        /// Clears both job stores, the job list and the project, so the next Initialize call can
        /// bind a project again. One Reset event follows after the lock is released.
        /// </summary>
        public void Reset()
        {
            using (_lock.Acquire())
            {
                // don't call OnRemove on them, because they aren't really getting removed
                // and we might try to cancel them.
                _jobs.Clear();
                this.JobListInstance = null;
                _activeJobs.Clear();
                _project = null;
            }

            this.OnCollectionReset();
        }

        #region Handle Output File Rename for running jobs
        public void HandleOutputFileRename(BuildQueueJobId oldBuildQueueJobId, BuildQueueJobId newBuildQueueJobId, string newJobName)
        {
            using (_lock.Acquire())
            {
                // Moves a registered job to the new key and renames it; an unknown old id leaves
                // everything unchanged. Only the id map is re-keyed.
                if (_activeJobs.TryGetValue(oldBuildQueueJobId, out IBuildQueueJob job) && _activeJobs.Remove(oldBuildQueueJobId))
                {
                    job.Name = newJobName;
                    _activeJobs.Add(newBuildQueueJobId, job);
                }
            }
            return;
        }
        #endregion

        #region Remove Job
        /// <summary>
        /// The job is notified, dropped from the job list and announced even when it wasn't
        /// registered.
        /// </summary>
        public void RemoveJob(IBuildQueueJob job) // from GUI
        {
            this.RemoveJobCore(job);
            job.OnRemove(JobRemoveReason.NormalRemove);
            this.RemoveFromJobList(job);
            this.OnJobRemoved(job);
        }

        private void RemoveJobCore(IBuildQueueJob job) //internal
        {
            using (_lock.Acquire())
            {
                // The id map decides membership: if the job's id isn't mapped, the ordered
                // collection is left alone as well.
                if (!_activeJobs.Remove(job.BuildQueueJobId))
                {
                    return;
                }
                _jobs.Remove(job);
            }
        }

        /// <summary>
        /// A job that hasn't started is removed and announced at once. Any job found is then
        /// cancelled, so an in-progress job stays listed until its cancellation marks it finished.
        /// An unknown id does nothing.
        /// </summary>
        public void CancelJob(BuildQueueJobId buildQueueJobId)
        {
            IBuildQueueJob job = null;
            bool notCompiling = false;
            using (_lock.Acquire())
            {
                if (_activeJobs.TryGetValue(buildQueueJobId, out job)
                    && job.State == JobState.NotStarted)
                {
                    this.RemoveJobCore(job);
                    notCompiling = true;
                }
            }

            if (notCompiling)
            {
                job.OnRemove(JobRemoveReason.NormalRemove);

                this.RemoveFromJobList(job);
                this.OnJobRemoved(job);
            }

            // Cancel it and let the cancellation propagate back and mark it as finished
            job?.Cancel();
        }
        #endregion

        #region Compile File
        public bool IsCompileFileAccessible(Project project)
        {
            // Both compile file members delegate to JobList statics and don't need Initialize.
            return JobList.IsCompileFileAccessible(project);
        }

        public string GetCompileFilePath(Project project)
        {
            return JobList.GetCompileFilePath(project);
        }
        #endregion
        /// <summary>
        /// Adds the job, replacing the job that is mapped to the same key
        /// </summary>
        /// <param name="job">Job to add</param>
        /// <returns>Job previously mapped to the same key, null if not found</returns>
        private IBuildQueueJob AddJob(IBuildQueueJob job)
        {
            using (_lock.Acquire())
            {
                IBuildQueueJob oldJob;

                // An id that is already mapped gets replaced. The old job leaves both stores
                // without notification, and the assertion reports if it was still in progress.
                // Example: adding B under A's id removes A, then maps B and appends it.
                if (_activeJobs.TryGetValue(job.BuildQueueJobId, out oldJob))
                {
                    Log.Assert(1649189136, oldJob.State != JobState.InProgress, "A build for a component that is already is progress has been started!");
                    this.RemoveJobCore(oldJob);
                }

                _activeJobs.Add(job.BuildQueueJobId, job);
                _jobs.Add(job);
                return oldJob;
            }
        }

        public IEnumerator<IBuildQueueJob> GetEnumerator()
        {
            using (_lock.Acquire())
            {
                // Returns an enumerator over a copy taken under the lock, so callers iterate
                // without holding it and don't see later changes.
                return new List<IBuildQueueJob>(_jobs).GetEnumerator();
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private Project _project;

        /// <summary>
        /// Id map used for lookup, cancellation and renaming. Each job in it is also in _jobs,
        /// which keeps insertion order for enumeration and Count.
        /// </summary>
        private readonly Dictionary<BuildQueueJobId, IBuildQueueJob> _activeJobs = new Dictionary<BuildQueueJobId, IBuildQueueJob>();

        private readonly Collection<IBuildQueueJob> _jobs = new Collection<IBuildQueueJob>();

        private readonly PrivateMemberLock _lock = new PrivateMemberLock("JobCollection");
    }
}
