// Written new: declared nowhere in the tree; LVSelector implements it for the command dispatch of its key input.
using System.Windows.Input;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A control whose input gestures are dispatched to its commands (increment, decrement, open the
    /// popup) by <see cref="ControlCommands"/>.
    /// </summary>
    public interface IControlCommandDispatchTarget
    {
        /// <summary>Gets whether input gestures are dispatched to commands.</summary>
        bool EnableDispatch { get; }

        /// <summary>Gets the control's input bindings.</summary>
        InputBindingCollection InputBindings { get; }

        /// <summary>Gets whether the control can execute a command now.</summary>
        bool CanExecute(ICommand command);

        /// <summary>Executes a command.</summary>
        void Execute(ICommand command);
    }
}
