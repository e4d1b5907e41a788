using MongoDB.Bson;
using NationalInstruments.RepositoryService.WebApi.AppServices;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
using NationalInstruments.SystemLink.Logging;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;

namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    /// <summary>
    ///     Tracks the jobs in asynchronous processing.
    /// </summary>
    public class JobSubsystem : IDisposable
    {
        /// <summary>
        ///     A number indicating the maximum pending jobs that can be added to the queue until the source block is full.
        /// </summary>
        private readonly int _maxPendingJobs;

        /// <summary>
        ///     A number indicating the maximum number of concurrently running jobs.
        /// </summary>
        private readonly int _maxConcurrentJobs;

        /// <summary>
        ///     A number indicating the amount to wait if the job is not posted to the queue.
        /// </summary>
        private const int JobPostSleepTimeInMilliseconds = 100;

        /// <summary>
        ///     Job completion event.
        /// </summary>
        internal event EventHandler<JobCompleteEventArgs> JobComplete;

        /// <summary>
        ///     Access to the database.
        /// </summary>
        private readonly MongoSubsystem _databaseSubsystem;

        /// <summary>
        ///     The repository service logger.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        ///     Source block, can be targetted (via Post or SendAsync for now) directly 
        ///     to accept incoming messages. Modelled as a queue.
        /// </summary>
        private readonly BufferBlock<IRequestCommand> _jobQueue;

        /// <summary>
        ///     Job consumer block.  Processes incoming WorkRequests in input queue.
        /// </summary>
        private readonly ActionBlock<IRequestCommand> _consumer;

        /// <summary>
        ///     Destructor state.  Prevents redundant calls to Dispose().
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        ///     Initializes a new instance of the <see cref="JobSubsystem" /> class.
        /// </summary>
        internal JobSubsystem(MongoSubsystem databaseSubsystem, ILogger logger, int maxConcurrentJobs, int maxPendingJobs)
        {
            _databaseSubsystem = databaseSubsystem;
            _logger = logger;
            _maxConcurrentJobs = maxConcurrentJobs;
            _maxPendingJobs = maxPendingJobs;
            // Create blocks with passed options
            _jobQueue = new BufferBlock<IRequestCommand>(
                new DataflowBlockOptions() { BoundedCapacity = _maxPendingJobs });
            // BoundedCapacity equals MaxDegreeOfParallelism, so the consumer holds only jobs that
            // are running and the rest wait in _jobQueue. With 4 concurrent and 10 pending, up to
            // 14 jobs are accepted before Post starts declining.
            var executionDataflowBlockOptions = new ExecutionDataflowBlockOptions() { BoundedCapacity = _maxConcurrentJobs, MaxDegreeOfParallelism = _maxConcurrentJobs };
            // The async lambda holds a parallelism slot until the whole job finishes, not only its
            // synchronous part.
            _consumer = new ActionBlock<IRequestCommand>(async job => await RunJob(job).ConfigureAwait(false), executionDataflowBlockOptions);
            // Completing the queue completes the consumer once every buffered job has been handed
            // over.
            _jobQueue.LinkTo(_consumer, new DataflowLinkOptions() { PropagateCompletion = true });
        }

        /// <summary>
        ///     Run a job.
        /// </summary>
        /// <param name="job">The job to run.</param>
        internal async Task RunJob(IRequestCommand job)
        {
            // Exceptions must not escape this method: an exception thrown by an ActionBlock
            // delegate faults the block, and it then stops taking further jobs.
            try
            {
                await _databaseSubsystem.UpdateJobStatus(job.JobId, JobStatus.Running, null);

                var jobResult = await job.ExecuteAsync().ConfigureAwait(false);
                // A null result leaves the status at Running, and no completion event is raised.
                if (jobResult != null)
                {
                    await ReportJobCompletion(jobResult).ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                _logger.LogError($"Error running job: exception:\n {e}, message:\n {e.Message}, stacktrace:\n {e.StackTrace}");
                // This also runs when the job succeeded but reporting its result threw, so a saved
                // result can still end as Failed.
                try
                {
                    await _databaseSubsystem.UpdateJobStatus(job.JobId, JobStatus.Failed, ErrorSubsystem.MakeInternalServerError($"Error processing job with id {job.JobId}"));
                }
                catch (Exception statusError)
                {
                    _logger.LogError($"Error updating status of job {job.JobId}: exception:\n {statusError}");
                }
            }
        }

        /// <summary>
        ///    Cleanup documents that were partially written for a job after the job fails.
        /// </summary>
        /// <param name="jobResult">The job.</param>
        internal async Task CleanupAfterJob(JobResult jobResult)
        {
            // Result types other than these three get no cleanup.
            switch (jobResult)
            {
                case FeedsJobResult feedsResult:
                {
                    await CleanUpFeedsJobResult(feedsResult);
                    break;
                }

                case FeedJobResult feedResult:
                {
                    await CleanUpFeedJobResult(feedResult);
                    break;
                }

                case PackageJobResult packageResult:
                {
                    await CleanUpPackageJobResult(packageResult);
                    break;
                }
            }
        }

        /// <summary>
        ///    Cleanup a feed after a failed job.
        /// </summary>
        /// <param name="result">The feed for which to cleanup.</param>
        private async Task CleanUpFeedJobResult(FeedJobResult result)
        {
            if (result?.Feed != null)
            {
                await _databaseSubsystem.DeleteFeedsByUriAsync(new[] { result.Feed.Uri }).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///    Cleanup a set of feeds after a failed job.
        /// </summary>
        /// <param name="result">The feeds to cleanup.</param>
        private async Task CleanUpFeedsJobResult(FeedsJobResult result)
        {
            // A null or empty feed list makes no database call.
            if (result?.Feeds != null && result.Feeds.Any())
            {
                var feedUrisToDelete = result.Feeds.Where(feed => feed != null).Select(feed => feed.Uri);
                await _databaseSubsystem.DeleteFeedsByUriAsync(feedUrisToDelete).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///    Cleanup a package belonging to a job after a failed job.
        /// </summary>
        /// <param name="result">The package to cleanup.</param>
        private async Task CleanUpPackageJobResult(PackageJobResult result)
        {
            if (result?.Package != null)
            {
                await _databaseSubsystem.DeletePackageByIdAsync(result.Package.Id).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///     Update the job in the database with the supplied job result.
        /// </summary>
        /// <param name="result">The job result too use to update the job.</param>
        internal async Task UpdateJob(JobResult result)
        {
            // If no record has this id, the result is dropped without an error.
            var existingJob = await _databaseSubsystem.GetJobByIdAsync(result.JobId).ConfigureAwait(false);

            if (existingJob != null)
            {
                existingJob.ProcessJobResult(result);
                await _databaseSubsystem.UpdateJob(existingJob).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///     Adds a job to the database and queus it for processing.
        /// </summary>
        internal async Task AddJob(string orgId, JobOperation operation, JobReturnType returnType, string jobId, IRequestCommand job)
        {
            var databaseJob = new JobModel()
            {
                Id = jobId,
                OrgId = orgId,
                Operation = operation,
                ReturnType = returnType,
                Status = JobStatus.Pending,
                Created = DateTime.UtcNow
            };
            // The record is inserted as Pending before queuing because RunJob may start at once
            // and set it to Running.
            await _databaseSubsystem.InsertJob(databaseJob);

            // The returned task stays incomplete until the queue accepts the job, so callers wait
            // while the queue is full.
            await PostJobToQueue(job);
        }

        /// <summary>
        ///     Called when a job completes.
        /// </summary>
        protected virtual void OnJobComplete(JobCompleteEventArgs e)
        {
            JobComplete?.Invoke(this, e);
        }

        /// <summary>
        ///     Reports that a job completed.
        /// </summary>
        /// <param name="result">The job result.</param>
        private async Task ReportJobCompletion(JobResult result)
        {
            // The order is: record the result, then remove partial data, then notify. Listeners
            // therefore see the final record with cleanup already done.
            await UpdateJob(result).ConfigureAwait(false);

            // Partial data is removed only when the result asks for it.
            if (result.CleanupDatabase)
            {
                await CleanupAfterJob(result).ConfigureAwait(false);
            }    
            // Handlers run synchronously inside RunJob's try block. A handler exception marks the
            // job Failed even though its result has already been saved.
            OnJobComplete(new JobCompleteEventArgs() { JobResult = result });
        }

        /// <summary>
        ///     Post a job to the job queue; try (non-blocking) first, and 
        ///     await on the queue if it rejected the job because it is full.
        /// </summary>
        /// <param name="job">The job.</param>
        private async Task PostJobToQueue(IRequestCommand job)
        {
            // If the message did not get accepted, then it's because the consumer is busy, 
            // or the queue is full.  In this case, we should wait a bit and then retry.
            bool accepted = false;
            while (!accepted)
            {
                // Post does not block. It returns false while the bounded queue is full, so the
                // loop retries every JobPostSleepTimeInMilliseconds with no retry limit.
                accepted = _jobQueue.Post(job);
                if (!accepted)
                {
                    await Task.Delay(JobPostSleepTimeInMilliseconds);
                }
            }
        }

        /// <summary>
        ///     Dispose the queue when disposing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Later calls, and calls with disposing false, do nothing.
            if (disposing && !_disposed)
            {
                // Close the queue watcher, allow the queue to finish, then allow the consumer to finish.
                _jobQueue.Complete();
                _jobQueue.Completion.Wait();
                _consumer.Complete();
                // This blocks the caller until all running jobs have finished.
                _consumer.Completion.Wait();
                _disposed = true;
            }
        }

        /// <summary>
        ///     Dispose of this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
