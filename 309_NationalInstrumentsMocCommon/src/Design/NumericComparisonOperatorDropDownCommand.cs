using System;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Implements the <see cref="NationalInstruments.Core.RelayCommandEx"/> for changing the current comparison
    /// operator on a MOC with a comparison operator being considered a <see cref="NumericComparisonOperator"/>.
    /// </summary>
    internal sealed class NumericComparisonOperatorDropDownCommand : RelayCommandEx
    {
        /// <summary>
        /// The <see cref="NationalInstruments.MocCommon.SourceModel.NumericComparisonOperator"/>.
        /// </summary>
        internal NumericComparisonOperator ComparisonOperator { get; }

        /// <summary>
        /// Initializes an instance of the class.
        /// </summary>
        /// <param name="getComparisonOperator">Gets the current <see cref="NumericComparisonOperator"/>.</param>
        /// <param name="setComparisonOperator">Sets the current <see cref="NumericComparisonOperator"/>.</param>
        /// <param name="comparisonOperator">The <see cref="NumericComparisonOperator"/> this command updates its parameter to.</param>
        public NumericComparisonOperatorDropDownCommand(Func<NumericBreakpointConditionViewModel, NumericComparisonOperator> getComparisonOperator, Action<NumericBreakpointConditionViewModel, NumericComparisonOperator> setComparisonOperator, NumericComparisonOperator comparisonOperator)
            : base(CreateExecuteHandler(setComparisonOperator, comparisonOperator), CreateCanExecuteHandler(getComparisonOperator, comparisonOperator))
        {
            ComparisonOperator = comparisonOperator;
            // Each operator gets a distinct ID built from the enum name, so the entries must be
            // created with distinct operators to stay unique.
            UniqueId = "NI.DebuggingCommands:ChangeTo" + comparisonOperator.ToString();
            // The image is set once on the command and never changes. A drop-down entry always
            // shows its own operator, not the current one.
            SmallImageSource = NumericBreakpointConditionOperatorImages.LoadSmallImage(comparisonOperator);
        }

        /// <summary>
        /// Creates the <see cref="NationalInstruments.Core.RelayCommandEx.ExecuteHandler"/> for this command.
        /// </summary>
        /// <param name="setOperator">Sets the current <see cref="NumericComparisonOperator"/>.</param>
        /// <param name="comparisonOperator">The operator to switch to when this command executes.</param>
        private static RelayCommandEx.ExecuteHandler CreateExecuteHandler(Action<NumericBreakpointConditionViewModel, NumericComparisonOperator> setOperator, NumericComparisonOperator comparisonOperator)
        {

            return delegate (ICommandParameter parameter)
            {
                // A parameter of another type makes execution a silent no-op rather than an error.
                if (parameter.Parameter is NumericBreakpointConditionViewModel numericBreakpointCondition)
                {
                    setOperator(numericBreakpointCondition, comparisonOperator);
                }
            };
        }

        /// <summary>
        /// Creates the <see cref="NationalInstruments.Core.RelayCommandEx.CanExecuteHandler"/> for this command.
        /// </summary>
        /// <param name="getOperator">Gets the current <see cref="NumericComparisonOperator"/>.</param>
        /// <param name="comparisonOperator">The <see cref="NumericComparisonOperator"/> at which the command is shown as checked.</param>
        private static RelayCommandEx.CanExecuteHandler CreateCanExecuteHandler(Func<NumericBreakpointConditionViewModel, NumericComparisonOperator> getOperator, NumericComparisonOperator comparisonOperator)
        {
            // Enablement is never restricted, so the check mark is the only state this handler
            // changes.
            return delegate (ICommandParameter parameter)
            {
                // When the parameter is not a numeric breakpoint condition, the checked state is
                // left untouched. It is not cleared, so an earlier check can remain.
                if (parameter.Parameter is NumericBreakpointConditionViewModel numericBreakpointCondition)
                {
                    // Only the entry whose operator equals the current one is checked. For
                    // example, with current "<" only the "<" entry shows the mark, and the others
                    // are cleared.
                    CheckableCommandParameter.SetChecked(parameter, getOperator(numericBreakpointCondition) == comparisonOperator);
                }

                return true;
            };
        }
    }
}
