using System;
using System.ComponentModel;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Represents a command associated with a group that can be displayed as a button
    /// </summary>
    public class CommandModel : INotifyPropertyChanged
    {
        private bool _isVisible;
        private bool _isEnabled;
        private CommandDefinition _commandDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandModel"/> class.
        /// </summary>
        /// <param name="commandDefinition">The command definition related to this model.</param>
        public CommandModel(CommandDefinition commandDefinition)
        {
            _commandDefinition = commandDefinition;
            // Visibility and enabled state start from the definition and are then kept here.
            // Caption, Description, Action and RunAsDefault are always read from the definition.
            _isVisible = commandDefinition.IsVisible;
            _isEnabled = commandDefinition.IsEnabled;
        }

        /// <summary>
        /// Gets the command definition related to this model.
        /// </summary>
        public CommandDefinition CommandDefinition
        {
            get
            {
                return _commandDefinition;
            }
        }

        /// <summary>
        /// Gets the caption of the command.
        /// </summary>
        public string Caption
        {
            get
            {
                return _commandDefinition.Caption;
            }
        }

        /// <summary>
        /// Gets the description text of the command.
        /// </summary>
        public string Description
        {
            get
            {
                return _commandDefinition.Description;
            }
        }

        /// <summary>
        /// Gets the action associated with the command.
        /// </summary>
        public CommandAction Action
        {
            get
            {
                return _commandDefinition.Action;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the command is the default one for the group.
        /// </summary>
        public bool RunAsDefault
        {
            get
            {
                return _commandDefinition.RunAsDefault;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the command is visible.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                // A command whose action exists but is not valid is always hidden, whatever the
                // stored flag holds. Without an action only the stored flag counts.
                if (_commandDefinition.Action != null)
                    return _isVisible && _commandDefinition.Action.IsValid;

                return _isVisible;
            }

            internal set
            {
                // The setter compares against the stored flag, not the getter's result. Setting
                // true on a command with an invalid action still notifies, while the getter keeps
                // returning false.
                if (value != _isVisible)
                {
                    _isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the command is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            internal set
            {
                if (value != _isEnabled)
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Occurs when a property on this command model has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Performs the OnPropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
