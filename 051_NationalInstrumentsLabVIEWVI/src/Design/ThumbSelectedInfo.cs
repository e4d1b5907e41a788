using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace NationalInstruments.LabVIEW.VI.Design
{
	/// <summary>
	/// Stores information about the position of the timeline thumb in the StoryboardTimeline tool window.
	/// </summary>
	public class ThumbSelectedInfo : INotifyPropertyChanged
	{
		/// <summary>
		/// The index of the keyframe if we're dealing with a type that has keyframes.
		/// </summary>
		public int KeyframeIndex { get; set; }

		/// <summary>
		/// The type of animation we're dealing with.
		/// </summary>
		public Timeline Animation { get; set; }

		/// <summary>
		/// Holds whatever UpdateValue last stored, so its runtime type varies: a formatted string
		/// for double animations, a Color for color animations.
		/// </summary>
		private Object _value;

		/// <summary>
		/// The timeline tool will set and unset the value it thinks the selected animation 
		/// should have at the current time (based on the position of the thumb).
		/// </summary>
		public Object Value
		{
			get { return _value; }
			set
			{
				_value = value;
				// Raised on every assignment, even when the new value equals the old one, so
				// bindings always refresh after UpdateValue.
				RaisePropertyChanged("Value");
			}
		}

		/// <summary>
		/// Depending on what type of animation we're dealing with, take the relevant "value"
		/// and store it in the "Value" property
		/// </summary>
		public void UpdateValue()
		{
			// Only the four animation types below are handled; for any other Timeline, or a null
			// Animation, Value is left as it was.
			if (Animation is DoubleAnimation)
			{
				// A From/To animation has two points only: index 0 reads From, and every other
				// index reads To.
				if (KeyframeIndex == 0)
				{
					//starting value
					double? fromValue = ((DoubleAnimation)Animation).From;
					// "G5" keeps at most five significant digits in the current culture, so
					// 3.14159265 becomes "3.1416".
					if (fromValue.HasValue)
					{
						Value = fromValue.Value.ToString("G5", System.Globalization.CultureInfo.CurrentCulture);
					}
				}
				else
				{
					//ending value
					double doubleValue = (double)((DoubleAnimation)Animation).To;
					Value = doubleValue.ToString("G5", System.Globalization.CultureInfo.CurrentCulture);
				}
			}
			else if (Animation is DoubleAnimationUsingKeyFrames)
			{
				// Throws when KeyframeIndex is outside the KeyFrames collection.
				double doubleValue = (double)((DoubleAnimationUsingKeyFrames)Animation).KeyFrames[KeyframeIndex].Value;
				Value = doubleValue.ToString("G5", System.Globalization.CultureInfo.CurrentCulture);
			}
			else if (Animation is ColorAnimation)
			{
				if (KeyframeIndex == 0)
				{
					//starting value
					Color colorValue = ((ColorAnimation)Animation).From.Value;
				    Value = colorValue;
				}
				else
				{
					//ending value
					Color colorValue = ((ColorAnimation)Animation).To.Value;
                    Value = colorValue;
				}
			}
			else if (Animation is ColorAnimationUsingKeyFrames)
			{
                Color colorValue = ((ColorAnimationUsingKeyFrames)Animation).KeyFrames[KeyframeIndex].Value;
				Value = colorValue;
			}
		}

		#region INotifyPropertyChanged Members

		/// <summary>
		/// The event uses an explicit backing delegate so that RaisePropertyChanged can read it
		/// directly.
		/// </summary>
		private PropertyChangedEventHandler _propertyChanged;

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				_propertyChanged += value;
			}
			remove
			{
				_propertyChanged -= value;
			}
		}

		private void RaisePropertyChanged(string propertyName)
		{
			// Copying the delegate first keeps a handler removed on another thread from turning
			// the null check into a null call.
			PropertyChangedEventHandler handler = _propertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Never called by this class; raising the event goes through RaisePropertyChanged only.
		/// </summary>
		protected virtual void OnPropertyChanged()
		{
		}

		#endregion
	}
}
