using System;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Implements the <see cref="NationalInstruments.Core.RelayCommandEx"/> for changing the type of the operator on a numeric breakpoint.
    /// </summary>
    internal sealed class NumericComparisonOperatorButtonCommand : RelayCommandEx
    {
        /// <summary>
        /// Initializes an instance of the class.
        /// </summary>
        /// <param name="getOperator">The delegate used to retrieve the <see cref="NumericComparisonOperator"/>.</param>
        public NumericComparisonOperatorButtonCommand(Func<NumericBreakpointConditionViewModel, NumericComparisonOperator> getOperator) : base(null, CreateCanExecuteHandler(getOperator))
        {
            // The ID is fixed, so only one button of this kind can be told apart from other
            // commands, whatever operator it shows.
            UniqueId = "NI.DebuggingCommands:ComparisonOperator";
        }

        /// <summary>
        /// Creates the <see cref="RelayCommandEx.CanExecuteHandler"/> for this command.
        /// </summary>
        /// <param name="getComparisonOperator">Gets the current <see cref="NumericComparisonOperator"/>.</param>
        private static RelayCommandEx.CanExecuteHandler CreateCanExecuteHandler(Func<NumericBreakpointConditionViewModel, NumericComparisonOperator> getComparisonOperator)
        {
            // The button has no execute handler, so this handler does the real work. Each time the
            // command's state is queried, it refreshes the button image as a side effect.
            return delegate (ICommandParameter parameter)
            {
                var vm = parameter.Parameter as NumericBreakpointConditionViewModel;
                if (vm is not null)
                {
                    UpdateButtonImageToSelectedComparisonOperator(parameter, getComparisonOperator(vm));
                    return true;
                }
                // Any parameter that is not a numeric breakpoint condition disables the button and
                // leaves its image as it was.
                return false;
            };
        }

        /// <summary>
        /// The image is set on the parameter rather than on the command. This way each button
        /// instance shows the operator of its own view model.
        /// </summary>
        private static void UpdateButtonImageToSelectedComparisonOperator(ICommandParameter parameter, NumericComparisonOperator comparisonOperator)
        {
            parameter.SmallImageSource = NumericBreakpointConditionOperatorImages.LoadSmallImage(comparisonOperator);
        }
    }
}
