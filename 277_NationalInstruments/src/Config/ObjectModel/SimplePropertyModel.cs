/*
 * Base for property models that raise PropertyChanged when ShouldDisplay or IsWritable actually
 * changes value. Subclasses can override IsWritable and IsPresent, which otherwise reports true.
 */
using System.ComponentModel;

namespace NationalInstruments.Config.ObjectModel
{
	public abstract class SimplePropertyModel : IPropertyModel, INotifyPropertyChanged
	{
		bool _shouldDisplay;
		bool _isWritable;

		public SimplePropertyModel()
		{ }

		public bool ShouldDisplay
		{
			get { return _shouldDisplay; }
			set
			{
				// Assigning the current value raises no notification.
				if (value != _shouldDisplay)
				{
					_shouldDisplay = value;
					OnPropertyChanged("ShouldDisplay");
				}
			}
		}

		public virtual bool IsWritable
		{
			get { return _isWritable; }
			set
			{
				if (value != _isWritable)
				{
					_isWritable = value;
					OnPropertyChanged("IsWritable");
				}
			}
		}

		public virtual bool IsPresent
		{
			get { return true; }
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Being public, it also lets outside code raise a notification for any property name.
		/// </summary>
		public void OnPropertyChanged(string property)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(property));
			}
		}
	}
}
