using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Encapsulates a simple command. Used primarily in ribbon scenarios.
    /// </summary>
    [DebuggerDisplay("{LabelTitle}")]
    public class RelayCommandEx : ICommandEx
    {
        /// <summary>
        /// Delegate that defines and is a candidate to be called when we attach to the UI.
        /// </summary>
        /// <param name="visual">The visual that we're attaching to.</param>
        /// <param name="parameter">The parameter used for determining what to execute on and where.</param>
        public delegate void AttachToVisualHandler(PlatformVisual visual, ICommandParameter parameter);

        /// <summary>
        /// Delegate that defines and is a candidate to be called when we "Execute" our command.
        /// </summary>
        /// <param name="parameter"></param>
        public delegate void ExecuteHandler(ICommandParameter parameter);

        /// <summary>
        /// Delegate used to determine if our command can execute or not.
        /// </summary>
        /// <param name="parameter">The parameter used to determine if we can execute based on where we're being executed.</param>
        public delegate bool CanExecuteHandler(ICommandParameter parameter);

        /// <summary>
        /// Any of the three handlers may be null; each use below checks for null or falls back to a
        /// default.
        /// </summary>
        private readonly AttachToVisualHandler _attachToVisual;
        private readonly CanExecuteHandler _canExecute;
        private readonly ExecuteHandler _execute;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommandEx"/> class.
        /// By default the command will always execute, and have no visual impact. This is expected to be overridden by derived classes.
        /// </summary>
        protected RelayCommandEx()
            : this(HandleNoOp, null, null)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommandEx"/> class.
        /// </summary>
        /// <param name="execute">The execute handler that defines what will happen on execute.</param>
        public RelayCommandEx(ExecuteHandler execute)
            : this(execute, null, (AttachToVisualHandler)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommandEx"/> class.
        /// </summary>
        /// <param name="execute">The execute handler that defines what will happen on execute.</param>
        /// <param name="canExecute">Can execute defines whether we can execute the command or not.</param>
        public RelayCommandEx(ExecuteHandler execute, CanExecuteHandler canExecute) 
            : this(execute, canExecute, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RelayCommandEx"/> class.
        /// </summary>
        /// <param name="execute">The execute handler that defines what will happen on execute.</param>
        /// <param name="canExecute">Can execute defines whether we can execute the command or not.</param>
        /// <param name="attach">The attach to visual handler to use when attaching.</param>
        public RelayCommandEx(ExecuteHandler execute, CanExecuteHandler canExecute, AttachToVisualHandler attach)
        {
            _attachToVisual = attach;
            _canExecute = canExecute;
            // A null execute handler with no can-execute handler makes CanExecute return false, so
            // such a command shows as disabled.
            _execute = execute;
        }

        #region ICommandEx Members

        /// <summary>
        /// Gets/sets the large image.
        /// </summary>
        public ImageSource LargeImageSource { get; set; }

        /// <summary>
        /// Gets/sets the small image.
        /// </summary>
        public ImageSource SmallImageSource { get; set; }

        /// <summary>
        /// Gets the label for our content.
        /// </summary>
        public string LabelTitle { get; set; }

        /// <summary>
        /// Gets/sets the type of UI to use.
        /// </summary>
        public string UIType { get; set; }

        /// <summary>
        /// Gets/sets the menu parent of this command.
        /// </summary>
        public ICommandEx MenuParent { get; set; }

        /// <summary>
        /// Gets/sets the popup menu parent of this command.
        /// </summary>
        public ICommandEx PopupMenuParent { get; set; }

        /// <summary>
        /// Matches the midpoint used as the default render weight, so unordered commands sit
        /// between low and high weights.
        /// </summary>
        private double _weight = 0.5;
        /// <summary>
        /// Gets/sets the weight of our command (used in ordering our commands).
        /// </summary>
        public double Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        /// <summary>
        /// Gets/sets the keywords (IBindable) that this visual needs to be visible.
        /// </summary>
        public System.Collections.Generic.IEnumerable<BindingKeyword> RequiredKeywords { get; set; }
        
        /// <summary>
        /// Gets/sets the keywords (IBindable) that this command binds to.
        /// </summary>
        public System.Collections.Generic.IEnumerable<BindingKeyword> BindsToKeywords { get; set; }

        /// <summary>
        /// Gets/sets the keywords (IBindable) that this visual does not want to be visible.
        /// </summary>
        public System.Collections.Generic.IEnumerable<BindingKeyword> ExcludedIfKeywords { get; set; }

        ///<summary>
        /// Gets/sets the key combination that can be pressed to execute this command.
        ///</summary>
        public ShellKeyGesture Shortcut { get; set; }

        /// <summary>
        /// Our attach to visual delegate.
        /// </summary>
        /// <param name="visual"></param>
        public virtual void AttachToVisual(ICommandSourceEx visual)
        {
            if (_attachToVisual != null)
            {
                // The parameter is passed as null when the visual's command parameter is not an
                // ICommandParameter.
                _attachToVisual(PlatformVisual.CastToVisual(visual), visual.CommandParameter as ICommandParameter);
            }
        }

        /// <summary>
        /// Our detach from visual delegate.
        /// </summary>
        public virtual void DetachFromVisual(ICommandSourceEx visual)
        {
        }

        /// <summary>
        /// Executes our command.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="target"></param>
        public virtual void Execute(object parameter, object target)
        {
            // Execute re-checks CanExecute, so a caller that skips the check still cannot run a
            // disabled command.
            if (CanExecute(parameter))
            {
                if (_execute != null)
                {
                    // As elsewhere, a parameter that is not an ICommandParameter is passed as null.
                    _execute(parameter as ICommandParameter);
                }
            }
        }

        /// <summary>
        /// Executes our command.
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            Execute(parameter, null);
        }

        /// <summary>
        /// Fires when the command has changed.
        /// </summary>
        public event System.EventHandler CanExecuteChanged
        {
            // Subscriptions go to the global requery event, so every command is re-queried
            // whenever WPF suggests it, and handlers are held only weakly by the command manager.
            add { System.Windows.Input.CommandManager.RequerySuggested += value; }
            remove { System.Windows.Input.CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Whether or not we can execute our command.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public virtual bool CanExecute(object parameter, object target)
        {
            ICommandParameter param = parameter as ICommandParameter;
            if (_canExecute != null)
            {
                // The can-execute handler gets null when the parameter is not an
                // ICommandParameter, so it must tolerate null.
                return _canExecute(param);
            }
            // With no can-execute handler the command is enabled exactly when it has something to
            // run.
            return _execute != null;
        }

        /// <summary>
        /// Whether or not we can execute our command.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            object target = null;
            var data = parameter as ICommandParameter;
            // The target is taken from the parameter's associated visual, so overrides of the
            // two-argument overload see it even through ICommand calls.
            if (data != null) { target = data.AssociatedVisual;}
            return CanExecute(parameter, target); 
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public string UniqueId { get; set; }

        #endregion

        /// <summary>
        /// A default execute handler that you can set if you don't want anything happening.
        /// </summary>
        /// <param name="parameter"></param>
        public static void HandleNoOp(ICommandParameter parameter)
        {
        }
    }
}
