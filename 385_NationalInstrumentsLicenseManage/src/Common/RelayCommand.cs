// The command that the view models and windows create from delegates, which no part holds.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    internal class RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        public RelayCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        /// <summary>The view models hand out a new command whenever what it may do changes, so this never fires.</summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => canExecute == null || canExecute(parameter);

        public void Execute(object parameter) => execute(parameter);
    }

    /// <summary>The commands of a split button, each with its caption; the first is the button's own.</summary>
    internal class CommandCollection : ObservableCollection<KeyValuePair<string, ICommand>>
    {
    }
}
