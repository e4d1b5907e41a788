using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// <para>Represents a paired value-color point. Used with <see cref="NationalInstruments.Controls.ContinuousColormap"/>.</para>
    /// </summary>
    public class ColorScaleMarker : INotifyPropertyChanged
    {
        private double _value;
        private Color _color;
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="NationalInstruments.Controls.Data.ColorScaleMarker"/> class.</para>
        /// </summary>
        public ColorScaleMarker()
        {
        }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="NationalInstruments.Controls.Data.ColorScaleMarker"/> class.</para>
        /// </summary>
        /// <param name="value"></param>
        /// <param name="color"></param>
        public ColorScaleMarker(double value, Color color)
        {
            _value = value;
            _color = color;
        }

        /// <summary>
        /// <para>Gets or sets the value of this ColorScaleMarker.</para>
        /// </summary>
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Equal values raise no notification, so bindings and colormaps only see real
                // changes. Setting NaN always raises, because NaN never equals itself.
                if (_value != value)
                {
                    _value = value;
                    RaisePropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// <para>Gets or sets the color of this ColorScaleMarker.</para>
        /// </summary>
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                // Same rule as Value: assigning an identical Color raises nothing.
                if (_color != value)
                {
                    _color = value;
                    RaisePropertyChanged("Color");
                }
            }
        }

        /// <summary>
        /// <para>Occurs when the value of a property changes.</para>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Handlers are kept in a private delegate field so that RaisePropertyChanged can take
            // a local copy before invoking it.
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode",
            Justification = "Called via Value property, which is called via binding")]
        private void RaisePropertyChanged(string propertyName)
        {
            // The handler list is copied before OnPropertyChanged runs. A handler that a derived
            // override adds or removes there only counts from the next change on.
            PropertyChangedEventHandler handler = _propertyChanged;
            // Derived types react before any subscriber is told. They see the new value already
            // stored.
            OnPropertyChanged();
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called when a property of this marker changes, before the <see cref="PropertyChanged"/> event is raised.
        /// </summary>
        protected virtual void OnPropertyChanged()
        {
        }
    }
}
