#region

using System;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Restricted;

#endregion

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// An extremely simple implementation of ICommand
    /// </summary>
    public class SimpleCommand : ICommand
    {
        private CanExecuteProc _canExecute;
        private ExecuteProc _execute;

        /// <summary>
        /// Used by the one-argument constructor, so a command built that way always reports that it
        /// can execute.
        /// </summary>
        private static bool DefaultCanExecuteProc(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Constructor for when CanExecute is handled by the execution macro
        /// </summary>        
        public SimpleCommand(ExecuteProc proc)
            :this(DefaultCanExecuteProc, proc)
        {
        }
                
        /// <summary>
        /// Constructor
        /// </summary>
        public SimpleCommand(CanExecuteProc canExecute, ExecuteProc execute)
        {
            // Both delegates are checked here, so CanExecute and Execute can call them with no
            // null checks.
            Verifier.VerifyArgumentIsNotNull(canExecute, "canExecute");
            Verifier.VerifyArgumentIsNotNull(execute, "execute");

            _canExecute = canExecute;
            _execute = execute;
        }
        
        /// <summary>
        /// Invalidates the CanExecute state of this ICommand
        /// </summary>
        public void InvalidateCanExecute()
        {
            // Raises the global requery request and then this command's own event, so listeners of
            // either one hear of the change.
            CommandManager.InvalidateRequerySuggested();
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Checks if the command can be executed.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        /// <summary>
        /// Event that fires after the CanExecute state of the Command changes.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        private void RaiseCanExecuteChanged()
        {
            // Copied to a local so a handler removed between the null check and the call cannot
            // cause a null invocation.
            var canExecuteChanged = CanExecuteChanged;
            if (canExecuteChanged != null)
            {
                canExecuteChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
