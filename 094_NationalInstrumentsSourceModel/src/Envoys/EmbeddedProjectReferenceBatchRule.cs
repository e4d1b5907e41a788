/*
 * A batch rule that, for each Name property change on an EmbeddedProjectReference in a transaction
 * batch, copies the new name onto the reference's definition and onto the definition's parent
 * namespace. This keeps the name-based namespace lookups in EmbeddedProjectReference.Validate and
 * RemoveFromProject matching after a rename. Execute gathers the single handler's status and lets
 * the transaction helper combine it into the rule's result.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Keeps the the name property of an <see cref="EmbeddedProjectReference"/> in sync with it's owned <see cref="Definition"/>'s name property
    /// </summary>
    public class EmbeddedProjectReferenceBatchRule : ModelBatchRule
    {
        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            List<TransactionResultStatus> results = new List<TransactionResultStatus>();
            results.Add(HandleNameChange(transactions, context));
            // With one entry in the list, the effective result comes from HandleNameChange alone.
            return context.TransactionHelper.GetEffectiveResult(results);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private TransactionResultStatus HandleNameChange(List<TransactionItem> transactions, TransactionContext context)
        {
            // The query is deferred, so it filters the items only when the foreach below runs;
            // changes to other properties or other element types are ignored.
            var propertyChanges = from t in transactions.OfType<PropertyTransactionItem>()
                                  where t.TargetElement is EmbeddedProjectReference &&
                                  t.PropertyName == "Name"
                                  select t;

            foreach (var propertyChange in propertyChanges)
            {
                var reference = (EmbeddedProjectReference)propertyChange.TargetElement;
                // References without a definition are skipped and keep only their own new name.
                if (reference.Definition != null)
                {
                    reference.Definition.Name = reference.Name;
                    // The parent is renamed only when it is a Namespace.
                    Namespace defParent = reference.Definition.Parent as Namespace;
                    if (defParent != null)
                    {
                        defParent.Name = reference.Name;
                    }
                }
            }
            // Always Success, so this rule never fails a batch.
            return TransactionResultStatus.Success;
        }
    }
}
