// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// A view binds a routed command to its handlers; the command asks the binding's CanExecute handler (none lets it run)
// and runs its Executed handler when that allows it, as WPF's command manager does on the route.
namespace System.Windows.Input
{
    public class CommandBinding
    {
        public CommandBinding(ICommand command, ExecutedRoutedEventHandler executed)
            : this(command, executed, null)
        {
        }

        public CommandBinding(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
            Command = command;
            Executed += executed;
            CanExecute += canExecute;
        }

        public ICommand Command { get; set; }

        public event ExecutedRoutedEventHandler Executed;

        public event CanExecuteRoutedEventHandler CanExecute;

        internal bool CanExecuteOn(object sender, object parameter)
        {
            if (CanExecute == null)
            {
                return Executed != null;
            }
            var e = new CanExecuteRoutedEventArgs(Command, parameter);
            CanExecute(sender, e);
            return e.CanExecute;
        }

        internal void ExecuteOn(object sender, object parameter)
        {
            Executed?.Invoke(sender, new ExecutedRoutedEventArgs(Command, parameter) { Handled = true });
        }
    }

    public sealed class ExecutedRoutedEventArgs : RoutedEventArgs
    {
        internal ExecutedRoutedEventArgs(ICommand command, object parameter)
        {
            Command = command;
            Parameter = parameter;
        }

        public ICommand Command { get; }

        public object Parameter { get; }
    }

    public sealed class CanExecuteRoutedEventArgs : RoutedEventArgs
    {
        internal CanExecuteRoutedEventArgs(ICommand command, object parameter)
        {
            Command = command;
            Parameter = parameter;
        }

        public ICommand Command { get; }

        public object Parameter { get; }

        public bool CanExecute { get; set; }
    }

    public delegate void ExecutedRoutedEventHandler(object sender, ExecutedRoutedEventArgs e);

    public delegate void CanExecuteRoutedEventHandler(object sender, CanExecuteRoutedEventArgs e);
}
