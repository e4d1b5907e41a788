/*
 * Produces the execution strategy that runs one TJob.
 */
namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    public interface IExecuteStrategyFactory<TJob>
    {
        IJobExecuteStrategy<TJob> Create(TJob job);
    }
}
