using NationalInstruments.MocCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Distillation of MCL batch rules
    /// Subclass this to create a rule that applies to all diagrams (control and block).
    /// </summary>
    /// <seealso cref="NationalInstruments.SourceModel.BatchRule" />
    public class MocCommonBatchRule : BatchRule
    {
        #region Rule Setup

        /// <summary>
        /// Called when the batch rule is initializing for a transaction.
        /// </summary>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // The rule runs on every level only when the transaction's root element is unset or is
            // a Diagram; otherwise it is skipped entirely.
            if (RootEditElementTagHelpers.IsRootElementUnsetOrMatches<Diagram>(context))
            {
                return ModelBatchRuleExecuteLevels.AllLevels;
            }
            else
            {
                return ModelBatchRuleExecuteLevels.None;
            }
        }
        #endregion

        #region Batch Rules

        /// <summary>
        /// Executes the rule.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="context">The context.</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // These handlers act only during the final rule pass, so they see the settled owner
            // changes of the transaction.
            if (context.ShouldRunFinalRules)
            {
                HandleDetachedWireComment(item);
                HandleFixedConstantNumericLiteral(item);
                HandleLiteralReparentingChange(item);
            }
        }

        /// <summary>
        /// A wire comment removed from its diagram but flagged as detached is replaced by a free
        /// Comment carrying the same text and bounds, so the note is not lost.
        /// </summary>
        private void HandleDetachedWireComment(TransactionItem item)
        {
            var change = item.AsOwnerChange<WireComment, Diagram>();
            if (change.IsValid && change.NewOwner == null)
            {
                var wireComment = change.Component;
                if (wireComment != null && wireComment.HasDetached)
                {
                    var comment = Comment.Create(ElementCreateInfo.ForNew);
                    comment.Text = wireComment.Text;

                    // The comment is added to the old owner before its bounds are set, so the
                    // bounds apply to a comment that already sits on the diagram.
                    change.OldOwner.AddContent(comment);
                    comment.Bounds = wireComment.Bounds;
                }
            }
        }

        private static void HandleFixedConstantNumericLiteral(TransactionItem item)
        {
            // The target element may not be a Literal, in which case null is passed through.
            LiteralTypeConvertingHelpers.ConvertFixedNumericConstantData(item.TargetElement as Literal);
        }

        /// <summary>
        /// Preserve stored data in Literal when reparenting if the reparenting is due to a stale element.
        /// </summary>
        /// <param name="item">The item.</param>
        private static void HandleLiteralReparentingChange(TransactionItem item)
        {
            var change = item.AsOwnerChange<Literal, Element>();
            // Only a fresh insertion qualifies: the literal gains an owner and had none before.
            if (change.IsValidInsertion && change.NewOwner != null && change.OldOwner == null)
            {
                var reparentingValueStorageTag = change.Component.TransactionManager.ActiveCompositeTransaction.GetReparentingValueStorage(change.Component);
                if (reparentingValueStorageTag != null)
                {
                    // Restoring the stored value overrides whatever data the newly inserted
                    // literal was given.
                    change.Component.Data = reparentingValueStorageTag.CurrentValue;
                }
            }
        }
        #endregion
    }
}
