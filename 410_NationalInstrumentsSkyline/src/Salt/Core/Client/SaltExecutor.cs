/*
 * Posts Salt jobs as JSON to salt-api's /run endpoint, using host, port, scheme and login fields
 * read once from the context's "SystemsManagement" section. Queued jobs that are not yet
 * dispatched must take a slot of a semaphore sized by Salt.BatchSize before posting, which caps
 * how many such jobs are in flight. A slot is given back when the jobs facade raises JobCompleted
 * for a job whose metadata marks it queued, or through CancelExecution for dispatched jobs.
 * SetJobsFacade must be called for those releases and for the pre-post cancellation check to take
 * place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Core.Jobs;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using NationalInstruments.Skyline.Shared.Service;

namespace NationalInstruments.Skyline.Salt.Core.Client
{
    public class SaltExecutor : IExecutor<JobEntry>, IDisposable
    {
        private readonly ISaltClientContext _context;
        private readonly TracePoint _tracePoint;
        private volatile bool _disposed;

        private readonly string _saltApiRunUrl;
        private readonly string _saltApiUser;
        private readonly string _saltApiPassword;
        private readonly string _saltApiEauth;
        /// <summary>
        /// Used as both the initial and the maximum count of the semaphore.
        /// </summary>
        private readonly int _saltApiBatchSize;
        private readonly SaltApiSemaphore _semaphore;

        /// <summary>
        /// One HttpClient is reused for every post and disposed together with the executor.
        /// </summary>
        private readonly HttpClient _client = new HttpClient();
        /// <summary>
        /// Null until SetJobsFacade is called; until then ExecuteAsync skips its cancellation
        /// lookup.
        /// </summary>
        private IJobsFacade _jobsFacade;

        public event EventHandler<JobDispatchedEventArgs> JobDispatched;

        public SaltExecutor(ISaltClientContext context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _tracePoint = _context.Logger.MakeTracePoint(nameof(SaltExecutor));
            var config = _context.Configuration("SystemsManagement");
            _saltApiUser = config.GetSetting<string>("Salt.User");
            _saltApiPassword = config.GetSetting<string>("Salt.Password");
            _saltApiEauth = config.GetSetting<string>("Salt.EAuth");
            _saltApiBatchSize = config.GetSetting<int>("Salt.BatchSize");
            var saltApiUrl = new StringBuilder();
            saltApiUrl.Append(config.GetSetting<bool>("Salt.Secure")
                ? "https"
                : "http")
                .Append("://");
            saltApiUrl.Append(config.GetSetting<string>("Salt.Host"));
            saltApiUrl.Append(":");
            saltApiUrl.Append(config.GetSetting<ushort>("Salt.Port"));
            saltApiUrl.Append("/run");

            _saltApiRunUrl = saltApiUrl.ToString();
            _semaphore = new SaltApiSemaphore(_saltApiBatchSize, _saltApiBatchSize);
        }

        public async Task ExecuteAsync(JobEntry job)
        {
            try
            {
                // Already-dispatched or non-queued jobs skip the semaphore entirely and are posted
                // at once.
                if (job.IsQueuedJob() && !job.IsDispatched())
                {
                    // Blocks this call until a queued job completes or is cancelled and frees a
                    // slot.
                    await _semaphore.Wait().ConfigureAwait(false);
                    // The job is looked up again after the wait because it may have been cancelled
                    // while waiting; in that case the slot just taken is given back and nothing is
                    // posted.
                    var currentJob = _jobsFacade?.GetJobs(job.Jid, null, null, job.Id).FirstOrDefault();
                    if (currentJob != null && currentJob.State == JobState.CANCELED)
                    {
                        _semaphore.Release();
                        return;
                    }
                }

                _context.Logger.Log(_tracePoint, "Execute - job: {0}", job);
                var content =
                    new StringContent(
                        JsonConvert.SerializeObject(SerializeJobInfo(job), Formatting.None),
                        Encoding.UTF8,
                        "application/json");

                // Raised before the HTTP post, so listeners learn of the dispatch even if the post
                // then fails.
                if (!job.IsDispatched())
                {
                    JobDispatched?.Invoke(this, new JobDispatchedEventArgs {Job = job});
                }

                var response = await _client.PostAsync(new Uri(_saltApiRunUrl), content)
                    .ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    // The response body becomes the message; this exception is not a
                    // HttpRequestException, so it passes the catch below unwrapped.
                    throw new SkylineRuntimeException(response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (HttpRequestException ex)
            {
                throw new SkylineRuntimeException($"Exception occured while posting job to salt-api", ex);
            }
        }

        /// <summary>
        /// Adds the salt-api login fields to each job's dictionary, so every request authenticates
        /// itself through the configured eauth backend.
        /// </summary>
        private IEnumerable<KeyValuePair<string, object>> SerializeJobInfo(JobEntry job)
        {
            var dict = SerializationHelpers.SerializeJob(job);
            dict["username"] = _saltApiUser;
            dict["password"] = _saltApiPassword;
            dict["eauth"] = _saltApiEauth;
            return dict;
        }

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
                _client.Dispose();
                if (_jobsFacade != null)
                {
                    // Unsubscribing stops the facade from calling HandleJobCompleted on a disposed
                    // semaphore.
                    _jobsFacade.JobCompleted -= HandleJobCompleted;
                }

                _semaphore.Dispose();
            }

            _disposed = true;
        }

        private void HandleJobCompleted(object sender, JobCompletedEventArgs args)
        {
            ReleaseSemaphoreIfNeeded(args.JobResult.Metadata);
        }

        /// <summary>
        /// Only metadata holding "queued" set to true frees a slot; the value is cast directly to
        /// bool.
        /// </summary>
        private void ReleaseSemaphoreIfNeeded(Dictionary<string, dynamic> metadata)
        {
            if (metadata == null)
            {
                return;
            }

            if (metadata.TryGetValue("queued", out var queued) && (bool) queued)
            {
                try
                {
                    // A SemaphoreFullException is swallowed, so a second release for the same job,
                    // such as a cancel followed by completion, does not throw out of the event
                    // handler.
                    _semaphore.Release();
                }
                catch (SemaphoreFullException)
                {
                }
            }
        }

        public void SetJobsFacade(IJobsFacade facade)
        {
            // The handler is attached before the facade is stored, so completions can free slots
            // from this point on.
            facade.JobCompleted += HandleJobCompleted;
            _jobsFacade = facade;
        }

        public void CancelExecution(IEnumerable<SaltJobResourceId> jobs)
        {
            // Only jobs the facade reports as dispatched have their slots returned; this method
            // sends nothing to salt-api.
            var actualJobs = _jobsFacade.GetDispatchedJobs(jobs);

            foreach (var actualJob in actualJobs)
            {
                ReleaseSemaphoreIfNeeded(actualJob.Metadata);
            }
        }
    }
}
