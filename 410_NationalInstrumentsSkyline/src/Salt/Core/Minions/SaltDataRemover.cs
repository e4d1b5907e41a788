using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.SkylineUtilities.SystemsManagement;
using System.Collections.Generic;
using System.Threading;

namespace NationalInstruments.Skyline.Salt.Core.Minions
{
    /// <summary>
    /// Class for removing the minion data from salt.
    /// </summary>
    public class SaltDataRemover : ISaltDataRemover
    {
        private ISaltClientContext _context;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltDataRemover"/> class.
        /// </summary>
        /// <param name="context">The salt client context.</param>
        public SaltDataRemover(ISaltClientContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Remove the minion from amqp user, keys and pillars.
        /// </summary>
        /// <param name="minionIds">The minion id collection to be removed.</param>
        public void RemoveAmqpUsersKeysPillars(IEnumerable<string> minionIds)
        {
            // All ids go as one argument in a single request, so they are sent and retried
            // together.
            var saltRunnerRequest = new SaltRunnerRequest { Function = "nisysmgmt.unregister_minions", Arguments = new object[] { minionIds } };
            var saltRunner = new SaltRunner(_context.AmqpServiceCommunicator, _context.Logger, 30000);

            // Up to five attempts, and the same request with the full id list is sent each time.
            for (var trial = 0; trial < 5; trial++)
            {
                var saltRunnerResult = saltRunner.Run(saltRunnerRequest);
                // Any nonzero status code counts as a failed attempt.
                if (saltRunnerResult.StatusCode == 0)
                {
                    return;
                }
                // Retry after 1 second.
                Thread.Sleep(1000);
            }
            // Reached only when all five attempts returned a nonzero status.
            throw new SaltConnectionException();
        }
    }
}
