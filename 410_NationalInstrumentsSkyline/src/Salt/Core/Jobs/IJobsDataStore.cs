/*
 * Declares the persistence operations behind job handling: inserting, querying, cancelling and
 * removing JobEntry records, and moving them between JobState values. It also covers storing
 * per-job minion snapshots (boot time, image install time, network settings, package map) and
 * recording dispatch of queued jobs per minion. Several state writes return a long, and
 * SetJobDispatchTimestamp returns a bool.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Core.Jobs
{
   // Internal interface used for accessing the jobs collection in the DB.
   // This interface is not meant to be used in any public logic.
   // Use IJobsFacade instead.
   public interface IJobsDataStore
   {
      long MarkJobAsCompleted(JobResultData result, JobState state);
      long UpdateJobState(JobEntry job, JobState state);
      void InsertJobs(IEnumerable<JobEntry> jobs);
      IEnumerable<JobEntry> GetJobs(JobState state);
      long GetJobsCountInStates(IEnumerable<JobState> states);
      IEnumerable<JobEntry> GetJobs(string jobId, JobState? state, string function, string minionId);
      IEnumerable<SaltJobResourceId> CancelJobs(IEnumerable<SaltJobResourceId> resourceIds);
      void SetJobMinionBootTime(SaltJobResourceId job, string bootTime);
      string GetJobMinionBootTime(SaltJobResourceId job);
      void SetSystemImageInstalledTime(SaltJobResourceId job, string systemImageInstalledTime);
      string GetSystemImageInstalledTime(SaltJobResourceId job);
      void SetJobMinionNetworkSettings(SaltJobResourceId job, object networkSettings);
      /// <summary>
      /// Network settings are stored and returned as an untyped object, so callers must cast to the
      /// shape they stored.
      /// </summary>
      object GetJobMinionNetworkSettings(SaltJobResourceId job);
      void SetMinionSystemLinkPackages(SaltJobResourceId job, Dictionary<string, string> packages);
      Dictionary<string, string> GetMinionSystemLinkPackages(SaltJobResourceId job);
      bool SetJobDispatchTimestamp(JobEntry job);
      JobEntry GetNextNonDispatchedQueuedJob(string minionId, bool isLocked);
      IEnumerable<JobEntry> GetQueuedJobsInProgress(string minionId);
      void RemoveJobs(IEnumerable<string> minionIds);
      /// <summary>
      /// Returns the non-generic IQueryable, so callers get no element type and must cast or
      /// enumerate as object.
      /// </summary>
      IQueryable QueryJobs(Query query);
      void RemoveJob(SaltJobResourceId job);
      void UpdateJobProgress(string jobId, string minionId, object newProgressInfo);
      IEnumerable<JobEntry> GetDispatchedJobs(IEnumerable<SaltJobResourceId> jobs);
   }
}
