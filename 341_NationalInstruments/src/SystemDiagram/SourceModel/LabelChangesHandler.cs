using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Cleans up the label backing model after a transaction (<see cref="LabelBatchRule"/>): a hardware whose main label
    /// was cleared gets its default label back, so the label never stands empty. Written new: the rule's callers name it
    /// and no part declares it.
    /// </summary>
    internal sealed class LabelChangesHandler
    {
        /// <summary>
        /// Restores the default main label of each hardware whose main label the transaction set to an empty text.
        /// </summary>
        /// <param name="context">The rule's context (its transaction).</param>
        public void HandleLabelChanges(IRuleExecuteContext context)
        {
            var cleared = context.ParentTransaction.Transactions
                .OfType<PropertyTransactionItem>()
                .Where(item => item.PropertyName == nameof(SystemHardware.MainLabel) && string.IsNullOrWhiteSpace(item.NewValue as string))
                .Select(item => item.TargetElement)
                .OfType<SystemHardware>()
                .Distinct()
                .ToList();
            foreach (var hardware in cleared)
            {
                hardware.ResetMainLabel();
            }
        }
    }
}
