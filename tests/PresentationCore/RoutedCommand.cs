// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The core's command helpers tell routed commands from the others; the shell's routed commands (document copy, cut,
// paste) ask and run the command binding that their target element holds for them. With no visual tree or keyboard
// focus here, the route is the target alone: with no target, or none of its bindings for the command, none can execute.
namespace System.Windows.Input
{
    public class RoutedCommand : ICommand
    {
        public RoutedCommand()
        {
        }

        // The source model's commands (its own copy of Silverlight's ApplicationCommands, DocumentCommands) name themselves.
        public RoutedCommand(string name, Type ownerType)
        {
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter, IInputElement target)
        {
            var binding = FindBinding(target);
            return binding != null && binding.CanExecuteOn(target, parameter);
        }

        public void Execute(object parameter, IInputElement target)
        {
            var binding = FindBinding(target);
            if (binding != null && binding.CanExecuteOn(target, parameter))
            {
                binding.ExecuteOn(target, parameter);
            }
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute(parameter, null);
        }

        void ICommand.Execute(object parameter)
        {
            Execute(parameter, null);
        }

        private CommandBinding FindBinding(IInputElement target)
        {
            return (target as UIElement)?.CommandBindings.Find(this);
        }
    }
}
