using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Threading;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted;
using System.Xml;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This class handles loading, storing, running, monitoring, 
    /// and serializing the MEF jobs for the project.
    /// </summary>
    [Export(typeof(IJobCollection))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class JobCollection : IJobCollection
    {
        private const string RebuildInProgressMessage = "A build for a component that is already is progress has been started!";

        private readonly object _lockObject = new object();

        /// <summary>
        /// Indexes jobs by id, for lookups, cancels and renames. It must hold the same jobs as
        /// _jobs; AddJob and RemoveJob keep the two in step.
        /// </summary>
        private readonly Dictionary<BuildQueueJobId, IBuildQueueJob> _activeJobs = new Dictionary<BuildQueueJobId, IBuildQueueJob>();
        /// <summary>
        /// Observable list of jobs that drives CollectionChanged for the UI.
        /// </summary>
        private readonly ObservableCollection<IBuildQueueJob> _jobs = new ObservableCollection<IBuildQueueJob>();

        private Project _project;

        /// <summary>
        /// This property contains the current JobListInstance.
        /// The JobListInstance is null until the collection is initialized and after it is reset.
        /// </summary>
        public JobList JobListInstance { get; private set; }

        /// <summary>
        /// Gets all the imported job factories with their metadata.
        /// </summary>
        [ImportMany]
        private IEnumerable<Lazy<IBuildQueueJobFactory, IJobFactoryMetadata>> Factories { get; set; }

        /// <summary>
        /// This event notifies that the collection of jobs changed.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                lock (_lockObject)
                {
                    // Subscribe through the lock so that handlers are not attached while the list
                    // is being changed under it.
                    _jobs.CollectionChanged += value;
                }
            }
            remove
            {
                lock (_lockObject)
                {
                    _jobs.CollectionChanged -= value;
                }
            }
        }

        /// <summary>
        /// This method gets the number of jobs running, which will be used 
        /// to inform the "Deploy & Restart" build menu item that even new 
        /// jobs are running.
        /// </summary>
        public int Count
        {
            get
            {
                lock (_lockObject)
                {
                    return _jobs.Count;
                }
            }
        }

        /// <summary>
        /// This method initializes the JobCollection to be associated with a particular compile file.
        /// </summary>
        /// <param name="project">The project that this initializes the collection with.</param>
        public void Initialize(Project project)
        {
            Verifier.VerifyArgumentIsNotNull(project, nameof(project));

            lock (_lockObject)
            {
                // Only the first project is taken; later calls are ignored until Reset, so the job
                // list and its backup are created once.
                if (_project != null) return;
                _project = project;
                JobListInstance = new JobList(project, Factories);
            }
        }

        /// <summary>
        /// This method determines if a job is still running.
        /// </summary>
        /// <param name="buildQueueJobId">The build queue job to query for running status.</param>
        /// <returns></returns>
        public bool JobInProgress(BuildQueueJobId buildQueueJobId)
        {
            lock (_lockObject)
            {
                return _activeJobs.TryGetValue(buildQueueJobId, out IBuildQueueJob job) && job.State == JobState.InProgress;
            }
        }

        /// <summary>
        /// This method attempts to create a new job and begin it in a new thread, which handles calling the build.
        /// The build will usually not be finished when this method exits.
        /// </summary>
        /// <param name="buildQueueJobId">An identifier to correlate builds about same source object.</param>
        /// <param name="envoy">The envoy to build.</param>
        /// <param name="jobTypeIdentifier">The identifier for the job type. Ex: LabVIEW.BuildManager.Bitfile</param>
        /// <param name="outputPath">The output path for the built output. Ex: C:\Users\Administrator\FPGA Bitfiles\</param>
        /// <param name="cancellationTokenSource">The cancellation token that would potentially cancel the build.</param>
        /// <param name="progressToken">The progress token to allow the build to not be optimized away.</param>
        /// <returns>The created job, or null if no job was created.</returns>
        public IBuildQueueJob CreateNewJob(BuildQueueJobId buildQueueJobId, Envoy envoy, string jobTypeIdentifier, string outputPath, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            lock (_lockObject)
            {
                // Lazily binds the collection to the envoy's project on the first build. This
                // works because the lock is reentrant on the same thread.
                Initialize(envoy.Project);

                var jobFactory = JobList.GetJobFactory(Factories, jobTypeIdentifier);
                
                if (jobFactory != null)
                {
                    var job = jobFactory.CreateJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);

                    if (job == null)
                    {
                        return null;
                    }
                    else
                    {
                        // Any earlier job with the same id is dropped before adding; for a root
                        // job, its whole tree is dropped.
                        RemoveDuplicateJobs(job);

                        AddJob(job);

                        return job;
                    }
                }

                // Reached only when no factory exists; a factory that declines to create a job
                // returns null instead.
                throw new ArgumentException("No job factory exists for the job type.", nameof(jobTypeIdentifier));
            }
        }

        /// <summary>
        /// This method attempts to remove a duplicate job if it exits.
        /// </summary>
        /// <param name="job">The job to check for a duplicate job from.</param>
        private void RemoveDuplicateJobs(IBuildQueueJob job)
        {
            var duplicateJobs = new List<IBuildQueueJob>();
            duplicateJobs.AddRange(_jobs.Where(existingJob => existingJob.BuildQueueJobId == job.BuildQueueJobId));

            if (duplicateJobs.Any())
            {
                RemoveDuplicateJob(duplicateJobs);
            }
        }

        /// <summary>
        /// This method attempts to create a new job and begin it in a new thread, which handles calling the build.
        /// The build will usually not be finished when this method exits.
        /// </summary>
        /// <param name="buildQueueJobId">An identifier to correlate builds about same source object.</param>
        /// <param name="jobTypeIdentifier">The identifier for the job type. Ex: LabVIEW.BuildManager.Bitfile</param>
        /// <param name="outputPath">The output path for the built output. Ex: C:\Users\Administrator\FPGA Bitfiles\</param>
        /// <param name="buildName">The build name to create the job for.</param>
        /// <param name="cancellationTokenSource">The cancellation token that would potentially cancel the build.</param>
        /// <param name="progressToken">The progress token to allow the build to not be optimized away.</param>
        /// <param name="host">The composition host to use to build the build params.</param>
        /// <returns>The created job, or null if no job was created.</returns>
        public IBuildQueueJob CreateNewJob(BuildQueueJobId buildQueueJobId, string jobTypeIdentifier, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            lock (_lockObject)
            {
                var jobFactory = JobList.GetJobFactory(Factories, jobTypeIdentifier);
                
                if (jobFactory != null)
                {
                    // Unlike the other overload, this one does not call Initialize, so with no
                    // project the job is not written to any jobs file.
                    var job = jobFactory.CreateJob(buildQueueJobId, outputPath, buildName, cancellationTokenSource, progressToken, host);

                    if (job == null)
                    {
                        return null;
                    }
                    else
                    {
                        RemoveDuplicateJobs(job);

                        AddJob(job);

                        return job;
                    }
                }

                throw new ArgumentException("No job factory exists for the job type.", nameof(jobTypeIdentifier));
            }
        }

        /// <summary>
        /// This method restores the jobs that are still running after 
        /// the application closed this can be for building after close, 
        /// cancelling a job, opening a build queue window 
        /// and monitoring the job, and exporting and restoring a project.
        /// </summary>
        /// <param name="project">The project to load the job collection for.</param>
        public void RecoverJobs(Project project)
        {
            try
            {
                lock (_lockObject)
                {
                    // Initialize builds the JobList, which copies the jobs file into the backup
                    // that is read below.
                    Initialize(project);

                    if (!TryGetAndValidateProjectDir(out string projectDir) || !TryGetAndValidateBackupPath(out string backupPath))
                    {
                        return;
                    }

                    // Recovered jobs are added again, which writes them back into the live jobs
                    // file, and then restarted.
                    foreach (var job in JobList.Load(backupPath, projectDir, project, Factories))
                    {
                        Restart(job);
                    }
                    try
                    {
                        // The backup is deleted only after every job is re-added, so a failure
                        // part way leaves it for a later attempt.
                        LongPathFile.Delete(backupPath);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Don't care if the backup job file is read-only.
                        // At the end of the day we really wanted to delete this back up in the first place.
                    }
                }
            }
            catch (XmlException)
            {
                // The pre built jobs file was corrupt so building will not be restored.
            }
        }

        private bool TryGetAndValidateProjectDir(out string projectDir)
        {
            projectDir = string.Empty;
            if (string.IsNullOrWhiteSpace(_project?.StoragePath))
            {
                return false;
            }

            // The trailing separator marks the project folder as a directory for relative path
            // resolution.
            projectDir = LongPath.GetDirectoryName(_project.StoragePath) + LongPath.DirectorySeparatorChar;

            return true;
        }

        private bool TryGetAndValidateBackupPath(out string backupPath)
        {
            backupPath = string.Empty;
            if (string.IsNullOrWhiteSpace(this.JobListInstance?.BackupFilePath) ||
                !LongPathFile.Exists(JobListInstance.BackupFilePath))
            {
                return false;
            }

            backupPath = JobListInstance.BackupFilePath;

            return true;
        }

        private void Restart(IBuildQueueJob job)
        {
            if (job == null)
            {
                return;
            }

            AddJob(job);
            job.Restart();
        }

        private void RemoveDuplicateJob(List<IBuildQueueJob> duplicateJobs)
        {
            foreach (var duplicateJob in duplicateJobs)
            {
                //If the new job is a parent job, remove all of its children, else just remove that job
                if (BuildQueueJobId.IsRootJob(duplicateJob.BuildQueueJobId))
                {
                    // Matching on the root id removes the root itself as well as all its children.
                    var childJobsToRemove = _jobs.Where(existingJob =>
                        existingJob.BuildQueueJobId.RootBuildId == duplicateJob.BuildQueueJobId.RootBuildId).ToList();
                    foreach (var childJobToRemove in childJobsToRemove)
                    {
                        RemoveJob(childJobToRemove, JobRemoveReason.NormalRemove);
                    }
                }
                else
                {
                    RemoveJob(duplicateJob, JobRemoveReason.NormalRemove);
                }
            }
        }

        /// <summary>
        /// This method retries a given job with the same project, buildqueuejobid, and environment.
        /// This will remove the existing job.
        /// </summary>
        /// <param name="job">The build job to retry.</param>
        /// <param name="project">The project to retry the build against.</param>
        public void RetryJob(IBuildQueueJob job, Project project)
        {
            lock (_lockObject)
            {
                // The old job is removed, with the retry reason, before the new one is added,
                // since both may share the same id.
                RemoveJob(job, JobRemoveReason.RemoveForRetry);

                // No factory or no retry job means the original is removed and nothing takes its
                // place.
                var newJob = JobList.GetJobFactory(Factories, job.JobTypeIdentifier)?.CreateRetryJob(job, project);

                if (newJob != null)
                {
                    AddJob(newJob);

                    newJob.Restart();
                }
            }
        }

        /// <summary>
        /// This method disconnects all of the jobs in the job collection 
        /// from their results. This is useful for editing a file or otherwise 
        /// accessing locked resources. Note: This specific instance of the 
        /// job collection is still associated with the open project and will 
        /// still keep track which builds are ongoing.
        /// </summary>
        public void DisconnectJobs()
        {
            lock (_lockObject)
            {
                // Needed because Disconnect() removes item from collection
                foreach (var job in _jobs.ToList())
                {
                    job.Disconnect();
                }
            }
        }

        /// <summary>
        /// This method gets the job associated with a build queue job.
        /// Used in the Build Queue Dialog to get a job and check dates.
        /// </summary>
        /// <param name="buildQueueJobId">The build Queue job id to get the job for.</param>
        /// <returns>The Build Queue Job for the build queue job id or null if the job has been removed.</returns>
        public IBuildQueueJob GetBuildQueueJob(BuildQueueJobId buildQueueJobId)
        {
            lock (_lockObject)
            {
                _activeJobs.TryGetValue(buildQueueJobId, out var job);
                return job;
            }
        }

        /// <summary>
        /// This method resets the collection and allows you to use 
        /// it against a new project by calling Initialize.
        /// </summary>
        public void Reset()
        {
            lock (_lockObject)
            {
                // The jobs are dropped without OnRemove or JobList.Remove, so the file on disk is
                // kept for recovery next time.
                _jobs.Clear();
                JobListInstance = null;
                _activeJobs.Clear();
                _project = null;
            }
        }

        /// <summary>
        /// This method handles renaming jobs when the refnum is renamed.
        /// </summary>
        /// <param name="oldBuildQueueJobId">The job id to change.</param>
        /// <param name="newBuildQueueJobId">The new job id.</param>
        /// <param name="newJobName">The new name of the job.</param>
        public void HandleOutputFileRename(BuildQueueJobId oldBuildQueueJobId, BuildQueueJobId newBuildQueueJobId, string newJobName)
        {
            lock (_lockObject)
            {
                //The user could have deleted the dependency job and the job thus will no longer exist.
                if (!_activeJobs.TryGetValue(oldBuildQueueJobId, out IBuildQueueJob job) || !_activeJobs.Remove(oldBuildQueueJobId))
                {
                    return;
                }

                job.Name = newJobName;
                // Only the index key changes; the job's own id and its saved XML are not updated
                // here.
                _activeJobs.Add(newBuildQueueJobId, job);
            }
        }

        /// <summary>
        /// Removes the build queue job from the job collection
        /// </summary>
        /// <param name="job">Build Queue job to be removed</param>
        public void RemoveJob(IBuildQueueJob job)
        {
            RemoveJob(job, JobRemoveReason.NormalRemove);
        }

        /// <summary>
        /// Removes the build queue job from the job collection
        /// </summary>
        /// <param name="job">Build Queue job to be removed</param>
        /// <param name="reason">Why this job is being removed.</param>
        private void RemoveJob(IBuildQueueJob job, JobRemoveReason reason)
        {
            lock (_lockObject)
            {
                // The first removal wins; later calls for the same id return early, so OnRemove
                // runs only once.
                if (!_activeJobs.Remove(job.BuildQueueJobId))
                {
                    // If the job doesn't exist in the _activeJobs list, it was never added properly.
                    return;
                }
                JobListInstance?.Remove(job);
                _jobs.Remove(job);
            }
            // Can't hold lock while calling into OnRemove; this could cause a
            // deadlock if the job is waiting for a lock while removing itself.
            job.OnRemove(reason);
        }

        /// <summary>
        /// Cancels a given job based on the build queue job id.
        /// </summary>
        /// <param name="buildQueueJobId">The build queue job id to cancel the job for.</param>
        public void CancelJob(BuildQueueJobId buildQueueJobId)
        {
            lock (_lockObject)
            {
                if (_activeJobs.TryGetValue(buildQueueJobId, out IBuildQueueJob job))
                {
                    // A pending job has not started, so it is removed at once, then still told to
                    // cancel.
                    if (job.State == JobState.Pending)
                    {
                        // The job didn't have a chance to get canceled in a normal way, so just remove it here.
                        RemoveJob(job);
                    }
                    job.Cancel();
                }
            }
        }

        /// <summary>
        /// Checks if the jobs file is accessible by the current user.
        /// </summary>
        /// <param name="project">The project to check for a compile file.</param>
        /// <returns>True if the file can be loaded, false otherwise.</returns>
        public bool IsCompileFileAccessible(Project project)
        {
            return JobList.IsCompileFileAccessible(project);
        }

        /// <summary>
        /// Gets the path for the compile file based on a project.
        /// </summary>
        /// <param name="project">An Envoy for the project.</param>
        /// <returns>The path to the compile file.</returns>
        public string GetCompileFilePath(Project project)
        {
            return JobList.GetCompileFilePath(project);
        }

        /// <summary>
        /// This method adds a given job to the job collection.
        /// </summary>
        /// <param name="job">The job to add.</param>
        private void AddJob(IBuildQueueJob job)
        {
            lock(_lockObject)
            {
                if (_activeJobs.TryGetValue(job.BuildQueueJobId, out var currentJob))
                {
                    // Replacing a job that is still running breaks the one-build-per-id rule; it
                    // is logged, and the job is removed anyway.
                    Log.Assert(1649189136, currentJob.State != JobState.InProgress, RebuildInProgressMessage);
                    RemoveJob(currentJob, JobRemoveReason.NormalRemove);
                }
                // The index is updated before the file and the observable list, so that
                // CollectionChanged handlers can already look the job up by id.
                _activeJobs.Add(job.BuildQueueJobId, job);
                JobListInstance?.Add(job);
                _jobs.Add(job);
            }
        }

        /// <summary>
        /// This method creates a snapshot of the current 
        /// jobs rather than one that can change with new builds.
        /// </summary>
        /// <returns>An enumerator of the jobs in the job collection</returns>
        public IEnumerator<IBuildQueueJob> GetEnumerator()
        {
            lock (_lockObject)
            {
                // The copy is taken under the lock so that callers can enumerate while jobs are
                // added or removed.
                return new List<IBuildQueueJob>(_jobs).GetEnumerator();
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
