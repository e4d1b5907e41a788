using System.Windows;

namespace System.Windows.Input
{
	/// <summary>
	/// This is custom implementation of ExecutedRoutedEventArgs since Silverlight actually derives from 
	/// RoutedEventArgs, violating its own design to follow WPF. This implementation is the actual
	/// behavior found in WPF.
	/// </summary>
	public class ExecutedRoutedEventArgs : RoutedUIEventArgs
	{
		private ICommand _command;

        /// <summary>
        /// Always tagged as the bubble event; callers reassign Event for the preview phase.
        /// </summary>
        public ExecutedRoutedEventArgs(ICommand command, DependencyObject source, object parameter)
			: base(CommandManager.RouteExecutedEvent, source)
		{
			_command = command;
			Parameter = parameter;
		}

		public ICommand Command
		{
			get { return _command; }
		}

		public object Parameter
		{
			get; set;
		}
	}
}
