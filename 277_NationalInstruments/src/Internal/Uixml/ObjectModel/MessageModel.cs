using System.ComponentModel;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Model for a message associated with a group.
    /// </summary>
    public class MessageModel : INotifyPropertyChanged
    {
        private string _message;
        private bool _isVisible;
        private MessageSeverity _severity;
        private MessageDefinition _messageDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageModel"/> class.
        /// </summary>
        /// <param name="messageDefinition">Defines the model.</param>
        public MessageModel(MessageDefinition messageDefinition)
        {
            // Message, visibility and severity are taken from the definition once. After that only
            // the internal setters change them, and the definition is left as it was.
            _messageDefinition = messageDefinition;
            _message = messageDefinition.Message;
            _isVisible = messageDefinition.IsVisible;
            _severity = messageDefinition.Severity;
        }

        /// <summary>
        /// Gets the message definition related to this model.
        /// </summary>
        public MessageDefinition MessageDefinition
        {
            get
            {
                return _messageDefinition;
            }
        }

        /// <summary>
        /// Gets the message associated with this message model.
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
            internal set
            {
                // Strings compare by value, so setting the same text again raises nothing.
                if (value != _message)
                {
                    _message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this message model is visible.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            internal set
            {
                // GroupViewModel listens for this exact property name to refresh HasMessages, so
                // the name must stay as written.
                if (value != _isVisible)
                {
                    _isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Gets the severity for this message model.
        /// </summary>
        public MessageSeverity Severity
        {
            get
            {
                return _severity;
            }
            internal set
            {
                if (value != _severity)
                {
                    _severity = value;
                    OnPropertyChanged("Severity");
                }
            }
        }

        /// <summary>
        /// Occurs when a property on this message model has changed.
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
