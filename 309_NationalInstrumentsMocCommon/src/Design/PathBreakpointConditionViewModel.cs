/*
 * Exposes a path breakpoint condition's compare string and compare mode for editing and wraps each
 * change in a user transaction. Setters write only when the value differs. ModelPropertyChanged
 * maps model property names onto view model notifications, including the derived PauseIfNotAPath.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Contains the viewModel for setting a breakpoint condition on a path
    /// </summary>
    internal sealed class PathBreakpointConditionViewModel : BreakpointConditionViewModel
    {
        /// <summary>
        /// This direct cast throws if Condition holds anything other than a
        /// PathBreakpointCondition.
        /// </summary>
        private PathBreakpointCondition PathCondition
        {
            get { return (PathBreakpointCondition)Condition; }
        }

        /// <inheritdoc />
        protected override BreakpointConditionControl CreateVisualControl()
        {
            return new PathBreakpointConditionControl();
        }

        /// <summary>
        /// Gets/Sets the string compare
        /// </summary>
        public string CompareString
        {
            // In NotAPath mode the getter shows a fixed localized string instead of the stored
            // one, while the setter still compares against and writes the stored CompareString.
            get { return PauseIfNotAPath ? LocalizedStrings.PathBreakpointConditionViewModel_NotAPathCompareString : PathCondition.CompareString; }
            set
            {
                // An equal value records no transaction, so no undo step is created for a no-op
                // edit.
                if (PathCondition.CompareString != value)
                {
                    TransactionManager.Transact("Change CompareString condition", TransactionPurpose.User,
                        () => PathCondition.CompareString = value);
                }
            }
        }

        /// <summary>
        /// Gets/sets the compare mode of the conditional
        /// </summary>
        public PathCompareMode CompareMode
        {
            get { return PathCondition.CompareMode; }
            set
            {
                if (PathCondition.CompareMode != value)
                {
                    TransactionManager.Transact("Change CompareMode condition", TransactionPurpose.User,
                        () => PathCondition.CompareMode = value);
                }
            }
        }

        /// <summary>
        /// Gets whether the comparison window should pause if the path is not a path
        /// </summary>
        public bool PauseIfNotAPath
        {
            get { return PathCondition.CompareMode == PathCompareMode.NotAPath; }
        }
        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only changes on this view model's own condition are forwarded; notifications from
            // other elements stop after the base call.
            if (ReferenceEquals(modelElement, Condition))
            {
                switch (propertyName)
                {
                    case nameof(PathCondition.CompareString):
                        NotifyPropertyChanged(nameof(CompareString));
                        break;
                    // A mode change also notifies PauseIfNotAPath and CompareString because both
                    // getters read CompareMode; without this the shown string would stay stale
                    // when switching into or out of NotAPath.
                    case nameof(PathCondition.CompareMode):
                        NotifyPropertyChanged(nameof(CompareMode));
                        NotifyPropertyChanged(nameof(PauseIfNotAPath));
                        NotifyPropertyChanged(nameof(CompareString));
                        break;
                }
            }
        }
    }
}
