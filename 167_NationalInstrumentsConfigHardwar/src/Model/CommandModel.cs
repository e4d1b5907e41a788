using System.ComponentModel;
using NationalInstruments.Config.Hardware.Model.UiXml;
namespace NationalInstruments.Config.Hardware.Model
{
	/// <summary>
	///  CommandModel class implements the command model
	/// </summary>
	public class CommandModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Initializes a new command model class. 
		/// </summary>
		/// <param name="commandDefinition">The command definition.</param>
		public CommandModel(CommandDefinition commandDefinition)
		{
			// Store the information.
			_commandDefinition = commandDefinition;
			// Only visibility and enabled state are copied; caption and action are read from the
			// definition on every access. A null definition throws here.
			_isVisible = commandDefinition.IsVisible;
			_isEnabled = commandDefinition.IsEnabled;
		}
		/// <summary>
		/// Gets the command definition.
		/// </summary>
		/// <value>The command definition.</value>
		public CommandDefinition CommandDefinition
		{
			get { return _commandDefinition; }
		}

		/// <summary>
		/// Gets the caption.
		/// </summary>
		/// <value>The caption.</value>
		public string Caption
		{
			// Caption has no setter here and this model never raises a change event for it.
			get { return _commandDefinition.Caption; }
		}

		/// <summary>
		/// Gets the action.
		/// </summary>
		/// <value>The action.</value>
		public CommandAction Action
		{
			// Like Caption, this reflects the definition directly rather than a stored copy.
			get { return _commandDefinition.Action; }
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
			internal set
			{
				// Skipping equal values keeps handlers from running when nothing changed.
				if (_isVisible != value)
				{
					_isVisible = value;
					OnPropertyChanged("IsVisible");
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether [IsEnabled].
		/// </summary>
		/// <value><c>true</c> if [IsEnabled]; otherwise, <c>false</c>.</value>
		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			internal set
			{
				if (_isEnabled != value)
				{
					_isEnabled = value;
					// The event name must equal the property name for bound views to pick up the
					// new state.
					OnPropertyChanged("IsEnabled");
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
		private bool _isVisible;
		private bool _isEnabled;
		private CommandDefinition _commandDefinition;
		#endregion
	}
}
