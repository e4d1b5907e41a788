/*
 * Declares the job API: posting, counting, querying, cancelling and removing jobs, plus reading
 * and writing per-job boot time, image install time and network settings. Many signatures match
 * IJobsDataStore, but CancelJobs here returns nothing where the store returns resource IDs. The
 * interface adds a JobCompleted event and is IDisposable, so its owner must dispose it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Core.Jobs
{
   public interface IJobsFacade : IDisposable
   {
      long GetJobsCount(IEnumerable<JobState> states);
      void PostJob(JobEntry job);
      void CancelJobs(IEnumerable<SaltJobResourceId> resourceIds);
      IEnumerable<JobEntry> GetJobs(string jobId, JobState? state, string function, string minionId);

      event EventHandler<JobCompletedEventArgs> JobCompleted;
      void RemoveJobs(IEnumerable<string> minionIds);
      IQueryable QueryJobs(Query query);
      void RemoveJob(SaltJobResourceId job);
      void SetJobMinionBootTime(SaltJobResourceId job, string bootTime);
      string GetJobMinionBootTime(SaltJobResourceId job);
      void SetSystemImageInstalledTime(SaltJobResourceId job, string systemImageInstalledTime);
      string GetSystemImageInstalledTime(SaltJobResourceId job);
      void SetJobMinionNetworkSettings(SaltJobResourceId job, object networkSettings);
      object GetJobMinionNetworkSettings(SaltJobResourceId job);
      IEnumerable<JobEntry> GetDispatchedJobs(IEnumerable<SaltJobResourceId> jobs);
   }
}
