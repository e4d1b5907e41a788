/*
 * Validates and repairs case structures at the end of a transaction batch. Execute runs three
 * handlers in a fixed order (selector removal, case diagram parenting, then structure resizing),
 * adjusts border nodes through CoreBatchRule, and folds the three statuses into one through the
 * transaction helper. The diagram and resize handlers change the model directly by adding or
 * removing tunnel terminals, clearing the default case, clamping bounds and shifting border nodes,
 * so later steps in the batch see the repaired state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.LabVIEW.VI.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    /// <summary>
    /// CaseStructureBatchRule.
    /// </summary>
    public class CaseStructureBatchRule : ModelBatchRule
    {
        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            // Only the three handler statuses go into the list; the border node call that follows
            // adds no status to it.
            var results = new List<TransactionResultStatus>();
            results.Add(HandleParenting(transactions, context));
            results.Add(HandleCaseDiagrams(transactions, context));
            results.Add(HandleCaseStructure(transactions, context));
            CoreBatchRule.HandleBorderNodeChanges<CaseStructure>(transactions, context);
            return context.TransactionHelper.GetEffectiveResult(results);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private TransactionResultStatus HandleCaseDiagrams(List<TransactionItem> transactions, TransactionContext context)
        {   
            // Picks parent changes where a case diagram gains or loses a case structure parent;
            // each match is then handled either as an addition or as a removal.
            var nestedDiagramParentAdds = from t in transactions.OfType<ParentChildTransactionItem>()
                                          where t.TargetElement is CaseDiagram &&
                                                         t.AnyParent is CaseStructure
                                          select t;

            foreach (var transaction in nestedDiagramParentAdds)
            {
                // Additions made while the parent transaction carries a "ParseTransaction" tag are
                // skipped, so loading does not expand the structure or add tunnel terminals.
                if (transaction.ChangeType == ParentChildChangeType.ParentAdded &&
                    context.ParentTransaction.GetTag("ParseTransaction") == null)
                {   
                    CaseDiagram caseDiagram = transaction.TargetElement as CaseDiagram;
                    // This will make sure that the case structure is expanded to fit all the case diagrams
                    caseDiagram.Structure.EnsureView();
                    // Make sure we add all the correct terminals for all the border nodes on the new nested diagram.
                    foreach (Tunnel caseDiagramBorderNode in caseDiagram.Structure.BorderNodes)
                    {
                        CaseTunnel tunnel = caseDiagramBorderNode as CaseTunnel;
                        // A case tunnel with no primary terminal on the new diagram gets an inner
                        // terminal there, so every case tunnel reaches into the added diagram.
                        if (tunnel != null && tunnel.GetPrimaryTerminal(caseDiagram) == null)
                        {
                            // if we are unparsing and we have only connected some terminals, add all the rest
                             tunnel.AddInnerTerminal(caseDiagram);
                        }
                    }
                }
                else if (transaction.ChangeType == ParentChildChangeType.ParentRemoved)
                {   
                    var caseStructure = transaction.OldParent as CaseStructure;
                    var caseDiagram = transaction.TargetElement as CaseDiagram;
                    // Removing the last case diagram rejects the batch, and the early return also
                    // stops any remaining diagram changes in this batch from being handled.
                    if (!caseStructure.NestedDiagrams.Any())
                    {
                        return TransactionResultStatus.Reject;
                    }

                    // Be robust in case something didn't move connections properly
                    caseStructure.ValidateSelectedCase();

                    // A removed diagram cannot stay the default case, so the structure is left
                    // with no default until one is set again.
                    if (caseStructure.DefaultCase == caseDiagram)
                    {
                        caseStructure.DefaultCase = null;
                    }

                    // Terminals of the removed diagram that belong to case tunnels are detached
                    // from those tunnels, so no tunnel keeps a terminal on a diagram that has left
                    // the structure.
                    foreach (var terminal in caseDiagram.Terminals)
                    {
                        var caseTunnel = terminal.Parent as CaseTunnel;
                        if (caseTunnel != null)
                        {
                            caseTunnel.RemoveInnerTerminal(terminal);
                        }
                    }
                }
            }

            return TransactionResultStatus.Success;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO"), System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        private TransactionResultStatus HandleParenting(List<TransactionItem> transactions, TransactionContext context)
        {   
            // Any removal of a case selector from a case structure rejects the whole batch, so a
            // case structure always keeps its selector.
            var removing = transactions.ChildRemoveChanges<CaseSelector, CaseStructure>();
            if (removing.Any())
            {
                return TransactionResultStatus.Reject;       
            }
            
            return TransactionResultStatus.Success;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO"), System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO"), System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private TransactionResultStatus HandleCaseStructure(List<TransactionItem> transactions, TransactionContext context)
        {   
            var caseBoundsChanges = transactions.BoundsChanges<CaseStructure>();
            foreach (BoundsChange<CaseStructure> changes in caseBoundsChanges)
            {
                var caseStructure = changes.TargetElement;
                var oldBounds = changes.OldBounds;
                var newBounds = changes.NewBounds;
                // Pure moves keep both width and height and are skipped; only resizes are clamped
                // and shift border nodes.
                if (newBounds.Width != oldBounds.Width || newBounds.Height != oldBounds.Height) // If not just moving
                {   
                    var deltaLeft = newBounds.Left - oldBounds.Left;
                    var deltaTop = newBounds.Top - oldBounds.Top;

                    // In async scenarios the minimum size could change after
                    // we already have populated the transaction (bug 345711)
                    // We need to change this to the minimum size now.
                    if (newBounds.Width < caseStructure.MinimumSize.Width)
                    {
                        // When the left edge was dragged, the clamp keeps the right edge fixed.
                        // For example, old X 100 and width 200, with a new width of 150 and a
                        // minimum of 180, give X = 100 + 200 - 180 = 120 and width 180, so the
                        // right edge stays at 300. When the left edge did not move, only the width
                        // grows.
                        if (newBounds.X != oldBounds.X)
                        {
                            newBounds.X = oldBounds.X + oldBounds.Width - caseStructure.MinimumSize.Width;
                        }
                        newBounds.Width = caseStructure.MinimumSize.Width;
                    }

                    if (newBounds.Height < caseStructure.MinimumSize.Height)
                    {
                        if (newBounds.Y != oldBounds.Y)
                        {
                            newBounds.Y = oldBounds.Y + oldBounds.Height - caseStructure.MinimumSize.Height;
                        }
                        newBounds.Height = caseStructure.MinimumSize.Height;
                    }
                    // The clamped bounds are written back before the deltas are recomputed, so the
                    // border node offsets use the clamped origin rather than the requested one.
                    caseStructure.Left = newBounds.Left;
                    caseStructure.Top = newBounds.Top;
                    caseStructure.Width = newBounds.Width;
                    caseStructure.Height = newBounds.Height;
                    deltaLeft = newBounds.Left - oldBounds.Left;
                    deltaTop = newBounds.Top - oldBounds.Top;
                    foreach (BorderNode border in caseStructure.BorderNodes)
                    {
                        // Nodes docked on a horizontal axis are offset by the opposite of the left
                        // change, and all others by the opposite of the top change. For example, a
                        // left edge moving from 100 to 80 gives deltaLeft -20, so each such node's
                        // Left grows by 20.
                        if (BorderNode.GetBorderNodeDockingAxis(border.Docking) == BorderNodeDockingAxis.Horizontal)
                        {
                            border.Left -= deltaLeft;
                        }
                        else
                        {
                            border.Top -= deltaTop;
                        }

                        // EnsureDocking then settles each node back onto its docked border after
                        // the offset.
                        border.EnsureDocking();
                    }
                }
            }

            return TransactionResultStatus.Success;
        }
    }
}
