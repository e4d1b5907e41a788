// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The core's command helpers tell routed commands from the others; a routed command asks the command bindings of the
// elements on its route, and here no element binds one, so none can execute (as in WPF with no binding).
namespace System.Windows.Input
{
    public class RoutedCommand : ICommand
    {
        event EventHandler ICommand.CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter, IInputElement target)
        {
            return false;
        }

        bool ICommand.CanExecute(object parameter)
        {
            return false;
        }

        void ICommand.Execute(object parameter)
        {
        }
    }
}
