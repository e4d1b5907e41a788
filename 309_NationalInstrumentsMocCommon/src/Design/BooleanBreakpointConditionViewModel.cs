using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using static NationalInstruments.SourceModel.TransactionManagerExtensions;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines the view model for editing the conditions of a boolean breakpoint.
    /// </summary>
    internal sealed class BooleanBreakpointConditionViewModel : BreakpointConditionViewModel
    {
        /// <summary>
        /// Gets the boolean breakpoint condition.
        /// </summary>
        private NationalInstruments.MocCommon.SourceModel.BooleanBreakpointCondition BooleanCondition => (NationalInstruments.MocCommon.SourceModel.BooleanBreakpointCondition)Condition;

        /// <summary>
        /// Each view model gets a new control; the base class caches it in View.
        /// </summary>
        protected override BreakpointConditionControl CreateVisualControl()
        {
            return new BooleanBreakpointConditionControl();
        }

        /// <summary>
        /// Gets or sets a value indicating whether execution should pause if the condition evaluates
        /// to true.
        /// </summary>
        public bool PauseIfTrue
        {
            get
            {
                return BooleanCondition.PauseIfTrue;
            }

            set
            {
                // Writes that change nothing are skipped, so they add no undo entries.
                if (BooleanCondition.PauseIfTrue != value)
                {
                    // The change runs inside a user transaction, so it can be undone.
                    this.TransactionManager.Transact("Change PauseIfTrue condition", TransactionPurpose.User, () => BooleanCondition.PauseIfTrue = value);
                }
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only PauseIfTrue changes on this view model's own condition are forwarded to the UI.
            if (ReferenceEquals(modelElement, Condition) && propertyName == "PauseIfTrue")
            {
                NotifyPropertyChanged("PauseIfTrue");
            }
        }
    }
}
