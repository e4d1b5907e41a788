using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides model methods and properties for configuring and editing ReferenceBreakpointConditions.
    /// </summary>
    internal sealed class ReferenceBreakpointConditionViewModel : BreakpointConditionViewModel
    {
        /// <summary>
        /// Casts Condition on each access, so the condition this view model holds must be a
        /// ReferenceBreakpointCondition or every use throws.
        /// </summary>
        ReferenceBreakpointCondition ReferenceCondition => (ReferenceBreakpointCondition)Condition;

        /// <summary>
        /// Create this specified control.
        /// </summary>
        protected override BreakpointConditionControl CreateVisualControl()
        {
            return new ReferenceBreakpointConditionControl();
        }

        /// <summary>
        /// Whether the value of the reference should be compared to null
        /// </summary>
        [UseNameForAutomationProperties]
        public bool PauseIfValidReference
        {
            get => ReferenceCondition.PauseIfValidReference;
            set
            {
                // Skipping the transaction when the value is unchanged keeps a no-op edit from
                // adding an undo entry.
                if (ReferenceCondition.PauseIfValidReference != value)
                {
                    // Runs as a user transaction so the change can be undone and so
                    // ModelPropertyChanged raises the view notification.
                    TransactionManager.Transact("Change PauseIfValidReference condition", TransactionPurpose.User, () =>
                    {
                        ReferenceCondition.PauseIfValidReference = value;
                    });
                }
            }
        }

        /// <summary>
        /// Notifies the view model that a property value for the model element has changed.
        /// </summary>
        /// <param name="modelElement">The element whose property value has changed.</param>
        /// <param name="propertyName">The name of the changed property.</param>
        /// <param name="transactionItem">If null then the change was not caused by a transaction.  If not null then
        /// transactionItem.Change contains information about the change and (in the case of an undo/redo) and
        /// transactionItem.Transaction contains information about the transaction.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only changes to this view model's own condition are forwarded, so changes raised for
            // other elements don't refresh the binding.
            if (ReferenceEquals(modelElement, Condition) && propertyName == nameof(ReferenceBreakpointCondition.PauseIfValidReference))
            {
                NotifyPropertyChanged(nameof(PauseIfValidReference));
            }
        }
    }
}
