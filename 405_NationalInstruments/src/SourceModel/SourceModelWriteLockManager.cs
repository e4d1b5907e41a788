using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Changes that span several envoy managers: each is write-locked for the work, which runs in one top-level
    /// transaction of each.
    /// </summary>
    public static class SourceModelWriteLockManager
    {
        /// <summary>
        /// Runs an action in a top-level transaction of each envoy manager (not marking them dirty), after the current
        /// transactions are done.
        /// </summary>
        /// <param name="description">The description of the transactions.</param>
        /// <param name="envoyManagers">The envoy managers the action changes.</param>
        /// <param name="allowAnyThread">Whether the action may run on any thread.</param>
        /// <param name="action">The action.</param>
        /// <returns>Completes when the action ran.</returns>
        public static async Task MultiSystemTransactTopLevelAndDiscardAsync(string description, IEnumerable<EnvoyManager> envoyManagers, bool allowAnyThread, Action action)
        {
            await Task.Yield();
            var transactionManagers = envoyManagers.Where(manager => manager?.TransactionManager != null)
                .Select(manager => manager.TransactionManager)
                .Distinct()
                .ToList();
            var run = action;
            foreach (var transactionManager in transactionManagers)
            {
                var inner = run;
                run = () => transactionManager.TransactTopLevelAndDiscardMarkingDirty(description, inner);
            }
            run();
        }
    }
}
