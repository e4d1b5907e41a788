using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Internal.MAX.Interop;

namespace NationalInstruments.RemoteConfiguration.Wpf
{
    /// <summary>
    /// A command whose availability is set by its owner.
    /// </summary>
    public class Command : ICommand, IObservable, INotifyPropertyChanged
    {
        private readonly Action _execute;
        private bool _canExecute;

        public Command(Action execute, bool canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool CanExecute
        {
            get => _canExecute;
            set
            {
                if (this.SetPropertyValue(ref _canExecute, value))
                {
                    CanExecuteChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Runs the command when it can execute.</summary>
        public void Execute()
        {
            if (CanExecute)
            {
                _execute();
            }
        }

        bool ICommand.CanExecute(object parameter) => CanExecute;

        void ICommand.Execute(object parameter) => Execute();

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A command shown as a button: its text and visibility are set with it.
    /// </summary>
    public class CommandWithText : Command
    {
        private string _text;
        private Visibility _visibility;

        public CommandWithText(Action execute, string text, Visibility visibility, bool canExecute)
            : base(execute, canExecute)
        {
            _text = text;
            _visibility = visibility;
        }

        public string Text
        {
            get => _text;
            set => this.SetPropertyValue(ref _text, value);
        }

        public Visibility Visibility
        {
            get => _visibility;
            set => this.SetPropertyValue(ref _visibility, value);
        }

        public void SetCanExecute(bool canExecute, Visibility visibility)
        {
            CanExecute = canExecute;
            Visibility = visibility;
        }
    }

    /// <summary>
    /// A button command that runs asynchronous work; executed from the view, the work's faults go to the host's
    /// handler of ignored tasks.
    /// </summary>
    public class AsyncCommandWithText : CommandWithText
    {
        private readonly Func<Task> _asyncAction;

        public AsyncCommandWithText(Func<Task> asyncAction, string title, Visibility visibility, bool canExecute)
            : base(() => AsyncHelpers.IgnoreAwait(asyncAction()), title, visibility, canExecute)
        {
            _asyncAction = asyncAction;
        }

        /// <summary>Runs the work when the command can execute.</summary>
        public Task ExecuteAsync()
        {
            return CanExecute ? _asyncAction() : Task.CompletedTask;
        }
    }

    /// <summary>
    /// Carries a yes/no outcome, such as whether a dialog closes after success.
    /// </summary>
    public class BooleanResultEventArgs : EventArgs
    {
        public BooleanResultEventArgs(bool result)
        {
            Result = result;
        }

        public bool Result { get; }
    }
}
