/*
 * Wraps the run of one job with hooks before and after execution. AfterExecute receives the result
 * data, and completion is signalled through JobCompleted.
 */
using System;
using NationalInstruments.Skyline.Salt.Core.Client;

namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    public interface IJobExecuteStrategy<TJobEntry>
    {
        TJobEntry Job { get; }
        void RunAsync(bool sendJobToExecutor);
        void BeforeExecute();
        void AfterExecute(JobResultData result);

        event EventHandler<JobCompletedEventArgs> JobCompleted;
    }
}
