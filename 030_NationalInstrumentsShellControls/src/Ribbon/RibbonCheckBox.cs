using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.ComponentModel;
using Divelements.SandRibbon;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// Description for RibbonCheckBox.
    /// </summary>
    public sealed class RibbonCheckBox : CheckBox, ICheckableCommandParameter
    {
        /// <summary>
        /// Initializes a new instance of the RibbonCheckBox class.
        /// </summary>
        public RibbonCheckBox()
        {            
            // Local values take precedence over style setters for these font properties.
            Foreground = new SolidColorBrush(Colors.Black);
            FontSize = 11;
            FontFamily = new FontFamily(@"Portable User Interface");

            Loaded += HandleLoaded;
            LayoutUpdated += HandleLayoutUpdated;
            // The command runs from Click, not when IsChecked is changed from code or bindings.
            Click += HandleClick;
        }

        /// <summary>
        /// Handles the click event.  Forwards it to the command
        /// </summary>
        private void HandleClick(object sender, RoutedEventArgs e)
        {
            // The checkbox itself is the parameter. It implements ICheckableCommandParameter, so
            // the command can read the check state, which has already toggled when Click fires.
            if (Command != null)
            {
                // call underlying command synchronously
                Command.Execute(sender);
            }
        }

        /// <summary>
        /// Handles the layout updated event.
        /// </summary>
        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            // Only an ICommandProvider DataContext supplies a command; a RibbonCommand DataContext
            // is not used directly.
            if (Command == null)
            {
                ICommandProvider provider = DataContext as ICommandProvider;
                if (provider != null)
                {
                    Command = provider.Command;
                }
            }
            if (Command != null)
            {
                // Whichever of Loaded or LayoutUpdated finds the command first unhooks both, so
                // the lookup stops.
                Loaded -= HandleLoaded;
                LayoutUpdated -= HandleLayoutUpdated;
            }
        }

        /// <summary>
        /// Handles the load event
        /// </summary>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Same lookup as on layout, for a DataContext already present at load.
            if (Command == null)
            {
                ICommandProvider provider = DataContext as ICommandProvider;
                if (provider != null)
                {
                    Command = provider.Command;
                }
            }
            if (Command != null)
            {
                Loaded -= HandleLoaded;
                LayoutUpdated -= HandleLayoutUpdated;
            }
        }

        /// <summary>
        /// The command to execute
        /// </summary>
        public ICommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                // Unhooks the previous command before replacing it, so only the current command
                // drives IsEnabled.
                if (_command != null)
                {
                    _command.CanExecuteChanged -= _canExecuteEventHandler;
                    _canExecuteEventHandler = null;
                }
                // Any ICommand is accepted; only a RibbonCommand also supplies the label.
                _command = value;
                if (_command != null)
                {
                    _canExecuteEventHandler = CanExecuteChanged;
                    _command.CanExecuteChanged += _canExecuteEventHandler;
                    UpdateCanExecute();
                    RibbonCommand ribbonCommand = _command as RibbonCommand;
                    if (ribbonCommand != null)
                    {
                        // it's a ribbon command, the button is created before it is inserted into a list/vector
                        // so the normal template binding won't be done.
                        if (ribbonCommand.LabelTitle != null)
                        {
                            // The label title replaces Content. Without one, Content is kept and
                            // only a null Content gets the "xxx" placeholder.
                            Content = ribbonCommand.LabelTitle;
                        }
                        else if(Content == null)
                        {
                            Content = "xxx";
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Change in the CanExecuteChanged
        /// </summary>
        private void CanExecuteChanged(object sender, EventArgs e)
        {
            UpdateCanExecute();
        }

        /// <summary>
        /// Updates the enabled state from the command.
        /// </summary>
        private void UpdateCanExecute()
        {
            // Reached only through the command setter or the current command's CanExecuteChanged,
            // so Command is non-null here.
            IsEnabled = Command.CanExecute(this);
        }

        /// <summary>
        /// The size
        /// </summary>
        public RibbonItemSize Size
        {
            get { return _size; }
            set
            {
                // PropertyChanged is raised only when the value actually changes.
                if (_size != value)
                {
                    _size = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("Size"));
                    }
                }
            }
        }

        /// <summary>
        /// Handles the parameter, currently not used
        /// </summary>
        object ICheckableCommandParameter.Parameter
        {
            get
            {
                // Always null; assigned values are discarded.
                return null;
            }
            set
            {
                // Do nothing - never used
            }
        }

        /// <summary>
        /// Gets/Sets whether we're checked.  Uses the IsChecked property of the checkbox
        /// </summary>
        bool ICheckableCommandParameter.IsChecked
        {
            get
            {
                // Requires IsChecked to hold a value; a null state makes .Value throw
                // InvalidOperationException.
                return IsChecked.Value;
            }
            set
            {
                IsChecked = value;
            }
        }
    
        /// <summary>
        /// Defaults to Large; nothing else in this class reads it.
        /// </summary>
        private RibbonItemSize _size = RibbonItemSize.Large;

        /// <summary>
        /// The command object
        /// </summary>
        private ICommand _command;

        /// <summary>
        /// The can execute changed event handler
        /// </summary>
        private EventHandler _canExecuteEventHandler;
        
        /// <summary>
        /// The property changed event handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

    }
}
