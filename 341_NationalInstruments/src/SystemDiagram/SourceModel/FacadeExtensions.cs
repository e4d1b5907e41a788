using System;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Extension methods for <see cref="IFacade"/>.
    /// </summary>
    public static class FacadeExtensions
    {
        /// <summary>
        /// Replaces a <see cref="IProcess"/> with an item from the catalog.
        /// Starts a transaction to perform portions of the managed replacement,
        /// and then closes them as soon as they are already executed. This makes it
        /// compatible with code that relies on intermediate model updates, such as
        /// SCT's UI layer.
        /// </summary>
        /// <param name="facade">The facade used to replace the target.</param>
        /// <param name="originalProcess">The process to replace.</param>
        /// <param name="catalogItem">The catalog item to use as the replacment.</param>
        /// <param name="newProcess">The process from the catalog.</param>
        public static bool TryReplaceProcessWithCatalogItemUsingIntermediateTransactions(this IFacade facade,
            IProcess originalProcess, XName catalogItem, out IProcess newProcess)
        {
            // A null composite means the replacement cannot be built. The out value is then null
            // and nothing is changed.
            var composite = facade.CreateCompositeActionToReplaceProcessWithCatalogItem(originalProcess, catalogItem);
            if (composite == null)
            {
                newProcess = null;
                return false;
            }

            // Marking this transaction all our intermediate transactions are rolled back, the rules will all properly run.
            FinalRuleExecuteTag.SetShouldAlwaysExecute(facade.TransactionManager.ActiveCompositeTransaction, true);
            foreach (var replacementStep in composite.Actions)
            {
                // Each step gets its own committed transaction, so the model is updated after
                // every step rather than only at the end. An exception in a step disposes its
                // transaction without committing it and stops the remaining steps.
                using (var transaction = facade.TransactionManager.BeginTransaction(replacementStep.Description, TransactionPurpose.UserDataChange))
                {
                    replacementStep.Action();
                    transaction.Commit();
                }
            }

            newProcess = composite.Result;
            // Success depends on the composite producing a result, even when every step has
            // already run and committed.
            return newProcess != null;
        }
    }
}
