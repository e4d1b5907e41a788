// Written new: declared nowhere in the tree; 264's LVSelector implements it, and DispatchInputCommands runs a control's input
// bindings through it.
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
