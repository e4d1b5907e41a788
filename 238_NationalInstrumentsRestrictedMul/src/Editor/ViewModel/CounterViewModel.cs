using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    #region CounterViewModel
    /// <summary>
    /// View model for the counter.
    /// </summary>
    public partial class CounterViewModel : NodeViewModel
    {
        #region Fields

        /// <summary>
        /// The prefix goes into every command's UniqueId. It is marked not localized so that the
        /// ids stay the same in every UI language.
        /// </summary>
        private static readonly string _commandPrefix = LocalizationHelpers.NotLocalized("Counter");

        // <summary>
        // A group command for the counting direction: up, down.
        // </summary>
        private static readonly ICommandEx _directionGroupCommand = new ShellRelayCommand
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "DirectionGroupCommand"),
            LabelTitle = LocalizedStrings.DataPortViewModel_Direction_Label,
            Weight = 0.1
        };

        // <summary>
        // A group command for the counting limit: free-running, limited.
        // </summary>
        private static readonly ICommandEx _limitGroupCommand = new ShellRelayCommand
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "LimitGroupCommand"),
            LabelTitle = LocalizedStrings.CounterViewModel_Limit_Label
        };
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for CounterViewModel
        /// </summary>
        /// <param name="node">The counter being modeled</param>
        public CounterViewModel(Node node) : base(node)
        {
        }
        #endregion

        #region Command Methods

        #region Show Reset Terminal
        /// <summary>
        /// The command executable for ShowResetTerminalCommand.
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        private static void OnShowResetTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The checkbox state is passed straight to each counter, so one click shows or hides
            // the reset terminal on every selected counter in one edit.
            MultirateCommandHelpers.TransactConfigurationCheckedChange<Counter>(parameter,
                selection,
                (counter, isChecked) => counter.SetShowResetTerminal(isChecked));
        }

        /// <summary>
        /// The can execute method for ShowResetTerminalCommand
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <returns>True if the command is executable, false otherwise.</returns>
        private static bool CanShowResetTerminal(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The can-execute method also refreshes the checkbox, setting the parameter's checked
            // state from the selected counters as a side effect.
            MultirateCommandHelpers.SetParameterChecked<Counter>(parameter,
                selection,
                counter => counter.ShowResetTerminal);
            // This always returns true, so the checkbox stays enabled for any counter selection.
            return true;
        }
        #endregion

        #region Up - Down
        /// <summary>
        /// The command executable for ChangeToUpCommand.
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        private static void OnChangeToUp(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The toggle's checked flag is ignored. Pressing Up always sets the direction to Up,
            // even if it is already Up, which gives the pair radio-button behaviour.
            MultirateCommandHelpers.TransactConfigurationCheckedChange<Counter>(parameter,
                selection,
                (counter, isChecked) => counter.CounterDirection = CounterDirection.Up);
        }

        /// <summary>
        /// The can execute method for ChangeToUpCommand
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <returns>True if the command is executable, false otherwise.</returns>
        private static bool CanChangeToUp(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The Up toggle shows checked only when the selected counters count up.
            MultirateCommandHelpers.SetParameterChecked<Counter>(parameter,
                selection,
                counter => counter.CounterDirection == CounterDirection.Up);
            return true;
        }

        /// <summary>
        /// The command executable for ChangeToDownCommand.
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        private static void OnChangeToDown(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // As with Up, the checked flag is ignored and every selected counter is set to Down.
            MultirateCommandHelpers.TransactConfigurationCheckedChange<Counter>(parameter,
                selection,
                (counter, isChecked) => counter.CounterDirection = CounterDirection.Down);
        }

        /// <summary>
        /// The can execute method for ChangeToDownCommand
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <returns>True if the command is executable, false otherwise.</returns>
        private static bool CanChangeToDown(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The Down toggle shows checked only when the selected counters count down. Together
            // with Up, this keeps the radio pair in step with the model.
            MultirateCommandHelpers.SetParameterChecked<Counter>(parameter,
                selection,
                counter => counter.CounterDirection == CounterDirection.Down);
            return true;
        }
        #endregion

        #region WordLength
        /// <summary>
        /// The command executable for WordLengthCommand.
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <param name="site">The current document edit site.</param>
        private static void OnChangeWordLength(ICommandParameter parameter, IEnumerable<IViewModel> selection, DocumentEditSite site)
        {
            // The value type is short so that it matches the Int16 text box that edits it, which
            // is bounded to 1 through 64.
            MultirateCommandHelpers.TransactConfigurationValueChange<Counter, short>(parameter,
                selection,
                counter => counter.WordLength,
                (counter, newValue) => counter.WordLength = newValue,
                site);
        }

        /// <summary>
        /// The can execute method for WordLengthCommand
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <returns>True if the command is executable, false otherwise.</returns>
        private static bool CanChangeWordLength(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The selection is copied into an array because it is enumerated twice, once to fill
            // the displayed value and once to test the enable condition. A lazy sequence would
            // otherwise be walked twice.
            var selectionArray = selection.ToArray();

            MultirateCommandHelpers.SetParameterValue<Counter>(parameter,
                selectionArray,
                counter => counter.WordLength);

            // Word length is editable only when every selected counter is free-running. A
            // selection that mixes free-running and limited counters disables it, and so does an
            // all-limited one.
            return MultirateCommandHelpers.AllNodesMeetCondition<Counter>(selectionArray, counter => counter.FreeRunning);
        }
        #endregion

        #region Initial Value
        /// <summary>
        /// The command executable for InitialValueCommand.
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <param name="site">The current document edit site.</param>
        private static void OnChangeInitialValue(ICommandParameter parameter, IEnumerable<IViewModel> selection, DocumentEditSite site)
        {
            // The value type is UInt64 so that it matches the UInt64 text box and the Counter's
            // allowed initial-value range.
            MultirateCommandHelpers.TransactConfigurationValueChange<Counter, UInt64>(parameter,
                selection,
                counter => counter.InitialValue,
                (counter, newValue) => counter.InitialValue = newValue,
                site);
        }

        /// <summary>
        /// The can execute method for InitialValueCommand
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <returns>True if the command is executable, false otherwise.</returns>
        private static bool CanChangeInitialValue(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            MultirateCommandHelpers.SetParameterValue<Counter>(parameter,
                selection,
                counter => counter.InitialValue);
            return true;
        }
        #endregion

        #region Limit Value
        /// <summary>
        /// The command executable for LimitValueCommand.
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <param name="site">The current document edit site.</param>
        private static void OnChangeLimitValue(ICommandParameter parameter, IEnumerable<IViewModel> selection, DocumentEditSite site)
        {
            // The value type is UInt64 so that it matches the limit value text box, which has no
            // range set here.
            MultirateCommandHelpers.TransactConfigurationValueChange<Counter, UInt64>(parameter,
                selection,
                counter => counter.LimitValue,
                (counter, newValue) => counter.LimitValue = newValue,
                site);
        }

        /// <summary>
        /// The can execute method for LimitValueCommand
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <returns>True if the command is executable, false otherwise.</returns>
        private static bool CanChangeLimitValue(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The selection is copied into an array for the same reason as in CanChangeWordLength:
            // it is read twice below.
            var selectionArray = selection.ToArray();

            MultirateCommandHelpers.SetParameterValue<Counter>(parameter,
                selectionArray,
                counter => counter.LimitValue);

            // This is the reverse of the word length rule: limit value is editable only when no
            // selected counter is free-running. So word length and limit value are never enabled
            // together, and a mixed selection disables both.
            return MultirateCommandHelpers.AllNodesMeetCondition<Counter>(selectionArray, counter => !counter.FreeRunning);
        }
        #endregion

        #region Step Size
        /// <summary>
        /// The command executable for StepSizeCommand.
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        private static void OnChangeStepSize(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // This applies one edit across the selection, typed UInt64 to match the step size text
            // box.
            MultirateCommandHelpers.TransactConfigurationValueChange<Counter, UInt64>(parameter,
                selection,
                counter => counter.StepSize,
                (counter, newValue) => counter.StepSize = newValue);
        }

        /// <summary>
        /// The can execute method for StepSizeCommand
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <returns>True if the command is executable, false otherwise.</returns>
        private static bool CanChangeStepSize(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            MultirateCommandHelpers.SetParameterValue<Counter>(parameter,
                selection,
                (counter) => counter.StepSize);
            return true;
        }
        #endregion

        #region Free-running - Limited
        /// <summary>
        /// The command executable for ChangeToFreeRunningCommand.
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        private static void OnChangeToFreeRunning(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The checked flag is ignored, so pressing this toggle always makes every selected
            // counter free-running. That in turn enables word length and disables limit value on
            // the next refresh.
            MultirateCommandHelpers.TransactConfigurationCheckedChange<Counter>(parameter,
                selection,
                (counter, isChecked) => counter.FreeRunning = true);
        }

        /// <summary>
        /// The can execute method for ChangeToFreeRunningCommand
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <returns>True if the command is executable, false otherwise.</returns>
        private static bool CanChangeToFreeRunning(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The free-running toggle reflects the model's current mode. It always returns true,
            // so the mode can be switched at any time.
            MultirateCommandHelpers.SetParameterChecked<Counter>(parameter,
                selection,
                counter => counter.FreeRunning);
            return true;
        }

        /// <summary>
        /// The command executable for ChangeToLimitedCommand.
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        private static void OnChangeToLimited(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The checked flag is ignored, so every selected counter becomes limited. That enables
            // limit value and disables word length.
            MultirateCommandHelpers.TransactConfigurationCheckedChange<Counter>(parameter,
                selection,
                (counter, isChecked) => counter.FreeRunning = false);
        }

        /// <summary>
        /// The can execute method for ChangeToLimitedCommand
        /// </summary>
        /// <param name="parameter">The command parameter (e.g. toolbar button).</param>
        /// <param name="selection">The current editor selection.</param>
        /// <returns>True if the command is executable, false otherwise.</returns>
        private static bool CanChangeToLimited(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // This is the negation of the free-running check, so exactly one of the two toggles
            // reads checked for a single counter.
            MultirateCommandHelpers.SetParameterChecked<Counter>(parameter,
                selection,
                counter => !counter.FreeRunning);
            return true;
        }
        #endregion

        #endregion

        /// <summary>
        /// The counter being modeled
        /// </summary>
        private Counter Counter => (Counter) Model;

        /// <summary>
        /// Gets the render data for this node.
        /// </summary>
        public override IEnumerable<RenderData> RenderData =>
            ViewModelUtilities.LoadCompositeNodeImage(this, "Counter");

        /// <summary>
        /// Creates the configuration pane content for this node.
        /// </summary>
        /// <param name="context">The command context to use.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base content is added first, so the node's common commands come before the
            // counter's Behavior group.
            base.CreateCommandContent(context);

            // Disposing the scope closes the configuration pane section. Every command added
            // inside this block belongs to it.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(ShowResetTerminalCommand);
                    // Up and Down form one radio group, so exactly one direction button is pressed
                    // at a time.
                    ViewModelUtilities.AddRadioButtonGroup(context, _directionGroupCommand,
                        new[] { ChangeDirectionToUpCommand, ChangeDirectionToDownCommand }
                        );
                    // The text box keeps the initial value within the Counter's allowed minimum
                    // and maximum.
                    context.Add(InitialValueCommand,
                        new NumericTextBoxFactory(PFTypes.UInt64, new Range<UInt64>(Counter.MinimumAllowedInitialValue, Counter.MaximumAllowedInitialValue)));
                    // The lower bound of 1 means the step size text box never accepts zero. The
                    // upper bound comes from Counter.MaximumAllowedStepSize.
                    context.Add(StepSizeCommand,
                        new NumericTextBoxFactory(PFTypes.UInt64, new Range<UInt64>(1, Counter.MaximumAllowedStepSize)));
                    context.Add(CommandHelpers.SeparatorItem);
                    // Free-running and Limited form one radio group that decides whether word
                    // length or limit value is editable.
                    ViewModelUtilities.AddRadioButtonGroup(context, _limitGroupCommand,
                        new[] { ChangeToFreeRunningCommand, ChangeToLimitedCommand }
                        );
                    // Word length is limited to 1 through 64, the bit width of the UInt64 values
                    // that the counter fields use.
                    context.Add(WordLengthCommand,
                        new NumericTextBoxFactory(PFTypes.Int16, new Range<Int16>(1, 64)));
                    // No range is given here, so any UInt64 can be entered as the limit value.
                    context.Add(LimitValueCommand,
                        new NumericTextBoxFactory(PFTypes.UInt64));
                }
            }
        }
    }
    #endregion
}
