using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using Divelements.SandRibbon;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// A radio button.  Its a lot like a checkbox, but has groups
    /// </summary>
    public sealed class RibbonRadioButton : RadioButton, ICheckableCommandParameter
    {
        /// <summary>
        /// The Radio button constructor.
        /// </summary>
        public RibbonRadioButton()
        {
            // Local values take precedence over style setters for these font properties.
            Foreground = new SolidColorBrush(Colors.Black);
            FontSize = 11;
            FontFamily = new FontFamily(@"Portable User Interface");

            Loaded += HandleLoaded;
            LayoutUpdated += HandleLayoutUpdated;
            Click += HandleClick;
        }

        /// <summary>
        /// Handles the click event and redirects it to the command
        /// </summary>
        private void HandleClick(object sender, RoutedEventArgs e)
        {
            // The radio button itself is the parameter, so the command can read its check state
            // through ICheckableCommandParameter.
            if (Command != null)
            {
                // pass it onto the command
                Command.Execute(sender);
            }
        }

        /// <summary>
        /// Handles the feature where it doesn't know we're loaded until layout
        /// </summary>
        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            // Only an ICommandProvider DataContext supplies a command. Whichever of Loaded or
            // LayoutUpdated finds it first unhooks both handlers.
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
        /// Handles the loaded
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
        /// The command.
        /// </summary>
        public ICommand Command
        {
            get
            {
                return _command;
            }
            set
            {
                // Unhooks the previous command before replacing it, so only the current one drives
                // IsEnabled.
                if (_command != null)
                {
                    _command.CanExecuteChanged -= _canExecuteEventHandler;
                    _canExecuteEventHandler = null;
                }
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
                        else if (Content == null)
                        {
                            Content = "xxx";
                        }
                    }
                }

            }

        }
        /// <summary>
        /// Forwards the Change to UpdateCanExecute
        /// </summary>
        private void CanExecuteChanged(object sender, EventArgs e)
        {
            UpdateCanExecute();
        }

        /// <summary>
        /// Passes off to command when CanExecuteChanges.
        /// </summary>
        private void UpdateCanExecute()
        {
            // Reached only through the command setter or the current command's CanExecuteChanged,
            // so Command is non-null here. IsEnabled is also evaluated when the command is assigned.
            IsEnabled = Command.CanExecute(this);
        }

        /// <summary>
        /// The Parameter - currently not used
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
                // Do nothing, never used.
            }
        }

        /// <summary>
        /// Gets/Sets whether we're checked.  Currently just uses the IsChecked property for the checkbox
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
        /// The command
        /// </summary>
        private ICommand _command;
        /// <summary>
        /// The can execute changed event handler
        /// </summary>
        private EventHandler _canExecuteEventHandler;
     }
}
