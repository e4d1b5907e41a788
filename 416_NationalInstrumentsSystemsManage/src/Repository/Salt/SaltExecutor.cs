using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.WebApi.AppServices;

namespace NationalInstruments.SystemsManagementService.WebApi.Repository.Salt
{
    /// <summary>
    /// Limits how many queued jobs are in flight at once to the batch size. A slot is taken before
    /// a queued job runs and given back when it completes, is cancelled or fails.
    /// </summary>
    public class SaltExecutor : IExecutor<JobEntry>, IDisposable
    {
        private volatile bool _disposed;
        private readonly SaltApiSemaphore _semaphore;
        private readonly ISaltClientContext _context;
        private IJobsFacade _jobsFacade;

        public event AsyncEventHandler<JobDispatchedEventArgs> JobDispatched;

        /// <summary>
        /// Initializes a new <see cref="SaltExecutor"/>
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        public SaltExecutor(ISaltClientContext context, int saltBatchSize)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));

            // Starts with every slot free, so up to saltBatchSize queued jobs may run before one
            // must complete.
            _semaphore = new SaltApiSemaphore(saltBatchSize, saltBatchSize);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public async Task ExecuteAsync(JobEntry job)
        {
            // Only queued jobs not yet dispatched take a slot. Jobs that are already dispatched or
            // not queued bypass throttling.
            var queued = job.IsQueuedJob() && !job.IsDispatched();

            if (queued)
            {
                await _semaphore.Wait().ConfigureAwait(false);

                // Checked after the wait, because the job may have been cancelled while blocked.
                // If no facade has been set, the job is treated as not cancelled.
                var currentJob = await _jobsFacade?.GetJob(new SaltJobResourceId(job.Jid, job.Id));
                if (currentJob != null && currentJob.State == JobState.Canceled)
                {
                    // A cancelled job never runs, so its slot must be returned here or it is lost
                    // for good.
                    _semaphore.Release();
                    return;
                }
            }

            try
            {
                await _context.Client.ExecuteJobAsync(job).ConfigureAwait(false);

                // If the job is not dispatched, it means it is a synchronous job executed directly from the arguments.
                // We need to manually set the state to dispatched and raise the dispatched event as it normally happens
                // when executing salt jobs.
                if (!job.IsDispatched())
                {
                    // Jobs run directly from arguments never receive a Salt dispatch event, so it
                    // is raised here to keep the same flow as Salt jobs.
                    await JobDispatched.InvokeAsync(this, new JobDispatchedEventArgs() { Job = job });
                }
            }
            catch
            {
                // A failed queued job will not complete normally, so its slot is freed here. The
                // exception is then passed on to the caller.
                if (queued)
                {
                    _semaphore.Release();
                }

                throw;
            }
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                if (_jobsFacade != null)
                {
                    _jobsFacade.JobCompleted -= HandleJobCompleted;
                }
                _semaphore.Dispose();
            }

            _disposed = true;
        }

        private Task HandleJobCompleted(object sender, JobCompletedEventArgs args)
        {
            ReleaseSemaphoreIfNeeded(args.JobResult.Metadata);

            return Task.CompletedTask;
        }

        private void ReleaseSemaphoreIfNeeded(IDictionary<string, object> metadata)
        {
            if (metadata == null)
            {
                return;
            }

            if (metadata.TryGetValue("queued", out var queued))
            {
                // Only jobs whose metadata marks them as "queued" hold a slot. This throws
                // InvalidCastException if the value is not a bool.
                if ((bool)queued)
                {
                    try
                    {
                        _semaphore.Release();
                    }
                    catch (System.Threading.SemaphoreFullException)
                    {
                        // Concurrent command completion might call multiple times and overflow semaphore
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Must be called before queued jobs run, both to enable the cancellation check and to free
        /// slots when jobs complete.
        /// </summary>
        public void SetJobsFacade(IJobsFacade facade)
        {
            facade.JobCompleted += HandleJobCompleted;
            _jobsFacade = facade;
        }

        /// <summary>
        /// Frees the slots held by jobs that were cancelled in bulk and will never report
        /// completion.
        /// </summary>
        public void CancelExecution(IEnumerable<JobEntry> jobEntries)
        {
            foreach (var job in jobEntries)
            {
                ReleaseSemaphoreIfNeeded(job.Metadata);
            }
        }
    }
}
