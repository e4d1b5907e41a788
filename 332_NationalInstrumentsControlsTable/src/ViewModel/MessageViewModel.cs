using System.ComponentModel;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
    /// <summary>
    /// Represents an entry in the SctMessageView
    /// </summary>
    public sealed class MessageViewModel : INotifyPropertyChanged
    {
        /// <summary>Gets the Message object corresponding to this entry</summary>
        public IMessage Message { get; private set; }

        /// <summary>Gets the hint column for the corresponding entry</summary>
        public IDataColumn HintColumn => Message.HintColumn;

        /// <summary>Gets the message severity for the corresponding entry</summary>
        public MessageSeverity Severity => Message.Severity;

        /// <summary>Gets the text of the message</summary>
        public string FormattedText => Message.FormattedText;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageViewModel"/> class.
        /// </summary>
        /// <param name="message">The underlying <see cref="Message"/> instance</param>
        public MessageViewModel(IMessage message)
        {
            // HintColumn, Severity and FormattedText read through to this message on every access,
            // and no PropertyChanged is raised when it changes.
            Message = message;
        }

        /// <summary>Occurs when a property value changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
