using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    /// <summary>
    /// Rule for handling Loop Transactions
    /// </summary>
    public class LoopBatchRule : ModelBatchRule
    {
        /// <summary>
        /// Executes the rule on the specified transaction context.
        /// </summary>
        /// <param name="transactions">The transaction items snapshot.</param>
        /// <param name="context">The transaction context for this rule execution.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            // Each handler's status is collected and combined by the transaction helper, so a Fail
            // from any handler fails the whole rule even though later handlers still run.
            List<TransactionResultStatus> results = new List<TransactionResultStatus>();
            results.Add(HandleWhileLoops(transactions, context));
            results.Add(HandleForLoops(transactions, context));
            results.Add(HandleLoopBuiltins(transactions, context));
            // Moved under these so that the loop builtins are there when the border nodes attempt to move to find the appropriate loop
            CoreBatchRule.HandleBorderNodeChanges<Loop>(transactions, context);
            return context.TransactionHelper.GetEffectiveResult(results);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private TransactionResultStatus HandleLoopBuiltins(List<TransactionItem> transactions, TransactionContext context)
        {
            // A loop condition leaving a structure is refused before any other loop handling, so
            // no resize or relayout work is done on a batch that will fail.
            var loopBuiltInRemoveTransactions = transactions.OfType<ParentChildTransactionItem>().Where(
                t => t.TargetElement is LoopCondition && (t.AnyParent is Structure) && t.ChangeType == ParentChildChangeType.RemovedFromOldParent);
            if (loopBuiltInRemoveTransactions.Any())
            {
                ReportLoopBuiltInDeleteFailure(loopBuiltInRemoveTransactions.First(), context);
                return TransactionResultStatus.Fail;
            }

            var loopBuiltinRemovedTransactions = transactions.OfType<ParentChildTransactionItem>().Where(
                t => t.TargetElement is LoopBuiltIn && t.ChangeType == ParentChildChangeType.RemovedFromOldParent);
            // Only the first removed built-in is reported; the loop returns Fail on its first
            // pass, so later removals produce no message.
            foreach (var parentChangedTransactionItem in loopBuiltinRemovedTransactions)
            {
                ReportLoopBuiltInDeleteFailure(parentChangedTransactionItem, context);
                return TransactionResultStatus.Fail;
            }

            // If the left shift register bounds need to be changed, also update the right shift register top to match
            var boundsChanged = transactions.OfType<PropertyTransactionItem>().Where(
               t => t.TargetElement is LeftShiftRegister && t.PropertyName == "Bounds");
            // The right register's Top is copied from the left register after its bounds change,
            // so the two stay level on opposite sides of the loop.
            foreach (var borderChange in boundsChanged)
            {
                var leftShiftRegister = borderChange.TargetElement as LeftShiftRegister;
                leftShiftRegister.RightShiftRegister.Top = leftShiftRegister.Top;
            }

            // Any Loop builder change the Loop's default position
            var loopBuiltinParentTransactions = transactions.OfType<ParentChildTransactionItem>().Where(
                t =>
                t.TargetElement is Loop && t.ChangeType == ParentChildChangeType.AddedToNewParent &&
                context.ParentTransaction.GetTag("ParseTransaction") == null);
            // Only loops newly added outside a parse transaction are repositioned, so loading a
            // saved diagram keeps the stored built-in positions.
            foreach (var parentChange in loopBuiltinParentTransactions)
            {
                var loop = (Loop)parentChange.TargetElement;
                if (loop.Condition != null)
                {
                    LoopCondition.MoveToDefaultLocation(loop);
                }
                // A replace keeps the iteration terminal where it was; only the condition is
                // reset.
                if (context.ParentTransaction.GetTag(Loop.ReplaceTag) == null)
                {
                    // If we are replacing the loop, we won't want to change the iteration box position
                    LoopIteration.MoveToDefaultLocation(loop);
                }
            }

            // Any loop builtin resize of builtins causes changes in bound nodes
            var loopResize = transactions.BoundsChanges<Loop>();
            foreach (var loopBoundsChange in loopResize)
            {
                var oldBounds = loopBoundsChange.OldBounds;
                var newBounds = loopBoundsChange.NewBounds;

                // Pure moves carry the border nodes and built-ins along with the loop, so only a
                // real resize needs the offsets below.
                if (!loopBoundsChange.IsResize)
                {
                    continue;
                }

                var loop = loopBoundsChange.TargetElement;
                if (context.ParentTransaction.GetTag(Loop.ReplaceTag) != null)
                {
                    continue;
                }

                // Get the amount that the left side has changed.
                var leftDelta = newBounds.Left - oldBounds.Left;
                var topDelta = newBounds.Top - oldBounds.Top;
                var bottomDelta = newBounds.Bottom - oldBounds.Bottom;
                var rightDelta = newBounds.Right - oldBounds.Right;

                // Compute the maximum available coordinates for any node bounds
                double maxX = loop.NestedDiagram.Width - 14.0;
                double maxY = loop.NestedDiagram.Height - 14.0;

                // Adjust positions of the border nodes.
                foreach (var borderNode in loop.BorderNodes)
                {
                    // Loop count nodes keep their position during a resize.
                    if ((borderNode is LoopCount))
                    {
                        // These are not movable
                        continue;
                    }
                    // Nodes docked to a horizontal side shift horizontally against the left edge
                    // change, others shift vertically against the top change, keeping their
                    // place on the diagram; EnsureDocking then settles them back on a side.
                    if (BorderNode.GetBorderNodeDockingAxis(borderNode.Docking) == BorderNodeDockingAxis.Horizontal)
                    {
                        borderNode.Left -= leftDelta;
                    }
                    else
                    {
                        borderNode.Top -= topDelta;
                    }
                    borderNode.EnsureDocking();
                }

                var condition = loop.Condition;
                if (condition != null)
                {
                    // If we set Left = Left - delta, then the Terminal Left is (Node left + Terminal Left) so essentially is too far away from the node.
                    // Have to shift the other way to get it in the right place.
                    var resized = transactions.BoundsChanges<LoopCondition>().Any(change => change.TargetElement == condition);
                    // With leftDelta -20 the condition's Left rises by 20, keeping it at the same
                    // place on the outer diagram while the nested diagram's origin moves.
                    condition.Left -= leftDelta;
                    condition.Top -= topDelta;

                    // A wired condition is never moved to the new right or bottom edge; if the
                    // compensation pushes it outside the 0..maxX and 0..maxY range the whole
                    // transaction fails.
                    if (condition.Terminals[0].Connected)
                    {
                        if (condition.Left < 0 || condition.Left > maxX || condition.Top < 0 || condition.Top > maxY)
                        {
                            // Must block the resize - the condition is connected and outside of the diagram
                            return TransactionResultStatus.Fail;
                        }
                    }
                    else if (!resized)
                    {
                        condition.Left += rightDelta;
                        condition.Top += bottomDelta;
                    }
                    condition.EnsureView();
                }

                var iteration = loop.Iteration;
                if (iteration != null)
                {
                    // The iteration terminal always compensates for the top change, but for the
                    // left change only when wired; unwired it keeps its Left and follows the
                    // bottom edge.
                    var resized = transactions.BoundsChanges<LoopIteration>().Any(change => change.TargetElement == iteration);
                    iteration.Top -= topDelta;

                    if (iteration.Terminals[0].Connected)
                    {
                        iteration.Left -= leftDelta;
                        // Same bounds rule as the condition: a wired iteration terminal leaving
                        // the nested diagram blocks the resize.
                        if (iteration.Left < 0 || iteration.Left > maxX || iteration.Top < 0 || iteration.Top > maxY)
                        {
                            // Must block the resize - the iteration is connected and outside of the diagram
                            return TransactionResultStatus.Fail;
                        }
                    }
                    else if (!resized)
                    {
                        iteration.Top += bottomDelta;
                    }
                    iteration.EnsureView();
                }
            }

            return TransactionResultStatus.Pass;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void ReportLoopBuiltInDeleteFailure(ParentChildTransactionItem item, TransactionContext context)
        {
            List<string> roots = new List<string>();
            roots.Add(item.TargetElement.GetType().ToString());
            // The message arguments are the removed element's type name and the type of the old
            // parent's own parent.
            roots.Add(item.OldParent.Parent.GetType().ToString());
            Message message = new Message(item.TargetElement as Element, MessageSeverity.Error, "LabVIEWRules", 0, roots.ToArray());
            context.ReportMessage(message, item);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "transactions", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        private TransactionResultStatus HandleForLoops(List<TransactionItem> transactions, TransactionContext context)
        {
            return TransactionResultStatus.Pass;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "transactions", Justification = "TODO")]
        private TransactionResultStatus HandleWhileLoops(List<TransactionItem> transactions, TransactionContext context)
        {
            return TransactionResultStatus.Pass;
        }
    }
}
