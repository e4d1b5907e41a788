using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Base command parameter that must be used by most commands parameters.
    /// </summary>
    public class BaseCommandParameter : ICommandParameter, IServiceAggregator, IQueryService, INotifyPropertyChanged, IExecutingCommandParameter
    {
        private ImageSource _largeImage;
        private ImageSource _smallImage;
        private string _labelTitle;
        private object _parameter;
        private ICommandSourceEx _associatedVisual;
        private string _state;
        private object _toolTip;
        private bool _visible = true;
        private readonly ServiceAggregator _serviceAggregator = new ServiceAggregator();

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseCommandParameter" /> class.
        /// </summary>
        public BaseCommandParameter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseCommandParameter" /> class and
        /// updates itself using the passed-in command.
        /// </summary>
        public BaseCommandParameter(ICommandEx baseCommand)
        {
            // Copies the images and title from the command unconditionally; a null command leaves
            // every value at its default.
            UpdateFromCommand(this, baseCommand);
        }

        /// <summary>
        /// Handles the command changed event. Call this static function when your command parameter
        /// has the opportunity to manage commands without being able to intercept prior clients. Use
        /// <see cref="System.Windows.DependencyProperty"/> callbacks when you have access to wrap
        /// the DependencyProperty.
        /// </summary>
        /// <param name="obj">The object sending the event.</param>
        /// <param name="e">The property change arguments.</param>
        public static void HandleCommandChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ICommandSourceEx sourceVisual = obj as ICommandSourceEx;
            if (sourceVisual != null)
            {
                ICommandEx oldCommand = e.OldValue as ICommandEx;
                if (oldCommand != null)
                {
                    // The visual is detached from the previous command before the new one
                    // attaches, so it is never registered with both.
                    oldCommand.DetachFromVisual(sourceVisual);
                }

                ICommandEx baseCommand = sourceVisual.Command as ICommandEx;
                ICommandParameter cmdParam = sourceVisual.CommandParameter as ICommandParameter;
                if (baseCommand != null)
                {
                    baseCommand.AttachToVisual(sourceVisual);
                }

                if (cmdParam != null)
                {
                    // This only fills values that are unset, so titles or images given explicitly
                    // on the parameter are kept.
                    UpdateFromCommandIfNeeded(cmdParam, baseCommand);
                }
            }
        }

        /// <summary>
        /// Handles the command parameter changed event. Call this static function when your command parameter
        /// has the opportunity to manage commands without being able to intercept prior clients. Use
        /// <see cref="System.Windows.DependencyProperty"/> callbacks when you have access to wrap
        /// the DependencyProperty.
        /// </summary>
        /// <param name="obj">The object sending the event.</param>
        /// <param name="e">The property change arguments.</param>
        public static void HandleCommandParameterChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ICommandParameter param = e.NewValue as ICommandParameter;
            ICommandSourceEx source = obj as ICommandSourceEx;
            ICommandEx cmd = null;
            if (source != null)
            {
                cmd = source.Command as ICommandEx;
            }

            if (param != null)
            {
                // The parameter learns its visual even when the source has no extended command,
                // and even when source is null.
                param.AssociatedVisual = source;
            }

            if (cmd != null)
            {
                cmd.AttachToVisual(source);

                if (param != null)
                {
                    UpdateFromCommandIfNeeded(param, cmd);
                }
            }
        }

        /// <summary>
        /// Occurs when a piece of aggregated data has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property which changed, which is used in the <see cref="PropertyChangedEventArgs" />.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // Notifying is true only during the handler call; a handler that throws leaves it
                // stuck at true.
                Notifying = true;
                handler(this, new PropertyChangedEventArgs(propertyName));
                Notifying = false;
            }
        }

        /// <summary>
        /// Gets or sets the ToolTip text for a command
        /// that is displayed when the command is exposed as a user interface element.
        /// </summary>
        public object ToolTip
        {
            get
            {
                // When no tooltip is set, the label with its access key stripped is used, so the
                // tooltip tracks the label.
                return _toolTip ?? MenuPathCommands.StripAccessKey(LabelTitle);
            }

            set
            {
                if (_toolTip != value)
                {
                    _toolTip = value;
                    OnPropertyChanged("ToolTip");
                }
            }
        }

        /// <summary>
        /// Gets or sets the large image associated with the command.
        /// </summary>
        public ImageSource LargeImageSource
        {
            get
            {
                return _largeImage;
            }

            set
            {
                if (_largeImage == value)
                {
                    return;
                }

                _largeImage = value;
                OnPropertyChanged("LargeImageSource");
            }
        }

        /// <summary>
        /// Gets or sets the small image associated with the command.
        /// </summary>
        public ImageSource SmallImageSource
        {
            get
            {
                return _smallImage;
            }

            set
            {
                if (_smallImage == value)
                {
                    return;
                }

                _smallImage = value;
                OnPropertyChanged("SmallImageSource");
            }
        }

        /// <summary>
        /// Gets or sets the user data parameter for the command.
        /// </summary>
        public object Parameter
        {
            get
            {
                return _parameter;
            }

            set
            {
                if (_parameter == value)
                {
                    return;
                }

                _parameter = value;
                OnPropertyChanged("Parameter");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the command should be visible when
        /// exposed as a user interface element.
        /// </summary>
        public bool Visible
        {
            get
            {
                return _visible;
            }

            set
            {
                if (_visible == value)
                {
                    return;
                }

                _visible = value;
                OnPropertyChanged("Visible");
            }
        }

        /// <summary>
        /// Gets or sets the summary (label-like) information for a command that once invoked
        /// performs some action.
        /// </summary>
        public string LabelTitle
        {
            get
            {
                return _labelTitle;
            }

            set
            {
                if (_labelTitle == value)
                {
                    return;
                }

                _labelTitle = value;
                OnPropertyChanged("LabelTitle");
                // When the tooltip comes from the label, it changes along with it, so that change
                // is raised too.
                if (_toolTip == null)
                {
                    OnPropertyChanged("ToolTip");
                }
            }
        }

        /// <summary>
        /// Gets or sets a type significant key that is interpreted and processed by a consumer
        /// of a command.
        /// </summary>
        public string State
        {
            get
            {
                return _state;
            }

            set
            {
                if (_state == value)
                {
                    return;
                }

                _state = value;
                OnPropertyChanged("State");
            }
        }

        /// <summary>
        /// Called when this command parameter is being attached to a visual.
        /// </summary>
        /// <param name="commandParameter">The other command parameter being attached.</param>
        protected virtual void Initialize(ICommandParameter commandParameter)
        {
            LabelTitle = commandParameter.LabelTitle;
            LargeImageSource = commandParameter.LargeImageSource;
            SmallImageSource = commandParameter.SmallImageSource;
            Visible = commandParameter.Visible;
            Parameter = commandParameter.Parameter;
            // ToolTip is copied last and reads the source's computed value, so a derived tooltip
            // becomes an explicit one here.
            ToolTip = commandParameter.ToolTip;
        }

        /// <summary>
        /// Called to reset this command parameter back to default values.
        /// </summary>
        public virtual void Reset()
        {
            // Each setter raises PropertyChanged only where a value actually changes; attached
            // services are cleared last.
            Executing = false;
            LabelTitle = null;
            LargeImageSource = null;
            SmallImageSource = null;
            Visible = true;
            Parameter = null;
            ToolTip = null;
            State = null;
            _serviceAggregator.Clear();
        }

        /// <summary>
        /// Initializes the passed-in target command parameter instance.
        /// </summary>
        /// <param name="targetCommandParameter">Target instance for copy operation</param>
        /// <param name="sourceCommandParameter">Source instance for copy operation</param>
        public static void Initialize(object targetCommandParameter, object sourceCommandParameter)
        {
            BaseCommandParameter baseParam = targetCommandParameter as BaseCommandParameter;
            ICommandParameter param = sourceCommandParameter as ICommandParameter;
            if (baseParam != null && param != null)
            {
                baseParam.Initialize(param);
            }
        }

        /// <summary>
        /// Updates the passed-in command parameter based off the passed-in command instance
        /// </summary>
        /// <param name="commandParameter">The command parameter containing the data to change</param>
        /// <param name="command">The command instance</param>
        public static void UpdateFromCommand(ICommandParameter commandParameter, ICommandEx command)
        {
            if (command != null && commandParameter != null)
            {
                commandParameter.LargeImageSource = command.LargeImageSource;
                commandParameter.SmallImageSource = command.SmallImageSource;
                commandParameter.LabelTitle = command.LabelTitle;
            }
        }

        /// <summary>
        /// Updates the passed-in command parameter only if the data is not already set.
        /// </summary>
        /// <param name="commandParameter">The command parameter containing the data to change</param>
        /// <param name="command">The command instance</param>
        public static void UpdateFromCommandIfNeeded(ICommandParameter commandParameter, ICommandEx command)
        {
            if (command != null && commandParameter != null)
            {
                if (commandParameter.LargeImageSource == null)
                {
                    commandParameter.LargeImageSource = command.LargeImageSource;
                }

                if (commandParameter.SmallImageSource == null)
                {
                    commandParameter.SmallImageSource = command.SmallImageSource;
                }

                // An empty title counts as unset here, while images are replaced only when null.
                if (string.IsNullOrEmpty(commandParameter.LabelTitle))
                {
                    commandParameter.LabelTitle = command.LabelTitle;
                }

                // Whether access keys are recognized is copied only when both sides expose a menu
                // item parameter service.
                var cmdParam = command.QueryService<IMenuItemCommandParameter>().FirstOrDefault();
                // The cast assumes every command parameter also implements IQueryService and
                // throws otherwise.
                var param = ((IQueryService)commandParameter).QueryService<IMenuItemCommandParameter>().FirstOrDefault();

                if (cmdParam != null && param != null)
                {
                    param.RecognizesAccessKeys = cmdParam.RecognizesAccessKeys;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ICommandSourceEx" /> that is associated with
        /// this command parameter.
        /// </summary>
        public ICommandSourceEx AssociatedVisual
        {
            get
            {
                return _associatedVisual;
            }

            set
            {
                _associatedVisual = value;
            }
        }

        /// <summary>
        /// Gets or Sets the <see cref="NationalInstruments.Core.CommandSourceType"/> for the Command
        /// </summary>
        public CommandSourceType CommandSourceType { get; set; }

        /// <summary>
        /// Queries arbitrary services available with the command parameter.
        /// </summary>
        public QueryResult<T> QueryService<T>() where T : class
        {
            //Walk the command parameter first, then fall back to the parameter of the command
            QueryResult<T> commandParameterQueryResult = new QueryResult<T>(this as T,
                                                                            _serviceAggregator);
            // This instance and its attached services are queried first, then the user Parameter
            // as a final fallback.
            return commandParameterQueryResult.AppendedWith(QueryResult<T>.FromPair(default(T), Parameter));
        }

        /// <summary>
        /// Attach a service object to this aggregator.
        /// </summary>
        /// <remarks>
        /// Aggregators are useful to stitch together related queryable services.
        /// </remarks>
        public void AttachService(object service)
        {
            _serviceAggregator.AttachService(service);
        }

        /// <summary>
        /// Removes a service.
        /// </summary>
        public bool RemoveService(object service)
        {
            return _serviceAggregator.RemoveService(service);
        }

        /// <summary>
        /// Removes all services for which the match returns true.
        /// </summary>
        public int RemoveAll(System.Predicate<object> match)
        {
            return _serviceAggregator.RemoveAll(match);
        }

        /// <summary>
        /// Sets a strongly typed service on the aggregator.
        /// </summary>
        public void SetService<T>(object service) where T : class
        {
            _serviceAggregator.SetService<T>(service);
        }

        /// <summary>
        /// Gets a bool that specifies whether or not the Command is triggering an action when executed.
        /// </summary>
        public bool Executing { get; set; }

        /// <summary>
        /// Gets a boolean that identifies that changes to handlers are being sent to the view.
        /// Used to differentiate between normal source updates (where the view is probably listening for them),
        /// and notifications to the view so that the view can call command parameter methods.
        /// </summary>
        public bool Notifying { get; private set; }
        
        /// <summary>
        /// Removes all services attached to this source.
        /// </summary>
        public void ClearServices()
        {
            _serviceAggregator.Clear();
        }

        /// <summary>
        /// Helper method to wrap the execute of a command, passing in an IExecutingCommandParameter.
        /// </summary>
        /// <param name="commandParameter">The command parameter of the command being executed.</param>
        /// <returns>A disposeable that will restore the executing flag when disposed.</returns>
        public static System.IDisposable WrapExecuting(object commandParameter)
        {
            var baseParameter = commandParameter as BaseCommandParameter;
            if (baseParameter != null)
            {
                // Executing is set before the disposable is returned, so a using block keeps it
                // true for the block's duration.
                baseParameter.Executing = true;
                return new DisposeAction(() => baseParameter.Executing = false);
            }
            // Parameters of any other type get a shared disposable that does nothing.
            return DisposeAction.DisabledInstance;
        }

        /// <summary>
        /// Defines a helper method that sets the visibility of a <see cref="ICommandParameter"/>.
        /// </summary>
        /// <param name="parameter">Command Parameter.</param>
        /// <param name="isVisible">Set to true to see the command.</param>
        public static void SetVisibility(object parameter, bool isVisible)
        {
            ICommandParameter commandParameter = parameter as ICommandParameter;
            if (commandParameter != null)
            {
                commandParameter.Visible = isVisible;
            }
        }
    }
}
