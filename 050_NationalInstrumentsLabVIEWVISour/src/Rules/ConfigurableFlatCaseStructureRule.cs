using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    /// <summary>
    /// Contains rules associated with the Configurable Flat Case Structure.
    /// </summary>
    [Export(typeof(ModelBatchRule))]
    [ExportMetadata("ModelName", "VirtualInstrument")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ConfigurableFlatCaseStructureRule : ModelBatchRule
    {
        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            // Record rule status so we can combine the status before returning
            List<TransactionResultStatus> status = new List<TransactionResultStatus>();
            // Only the parenting step's status feeds the combined result; the other handlers
            // return nothing, so their outcome cannot change what this rule reports.
            status.Add(HandleParenting(transactions, context));
            // Positioning runs before tunnel removal and bounds handling, so sequence terminals
            // are first lined up on newly created structures and then realigned for any diagram
            // whose bounds changed in this batch.
            HandleInitialPositioning(transactions, context);
            HandleTunnels(transactions);
            HandleBoundsChanges(transactions);
            return context.TransactionHelper.GetEffectiveResult(status);
        }
        
        /// <summary>
        /// Ensures the views of configurable flat case structures when they are created or when their case diagrams are created or removed.
        /// </summary>
        /// <param name="transactions">List of TransactionItems in the transaction.</param>
        /// <param name="context">Information about the context of the action being taken on the case structure.</param>
        /// <returns>Whether we are successful with executing the batch rule transactions.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private TransactionResultStatus HandleParenting(List<TransactionItem> transactions, TransactionContext context)
        {
            IEnumerable<ParentChildTransactionItem> caseStructures = transactions.OfType<ParentChildTransactionItem>().Where(
                t => t.TargetElement is ConfigurableFlatCaseStructure && t.ChangeType == ParentChildChangeType.Created);
            foreach (ParentChildTransactionItem caseStructureCreated in caseStructures)
            {
                ConfigurableFlatCaseStructure caseStructure = (ConfigurableFlatCaseStructure)caseStructureCreated.TargetElement;
                caseStructure.EnsureView();
            }

            // Diagrams touched while the parent transaction is tagged as a parse are skipped, so
            // loading a file does not rebuild views. Both created and removed diagrams pass this
            // filter; the loop below tells them apart.
            IEnumerable<ParentChildTransactionItem> caseDiagrams = transactions.OfType<ParentChildTransactionItem>().Where(
                t => t.TargetElement is CaseDiagram && t.AnyParent is ConfigurableFlatCaseStructure && t.ParentTransaction.GetTag("ParseTransaction") == null);
            foreach (ParentChildTransactionItem caseDiagramCreated in caseDiagrams)
            {
                CaseDiagram caseDiagram = caseDiagramCreated.TargetElement as CaseDiagram;
                // Structure may be null or not flat here, hence the null check in the created
                // branch.
                ConfigurableFlatCaseStructure caseStructure = caseDiagram.Structure as ConfigurableFlatCaseStructure;

                if (caseDiagramCreated.ChangeType == ParentChildChangeType.Created)
                {
                    if (caseStructure != null)
                    {
                        caseStructure.EnsureView();
                    }
                }
                else if (caseDiagramCreated.ChangeType == ParentChildChangeType.RemovedFromParent)
                {
                    // A removed diagram no longer reports its structure, so the former parent from
                    // the transaction item is used instead. This cast is not null-checked, which
                    // relies on the AnyParent filter above having matched through the old parent.
                    caseStructure = caseDiagramCreated.OldParent as ConfigurableFlatCaseStructure;
                    caseStructure.EnsureView();
                }
            }
            return TransactionResultStatus.Success;
        }

        /// <summary>
        /// This will delete any CaseTunnels that are added to the ConfigurableFlatCaseStructure.
        /// </summary>
        /// <param name="transactionItems">TransactionItems involved in transaction.</param>
        private static void HandleTunnels(List<TransactionItem> transactionItems)
        {
            // Tunnels created directly on the flat case structure are matched only when the
            // structure is their new parent; tunnels created elsewhere are left alone.
            var caseTunnels = from t in transactionItems.OfType<ParentChildTransactionItem>() where 
                                  t.TargetElement is ConfigurableCaseTunnel && t.ChangeType == ParentChildChangeType.Created && t.NewParent is ConfigurableFlatCaseStructure
                                  select t;
            caseTunnels.ForEach(t => ((ConfigurableCaseTunnel)t.TargetElement).Delete());
        }
        
        /// <summary>
        /// Resets the position of sequence nodes of new structures and case diagrams to the center of the diagram.
        /// Also makes sure sequence terminals are aligned with the bounds.
        /// </summary>
        /// <param name="transactions">List of TransactionItems in the transaction.</param>
        /// <param name="context">Information about the context of the action being taken on the case structure.</param>
        private static void HandleInitialPositioning(List<TransactionItem> transactions, TransactionContext context)
        {
            // The tag checks read the context's parent transaction, not the item's, so a parse or
            // a case-type switch suppresses repositioning for every structure in the batch at
            // once.
            var flatCaseStructures = from t in transactions.OfType<ParentChildTransactionItem>() where 
                                  t.TargetElement is ConfigurableFlatCaseStructure && t.ChangeType == ParentChildChangeType.Created && context.ParentTransaction.GetTag("ParseTransaction") == null && context.ParentTransaction.GetTag("SwitchingCaseType") == null
                              select t;
            // Nodes are snapped to the center before terminals are lined up, so alignment works
            // from the final node positions.
            foreach (ParentChildTransactionItem flatCaseStructure in flatCaseStructures)
            {
                ((ConfigurableFlatCaseStructure)flatCaseStructure.TargetElement).SnapSequenceNodesToCenter();
                ((ConfigurableFlatCaseStructure)flatCaseStructure.TargetElement).KeepSequenceTerminalsInLine();
            }

            // Only diagrams whose new parent is a flat case structure are recentered. The
            // structure's own terminals are not realigned here; a resulting bounds change is
            // picked up by HandleBoundsChanges.
            var caseDiagrams = from t in transactions.OfType<ParentChildTransactionItem>()
                               where
                                   t.TargetElement is ConfigurableCaseDiagram &&
                                   t.ChangeType == ParentChildChangeType.Created && 
                                   context.ParentTransaction.GetTag("ParseTransaction") == null && 
                                   t.NewParent is ConfigurableFlatCaseStructure &&
                                   context.ParentTransaction.GetTag("SwitchingCaseType") == null
                               select t;
            foreach (ParentChildTransactionItem caseDiagram in caseDiagrams)
            {
                ((ConfigurableCaseDiagram)caseDiagram.TargetElement).SnapSequenceNodesToCenter();
            }
        }

        /// <summary>
        /// Keeps the sequence terminals aligned, if the case diagram bounds are changed.
        /// </summary>
        /// <param name="transactions">List of TransactionItems in the transaction.</param>
        private static void HandleBoundsChanges(List<TransactionItem> transactions)
        {
            // Materialized into a list before the loop, because realigning terminals may change
            // bounds again while the loop is still running.
            List<BoundsChange<ConfigurableCaseDiagram>> boundsChanges = transactions.BoundsChanges<ConfigurableCaseDiagram>().ToList();
            foreach (BoundsChange<ConfigurableCaseDiagram> boundsChange in boundsChanges)
            {
                // Diagrams of other structure kinds also raise bounds changes and are ignored.
                if (boundsChange.TargetElement.Structure is ConfigurableFlatCaseStructure)
                {
                    ((ConfigurableFlatCaseStructure)boundsChange.TargetElement.Structure).KeepSequenceTerminalsInLine();
                }               
            }
        }
    }
}
