using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.FuseControls;
using NationalInstruments.Controls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The button commands and drop-down command lists are static and built once per type, so every
    /// control and view model shares them. The view model is passed in through
    /// ShellCommandInstance.
    /// </summary>
    internal static class NumericBreakpointConditionCommands
    {
        public static void ConfigureSingleValueOperatorButtonCommand(
            NumericBreakpointConditionViewModel viewModel,
            ShellDropDownButton dropDownButton)
        {
            // The button command only reads the current operator through the getter. Selecting an
            // operator is left to the drop-down items.
            dropDownButton.Command = new ShellCommandInstance(_singleValueButtonCommand, viewModel);
        }

        public static void ConfigureLeftValueOperatorButtonCommand(
            NumericBreakpointConditionViewModel viewModel,
            ShellDropDownButton dropDownButton)
        {
            dropDownButton.Command = new ShellCommandInstance(_leftValueButtonCommand, viewModel);
        }

        public static void ConfigureRightValueOperatorButtonCommand(
            NumericBreakpointConditionViewModel viewModel,
            ShellDropDownButton dropDownButton)
        {
            dropDownButton.Command = new ShellCommandInstance(_rightValueButtonCommand, viewModel);
        }

        public static void ConfigureSingleValueOperatorDropDownCommands(
            NumericBreakpointConditionViewModel viewModel,
            ShellDropDownButton dropDownButton)
        {
            AddComparisonOperatorDropDownItems(dropDownButton, _singleValueDropDownCommands, viewModel);
        }

        public static void ConfigureLeftValueOperatorDropDownCommands(
            NumericBreakpointConditionViewModel viewModel,
            ShellDropDownButton dropDownButton)
        {
            // Left and right operators exist only in the two-value modes. Calling this in any
            // other mode throws.
            switch (viewModel.Mode)
            {
                case NumericBreakpointConditionMode.BetweenValues:
                    AddComparisonOperatorDropDownItems(dropDownButton, _leftBetweenValuesDropDownCommands, viewModel);
                    break;
                case NumericBreakpointConditionMode.OutsideValues:
                    AddComparisonOperatorDropDownItems(dropDownButton, _leftOutsideValuesDropDownCommands, viewModel);
                    break;
                default:
                    // This also catches single-value modes if a caller skips the
                    // IsSingleValueComparisonMode check.
                    throw new InvalidOperationException($"{viewModel.Mode} is not expected.");
            }
        }

        public static void ConfigureRightValueOperatorDropDownCommands(
            NumericBreakpointConditionViewModel viewModel,
            ShellDropDownButton dropDownButton)
        {
            // Uses the same mode rule as the left side.
            switch (viewModel.Mode)
            {
                case NumericBreakpointConditionMode.BetweenValues:
                    AddComparisonOperatorDropDownItems(dropDownButton, _rightBetweenValuesDropDownCommands, viewModel);
                    break;
                case NumericBreakpointConditionMode.OutsideValues:
                    AddComparisonOperatorDropDownItems(dropDownButton, _rightOutsideValuesDropDownCommands, viewModel);
                    break;
                default:
                    throw new InvalidOperationException($"{viewModel.Mode} is not expected.");
            }
        }

        /// <summary>
        /// Create a list of commands for all the available operators for a single value comparison.
        /// </summary>
        /// <returns>The list of commands.</returns>
        private static List<NumericComparisonOperatorDropDownCommand> CreateSingleValueDropDownCommands()
        {
            // Every enum value is offered for a single value, in enum declaration order.
            List<NumericComparisonOperatorDropDownCommand> commands = new List<NumericComparisonOperatorDropDownCommand>();

            foreach (NumericComparisonOperator comparisonOperator in Enum.GetValues(typeof(NumericComparisonOperator)))
            {
                commands.Add(CreateSingleValueDropDownItemCommand(comparisonOperator));
            }

            return commands;
        }


        /// <summary>
        /// Create a list of commands for all the available operators for the left value comparison.
        /// </summary>
        /// <returns>The list of commands.</returns>
        private static List<NumericComparisonOperatorDropDownCommand> CreateLeftValueDropDownCommands(
            NumericBreakpointConditionMode mode)
        {
            List<NumericComparisonOperatorDropDownCommand> commands = new List<NumericComparisonOperatorDropDownCommand>();

            // The allowed operators depend on the mode and come from the source model, so the left
            // list can be shorter than the full enum.
            foreach (
                NumericComparisonOperator comparisonOperator in
                NumericBreakpointCondition.GetAllowedLeftValueOperators(mode)) 
            {
                commands.Add(CreateLeftValueDropDownItemCommand(comparisonOperator));
            }

            return commands;
        }

        /// <summary>
        /// Create a list of commands for all the available operators for the right value comparison.
        /// </summary>
        /// <returns>The list of commands.</returns>
        private static List<NumericComparisonOperatorDropDownCommand> CreateRightValueDropDownCommands(
            NumericBreakpointConditionMode mode)
        {
            List<NumericComparisonOperatorDropDownCommand> commands = new List<NumericComparisonOperatorDropDownCommand>();

            foreach (NumericComparisonOperator comparisonOperator in
                NumericBreakpointCondition.GetAllowedRightValueOperators(mode))
            {
                commands.Add(CreateRightValueDropDownItemCommand(comparisonOperator));
            }

            return commands;
        }

        /// <summary>
        /// A helper function to configure the <see cref="ShellDropDownButton"/> shows given commands for a numeric comparison.
        /// </summary>
        /// <param name="dropDownButton">A <see cref="ShellDropDownButton"/> as the drop down menu.</param>
        /// <param name="commands">The commands to show in the drop down items.</param>
        /// <param name="viewModel">The numeric condition view model.</param>
        private static void AddComparisonOperatorDropDownItems(
            ShellDropDownButton dropDownButton,
            IEnumerable<NumericComparisonOperatorDropDownCommand> commands,
            NumericBreakpointConditionViewModel viewModel)
        {
            // Clearing first means repeated calls, such as on a mode change, replace the items
            // rather than append to them.
            dropDownButton.Items.Clear();

            foreach (NumericComparisonOperatorDropDownCommand command in commands)
            {
                AddDropDownItem(dropDownButton, command, viewModel);
            }
        }

        /// <summary>
        /// Add a dropdown item shows with given command. The item will be enabled base on the result of
        /// the <see cref="NumericComparisonOperatorDropDownCommand.CanExecute"/> method.
        /// </summary>
        /// <param name="dropDownButton">The menu to be added to.</param>
        /// <param name="command">The command for the menu item.</param>
        /// <param name="viewModel">The numeric condition view model.</param>
        private static void AddDropDownItem(
            ShellDropDownButton dropDownButton,
            NumericComparisonOperatorDropDownCommand command,
            NumericBreakpointConditionViewModel viewModel)
        {
            ShellCommandInstance shellCommandInstance = new ShellCommandInstance(command, viewModel);

            // Each item wraps the shared command with this view model, so one command instance can
            // serve many controls.
            dropDownButton.Items.Add(new PopupMenuItem(false){Command = shellCommandInstance});
        }

        #region Create Commands

        /// <summary>
        /// Create a new dropdonw item command.
        /// </summary>
        /// <param name="comparisonOperator">The operator for this command.</param>
        /// <returns>A new <see cref="NumericComparisonOperatorDropDownCommand"/>.</returns>
        private static NumericComparisonOperatorDropDownCommand CreateSingleValueDropDownItemCommand(
            NumericComparisonOperator comparisonOperator)
        {
            // The getter and setter let one command type serve the single, left and right
            // operators. The fixed operator is the value this item applies.
            return new NumericComparisonOperatorDropDownCommand(
                GetSingleValueComparisonOperator, 
                SetSingleValueComparisonOperator,
                comparisonOperator);
        }

        /// <summary>
        /// Get the operator of the given <see cref="NumericBreakpointConditionViewModel"/>.
        /// </summary>
        /// <param name="viewModel">The view model which provides the operator.</param>
        /// <returns>The current <see cref="NumericComparisonOperator"/>.</returns>
        private static NumericComparisonOperator GetSingleValueComparisonOperator(
            NumericBreakpointConditionViewModel viewModel)
        {
            return viewModel.SingleValueOperator;
        }

        /// <summary>
        /// Set the operator of the given <see cref="NumericBreakpointConditionViewModel"/>.
        /// </summary>
        /// <param name="viewModel">The view model to be affected.</param>
        /// <param name="comparisonOperator">The operator to be set.</param>
        private static void SetSingleValueComparisonOperator(
           NumericBreakpointConditionViewModel viewModel, NumericComparisonOperator comparisonOperator)
        {
            viewModel.SingleValueOperator = comparisonOperator;
        }

        /// <summary>
        /// Create a new dropdonw item command.
        /// </summary>
        /// <param name="comparisonOperator">The operator for this command.</param>
        /// <returns>A new <see cref="NumericComparisonOperatorDropDownCommand"/>.</returns>
        private static NumericComparisonOperatorDropDownCommand CreateLeftValueDropDownItemCommand(
            NumericComparisonOperator comparisonOperator)
        {
            return new NumericComparisonOperatorDropDownCommand(
                GetLeftValueComparisonOperator,
                SetLeftValueComparisonOperator,
                comparisonOperator);
        }

        /// <summary>
        /// Get the operator of the given <see cref="NumericBreakpointConditionViewModel"/>.
        /// </summary>
        /// <param name="viewModel">The view model which provides the operator.</param>
        /// <returns>The current <see cref="NumericComparisonOperator"/>.</returns>
        private static NumericComparisonOperator GetLeftValueComparisonOperator(
            NumericBreakpointConditionViewModel viewModel)
        {
            return viewModel.LeftValueOperator;
        }

        /// <summary>
        /// Set the operator of the given <see cref="NumericBreakpointConditionViewModel"/>.
        /// </summary>
        /// <param name="viewModel">The view model to be affected.</param>
        /// <param name="comparisonOperator">The operator to be set.</param>
        private static void SetLeftValueComparisonOperator(
            NumericBreakpointConditionViewModel viewModel, NumericComparisonOperator comparisonOperator)
        {
            viewModel.LeftValueOperator = comparisonOperator;
        }

        /// <summary>
        /// Create a new dropdonw item command.
        /// </summary>
        /// <param name="comparisonOperator">The operator for this command.</param>
        /// <returns>A new <see cref="NumericComparisonOperatorDropDownCommand"/>.</returns>
        private static NumericComparisonOperatorDropDownCommand CreateRightValueDropDownItemCommand(
            NumericComparisonOperator comparisonOperator)
        {
            return new NumericComparisonOperatorDropDownCommand(
                GetRightValueComparisonOperator,
                SetRightValueComparisonOperator,
                comparisonOperator);
        }

        /// <summary>
        /// Get the operator of the given <see cref="NumericBreakpointConditionViewModel"/>.
        /// </summary>
        /// <param name="viewModel">The view model which provides the operator.</param>
        /// <returns>The current <see cref="NumericComparisonOperator"/>.</returns>
        private static NumericComparisonOperator GetRightValueComparisonOperator(
            NumericBreakpointConditionViewModel viewModel)
        {
            return viewModel.RightValueOperator;
        }

        /// <summary>
        /// Set the operator of the given <see cref="NumericBreakpointConditionViewModel"/>.
        /// </summary>
        /// <param name="viewModel">The view model to be affected.</param>
        /// <param name="comparisonOperator">The operator to be set.</param>
        private static void SetRightValueComparisonOperator(
            NumericBreakpointConditionViewModel viewModel, NumericComparisonOperator comparisonOperator)
        {
            viewModel.RightValueOperator = comparisonOperator;
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// The command for single value operator button.
        /// </summary>
        private static readonly NumericComparisonOperatorButtonCommand _singleValueButtonCommand =
            new NumericComparisonOperatorButtonCommand(GetSingleValueComparisonOperator);

        /// <summary>
        /// The commands to configure the drop down menu of the single value operator.
        /// </summary>
        private static readonly List<NumericComparisonOperatorDropDownCommand> _singleValueDropDownCommands =
            CreateSingleValueDropDownCommands();

        /// <summary>
        /// The command for left value operator button.
        /// </summary>
        private static readonly NumericComparisonOperatorButtonCommand _leftValueButtonCommand =
            new NumericComparisonOperatorButtonCommand(GetLeftValueComparisonOperator);

        /// <summary>
        /// The commands of the drop down menu for left value in 
        /// <see cref="NumericBreakpointConditionMode.BetweenValues"/> mode.
        /// </summary>
        private static readonly List<NumericComparisonOperatorDropDownCommand> 
            _leftBetweenValuesDropDownCommands =
            CreateLeftValueDropDownCommands(NumericBreakpointConditionMode.BetweenValues);

        /// <summary>
        /// The commands of the drop down menu for left value in 
        /// <see cref="NumericBreakpointConditionMode.OutsideValues"/> mode.
        /// </summary>
        private static readonly List<NumericComparisonOperatorDropDownCommand> 
            _leftOutsideValuesDropDownCommands = 
            CreateLeftValueDropDownCommands(NumericBreakpointConditionMode.OutsideValues);

        /// <summary>
        /// The command for right value operator button.
        /// </summary>
        private static readonly NumericComparisonOperatorButtonCommand _rightValueButtonCommand =
            new NumericComparisonOperatorButtonCommand(GetRightValueComparisonOperator);

        /// <summary>
        /// The commands of the drop down menu for right value in 
        /// <see cref="NumericBreakpointConditionMode.BetweenValues"/> mode.
        /// </summary>
        private static readonly List<NumericComparisonOperatorDropDownCommand> 
            _rightBetweenValuesDropDownCommands =
            CreateRightValueDropDownCommands(NumericBreakpointConditionMode.BetweenValues);

        /// <summary>
        /// The commands of the drop down menu for right value in 
        /// <see cref="NumericBreakpointConditionMode.OutsideValues"/> mode.
        /// </summary>
        private static readonly List<NumericComparisonOperatorDropDownCommand> 
            _rightOutsideValuesDropDownCommands = 
            CreateRightValueDropDownCommands(NumericBreakpointConditionMode.OutsideValues);

        #endregion
    }
}
