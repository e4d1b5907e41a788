/*
 * Declares the scheduler contract. Scheduling returns a bool per job, cancellation returns
 * resource IDs, jobs can be removed per minion, completion arrives through JobCompleted, and
 * owners must dispose it.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Core.Jobs
{
    public interface IScheduler : IDisposable
    {
        bool ScheduleJobIfNeeded(JobEntry job);
        IEnumerable<SaltJobResourceId> CancelJobs(IEnumerable<SaltJobResourceId> resourceIds);
        void RemoveJobs(IEnumerable<string> minionIds);
        event EventHandler<JobCompletedEventArgs> JobCompleted;
    }
}
