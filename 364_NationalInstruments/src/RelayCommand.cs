/*
 * Wraps an execute delegate and an optional predicate as a WPF ICommand whose enabled state is
 * re-checked whenever CommandManager raises RequerySuggested.
 */
using System;
using System.Windows.Input;

namespace NationalInstruments
{
    /// <summary>
    /// A command that runs delegates.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Handlers go straight to CommandManager.RequerySuggested, so the command never raises
        /// this event itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public virtual bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            return _canExecute == null || _canExecute(parameter);
        }

        public virtual void Execute(object parameter)
        {
            // A null execute delegate makes the command do nothing.
            _execute?.Invoke(parameter);
        }
    }
}
