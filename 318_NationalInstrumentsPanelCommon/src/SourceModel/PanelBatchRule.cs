using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The rule of a panel's definition: it finds the labels whose text the transaction changed (the renames of the
    /// controls they name) and hands each to <see cref="OnLabelTextChanged"/>, where the definitions that bind
    /// controls to data follow the new name.
    /// </summary>
    public class PanelBatchRule : BatchRule
    {
        /// <inheritdoc />
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // Only edits of a panel (or edits with no root set) concern the panel rule.
            return context.IsRootElementUnsetOrMatches<IRootPanel>() ? ModelBatchRuleExecuteLevels.Final : ModelBatchRuleExecuteLevels.None;
        }

        /// <summary>
        /// Gets whether the rule runs in this pass of the transaction's rules: the final one.
        /// </summary>
        /// <param name="context">The rule's context.</param>
        /// <returns>Whether it runs.</returns>
        protected virtual bool ShouldRunRule(IRuleExecuteContext context)
        {
            return context.ShouldRunFinalRules;
        }

        /// <inheritdoc />
        protected override void ExecuteCore(TransactionItemCollection items, IRuleExecuteContext context)
        {
            if (!ShouldRunRule(context))
            {
                return;
            }
            // A label given its first text is no rename; the rule's own changes are not handled again.
            foreach (var change in CollapsedPropertyExpressionTransactionItem.Collapse(items))
            {
                if (change.InitiatingRule != this && change.Property == LabelModel.TextSymbol && change.TargetModel is LabelModel label
                    && label.LabelOwner != null && change.OldValue is string oldName && change.NewValue is string newName && oldName != newName)
                {
                    OnLabelTextChanged(label, newName, oldName, label.LabelOwner);
                }
            }
        }

        /// <summary>
        /// Called for each label whose text the transaction changed, after the change.
        /// </summary>
        /// <param name="labelModel">The label.</param>
        /// <param name="newName">Its new text.</param>
        /// <param name="oldName">Its text before.</param>
        /// <param name="targetModel">The control the label names.</param>
        protected virtual void OnLabelTextChanged(LabelModel labelModel, string newName, string oldName, UIModel targetModel)
        {
        }
    }
}
