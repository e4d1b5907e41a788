// Written new (service infrastructure library, not in the tree): the stored job, its result and progress,
// the metadata conventions jobs carry, and the store the service keeps jobs in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.Model;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Jobs
{
    /// <summary>
    /// Job states. Several names stand for one state: a job posted for immediate dispatch is created in the
    /// queue (Created, InQueue, Active); a queued job waits its turn (Queued, Pending); a job handed to Salt is in
    /// progress (InProgress, Dispatched, Running); a job that succeeded is completed (Succeeded, Completed).
    /// </summary>
    public enum JobState
    {
        Created = 0,
        InQueue = 0,
        Active = 0,
        Queued = 1,
        Pending = 1,
        InProgress = 2,
        Dispatched = 2,
        Running = 2,
        Succeeded = 3,
        Completed = 3,
        Failed = 4,
        Canceled = 5,
    }

    public class JobConfigurationEntry
    {
        public string User { get; set; }

        public List<string> Tgt { get; set; } = new List<string>();

        public List<string> Fun { get; set; } = new List<string>();

        /// <summary>
        /// One argument list per function, or null.
        /// </summary>
        public List<List<object>> Arg { get; set; }

        public JobConfigurationEntry Copy()
        {
            return new JobConfigurationEntry
            {
                User = User,
                Tgt = Tgt?.ToList(),
                Fun = Fun?.ToList(),
                Arg = Arg?.Select(arguments => arguments?.ToList()).ToList(),
            };
        }
    }

    public class JobResultEntry
    {
        public List<int> Retcode { get; set; }

        public List<object> Return { get; set; }

        public List<bool> Success { get; set; }
    }

    /// <summary>
    /// One job on one system (Id) within a job that may target several (Jid).
    /// </summary>
    public class JobEntry
    {
        public JobEntry()
        {
            Jid = Guid.NewGuid().ToString();
            CreatedTimestamp = DateTime.UtcNow;
            LastUpdatedTimestamp = CreatedTimestamp;
            Metadata = new Dictionary<string, object>();
            StateData = new Dictionary<string, object>();
        }

        /// <summary>
        /// The system the job runs on.
        /// </summary>
        public string Id { get; set; }

        public string Jid { get; set; }

        public JobConfigurationEntry Config { get; set; }

        public JobState State { get; set; }

        public Dictionary<string, object> Metadata { get; set; }

        public JobResultEntry Result { get; set; }

        public DateTime CreatedTimestamp { get; set; }

        public DateTime LastUpdatedTimestamp { get; set; }

        public DateTime? ScheduledToRunTimestamp { get; set; }

        public DateTime? DispatchedTimestamp { get; set; }

        public DateTime? CompletingTimestamp { get; set; }

        public object ProgressInfo { get; set; }

        /// <summary>
        /// What strategies record about the system before a job runs (boot time, process id, ...).
        /// </summary>
        public Dictionary<string, object> StateData { get; set; }

        /// <summary>
        /// A copy with its own configuration lists, metadata and state data; the same Jid.
        /// </summary>
        public object Clone()
        {
            return new JobEntry
            {
                Id = Id,
                Jid = Jid,
                Config = Config?.Copy(),
                State = State,
                Metadata = Metadata == null ? null : new Dictionary<string, object>(Metadata),
                Result = Result,
                CreatedTimestamp = CreatedTimestamp,
                LastUpdatedTimestamp = LastUpdatedTimestamp,
                ScheduledToRunTimestamp = ScheduledToRunTimestamp,
                DispatchedTimestamp = DispatchedTimestamp,
                CompletingTimestamp = CompletingTimestamp,
                ProgressInfo = ProgressInfo,
                StateData = StateData == null ? new Dictionary<string, object>() : new Dictionary<string, object>(StateData),
            };
        }

        /// <summary>
        /// A new job (its own Jid) that runs the same functions on the same system again, waiting as the
        /// original did: queued jobs queued, the others for immediate dispatch.
        /// </summary>
        public static JobEntry From(JobEntry job)
        {
            var retry = new JobEntry
            {
                Id = job.Id,
                Config = job.Config?.Copy(),
                Metadata = job.Metadata == null ? new Dictionary<string, object>() : new Dictionary<string, object>(job.Metadata),
            };
            retry.State = retry.IsQueuedJob() ? JobState.Pending : JobState.InQueue;
            return retry;
        }
    }

    /// <summary>
    /// What Salt reports when a job ends on a system: per function a return code, a return value and success.
    /// </summary>
    public class JobResultData
    {
        public string Jid { get; set; }

        public string Id { get; set; }

        public Dictionary<string, object> Metadata { get; set; }

        public List<int> RetCode { get; set; } = new List<int>();

        public List<object> Return { get; set; }

        public List<bool> Success { get; set; } = new List<bool>();
    }

    public class JobProgressData
    {
        public string Jid { get; set; }

        public string Id { get; set; }

        public object ProgressInfo { get; set; }
    }

    public class JobCompletedEventArgs : EventArgs
    {
        public JobResultData JobResult { get; set; }
    }

    public class JobProgressEventArgs : EventArgs
    {
        public JobProgressData JobProgress { get; set; }
    }

    /// <summary>
    /// A job on one system; equal when job id and system id are.
    /// </summary>
    public class SaltJobResourceId : IEquatable<SaltJobResourceId>
    {
        public SaltJobResourceId()
        {
        }

        public SaltJobResourceId(string jobId, string minionId)
        {
            JobId = jobId;
            MinionId = minionId;
        }

        public string JobId { get; set; }

        public string MinionId { get; set; }

        public bool Equals(SaltJobResourceId other) => other is not null && JobId == other.JobId && MinionId == other.MinionId;

        public override bool Equals(object obj) => Equals(obj as SaltJobResourceId);

        public override int GetHashCode() => HashCode.Combine(JobId, MinionId);
    }

    /// <summary>
    /// A system of an organization that has jobs; equal when both ids are.
    /// </summary>
    public class JobMinion : IEquatable<JobMinion>
    {
        public JobMinion(string orgId, string minionId)
        {
            OrgId = orgId;
            MinionId = minionId;
        }

        public string OrgId { get; }

        public string MinionId { get; }

        public bool Equals(JobMinion other) => other is not null && OrgId == other.OrgId && MinionId == other.MinionId;

        public override bool Equals(object obj) => Equals(obj as JobMinion);

        public override int GetHashCode() => HashCode.Combine(OrgId, MinionId);
    }

    public static class JobMetadataConstants
    {
        /// <summary>
        /// The arguments of pkg.info_installed that ask only for the package attributes the service reads.
        /// A new list each time.
        /// </summary>
        public static object GetInstalledPackagesArguments => new List<object>
        {
            "attr=version,displayversion,displayname,packager,uservisible,description,group,storeproduct",
        };
    }

    /// <summary>
    /// Encrypts the secrets jobs carry (see <see cref="JobEntryExtensions.EncryptSensitiveData"/>).
    /// </summary>
    public interface ISystemsManagementEncryptionProvider
    {
        string Encrypt(string plainText);

        string Decrypt(string cipherText);
    }

    /// <summary>
    /// The metadata conventions of jobs: keys the service sets and reads.
    /// </summary>
    public static class JobEntryExtensions
    {
        public const int TimedOutErrorReturnCode = -2147220448;
        public const string HiddenValue = "********";
        public const string EncryptedPrefix = "encrypted:";

        /// <summary>
        /// Keyword arguments under these names are secrets.
        /// </summary>
        public static readonly string[] SensitiveArgumentNames = { "password" };

        public const string BootTimeKey = "boot_time";
        public const string SystemImageInstalledTimeKey = "system_image_installed_time";
        public const string ProcessIdKey = "process_id";
        public const string NetworkSettingsKey = "network_settings";

        public static bool IsQueuedJob(this JobEntry job) => Flag(job, "queued");

        public static bool IsHidden(this JobEntry job) => Flag(job, "_hidden");

        public static bool IsOnConnectJob(this JobEntry job) => Flag(job, "_on_connect");

        public static bool DeleteOnSuccess(this JobEntry job) => Flag(job, "_delete_on_success");

        public static string GetOrgId(this JobEntry job)
        {
            return job.Metadata != null && job.Metadata.TryGetValue("orgId", out var orgId) ? orgId as string : null;
        }

        public static bool ContainsFunction(this JobEntry job, string function)
        {
            return job.Config?.Fun != null && job.Config.Fun.Contains(function);
        }

        public static int FindFunctionIndex(this JobEntry job, string function)
        {
            return job.Config?.Fun?.IndexOf(function) ?? -1;
        }

        public static int GetFunctionCount(this JobEntry job) => job.Config?.Fun?.Count ?? 0;

        /// <summary>
        /// Adds a function with its arguments at the end; earlier functions without arguments get empty lists.
        /// </summary>
        public static JobEntry AppendFunction(this JobEntry job, string function, List<object> arguments)
        {
            job.Config ??= new JobConfigurationEntry();
            if (job.Config.Arg == null)
            {
                job.Config.Arg = job.Config.Fun.Select(_ => new List<object>()).ToList();
            }

            job.Config.Fun.Add(function);
            job.Config.Arg.Add(arguments ?? new List<object>());
            return job;
        }

        /// <summary>
        /// 1 for a first attempt.
        /// </summary>
        public static int GetAttemptCount(this JobEntry job) => Number(job, "_attempt_count", 1);

        public static void IncrementAttemptCount(this JobEntry job)
        {
            job.Metadata["_attempt_count"] = job.GetAttemptCount() + 1;
        }

        /// <summary>
        /// How many attempts the job may take in all; 0 when it is not retried.
        /// </summary>
        public static int GetRetryAttempts(this JobEntry job) => Number(job, "_retry_attempts", 0);

        /// <summary>
        /// Seconds to wait before a first attempt runs.
        /// </summary>
        public static double GetExecutionDelay(this JobEntry job)
        {
            return job.Metadata != null && job.Metadata.TryGetValue("_execution_delay", out var delay) && delay != null
                ? Convert.ToDouble(delay, CultureInfo.InvariantCulture)
                : 0;
        }

        public static void SetExecutionDelay(this JobEntry job, double seconds)
        {
            job.Metadata["_execution_delay"] = seconds;
        }

        public static bool IsSystemImageUpgradeJob(this JobEntry job) => job.ContainsFunction("nilrt_system_image.install");

        public static bool IsSoftwareDeployJob(this JobEntry job)
        {
            return job.ContainsFunction("pkg.install") || job.ContainsFunction("pkg.remove") || job.ContainsFunction("pkg.upgrade");
        }

        public static bool IsDispatched(this JobEntry job) => job.DispatchedTimestamp != null;

        /// <summary>
        /// Timed out when the "timeout" metadata (seconds; none or 0: no timeout) has passed since dispatch.
        /// </summary>
        public static bool IsJobTimedOut(this JobEntry job)
        {
            var timeout = Number(job, "timeout", 0);
            return timeout > 0 && job.DispatchedTimestamp is DateTime dispatched
                && DateTime.UtcNow > dispatched.ToUniversalTime().AddSeconds(timeout);
        }

        /// <summary>
        /// A failed result: per function the timed-out return code.
        /// </summary>
        public static JobResultData MakeTimeoutResult(this JobEntry job)
        {
            var count = job.GetFunctionCount();
            return new JobResultData
            {
                Jid = job.Jid,
                Id = job.Id,
                Metadata = job.Metadata,
                RetCode = Enumerable.Repeat(TimedOutErrorReturnCode, count).ToList(),
                Success = Enumerable.Repeat(false, count).ToList(),
            };
        }

        public static bool HasBootTimeSet(this JobEntry job) => HasState(job, BootTimeKey);

        public static bool HasSystemImageInstalledTimeSet(this JobEntry job) => HasState(job, SystemImageInstalledTimeKey);

        public static bool HasProcessIdSet(this JobEntry job) => HasState(job, ProcessIdKey);

        public static bool HasNetworkSettingsSet(this JobEntry job) => HasState(job, NetworkSettingsKey);

        public static object GetNetworkSettings(this JobEntry job)
        {
            return job.StateData != null && job.StateData.TryGetValue(NetworkSettingsKey, out var settings) ? settings : null;
        }

        /// <summary>
        /// Replaces each secret keyword argument by its encryption (marked, so it is encrypted once).
        /// </summary>
        public static void EncryptSensitiveData(this JobEntry job, ISystemsManagementEncryptionProvider provider)
        {
            TransformSensitiveArguments(job, value =>
                value.StartsWith(EncryptedPrefix, StringComparison.Ordinal) ? value : EncryptedPrefix + provider.Encrypt(value));
        }

        /// <summary>
        /// Turns encrypted secret keyword arguments back into their plain text, for sending the job.
        /// </summary>
        public static void DecryptSensitiveData(this JobEntry job, ISystemsManagementEncryptionProvider provider)
        {
            TransformSensitiveArguments(job, value =>
                value.StartsWith(EncryptedPrefix, StringComparison.Ordinal) ? provider.Decrypt(value.Substring(EncryptedPrefix.Length)) : value);
        }

        /// <summary>
        /// A copy whose secret keyword arguments read "********".
        /// </summary>
        public static JobEntry HideSensitiveData(this JobEntry job)
        {
            var copy = (JobEntry)job.Clone();
            TransformSensitiveArguments(copy, _ => HiddenValue);
            return copy;
        }

        private static void TransformSensitiveArguments(JobEntry job, Func<string, string> transform)
        {
            if (job.Config?.Arg == null)
            {
                return;
            }

            for (var i = 0; i < job.Config.Arg.Count; i++)
            {
                var arguments = job.Config.Arg[i];
                if (arguments == null)
                {
                    continue;
                }

                for (var j = 0; j < arguments.Count; j++)
                {
                    if (arguments[j] is IDictionary<string, object> keywordArguments)
                    {
                        var copy = new Dictionary<string, object>(keywordArguments);
                        foreach (var name in SensitiveArgumentNames)
                        {
                            if (copy.TryGetValue(name, out var value) && value is string text)
                            {
                                copy[name] = transform(text);
                            }
                        }

                        arguments[j] = copy;
                    }
                }
            }
        }

        private static bool Flag(JobEntry job, string key)
        {
            return job.Metadata != null && job.Metadata.TryGetValue(key, out var value) && value is bool flag && flag;
        }

        private static int Number(JobEntry job, string key, int defaultValue)
        {
            return job.Metadata != null && job.Metadata.TryGetValue(key, out var value) && value != null
                ? Convert.ToInt32(value, CultureInfo.InvariantCulture)
                : defaultValue;
        }

        private static bool HasState(JobEntry job, string key) => job.StateData != null && job.StateData.ContainsKey(key);
    }

    public interface IJobsDataStore
    {
        Task InsertJobs(IEnumerable<JobEntry> jobs);

        Task<JobEntry> GetJob(SaltJobResourceId resourceId);

        /// <summary>
        /// The jobs of the organization, newest first, narrowed by each criterion that is not null
        /// (minionIds: the systems whose jobs may be listed).
        /// </summary>
        Task<IEnumerable<JobEntry>> GetJobs(string orgId, string jobId, JobState? state, string function, IEnumerable<string> minionIds, int skip = 0, int take = int.MaxValue);

        /// <summary>
        /// The jobs in the state that are not queued, oldest first.
        /// </summary>
        Task<IEnumerable<JobEntry>> GetJobs(JobState state);

        Task<IEnumerable<object>> QueryJobs(IEnumerable<string> minionIds, Query query);

        Task<long> GetJobsCountInStates(IEnumerable<JobState> states, IEnumerable<string> minionIds);

        Task RemoveJob(SaltJobResourceId resourceId);

        Task RemoveJobs(IEnumerable<SaltJobResourceId> resourceIds);

        Task RemoveJobs(string orgId, IEnumerable<string> minionIds);

        Task RemoveOldJobs(int lifetimeInDays);

        /// <summary>
        /// Cancels the jobs that have not been dispatched yet; returns those it could not cancel.
        /// </summary>
        Task<IEnumerable<SaltJobResourceId>> CancelJobs(IEnumerable<SaltJobResourceId> resourceIds);

        Task UpdateJobProgress(string jid, string minionId, object progressInfo);

        /// <summary>
        /// Moves the job to the state unless it is there already; 1 when it moved, 0 otherwise.
        /// </summary>
        Task<long> UpdateJobState(JobEntry job, JobState state);

        Task MarkJobAsCompleted(JobResultData result, JobState state);

        Task<IEnumerable<JobMinion>> GetMinionsWithQueuedJobsInState(JobState state);

        Task<IEnumerable<string>> GetMinionsWithRefreshJobsInState(JobState state);

        /// <summary>
        /// The system's oldest queued job that is still waiting; none while the system is locked.
        /// </summary>
        Task<JobEntry> GetNextNonDispatchedQueuedJob(string orgId, string minionId, bool minionLocked);

        Task<IEnumerable<JobEntry>> GetQueuedJobsInProgress(string orgId, string minionId);

        Task<IEnumerable<JobEntry>> GetNonDispatchedRefreshJobs(JobState state);

        /// <summary>
        /// Marks the job scheduled; false when another caller already did.
        /// </summary>
        Task<bool> SetJobScheduledToRunTimestamp(JobEntry job);

        Task SetJobDispatchTimestamp(JobEntry job);

        /// <summary>
        /// Marks the job's completion as being handled; false when another caller handles it.
        /// </summary>
        Task<bool> SetCompletingJobTimestamp(JobEntry job);

        Task<IEnumerable<JobEntry>> GetDispatchedJobs(JobState state);

        Task<IEnumerable<JobEntry>> GetDispatchedJobs(string orgId, string minionId, JobState state);

        Task SetJobMinionBootTime(SaltJobResourceId resourceId, string bootTime);

        Task<string> GetJobMinionBootTime(SaltJobResourceId resourceId);

        Task SetSystemImageInstalledTime(SaltJobResourceId resourceId, string installedTime);

        Task<string> GetSystemImageInstalledTime(SaltJobResourceId resourceId);

        Task SetJobMinionProcessId(SaltJobResourceId resourceId, long processId);

        Task<long> GetJobMinionProcessId(SaltJobResourceId resourceId);

        Task SetJobMinionNetworkSettings(SaltJobResourceId resourceId, object networkSettings);

        /// <summary>
        /// Marks the job resent; false when it was resent before.
        /// </summary>
        Task<bool> SetJobResent(SaltJobResourceId resourceId);
    }
}

namespace NationalInstruments.SystemsManagementService.Infrastructure.Model
{
    /// <summary>
    /// A query in the dynamic LINQ language: filter, order, projection, paging.
    /// </summary>
    public class Query
    {
        public string Filter { get; set; }

        public string OrderBy { get; set; }

        public string Projection { get; set; }

        public int Skip { get; set; }

        public int Take { get; set; }
    }
}
