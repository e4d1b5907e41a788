/*
 * Runs a software deploy whose minion may reconnect during the job. When the minion's state
 * becomes CONNECTED_REFRESH_PENDING, it sends a saltutil.running query to that minion. If the
 * query's result does not list the deploy's Jid, the deploy is sent again. When the deploy
 * completes, AfterExecute updates the minion table from its result and strips flagged success
 * data.
 */
using System;
using System.Linq;

using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Minions;

namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    internal class SoftwareDeployStrategy : BreakingMinionConnectionJobExecuteStrategy
    {
        private Repository.Model.v1.Jobs.JobEntry _saltUtilRunningJob;
        private System.Threading.Tasks.Task _underlyingSaltUtilTask;

        public SoftwareDeployStrategy(Repository.Model.v1.Jobs.JobEntry job,
                              ISaltClientContext context,
                              IJobsFacade jobsFacade,
                              IMinionsFacade minionsFacade)
            : base(job, context, jobsFacade, minionsFacade)
        {
            // A reusable query job aimed only at this job's minion; its Jid is replaced on each
            // send.
            _saltUtilRunningJob = new Repository.Model.v1.Jobs.JobEntry
            {
                Config = new Repository.Model.v1.Jobs.JobConfigurationEntry
                {
                    Tgt = new System.Collections.Generic.List<string> { job.Id },
                    Fun = new System.Collections.Generic.List<string> { "saltutil.running" }
                }
            };
        }

        /// <summary>
        /// Replaces the base grains check, so this strategy never completes from a grains update.
        /// Each qualifying state change starts a new query with a fresh Jid, and only the latest
        /// Jid is matched in HandleJobCompleted.
        /// </summary>
        protected override void HandleMinionUpdated(object sender, MinionUpdatedEventArgs args)
        {
            if (args.MinionId == Job.Id &&
                args.UpdatedFields.Contains(UpdatableMinionProperty.State) &&
                MinionsFacade.GetMinion(Job.Id).Connected.Data.State == Repository.Model.v1.Minions.MinionState.CONNECTED_REFRESH_PENDING)
            {
                _underlyingSaltUtilTask = System.Threading.Tasks.Task.Run(async () =>
                {
                    // execute 'saltutil.running' when minion re-connects (minion may have been waiting for a repo refresh before).
                    _saltUtilRunningJob.Jid = Guid.NewGuid().ToString();
                    await JobsHelpers.SendJobToExecutor(_saltUtilRunningJob, Context.Executor, Context.Logger).ConfigureAwait(false);
                });
            }
        }

        protected override void HandleJobCompleted(object sender, JobCompletedEventArgs args)
        {
            base.HandleJobCompleted(sender, args);

            JobResultData jobResult = args.JobResult;
            if (jobResult.Jid == _saltUtilRunningJob.Jid)
            {
                // True when the first return entry is a list holding an item whose "jid" equals
                // this job's Jid, false when no item matches, and null when the return is missing
                // or not a list; false and null both resend.
                var result = (jobResult.Return?.FirstOrDefault() as System.Collections.Generic.List<object>)
                                ?.Any(item => (item as System.Collections.Generic.Dictionary<string, object>).Value<string>("jid") == Job.Jid);

                if (!(result.HasValue && result.Value))
                {
                    // MinionUpdated is detached because RunAsync calls BeforeExecute, which
                    // attaches it again, so only one subscription is left.
                    Context.Client.JobCompleted -= HandleJobCompleted;
                    MinionsFacade.MinionUpdated -= HandleMinionUpdated;
                    RunAsync(true);
                }
            }
        }

        public override void AfterExecute(JobResultData result)
        {
            base.AfterExecute(result);
            RefreshMetadataHelpers.UpdateMinionTable(Job, result, MinionsFacade, JobsFacade);
            RefreshMetadataHelpers.StripSuccessDataFromResult(Job, result);
        }
    }
}
