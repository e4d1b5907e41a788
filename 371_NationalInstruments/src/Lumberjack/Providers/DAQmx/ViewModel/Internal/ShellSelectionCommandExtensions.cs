/*
 * Extension methods that run an action against the DAQmx processing element found in a selection
 * of view models. They schedule the work through the host's ScheduledActivityManager and wrap it
 * in a transaction on that element's transaction manager.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal static class ShellSelectionCommandExtensions
    {
        public static void TransactWithPostTransactionOnUIIfNecessary(this ShellSelectionCommand command, IEnumerable<IViewModel> selection, string description, Action action)
        {
            // Only the first DAQmxProcessingElementModel in the selection is used; if there is
            // none, the action never runs.
            var peModel = selection.Select(vm => vm.Model).OfType<DAQmxProcessingElementModel>().FirstOrDefault();
            if (peModel == null)
                return;
            var task = peModel.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityIfNecessaryAsync(AsyncTaskPriorityToken.WorkerNormal, description, () =>
            {
                using (var transaction = peModel.TransactionManager.BeginTransaction(description))
                {
                    action();
                    // The same action runs inside the transaction and is also registered on
                    // peModel as an anonymous post-transaction side effect before the commit.
                    peModel.TransactionManager.AttachAnonymousPostTransactionSideEffect(peModel, action);
                    transaction.Commit();
                }
            });
            // The returned task is not awaited, so the caller continues without waiting for or
            // observing the scheduled work.
            AsyncHelpers.IgnoreAwait(task);
        }
        public static void TransactTopLevelAndDiscardOnUIIfNecessary(this ShellSelectionCommand command, IEnumerable<IViewModel> selection, string description, Action action)
        {
            var peModel = selection.Select(vm => vm.Model).OfType<DAQmxProcessingElementModel>().FirstOrDefault();
            if (peModel == null)
                return;
            var task = peModel.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityIfNecessaryAsync(AsyncTaskPriorityToken.WorkerNormal, description, () =>
            {
                peModel.TransactionManager.TransactTopLevelAndDiscard(description, action);
            });
            AsyncHelpers.IgnoreAwait(task);
        }

        public static IEnumerable<T> GetSelectedModels<T>(this ShellSelectionCommand command, IEnumerable<IViewModel> selection) where T : Element
        {
            // ToList takes a snapshot of the models of type T at call time.
            return selection.Select(vm => vm.Model).OfType<T>().ToList();
        }
    }
}
