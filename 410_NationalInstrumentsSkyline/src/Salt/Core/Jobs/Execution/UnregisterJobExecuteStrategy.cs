/*
 * Finishes an unregister job by deleting the minion's stored data when every function succeeded
 * and broadcasting the outcome over AMQP with a status code. The code is 0 for success and a fixed
 * non-zero value otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Errors = NationalInstruments.Skyline.Salt.Errors;

using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;

namespace NationalInstruments.Skyline.Salt.Core.Jobs.Execution
{
    internal class UnregisterJobExecuteStrategy : GenericJobExecuteStrategy
    {
        private readonly IMinionsFacade _minionsFacade;

        public UnregisterJobExecuteStrategy(JobEntry job, ISaltClientContext context, IJobsFacade jobsFacade, IMinionsFacade minionsFacade) : base(job, context, jobsFacade)
        {
            _minionsFacade = minionsFacade;
        }

        public override void AfterExecute(JobResultData result)
        {
            base.AfterExecute(result);

            // Hidden jobs return before the deletion, the broadcast and the unsubscribe at the
            // end.
            if (Job.IsHidden())
            {
                return;
            }

            int statusCode = 0;

            // A SaltConnectionException from deletion or publishing is swallowed; if deletion
            // throws, no broadcast is sent.
            try
            {
                if (result.Success.All(x => x))
                {
                    _minionsFacade.DeleteMinionsData(new List<string> { Job.Id });
                }
                else
                {
                    statusCode = -2147467259;
                }

                var unregisterMsg = new SystemsManagementUnregistrationCompletedBroadcast(new List<string>{ Job.Id }, statusCode);
                Context.AmqpServiceCommunicator.PublishBroadcast(unregisterMsg);
            }
            catch (Errors.SaltConnectionException)
            {
            }

            // Detaches this strategy from the client's job completion event once the job is
            // handled.
            Context.Client.JobCompleted -= HandleJobCompleted;
        }
    }
}
