/*
 * An ICommand built from two delegates: CanExecute and Execute pass their parameter to them
 * unchanged. When only an execute delegate is given, the command reports that it can always
 * execute.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using NationalInstruments.Core;
    using System;
    using System.Windows.Input;

    public class SimpleCommand : ICommand
    {
        private CanExecuteProc _canExecute;
        private ExecuteProc _execute;

        private static bool DefaultCanExecuteProc(object parameter) { return true; }

        public SimpleCommand(ExecuteProc proc)
            : this(DefaultCanExecuteProc, proc)
        {
        }

        public SimpleCommand(CanExecuteProc canExecute, ExecuteProc execute)
        {
            Verifier.VerifyArgumentIsNotNull(canExecute, "canExecute");
            Verifier.VerifyArgumentIsNotNull(execute, "execute");
            _canExecute = canExecute;
            _execute = execute;
        }

        /// <summary>
        /// Call this when the can-execute delegate's answer may have changed. It requests a requery
        /// through CommandExtensions and then raises this command's own CanExecuteChanged.
        /// </summary>
        public void InvalidateCanExecute()
        {
            CommandExtensions.InvalidateRequerySuggested();
            RaiseCanExecuteChanged();
        }

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        /// <summary>
        /// A field-like event that is not tied to any framework requery here, so it fires only
        /// through InvalidateCanExecute.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        private void RaiseCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        #endregion
    }
}
