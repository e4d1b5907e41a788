using System.Windows;
using System.Windows.Input;

namespace NationalInstruments
{
    /// <summary>
    /// Wrapper for routed commands that will always be enabled.
    /// For example, you can have a custom command that is always enabled in the menu.
    /// </summary>
    public class AlwaysEnabledRoutedCommandWrapper : RelayCommand
    {
        /// <summary>
        /// Creates a command object that wraps a routed command.
        /// </summary>
        /// <param name="wrapped">Routed command to wrap.</param>
        public AlwaysEnabledRoutedCommandWrapper(RoutedCommand wrapped)
            : base(o => ExecuteRoutedCommand(wrapped, o))
        {
        }

        /// <summary>
        /// Execution ignores CanExecute on the routed command, so the menu entry stays enabled even
        /// when no handler in the tree would accept it.
        /// </summary>
        private static void ExecuteRoutedCommand(RoutedCommand command, object parameter)
        {
            ICommandSource source = parameter as ICommandSource;
            IInputElement target = parameter as IInputElement;
            // A command source with an explicit CommandTarget wins over the parameter itself;
            // otherwise the parameter is used as target when it is an input element, else null.
            if (source is not null && source.CommandTarget is not null)
            {
                target = source.CommandTarget;
            }
            // The routed command always receives a null parameter; the wrapper's parameter only
            // selects the target.
            command.Execute(null, target);
        }
    }
}
