namespace System.Windows.Input
{
    /// <summary> Event Args used with ICommands routed events </summary>
    public class CanExecuteRoutedEventArgs : RoutedUIEventArgs
    {
        /// <summary>
        /// Only the constructor sets it, so the command cannot change during routing.
        /// </summary>
        private ICommand _command;

        /// <summary> Does the route event have an associated command </summary>
        public bool CanExecute { get; set; }

        /// <summary> Parameter associated with the route event </summary>
        public object Parameter { get; set; }

        /// <summary>Construct a CanExecuteRoutedEventArgs with the specified command and source element</summary>
        public CanExecuteRoutedEventArgs(ICommand command, DependencyObject source) : this(command, null, source)
        {
        }

        /// <summary>Construct a CanExecuteRoutedEventArgs with the specified command and source element and parameter</summary>
        public CanExecuteRoutedEventArgs(ICommand command, object parameter, DependencyObject source)
            : base(CommandManager.RouteCanExecuteEvent, source)
        {
            // Every instance is raised as the shared can-execute routed event, whichever command
            // it carries.
            _command = command;
            // Starts false so a route that no handler answers reports the command as unavailable.
            CanExecute = false;
            Parameter = parameter;
        }

        /// <summary> Command associated with this route event </summary>
        public ICommand Command
        {
            get { return _command; }
        }
    }
}
