using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    internal sealed class ErrorBreakpointConditionViewModel : BreakpointConditionViewModel
    {
        /// <summary>
        /// Gets the breakpoint condition that this view model wraps.
        /// </summary>
        private ErrorBreakpointCondition ErrorCondition => (ErrorBreakpointCondition)Condition;

        /// <summary>
        /// <see cref="BreakpointConditionViewModel.CreateVisualControl"/>
        /// </summary>
        protected override BreakpointConditionControl CreateVisualControl()
        {
            return new ErrorBreakpointConditionControl();
        }

        /// <summary>
        /// Gets or sets a value indicating whether to trigger on an error.
        /// </summary>
        public bool PauseIfError
        {
            get => ErrorCondition.PauseIfError;

            set
            {
                // Every setter skips the transaction when the value is unchanged, so a rebinding
                // adds no no-op undo entries.
                if (ErrorCondition.PauseIfError != value)
                {
                    // Each change is its own named transaction, which makes it undoable. The view
                    // is refreshed through ModelPropertyChanged, not here.
                    TransactionManager.Transact("Change PauseIfError condition", TransactionPurpose.User, () =>
                    {
                        ErrorCondition.PauseIfError = value;
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to trigger on a warning.
        /// </summary>
        public bool PauseIfWarning
        {
            get => ErrorCondition.PauseIfWarning;

            set
            {
                if (ErrorCondition.PauseIfWarning != value)
                {
                    TransactionManager.Transact("Change PauseIfWarning condition", TransactionPurpose.User, () =>
                    {
                        ErrorCondition.PauseIfWarning = value;
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to trigger on a specific error code.
        /// </summary>
        public bool PauseIfCode
        {
            get => ErrorCondition.PauseIfCode;

            set
            {
                if (ErrorCondition.PauseIfCode != value)
                {
                    TransactionManager.Transact("Change PauseIfCode condition", TransactionPurpose.User, () =>
                    {
                        ErrorCondition.PauseIfCode = value;
                    });
                }
            }
        }

        /// <summary>
        /// Gets or sets the error code to trigger on.
        /// </summary>
        public int ErrorCode
        {
            get => ErrorCondition.ErrorCode;

            set
            {
                if (ErrorCondition.ErrorCode != value)
                {
                    TransactionManager.Transact("Change ErrorCode condition", TransactionPurpose.User, () =>
                    {
                        ErrorCondition.ErrorCode = value;
                    });
                }
            }
        }

        /// <summary>
        /// <see cref="BreakpointConditionViewModel.ModelPropertyChanged"/>
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only this view model's own condition is relayed. The model property names must match
            // the view model property names one-to-one.
            if (modelElement == Condition)
            {
                switch (propertyName)
                {
                    case "PauseIfError": NotifyPropertyChanged("PauseIfError"); break;
                    case "PauseIfWarning": NotifyPropertyChanged("PauseIfWarning"); break;
                    case "PauseIfCode": NotifyPropertyChanged("PauseIfCode"); break;
                    case "ErrorCode": NotifyPropertyChanged("ErrorCode"); break;
                }
            }
        }
    }

}
