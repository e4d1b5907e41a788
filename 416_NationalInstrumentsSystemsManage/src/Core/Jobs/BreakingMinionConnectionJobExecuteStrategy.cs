/*
 * Completes jobs whose outcome can only be judged after the minion's connection changes.
 * BeforeExecute runs SetupJobData first, then the base decryption, and then subscribes to minion
 * updates. When an update for this job's org and minion includes the connection status, the
 * subclass's HasJobFinishedSuccessfully decides whether a result exists. A non-null result goes to
 * OnJobCompleted, whose AfterExecute removes the subscription.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using System.Threading.Tasks;
using System.Linq;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    internal abstract class BreakingMinionConnectionJobExecuteStrategy : GenericJobExecuteStrategy
    {
        protected IMinionsDataStore MinionsDataStore { get; }

        protected BreakingMinionConnectionJobExecuteStrategy(
            JobEntry job,
            ISaltClientContext context,
            IJobsDataStore jobsDataStore,
            IMinionsDataStore minionsDataStore,
            ISystemsManagementEncryptionProvider encryptionProvider) : base(job, context, jobsDataStore, encryptionProvider)
        {
            MinionsDataStore = minionsDataStore;
        }

        protected virtual Task SetupJobData()
        {
            return Task.CompletedTask;
        }

        protected virtual Task<JobResultData> HasJobFinishedSuccessfully()
        {
            return null;
        }

        public override async Task<bool> BeforeExecute()
        {
            // Subclass setup runs before the base decryption and before the subscription, so no
            // update is handled until setup has finished.
            await SetupJobData();

            var beforeExecuteResult = await base.BeforeExecute();
            // The handler stays attached until AfterExecute runs, so any path that finishes the
            // job must reach AfterExecute to detach it.
            MinionsDataStore.MinionUpdated += HandleMinionUpdated;

            return beforeExecuteResult;
        }

        protected virtual async Task HandleMinionUpdated(object sender, MinionUpdatedEventArgs args)
        {
            // The filter uses org and minion id only, not Jid, so any connection-status change on
            // this minion triggers the check.
            if (args.OrgId == Job.GetOrgId() && args.MinionId == Job.Id)
            {
                if (args.UpdatedFields.Contains(UpdatableMinionProperty.MinionConnectionStatus))
                {
                    var jobResult = await HasJobFinishedSuccessfully();

                    // A null result means the job is not finished yet, and the handler waits for
                    // the next connection-status update.
                    if (jobResult != null)
                    {
                        await OnJobCompleted(jobResult);
                    }
                }
            }
        }

        public async override Task AfterExecute(JobResultData result)
        {
            await base.AfterExecute(result);

            // The handler is detached after the base integrity step, so later updates cannot
            // complete this job a second time.
            MinionsDataStore.MinionUpdated -= HandleMinionUpdated;
        }
    }
}
