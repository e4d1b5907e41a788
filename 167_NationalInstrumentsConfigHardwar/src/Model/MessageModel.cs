using System.ComponentModel;
using NationalInstruments.Config.Hardware.Model.UiXml;
namespace NationalInstruments.Config.Hardware.Model
{
	/// <summary>
	///  MessageModel class implements the message model
	/// </summary>
	public class MessageModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Initializes a new message model class. 
		/// </summary>
		/// <param name="messageDefinition">The message definition.</param>
		public MessageModel(MessageDefinition messageDefinition)
		{
			// Store the information.
			_messageDefinition = messageDefinition;
			// Values are copied from the definition once, so later changes through the setters
			// update only this model and leave the definition as it was. A null definition throws
			// here.
			_message = messageDefinition.Message;
			_isVisible = messageDefinition.IsVisible;
			_severity = messageDefinition.Severity;
		}
		/// <summary>
		/// Gets the message definition.
		/// </summary>
		/// <value>The message definition.</value>
		public MessageDefinition MessageDefinition
		{
			get { return _messageDefinition; }
		}

		/// <summary>
		/// Gets the message.
		/// </summary>
		/// <value>The message.</value>
		public string Message
		{
			get
			{
				return _message;
			}
			internal set
			{
				// Strings compare by value, so assigning equal text raises no change event.
				if (_message != value)
				{
					_message = value;
					// This name must match the property name exactly, or bound views will not
					// refresh.
					OnPropertyChanged("Message");
				}
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is visible.
		/// </summary>
		/// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
		public bool IsVisible
		{
			get
			{
				return _isVisible;
			}
			// Setters are internal, so only this assembly changes state; other code can only read
			// and listen for changes.
			internal set
			{
				if (_isVisible != value)
				{
					_isVisible = value;
					OnPropertyChanged("IsVisible");
				}
			}
		}
		/// <summary>
		/// Gets the severity.
		/// </summary>
		/// <value>The severity.</value>
		public MessageSeverity Severity
		{
			get
			{
				return _severity;
			}
			internal set
			{
				if (_severity != value)
				{
					_severity = value;
					OnPropertyChanged("Severity");
				}
			}
		}
		#region INotifyPropertyChanged
		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// If there are subscribers.
			if (PropertyChanged != null)
			{
				// Invoke change handlers.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		#region Member Variables
		private string _message;
		private bool _isVisible;
		private MessageSeverity _severity;
		private MessageDefinition _messageDefinition;
		#endregion
	}
}
