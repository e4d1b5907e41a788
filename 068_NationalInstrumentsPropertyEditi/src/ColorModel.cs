using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using System.ComponentModel;

namespace NationalInstruments.PropertyEditing.Design
{
	/// <summary>
	/// Holds data for a color which can be converted into ColorValueEditor.Color type
	/// </summary>
	public class ColorModel: INotifyPropertyChanged
	{
		private Color _color;

		/// <summary>
		/// Constructor to initialize Color
		/// </summary>
		/// <param name="c">The color</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "c", Justification = "TODO")]
		public ColorModel(Color c)
		{
			_color = c;
		}

		/// <summary>
		/// Gets or sets the color.
		/// </summary>
		/// <value>The color.</value>
		public Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				// Setting an equal color raises nothing.
				if (value != _color)
				{
					Color oldColor = _color;
					_color = value;

					// Only channels that actually differ are announced, and Color is always
					// announced last. For example, opaque red to opaque blue raises Red, Blue and
					// Color, but not Green or Alpha.
					if (oldColor.R != value.R)
					{
						NotifyPropertyChanged("Red");
					}
					if (oldColor.G != value.G)
					{
						NotifyPropertyChanged("Green");
					}
					if (oldColor.B != value.B)
					{
						NotifyPropertyChanged("Blue");
					}
					if (oldColor.A != value.A)
					{
						NotifyPropertyChanged("Alpha");
					}
					NotifyPropertyChanged("Color");
				}
			}
		}

		/// <summary>
		/// Gets or sets the red.
		/// </summary>
		/// <value>The red.</value>
		public byte Red
		{
			get
			{
				return _color.R;
			}
			set
			{
				if (_color.R != value)
				{
					// Color is a value type, so this changes the stored field directly. Color is
					// also announced so bindings to the whole color refresh.
					_color.R = value;
					NotifyPropertyChanged("Red");
					NotifyPropertyChanged("Color");
				}
			}
		}

		/// <summary>
		/// Gets or sets the green.
		/// </summary>
		/// <value>The green.</value>
		public byte Green
		{
			get
			{
				return _color.G;
			}
			set
			{
				if (_color.G != value)
				{
					_color.G = value;
					NotifyPropertyChanged("Green");
					NotifyPropertyChanged("Color");
				}
			}
		}

		/// <summary>
		/// Gets or sets the blue.
		/// </summary>
		/// <value>The blue.</value>
		public byte Blue
		{
			get
			{
				return _color.B;
			}
			set
			{
				if (_color.B != value)
				{
					_color.B = value;
					NotifyPropertyChanged("Blue");
					NotifyPropertyChanged("Color");
				}
			}
		}

		/// <summary>
		/// Gets or sets the alpha.
		/// </summary>
		/// <value>The alpha.</value>
		public byte Alpha
		{
			get
			{
				return _color.A;
			}
			set
			{
				if (_color.A != value)
				{
					_color.A = value;
					NotifyPropertyChanged("Alpha");
					NotifyPropertyChanged("Color");
				}
			}
		}

		/// <summary>
		/// Occurs when [property changed].
		/// </summary>
		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged(string propName)
		{
			var handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propName));
			}
		}
	}
}
